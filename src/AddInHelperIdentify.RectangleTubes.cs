/*
 * Matches one body against a fixed catalogue of rectangular tube sizes and hands it on for each
 * catalogue entry it fits. Each entry is an independent if test on the five incoming strings. The
 * width strings must round to given whole numbers, d0 must round to a given tenth, and both count
 * strings must equal 8. For each passing test three calls run in a fixed order:
 * AddPropertyTubeRectangle gets the profile name, layer and size strings, Rename gets the
 * component, name, size strings and lg, and Angle gets the component, name, total face count and
 * frame. Only locals are used, so nothing is kept between calls, and a body that fits no entry is
 * left untouched.
 */
using System;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using Point = SpaceClaim.Api.V22.Geometry.Point;

namespace SpaceClaim.Api.V22.Examples
{
    public static partial class AddInHelperIdentify
    {
        /// <summary>
        /// Runs every catalogue test against the same inputs and makes the three calls for each
        /// test that passes. It returns nothing, so a caller cannot tell from here whether any
        /// entry matched. Every entry puts the larger whole number in bb0 and the smaller in bb1,
        /// so values supplied the other way round match nothing. The size and count strings are
        /// parsed again in each of the 98 tests. lg, nballfaces, maframe and the layer are never
        /// inspected here and are only passed on.
        /// </summary>
        public static void IdentifyTubeRectangle(IComponent mycomp, string bb0, string bb1, string d0, string lg, IDesignBody mybody, Layer layerTubeRectangle, int nballfaces, Frame maframe, string nbtangFace, string nbfaceTanInt)
        {            
            // The single & evaluates every operand, so each test parses all five strings even
            // after one comparison has failed. An unparsable, null or out-of-range string
            // therefore throws here, at the first test, before any helper runs. Math.Round without
            // digits rounds half to even: for the odd 35, a bb0 of 34.5 becomes 34 and 35.5
            // becomes 36, so only values strictly between them pass. The even 20 accepts both 19.5
            // and 20.5. d0 is rounded to tenths, so 2.54 matches 2.5 and 2.56 does not.
            if (Math.Round(double.Parse(bb0)) == 35 & Math.Round(double.Parse(bb1)) == 20 & Math.Round(double.Parse(d0), 1) == 2.5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {                
                // The name comes from the application settings and is read again at each match, so
                // changing that setting changes what every settings-named size receives.
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                // The original strings are passed, not the rounded numbers, so a bb0 of 34.98 that
                // passed the 35 test reaches the helper as the text 34.98.
                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                // Rename is the only call that receives lg. lg is neither parsed nor tested here,
                // so whatever length text the caller supplies goes straight through.
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                // Angle runs last of the three and is the only call given nballfaces and maframe.
                // Neither value takes part in the match.
                Angle(mycomp, profilname, nballfaces, mybody, maframe);                
            }
            // An integer d0 entry such as 2 accepts any string that rounds to 2.0 at one decimal,
            // for example 1.96 or 2.04. A bb0 of 49.5 or 50.5 rounds to the even 50 and passes as
            // well.
            if (Math.Round(double.Parse(bb0)) == 50 & Math.Round(double.Parse(bb1)) == 20 & Math.Round(double.Parse(d0), 1) == 2 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);

            }
            // 25 is odd, so a bb1 of 24.5 rounds down to 24 and 25.5 rounds up to 26. Only values
            // strictly between them pass, while the even 50 for bb0 also accepts both of its
            // half-way ends.
            if (Math.Round(double.Parse(bb0)) == 50 & Math.Round(double.Parse(bb1)) == 25 & Math.Round(double.Parse(d0), 1) == 2.5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);

            }
            // This is one of four 50 by 30 entries that differ only in d0 (2.6, 3, 3.2 and 4). A
            // d0 of 2.8 stays 2.8 after rounding and matches none of them, so no call runs.
            if (Math.Round(double.Parse(bb0)) == 50 & Math.Round(double.Parse(bb1)) == 30 & Math.Round(double.Parse(d0), 1) == 2.6 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);

            }
            // A d0 of 2.96 rounds to 3.0 and lands here. A d0 of 3.14 rounds to 3.1 and falls
            // between this entry and the 3.2 one, so neither fires.
            if (Math.Round(double.Parse(bb0)) == 50 & Math.Round(double.Parse(bb1)) == 30 & Math.Round(double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);

            }
            // A d0 of 3.18 or 3.23 rounds to 3.2. A bb0 of 50.2 and a bb1 of 29.7 also round to
            // the whole numbers tested, so such a body matches here.
            if (Math.Round(double.Parse(bb0)) == 50 & Math.Round(double.Parse(bb1)) == 30 & Math.Round(double.Parse(d0), 1) == 3.2 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);

            }
            // A count string of 7 or 9 fails even when every size fits, because both counts must
            // be exactly 8. A count string such as 8.0 is not an integer and makes int.Parse throw
            // at the first test.
            if (Math.Round(double.Parse(bb0)) == 50 & Math.Round(double.Parse(bb1)) == 30 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 1.24 rounds to 1.2 and matches, whereas 1.26 rounds to 1.3, which no entry
            // lists.
            if (Math.Round(double.Parse(bb0)) == 60 & Math.Round(double.Parse(bb1)) == 20 & Math.Round(double.Parse(d0), 1) == 1.2 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A bb0 of 60.4 and a bb1 of 30.3 round to 60 and 30 and pass. The helpers below still
            // receive the texts 60.4 and 30.3.
            if (Math.Round(double.Parse(bb0)) == 60 & Math.Round(double.Parse(bb1)) == 30 & Math.Round(double.Parse(d0), 1) == 2 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This shares the 60 by 30 outer size with the entry above, and only d0 separates the
            // two. A d0 of 2.5 after rounding would match neither.
            if (Math.Round(double.Parse(bb0)) == 60 & Math.Round(double.Parse(bb1)) == 30 & Math.Round(double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // Unlike every other entry, this one does not read the settings value. Its profile
            // name is the literal text below, so changing the setting leaves this size's name as
            // it is.
            if (Math.Round(double.Parse(bb0)) == 60 & Math.Round(double.Parse(bb1)) == 40 & Math.Round(double.Parse(d0), 1) == 1.2 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                // The literal flows to all three calls, so the property call, the rename and Angle
                // all receive this text for the 60 by 40 by 1.2 size.
                string profilname = "Tube rectangle ALU";
                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This has the same 60 by 40 outer size as the literal-named entry above. A d0 near
            // 3.2 gives the body the settings name instead, so d0 alone decides which name is
            // used.
            if (Math.Round(double.Parse(bb0)) == 60 & Math.Round(double.Parse(bb1)) == 40 & Math.Round(double.Parse(d0), 1) == 3.2 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 4.96 or 5.04 rounds to 5.0 and matches. A d0 of 4.9 does not, and no other
            // 60 by 40 entry accepts it either.
            if (Math.Round(double.Parse(bb0)) == 60 & Math.Round(double.Parse(bb1)) == 40 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // 70 is even, so bb0 values of 69.5 and 70.5 both round to 70 and pass. A bb0 of 70.6
            // rounds to 71 and fails every 70 entry.
            if (Math.Round(double.Parse(bb0)) == 70 & Math.Round(double.Parse(bb1)) == 30 & Math.Round(double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // 35 is odd, so bb1 must lie strictly between 34.5 and 35.5. Under the default
            // half-to-even rounding, 34.5 rounds to 34 and 35.5 rounds to 36.
            if (Math.Round(double.Parse(bb0)) == 70 & Math.Round(double.Parse(bb1)) == 35 & Math.Round(double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This opens three 70 by 40 entries with d0 of 3.2, 4 and 5. A d0 of 3.6 after
            // rounding fits none of them, although it is listed for other outer sizes.
            if (Math.Round(double.Parse(bb0)) == 70 & Math.Round(double.Parse(bb1)) == 40 & Math.Round(double.Parse(d0), 1) == 3.2 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 3.97 rounds to 4.0 and matches here. A string written as 4 parses to the
            // same value as 4.0.
            if (Math.Round(double.Parse(bb0)) == 70 & Math.Round(double.Parse(bb1)) == 40 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // When the widths arrive swapped, for example bb0 40 and bb1 70, this entry and all
            // others fail, because each entry tests bb0 against the larger number.
            if (Math.Round(double.Parse(bb0)) == 70 & Math.Round(double.Parse(bb1)) == 40 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This starts the 80 by 40 run, the longest group sharing one outer size, with d0
            // values 3, 3.2, 4, 5, 6 and 6.5. A d0 of 3.1 falls between the first two.
            if (Math.Round(double.Parse(bb0)) == 80 & Math.Round(double.Parse(bb1)) == 40 & Math.Round(double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // Parsing follows the current culture. Where the culture's decimal separator is a
            // comma, a string written as 3.2 parses to a different number or throws, so the
            // rounded d0 comparisons no longer hold.
            if (Math.Round(double.Parse(bb0)) == 80 & Math.Round(double.Parse(bb1)) == 40 & Math.Round(double.Parse(d0), 1) == 3.2 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            if (Math.Round(double.Parse(bb0)) == 80 & Math.Round(double.Parse(bb1)) == 40 & Math.Round(double.Parse(d0), 1) == 3.2 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // The rounded d0 must equal 4. A d0 of 4.04 passes, while 4.06 rounds to 4.1 and
            // fails.
            if (Math.Round(double.Parse(bb0)) == 80 & Math.Round(double.Parse(bb1)) == 40 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A match does not end the method. Every later test is still parsed and checked
            // against the same strings.
            if (Math.Round(double.Parse(bb0)) == 80 & Math.Round(double.Parse(bb1)) == 40 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 5.96 or 6.04 rounds to 6.0 and matches here. The 6.5 entry that follows
            // needs d0 to round to 6.5 instead.
            if (Math.Round(double.Parse(bb0)) == 80 & Math.Round(double.Parse(bb1)) == 40 & Math.Round(double.Parse(d0), 1) == 6 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 6.46 or 6.54 rounds to 6.5. The 6.3 value used for larger sizes is not
            // accepted at 80 by 40.
            if (Math.Round(double.Parse(bb0)) == 80 & Math.Round(double.Parse(bb1)) == 40 & Math.Round(double.Parse(d0), 1) == 6.5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A bb1 of 49.7 rounds to 50 and fits here, while the 80 by 40 entries above need bb1
            // to round to 40.
            if (Math.Round(double.Parse(bb0)) == 80 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This has the same outer size as the entry above. A d0 near 4, such as 3.98, chooses
            // this one.
            if (Math.Round(double.Parse(bb0)) == 80 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This is the only 80 by 60 entry, so a body of that outer size whose d0 does not
            // round to 5.0 is left untouched.
            if (Math.Round(double.Parse(bb0)) == 80 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This opens five 90 by 50 entries with d0 of 3, 3.2, 3.6, 4 and 5. A d0 of 3.4
            // matches none of them.
            if (Math.Round(double.Parse(bb0)) == 90 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 3.21 rounds to 3.2 and lands here rather than on the 3 entry above.
            if (Math.Round(double.Parse(bb0)) == 90 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 3.2 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 3.56 rounds to 3.6 and matches. A d0 of 3.5 stays 3.5 and sits between this
            // entry and the 3.2 one.
            if (Math.Round(double.Parse(bb0)) == 90 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 3.6 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A bb0 of 89.5 or 90.5 rounds to the even 90 and passes. A bb0 of 90.51 rounds to 91
            // and fails.
            if (Math.Round(double.Parse(bb0)) == 90 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This is the last 90 by 50 entry. As everywhere, Rename below receives the measured
            // strings rather than the catalogue numbers.
            if (Math.Round(double.Parse(bb0)) == 90 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This is the only 100 by 40 entry. bb1 of 40 also appears with bb0 of 60, 70, 80 and
            // 140, so bb0 alone tells these apart.
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 40 & Math.Round(double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This starts five 100 by 50 entries with d0 of 3, 3.2, 3.6, 4 and 5. A d0 of 2.9 fits
            // none of them.
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 3.16 rounds to 3.2. A bb1 of 50.5 rounds to the even 50 and passes too.
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 3.2 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 3.64 rounds to 3.6 and matches. A d0 of 3.7 matches no 100 by 50 entry.
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 3.6 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 4.02 rounds to 4.0. With bb0 99.8 and bb1 50.1, every size test here passes.
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This is the last 100 by 50 entry. A d0 of 6.3 is listed for 100 by 60 but not here.
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This starts six 100 by 60 entries with d0 of 3, 3.2, 3.6, 4, 5 and 6.3. bb1 must
            // round to 60, so 59.5 passes and 60.6 does not.
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 3.24 rounds to 3.2 and matches. A d0 of 3.26 rounds to 3.3, which no entry
            // lists.
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 3.2 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 3.55 to 3.64 sits near 3.6. For example, 3.58 rounds to 3.6 and fires this
            // entry.
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 3.6 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 3.96 rounds to 4.0. An empty d0 string would already have thrown at the
            // first test.
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 5.04 rounds to 5.0 and matches here rather than the 6.3 entry that follows.
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 6.28 or 6.33 rounds to 6.3 and matches. A d0 of 6.4 matches no 100 by 60
            // entry.
            if (Math.Round(double.Parse(bb0)) == 100 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 6.3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This opens seven 120 by 60 entries with d0 of 3, 3.2, 3.6, 4, 5, 6.3 and 8. A bb0 of
            // 120.5 rounds to the even 120 and passes.
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 3.19 rounds to 3.2. The same body with d0 3.04 would fire the entry above
            // instead.
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 3.2 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 3.61 rounds to 3.6 and matches. A d0 of 3.9 matches no 120 by 60 entry.
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 3.6 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 4.03 rounds to 4.0. Both count strings must still read 8 for the entry to
            // fire.
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 4.98 rounds to 5.0. A d0 of 5.5 lies between this entry and the 6.3 one and
            // matches neither.
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 6.26 rounds to 6.3 and matches. A d0 of 6.36 rounds to 6.4 and fails.
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 6.3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 7.96 or 8.04 rounds to 8.0. This is the thickest 120 by 60 entry.
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This opens six 120 by 80 entries with d0 of 3.2, 4, 5, 6.3, 8 and 10. A d0 of 3,
            // accepted at 120 by 60, is not accepted here.
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 3.2 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A bb1 of 79.6 rounds to 80 and fits here. A bb1 of 60.2 would select the 120 by 60
            // run instead.
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 5.02 rounds to 5.0 and matches. A d0 of 5.06 rounds to 5.1 and matches
            // nothing.
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 6.31 rounds to 6.3 and fires this entry.
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 6.3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 7.98 rounds to 8.0. A d0 of 7 matches no 120 by 80 entry.
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 9.96 rounds to 10.0, which equals the 10 tested. A d0 of 10.06 rounds to
            // 10.1 and fails.
            if (Math.Round(double.Parse(bb0)) == 120 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 10 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This is one of two 140 by 40 entries, with d0 of 3 and 3.2. A bb0 of 139.5 and one
            // of 140.5 both round to 140.
            if (Math.Round(double.Parse(bb0)) == 140 & Math.Round(double.Parse(bb1)) == 40 & Math.Round(double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 3.2 after rounding, for example 3.17, fires this entry instead of the 3
            // entry above.
            if (Math.Round(double.Parse(bb0)) == 140 & Math.Round(double.Parse(bb1)) == 40 & Math.Round(double.Parse(d0), 1) == 3.2 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This is the only 140 by 60 entry. A body of that outer size needs d0 to round to
            // 3.0.
            if (Math.Round(double.Parse(bb0)) == 140 & Math.Round(double.Parse(bb1)) == 60 & Math.Round(double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This starts five 140 by 80 entries with d0 of 4, 5, 6.3, 8 and 10. A d0 of 3.2,
            // listed at 140 by 40, is not accepted here.
            if (Math.Round(double.Parse(bb0)) == 140 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 4.97 rounds to 5.0 and lands here rather than on the 4 entry above.
            if (Math.Round(double.Parse(bb0)) == 140 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 6.34 rounds to 6.3 and matches. A d0 of 6.5 does not.
            if (Math.Round(double.Parse(bb0)) == 140 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 6.3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 8.03 rounds to 8.0 and fires this entry.
            if (Math.Round(double.Parse(bb0)) == 140 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 9.97 rounds to 10.0. This closes the 140 group.
            if (Math.Round(double.Parse(bb0)) == 140 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 10 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This is one of two 150 by 50 entries, with d0 of 3 and 4. A bb1 of 49.5 rounds to
            // the even 50 and passes.
            if (Math.Round(double.Parse(bb0)) == 150 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 3.96 rounds to 4.0. A d0 of 3.5 matches neither 150 by 50 entry.
            if (Math.Round(double.Parse(bb0)) == 150 & Math.Round(double.Parse(bb1)) == 50 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This is the only 150 by 80 entry, and only a d0 rounding to 4.0 is accepted.
            if (Math.Round(double.Parse(bb0)) == 150 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This starts five 150 by 100 entries with d0 of 3, 4, 5, 8 and 10. bb1 must round to
            // 100, so 99.5 and 100.5 both pass.
            if (Math.Round(double.Parse(bb0)) == 150 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 4.04 rounds to 4.0 and fires this entry.
            if (Math.Round(double.Parse(bb0)) == 150 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 5.01 rounds to 5.0. A d0 of 6.3 is not listed for 150 by 100.
            if (Math.Round(double.Parse(bb0)) == 150 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 7.95 or 8.02 rounds to 8.0 and matches here.
            if (Math.Round(double.Parse(bb0)) == 150 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 10.04 rounds to 10.0 and matches. A d0 of 9.9 fails.
            if (Math.Round(double.Parse(bb0)) == 150 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 10 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This starts six 160 by 80 entries with d0 of 3.2, 4, 5, 6.3, 8 and 10. A bb0 of
            // 159.7 rounds to 160.
            if (Math.Round(double.Parse(bb0)) == 160 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 3.2 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 3.98 rounds to 4.0 and fires this entry.
            if (Math.Round(double.Parse(bb0)) == 160 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 4.96 rounds to 5.0. A d0 of 4.4 matches no 160 by 80 entry.
            if (Math.Round(double.Parse(bb0)) == 160 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 6.27 rounds to 6.3 and matches here.
            if (Math.Round(double.Parse(bb0)) == 160 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 6.3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 8.01 rounds to 8.0. A d0 of 7.5 falls between this entry and the 6.3 one.
            if (Math.Round(double.Parse(bb0)) == 160 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 9.98 rounds to 10.0 and fires this last 160 by 80 entry.
            if (Math.Round(double.Parse(bb0)) == 160 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 10 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This is the only 180 by 80 entry, and d0 must round to 4.0. A bb0 of 180.5 still
            // rounds to 180.
            if (Math.Round(double.Parse(bb0)) == 180 & Math.Round(double.Parse(bb1)) == 80 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This opens four 180 by 100 entries with d0 of 3.6, 5, 8 and 10. A d0 of 3.57 rounds
            // to 3.6 and matches.
            if (Math.Round(double.Parse(bb0)) == 180 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 3.6 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 5.03 rounds to 5.0 and fires this entry.
            if (Math.Round(double.Parse(bb0)) == 180 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 8.04 rounds to 8.0. A d0 of 6.3 is not listed for 180 by 100.
            if (Math.Round(double.Parse(bb0)) == 180 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 9.95 or 10.04 rounds to 10.0 and matches here.
            if (Math.Round(double.Parse(bb0)) == 180 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 10 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This starts the 200 by 100 entries, with d0 of 3, 5, 6.3, 8 and 10 here and 4 a few
            // entries below. A bb0 of 199.5 rounds to the even 200.
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 4.96 rounds to 5.0 and fires this entry.
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 6.32 rounds to 6.3 and matches. A d0 of 6 does not.
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 6.3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 7.97 rounds to 8.0 and matches here.
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 10.02 rounds to 10.0 and fires this entry.
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 10 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // The 200 by 100 by 4 entry sits after the thicker ones. Each test runs on its own, so
            // its position does not change which entries fire.
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This starts five 200 by 120 entries with d0 of 4, 5, 6.3, 8 and 10. bb1 must round
            // to 120, so 119.6 passes and 120.6 does not.
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 120 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 5.04 rounds to 5.0 and fires this entry.
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 120 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 6.29 rounds to 6.3 and matches here.
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 120 & Math.Round(double.Parse(d0), 1) == 6.3 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 8.02 rounds to 8.0. A d0 of 9 matches no 200 by 120 entry.
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 120 & Math.Round(double.Parse(d0), 1) == 8 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // A d0 of 9.96 rounds to 10.0 and fires this last 200 by 120 entry.
            if (Math.Round(double.Parse(bb0)) == 200 & Math.Round(double.Parse(bb1)) == 120 & Math.Round(double.Parse(d0), 1) == 10 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This is the only 250 by 100 entry. A bb0 of 249.5 or 250.5 rounds to the even 250,
            // and d0 must round to 5.0.
            if (Math.Round(double.Parse(bb0)) == 250 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 5 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
            // This is the largest size and the last test. A bb0 of 300.4 rounds to 300, and d0
            // must round to 4.0. A body that fits no test leaves the method with nothing changed.
            if (Math.Round(double.Parse(bb0)) == 300 & Math.Round(double.Parse(bb1)) == 100 & Math.Round(double.Parse(d0), 1) == 4 & int.Parse(nbtangFace) == 8 & int.Parse(nbfaceTanInt) == 8)
            {
                string profilname = Properties.Settings.Default.profilname_rectangletube;

                AddPropertyTubeRectangle(mybody, profilname, layerTubeRectangle, bb0, bb1, d0);
                Rename(mycomp, profilname, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profilname, nballfaces, mybody, maframe);
            }
        }
    }
}
