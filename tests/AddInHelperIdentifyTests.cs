/*
 * Tests the size-table lookups one profile family at a time. Each test builds bars of known
 * section with Models in a fresh document, then calls the matching AddInHelperIdentify method. The
 * call gets the measured sizes as strings (round tubes as doubles), the body, a target layer, its
 * face count and a frame. A listed size must pass the full Tagged check; a size in no row must
 * leave the body as Untouched expects. Most cases sit on a rounding edge, so they show how finely
 * each family rounds a dimension before the lookup.
 */
using Color = System.Drawing.Color;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Examples;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using Xunit;

namespace Tube_v25r1.Tests
{
    /// <summary>The size tables: a body measured as a listed size is tagged, renamed and angled as its row says;
    /// a size in no row is left untouched. Values are passed as the script job measures them (geometry.md, 4).</summary>
    public class AddInHelperIdentifyTests
    {
        // As the script job builds it: DirX the largest face's normal, DirY the bar's axis (Z), so square cuts give 90.
        static readonly Frame AlongZ = Frame.Create(Point.Origin, Direction.DirX, Direction.DirZ);

        /// <summary>
        /// Every bar goes into its own component named "b"; Untouched relies on that name to tell
        /// an untouched template from a renamed one.
        /// </summary>
        static IDesignBody Bar(Document doc, Body shape) { return Models.InComponent(doc, "b", shape); }

        /// <summary>
        /// The tags and names the helpers write are read back through this component, so each body
        /// must be made with Bar to have one.
        /// </summary>
        static IComponent Comp(IDesignBody body) { return body.GetAncestor<IComponent>(); }

        /// <summary>
        /// Property reads are shared with IdentificationTests so both test classes read the tags
        /// the same way.
        /// </summary>
        static string Prop(IDesignBody body, string name) { return IdentificationTests.Prop(body, name); }


        /// <summary>The row's work: body on the table's layer, part classified, component renamed (default: its template),
        /// length 1000 and both square cuts.</summary>
        static void Tagged(IDesignBody body, Layer layer, string profil, string name, string angle = "90")
        {
            Assert.Equal(layer, body.Layer);
            Assert.Equal("tube", Prop(body, "classification"));
            Assert.Equal(profil, Prop(body, "ProfilName"));
            Assert.Equal(name, Prop(body, "ProfilDescription"));
            Assert.Equal(name, Comp(body).Template.Name);
            Assert.Equal("1000", Prop(body, "Longueur"));
            // A null angle skips both angle checks; the UPE test passes null.
            if (angle == null) return;
            Assert.Equal(angle, Prop(body, "Angle1"));
            Assert.Equal(angle, Prop(body, "Angle2"));
        }

        /// <summary>
        /// An unmatched size must change nothing: the body stays on the document's default layer,
        /// the master gets no custom properties at all, and the template keeps the name "b" that
        /// Bar gave it.
        /// </summary>
        static void Untouched(Document doc, IDesignBody body)
        {
            Assert.Equal(doc.DefaultLayer, body.Layer);
            Assert.Empty(Comp(body).Content.Master.CustomProperties);
            Assert.Equal("b", Comp(body).Template.Name);
        }

