/*
 * Classifies steel-profile bodies in a SpaceClaim design and records what was found as layers,
 * custom part properties and component names. IdentifyT compares a body's measured sizes, passed
 * in as text, against a fixed table of equal-leg sizes. On a match it calls AddPropertyT, then
 * RenameT, then Angle, in that order. The AddProperty methods move the body to a caller-supplied
 * layer and write properties on the master of the component that holds the body. The Rename
 * methods build a display name from rounded sizes and a separator read from the user settings,
 * then store length, profile name and description on the component they are given.
 */
namespace SpaceClaim.Api.V22.Examples
{
    #region using directives

    using System;
    using System.IO;

    using SpaceClaim.Api.V22;
    using SpaceClaim.Api.V22.Extensibility;
    using SpaceClaim.Api.V22.Geometry;
    using SpaceClaim.Api.V22.Modeler;
    using Point = SpaceClaim.Api.V22.Geometry.Point;
    using Line = SpaceClaim.Api.V22.Geometry.Line;
    using Application = System.Windows.Forms.Application;
    using Cursor = System.Windows.Forms.Cursor;
    using Cursors = System.Windows.Forms.Cursors;
    using Control = System.Windows.Forms.Control;
    using Screen = System.Windows.Forms.Screen;
    using Path = System.IO.Path;




    #endregion
    public static partial class AddInHelperIdentify
    {

