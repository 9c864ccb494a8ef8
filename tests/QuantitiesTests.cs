/*
 * Checks the counting, renaming, identification and bill-of-materials jobs by running them through
 * AddIn.Run on assemblies built here. It then reads the custom properties, component names and
 * tables the jobs leave. Most tests start from Welded, which builds tube, plate and gusset
 * components and runs ClassifyScript. Only after that does Welded put the four tubes on a layer
 * named tube, so later jobs see both the classification and that layer. Properties are read
 * through IdentificationTests.Prop, and component templates are compared to tell a shared part
 * from separate copies.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using Xunit;
using Point = SpaceClaim.Api.V22.Geometry.Point;

namespace Tube_v25r1.Tests
{
    /// <summary>The quantity and nomenclature jobs on a classified welded assembly.</summary>
    public class QuantitiesTests
    {
        /// <summary>Three identical 40x40x3 tubes 1000 long and one 800 long (layer "tube"), two identical plates, each placed
        /// in a part and component of its own (as CreateStructure leaves them), and a gusset part shared by two components.</summary>
        static Dictionary<string, IDesignBody> Welded(Document doc, bool shared = true)
        {
            var b = new Dictionary<string, IDesignBody>();
            for (int i = 1; i <= 3; i++)
                b["tube" + i] = Models.InComponent(doc, "tube" + i, At(Models.Tube(40, 40, 3, 6, 3, 1000), 0.3 * i, 0.1 * i));
            b["short"] = Models.InComponent(doc, "short", At(Models.Tube(40, 40, 3, 6, 3, 800), 1.2, 0));
            b["plate1"] = Models.InComponent(doc, "plate1", At(Models.Plate(200, 100, 10), 0, 1));
            b["plate2"] = Models.InComponent(doc, "plate2", At(Models.Plate(200, 100, 10), 0.5, 1));
            // With shared set, the gusset part gets a second component at X 0.5, giving one part
            // used twice. Without it, the document has no shared part.
            if (shared)
            {
                b["gusset"] = Models.InComponent(doc, "gusset", Models.Plate(60, 60, 8), Vector.Create(0, 2, 0));
                var second = Component.Create(doc.MainPart, Comp(b["gusset"]).Template);
                second.Placement = Matrix.CreateTranslation(Vector.Create(0.5, 2, 0));
                // The second gusset's body is taken from the new component's content, so its
                // component is reached by the same ancestor lookup as the others.
                b["gusset2"] = second.Content.Bodies.First();
            }
            // ClassifyScript runs before the layer is assigned, so the tube layer replaces
            // whatever layer the four tube bodies had after classification.
            AddIn.Run("ClassifyScript");
            var tube = Layer.Create(doc, "tube", Color.Red);
            foreach (var key in new[] { "tube1", "tube2", "tube3", "short" }) b[key].Layer = tube;
            return b;
        }

        static Body At(Body body, double x, double y)
        {
            // Transforms the body in place and returns it, so a model can be positioned inside a
            // call. x and y are in metres.
            body.Transform(Matrix.CreateTranslation(Vector.Create(x, y, 0)));
            return body;
        }

        static IComponent Comp(IDesignBody body) { return body.GetAncestor<IComponent>(); }
        static string Prop(IDesignBody body, string name) { return IdentificationTests.Prop(body, name); }

        [Fact]
        public void WeldmentQty()
        {
            var b = Welded(Models.NewDocument());
            AddIn.Run("WeldmentQty");
            // The three 1000 tubes are one group: tube1 gets Qty 3, tube2 is marked Occ and tube3
            // gets done = ok. The 800 tube stands alone with Qty 1, and a plate, which is off the
            // tube layer, gets no Qty.
            Assert.Equal("3", Prop(b["tube1"], "Qty"));
            Assert.Equal("True", Prop(b["tube2"], "Occ"));
            Assert.Equal("ok", Prop(b["tube3"], "done"));
            Assert.Equal("1", Prop(b["short"], "Qty"));
            Assert.Null(Prop(b["plate1"], "Qty"));
        }

        [Fact]
        public void WeldmentQtySimple()
        {
            // Built without the shared gusset.
            var b = Welded(Models.NewDocument(), false);
            AddIn.Run("WeldmentQtySimple");
            Assert.Equal("3", Prop(b["tube1"], "Qty"));
            Assert.Equal("True", Prop(b["tube3"], "Occ"));
        }

        [Fact]
        public void WeldmentQtyProp()
        {
            var b = Welded(Models.NewDocument());
            AddIn.Run("WeldmentQtyProp");
            Assert.Equal("3", Prop(b["tube1"], "Qty"));
            Assert.Equal("True", Prop(b["tube2"], "Occ"));
            Assert.Equal("1", Prop(b["short"], "Qty"));
        }

        [Fact]
        public void WeldmentQtyName()
        {
            var b = Welded(Models.NewDocument());
            AddIn.Run("NomenclaturePartWeldmentC");
            // WeldmentQtyName runs after NomenclaturePartWeldmentC. The gusset part, placed twice,
            // gets Qty 2.
            AddIn.Run("WeldmentQtyName");
            Assert.Equal("3", Prop(b["tube2"], "Qty"));
            Assert.Equal("1", Prop(b["short"], "Qty"));
            Assert.Equal("2", Prop(b["gusset"], "Qty"));
        }

        [Fact]
        public void NomenclaturePartWeldmentC()
        {
            var doc = Models.NewDocument();
            var cube = Models.InComponent(doc, "cube", Models.Plate(10, 10, 10), Vector.Create(0, 3, 0));
            var b = Welded(doc);
            // The cube is classified profil divers by hand, and its part is then renamed with its
            // length, cube-L10.
            CustomPartProperty.Create(Comp(cube).Template, "classification", "profil divers");
            AddIn.Run("NomenclaturePartWeldmentC");
            // Running the job twice must not append the length again, so names stay like Tube
            // carré_40x40x3-L1000.
            AddIn.Run("NomenclaturePartWeldmentC");
            Assert.Equal("cube-L10", Comp(cube).Template.Name);
            Assert.Equal("Tube carré_40x40x3-L1000", Comp(b["tube1"]).Template.Name);
            Assert.Equal("Tube carré_40x40x3-L800", Comp(b["short"]).Template.Name);
            Assert.Equal("800", Prop(b["short"], "Longueur"));
            Assert.Equal("Tube carré", Prop(b["tube1"], "ProfilName"));
            // Longueur holds the length in mm and ProfilName the profile part of the name. The
            // tube gives 90 for Angle2.
            Assert.Equal("90", Prop(b["tube1"], "Angle2"));
        }

        [Fact]
        public void SheetMetalQty5()
        {
            var b = Welded(Models.NewDocument());
            AddIn.Run("SheetMetalQty5");
            // Plates are counted here too: the two equal plates give Qty 2. Components are also
            // renamed with their quantity, for example "Tube carré_40x40x3-L1000 - qty3".
            Assert.Equal("2", Prop(b["plate1"], "Qty"));
            Assert.Equal("True", Prop(b["plate2"], "Occ"));
            Assert.Equal("3", Prop(b["tube1"], "Qty"));
            Assert.Equal("1", Prop(b["short"], "Qty"));
            Assert.Equal("Tube carré_40x40x3-L1000 - qty3", Comp(b["tube1"]).Name);
        }

        /// <summary>An angle drawn from its mirrored outline (extruded the other way) is the same part: counted through placed components.</summary>
        [Fact]
        public void SheetMetalQty5SameAngleDrawnMirrored()
        {
            var doc = Models.NewDocument();
            var angle = Models.InComponent(doc, "a", Models.Angle(60, 40, 6, 0, 0, 1000), Vector.Create(0.1, 0, 0));
            // The outline's points run to negative X, mirroring the first angle's section.
            // Extruded by 1 m, it matches the 1000 mm angle in length.
            var outline = Models.Loop(Frame.World, Models.C(0, 40), Models.C(-6, 40), Models.C(-6, 6), Models.C(-60, 6), Models.C(-60, 0), Models.C(0, 0));
            var mirrored = Models.InComponent(doc, "b", Body.ExtrudeProfile(new Profile(Plane.PlaneXY, outline), 1), Vector.Create(0.5, 0, 0));
            AddIn.Run("SheetMetalQty5");
            Assert.Equal("2", Prop(angle, "Qty"));
            Assert.Equal("True", Prop(mirrored, "Occ"));
        }

        [Fact]
        public void CreateQTY()
        {
            var doc = Models.NewDocument();
            var b = Welded(doc);
            var sub = Part.Create(doc, "sub");
            // Placing short's part inside sub, and sub once in the main part, makes short used
            // twice. Hence Qty 2, counted through the sub-assembly.
            Component.Create(sub, Comp(b["short"]).Template);
            var assembly = Component.Create(doc.MainPart, sub);
            AddIn.Run("CreateQTY");
            // The top component keeps its part's name, sub. Each tube has a part of its own, so
            // tube1's component gets qty1 even though its twins are identical, while the second
            // gusset component is named qty2.
            Assert.Equal("sub", assembly.Name);
            Assert.Equal("2", Prop(b["short"], "Qty"));
            Assert.Equal("2", Prop(b["gusset"], "Qty"));
            Assert.Equal("qty2", Comp(b["gusset2"]).Name);
            Assert.Equal("Tube carré_40x40x3 - qty1", Comp(b["tube1"]).Name);
        }

        [Theory]
        [InlineData("IdentifySameTubeComp")]
        [InlineData("IdentifySameTubeCompPlacement")]
        public void IdentifySameTubeComp(string job)
        {
            var doc = Models.NewDocument();
            var b = Welded(doc);
            // The colour is read before the job so the check below can tell that short's master
            // was recoloured.
            var colour = b["short"].Master.GetColor(null);
            AddIn.Run(job);
            // tube2 and tube3 are replaced by components of tube1's part, so three components
            // share that template and tube2's body is deleted, with no dialog.
            Assert.Equal(3, doc.MainPart.Components.Count(c => c.Template == Comp(b["tube1"]).Template));
            Assert.Equal("3", Prop(b["tube1"], "Qty"));
            Assert.True(b["tube2"].IsDeleted);
            Assert.NotEqual(colour, b["short"].Master.GetColor(null));
            Assert.Empty(AddIn.Dialogs);
        }

        /// <summary>A 50x50 tube has the edges, faces, volume and length of a 60x40 one, but laid on it gives two pieces.</summary>
        [Fact]
        public void IdentifySameTubeCompReportsTubesThatDoNotCoincide()
        {
            var doc = Models.NewDocument();
            var a = Models.InComponent(doc, "a", Models.Tube(60, 40, 3, 6, 3, 1000));
            var b = Models.InComponent(doc, "b", At(Models.Tube(50, 50, 3, 6, 3, 1000), 0.3, 0));
            // Both tubes are on the tube layer, so the job compares them. Because their sections
            // differ, it must report the mismatch rather than merge them.
            a.Layer = b.Layer = Layer.Create(doc, "tube", Color.Red);
            AddIn.Run("IdentifySameTubeComp");
            // Exactly one dialog appears, carrying the several-pieces message. a keeps a single
            // component, and b is not deleted.
            Assert.Contains("le composant contient plusieurs pièces", Assert.Single(AddIn.Dialogs));
            Assert.Single(doc.MainPart.Components, c => c.Template == Comp(a).Template);
            Assert.False(b.IsDeleted);
        }

        /// <summary>Copies placed by their components (moved and turned) are replaced in place; round tubes are left as they are.</summary>
        [Fact]
        public void IdentifySameTubeCompPlacedCopies()
        {
            var doc = Models.NewDocument();
            var tube = Layer.Create(doc, "tube", Color.Red);
            // The three turns are none, a quarter turn about Z and a half turn about X.
            var turns = new[] { Matrix.Identity, Matrix.CreateRotation(Line.Create(Point.Origin, Direction.DirZ), Math.PI / 2), Matrix.CreateRotation(Line.Create(Point.Origin, Direction.DirX), Math.PI) };
            var copies = turns.Select((m, i) => Models.InComponent(doc, "t" + i, Models.Tube(40, 40, 3, 6, 3, 1000))).ToList();
            // Each copy's component gets its turn and a shift to X 0.3, 0.6 or 0.9.
            for (int i = 0; i < 3; i++) Comp(copies[i]).Master.Placement = Matrix.CreateTranslation(Vector.Create(0.3 * i + 0.3, 0.1, 0)) * turns[i];
            // World bounding boxes are recorded before the job, so the replacements can be checked
            // to occupy the same places.
            var boxes = copies.Select(c => c.Shape.GetBoundingBox(Matrix.Identity)).ToList();
            var round = Models.InComponent(doc, "round", Models.RoundTube(48.3, 3.2, 1000), Vector.Create(0, 1, 0));
            var round2 = Models.InComponent(doc, "round", Models.RoundTube(48.3, 3.2, 1000), Vector.Create(0.3, 1, 0));
            foreach (var body in copies.Concat(new[] { round, round2 })) body.Layer = tube;
            AddIn.Run("IdentifySameTubeComp");
            Assert.Empty(AddIn.Dialogs);
            var placed = doc.MainPart.Components.Where(c => c.Template == Comp(copies[0]).Template).Select(c => c.Content.Bodies.First().Shape.GetBoundingBox(Matrix.Identity)).ToList();
            // Each old box must match some new box within 1e-9 summed over both corners.
            Assert.All(boxes, box => Assert.Contains(placed, p => (p.MinCorner - box.MinCorner).Magnitude + (p.MaxCorner - box.MaxCorner).Magnitude < 1e-9));
            Assert.Equal("3", Prop(copies[0], "Qty"));
            // Round tubes are on the tube layer too but are left in place.
            Assert.False(round.IsDeleted || round2.IsDeleted);
        }

        [Fact]
        public void BomAll()
        {
            Welded(Models.NewDocument());
            // BomAll must ask for exactly these two jobs, nomenclature first.
            Assert.Equal(new[] { "NomenclaturePartWeldmentC", "SheetMetalQty5" }, AddIn.Asked(() => AddIn.Run("BomAll"), "NomenclaturePartWeldmentC", "SheetMetalQty5"));
        }

        [Theory]
        [InlineData(true, true, "CreateQTY")]
        [InlineData(false, true, "SheetMetalQty5")]
        [InlineData(false, false, null)]
        public void CheckLinkAddQty(bool shared, bool identified, string expected)
        {
            var doc = Models.NewDocument();
            Welded(doc, shared);
            // Leaves the main part without the Identify property set during Welded.
            if (!identified) doc.MainPart.CustomProperties["Identify"].Delete();
            // A shared part leads to CreateQTY, no shared part to SheetMetalQty5, and no Identify
            // property to neither, with one dialog asking for identification first.
            Assert.Equal(expected == null ? new string[0] : new[] { expected }, AddIn.Asked(() => AddIn.Run("CheckLinkAddQty"), "CreateQTY", "SheetMetalQty5"));
            Assert.Equal(expected == null ? 1 : 0, AddIn.Dialogs.Count(d => d.Contains("Lancez d'abord l'identification")));
        }

        static string[,] Bom(string job)
        {
            var doc = Models.NewDocument();
            Welded(doc);
            AddIn.Run(job);
            // The job writes into the document's only drawing sheet and its only table; Single
            // fails otherwise.
            return doc.DrawingSheets.Single().Tables.Single().Cells;
        }

        [Fact]
        public void CreateBom()
        {
            var cells = Bom("CreateBom");
            // Row 0 is the header. The gusset row is found from row 1 by column 1, and the
            // classification column among columns 3 onward.
            int row = Enumerable.Range(1, cells.GetLength(0) - 1).Single(i => cells[i, 1] == "gusset");
            int column = Enumerable.Range(3, cells.GetLength(1) - 3).Single(j => cells[0, j] == "classification");
            // The gusset part is placed twice, so column 2 shows 2; its classification reads
            // sheet.
            Assert.Equal("2", cells[row, 2]);
            Assert.Equal("sheet", cells[row, column]);
        }

        [Fact]
        public void CreateBomDefault()
        {
            var cells = Bom("CreateBomDefault");
            // 1 + 7 rows matches a header plus one row for each of the seven parts Welded builds,
            // the shared gusset part counted once, across three columns.
            Assert.Equal(new[] { 1 + 7, 3 }, new[] { cells.GetLength(0), cells.GetLength(1) });
        }

        [Theory]
        [InlineData("CreateStructure")]
        [InlineData("CreateStructureScript")]
        public void CreateStructure(string job)
        {
            var doc = Models.NewDocument();
            DesignBody.Create(doc.MainPart, "a", Models.Plate(100, 100, 10));
            DesignBody.Create(doc.MainPart, "b", Models.Tube(40, 40, 3, 6, 3, 1000));
            AddIn.Run(job);
            // Each loose body moves into a component of its own. Its part takes the body's name
            // and holds that single body.
            Assert.Empty(doc.MainPart.Bodies);
            Assert.Equal(new[] { "a", "b" }, doc.MainPart.Components.Select(c => c.Template.Name));
            Assert.All(doc.MainPart.Components, c => Assert.Single(c.Template.Bodies));
        }

        /// <summary>A second run counts a copy in a sub-assembly again; a loose body beside the components is left out.</summary>
        [Theory]
        [InlineData("WeldmentQty")]
        [InlineData("WeldmentQtyProp")]
        [InlineData("SheetMetalQty5")]
        [InlineData("IdentifySameTubeComp")]
        public void NestedCopyAndLooseBodyCountedTwice(string job)
        {
            var doc = Models.NewDocument();
            var tube = Layer.Create(doc, "tube", Color.Red);
            var first = Models.InComponent(doc, "tube", At(Models.Tube(40, 40, 3, 6, 3, 1000), 0.3, 0));
            Models.InComponent(doc, "tube", At(Models.Tube(40, 40, 3, 6, 3, 1000), 0.6, 0));
            var sub = Part.Create(doc, "sub");
            var part = Part.Create(doc, "tube");
            DesignBody.Create(part, "tube", At(Models.Tube(40, 40, 3, 6, 3, 1000), 0.9, 0));
            Component.Create(sub, part);
            Component.Create(doc.MainPart, sub);
            var loose = DesignBody.Create(doc.MainPart, "loose", At(Models.Tube(40, 40, 3, 6, 3, 1000), 1.2, 0));
            foreach (var body in doc.MainPart.GetDescendants<IDesignBody>()) body.Master.Layer = tube;
            // The job runs twice, and the count must stay 3 for the two top-level tubes and the
            // one nested in sub. The loose tube is neither counted nor deleted.
            AddIn.Run(job);
            AddIn.Run(job);
            Assert.Equal("3", Prop(first, "Qty"));
            Assert.False(loose.IsDeleted);
        }

        /// <summary>On loose bodies the counting jobs first give each body a part and component (CreateStructure.scscript).</summary>
        [Theory]
        [InlineData("WeldmentQty")]
        [InlineData("WeldmentQtyProp")]
        [InlineData("SheetMetalQty5")]
        [InlineData("IdentifySameTubeComp")]
        public void LooseBodiesAreStructuredThenCounted(string job)
        {
            var doc = Models.NewDocument();
            var tube = Layer.Create(doc, "tube", Color.Red);
            for (int i = 0; i < 3; i++)
                DesignBody.Create(doc.MainPart, "tube", At(Models.Tube(40, 40, 3, 6, 3, 1000), 0.3 * i, 0)).Layer = tube;
            DesignBody.Create(doc.MainPart, "short", At(Models.Tube(40, 40, 3, 6, 3, 800), 1, 0)).Layer = tube;
            // The four loose bodies are first moved into components and then counted: the first
            // part gets Qty 3, short gets 1, and every body keeps the tube layer.
            AddIn.Run(job);
            Assert.Empty(doc.MainPart.Bodies);
            var parts = doc.MainPart.Components.Select(c => c.Template).ToList();
            Assert.Equal("3", parts.First().CustomProperties["Qty"].Value.ToString());
            Assert.Equal("1", parts.Single(p => p.Name == "short").CustomProperties["Qty"].Value.ToString());
            Assert.All(doc.MainPart.GetDescendants<IDesignBody>(), body => Assert.Equal("tube", body.Layer.Name));
        }
    }
}