        /// <summary>
        /// Square tubes: a plain row, a repeat call, both sides of the tenth-rounding edge, and the
        /// aluminium row with its own label.
        /// </summary>
        [Fact]
        public void IdentifyTubeCarre()
        {
            var doc = Models.NewDocument();
            var layer = Layer.Create(doc, "tube carre", Color.Red);
            var t40 = Bar(doc, Models.Tube(40, 40, 3, 6, 3, 1000));
            // Sides, wall and length go in as millimetre strings, with the body's face count and
            // the frame. The last string is the inner chain count, 8 here because Tube was built
            // with rounded inner corners (fifth argument 3).
            AddInHelperIdentify.IdentifyTubeCarre(Comp(t40), "40", "40", "3", "1000", t40, layer, t40.Faces.Count, AlongZ, "8", "8");
            Tagged(t40, layer, "Tube carré", "Tube carré_40x40x3");
            // The section text is built from both sides and the wall, 40, 40 and 3 giving
            // "40x40x3".
            Assert.Equal("40x40x3", Prop(t40, "ProfilSection"));
            // A second identification keeps the section.
            AddInHelperIdentify.IdentifyTubeCarre(Comp(t40), "40", "40", "3", "1000", t40, layer, t40.Faces.Count, AlongZ, "8", "8");
            Assert.Equal("40x40x3", Prop(t40, "ProfilSection"));

            // The 20 rows round the sides to a tenth: 20.04 is 20x20x2, 20.06 is in no row.
            var t20 = Bar(doc, Models.Tube(20.04, 20.04, 2, 4, 2, 1000));
            AddInHelperIdentify.IdentifyTubeCarre(Comp(t20), "20.04", "20.04", "2", "1000", t20, layer, t20.Faces.Count, AlongZ, "8", "8");
            Tagged(t20, layer, "Tube carré", "Tube carré_20x20x2");
            // Traced: 20.04 rounds to 20.0 and finds the 20x20x2 row, while 20.06 rounds to 20.1
            // and finds none.
            var wide = Bar(doc, Models.Tube(20.06, 20.06, 2, 4, 2, 1000));
            AddInHelperIdentify.IdentifyTubeCarre(Comp(wide), "20.06", "20.06", "2", "1000", wide, layer, wide.Faces.Count, AlongZ, "8", "8");
            Untouched(doc, wide);

            // 35x35x2 is the aluminium row: no chain check (sharp inner corners give 1) and its own label.
            var alu = Bar(doc, Models.Tube(35, 35, 2, 4, 0, 1000));
            // The fifth Tube argument 0 gives sharp inner corners, hence the inner chain of "1"
            // that the aluminium row still accepts.
            AddInHelperIdentify.IdentifyTubeCarre(Comp(alu), "35", "35", "2", "1000", alu, layer, alu.Faces.Count, AlongZ, "8", "1");
            // Tagged is not used because this row writes "Tube carré ALU" rather than "Tube
            // carré"; only the layer, name and section are checked.
            Assert.Equal(layer, alu.Layer);
            Assert.Equal("Tube carré ALU", Prop(alu, "ProfilName"));
            Assert.Equal("35x35x2", Prop(alu, "ProfilSection"));
        }

        /// <summary>
        /// Rectangular tubes: a plain row, the inner-chain check, renaming with a length suffix,
        /// and a size listed twice.
        /// </summary>
        [Fact]
        public void IdentifyTubeRectangle()
        {
            var doc = Models.NewDocument();
            var layer = Layer.Create(doc, "tube rectangle", Color.Red);
            var t80 = Bar(doc, Models.Tube(80, 40, 3, 6, 3, 1000));
            // The long side comes first: 80 then 40, matching the "80x40x3" section checked below.
            AddInHelperIdentify.IdentifyTubeRectangle(Comp(t80), "80", "40", "3", "1000", t80, layer, t80.Faces.Count, AlongZ, "8", "8");
            Tagged(t80, layer, "Tube rectangle", "Tube rectangle_80x40x3");
            Assert.Equal("80x40x3", Prop(t80, "ProfilSection"));

            // Sharp inner corners: the inner chain is 1, so the same size is in no row.
            var sharp = Bar(doc, Models.Tube(80, 40, 3, 6, 0, 1000));
            // Same outer size and wall as t80, so only the chain count of "1" keeps it out of
            // every row.
            AddInHelperIdentify.IdentifyTubeRectangle(Comp(sharp), "80", "40", "3", "1000", sharp, layer, sharp.Faces.Count, AlongZ, "8", "1");
            Untouched(doc, sharp);

            // "Suffixe" with the length: the component itself is renamed, its template keeps its name.
            AddIn.WithSettings(() =>
            {
                // WithSettings sets "comboBoxRenameText" to "Suffixe" and
                // "cbLongueurNomIdentification" to true only for this block, then restores them,
                // so the other tests see the default rename.
                var t100 = Bar(doc, Models.Tube(100, 50, 4, 8, 4, 1000));
                AddInHelperIdentify.IdentifyTubeRectangle(Comp(t100), "100", "50", "4", "1000", t100, layer, t100.Faces.Count, AlongZ, "8", "8");
                // With these settings the component gets the description plus "-L" and the length:
                // "Tube rectangle_100x50x4" and "1000" give "Tube rectangle_100x50x4-L1000".
                Assert.Equal("Tube rectangle_100x50x4-L1000", Comp(t100).Name);
                Assert.Equal("b", Comp(t100).Template.Name);
                // The description keeps no length suffix, so only the component name carries it.
                Assert.Equal("Tube rectangle_100x50x4", Prop(t100, "ProfilDescription"));
            }, "comboBoxRenameText", "Suffixe", "cbLongueurNomIdentification", true);

            // 80x40x3.2 is listed twice, so its tags are set twice: the section must survive the second time.
            var t32 = Bar(doc, Models.Tube(80, 40, 3.2, 6.4, 3.2, 1000));
            // A 3.2 wall goes in as "3.2", and the section text keeps that decimal.
            AddInHelperIdentify.IdentifyTubeRectangle(Comp(t32), "80", "40", "3.2", "1000", t32, layer, t32.Faces.Count, AlongZ, "8", "8");
            Assert.Equal("80x40x3.2", Prop(t32, "ProfilSection"));
        }