        #region Tube
        /// <summary>
        /// Parses bb0, bb1 and d0 again for every one of the eleven size checks. The conditions use
        /// the non-short-circuit `&amp;`, so all three strings are parsed even when the first test
        /// fails. A string that is not a number in the current culture makes double.Parse throw
        /// before any branch runs. The listed bb0 values all differ, so at most one branch can
        /// match. If no size matches, the method returns without touching the body, the component
        /// or the layer. lg is only passed on to RenameT.
        /// </summary>
        public static void IdentifyT(IComponent mycomp, string bb0, string bb1, string d0, string lg, IDesignBody mybody, Layer layerProfilT, int nballfaces, Frame maframe)
        {
            //t
            if (Math.Round(double.Parse(bb0)) == 20 & Math.Round(double.Parse(bb1)) == 20 & Math.Round(double.Parse(d0), 1) == 3)
            {

                // Reached when bb0 and bb1 both round to 20 and d0 rounded to one decimal equals
                // 3. Math.Round uses banker's rounding by default, so "20.4" and "19.5" both
                // become 20, and "2.96" becomes 3.0 and still matches.
                string profilName = "T";

                // Runs first so the body's layer and the classification and ProfilName properties
                // are set before the component is renamed.
                AddPropertyT(mybody, profilName, layerProfilT);
                // Receives the raw size strings, not the rounded values used in the test, so any
                // rounding for the name happens inside RenameT.
                RenameT(mycomp, profilName, bb0, bb1, d0, lg, mybody);

                // Receives the face count and frame, which IdentifyT does not use itself.
                Angle(mycomp, profilName, nballfaces, mybody, maframe);
            }

            //t
            if (Math.Round(double.Parse(bb0)) == 25 & Math.Round(double.Parse(bb1)) == 25 & Math.Round(double.Parse(d0), 1) == 3.5)
            {

                // Reached for 25 by 25 with a thickness of 3.5. The thickness is compared after
                // rounding to one decimal, so "3.46" also matches.
                string profilName = "T";

                AddPropertyT(mybody, profilName, layerProfilT);
                RenameT(mycomp, profilName, bb0, bb1, d0, lg, mybody);

                Angle(mycomp, profilName, nballfaces, mybody, maframe);
            }

            //t
            if (Math.Round(double.Parse(bb0)) == 30 & Math.Round(double.Parse(bb1)) == 30 & Math.Round(double.Parse(d0), 1) == 4)
            {

                // Reached for 30 by 30 with a thickness of 4. This branch calls the same three
                // methods in the same order as every other branch.
                string profilName = "T";

                AddPropertyT(mybody, profilName, layerProfilT);
                RenameT(mycomp, profilName, bb0, bb1, d0, lg, mybody);

                Angle(mycomp, profilName, nballfaces, mybody, maframe);
            }

            //t
            if (Math.Round(double.Parse(bb0)) == 35 & Math.Round(double.Parse(bb1)) == 35 & Math.Round(double.Parse(d0), 1) == 4.5)
            {

                // Reached for 35 by 35 with a thickness of 4.5.
                string profilName = "T";

                AddPropertyT(mybody, profilName, layerProfilT);
                RenameT(mycomp, profilName, bb0, bb1, d0, lg, mybody);

                Angle(mycomp, profilName, nballfaces, mybody, maframe);
            }

            //t
            if (Math.Round(double.Parse(bb0)) == 40 & Math.Round(double.Parse(bb1)) == 40 & Math.Round(double.Parse(d0), 1) == 5)
            {

                // Reached for 40 by 40 with a thickness of 5.
                string profilName = "T";

                AddPropertyT(mybody, profilName, layerProfilT);
                RenameT(mycomp, profilName, bb0, bb1, d0, lg, mybody);

                Angle(mycomp, profilName, nballfaces, mybody, maframe);
            }

            //t
            if (Math.Round(double.Parse(bb0)) == 45 & Math.Round(double.Parse(bb1)) == 45 & Math.Round(double.Parse(d0), 1) == 5.5)
            {

                // Reached for 45 by 45 with a thickness of 5.5.
                string profilName = "T";

                AddPropertyT(mybody, profilName, layerProfilT);
                RenameT(mycomp, profilName, bb0, bb1, d0, lg, mybody);

                Angle(mycomp, profilName, nballfaces, mybody, maframe);
            }

            //t
            if (Math.Round(double.Parse(bb0)) == 50 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 6)
            {

                // Reached for 50 by 50 with a thickness of 6.
                string profilName = "T";

                AddPropertyT(mybody, profilName, layerProfilT);
                RenameT(mycomp, profilName, bb0, bb1, d0, lg, mybody);

                Angle(mycomp, profilName, nballfaces, mybody, maframe);
            }

            //t
            if (Math.Round(double.Parse(bb0)) == 60 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 7)
            {

                // Reached for 60 by 60 with a thickness of 7.
                string profilName = "T";

                AddPropertyT(mybody, profilName, layerProfilT);
                RenameT(mycomp, profilName, bb0, bb1, d0, lg, mybody);

                Angle(mycomp, profilName, nballfaces, mybody, maframe);
            }

            //t
            if (Math.Round(double.Parse(bb0)) == 70 & Math.Round(double.Parse(bb1)) == 70 & Math.Round(double.Parse(d0), 1) == 8)
            {

                // Reached for 70 by 70 with a thickness of 8.
                string profilName = "T";

                AddPropertyT(mybody, profilName, layerProfilT);
                RenameT(mycomp, profilName, bb0, bb1, d0, lg, mybody);

                Angle(mycomp, profilName, nballfaces, mybody, maframe);
            }

            //t
            if (Math.Round(double.Parse(bb0)) == 80 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 9)
            {

                // Reached for 80 by 80 with a thickness of 9.
                string profilName = "T";

                AddPropertyT(mybody, profilName, layerProfilT);
                RenameT(mycomp, profilName, bb0, bb1, d0, lg, mybody);

                Angle(mycomp, profilName, nballfaces, mybody, maframe);
            }

            //t
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 11)
            {

                // Reached for 100 by 100 with a thickness of 11. No 90 size appears in the table,
                // so a 90 by 90 body falls through every branch and is left untouched.
                string profilName = "T";

                AddPropertyT(mybody, profilName, layerProfilT);
                RenameT(mycomp, profilName, bb0, bb1, d0, lg, mybody);

                Angle(mycomp, profilName, nballfaces, mybody, maframe);
            }



        }
        /// <summary>
        /// Sets the layer and three properties for a round tube. The section text is taken from the
        /// double values as they are, with no rounding.
        /// </summary>
        private static void AddPropertyTubeRond(IDesignBody mybody, string profilName, Layer layerTubeRond, double dia1, double ep)
        {
            // The layer is assigned on the body's master, so it applies to the master body and not
            // only to this single occurrence.
            mybody.Master.Layer = layerTubeRond;

            #region propriétés
            // Every property write in this file follows the same pattern: update the value if the
            // key exists, otherwise create it. Because of this, running identification again on
            // the same part overwrites the values and never adds a duplicate key.
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "tube"; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "tube");
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilName; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilName);
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("ProfilSection"))
            {
                // The section text uses the current culture's number format. For example, 48.3 and
                // 3.2 give "48.3x3.2", while RenameRond rounds the same values to "48x3".
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilSection"].Value = (dia1.ToString() + "x" + ep.ToString());
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilSection", (dia1.ToString() + "x" + ep.ToString()));
            }
            #endregion
        }
        /// <summary>
        /// Does the same as AddPropertyTubeRectangle but takes the side lengths and wall thickness
        /// as strings. The section text is built from each value rounded to one decimal.
        /// </summary>
        private static void AddPropertyTubeCarre(IDesignBody mybody, string profilName, Layer layerTubeCarre, string bb0, string bb1, string d0)
        {
            mybody.Master.Layer = layerTubeCarre;

            #region propriétés
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "tube"; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "tube");
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilName; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilName);
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("ProfilSection"))
            {
                // Each part is rounded to one decimal before formatting, so "40.04", "40" and
                // "3.96" give "40x40x4". Trailing zeros are dropped by ToString, and the decimal
                // separator follows the current culture.
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilSection"].Value = ((Math.Round(double.Parse(bb0), 1)).ToString() + "x" + (Math.Round(double.Parse(bb1), 1)).ToString() + "x" + (Math.Round(double.Parse(d0), 1)).ToString());
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilSection", ((Math.Round(double.Parse(bb0), 1)).ToString() + "x" + (Math.Round(double.Parse(bb1), 1)).ToString() + "x" + (Math.Round(double.Parse(d0), 1)).ToString()));
            }
            #endregion
        }
        /// <summary>
        /// Produces the same three properties and the same section format as the square-tube
        /// method. Only the layer argument differs.
        /// </summary>
        private static void AddPropertyTubeRectangle(IDesignBody mybody, string profilName, Layer layerTubeRectangle, string bb0, string bb1, string d0)
        {
            mybody.Master.Layer = layerTubeRectangle;

            #region propriétés
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "tube"; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "tube");
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilName; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilName);
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("ProfilSection"))
            {
                // When a value does not parse as a number, this write throws, but the layer and
                // the first two properties have already been set.
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilSection"].Value = ((Math.Round(double.Parse(bb0), 1)).ToString() + "x" + (Math.Round(double.Parse(bb1), 1)).ToString() + "x" + (Math.Round(double.Parse(d0), 1)).ToString());
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilSection", ((Math.Round(double.Parse(bb0), 1)).ToString() + "x" + (Math.Round(double.Parse(bb1), 1)).ToString() + "x" + (Math.Round(double.Parse(d0), 1)).ToString()));
            }
            #endregion
        }
        /// <summary>
        /// Moves the body to the supplied layer and writes only the classification and ProfilName
        /// properties, with no section text.
        /// </summary>
        private static void AddPropertyHEA(IDesignBody mybody, string profilName, Layer layerProfilHEA)
        {
            mybody.Master.Layer = layerProfilHEA;

            #region propriétés
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
            {
                // The classification is written as "tube" here too, the same value every
                // AddProperty method except AddPropertyProfilDivers writes.
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "tube"; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "tube");
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilName; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilName);
            }
            #endregion
        }
        /// <summary>
        /// Writes the same layer, classification and ProfilName as AddPropertyHEA, using the layer
        /// the caller passes.
        /// </summary>
        private static void AddPropertyHEB(IDesignBody mybody, string profilName, Layer layerProfilHEB)
        {
            mybody.Master.Layer = layerProfilHEB;

            #region propriétés
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "tube"; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "tube");
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilName; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilName);
            }
            #endregion
        }
        /// <summary>
        /// Writes the same layer, classification and ProfilName as AddPropertyHEA, using the layer
        /// the caller passes.
        /// </summary>
        private static void AddPropertyUPN(IDesignBody mybody, string profilName, Layer layerProfilUPN)
        {
            mybody.Master.Layer = layerProfilUPN;

            #region propriétés
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "tube"; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "tube");
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilName; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilName);
            }
            #endregion
        }
        /// <summary>
        /// Writes the same layer, classification and ProfilName as AddPropertyHEA, using the layer
        /// the caller passes.
        /// </summary>
        private static void AddPropertyUPE(IDesignBody mybody, string profilName, Layer layerProfilUPE)
        {
            mybody.Master.Layer = layerProfilUPE;

            #region propriétés
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "tube"; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "tube");
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilName; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilName);
            }
            #endregion
        }
        /// <summary>
        /// Writes the same layer, classification and ProfilName as AddPropertyHEA, using the layer
        /// the caller passes.
        /// </summary>
        private static void AddPropertyIPE(IDesignBody mybody, string profilName, Layer layerProfilIPE)
        {
            mybody.Master.Layer = layerProfilIPE;

            #region propriétés
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "tube"; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "tube");
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilName; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilName);
            }
            #endregion
        }
        /// <summary>
        /// Writes the same layer, classification and ProfilName as AddPropertyHEA, using the layer
        /// the caller passes.
        /// </summary>
        private static void AddPropertyIPN(IDesignBody mybody, string profilName, Layer layerProfilIPN)
        {
            mybody.Master.Layer = layerProfilIPN;

            #region propriétés
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "tube"; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "tube");
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilName; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilName);
            }
            #endregion
        }
        /// <summary>
        /// Writes the same layer, classification and ProfilName as AddPropertyHEA, using the layer
        /// the caller passes.
        /// </summary>
        private static void AddPropertyCorniereCarre(IDesignBody mybody, string profilName, Layer layerProfilCorniere)
        {
            mybody.Master.Layer = layerProfilCorniere;

            #region propriétés
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "tube"; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "tube");
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilName; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilName);
            }
            #endregion
        }
        /// <summary>
        /// Writes the same layer, classification and ProfilName as AddPropertyHEA, using the layer
        /// the caller passes.
        /// </summary>
        private static void AddPropertyCorniereRectangle(IDesignBody mybody, string profilName, Layer layerProfilCorniereRectangle)
        {
            mybody.Master.Layer = layerProfilCorniereRectangle;

            #region propriétés
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "tube"; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "tube");
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilName; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilName);
            }
            #endregion
        }
        /// <summary>
        /// Called by IdentifyT before RenameT. It gives the body the T layer and writes
        /// classification and ProfilName on the master of the body's ancestor component.
        /// </summary>
        private static void AddPropertyT(IDesignBody mybody, string profilName, Layer layerProfilT)
        {
            mybody.Master.Layer = layerProfilT;

            #region propriétés
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "tube"; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "tube");
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilName; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilName);
            }
            #endregion
        }
        /// <summary>
        /// The only public property writer in this file. It differs from the others only in the
        /// classification value it stores.
        /// </summary>
        public static void AddPropertyProfilDivers(IDesignBody mybody, string profilNameDivers, Layer layerProfilDivers)
        {
            mybody.Master.Layer = layerProfilDivers;

            #region propriétés
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
            {
                // Uses "profil divers" instead of "tube". Code that filters on classification will
                // therefore treat these parts apart from every other profile written here.
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "profil divers"; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "profil divers");
            }

            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["ProfilName"].Value = profilNameDivers; ;
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "ProfilName", profilNameDivers);
            }
            #endregion
        }
        /// <summary>
        /// Builds a name of the form profile, separator, width x height x thickness, optionally
        /// followed by "-L" and the length. It then stores the length, the profile name and the
        /// description on the component's content master.
        /// </summary>
        private static void Rename(IComponent mycomp, string profilName, string bb0, string bb1, string d0, string lg, IDesignBody mybody)
        {
            // Returns when no window is active. In that case neither the name nor any of the three
            // properties is written.
            Window window = Window.ActiveWindow;
            if (window == null)
                return;

            // The separator comes straight from the user settings and is inserted as-is between
            // the profile name and the sizes.
            string mySeparateur = Properties.Settings.Default.comboBoxSeparateur;
            // Widths and length are rounded to whole units, and the thickness keeps one decimal.
            // For example, profile "T", separator "_", bb0 "40.2", bb1 "39.8", d0 "5.04" and lg
            // "1200.4" give "T_40x40x5-L1200".
            string prm0 = Math.Round(double.Parse(bb0)).ToString();
            string prm1 = Math.Round(double.Parse(bb1)).ToString();
            string prmd0 = Math.Round(double.Parse(d0), 1).ToString();
            string prmlg = Math.Round(double.Parse(lg)).ToString();

            #region renommage
            // In suffix mode the component master's own name is replaced. If the setting matches
            // neither resource text, no name is changed, but the properties below are still
            // written.
            if (Properties.Settings.Default.comboBoxRenameText == Properties.Resources.SuffixText)
            {
                // The length is appended only when this setting is true. The two separate checks
                // cover true and false, so exactly one name assignment runs in each mode.
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(true))
                {
                    mycomp.Master.Name = profilName + mySeparateur + prm0 + "x" + prm1 + "x" + prmd0 + "-L" + prmlg;
                }
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(false))
                {
                    mycomp.Master.Name = profilName + mySeparateur + prm0 + "x" + prm1 + "x" + prmd0;
                }
            }

            // In rename mode the name is written to the template reached through the component
            // master instead of to the master itself.
            if (Properties.Settings.Default.comboBoxRenameText == Properties.Resources.RenameText)
            {
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(true))
                {
                    mycomp.Master.Template.Name = profilName + mySeparateur + prm0 + "x" + prm1 + "x" + prmd0 + "-L" + prmlg;
                }
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(false))
                {
                    mycomp.Master.Template.Name = profilName + mySeparateur + prm0 + "x" + prm1 + "x" + prmd0;
                }
            }
            #endregion

            #region propriétés
            // These properties go on mycomp's content master, which is reached differently from
            // the body-ancestor component that the AddProperty methods write to.
            if (mycomp.Content.Master.CustomProperties.ContainsKey("Longueur"))
            {
                mycomp.Content.Master.CustomProperties["Longueur"].Value = prmlg;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Longueur", prmlg);
            }

            if (mycomp.Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mycomp.Content.Master.CustomProperties["ProfilName"].Value = profilName;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "ProfilName", profilName);
            }

            // The description never carries the length, whatever the length setting says, so it
            // stays the same for parts of equal section but different length.
            if (mycomp.Content.Master.CustomProperties.ContainsKey("ProfilDescription"))
            {
                mycomp.Content.Master.CustomProperties["ProfilDescription"].Value = profilName + mySeparateur + prm0 + "x" + prm1 + "x" + prmd0;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "ProfilDescription", profilName + mySeparateur + prm0 + "x" + prm1 + "x" + prmd0);
            }
            #endregion
        }
        /// <summary>
        /// Works like Rename for a two-value section of diameter and thickness, with the same
        /// active-window check, modes and property writes.
        /// </summary>
        private static void RenameRond(IComponent mycomp, string profilName, double dia1, double ep, string lg, IDesignBody mybody)
        {
            Window window = Window.ActiveWindow;
            if (window == null)
                return;

            string mySeparateur = Properties.Settings.Default.comboBoxSeparateur;
            // Both values are rounded to whole units with banker's rounding. A 48.3 by 3.2 tube
            // becomes "48x3", and a thickness of 2.5 becomes 2, even though AddPropertyTubeRond
            // keeps "48.3x3.2" in ProfilSection.
            string prm0 = Math.Round(dia1).ToString();
            string prm1 = Math.Round(ep).ToString();
            // Only lg is parsed from text here, so only a bad length string can make this method
            // throw during parsing.
            string prmlg = Math.Round(double.Parse(lg)).ToString();

            #region renommage
            if (Properties.Settings.Default.comboBoxRenameText == Properties.Resources.SuffixText)
            {
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(true))
                {
                    mycomp.Master.Name = profilName + mySeparateur + prm0 + "x" + prm1 + "-L" + prmlg;
                }
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(false))
                {
                    mycomp.Master.Name = profilName + mySeparateur + prm0 + "x" + prm1;
                }
            }

            if (Properties.Settings.Default.comboBoxRenameText == Properties.Resources.RenameText)
            {
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(true))
                {
                    mycomp.Master.Template.Name = profilName + mySeparateur + prm0 + "x" + prm1 + "-L" + prmlg;
                }
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(false))
                {
                    mycomp.Master.Template.Name = profilName + mySeparateur + prm0 + "x" + prm1;
                }
            }
            #endregion

            #region propriétés
            if (mycomp.Content.Master.CustomProperties.ContainsKey("Longueur"))
            {
                mycomp.Content.Master.CustomProperties["Longueur"].Value = prmlg;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Longueur", prmlg);
            }

            if (mycomp.Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mycomp.Content.Master.CustomProperties["ProfilName"].Value = profilName;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "ProfilName", profilName);
            }

            if (mycomp.Content.Master.CustomProperties.ContainsKey("ProfilDescription"))
            {
                mycomp.Content.Master.CustomProperties["ProfilDescription"].Value = profilName + mySeparateur + prm0 + "x" + prm1;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "ProfilDescription", profilName + mySeparateur + prm0 + "x" + prm1);
            }
            #endregion
        }
        /// <summary>
        /// Unlike the other rename methods, this one has no active-window check, so it renames and
        /// writes properties even with no window open.
        /// </summary>
        private static void RenameHI(IComponent mycomp, string profilName, string bb0, string lg, IDesignBody mybody)
        {
            string mySeparateur = Properties.Settings.Default.comboBoxSeparateur;
            // Only the first size is used. For example, "HEA", separator "_", bb0 "200.3" and lg
            // "3000" give "HEA_200-L3000", and the description "HEA_200".
            string prm0 = Math.Round(double.Parse(bb0)).ToString();
            string prmlg = Math.Round(double.Parse(lg)).ToString();

            #region renommage
            if (Properties.Settings.Default.comboBoxRenameText == Properties.Resources.SuffixText)
            {
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(true))
                {
                    mycomp.Master.Name = profilName + mySeparateur + prm0 + "-L" + prmlg;
                }
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(false))
                {
                    mycomp.Master.Name = profilName + mySeparateur + prm0;
                }
            }

            if (Properties.Settings.Default.comboBoxRenameText == Properties.Resources.RenameText)
            {
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(true))
                {
                    mycomp.Master.Template.Name = profilName + mySeparateur + prm0 + "-L" + prmlg;
                }
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(false))
                {
                    mycomp.Master.Template.Name = profilName + mySeparateur + prm0;
                }
            }
            #endregion

            #region propriétés
            if (mycomp.Content.Master.CustomProperties.ContainsKey("Longueur"))
            {
                mycomp.Content.Master.CustomProperties["Longueur"].Value = prmlg;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Longueur", prmlg);
            }

            if (mycomp.Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mycomp.Content.Master.CustomProperties["ProfilName"].Value = profilName;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "ProfilName", profilName);
            }

            if (mycomp.Content.Master.CustomProperties.ContainsKey("ProfilDescription"))
            {
                mycomp.Content.Master.CustomProperties["ProfilDescription"].Value = profilName + mySeparateur + prm0;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "ProfilDescription", profilName + mySeparateur + prm0);
            }
            #endregion
        }
        /// <summary>
        /// Has the same structure and the same three properties as Rename, but formats the
        /// thickness differently.
        /// </summary>
        private static void RenameCorniere(IComponent mycomp, string profilName, string bb0, string bb1, string d0, string lg, IDesignBody mybody)
        {
            Window window = Window.ActiveWindow;
            if (window == null)
                return;

            string mySeparateur = Properties.Settings.Default.comboBoxSeparateur;
            string prm0 = Math.Round(double.Parse(bb0)).ToString();
            string prm1 = Math.Round(double.Parse(bb1)).ToString();
            // The thickness is rounded to a whole number here, while Rename keeps one decimal.
            // With banker's rounding, "4.5" becomes 4 and "5.5" becomes 6, so a 50 by 50 by 4.5
            // part is named "50x50x4".
            string prmd0 = Math.Round(double.Parse(d0)).ToString();
            string prmlg = Math.Round(double.Parse(lg)).ToString();

            #region renommage
            if (Properties.Settings.Default.comboBoxRenameText == Properties.Resources.SuffixText)
            {
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(true))
                {
                    mycomp.Master.Name = profilName + mySeparateur + prm0 + "x" + prm1 + "x" + prmd0 + "-L" + prmlg;
                }
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(false))
                {
                    mycomp.Master.Name = profilName + mySeparateur + prm0 + "x" + prm1 + "x" + prmd0;
                }
            }

            if (Properties.Settings.Default.comboBoxRenameText == Properties.Resources.RenameText)
            {
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(true))
                {
                    mycomp.Master.Template.Name = profilName + mySeparateur + prm0 + "x" + prm1 + "x" + prmd0 + "-L" + prmlg;
                }
                if (Properties.Settings.Default.cbLongueurNomIdentification.Equals(false))
                {
                    mycomp.Master.Template.Name = profilName + mySeparateur + prm0 + "x" + prm1 + "x" + prmd0;
                }
            }
            #endregion

            #region propriétés
            if (mycomp.Content.Master.CustomProperties.ContainsKey("Longueur"))
            {
                mycomp.Content.Master.CustomProperties["Longueur"].Value = prmlg;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "Longueur", prmlg);
            }

            if (mycomp.Content.Master.CustomProperties.ContainsKey("ProfilName"))
            {
                mycomp.Content.Master.CustomProperties["ProfilName"].Value = profilName;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "ProfilName", profilName);
            }

            if (mycomp.Content.Master.CustomProperties.ContainsKey("ProfilDescription"))
            {
                // The description follows the same integer-thickness rounding as the name, so both
                // agree with each other but not with a one-decimal ProfilSection.
                mycomp.Content.Master.CustomProperties["ProfilDescription"].Value = profilName + mySeparateur + prm0 + "x" + prm1 + "x" + prmd0;
            }
            else
            {
                CustomPartProperty.Create(mycomp.Content.Master, "ProfilDescription", profilName + mySeparateur + prm0 + "x" + prm1 + "x" + prmd0);
            }
            #endregion
        }

        #endregion



    }

}
