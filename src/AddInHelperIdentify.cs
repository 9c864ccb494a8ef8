/*
 * Checks whether a body is one of a fixed set of round tube sizes and, if it is, hands the body to
 * three helpers of the same partial class. IdentifyTubeRond rounds the outer diameter and the wall
 * thickness to one decimal and compares the pair with each listed size in turn. On a match it
 * reads a resource text, puts the body's master on the tube layer and calls AddPropertyTubeRond,
 * RenameRond and AngleTubeRond with that text. The other arguments are not read here and only pass
 * through to those helpers. MainForm finds an open form by name.
 */
using System;
using System.Windows.Forms;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;

namespace SpaceClaim.Api.V22.Examples
{
    public static partial class AddInHelperIdentify
    {
        /// <summary>
        /// Looks up the open form whose Name is MainForm in the collection of open forms. When no
        /// open form has that name the lookup gives null, so callers must check the result before
        /// they use it.
        /// </summary>
        public static Form MainForm
        {
            get
            {
                return System.Windows.Forms.Application.OpenForms["MainForm"];
            }
        }

        /// <summary>
        /// Compares dia1 and ep with every listed pair, one separate if per pair rather than an
        /// else-if chain. All pairs are different, and dia1 and ep are value parameters that the
        /// helpers cannot change, so at most one branch runs per call. A pair that is not listed
        /// leaves the body untouched, and so does zero, a negative value or NaN, because NaN never
        /// compares equal. Rounding to one decimal gives a tolerance of about half a tenth: 48.26
        /// rounds to 48.3 and matches, but 48.36 rounds to 48.4 and does not. By default an exact
        /// midpoint goes to the even tenth.
        /// </summary>
        public static void IdentifyTubeRond(IComponent mycomp, Double dia1, Double ep, string lg, IDesignBody mybody, Layer layerTubeRond, Frame maframe, int nballfaces, Direction madir1X)
        {
            // The & operator evaluates both roundings even when the diameter test already failed;
            // this costs only an extra Math.Round and has no side effect. Example: dia1 19.98 and
            // ep 2.04 round to 20.0 and 2.0, so this branch runs.
            if (Math.Round(dia1, 1) == 20 & Math.Round(ep, 1) == 2)
            {
                // Every branch reads the same resource text and passes it unchanged to all three
                // helpers, so all sizes share one naming text. The actual size reaches the helpers
                // through dia1 and ep, which are passed unrounded: a 21.31 diameter arrives as
                // 21.31, not 21.3.
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                // The three helpers run in this order in every branch, with the same arguments;
                // keep that order when adding a size so that every recognised body is handled the
                // same way.
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // Diameter 21.3 with thickness 2: a measured 21.31 and 1.96 round to 21.3 and 2.0 and
            // select this branch.
            if (Math.Round(dia1, 1) == 21.3 & Math.Round(ep, 1) == 2)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                // The layer is assigned to the body's Master rather than to mybody itself, so the
                // change is made on the master object that mybody refers to. The same layer is
                // also passed to AddPropertyTubeRond.
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // Same diameter as the branch above, told apart only by thickness: ep 2.27 rounds to
            // 2.3 and lands here, while 2.24 rounds to 2.2, which no branch lists, so that body is
            // skipped.
            if (Math.Round(dia1, 1) == 21.3 & Math.Round(ep, 1) == 2.3)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // The thickest 21.3 entry: ep 3.18 rounds to 3.2. A 21.3 tube with ep 2.6 matches
            // nothing, because 2.6 appears only with other diameters.
            if (Math.Round(dia1, 1) == 21.3 & Math.Round(ep, 1) == 3.2)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // First of three 26.9 sizes. dia1 26.87 rounds to 26.9 and ep 2.33 rounds to 2.3, so
            // both tests hold.
            if (Math.Round(dia1, 1) == 26.9 & Math.Round(ep, 1) == 2.3)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;

                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 26.9 by 2.6: ep 2.58 rounds to 2.6. Each thickness test is against one exact tenth,
            // so 2.5 or 2.7 would fall through every branch.
            if (Math.Round(dia1, 1) == 26.9 & Math.Round(ep, 1) == 2.6)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 26.9 by 3.2, the last entry for this diameter; an ep of 4 with dia1 26.9 matches no
            // branch.
            if (Math.Round(dia1, 1) == 26.9 & Math.Round(ep, 1) == 3.2)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 33.7 by 2: dia1 33.74 rounds to 33.7, and ep 2.0 equals the literal 2, because the
            // comparison is numeric.
            if (Math.Round(dia1, 1) == 33.7 & Math.Round(ep, 1) == 2)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }


            // 33.7 by 2.6: ep 2.61 rounds to 2.6 and selects this branch.
            if (Math.Round(dia1, 1) == 33.7 & Math.Round(ep, 1) == 2.6)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 33.7 by 3.2: dia1 33.66 rounds to 33.7, so a slightly undersized measurement still
            // matches.
            if (Math.Round(dia1, 1) == 33.7 & Math.Round(ep, 1) == 3.2)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 33.7 by 4: ep 3.96 rounds to 4.0 and matches the literal 4.
            if (Math.Round(dia1, 1) == 33.7 & Math.Round(ep, 1) == 4)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 42.4 has only two thicknesses listed; ep 2.6 selects this branch, while a 42.4 body
            // with ep 2 matches none.
            if (Math.Round(dia1, 1) == 42.4 & Math.Round(ep, 1) == 2.6)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 42.4 by 3.2: dia1 42.43 and ep 3.21 round to 42.4 and 3.2.
            if (Math.Round(dia1, 1) == 42.4 & Math.Round(ep, 1) == 3.2)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // First of five 48.3 sizes, the largest group for one diameter apart from the 101.6 to
            // 139.7 ones. Here ep 1.98 rounds to 2.0.
            if (Math.Round(dia1, 1) == 48.3 & Math.Round(ep, 1) == 2)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 48.3 by 2.9: ep 2.94 rounds to 2.9, but 2.96 rounds to 3.0 and is not listed.
            if (Math.Round(dia1, 1) == 48.3 & Math.Round(ep, 1) == 2.9)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 48.3 by 3.2: ep 3.23 rounds to 3.2.
            if (Math.Round(dia1, 1) == 48.3 & Math.Round(ep, 1) == 3.2)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 48.3 by 4: ep 4.04 rounds to 4.0 and matches.
            if (Math.Round(dia1, 1) == 48.3 & Math.Round(ep, 1) == 4)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 48.3 by 5: ep 4.98 rounds to 5.0, the thickest 48.3 entry.
            if (Math.Round(dia1, 1) == 48.3 & Math.Round(ep, 1) == 5)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 60.3 starts at thickness 2.9; a 60.3 body with ep 2 or 2.6 matches no branch. Here
            // dia1 60.28 rounds to 60.3.
            if (Math.Round(dia1, 1) == 60.3 & Math.Round(ep, 1) == 2.9)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 60.3 by 3.2: dia1 60.31 and ep 3.19 round to 60.3 and 3.2.
            if (Math.Round(dia1, 1) == 60.3 & Math.Round(ep, 1) == 3.2)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 60.3 by 4: ep 4.02 rounds to 4.0.
            if (Math.Round(dia1, 1) == 60.3 & Math.Round(ep, 1) == 4)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 60.3 by 5, the last 60.3 entry: ep 5.04 rounds to 5.0.
            if (Math.Round(dia1, 1) == 60.3 & Math.Round(ep, 1) == 5)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 76.1 takes the same four thicknesses as 60.3, starting at 2.9: dia1 76.13 rounds to
            // 76.1.
            if (Math.Round(dia1, 1) == 76.1 & Math.Round(ep, 1) == 2.9)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 76.1 by 3.2: ep 3.24 rounds to 3.2, but 3.26 rounds to 3.3 and is not listed.
            if (Math.Round(dia1, 1) == 76.1 & Math.Round(ep, 1) == 3.2)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 76.1 by 4: ep 3.97 rounds to 4.0.
            if (Math.Round(dia1, 1) == 76.1 & Math.Round(ep, 1) == 4)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 76.1 by 5: dia1 76.08 rounds to 76.1 and ep 5.01 rounds to 5.0.
            if (Math.Round(dia1, 1) == 76.1 & Math.Round(ep, 1) == 5)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 88.9 starts at 3.2, so thinner 88.9 walls are not recognised. dia1 88.94 rounds to
            // 88.9.
            if (Math.Round(dia1, 1) == 88.9 & Math.Round(ep, 1) == 3.2)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 88.9 by 4: ep 4.03 rounds to 4.0.
            if (Math.Round(dia1, 1) == 88.9 & Math.Round(ep, 1) == 4)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 88.9 by 5: ep 4.96 rounds to 5.0.
            if (Math.Round(dia1, 1) == 88.9 & Math.Round(ep, 1) == 5)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 88.9 by 6.3, the first entry with a 6.3 wall: ep 6.27 rounds to 6.3.
            if (Math.Round(dia1, 1) == 88.9 & Math.Round(ep, 1) == 6.3)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 101.6 starts at 3.6, a thickness listed only here and for 114.3. dia1 101.58 rounds
            // to 101.6.
            if (Math.Round(dia1, 1) == 101.6 & Math.Round(ep, 1) == 3.6)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 101.6 by 5: ep 5.03 rounds to 5.0.
            if (Math.Round(dia1, 1) == 101.6 & Math.Round(ep, 1) == 5)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 101.6 by 6.3: ep 6.33 rounds to 6.3.
            if (Math.Round(dia1, 1) == 101.6 & Math.Round(ep, 1) == 6.3)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 101.6 by 8: ep 7.96 rounds to 8.0 and matches the literal 8.
            if (Math.Round(dia1, 1) == 101.6 & Math.Round(ep, 1) == 8)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 101.6 by 10: ep 9.97 rounds to 10.0. Compare the 114.3 group, whose thickest entry
            // is 10.3 rather than 10.
            if (Math.Round(dia1, 1) == 101.6 & Math.Round(ep, 1) == 10)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 114.3 by 3.6: dia1 114.27 rounds to 114.3 and ep 3.64 rounds to 3.6.
            if (Math.Round(dia1, 1) == 114.3 & Math.Round(ep, 1) == 3.6)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 114.3 by 5: ep 5.02 rounds to 5.0.
            if (Math.Round(dia1, 1) == 114.3 & Math.Round(ep, 1) == 5)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 114.3 by 6.3: ep 6.26 rounds to 6.3.
            if (Math.Round(dia1, 1) == 114.3 & Math.Round(ep, 1) == 6.3)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 114.3 by 8: ep 8.04 rounds to 8.0.
            if (Math.Round(dia1, 1) == 114.3 & Math.Round(ep, 1) == 8)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 114.3 by 10.3: ep 10.26 rounds to 10.3. A 114.3 body with ep 10 matches nothing,
            // because 10 is listed only for 101.6 and 139.7.
            if (Math.Round(dia1, 1) == 114.3 & Math.Round(ep, 1) == 10.3)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 139.7 starts at 4: dia1 139.68 rounds to 139.7 and ep 4.01 rounds to 4.0.
            if (Math.Round(dia1, 1) == 139.7 & Math.Round(ep, 1) == 4)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 139.7 by 5: ep 4.97 rounds to 5.0.
            if (Math.Round(dia1, 1) == 139.7 & Math.Round(ep, 1) == 5)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 139.7 by 6.3: ep 6.31 rounds to 6.3.
            if (Math.Round(dia1, 1) == 139.7 & Math.Round(ep, 1) == 6.3)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 139.7 by 8: ep 7.98 rounds to 8.0.
            if (Math.Round(dia1, 1) == 139.7 & Math.Round(ep, 1) == 8)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 139.7 by 10: ep 10.02 rounds to 10.0, while 10.26 would round to 10.3, which is
            // listed only for 114.3.
            if (Math.Round(dia1, 1) == 139.7 & Math.Round(ep, 1) == 10)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 168.3 by 4.5, the only entry with a 4.5 wall: ep 4.47 rounds to 4.5.
            if (Math.Round(dia1, 1) == 168.3 & Math.Round(ep, 1) == 4.5)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
            // 168.3 by 5 is the last size in the list. There is no fallback after it, so any pair
            // that reached this point without a match returns with the body and its component
            // unchanged.
            if (Math.Round(dia1, 1) == 168.3 & Math.Round(ep, 1) == 5)
            {
                string gdnTubeRond = Examples.Properties.Resources.RenameTubeRondText;
                mybody.Master.Layer = layerTubeRond;
                AddInHelperIdentify.AddPropertyTubeRond(mybody, gdnTubeRond, layerTubeRond, dia1, ep);
                AddInHelperIdentify.RenameRond(mycomp, gdnTubeRond, dia1, ep, lg, mybody);
                AddInHelperIdentify.AngleTubeRond(mycomp, gdnTubeRond, nballfaces, mybody, maframe, madir1X);
            }
        }
    }
}
