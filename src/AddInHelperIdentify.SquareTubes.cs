/*
 * Compares one body's measured cross-section with a fixed table of square tube sizes and runs the
 * same three steps on the body for each row that matches. The caller passes the two sides and the
 * wall value as strings and the two face counts as strings. Every condition parses them again,
 * rounds the sides and the wall, and tests them against exact literals. The rows are separate if
 * statements with no else and no return, so evaluation always runs to the end of the table, and
 * two overlapping rows would both fire. A matching row always calls AddPropertyTubeCarre, then
 * Rename, then Angle, on the same component and body.
 */
using System;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Modeler;

namespace SpaceClaim.Api.V22.Examples
{
    public static partial class AddInHelperIdentify
    {
        /// <summary>
        /// bb0, bb1 and d0 are parsed with double.Parse and no format provider, so their decimal
        /// separator must suit the current culture. nbtangFace and nbfaceTanInt must be plain
        /// integer text. lg reaches only Rename; nballfaces and maframe reach only Angle. If no row
        /// matches, the method returns without changing the component, the body or its layer.
        /// </summary>
        public static void IdentifyTubeCarre(IComponent mycomp, string bb0, string bb1, string d0, string lg, IDesignBody mybody, Layer layerTubeCarre, int nballfaces, Geometry.Frame maframe, string nbtangFace, string nbfaceTanInt)
        {
            // The first rows round the sides to one decimal, so a side must lie within about 0.05
            // of 20: 20.04 becomes 20.0 and passes, 20.06 becomes 20.1 and fails. bb0 is the first
            // value parsed in the method, so text that double.Parse rejects throws here and no
            // later row is tried.
            if (
                Math.Round(double.Parse(bb0), 1) == 20 &&
            Math.Round(double.Parse(bb1), 1) == 20 && Math.Round(double.Parse(d0), 1) == 2 && int.Parse(nbtangFace)==8 && int.Parse(nbfaceTanInt) ==8)
            {
                // The label comes from the application settings, so every standard row shares one
                // configurable name. Only the 35 by 35 by 2 row and the 400 by 400 row take their
                // label from elsewhere.
                string profil = Properties.Settings.Default.profilname_squaretube;
                // Properties are attached first. The body also gets layerTubeCarre, so the layer a
                // matched body ends on is decided inside this call in rows that do not set it
                // directly.
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                // Rename gets the raw measured strings, not the catalogue literals matched above.
                // A side measured as "19.98" is passed on as "19.98", not 20.
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                // Angle always runs last and is the only call that gets nballfaces and the frame
                // maframe.
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Same 20 by 20 section with a thicker wall. d0 of about 2.55 to 2.65 rounds to 2.6,
            // and the range for 2.0 is disjoint from it, so at most one of the two 20 rows fires
            // for a body.
            if (
                Math.Round(double.Parse(bb0), 1) == 20 &&
                Math.Round(double.Parse(bb1), 1) == 20 && Math.Round(double.Parse(d0), 1) == 2.6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                // Same settings label as the thinner 20 row. Two bodies that differ only in wall
                // get the same label here, and their other arguments differ only in d0.
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }

            // 22 by 22 with a wall rounding to 2.3, for example d0 2.27 gives 2.3. Both face
            // counts must be exactly 8, so a body whose counts parse as 7 or 9 is skipped even
            // when its dimensions match.
            if (
                Math.Round(double.Parse(bb0), 1) == 22 &&
                Math.Round(double.Parse(bb1), 1) == 22 && Math.Round(double.Parse(d0), 1) == 2.3 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                // Only one wall size exists for 22. A 22 section whose wall rounds to 2.0 or 2.6
                // matches no row and is left unchanged.
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }

            // 25 by 25 with wall 2 is the last row that rounds the sides to one decimal. A side of
            // 25.3 stays 25.3 here and fails, while the whole-number rounding used from the next
            // row on would have turned it into 25.
            if (
               Math.Round(double.Parse(bb0), 1) == 25 &&
           Math.Round(double.Parse(bb1), 1) == 25 &&
           Math.Round(double.Parse(d0), 1) == 2 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                // The profile label is read again from Settings.Default in each row rather than
                // cached once. A value changed between rows would therefore be seen by later rows.
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // From here the sides are rounded with no digit count, to a whole number, and an exact
            // half goes to the even neighbour. So 27.6 and 28.4 give 28, 27.5 gives 28 and 28.5
            // also gives 28. The wall still uses one decimal, so 2.5 needs d0 of about 2.45 to
            // 2.55.
            if (
               Math.Round(double.Parse(bb0)) == 28 &&
           Math.Round(double.Parse(bb1)) == 28 &&
           Math.Round(double.Parse(d0), 1) == 2.5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                // Same three calls in the same order. Swapping them would let Rename or Angle run
                // before the body has the properties that AddPropertyTubeCarre attaches.
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }

            // 30 by 30 has four wall rows (1.5, 2, 2.6, 3.2). The side test is the same in each,
            // so only the rounded d0 decides which row fires: 1.46 and 1.54 both round to 1.5.
            if (
           Math.Round(double.Parse(bb0)) == 30 &&
       Math.Round(double.Parse(bb1)) == 30 &&
       Math.Round(double.Parse(d0), 1) == 1.5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                // A thin wall of 1.5 still needs eight tangent faces and eight inner tangent
                // faces. Wall thickness alone does not make a body match.
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Worked case: sides measured as 29.7 and 30.2 with d0 2.03 round to 30, 30 and 2.0,
            // and land in this row only.
            if (
           Math.Round(double.Parse(bb0)) == 30 &&
       Math.Round(double.Parse(bb1)) == 30 &&
       Math.Round(double.Parse(d0), 1) == 2 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                // The layer argument is passed to AddPropertyTubeCarre, but in this row nothing
                // assigns mybody.Master.Layer directly.
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }

            // Wall 2.6 on the 30 section. d0 2.56 rounds to 2.6 and fires only this row. d0 2.54
            // rounds to 2.5, which is not a 30 wall, so that body stays unmatched.
            if (
           Math.Round(double.Parse(bb0)) == 30 &&
       Math.Round(double.Parse(bb1)) == 30 &&
       Math.Round(double.Parse(d0), 1) == 2.6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                // Once a row has run, later rows are still evaluated. Each later row parses bb0
                // again and fails at once on its first test, because the sides no longer equal its
                // literal.
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }

            // Wall 3.2 on 30. d0 3.18 and 3.24 both round to 3.2 and match. 3.26 gives 3.3 and
            // matches no 30 row.
            if (
           Math.Round(double.Parse(bb0)) == 30 &&
       Math.Round(double.Parse(bb1)) == 30 &&
       Math.Round(double.Parse(d0), 1) == 3.2 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                // The exact == on one-decimal walls works because Math.Round(x, 1) returns the
                // nearest double to a tenth, which is the same double as the literal: 32/10 and
                // 3.2 are bitwise equal.
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }

            // This row tests only the rounded sides and wall and skips both face counts. Any body
            // rounding to 35, 35 and 2.0 is processed whatever nbtangFace and nbfaceTanInt hold,
            // and those strings are never parsed on this path, so non-integer text there cannot
            // throw here.
            if (
                Math.Round(double.Parse(bb0)) == 35 &&
                Math.Round(double.Parse(bb1)) == 35 &&
                Math.Round(double.Parse(d0), 1) == 2)
            {
                // A fixed literal label instead of the settings value, so changing the configured
                // profile name has no effect on 35 by 35 by 2 bodies.
                string profil = "Tube carré ALU";
                // The layer is assigned on mybody.Master before AddPropertyTubeCarre, which also
                // receives the same layer. Only this row, the 35 by 2.5 row and the 40 by 2 row
                // make this direct assignment.
                mybody.Master.Layer = layerTubeCarre;
                // The literal label goes to all three calls, so the properties, the new name and
                // the angle step all see it rather than the settings value.
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }

            // 35 by 35 with wall 2.5 brings the face-count test back. A d0 that rounds to 2.5
            // cannot also round to 2.0, so this row and the one above never fire for the same
            // body.
            if (
             Math.Round(double.Parse(bb0)) == 35 &&
             Math.Round(double.Parse(bb1)) == 35 &&
             Math.Round(double.Parse(d0), 1) == 2.5  && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                // The layer is assigned on the Master of the body, not on mybody itself, and
                // before the properties are added.
                mybody.Master.Layer = layerTubeCarre;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 40 by 40 with wall 2 is the last row that assigns the layer directly. The remaining
            // 40 rows hand layerTubeCarre only to AddPropertyTubeCarre.
            if (
              Math.Round(double.Parse(bb0)) == 40 &&
                  Math.Round(double.Parse(bb1)) == 40 &&
                  Math.Round(double.Parse(d0), 1) == 2  && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                // The assignment comes before AddPropertyTubeCarre, so that call already sees the
                // body on layerTubeCarre.
                mybody.Master.Layer = layerTubeCarre;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 40 by 40 with wall 2.5. Sides measured at 39.8 and 40.3 round to 40, and a wall of
            // 2.46 rounds to 2.5.
            if (
              Math.Round(double.Parse(bb0)) == 40 &&
                  Math.Round(double.Parse(bb1)) == 40 &&
                  Math.Round(double.Parse(d0), 1) == 2.5  && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                // From this row on, no row sets the layer itself. A body matched here keeps
                // whatever layer AddPropertyTubeCarre leaves on it.
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 2.6 on 40, a tenth away from the 2.5 row. One-decimal rounding returns a single
            // value, so a d0 near 2.55 picks exactly one of the two rows.
            if (
              Math.Round(double.Parse(bb0)) == 40 &&
                  Math.Round(double.Parse(bb1)) == 40 &&
                  Math.Round(double.Parse(d0), 1) == 2.6  && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall written as the integer literal 3 and compared as 3.0 after rounding, so d0 2.97
            // or 3.04 matches.
            if (
              Math.Round(double.Parse(bb0)) == 40 &&
                  Math.Round(double.Parse(bb1)) == 40 &&
                  Math.Round(double.Parse(d0), 1) == 3  && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 4 on 40, the last of the five 40 rows. d0 of about 3.95 to 4.05 matches. A 40
            // section with wall 5 matches nothing.
            if (
              Math.Round(double.Parse(bb0)) == 40 &&
                  Math.Round(double.Parse(bb1)) == 40 &&
                  Math.Round(double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }

            // 45 by 45 exists only with walls 2.5 and 4. A 45 section whose wall rounds to 3.0
            // matches no row and is left untouched.
            if (
             Math.Round(double.Parse(bb0)) == 45 &&
                 Math.Round(double.Parse(bb1)) == 45 &&
                 Math.Round(double.Parse(d0), 1) == 2.5  && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                // The face-count strings are parsed only after sides and wall match, because &&
                // stops at the first false test. Malformed face-count text therefore throws only
                // for bodies that reach this far.
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 4 on 45. A side of 44.6 rounds up to 45. 45.5 rounds to the even 46 and misses,
            // while 44.5 rounds to the even 44 and misses too.
            if (
             Math.Round(double.Parse(bb0)) == 45 &&
                 Math.Round(double.Parse(bb1)) == 45 &&
                 Math.Round(double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }

            // 50 by 50 starts a run of five walls (2, 3, 3.2, 4, 5). A body matches at most one of
            // them, since each needs a different rounded d0.
            if (
              Math.Round(double.Parse(bb0)) == 50 &&
                  Math.Round(double.Parse(bb1)) == 50 &&
                  Math.Round(double.Parse(d0), 1) == 2 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                // int.Parse accepts "8" but throws FormatException for "8.0". Both counts must be
                // integer text once the dimensions have matched.
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 3 on 50. 3.0 and 3.2 are two tenths apart, so d0 3.04 goes here and 3.16 goes
            // to the next row.
            if (
              Math.Round(double.Parse(bb0)) == 50 &&
                  Math.Round(double.Parse(bb1)) == 50 &&
                  Math.Round(double.Parse(d0), 1) == 3  && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 3.2 on 50. d0 3.16 rounds to 3.2 and matches. 3.1 itself is not a 50 wall and
            // falls through every row.
            if (
              Math.Round(double.Parse(bb0)) == 50 &&
                  Math.Round(double.Parse(bb1)) == 50 &&
                  Math.Round(double.Parse(d0), 1) == 3.2 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 4 on 50. A side of 50.49 still rounds to 50. 50.5 rounds to the even 50 as
            // well, while 49.5 also rounds to 50.
            if (
              Math.Round(double.Parse(bb0)) == 50 &&
                  Math.Round(double.Parse(bb1)) == 50 &&
                  Math.Round(double.Parse(d0), 1) == 4  && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 5 on 50, the thickest 50 row. d0 of 4.96 and 5.04 both round to 5.0 and match.
            if (
              Math.Round(double.Parse(bb0)) == 50 &&
                  Math.Round(double.Parse(bb1)) == 50 &&
                  Math.Round(double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // The 60 by 60 rows cover walls 3, 3.2, 4, 5 and 6. For sides measured at 59.7 and
            // 60.4, whole-number rounding gives 60 and 60.
            if (
              Math.Round(double.Parse(bb0)) == 60 &&
                  Math.Round(double.Parse(bb1)) == 60 &&
                  Math.Round(double.Parse(d0), 1) == 3  && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 3.2 on 60. The same 3.0 versus 3.2 split as for 50 applies: 3.04 goes to the
            // row above, 3.16 to this one.
            if (
              Math.Round(double.Parse(bb0)) == 60 &&
                  Math.Round(double.Parse(bb1)) == 60 &&
                  Math.Round(double.Parse(d0), 1) == 3.2 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 4 on 60. Both face counts must be exactly 8 here too. A body with 8 tangent
            // faces but 6 inner ones is rejected.
            if (
              Math.Round(double.Parse(bb0)) == 60 &&
                  Math.Round(double.Parse(bb1)) == 60 &&
                  Math.Round(double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 5 on 60. The wall is rounded independently of the sides, so a 60.4 by 59.6
            // section with d0 4.97 still lands here.
            if (
              Math.Round(double.Parse(bb0)) == 60 &&
                  Math.Round(double.Parse(bb1)) == 60 &&
                  Math.Round(double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6 on 60 is the thickest 60 row. A d0 of 6.3 rounds to 6.3 and does not match
            // here, because 6.3 appears only for sections from 90 upward.
            if (
              Math.Round(double.Parse(bb0)) == 60 &&
                  Math.Round(double.Parse(bb1)) == 60 &&
                  Math.Round(double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 70 by 70 has six wall rows (2, 3, 3.2, 4, 5, 6). A side of 69.5 rounds to the even
            // 70 and qualifies, while 70.5 also rounds to 70.
            if (
              Math.Round(double.Parse(bb0)) == 70 &&
                  Math.Round(double.Parse(bb1)) == 70 &&
                  Math.Round(double.Parse(d0), 1) == 2 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }

            // Wall 3 on 70. A d0 of 2.95 to 3.05 gives 3.0.
            if (
              Math.Round(double.Parse(bb0)) == 70 &&
                  Math.Round(double.Parse(bb1)) == 70 &&
                  Math.Round(double.Parse(d0), 1) == 3  && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 3.2 on 70. Between 3.0 and 3.2 lies 3.1, which matches no 70 row, so d0 3.1
            // leaves the body unprocessed.
            if (
              Math.Round(double.Parse(bb0)) == 70 &&
                  Math.Round(double.Parse(bb1)) == 70 &&
                  Math.Round(double.Parse(d0), 1) == 3.2 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 4 on 70. Each row rebuilds the label from settings, so all six 70 rows pass an
            // identical label and differ only in d0.
            if (
              Math.Round(double.Parse(bb0)) == 70 &&
                  Math.Round(double.Parse(bb1)) == 70 &&
                  Math.Round(double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 5 on 70. Rename still gets the measured d0 text, for example "4.98", not the
            // literal 5.
            if (
              Math.Round(double.Parse(bb0)) == 70 &&
                  Math.Round(double.Parse(bb1)) == 70 &&
                  Math.Round(double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6 on 70, the last 70 row. Any 70 section with a wall over about 6.05 matches
            // nothing.
            if (
              Math.Round(double.Parse(bb0)) == 70 &&
                  Math.Round(double.Parse(bb1)) == 70 &&
                  Math.Round(double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 80 by 80 has the most wall rows in the table: 2, 3, 3.2, 3.6, 4, 5, 6 and 8.
            if (
              Math.Round(double.Parse(bb0)) == 80 &&
                  Math.Round(double.Parse(bb1)) == 80 &&
                  Math.Round(double.Parse(d0), 1) == 2 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 3 on 80. A side of 80.3 rounds to 80 and the wall 3.02 to 3.0.
            if (
              Math.Round(double.Parse(bb0)) == 80 &&
                  Math.Round(double.Parse(bb1)) == 80 &&
                  Math.Round(double.Parse(d0), 1) == 3  && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 3.2 on 80. A d0 of 3.2 lies four tenths below the 3.6 row, so the two never
            // overlap.
            if (
              Math.Round(double.Parse(bb0)) == 80 &&
                  Math.Round(double.Parse(bb1)) == 80 &&
                  Math.Round(double.Parse(d0), 1) == 3.2 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 3.6 appears only for 80 and 140. d0 3.56 rounds to 3.6 and matches, and 3.64
            // does too.
            if (
              Math.Round(double.Parse(bb0)) == 80 &&
                  Math.Round(double.Parse(bb1)) == 80 &&
                  Math.Round(double.Parse(d0), 1) == 3.6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 4 on 80. The gap between 3.6 and 4 means d0 3.8 matches no 80 row.
            if (
              Math.Round(double.Parse(bb0)) == 80 &&
                  Math.Round(double.Parse(bb1)) == 80 &&
                  Math.Round(double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 5 on 80. Parsing repeats for every row, so a body reaching this row has had bb0
            // parsed once per earlier row.
            if (
              Math.Round(double.Parse(bb0)) == 80 &&
                  Math.Round(double.Parse(bb1)) == 80 &&
                  Math.Round(double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6 on 80. d0 5.96 rounds to 6.0 and matches. 6.3 is not listed for 80 and would
            // not match.
            if (
              Math.Round(double.Parse(bb0)) == 80 &&
                  Math.Round(double.Parse(bb1)) == 80 &&
                  Math.Round(double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 8 on 80, the thickest 80 row. d0 of 7.95 to 8.05 rounds to 8.0.
            if (
              Math.Round(double.Parse(bb0)) == 80 &&
                  Math.Round(double.Parse(bb1)) == 80 &&
                  Math.Round(double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 90 by 90 covers walls 3, 3.2, 4, 5, 6, 6.3 and 8. Sides of 89.6 and 90.4 both round
            // to 90.
            if (
              Math.Round(double.Parse(bb0)) == 90 &&
                  Math.Round(double.Parse(bb1)) == 90 &&
                  Math.Round(double.Parse(d0), 1) == 3  && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 3.2 on 90. A d0 of 3.24 rounds to 3.2 and matches. 3.25 sits near the boundary
            // and may go either way depending on its binary value.
            if (
              Math.Round(double.Parse(bb0)) == 90 &&
                  Math.Round(double.Parse(bb1)) == 90 &&
                  Math.Round(double.Parse(d0), 1) == 3.2 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 4 on 90. Only d0 selects among the 90 rows, since their side and face-count
            // tests are identical.
            if (
              Math.Round(double.Parse(bb0)) == 90 &&
                  Math.Round(double.Parse(bb1)) == 90 &&
                  Math.Round(double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 5 on 90. A side of 90.5 rounds to the even 90 and still qualifies, while 91.5
            // rounds to 92 and does not.
            if (
              Math.Round(double.Parse(bb0)) == 90 &&
                  Math.Round(double.Parse(bb1)) == 90 &&
                  Math.Round(double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6 on 90. 6.0 and 6.3 are three tenths apart, so d0 6.14 rounds to 6.1 and
            // matches neither this row nor the next.
            if (
              Math.Round(double.Parse(bb0)) == 90 &&
                  Math.Round(double.Parse(bb1)) == 90 &&
                  Math.Round(double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6.3 on 90, the first size where 6.3 appears. d0 6.27 and 6.34 both round to
            // 6.3.
            if (
              Math.Round(double.Parse(bb0)) == 90 &&
                  Math.Round(double.Parse(bb1)) == 90 &&
                  Math.Round(double.Parse(d0), 1) == 6.3 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 8 on 90, the last 90 row. A 90 section with wall 10 matches nothing, since 10
            // appears only from 100 upward.
            if (
              Math.Round(double.Parse(bb0)) == 90 &&
                  Math.Round(double.Parse(bb1)) == 90 &&
                  Math.Round(double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 100 by 100 has eight walls: 3, 3.2, 4, 5, 6, 6.3, 8 and 10. A side of 99.5 rounds to
            // the even 100.
            if (
              Math.Round(double.Parse(bb0)) == 100 &&
                  Math.Round(double.Parse(bb1)) == 100 &&
                  Math.Round(double.Parse(d0), 1) == 3  && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 3.2 on 100. Both face-count strings are parsed only here, after the three
            // dimensions match.
            if (
              Math.Round(double.Parse(bb0)) == 100 &&
                  Math.Round(double.Parse(bb1)) == 100 &&
                  Math.Round(double.Parse(d0), 1) == 3.2 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 4 on 100. d0 3.96 rounds to 4.0 and matches.
            if (
              Math.Round(double.Parse(bb0)) == 100 &&
                  Math.Round(double.Parse(bb1)) == 100 &&
                  Math.Round(double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 5 on 100. A parsed NaN side never equals any literal, so such a body passes
            // through every row without a match.
            if (
              Math.Round(double.Parse(bb0)) == 100 &&
                  Math.Round(double.Parse(bb1)) == 100 &&
                  Math.Round(double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6 on 100. d0 6.04 rounds to 6.0 and matches here, not in the 6.3 row that
            // follows.
            if (
              Math.Round(double.Parse(bb0)) == 100 &&
                  Math.Round(double.Parse(bb1)) == 100 &&
                  Math.Round(double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6.3 on 100. d0 6.26 rounds to 6.3.
            if (
              Math.Round(double.Parse(bb0)) == 100 &&
                  Math.Round(double.Parse(bb1)) == 100 &&
                  Math.Round(double.Parse(d0), 1) == 6.3 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 8 on 100. The label and layer handling are the same as in every other standard
            // row.
            if (
              Math.Round(double.Parse(bb0)) == 100 &&
                  Math.Round(double.Parse(bb1)) == 100 &&
                  Math.Round(double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 10 on 100 is the first row with a two-digit wall. d0 9.96 rounds to 10.0 and
            // matches.
            if (
              Math.Round(double.Parse(bb0)) == 100 &&
                  Math.Round(double.Parse(bb1)) == 100 &&
                  Math.Round(double.Parse(d0), 1) == 10 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 110 by 110 exists only with walls 4 and 5. A 110 section with wall 3 matches
            // nothing.
            if (
              Math.Round(double.Parse(bb0)) == 110 &&
                  Math.Round(double.Parse(bb1)) == 110 &&
                  Math.Round(double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 5 on 110. A side of 110.4 rounds to 110, while 110.6 rounds to 111 and fails.
            if (
              Math.Round(double.Parse(bb0)) == 110 &&
                  Math.Round(double.Parse(bb1)) == 110 &&
                  Math.Round(double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 120 by 120 has eight walls, matching the 100 set: 3, 3.2, 4, 5, 6, 6.3, 8 and 10.
            if (
              Math.Round(double.Parse(bb0)) == 120 &&
                  Math.Round(double.Parse(bb1)) == 120 &&
                  Math.Round(double.Parse(d0), 1) == 3  && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 3.2 on 120. d0 3.16 rounds to 3.2.
            if (
              Math.Round(double.Parse(bb0)) == 120 &&
                  Math.Round(double.Parse(bb1)) == 120 &&
                  Math.Round(double.Parse(d0), 1) == 3.2 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 4 on 120.
            if (
              Math.Round(double.Parse(bb0)) == 120 &&
                  Math.Round(double.Parse(bb1)) == 120 &&
                  Math.Round(double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 5 on 120. A side of 120.5 rounds to the even 120 and qualifies.
            if (
              Math.Round(double.Parse(bb0)) == 120 &&
                  Math.Round(double.Parse(bb1)) == 120 &&
                  Math.Round(double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6 on 120. d0 6.14 matches neither this row nor the 6.3 row.
            if (
              Math.Round(double.Parse(bb0)) == 120 &&
                  Math.Round(double.Parse(bb1)) == 120 &&
                  Math.Round(double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6.3 on 120.
            if (
              Math.Round(double.Parse(bb0)) == 120 &&
                  Math.Round(double.Parse(bb1)) == 120 &&
                  Math.Round(double.Parse(d0), 1) == 6.3 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 8 on 120. A d0 of 7.96 gives 8.0.
            if (
              Math.Round(double.Parse(bb0)) == 120 &&
                  Math.Round(double.Parse(bb1)) == 120 &&
                  Math.Round(double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 10 on 120, the last 120 row.
            if (
              Math.Round(double.Parse(bb0)) == 120 &&
                  Math.Round(double.Parse(bb1)) == 120 &&
                  Math.Round(double.Parse(d0), 1) == 10 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 125 by 125 with walls 4, 5 and 6. The side and wall tests share one line here but
            // are evaluated left to right as everywhere else: bb0, then bb1, then d0, then the
            // counts.
            if (
              Math.Round(double.Parse(bb0)) == 125  &&
                  Math.Round(double.Parse(bb1)) == 125 && Math.Round(double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 5 on 125. A side of 125.5 rounds to the even 126 and fails, while 124.5 rounds
            // to 124 and also fails.
            if (
              Math.Round(double.Parse(bb0)) == 125 &&
                  Math.Round(double.Parse(bb1)) == 125 && Math.Round(double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6 on 125, the last 125 row. d0 6.3 has no 125 row.
            if (
              Math.Round(double.Parse(bb0)) == 125 &&
                  Math.Round(double.Parse(bb1)) == 125 && Math.Round(double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }

            // 140 by 140 covers walls 3.6, 4, 5, 6, 6.3, 8 and 10, the only size besides 80 with a
            // 3.6 wall.
            if (
              Math.Round(double.Parse(bb0)) == 140 &&
                  Math.Round(double.Parse(bb1)) == 140 &&
                  Math.Round(double.Parse(d0), 1) == 3.6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 4 on 140. d0 3.8 rounds to 3.8 and falls between the 3.6 and 4 rows.
            if (
              Math.Round(double.Parse(bb0)) == 140 &&
                  Math.Round(double.Parse(bb1)) == 140 &&
                  Math.Round(double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 5 on 140.
            if (
              Math.Round(double.Parse(bb0)) == 140 &&
                  Math.Round(double.Parse(bb1)) == 140 &&
                  Math.Round(double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6 on 140. d0 of 5.95 to 6.05 matches.
            if (
              Math.Round(double.Parse(bb0)) == 140 &&
                  Math.Round(double.Parse(bb1)) == 140 &&
                  Math.Round(double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6.3 on 140. d0 6.34 rounds to 6.3.
            if (
                Math.Round(double.Parse(bb0)) == 140 &&
                    Math.Round(double.Parse(bb1)) == 140 &&
                    Math.Round(double.Parse(d0), 1) == 6.3 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 8 on 140.
            if (
              Math.Round(double.Parse(bb0)) == 140 &&
                  Math.Round(double.Parse(bb1)) == 140 &&
                  Math.Round(double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 10 on 140, the last 140 row.
            if (
              Math.Round(double.Parse(bb0)) == 140 &&
                  Math.Round(double.Parse(bb1)) == 140 &&
                  Math.Round(double.Parse(d0), 1) == 10 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 150 by 150 covers walls 4, 5, 6, 6.3, 8 and 10. The same wall set repeats for 160.
            if (
              Math.Round(double.Parse(bb0)) == 150 &&
                  Math.Round(double.Parse(bb1)) == 150 &&
                  Math.Round(double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 5 on 150. Sides of 149.6 and 150.4 round to 150.
            if (
              Math.Round(double.Parse(bb0)) == 150 &&
                  Math.Round(double.Parse(bb1)) == 150 &&
                  Math.Round(double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6 on 150.
            if (
              Math.Round(double.Parse(bb0)) == 150 &&
                  Math.Round(double.Parse(bb1)) == 150 &&
                  Math.Round(double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6.3 on 150.
            if (
             Math.Round(double.Parse(bb0)) == 150 &&
                 Math.Round(double.Parse(bb1)) == 150 &&
                 Math.Round(double.Parse(d0), 1) == 6.3 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 8 on 150.
            if (
              Math.Round(double.Parse(bb0)) == 150 &&
                  Math.Round(double.Parse(bb1)) == 150 &&
                  Math.Round(double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 10 on 150. A d0 of 10.04 rounds to 10.0.
            if (
              Math.Round(double.Parse(bb0)) == 150 &&
                  Math.Round(double.Parse(bb1)) == 150 &&
                  Math.Round(double.Parse(d0), 1) == 10 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 160 by 160 with walls 4, 5, 6, 6.3, 8 and 10. A side of 159.5 rounds to the even
            // 160.
            if (
              Math.Round(double.Parse(bb0)) == 160 &&
                  Math.Round(double.Parse(bb1)) == 160 &&
                  Math.Round(double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 5 on 160.
            if (
              Math.Round(double.Parse(bb0)) == 160 &&
                  Math.Round(double.Parse(bb1)) == 160 &&
                  Math.Round(double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6 on 160.
            if (
              Math.Round(double.Parse(bb0)) == 160 &&
                  Math.Round(double.Parse(bb1)) == 160 &&
                  Math.Round(double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6.3 on 160.
            if (
             Math.Round(double.Parse(bb0)) == 160 &&
                 Math.Round(double.Parse(bb1)) == 160 &&
                 Math.Round(double.Parse(d0), 1) == 6.3 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 8 on 160.
            if (
              Math.Round(double.Parse(bb0)) == 160 &&
                  Math.Round(double.Parse(bb1)) == 160 &&
                  Math.Round(double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 10 on 160, the last 160 row.
            if (
              Math.Round(double.Parse(bb0)) == 160 &&
                  Math.Round(double.Parse(bb1)) == 160 &&
                  Math.Round(double.Parse(d0), 1) == 10 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 180 by 180 has walls 4, 5, 6, 6.3, 8, 10 and 12.5. It is the first size listed with
            // 12.5.
            if (
              Math.Round(double.Parse(bb0)) == 180 &&
                  Math.Round(double.Parse(bb1)) == 180 &&
                  Math.Round(double.Parse(d0), 1) == 4 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 5 on 180.
            if (
              Math.Round(double.Parse(bb0)) == 180 &&
                  Math.Round(double.Parse(bb1)) == 180 &&
                  Math.Round(double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6 on 180.
            if (
              Math.Round(double.Parse(bb0)) == 180 &&
                  Math.Round(double.Parse(bb1)) == 180 &&
                  Math.Round(double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6.3 on 180.
            if (
              Math.Round(double.Parse(bb0)) == 180 &&
                  Math.Round(double.Parse(bb1)) == 180 &&
                  Math.Round(double.Parse(d0), 1) == 6.3 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 8 on 180.
            if (
              Math.Round(double.Parse(bb0)) == 180 &&
                  Math.Round(double.Parse(bb1)) == 180 &&
                  Math.Round(double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 10 on 180.
            if (
              Math.Round(double.Parse(bb0)) == 180 &&
                  Math.Round(double.Parse(bb1)) == 180 &&
                  Math.Round(double.Parse(d0), 1) == 10 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }

            // Wall 12.5 on 180. Math.Round(12.46, 1) gives 12.5 and matches. 12.0 does not match,
            // since a 12 wall is listed only for 250.
            if (
              Math.Round(double.Parse(bb0)) == 180 &&
                  Math.Round(double.Parse(bb1)) == 180 &&
                  Math.Round(double.Parse(d0), 1) == 12.5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 200 by 200 covers walls 5, 6, 6.3, 8, 10 and 12.5. There is no 4 wall from this size
            // upward.
            if (
             Math.Round(double.Parse(bb0)) == 200 &&
                 Math.Round(double.Parse(bb1)) == 200 &&
                 Math.Round(double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6 on 200.
            if (
              Math.Round(double.Parse(bb0)) == 200 &&
                  Math.Round(double.Parse(bb1)) == 200 &&
                  Math.Round(double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6.3 on 200.
            if (
             Math.Round(double.Parse(bb0)) == 200 &&
                 Math.Round(double.Parse(bb1)) == 200 &&
                 Math.Round(double.Parse(d0), 1) == 6.3 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 8 on 200.
            if (
              Math.Round(double.Parse(bb0)) == 200 &&
                  Math.Round(double.Parse(bb1)) == 200 &&
                  Math.Round(double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 10 on 200.
            if (
              Math.Round(double.Parse(bb0)) == 200 &&
                  Math.Round(double.Parse(bb1)) == 200 &&
                  Math.Round(double.Parse(d0), 1) == 10 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 12.5 on 200, the last 200 row.
            if (
              Math.Round(double.Parse(bb0)) == 200 &&
                  Math.Round(double.Parse(bb1)) == 200 &&
                  Math.Round(double.Parse(d0), 1) == 12.5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 220 by 220 covers walls 5, 6, 6.3, 8 and 10. A side of 220.5 rounds to the even 220.
            if (
              Math.Round(double.Parse(bb0)) == 220 &&
                  Math.Round(double.Parse(bb1)) == 220 &&
                  Math.Round(double.Parse(d0), 1) == 5 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6 on 220.
            if (
              Math.Round(double.Parse(bb0)) == 220 &&
                  Math.Round(double.Parse(bb1)) == 220 &&
                  Math.Round(double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6.3 on 220.
            if (
              Math.Round(double.Parse(bb0)) == 220 &&
                  Math.Round(double.Parse(bb1)) == 220 &&
                  Math.Round(double.Parse(d0), 1) == 6.3 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 8 on 220.
            if (
              Math.Round(double.Parse(bb0)) == 220 &&
                  Math.Round(double.Parse(bb1)) == 220 &&
                  Math.Round(double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 10 on 220, the last 220 row. A 12.5 wall is not listed here.
            if (
              Math.Round(double.Parse(bb0)) == 220 &&
                  Math.Round(double.Parse(bb1)) == 220 &&
                  Math.Round(double.Parse(d0), 1) == 10 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 250 by 250 covers walls 5.9, 6, 6.3, 8, 10 and 12. 5.9 and 6 are only a tenth apart,
            // so d0 5.94 goes here and 5.96 goes to the next row.
            if (
                Math.Round(double.Parse(bb0)) == 250 &&
                    Math.Round(double.Parse(bb1)) == 250 &&
                    Math.Round(double.Parse(d0), 1) == 5.9 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6 on 250. d0 6.04 rounds to 6.0.
            if (
              Math.Round(double.Parse(bb0)) == 250 &&
                  Math.Round(double.Parse(bb1)) == 250 &&
                  Math.Round(double.Parse(d0), 1) == 6 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6.3 on 250.
            if (
           Math.Round(double.Parse(bb0)) == 250 &&
               Math.Round(double.Parse(bb1)) == 250 &&
               Math.Round(double.Parse(d0), 1) == 6.3 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 8 on 250.
            if (
              Math.Round(double.Parse(bb0)) == 250 &&
                  Math.Round(double.Parse(bb1)) == 250 &&
                  Math.Round(double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 10 on 250.
            if (
              Math.Round(double.Parse(bb0)) == 250 &&
                  Math.Round(double.Parse(bb1)) == 250 &&
                  Math.Round(double.Parse(d0), 1) == 10 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 12 on 250. d0 12.46 would round to 12.5 and miss this row, because 12.5 is
            // listed only for 180 and 200.
            if (
             Math.Round(double.Parse(bb0)) == 250 &&
                 Math.Round(double.Parse(bb1)) == 250 &&
                 Math.Round(double.Parse(d0), 1) == 12 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 260 by 260 covers walls 5.9, 6.3, 8 and 10, with no 6 row. d0 6.0 on a 260 section
            // matches nothing.
            if (
              Math.Round(double.Parse(bb0)) == 260 &&
                  Math.Round(double.Parse(bb1)) == 260 &&
                  Math.Round(double.Parse(d0), 1) == 5.9 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 6.3 on 260.
            if (
                 Math.Round(double.Parse(bb0)) == 260 &&
                     Math.Round(double.Parse(bb1)) == 260 &&
                     Math.Round(double.Parse(d0), 1) == 6.3 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 8 on 260.
            if (
              Math.Round(double.Parse(bb0)) == 260 &&
                  Math.Round(double.Parse(bb1)) == 260 &&
                  Math.Round(double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 10 on 260, the last 260 row.
            if (
              Math.Round(double.Parse(bb0)) == 260 &&
                  Math.Round(double.Parse(bb1)) == 260 &&
                  Math.Round(double.Parse(d0), 1) == 10 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 300 by 300 covers walls 7.1, 8 and 10. d0 7.06 rounds to 7.1 and matches.
            if (
              Math.Round(double.Parse(bb0)) == 300 &&
                  Math.Round(double.Parse(bb1)) == 300 &&
                  Math.Round(double.Parse(d0), 1) == 7.1 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 8 on 300. A side of 299.5 rounds to the even 300 and qualifies.
            if (
               Math.Round(double.Parse(bb0)) == 300 &&
                   Math.Round(double.Parse(bb1)) == 300 &&
                   Math.Round(double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 10 on 300.
            if (
                 Math.Round(double.Parse(bb0)) == 300 &&
                     Math.Round(double.Parse(bb1)) == 300 &&
                     Math.Round(double.Parse(d0), 1) == 10 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 350 by 350 covers walls 8 and 10 only.
            if (
              Math.Round(double.Parse(bb0)) == 350 &&
                  Math.Round(double.Parse(bb1)) == 350 &&
                  Math.Round(double.Parse(d0), 1) == 8 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // Wall 10 on 350.
            if (
               Math.Round(double.Parse(bb0)) == 350 &&
                   Math.Round(double.Parse(bb1)) == 350 &&
                   Math.Round(double.Parse(d0), 1) == 10 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                string profil = Properties.Settings.Default.profilname_squaretube;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
            // 400 by 400 with wall 10 is the largest section and the last row. Any body still
            // unmatched after this test leaves the method unchanged.
            if (
                 Math.Round(double.Parse(bb0)) == 400 &&
                     Math.Round(double.Parse(bb1)) == 400 &&
                     Math.Round(double.Parse(d0), 1) == 10 && int.Parse(nbtangFace) == 8 && int.Parse(nbfaceTanInt) == 8)
            {
                // This is the only row whose label comes from the resources rather than the
                // settings, so changing the configured profile name does not reach it.
                string profil = Properties.Resources.RenameTubeCarreText;
                AddPropertyTubeCarre(mybody, profil, layerTubeCarre, bb0, bb1, d0);
                Rename(mycomp, profil, bb0, bb1, d0, lg, mybody);
                // Angle closes the last row as in every other row, and the method ends right after
                // it.
                Angle(mycomp, profil, nballfaces, mybody, maframe);
            }
        }
    }
}