        /// <summary>
        /// Round tubes take the diameter and wall as numbers, plus the cylinder's frame and the
        /// axis direction used for the cuts.
        /// </summary>
        [Fact]
        public void IdentifyTubeRond()
        {
            var doc = Models.NewDocument();
            var layer = Layer.Create(doc, "tube rond", Color.Red);
            // As the script job: frame from the cylinder's axis, the axis passed for the cuts.
            var frame = Frame.Create(Point.Origin, Direction.DirZ, Direction.DirX);
            var r48 = Bar(doc, Models.RoundTube(48.3, 3.2, 1000));
            AddInHelperIdentify.IdentifyTubeRond(Comp(r48), 48.3, 3.2, "1000", r48, layer, frame, r48.Faces.Count, Direction.DirZ);
            Assert.Equal(layer, r48.Layer);
            Assert.Equal("tube", Prop(r48, "classification"));
            Assert.Equal("Tube rond", Prop(r48, "ProfilName"));
            Assert.Equal("48.3x3.2", Prop(r48, "ProfilSection"));
            // Only the prefix of the template name is checked here.
            Assert.StartsWith("Tube rond_48", Comp(r48).Template.Name);
            Assert.Equal("1000", Prop(r48, "Longueur"));
            Assert.Equal("90", Prop(r48, "Angle1"));
            Assert.Equal("90", Prop(r48, "Angle2"));
            // A repeat call must keep the section, as for square tubes.
            AddInHelperIdentify.IdentifyTubeRond(Comp(r48), 48.3, 3.2, "1000", r48, layer, frame, r48.Faces.Count, Direction.DirZ);
            Assert.Equal("48.3x3.2", Prop(r48, "ProfilSection"));

            // The 20x2 row sets no layer itself: the body still lands on the tube layer.
            var r20 = Bar(doc, Models.RoundTube(20, 2, 1000));
            // Even a row that sets no layer itself ends with the body on the layer passed in.
            AddInHelperIdentify.IdentifyTubeRond(Comp(r20), 20, 2, "1000", r20, layer, frame, r20.Faces.Count, Direction.DirZ);
            Assert.Equal(layer, r20.Layer);

            // The wall is rounded to a tenth: 2.96 is 3.0, which no 48.3 row lists.
            var r30 = Bar(doc, Models.RoundTube(48.3, 2.96, 1000));
            // Traced: 2.96 rounds to 3.0, and the 48.3 rows list 3.2 but not 3.0, so the body is
            // untouched.
            AddInHelperIdentify.IdentifyTubeRond(Comp(r30), 48.3, 2.96, "1000", r30, layer, frame, r30.Faces.Count, Direction.DirZ);
            Untouched(doc, r30);
        }

        [Fact]
        public void IdentifyHEA()
        {
            var doc = Models.NewDocument();
            var layer = Layer.Create(doc, "HEA", Color.Red);
            // HSection gets 190 then 200, but the call passes "200" then "190", the larger first;
            // the third string is the flange thickness, 10.
            var hea = Bar(doc, Models.HSection(190, 200, 6.5, 10, 18, 1000));
            AddInHelperIdentify.IdentifyHEA(Comp(hea), "200", "190", "10", "1000", hea, layer, hea.Faces.Count, AlongZ);
            Tagged(hea, layer, "HEA", "HEA_200");

            // The flange is rounded to a tenth: 10.06 is 10.1, in no row.
            var thick = Bar(doc, Models.HSection(190, 200, 6.5, 10.06, 18, 1000));
            // Traced: a flange of 10.06 rounds to 10.1, which no HEA row lists.
            AddInHelperIdentify.IdentifyHEA(Comp(thick), "200", "190", "10.06", "1000", thick, layer, thick.Faces.Count, AlongZ);
            Untouched(doc, thick);
        }

