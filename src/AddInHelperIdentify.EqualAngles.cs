/*
 * Checks one measured part against a fixed table of equal-leg angle sizes and, on a hit, passes it
 * to three helpers in a fixed order. The caller supplies the two leg sizes, the thickness and two
 * face counts as strings. Every test parses these strings again, rounds the legs to whole units
 * and the thickness to one decimal, and compares them with one table entry. No two entries share
 * the same pair of leg and thickness, so at most one block runs per call, and a part that matches
 * none is left untouched. On a hit, the same resource text goes to AddPropertyCorniereCarre, then
 * RenameCorniere, then Angle, and each gets only the arguments it uses.
 */
using System;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Modeler;

namespace SpaceClaim.Api.V22.Examples
{
    /// <summary>
    /// class pour identification des tubles 
    /// </summary>
    public static partial class AddInHelperIdentify
    {

        /// <summary>
        /// identification des cornières carrées
        /// </summary>
        public static void IdentifyCorniereCarre(IComponent mycomp, String bb0, String bb1, String d0, String lg, IDesignBody mybody, Layer layerProfilCorniere, String nbtangFace, String nbfaceTanInt, int nballfaces, Frame maframe)
        {

            /// corniere 20      
            if (Math.Round(Double.Parse(bb0)) == 20 && Math.Round(Double.Parse(bb1)) == 20 && Math.Round(Double.Parse(d0), 1) == 3 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                // The label text is read through the project's generated resource accessor on each
                // match, and that one value is handed to all three helpers below, so they all work
                // with the same text.
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                // Tagging runs first and gets the caller's layer object as given; no other call in
                // this method receives the layer.
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                // RenameCorniere gets the raw strings, not the rounded values, so a leg measured
                // as 19.8 arrives as "19.8" even though the test above counted it as 20; lg, the
                // length string, is passed only to this call and no test here reads it.
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                // Angle runs last in every block and is the only call given the total face count
                // and the frame, so it always runs after the tagging and renaming of the same
                // block.
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
            /// corniere 25      
            if (Math.Round(Double.Parse(bb0)) == 25 && Math.Round(Double.Parse(bb1)) == 25 && Math.Round(Double.Parse(d0), 1) == 3 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                // Every entry repeats the same three calls with the same arguments, and only the
                // test above each block differs, so a new size needs only a new test with its own
                // leg, thickness and face-count bounds.
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                // Legs are rounded to whole units: 24.6 and 25.4 both give 25 and match here,
                // while 24.4 gives 24 and misses.
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                // Math.Round with no digit count sends a midpoint to the even whole number, so a
                // leg of exactly 24.5 becomes 24 and misses this entry, and 25.5 becomes 26 and
                // misses it too.
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            /// corniere 25      
            if (Math.Round(Double.Parse(bb0)) == 25 && Math.Round(Double.Parse(bb1)) == 25 && Math.Round(Double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                // This entry has the same legs as 25 x 3 above and differs only in thickness, so
                // one part can match at most one of the two: a d0 of 3.04 rounds to 3.0 and goes
                // above, while 3.96 rounds to 4.0 and comes here.
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
            /// corniere 30      
            if (Math.Round(Double.Parse(bb0)) == 30 && Math.Round(Double.Parse(bb1)) == 30 && Math.Round(Double.Parse(d0), 1) == 3 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 5)
            {
                // 30 x 3 accepts an inner tangent-face count of 5 or 6 as well as 7 and up, while
                // 30 x 4 below needs at least 7; both still need nbtangFace to be exactly 1.
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
            /// corniere 30      
            if (Math.Round(Double.Parse(bb0)) == 30 && Math.Round(Double.Parse(bb1)) == 30 && Math.Round(Double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                // Because && stops at the first false test, d0 is parsed only when both legs
                // already match, and the face counts only when the thickness matches too, so a bad
                // face-count string throws only for parts whose size and thickness are in this
                // table.
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                // Double.Parse reads bb0, bb1 and d0 with the current culture's number format, and
                // int.Parse reads the face counts; a null or unreadable string throws out of the
                // whole method before any later test runs.
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
            /// corniere 35     
            if (Math.Round(Double.Parse(bb0)) == 35 && Math.Round(Double.Parse(bb1)) == 35 && Math.Round(Double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                // 35 x 4 and 35 x 5 differ only in thickness, so a measured 4.46 rounds to 4.5,
                // falls between the two and matches neither, and the part stays unchanged.
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            /// corniere 35      
            if (Math.Round(Double.Parse(bb0)) == 35 && Math.Round(Double.Parse(bb1)) == 35 && Math.Round(Double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                // Both leg strings are held to the same size, so only equal legs can match; a 35
                // by 30 body rounds to two different values and passes no entry in the table.
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
            /// corniere 40      
            if (Math.Round(Double.Parse(bb0)) == 40 && Math.Round(Double.Parse(bb1)) == 40 && Math.Round(Double.Parse(d0), 1) == 3 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 5)
            {
                // 40 x 3 also takes the looser bound of 5 inner tangent faces, while the heavier
                // 40 sections below need 7.
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            /// corniere 40      
            if (Math.Round(Double.Parse(bb0)) == 40 && Math.Round(Double.Parse(bb1)) == 40 && Math.Round(Double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                // nbfaceTanInt is a lower bound and nbtangFace an exact count: an inner count of
                // 7, 8 or 20 passes here, but a tangent count of 0 or 2 rejects the part for every
                // size.
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }


            /// corniere 40      
            if (Math.Round(Double.Parse(bb0)) == 40 && Math.Round(Double.Parse(bb1)) == 40 && Math.Round(Double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                // Three thicknesses are listed for 40, and the rounded d0 selects at most one:
                // 5.04 gives 5.0 and matches here, while 4.94 gives 4.9 and matches nothing.
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
            /// corniere 45      
            if (Math.Round(Double.Parse(bb0)) == 45 && Math.Round(Double.Parse(bb1)) == 45 && Math.Round(Double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 5)
            {
                // 45 x 4 takes 5 or more inner tangent faces, but 45 x 5 below takes 7 or more, so
                // a 45 x 5 part with 6 such faces is not recognised, while a 45 x 4 part with 6
                // is.
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            /// corniere 45      
            if (Math.Round(Double.Parse(bb0)) == 45 && Math.Round(Double.Parse(bb1)) == 45 && Math.Round(Double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                // Thickness keeps one decimal after rounding, so it matches only when d0 lies
                // within about 0.05 of the whole value: 4.96 and 5.04 both give 5.0 here.
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
            /// corniere 50      
            if (Math.Round(Double.Parse(bb0)) == 50 && Math.Round(Double.Parse(bb1)) == 50 && Math.Round(Double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 5)
            {
                // 50 x 4 keeps the looser bound of 5 inner tangent faces, like the other thin
                // sections above.
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            // 50 x 5 is the last entry with the bound of 5; every entry after it needs 7 or more
            // inner tangent faces.
            if (Math.Round(Double.Parse(bb0)) == 50 && Math.Round(Double.Parse(bb1)) == 50 && Math.Round(Double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 5)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            // Size 50 lists six thicknesses, 4 to 9, each as its own test on the one-decimal
            // rounding of d0.
            if (Math.Round(Double.Parse(bb0)) == 50 && Math.Round(Double.Parse(bb1)) == 50 && Math.Round(Double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);

            }
            if (Math.Round(Double.Parse(bb0)) == 50 && Math.Round(Double.Parse(bb1)) == 50 && Math.Round(Double.Parse(d0), 1) == 7 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);

            }

            // A d0 of 8.04 rounds to 8.0 and matches this entry, while 8.06 rounds to 8.1 and
            // fails both this test and the 50 x 9 test below.
            if (Math.Round(Double.Parse(bb0)) == 50 && Math.Round(Double.Parse(bb1)) == 50 && Math.Round(Double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
            // 50 x 9 is the thickest 50 entry, so 50 legs with a thickness that rounds to 10.0
            // match no block.
            if (Math.Round(Double.Parse(bb0)) == 50 && Math.Round(Double.Parse(bb1)) == 50 && Math.Round(Double.Parse(d0), 1) == 9 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
            /// corniere 55      
            if (Math.Round(Double.Parse(bb0)) == 55 && Math.Round(Double.Parse(bb1)) == 55 && Math.Round(Double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            // Size 55 lists 4, 5, 6 and 8 but not 7, so 55 legs with a thickness that rounds to
            // 7.0 match nothing, and the call returns with no change.
            if (Math.Round(Double.Parse(bb0)) == 55 && Math.Round(Double.Parse(bb1)) == 55 && Math.Round(Double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }


            if (Math.Round(Double.Parse(bb0)) == 55 && Math.Round(Double.Parse(bb1)) == 55 && Math.Round(Double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            // The 55 x 8 entry uses the same face-count bounds as every entry from 50 x 6 on:
            // exactly one tangent face and at least 7 inner ones.
            if (Math.Round(Double.Parse(bb0)) == 55 && Math.Round(Double.Parse(bb1)) == 55 && Math.Round(Double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            /// corniere 60      
            if (Math.Round(Double.Parse(bb0)) == 60 && Math.Round(Double.Parse(bb1)) == 60 && Math.Round(Double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            // Size 60 lists 4 to 8 and then 10, with no 9, so a d0 of 9.02 with 60 legs is not
            // recognised.
            if (Math.Round(Double.Parse(bb0)) == 60 && Math.Round(Double.Parse(bb1)) == 60 && Math.Round(Double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
            if (Math.Round(Double.Parse(bb0)) == 60 && Math.Round(Double.Parse(bb1)) == 60 && Math.Round(Double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            if (Math.Round(Double.Parse(bb0)) == 60 && Math.Round(Double.Parse(bb1)) == 60 && Math.Round(Double.Parse(d0), 1) == 7 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);

            }

            if (Math.Round(Double.Parse(bb0)) == 60 && Math.Round(Double.Parse(bb1)) == 60 && Math.Round(Double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
            // The test compares the rounded d0 with 10 as a double, so 9.96 and 10.04 both round
            // to 10.0 and match this entry.
            if (Math.Round(Double.Parse(bb0)) == 60 && Math.Round(Double.Parse(bb1)) == 60 && Math.Round(Double.Parse(d0), 1) == 10 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
            /// corniere 65      
            if (Math.Round(Double.Parse(bb0)) == 65 && Math.Round(Double.Parse(bb1)) == 65 && Math.Round(Double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            // Size 65 has only 6 and 8, so a measured 65 x 7 passes no test and keeps its current
            // name and properties.
            if (Math.Round(Double.Parse(bb0)) == 65 && Math.Round(Double.Parse(bb1)) == 65 && Math.Round(Double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
            /// corniere 70      
            if (Math.Round(Double.Parse(bb0)) == 70 && Math.Round(Double.Parse(bb1)) == 70 && Math.Round(Double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            // Size 70 lists 6 and 7; both need exactly one tangent face and at least 7 inner
            // tangent faces.
            if (Math.Round(Double.Parse(bb0)) == 70 && Math.Round(Double.Parse(bb1)) == 70 && Math.Round(Double.Parse(d0), 1) == 7 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
            /// corniere 80      
            if (Math.Round(Double.Parse(bb0)) == 80 && Math.Round(Double.Parse(bb1)) == 80 && Math.Round(Double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            // Size 80 lists 6, 8 and 10, so an 80 by 80 part with a d0 of 7.0 matches none of
            // them.
            if (Math.Round(Double.Parse(bb0)) == 80 && Math.Round(Double.Parse(bb1)) == 80 && Math.Round(Double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
            if (Math.Round(Double.Parse(bb0)) == 80 && Math.Round(Double.Parse(bb1)) == 80 && Math.Round(Double.Parse(d0), 1) == 10 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            /// corniere 90      
            if (Math.Round(Double.Parse(bb0)) == 90 && Math.Round(Double.Parse(bb1)) == 90 && Math.Round(Double.Parse(d0), 1) == 7 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            // Size 90 lists four consecutive thicknesses, 7 to 10, each as its own test.
            if (Math.Round(Double.Parse(bb0)) == 90 && Math.Round(Double.Parse(bb1)) == 90 && Math.Round(Double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            if (Math.Round(Double.Parse(bb0)) == 90 && Math.Round(Double.Parse(bb1)) == 90 && Math.Round(Double.Parse(d0), 1) == 9 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);

            }
            // 90 x 10 is the thickest 90 entry; a d0 that rounds to 10.1 or more with 90 legs
            // matches no block.
            if (Math.Round(Double.Parse(bb0)) == 90 && Math.Round(Double.Parse(bb1)) == 90 && Math.Round(Double.Parse(d0), 1) == 10 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
            /// corniere 100      
            if (Math.Round(Double.Parse(bb0)) == 100 && Math.Round(Double.Parse(bb1)) == 100 && Math.Round(Double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }

            // Size 100 lists 8, 10 and 12 only, so a 100 by 100 part with a d0 of 9.0 or 11.0 is
            // left unrecognised.
            if (Math.Round(Double.Parse(bb0)) == 100 && Math.Round(Double.Parse(bb1)) == 100 && Math.Round(Double.Parse(d0), 1) == 10 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
            // 100 x 12 ends the table; the method returns nothing and reports no miss, so a caller
            // can't tell from the call alone whether any block ran.
            if (Math.Round(Double.Parse(bb0)) == 100 && Math.Round(Double.Parse(bb1)) == 100 && Math.Round(Double.Parse(d0), 1) == 12 && int.Parse(nbtangFace) == 1 && int.Parse(nbfaceTanInt) >= 7)
            {
                string RenameCorniereCarreText = Properties.Resources.RenameCorniereCarreText;
                AddPropertyCorniereCarre(mybody, RenameCorniereCarreText, layerProfilCorniere);
                RenameCorniere(mycomp, RenameCorniereCarreText, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, RenameCorniereCarreText, nballfaces, mybody, maframe);
            }
        }

    }
}
