/*
 * Tags, names and measures a design body once its rounded sizes match a fixed table of values for
 * one profile family. IdentifyHEA, IdentifyHEB and IdentifyUPN each parse the same string inputs
 * again for every row of their table. When a row matches, the method sets the label "HEA", "HEB"
 * or "UPN" and calls three methods in order: the family's AddProperty method with the body and
 * layer, then RenameHI with the component, label, bb0 and lg, then Angle, which writes the Angle1
 * and Angle2 custom properties. The rows are separate ifs rather than an else-if chain, so every
 * row is evaluated on each call, and nothing is returned to the caller.
 */
using System;
using SpaceClaim.Api.V22.Geometry;

namespace SpaceClaim.Api.V22.Examples
{
    public static partial class AddInHelperIdentify
    {

        /// <summary>
        /// Tests the body against the HEA rows using bb0 and bb1 rounded to whole numbers and d0
        /// rounded to one decimal. Unlike the HEB and UPN tests, no face counts are checked, so
        /// these three numbers alone decide a match. All three strings go through double.Parse
        /// under the current culture. Text that does not parse throws a FormatException at the
        /// first row, before any label is applied.
        /// </summary>
        public static void IdentifyHEA
            (IComponent mycomp, string bb0, string bb1, string d0, string lg, IDesignBody mybody, Layer layerProfilHEA,
            int nballfaces, Frame maframe)
        {
            // Filtre HEA
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 90 & Math.Round(double.Parse(d0), 1) == 8)
            {
                // The label is the same for every row of this method. Angle uses it to choose its
                // face-selection branch, and the property and rename calls receive it as the
                // section text. A different spelling would make Angle match no branch and write
                // empty angle strings.
                string sect = "HEA";

                // The property call runs first, RenameHI second and Angle last. All three get the
                // same body and component, and Angle ends the sequence by writing Angle1 and
                // Angle2 on the component content's master part.
                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                // maframe supplies the DirY direction that Angle measures each selected face
                // normal against.
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            // Math.Round sends midpoints to the even value by default. A parsed 95.5 becomes 96
            // and matches this row, and so does 96.5. A parsed 89.5 becomes 90 and matches the row
            // above instead. These two rows differ only in bb1, and both lead to the same label
            // and the same three calls.
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 96 & Math.Round(double.Parse(d0), 1) == 8)
            {
                string sect = "HEA";

                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            // d0 is compared after rounding to one decimal. Both 7.96 and 8.04 round to 8.0 and
            // pass the == 8 test. A value of 8.06 rounds to 8.1 and fails every row that expects
            // 8.
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 110 & Math.Round(double.Parse(d0), 1) == 8)
            {
                string sect = "HEA";

                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 114 & Math.Round(double.Parse(d0), 1) == 8)
            {
                string sect = "HEA";

                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            // From here the d0 values include half steps. A d0 of 8.46 rounds to 8.5 and matches,
            // and so does 8.54. A d0 of 8.56 rounds to 8.6 and fails.
            if (Math.Round(double.Parse(bb0)) == 140 & Math.Round(double.Parse(bb1)) == 130 & Math.Round(double.Parse(d0), 1) == 8.5)
            {
                string sect = "HEA";

                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 140 & Math.Round(double.Parse(bb1)) == 133 & Math.Round(double.Parse(d0), 1) == 8.5)
            {
                string sect = "HEA";

                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            // The rows appear in ascending bb0 order, but each is an independent if, so the order
            // does not decide which rows fire. Every row whose three tests hold runs its three
            // calls.
            if (Math.Round(double.Parse(bb0)) == 160 & Math.Round(double.Parse(bb1)) == 150 & Math.Round(double.Parse(d0), 1) == 9)
            {
                string sect = "HEA";

                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 160 & Math.Round(double.Parse(bb1)) == 150 & Math.Round(double.Parse(d0), 1) == 9)
            {
                string sect = "HEA";

                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 160 & Math.Round(double.Parse(bb1)) == 152 & Math.Round(double.Parse(d0), 1) == 9)
            {
                string sect = "HEA";

                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            // With a bb0 of 180 there are three rows, differing only in bb1 (170, 171 and 174). A
            // body whose rounded bb1 is 172 or 173 matches none of them, and this method leaves it
            // unchanged.
            if (Math.Round(double.Parse(bb0)) == 180 & Math.Round(double.Parse(bb1)) == 170 & Math.Round(double.Parse(d0), 1) == 9.5)
            {
                string sect = "HEA";

                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 180 & Math.Round(double.Parse(bb1)) == 171 & Math.Round(double.Parse(d0), 1) == 9.5)
            {
                string sect = "HEA";

                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 180 & Math.Round(double.Parse(bb1)) == 174 & Math.Round(double.Parse(d0), 1) == 9.5)
            {
                string sect = "HEA";

                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            // From 200 upward each bb0 has a single row, its bb1 is ten less than bb0, and d0
            // rises from 10 to 14.
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 190 & Math.Round(double.Parse(d0), 1) == 10)
            {
                string sect = "HEA";

                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 220 & Math.Round(double.Parse(bb1)) == 210 & Math.Round(double.Parse(d0), 1) == 11)
            {
                string sect = "HEA";

                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 240 & Math.Round(double.Parse(bb1)) == 230 & Math.Round(double.Parse(d0), 1) == 12)
            {
                string sect = "HEA";

                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 260 & Math.Round(double.Parse(bb1)) == 250 & Math.Round(double.Parse(d0), 1) == 12.5)
            {
                string sect = "HEA";

                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 280 & Math.Round(double.Parse(bb1)) == 270 & Math.Round(double.Parse(d0), 1) == 13)
            {
                string sect = "HEA";

                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            // This is the largest HEA row. A rounded bb0 above 300 matches nothing, and an
            // unmatched body produces no fallback and no error.
            if (Math.Round(double.Parse(bb0)) == 300 & Math.Round(double.Parse(bb1)) == 290 & Math.Round(double.Parse(d0), 1) == 14)
            {
                string sect = "HEA";

                AddPropertyHEA(mybody, sect, layerProfilHEA);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
        }


        /// <summary>
        /// Follows the same pattern as IdentifyHEA, but each row also requires nbtangFace to parse
        /// to 1 and nbfaceTanInt to parse to 5. Both arrive as strings and go through int.Parse, so
        /// text such as "5.0" throws a FormatException. Because &amp; does not short-circuit, every
        /// parse runs even when an earlier size test in the same row is already false.
        /// </summary>
        public static void IdentifyHEB
            (IComponent mycomp, string bb0, string bb1, string d0, string lg, IDesignBody mybody, Layer layerProfilHEB,
            string nbtangFace, string nbfaceTanInt, int nballfaces, Frame maframe)
        {
            // Filtre HEB
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 10 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                // In this table bb0 and bb1 are always equal, so a body whose two rounded values
                // differ never receives the HEB label.
                string sect = "HEB";

                // Angle later receives "HEB" and handles it in the same branch as "HEA" and "IPE":
                // it keeps planar faces with exactly 16 edges and applies no area limit.
                AddPropertyHEB(mybody, sect, layerProfilHEB);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 120 & Math.Round(double.Parse(d0), 1) == 11 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                string sect = "HEB";

                AddPropertyHEB(mybody, sect, layerProfilHEB);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 140 & Math.Round(double.Parse(bb1)) == 140 & Math.Round(double.Parse(d0), 1) == 12 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                string sect = "HEB";

                AddPropertyHEB(mybody, sect, layerProfilHEB);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 160 & Math.Round(double.Parse(bb1)) == 160 & Math.Round(double.Parse(d0), 1) == 13 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                string sect = "HEB";

                AddPropertyHEB(mybody, sect, layerProfilHEB);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            // Worked trace for this row: bb0 "179.7", bb1 "180.2", d0 "14.04", nbtangFace "1" and
            // nbfaceTanInt "5" become 180, 180, 14.0, 1 and 5, so every test passes.
            if (Math.Round(double.Parse(bb0)) == 180 & Math.Round(double.Parse(bb1)) == 180 & Math.Round(double.Parse(d0), 1) == 14 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                string sect = "HEB";

                AddPropertyHEB(mybody, sect, layerProfilHEB);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 200 & Math.Round(double.Parse(d0), 1) == 15 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                string sect = "HEB";

                AddPropertyHEB(mybody, sect, layerProfilHEB);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 220 & Math.Round(double.Parse(bb1)) == 220 & Math.Round(double.Parse(d0), 1) == 16 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                string sect = "HEB";

                AddPropertyHEB(mybody, sect, layerProfilHEB);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 240 & Math.Round(double.Parse(bb1)) == 240 & Math.Round(double.Parse(d0), 1) == 17 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                string sect = "HEB";

                AddPropertyHEB(mybody, sect, layerProfilHEB);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            // The only half step in this table. A d0 of 17.46 or 17.54 rounds to 17.5 and matches,
            // while 17.56 rounds to 17.6 and fails.
            if (Math.Round(double.Parse(bb0)) == 260 & Math.Round(double.Parse(bb1)) == 260 & Math.Round(double.Parse(d0), 1) == 17.5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                string sect = "HEB";

                AddPropertyHEB(mybody, sect, layerProfilHEB);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 280 & Math.Round(double.Parse(bb1)) == 280 & Math.Round(double.Parse(d0), 1) == 18 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                string sect = "HEB";

                AddPropertyHEB(mybody, sect, layerProfilHEB);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            // This is the last of the eleven HEB rows. A body outside them falls through without
            // any call.
            if (Math.Round(double.Parse(bb0)) == 300 & Math.Round(double.Parse(bb1)) == 300 & Math.Round(double.Parse(d0), 1) == 19 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 5)
            {
                string sect = "HEB";

                AddPropertyHEB(mybody, sect, layerProfilHEB);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
        }


        /// <summary>
        /// Follows the same pattern with the UPN rows, where bb1 is much smaller than bb0. Every
        /// row requires nbtangFace to be 1, and every row except the one for 100 by 50 also
        /// requires nbfaceTanInt to be 9. Both strings are still parsed by the other rows on each
        /// call.
        /// </summary>
        public static void IdentifyUPN
            (IComponent mycomp, string bb0, string bb1, string d0, string lg, IDesignBody mybody, Layer layerProfilUPN,
            string nbtangFace, string nbfaceTanInt, int nballfaces, Frame maframe)
        {
            // Filtre UPN
            if (Math.Round(double.Parse(bb0)) == 60 & Math.Round(double.Parse(bb1)) == 30 & Math.Round(double.Parse(d0), 1) == 6 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 80 & Math.Round(double.Parse(bb1)) == 45 & Math.Round(double.Parse(d0), 1) == 6 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            // This row tests only nbtangFace. A body rounding to 100, 50 and 6 gets the UPN label
            // whatever number nbfaceTanInt holds, as long as that string still parses in the other
            // rows.
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 6 & int.Parse(nbtangFace) == 1)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 55 & Math.Round(double.Parse(d0), 1) == 7 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            // The two rows for 140 by 60 accept a d0 of 6.7 or 7. A d0 of 6.84 rounds to 6.8 and
            // matches neither.
            if (Math.Round(double.Parse(bb0)) == 140 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 6.7 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 140 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 7 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 160 & Math.Round(double.Parse(bb1)) == 65 & Math.Round(double.Parse(d0), 1) == 7.5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 180 & Math.Round(double.Parse(bb1)) == 70 & Math.Round(double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            // The 200 by 75 rows accept a d0 of 8.2 or 8.5, and the 220 by 80 rows accept 8.7 or
            // 9. For these sizes, d0 alone separates a match from a miss.
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 75 & Math.Round(double.Parse(d0), 1) == 8.2 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 75 & Math.Round(double.Parse(d0), 1) == 8.5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 220 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 8.7 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 220 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 9 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 240 & Math.Round(double.Parse(bb1)) == 85 & Math.Round(double.Parse(d0), 1) == 9.5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 260 & Math.Round(double.Parse(bb1)) == 90 & Math.Round(double.Parse(d0), 1) == 10 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 280 & Math.Round(double.Parse(bb1)) == 95 & Math.Round(double.Parse(d0), 1) == 10 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 300 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 10 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            // The 320 and 350 rows share a bb1 of 100 with the 300 row. bb0, and d0 of 14 against
            // 10, tell these rows apart.
            if (Math.Round(double.Parse(bb0)) == 320 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 14 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 350 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 14 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
            // This is the largest UPN row. Its label makes Angle keep planar faces with exactly 12
            // edges.
            if (Math.Round(double.Parse(bb0)) == 400 & Math.Round(double.Parse(bb1)) == 110 & Math.Round(double.Parse(d0), 1) == 14 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) == 9)
            {
                string sect = "UPN";

                AddPropertyUPN(mybody, sect, layerProfilUPN);
                RenameHI(mycomp, sect, bb0, lg, mybody);
                Angle(mycomp, sect, nballfaces, mybody, maframe);
            }
        }



    }
}