        [Fact]
        public void IdentifyHEB()
        {
            var doc = Models.NewDocument();
            var layer = Layer.Create(doc, "HEB", Color.Red);
            var heb = Bar(doc, Models.HSection(200, 200, 9, 15, 18, 1000));
            // HEB takes two more strings, "1" and "5", before the face count; the flange passed is
            // 15.
            AddInHelperIdentify.IdentifyHEB(Comp(heb), "200", "200", "15", "1000", heb, layer, "1", "5", heb.Faces.Count, AlongZ);
            Tagged(heb, layer, "HEB", "HEB_200");

            var hea = Bar(doc, Models.HSection(190, 200, 6.5, 10, 18, 1000));
            // The HEA 200 shape (190 by 200, flange 10) matches no HEB row, so the HEB lookup must
            // not claim it.
            AddInHelperIdentify.IdentifyHEB(Comp(hea), "200", "190", "10", "1000", hea, layer, "1", "5", hea.Faces.Count, AlongZ);
            Untouched(doc, hea);
        }

        [Fact]
        public void IdentifyUPN()
        {
            var doc = Models.NewDocument();
            var layer = Layer.Create(doc, "UPN", Color.Red);
            var upn200 = Bar(doc, Models.Channel(200, 75, 8.5, 11.5, 11.5, 6, 0.08, 1000));
            // UPN calls pass "1" and "9" where the UPE shape below passes "1" and "5", the values
            // given with each channel shape.
            AddInHelperIdentify.IdentifyUPN(Comp(upn200), "200", "75", "8.5", "1000", upn200, layer, "1", "9", upn200.Faces.Count, AlongZ);
            Tagged(upn200, layer, "UPN", "UPN_200");

            // A UPE 200 shape (80 wide, web 6) must not be taken as a UPN.
            var upe = Bar(doc, Models.Channel(200, 80, 6, 11, 13, 0, 0, 1000));
            AddInHelperIdentify.IdentifyUPN(Comp(upe), "200", "80", "6", "1000", upe, layer, "1", "5", upe.Faces.Count, AlongZ);
            Untouched(doc, upe);

            // UPN 180 is 70 wide (web 8).
            var upn180 = Bar(doc, Models.Channel(180, 70, 8, 11, 11, 5.5, 0.08, 1000));
            // Checks that the 180 row gives width 70 and web 8.
            AddInHelperIdentify.IdentifyUPN(Comp(upn180), "180", "70", "8", "1000", upn180, layer, "1", "9", upn180.Faces.Count, AlongZ);
            Tagged(upn180, layer, "UPN", "UPN_180");
        }

        [Fact]
        public void IdentifyUPE()
        {
            var doc = Models.NewDocument();
            var layer = Layer.Create(doc, "UPE", Color.Red);
            var upn = Bar(doc, Models.Channel(200, 75, 8.5, 11.5, 11.5, 6, 0.08, 1000));
            // The UPN 200 shape must not match the UPE table.
            AddInHelperIdentify.IdentifyUPE(Comp(upn), "200", "75", "8.5", "1000", upn, layer, "1", "9", upn.Faces.Count, AlongZ);
            Untouched(doc, upn);

            var upe = Bar(doc, Models.Channel(200, 80, 6, 11, 13, 0, 0, 1000));
            AddInHelperIdentify.IdentifyUPE(Comp(upe), "200", "80", "6", "1000", upe, layer, "1", "5", upe.Faces.Count, AlongZ);
            // Angle has no branch for UPE: its angles are left out here.
            Tagged(upe, layer, "UPE", "UPE_200", null);
        }

        [Fact]
        public void IdentifyIPE()
        {
            var doc = Models.NewDocument();
            var layer = Layer.Create(doc, "IPE", Color.Red);
            var ipe = Bar(doc, Models.HSection(200, 100, 5.6, 8.5, 12, 1000));
            // The third string for IPE is the web, 5.6, not the flange.
            AddInHelperIdentify.IdentifyIPE(Comp(ipe), "200", "100", "5.6", "1000", ipe, layer, ipe.Faces.Count, AlongZ);
            Tagged(ipe, layer, "IPE", "IPE_200");

            // The web is rounded to a tenth: 5.66 is 5.7, in no row.
            var thick = Bar(doc, Models.HSection(200, 100, 5.66, 8.5, 12, 1000));
            // Traced: a web of 5.66 rounds to 5.7, which no IPE row lists.
            AddInHelperIdentify.IdentifyIPE(Comp(thick), "200", "100", "5.66", "1000", thick, layer, thick.Faces.Count, AlongZ);
            Untouched(doc, thick);
        }

