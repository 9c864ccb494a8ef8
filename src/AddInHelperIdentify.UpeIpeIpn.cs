/*
 * Classifies a design body as a UPE, IPE or IPN steel section by comparing its measured dimensions
 * against fixed tables of standard sizes. The dimensions arrive as strings. Each method parses bb0
 * and bb1 rounded to whole units and d0 rounded to one decimal, then tests them against one block
 * per size. UPE also requires the two face counts to be exactly 1 and 5. On a match the body goes
 * first to the family's AddProperty call with its layer, then to RenameHI with the component,
 * family name, bb0 and lg, then to Angle with the face count and frame. For a body that matches no
 * row, none of these calls is made.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Examples;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using Application = SpaceClaim.Api.V22.Application;
using Line = SpaceClaim.Api.V22.Geometry.Line;
using Math = System.Math;
using Point = SpaceClaim.Api.V22.Geometry.Point;

namespace SpaceClaim.Api.V22.Examples
{
    public static partial class AddInHelperIdentify
    {
        /// <summary>
        /// Every condition uses the non-short-circuiting &amp;, so all five parses run in every
        /// block. A string that double.Parse or int.Parse cannot read therefore throws at the first
        /// block, even when an earlier operand has already failed. Math.Round without a mode rounds
        /// midpoints to even, so a bb0 of 80.5 gives 80 and matches the UPE 80 row, while 81.5
        /// gives 82 and matches none. The blocks are separate ifs with no else, but no two rows
        /// share a bb0, so at most one block runs per call.
        /// </summary>
        public static void IdentifyUPE(IComponent mycomp, string bb0, string bb1, string d0, string lg, IDesignBody mybody, Layer layerProfilUPE, string nbtangFace, string nbfaceTanInt, int nballfaces, Frame maframe)
        {
            // UPE 80
            if (Math.Round(double.Parse(bb0)) == 80 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                // The constant is scoped to its own block, which is why each block can declare the
                // same name again. This family string is what all three following calls receive.
                const string UPE = "UPE";
                // Properties and layer are applied before renaming and orienting. This order is
                // the same in every block of all three methods.
                AddPropertyUPE(mybody, UPE, layerProfilUPE);
                // RenameHI receives bb0 as the raw string, not its rounded value, together with
                // lg. A measured 79.6 is passed as "79.6" even though it matched the 80 row.
                RenameHI(mycomp, UPE, bb0, lg, mybody);
                // Angle receives the total face count and the frame exactly as the caller supplied
                // them.
                Angle(mycomp, UPE, nballfaces, mybody, maframe);
            }
            // UPE 100
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 55 & Math.Round(double.Parse(d0), 1) == 4.5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                const string UPE = "UPE";
                AddPropertyUPE(mybody, UPE, layerProfilUPE);
                RenameHI(mycomp, UPE, bb0, lg, mybody);
                Angle(mycomp, UPE, nballfaces, mybody, maframe);
            }
            // UPE 120
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                // UPE 120 and UPE 140 share the thickness 5, so only bb0 and bb1 separate these
                // two rows.
                const string UPE = "UPE";
                AddPropertyUPE(mybody, UPE, layerProfilUPE);
                RenameHI(mycomp, UPE, bb0, lg, mybody);
                Angle(mycomp, UPE, nballfaces, mybody, maframe);
            }
            // UPE 140
            if (Math.Round(double.Parse(bb0)) == 140 & Math.Round(double.Parse(bb1)) == 65 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                const string UPE = "UPE";
                AddPropertyUPE(mybody, UPE, layerProfilUPE);
                RenameHI(mycomp, UPE, bb0, lg, mybody);
                Angle(mycomp, UPE, nballfaces, mybody, maframe);
            }
            // UPE 160
            if (Math.Round(double.Parse(bb0)) == 160 & Math.Round(double.Parse(bb1)) == 70 & Math.Round(double.Parse(d0), 1) == 5.5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                // UPE 160 and UPE 180 both use thickness 5.5, so the match again depends on bb0
                // and bb1.
                const string UPE = "UPE";
                AddPropertyUPE(mybody, UPE, layerProfilUPE);
                RenameHI(mycomp, UPE, bb0, lg, mybody);
                Angle(mycomp, UPE, nballfaces, mybody, maframe);
            }
            // UPE 180
            if (Math.Round(double.Parse(bb0)) == 180 & Math.Round(double.Parse(bb1)) == 75 & Math.Round(double.Parse(d0), 1) == 5.5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                const string UPE = "UPE";
                AddPropertyUPE(mybody, UPE, layerProfilUPE);
                RenameHI(mycomp, UPE, bb0, lg, mybody);
                Angle(mycomp, UPE, nballfaces, mybody, maframe);
            }
            // UPE 200
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 6 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                const string UPE = "UPE";
                AddPropertyUPE(mybody, UPE, layerProfilUPE);
                RenameHI(mycomp, UPE, bb0, lg, mybody);
                Angle(mycomp, UPE, nballfaces, mybody, maframe);
            }
            // UPE 220
            if (Math.Round(double.Parse(bb0)) == 220 & Math.Round(double.Parse(bb1)) == 85 & Math.Round(double.Parse(d0), 1) == 6.5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                const string UPE = "UPE";
                AddPropertyUPE(mybody, UPE, layerProfilUPE);
                RenameHI(mycomp, UPE, bb0, lg, mybody);
                Angle(mycomp, UPE, nballfaces, mybody, maframe);
            }
            // UPE 240
            if (Math.Round(double.Parse(bb0)) == 240 & Math.Round(double.Parse(bb1)) == 90 & Math.Round(double.Parse(d0), 1) == 7 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                const string UPE = "UPE";
                AddPropertyUPE(mybody, UPE, layerProfilUPE);
                RenameHI(mycomp, UPE, bb0, lg, mybody);
                Angle(mycomp, UPE, nballfaces, mybody, maframe);
            }
            // UPE 270
            if (Math.Round(double.Parse(bb0)) == 270 & Math.Round(double.Parse(bb1)) == 95 & Math.Round(double.Parse(d0), 1) == 7.5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                // The rows are not evenly spaced in bb0 (240, 270, 300), so a body whose bb0
                // rounds to 260 matches no UPE row.
                const string UPE = "UPE";
                AddPropertyUPE(mybody, UPE, layerProfilUPE);
                RenameHI(mycomp, UPE, bb0, lg, mybody);
                Angle(mycomp, UPE, nballfaces, mybody, maframe);
            }
            // UPE 300
            if (Math.Round(double.Parse(bb0)) == 300 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 9.5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                // Worked match for this row: bb0 "299.7" rounds to 300, bb1 "100.2" to 100 and d0
                // "9.46" to 9.5. With face counts "1" and "5", all five tests pass.
                const string UPE = "UPE";
                AddPropertyUPE(mybody, UPE, layerProfilUPE);
                RenameHI(mycomp, UPE, bb0, lg, mybody);
                Angle(mycomp, UPE, nballfaces, mybody, maframe);
            }
            // UPE 330
            if (Math.Round(double.Parse(bb0)) == 330 & Math.Round(double.Parse(bb1)) == 105 & Math.Round(double.Parse(d0), 1) == 11 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                const string UPE = "UPE";
                AddPropertyUPE(mybody, UPE, layerProfilUPE);
                RenameHI(mycomp, UPE, bb0, lg, mybody);
                Angle(mycomp, UPE, nballfaces, mybody, maframe);
            }
            // UPE 360
            if (Math.Round(double.Parse(bb0)) == 360 & Math.Round(double.Parse(bb1)) == 110 & Math.Round(double.Parse(d0), 1) == 12 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                const string UPE = "UPE";
                AddPropertyUPE(mybody, UPE, layerProfilUPE);
                RenameHI(mycomp, UPE, bb0, lg, mybody);
                Angle(mycomp, UPE, nballfaces, mybody, maframe);
            }
            // UPE 400
            if (Math.Round(double.Parse(bb0)) == 400 & Math.Round(double.Parse(bb1)) == 115 & Math.Round(double.Parse(d0), 1) == 13.5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                // This is the last UPE row. A larger bb0, or face counts other than 1 and 5, falls
                // through every block and nothing is called.
                const string UPE = "UPE";
                AddPropertyUPE(mybody, UPE, layerProfilUPE);
                RenameHI(mycomp, UPE, bb0, lg, mybody);
                Angle(mycomp, UPE, nballfaces, mybody, maframe);
            }
        }
        /// <summary>
        /// Follows the same scheme as IdentifyUPE but with three tests per row and no face-count
        /// check, so only bb0, bb1 and d0 decide the match. All eleven rows have distinct bb0, so
        /// at most one block runs. Because of &amp;, all three strings are still parsed in every
        /// block.
        /// </summary>
        public static void IdentifyIPE(IComponent mycomp, string bb0, string bb1, string d0, string lg, IDesignBody mybody, Layer layerProfilIPE, int nballfaces, Frame maframe)
        {
            // IPE 80
            if (Math.Round(double.Parse(bb0)) == 80 & Math.Round(double.Parse(bb1)) == 46 & Math.Round(double.Parse(d0), 1) == 3.8)
            {
                // The thickness is compared after rounding to one decimal, so d0 "3.84" gives 3.8
                // and matches, while "3.86" gives 3.9 and does not.
                const string IPE = "IPE";
                // Uses the IPE property call with the IPE layer, then the same RenameHI and Angle
                // calls as the UPE path.
                AddPropertyIPE(mybody, IPE, layerProfilIPE);
                RenameHI(mycomp, IPE, bb0, lg, mybody);
                Angle(mycomp, IPE, nballfaces, mybody, maframe);
            }
            // IPE 100
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 55 & Math.Round(double.Parse(d0), 1) == 4.1)
            {
                const string IPE = "IPE";
                AddPropertyIPE(mybody, IPE, layerProfilIPE);
                RenameHI(mycomp, IPE, bb0, lg, mybody);
                Angle(mycomp, IPE, nballfaces, mybody, maframe);
            }
            // IPE 120
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 64 & Math.Round(double.Parse(d0), 1) == 4.4)
            {
                const string IPE = "IPE";
                AddPropertyIPE(mybody, IPE, layerProfilIPE);
                RenameHI(mycomp, IPE, bb0, lg, mybody);
                Angle(mycomp, IPE, nballfaces, mybody, maframe);
            }
            // IPE 140
            if (Math.Round(double.Parse(bb0)) == 140 & Math.Round(double.Parse(bb1)) == 73 & Math.Round(double.Parse(d0), 1) == 4.7)
            {
                const string IPE = "IPE";
                AddPropertyIPE(mybody, IPE, layerProfilIPE);
                RenameHI(mycomp, IPE, bb0, lg, mybody);
                Angle(mycomp, IPE, nballfaces, mybody, maframe);
            }
            // IPE 160
            if (Math.Round(double.Parse(bb0)) == 160 & Math.Round(double.Parse(bb1)) == 82 & Math.Round(double.Parse(d0), 1) == 5)
            {
                const string IPE = "IPE";
                AddPropertyIPE(mybody, IPE, layerProfilIPE);
                RenameHI(mycomp, IPE, bb0, lg, mybody);
                Angle(mycomp, IPE, nballfaces, mybody, maframe);
            }
            // IPE 180
            if (Math.Round(double.Parse(bb0)) == 180 & Math.Round(double.Parse(bb1)) == 91 & Math.Round(double.Parse(d0), 1) == 5.3)
            {
                const string IPE = "IPE";
                AddPropertyIPE(mybody, IPE, layerProfilIPE);
                RenameHI(mycomp, IPE, bb0, lg, mybody);
                // bb1 is rounded to a whole number, so "90.6" gives 91 and fits this row, while
                // "90.4" gives 90 and does not.
                Angle(mycomp, IPE, nballfaces, mybody, maframe);
            }
            // IPE 200
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 5.6)
            {
                const string IPE = "IPE";
                AddPropertyIPE(mybody, IPE, layerProfilIPE);
                RenameHI(mycomp, IPE, bb0, lg, mybody);
                Angle(mycomp, IPE, nballfaces, mybody, maframe);
            }
            // IPE 220
            if (Math.Round(double.Parse(bb0)) == 220 & Math.Round(double.Parse(bb1)) == 110 & Math.Round(double.Parse(d0), 1) == 5.9)
            {
                const string IPE = "IPE";
                AddPropertyIPE(mybody, IPE, layerProfilIPE);
                RenameHI(mycomp, IPE, bb0, lg, mybody);
                Angle(mycomp, IPE, nballfaces, mybody, maframe);
            }
            // IPE 240
            if (Math.Round(double.Parse(bb0)) == 240 & Math.Round(double.Parse(bb1)) == 120 & Math.Round(double.Parse(d0), 1) == 6.2)
            {
                const string IPE = "IPE";
                AddPropertyIPE(mybody, IPE, layerProfilIPE);
                RenameHI(mycomp, IPE, bb0, lg, mybody);
                Angle(mycomp, IPE, nballfaces, mybody, maframe);
            }
            // IPE 270
            if (Math.Round(double.Parse(bb0)) == 270 & Math.Round(double.Parse(bb1)) == 135 & Math.Round(double.Parse(d0), 1) == 6.6)
            {
                const string IPE = "IPE";
                AddPropertyIPE(mybody, IPE, layerProfilIPE);
                RenameHI(mycomp, IPE, bb0, lg, mybody);
                Angle(mycomp, IPE, nballfaces, mybody, maframe);
            }
            // IPE 300
            if (Math.Round(double.Parse(bb0)) == 300 & Math.Round(double.Parse(bb1)) == 150 & Math.Round(double.Parse(d0), 1) == 7.1)
            {
                const string IPE = "IPE";
                AddPropertyIPE(mybody, IPE, layerProfilIPE);
                RenameHI(mycomp, IPE, bb0, lg, mybody);
                // This is the last IPE row. A body with a larger bb0 is not recognised by this
                // method.
                Angle(mycomp, IPE, nballfaces, mybody, maframe);
            }
        }
        /// <summary>
        /// Uses the same three-test scheme as IdentifyIPE over twelve blocks. Two blocks use bb0
        /// 260 with thickness 9.4 and differ only in bb1 (113 and 119), so they cannot both match.
        /// bb1 119 also appears in the 280 row, where bb0 tells the rows apart.
        /// </summary>
        public static void IdentifyIPN(IComponent mycomp, string bb0, string bb1, string d0, string lg, IDesignBody mybody, Layer layerProfilIPN, int nballfaces, Frame maframe)
        {
            // IPN 100
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 4.5)
            {
                // Unlike the UPE and IPE tables, this table starts at 100, so a body whose bb0
                // rounds to 80 matches no IPN row.
                const string IPN = "IPN";
                AddPropertyIPN(mybody, IPN, layerProfilIPN);
                RenameHI(mycomp, IPN, bb0, lg, mybody);
                Angle(mycomp, IPN, nballfaces, mybody, maframe);
            }
            // IPN 120
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 58 & Math.Round(double.Parse(d0), 1) == 5.1)
            {
                const string IPN = "IPN";
                AddPropertyIPN(mybody, IPN, layerProfilIPN);
                RenameHI(mycomp, IPN, bb0, lg, mybody);
                Angle(mycomp, IPN, nballfaces, mybody, maframe);
            }
            // IPN 140
            if (Math.Round(double.Parse(bb0)) == 140 & Math.Round(double.Parse(bb1)) == 66 & Math.Round(double.Parse(d0), 1) == 5.7)
            {
                const string IPN = "IPN";
                AddPropertyIPN(mybody, IPN, layerProfilIPN);
                RenameHI(mycomp, IPN, bb0, lg, mybody);
                Angle(mycomp, IPN, nballfaces, mybody, maframe);
            }
            // IPN 160
            if (Math.Round(double.Parse(bb0)) == 160 & Math.Round(double.Parse(bb1)) == 74 & Math.Round(double.Parse(d0), 1) == 6.3)
            {
                const string IPN = "IPN";
                AddPropertyIPN(mybody, IPN, layerProfilIPN);
                RenameHI(mycomp, IPN, bb0, lg, mybody);
                // Worked match: bb0 "159.8" gives 160, bb1 "74.3" gives 74 and d0 "6.28" gives
                // 6.3, so this block runs.
                Angle(mycomp, IPN, nballfaces, mybody, maframe);
            }
            // IPN 180
            if (Math.Round(double.Parse(bb0)) == 180 & Math.Round(double.Parse(bb1)) == 82 & Math.Round(double.Parse(d0), 1) == 6.9)
            {
                const string IPN = "IPN";
                AddPropertyIPN(mybody, IPN, layerProfilIPN);
                RenameHI(mycomp, IPN, bb0, lg, mybody);
                Angle(mycomp, IPN, nballfaces, mybody, maframe);
            }
            // IPN 200
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 90 & Math.Round(double.Parse(d0), 1) == 7.5)
            {
                const string IPN = "IPN";
                AddPropertyIPN(mybody, IPN, layerProfilIPN);
                RenameHI(mycomp, IPN, bb0, lg, mybody);
                Angle(mycomp, IPN, nballfaces, mybody, maframe);
            }
            // IPN 220
            if (Math.Round(double.Parse(bb0)) == 220 & Math.Round(double.Parse(bb1)) == 98 & Math.Round(double.Parse(d0), 1) == 8.1)
            {
                const string IPN = "IPN";
                AddPropertyIPN(mybody, IPN, layerProfilIPN);
                RenameHI(mycomp, IPN, bb0, lg, mybody);
                Angle(mycomp, IPN, nballfaces, mybody, maframe);
            }
            // IPN 240
            if (Math.Round(double.Parse(bb0)) == 240 & Math.Round(double.Parse(bb1)) == 106 & Math.Round(double.Parse(d0), 1) == 8.7)
            {
                const string IPN = "IPN";
                AddPropertyIPN(mybody, IPN, layerProfilIPN);
                RenameHI(mycomp, IPN, bb0, lg, mybody);
                Angle(mycomp, IPN, nballfaces, mybody, maframe);
            }
            // IPN 260
            if (Math.Round(double.Parse(bb0)) == 260 & Math.Round(double.Parse(bb1)) == 113 & Math.Round(double.Parse(d0), 1) == 9.4)
            {
                const string IPN = "IPN";
                AddPropertyIPN(mybody, IPN, layerProfilIPN);
                RenameHI(mycomp, IPN, bb0, lg, mybody);
                Angle(mycomp, IPN, nballfaces, mybody, maframe);
            }
            // IPN 260
            if (Math.Round(double.Parse(bb0)) == 260 & Math.Round(double.Parse(bb1)) == 119 & Math.Round(double.Parse(d0), 1) == 9.4)
            {
                // This block makes the same three calls as the block above. Both flange widths
                // therefore produce the same family name and pass the same bb0 string to RenameHI.
                const string IPN = "IPN";
                AddPropertyIPN(mybody, IPN, layerProfilIPN);
                RenameHI(mycomp, IPN, bb0, lg, mybody);
                Angle(mycomp, IPN, nballfaces, mybody, maframe);
            }
            // IPN 280
            if (Math.Round(double.Parse(bb0)) == 280 & Math.Round(double.Parse(bb1)) == 119 & Math.Round(double.Parse(d0), 1) == 10.1)
            {
                const string IPN = "IPN";
                AddPropertyIPN(mybody, IPN, layerProfilIPN);
                RenameHI(mycomp, IPN, bb0, lg, mybody);
                Angle(mycomp, IPN, nballfaces, mybody, maframe);
            }
            // IPN 300
            if (Math.Round(double.Parse(bb0)) == 300 & Math.Round(double.Parse(bb1)) == 125 & Math.Round(double.Parse(d0), 1) == 10.8)
            {
                const string IPN = "IPN";
                AddPropertyIPN(mybody, IPN, layerProfilIPN);
                RenameHI(mycomp, IPN, bb0, lg, mybody);
                // After the last block the method returns nothing. Whether a row matched can be
                // seen only from the effects of the three calls.
                Angle(mycomp, IPN, nballfaces, mybody, maframe);
            }
        }
    }
}
