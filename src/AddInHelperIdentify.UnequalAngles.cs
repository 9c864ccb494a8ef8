/*
 * Matches one body's measured size against a fixed list of unequal-leg angle sizes and, on each
 * hit, runs the same three follow-up calls on that body. The caller passes the measurements as
 * strings, namely two outer extents, a wall thickness and a length, along with two face counts,
 * the component, the body, a layer and a frame. IdentifyCorniereRectangle parses and rounds these
 * strings again in every row and checks them against that row's legs and thickness. On a match it
 * passes the body to AddPropertyCorniereRectangle, then RenameCorniere, then Angle. The rows are
 * separate if statements, so a match never stops the later rows from being tested.
 */
using System;
using System.Windows.Forms;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Examples;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;

namespace SpaceClaim.Api.V22.Examples
{
    public static partial class AddInHelperIdentify
    {
        /// <summary>
        /// Returns nothing and reports no result: a body that fits no row is left untouched and no
        /// message is shown. bb0 must hold the longer leg and bb1 the shorter, because every row
        /// has bb0 greater than bb1; a body measured the other way round matches nothing.
        /// nballfaces, lg and maframe take no part in the test. They are only passed on to the
        /// calls made when a row matches.
        /// </summary>
        public static void IdentifyCorniereRectangle(IComponent mycomp, string bb0, string bb1, string d0, string lg, IDesignBody mybody, Layer layerProfilCorniereRectangle, string nbtangFace, string nbfaceTanInt, int nballfaces, Frame maframe)
        {

            // Each condition joins its tests with the non-short-circuit &, so all five strings are
            // parsed in every row even after one test has failed. A null, non-numeric or
            // out-of-range string therefore throws here, in the first row, before any body has
            // been changed. The legs are rounded to whole units with Math.Round's default
            // round-half-to-even: 29.6 gives 30 and 30.5 gives 30, but 31.5 gives 32. The
            // thickness is rounded to one decimal, so 2.96 becomes 3.0 and matches, while 3.5
            // matches no row. nbtangFace must be exactly 1.
            if (Math.Round(Double.Parse(bb0)) == 30 & Math.Round(Double.Parse(bb1)) == 20 & Math.Round(Double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 5)

            { //IdentifyCorniereRectangle
                // Every row uses this same resource text, so the name passed on does not carry the
                // size. The measured bb0, bb1, d0 and lg strings go to RenameCorniere as separate
                // arguments.
                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                // All rows make the three calls in the same order: AddPropertyCorniereRectangle
                // with the body and layer, then RenameCorniere with the component, then Angle with
                // the face total and frame. A change to this sequence has to be copied into every
                // row to keep them alike.
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // Same 30 by 20 by 3 size as the row above, but with a stricter face count. When
            // nbfaceTanInt is 7 or more, both rows pass and the three calls run a second time on
            // the same body. A count of 5 or 6 passes only the row above.
            if (Math.Round(Double.Parse(bb0)) == 30 & Math.Round(Double.Parse(bb1)) == 20 & Math.Round(Double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            { //IdentifyCorniereRectangle
                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // bb0, bb1 and d0 are read with Double.Parse using the current culture's number
            // format, so a fractional size only parses if its string uses that culture's decimal
            // separator. nbtangFace and nbfaceTanInt go through int.Parse and must be whole
            // numbers; a value such as "7.0" throws.
            if (Math.Round(Double.Parse(bb0)) == 30 & Math.Round(Double.Parse(bb1)) == 20 & Math.Round(Double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            { //IdentifyCorniereRectangle
                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // The rows are sorted by longer leg, then shorter leg, then thickness, which shows
            // where a new size belongs. Since every row is tested, this order has no effect on
            // which rows match. From here on every row needs nbfaceTanInt of at least 7, except
            // the 100 by 65 by 8 row further down, which accepts 5.
            if (Math.Round(Double.Parse(bb0)) == 40 & Math.Round(Double.Parse(bb1)) == 20 & Math.Round(Double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            { //IdentifyCorniereRectangle
                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // Only the listed combinations match. A body measuring 40 by 25 with thickness 5, for
            // example, passes none of the rows.
            if (Math.Round(Double.Parse(bb0)) == 40 & Math.Round(Double.Parse(bb1)) == 25 & Math.Round(Double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            { //IdentifyCorniereRectangle
                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // The face-count tests are the same in each row, so a profile of a listed size with a
            // different count, such as nbtangFace of 2 or nbfaceTanInt of 4, is never tagged.
            if (Math.Round(Double.Parse(bb0)) == 45 & Math.Round(Double.Parse(bb1)) == 30 & Math.Round(Double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            { //IdentifyCorniereRectangle
                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // 50 by 30 appears with thicknesses 4 and 5, and the one-decimal thickness rounding
            // keeps the two apart: 4.04 rounds to 4.0 and takes this row, 4.96 rounds to 5.0 and
            // takes the next, and 4.5 fits neither.
            if (Math.Round(Double.Parse(bb0)) == 50 & Math.Round(Double.Parse(bb1)) == 30 & Math.Round(Double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            { //IdentifyCorniereRectangle
                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // Second 50 by 30 row. It differs from the one above only in the thickness value, so
            // for any input at most one of the two passes.
            if (Math.Round(Double.Parse(bb0)) == 50 & Math.Round(Double.Parse(bb1)) == 30 & Math.Round(Double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {
                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // 50 by 40 by 5. Legs that round to 50 and 40 but have any other thickness fall
            // through every row.
            if (Math.Round(Double.Parse(bb0)) == 50 & Math.Round(Double.Parse(bb1)) == 40 & Math.Round(Double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {


                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // 60 by 30 is listed with thicknesses 5 and 6. A body of 60 by 30 by 5.5 rounds to 5.5
            // and matches neither row.
            if (Math.Round(Double.Parse(bb0)) == 60 & Math.Round(Double.Parse(bb1)) == 30 & Math.Round(Double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {
                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // The legs are tested before the thickness in every condition, but because & evaluates
            // everything, the test order changes neither the result nor the exceptions raised.
            if (Math.Round(Double.Parse(bb0)) == 60 & Math.Round(Double.Parse(bb1)) == 30 & Math.Round(Double.Parse(d0), 1) == 6 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // 60 by 40 in thicknesses 5 and 6. Rows that share a longer leg are told apart by the
            // rounded bb1, so 60 by 40 and 60 by 50 never both pass for one body.
            if (Math.Round(Double.Parse(bb0)) == 60 & Math.Round(Double.Parse(bb1)) == 40 & Math.Round(Double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {
                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            if (Math.Round(Double.Parse(bb0)) == 60 & Math.Round(Double.Parse(bb1)) == 40 & Math.Round(Double.Parse(d0), 1) == 6 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {
                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // 60 by 50 is listed with thicknesses 6 and 8 only. A body of these legs that is 7
            // thick matches nothing.
            if (Math.Round(Double.Parse(bb0)) == 60 & Math.Round(Double.Parse(bb1)) == 50 & Math.Round(Double.Parse(d0), 1) == 6 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {
                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // The rounded thickness is compared with a whole number, so only values that round to
            // 8.0 at one decimal, roughly 7.95 up to 8.05, take this row.
            if (Math.Round(Double.Parse(bb0)) == 60 & Math.Round(Double.Parse(bb1)) == 50 & Math.Round(Double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // 65 by 50 has three thicknesses: 5, 6 and 8. A rounded bb0 of 65 needs an input from
            // 64.5 up to 65.5, with both ends rounding to the even neighbour 64 or 66 only when
            // the fraction is exactly .5 and that neighbour is even.
            if (Math.Round(Double.Parse(bb0)) == 65 & Math.Round(Double.Parse(bb1)) == 50 & Math.Round(Double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // Second 65 by 50 row. Like every other row, it re-parses all five strings instead of
            // reusing earlier results.
            if (Math.Round(Double.Parse(bb0)) == 65 & Math.Round(Double.Parse(bb1)) == 50 & Math.Round(Double.Parse(d0), 1) == 6 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // Third 65 by 50 row, thickness 8.
            if (Math.Round(Double.Parse(bb0)) == 65 & Math.Round(Double.Parse(bb1)) == 50 & Math.Round(Double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }



            // 70 by 50 in thicknesses 6 and 7.
            if (Math.Round(Double.Parse(bb0)) == 70 & Math.Round(Double.Parse(bb1)) == 50 & Math.Round(Double.Parse(d0), 1) == 6 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // Thickness 7 here. Both 70 by 50 rows depend on the same rounded legs, so a bb1 of
            // 50.5 rounds to 50 and passes, while 49.5 also rounds to 50 under half-to-even.
            if (Math.Round(Double.Parse(bb0)) == 70 & Math.Round(Double.Parse(bb1)) == 50 & Math.Round(Double.Parse(d0), 1) == 7 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // 75 by 50 in thicknesses 6 and 8. A 7 thick body of these legs matches no row.
            if (Math.Round(Double.Parse(bb0)) == 75 & Math.Round(Double.Parse(bb1)) == 50 & Math.Round(Double.Parse(d0), 1) == 6 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // Thickness 8 for 75 by 50.
            if (Math.Round(Double.Parse(bb0)) == 75 & Math.Round(Double.Parse(bb1)) == 50 & Math.Round(Double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // 80 by 40 in thicknesses 6 and 8. The 80 by 60 rows below share bb0 and are told
            // apart only by bb1.
            if (Math.Round(Double.Parse(bb0)) == 80 & Math.Round(Double.Parse(bb1)) == 40 & Math.Round(Double.Parse(d0), 1) == 6 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // Thickness 8 for 80 by 40.
            if (Math.Round(Double.Parse(bb0)) == 80 & Math.Round(Double.Parse(bb1)) == 40 & Math.Round(Double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // 80 by 60 has three thicknesses, 6, 7 and 8, in consecutive rows.
            if (Math.Round(Double.Parse(bb0)) == 80 & Math.Round(Double.Parse(bb1)) == 60 & Math.Round(Double.Parse(d0), 1) == 6 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {
                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // Thickness 7 for 80 by 60.
            if (Math.Round(Double.Parse(bb0)) == 80 & Math.Round(Double.Parse(bb1)) == 60 & Math.Round(Double.Parse(d0), 1) == 7 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // Thickness 8 for 80 by 60.
            if (Math.Round(Double.Parse(bb0)) == 80 & Math.Round(Double.Parse(bb1)) == 60 & Math.Round(Double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // 90 by 60 appears only with thickness 8.
            if (Math.Round(Double.Parse(bb0)) == 90 & Math.Round(Double.Parse(bb1)) == 60 & Math.Round(Double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // 90 by 65 in thicknesses 6 and 8.
            if (Math.Round(Double.Parse(bb0)) == 90 & Math.Round(Double.Parse(bb1)) == 65 & Math.Round(Double.Parse(d0), 1) == 6 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // Thickness 8 for 90 by 65.
            if (Math.Round(Double.Parse(bb0)) == 90 & Math.Round(Double.Parse(bb1)) == 65 & Math.Round(Double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // 90 by 75 in thicknesses 8, 10 and 13.
            if (Math.Round(Double.Parse(bb0)) == 90 & Math.Round(Double.Parse(bb1)) == 75 & Math.Round(Double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // A two-digit thickness follows the same one-decimal rounding: 9.96 rounds to 10.0 and
            // matches here, while 10.06 rounds to 10.1 and does not.
            if (Math.Round(Double.Parse(bb0)) == 90 & Math.Round(Double.Parse(bb1)) == 75 & Math.Round(Double.Parse(d0), 1) == 10 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {
                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // Thickness 13, the largest value checked for a 90 leg.
            if (Math.Round(Double.Parse(bb0)) == 90 & Math.Round(Double.Parse(bb1)) == 75 & Math.Round(Double.Parse(d0), 1) == 13 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // The 100 rows have the largest longer leg in the list. A bb0 of 100.6 rounds to 101
            // and matches no row at all.
            if (Math.Round(Double.Parse(bb0)) == 100 & Math.Round(Double.Parse(bb1)) == 50 & Math.Round(Double.Parse(d0), 1) == 6 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);
            }

            // Thickness 8 for 100 by 50.
            if (Math.Round(Double.Parse(bb0)) == 100 & Math.Round(Double.Parse(bb1)) == 50 & Math.Round(Double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // Thickness 10 for 100 by 50.
            if (Math.Round(Double.Parse(bb0)) == 100 & Math.Round(Double.Parse(bb1)) == 50 & Math.Round(Double.Parse(d0), 1) == 10 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // 100 by 65 in thicknesses 7, 8 and 10.
            if (Math.Round(Double.Parse(bb0)) == 100 & Math.Round(Double.Parse(bb1)) == 65 & Math.Round(Double.Parse(d0), 1) == 7 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // Apart from the first row, this is the only row that accepts nbfaceTanInt of 5 or 6.
            // A 100 by 65 by 8 body with such a count is tagged here, while the neighbouring 100
            // by 65 rows would skip it.
            if (Math.Round(Double.Parse(bb0)) == 100 & Math.Round(Double.Parse(bb1)) == 65 & Math.Round(Double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 5)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // Thickness 10 for 100 by 65, back to the stricter count of 7.
            if (Math.Round(Double.Parse(bb0)) == 100 & Math.Round(Double.Parse(bb1)) == 65 & Math.Round(Double.Parse(d0), 1) == 10 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // 100 by 75 in thicknesses 8, 10 and 12.
            if (Math.Round(Double.Parse(bb0)) == 100 & Math.Round(Double.Parse(bb1)) == 75 & Math.Round(Double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }
            // Thickness 10 for 100 by 75.
            if (Math.Round(Double.Parse(bb0)) == 100 & Math.Round(Double.Parse(bb1)) == 75 & Math.Round(Double.Parse(d0), 1) == 10 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // Thickness 12 for 100 by 75.
            if (Math.Round(Double.Parse(bb0)) == 100 & Math.Round(Double.Parse(bb1)) == 75 & Math.Round(Double.Parse(d0), 1) == 12 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // 100 by 90 in thicknesses 10 and 13. This has the smallest difference between legs
            // among the 100 rows.
            if (Math.Round(Double.Parse(bb0)) == 100 & Math.Round(Double.Parse(bb1)) == 90 & Math.Round(Double.Parse(d0), 1) == 10 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

            // Last row. A body that passes none of the rows leaves the method with the component,
            // body and layer unchanged.
            if (Math.Round(Double.Parse(bb0)) == 100 & Math.Round(Double.Parse(bb1)) == 90 & Math.Round(Double.Parse(d0), 1) == 13 & int.Parse(nbtangFace) == 1 & int.Parse(nbfaceTanInt) >= 7)

            {

                string RenameCorniereRectangle = SpaceClaim.Api.V22.Examples.Properties.Resources.RenameCorniereRectangleText;
                AddPropertyCorniereRectangle(mybody, RenameCorniereRectangle, layerProfilCorniereRectangle);
                RenameCorniere(mycomp, RenameCorniereRectangle, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereRectangle, nballfaces, mybody, maframe);

            }

        }

    }
}