        [Fact]
        public void IdentifyIPN()
        {
            var doc = Models.NewDocument();
            var layer = Layer.Create(doc, "IPN", Color.Red);
            // IPN is built as a tapered I (TaperedI), unlike the parallel flanges HSection gives
            // IPE and HE shapes.
            var ipn = Bar(doc, Models.TaperedI(200, 90, 7.5, 11.3, 7.5, 4.5, 0.14, 1000));
            AddInHelperIdentify.IdentifyIPN(Comp(ipn), "200", "90", "7.5", "1000", ipn, layer, ipn.Faces.Count, AlongZ);
            Tagged(ipn, layer, "IPN", "IPN_200");

            var ipe = Bar(doc, Models.HSection(200, 100, 5.6, 8.5, 12, 1000));
            // The IPE 200 shape (100 wide, web 5.6) matches no IPN row, whose 200 size is 90 wide
            // with web 7.5.
            AddInHelperIdentify.IdentifyIPN(Comp(ipe), "200", "100", "5.6", "1000", ipe, layer, ipe.Faces.Count, AlongZ);
            Untouched(doc, ipe);
        }

        [Fact]
        public void IdentifyCorniereCarre()
        {
            var doc = Models.NewDocument();
            var layer = Layer.Create(doc, "corniere", Color.Red);
            var l50 = Bar(doc, Models.Angle(50, 50, 5, 7, 3.5, 1000));
            // Equal-leg angles pass both legs, then the thickness, then "1" and "7" before the
            // face count.
            AddInHelperIdentify.IdentifyCorniereCarre(Comp(l50), "50", "50", "5", "1000", l50, layer, "1", "7", l50.Faces.Count, AlongZ);
            Tagged(l50, layer, "Cornière carré", "Cornière carré_50x50x5");

            // Legs are rounded to whole millimetres: 49.4 is 49, in no row.
            var l49 = Bar(doc, Models.Angle(49.4, 49.4, 5, 7, 3.5, 1000));
            // Traced: legs of 49.4 round to 49, and no row lists 49, so the body is untouched.
            AddInHelperIdentify.IdentifyCorniereCarre(Comp(l49), "49.4", "49.4", "5", "1000", l49, layer, "1", "7", l49.Faces.Count, AlongZ);
            Untouched(doc, l49);
        }

        [Fact]
        public void IdentifyCorniereRectangle()
        {
            var doc = Models.NewDocument();
            var layer = Layer.Create(doc, "corniere", Color.Red);
            var l60 = Bar(doc, Models.Angle(60, 40, 6, 6, 3, 1000));
            // Unequal-leg angles pass the long leg, 60, first.
            AddInHelperIdentify.IdentifyCorniereRectangle(Comp(l60), "60", "40", "6", "1000", l60, layer, "1", "7", l60.Faces.Count, AlongZ);
            Tagged(l60, layer, "Cornière rectangle", "Cornière rectangle_60x40x6");

            // The long leg must come first.
            var swapped = Bar(doc, Models.Angle(60, 40, 6, 6, 3, 1000));
            // The same body with the legs passed as 40 then 60 matches no row, so the order of the
            // strings is part of the lookup.
            AddInHelperIdentify.IdentifyCorniereRectangle(Comp(swapped), "40", "60", "6", "1000", swapped, layer, "1", "7", swapped.Faces.Count, AlongZ);
            Untouched(doc, swapped);
        }

        [Fact]
        public void IdentifyT()
        {
            var doc = Models.NewDocument();
            var layer = Layer.Create(doc, "T", Color.Red);
            var t50 = Bar(doc, Models.Tee(50, 50, 6, 6, 1000));
            // Tees pass the width, the height and the flange thickness, here 50, 50 and 6.
            AddInHelperIdentify.IdentifyT(Comp(t50), "50", "50", "6", "1000", t50, layer, t50.Faces.Count, AlongZ);
            Tagged(t50, layer, "T", "T_50x50x6");

            // The flange is rounded to a tenth: 6.06 is 6.1, in no row.
            var thick = Bar(doc, Models.Tee(50, 50, 6.06, 6, 1000));
            // Traced: a flange of 6.06 rounds to 6.1, which no tee row lists.
            AddInHelperIdentify.IdentifyT(Comp(thick), "50", "50", "6.06", "1000", thick, layer, thick.Faces.Count, AlongZ);
            Untouched(doc, thick);

            // T 45 is 5.5 thick.
            var t45 = Bar(doc, Models.Tee(45, 45, 5.5, 5.5, 1000));
            AddInHelperIdentify.IdentifyT(Comp(t45), "45", "45", "5.5", "1000", t45, layer, t45.Faces.Count, AlongZ);
            // Only the layer and the profile name are checked for T 45, not the full Tagged set.
            Assert.Equal(layer, t45.Layer);
            Assert.Equal("T", Prop(t45, "ProfilName"));
        }
    }
}
