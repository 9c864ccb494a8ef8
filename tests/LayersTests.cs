/*
 * Tests the add-in's commands by running each by name with AddIn.Run on a fresh copy of one welded
 * assembly built by Workshop. Each test sets the selection through the active window's context,
 * optionally wraps the run in AddIn.WithSettings with option name/value pairs, then checks layers,
 * colours, custom part properties, the component tree, messages in AddIn.Dialogs or the files
 * written. The tests expect AddIn.Dialogs to hold only the messages of the latest run.
 * AddIn.Answer drives any form a command opens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Geometry;
using Xunit;
using Point = SpaceClaim.Api.V22.Geometry.Point;

namespace Tube_v25r1.Tests
{
    /// <summary>The layer, colour, clean-up, structure and file jobs on a small welded assembly.</summary>
    public class LayersTests
    {
        /// <summary>A tube, a plate and a bolt in components on the tube / sheet / divers layers with override colours,
        /// a rib on Calque0 nested in a sub-assembly, a plate loose in the root part, tagged parts, a curve in the root
        /// part and one in a component, and an empty layer.</summary>
        static Dictionary<string, IDesignBody> Workshop(Document doc)
        {
            var b = new Dictionary<string, IDesignBody>();
            b["tube"] = Models.InComponent(doc, "tube", Models.Tube(40, 40, 3, 6, 3, 1000));
            b["plate"] = Models.InComponent(doc, "plate", Models.Plate(200, 100, 10), Vector.Create(0.3, 0, 0));
            b["bolt"] = Models.InComponent(doc, "bolt", Models.Plate(10, 10, 10), Vector.Create(0.6, 0, 0));
            var sub = Part.Create(doc, "sub");
            // The sub-assembly is offset 0.5 m along Y so the rib's world centre differs from its
            // own part's centre, which the structure-breaking checks rely on.
            Component.Create(doc.MainPart, sub).Placement = Matrix.CreateTranslation(Vector.Create(0, 0.5, 0));
            var rib = Part.Create(doc, "rib");
            DesignBody.Create(rib, "rib", Models.Plate(50, 50, 5));
            Component.Create(sub, rib).Placement = Matrix.CreateTranslation(Vector.Create(0.1, 0, 0));
            // The rib is looked up as seen from the main part, through both components, so its
            // layer, colour and centre are those of that occurrence.
            b["rib"] = doc.MainPart.GetDescendants<IDesignBody>().First(x => x.Name == "rib");
            b["loose"] = DesignBody.Create(doc.MainPart, "loose", Models.Plate(30, 30, 3));
            // The rib and the loose plate get no layer here, so they stay on the document's
            // default layer.
            b["tube"].Layer = Layer.Create(doc, "tube", Color.Red);
            b["plate"].Layer = Layer.Create(doc, "sheet", Color.Gray);
            b["bolt"].Layer = Layer.Create(doc, "divers", Color.Plum);
            // No body is put on this layer, so it is the empty layer the clean-up commands are
            // expected to delete.
            Layer.Create(doc, "vide", Color.Green);
            // Only the tube and the bolt get body colours, so the plate shows its layer's colour,
            // which GetColorName relies on.
            b["tube"].SetColor(null, Color.Orange);
            b["bolt"].SetColor(null, Color.Purple);
            // All seven tags go on the tube part's master with the value "1", so they apply to
            // every occurrence of that part.
            foreach (var tag in new[] { "classification", "Qty", "Longueur", "Angle1", "Angle2", "done", "Occ" })
                CustomPartProperty.Create(b["tube"].Parent.Master, tag, "1");
            CustomPartProperty.Create(b["plate"].Parent.Master, "classification", "sheet");
            // One curve sits in the root part and one in the sub-assembly, giving LayerCurve and
            // CopyEdges two curves before they run.
            DesignCurve.Create(doc.MainPart, CurveSegment.Create(Point.Origin, Point.Create(1, 0, 0)));
            DesignCurve.Create(sub, CurveSegment.Create(Point.Origin, Point.Create(0, 1, 0)));
            return b;
        }

        /// <summary>
        /// Creates the document through Models.NewDocument, which also makes its window the active
        /// one.
        /// </summary>
        static Dictionary<string, IDesignBody> Workshop() { return Workshop(Models.NewDocument()); }

        /// <summary>
        /// Called with no arguments, this sets an empty selection, which several commands treat as
        /// "everything".
        /// </summary>
        static void Select(params IDocObject[] objects) { Window.ActiveWindow.ActiveContext.Selection = objects; }

        /// <summary>
        /// Reads the tags on the master part that holds the body; for the loose plate that is the
        /// main part itself.
        /// </summary>
        static IDictionary<string, CustomPartProperty> Props(IDesignBody body) { return body.Parent.Master.CustomProperties; }


        [Fact]
        public void MoveToLayer0()
        {
            var b = Workshop();
            // A face is selected for the plate to check that a face selection acts on its whole
            // body.
            Select(b["tube"], b["plate"].Faces.First(), b["loose"]);
            AddIn.Run("MoveToLayer0");
            Assert.Equal("Calque0", b["tube"].Layer.Name);
            Assert.Equal("Calque0", b["plate"].Layer.Name);
            Assert.Equal("Calque0", b["loose"].Layer.Name);
            // The unselected bolt must keep its layer.
            Assert.Equal("divers", b["bolt"].Layer.Name);
        }

        [Fact]
        public void MoveAllToLayer0()
        {
            var b = Workshop();
            AddIn.Run("MoveAllToLayer0");
            // Every body moves, including the nested rib, and the classification tag is stripped
            // as well.
            Assert.All(b.Values, x => Assert.Equal("Calque0", x.Layer.Name));
            Assert.False(Props(b["tube"]).ContainsKey("classification"));
            Assert.False(Props(b["plate"]).ContainsKey("classification"));
        }

        [Fact]
        public void MoveToLayerDivers()
        {
            var doc = Models.NewDocument();
            var b = Workshop(doc);
            // Deleting the layer first makes the command create it again, with the colour checked
            // below.
            doc.GetLayer("divers").Delete();
            Select(b["tube"], b["loose"]);
            AddIn.Run("MoveToLayerDivers");
            Assert.Equal("divers", b["tube"].Layer.Name);
            Assert.Equal(Color.FromArgb(255, 175, 143, 175), b["tube"].Layer.GetColor(null));
            Assert.Same(b["tube"].Layer, b["loose"].Layer);
            // The body's own colour is removed so the body shows the layer colour.
            Assert.Null(b["tube"].GetColor(null));
            // Only the classification tag is removed; the other tags, such as Qty, stay.
            Assert.False(Props(b["tube"]).ContainsKey("classification"));
            Assert.Equal("1", Props(b["tube"])["Qty"].Value);
        }

        [Fact]
        public void MoveToLayerSheetMetal()
        {
            var b = Workshop();
            // The bolt is given by a face and the loose plate as a body, to cover both kinds of
            // selection.
            Select(b["bolt"].Faces.First(), b["loose"]);
            AddIn.Run("MoveToLayerSheetMetal");
            Assert.Equal("sheet", b["bolt"].Layer.Name);
            Assert.Same(b["bolt"].Layer, b["loose"].Layer);
            // Unlike the divers and tube moves, this move leaves a body colour on the body.
            Assert.Equal(Color.FromArgb(255, 128, 128, 128), b["bolt"].GetColor(null));
            Assert.Equal("sheet", Props(b["bolt"])["classification"].Value);
            // The loose plate's tag lands on the main part, since that is the part holding it.
            Assert.Equal("sheet", Props(b["loose"])["classification"].Value);
            // The bolt is expected to end up under a component named sheetmetal.
            Assert.Equal("sheetmetal", b["bolt"].GetAncestor<IComponent>().Name);
        }

        [Fact]
        public void MoveToLayerTube()
        {
            var doc = Models.NewDocument();
            var b = Workshop(doc);
            // Deleting the tube layer makes the command recreate it instead of reusing the Red
            // one.
            doc.GetLayer("tube").Delete();
            Select(b["bolt"]);
            AddIn.Run("MoveToLayerTube");
            Assert.Equal("tube", b["bolt"].Layer.Name);
            Assert.Equal(Color.FromArgb(255, 255, 128, 128), b["bolt"].Layer.GetColor(null));
            // The bolt's Purple override is cleared so the recreated layer colour shows.
            Assert.Null(b["bolt"].GetColor(null));
            Assert.Equal("tube", Props(b["bolt"])["classification"].Value);
        }

        [Fact]
        public void MoveToLayerTubeCarre()
        {
            var b = Workshop();
            // Selecting only an edge must still move the body that owns it.
            Select(b["bolt"].Edges.First());
            // The new layer's colour comes from the CB_colorText option.
            AddIn.WithSettings(() => AddIn.Run("MoveToLayerTubeCarre"), "CB_colorText", Color.LightGreen);
            Assert.Equal("tube carre", b["bolt"].Layer.Name);
            Assert.Equal(Color.LightGreen, b["bolt"].Layer.GetColor(null));
            Assert.Equal("tube carre", Props(b["bolt"])["classification"].Value);
        }

        /// <summary>The tube layer is found, or created in the colour the options name, for every colour they offer.</summary>
        [Theory]
        [InlineData(true, "Red")]
        [InlineData(false, "LightGreen")]
        public void MoveToLayerTubeFindsOrCreatesItsLayer(bool exists, string colour)
        {
            var doc = Models.NewDocument();
            var b = Workshop(doc);
            // When the layer exists it keeps its Red colour and the option colour is not applied;
            // when deleted, it is created in the option colour.
            if (!exists) doc.GetLayer("tube").Delete();
            Select(b["bolt"]);
            AddIn.WithSettings(() => AddIn.Run("MoveToLayerTube"), "CB_colorText", Color.FromName(colour));
            Assert.Equal(exists ? Color.Red : Color.LightGreen, b["bolt"].Layer.GetColor(null));
            // Either way exactly one tube layer must remain, so no duplicate is made.
            Assert.Equal(1, doc.Layers.Count(l => l.Name == "tube"));
        }

        [Fact]
        public void RemoveEmptyLayer()
        {
            var doc = Models.NewDocument();
            Workshop(doc);
            AddIn.Run("RemoveEmptyLayer");
            // Only the empty vide layer goes; the others keep their order.
            Assert.Equal(new[] { "Calque0", "tube", "sheet", "divers" }, doc.Layers.Select(l => l.Name));
        }

        [Fact]
        public void DeleteColorLayer()
        {
            var doc = Models.NewDocument();
            // This document has only the tube, so none of the named layers exist before the run.
            var tube = Models.InComponent(doc, "tube", Models.Tube(40, 40, 3, 6, 3, 1000));
            tube.SetColor(null, Color.Orange);
            AddIn.WithSettings(() => AddIn.Run("DeleteColorLayer"), "CB_colorText", Color.IndianRed);
            // The command leaves the layers tube, sheet and divers in this order, creating them as
            // needed.
            Assert.Equal(new[] { "Calque0", "tube", "sheet", "divers" }, doc.Layers.Select(l => l.Name));
            Assert.Equal(Color.IndianRed, doc.GetLayer("tube").GetColor(null));
            // The body's Orange override is replaced by a fixed grey, not removed.
            Assert.Equal(Color.FromArgb(255, 128, 128, 128), tube.GetColor(null));
        }

        [Fact]
        public void DeleteCustomProperties()
        {
            var b = Workshop();
            // Runs through the host's command table under the add-in prefix instead of through
            // AddIn.Run.
            Command.Execute("Tube_v25r1.DeleteCustomProperties");
            Assert.Empty(Props(b["tube"]));
            Assert.Empty(Props(b["plate"]));
        }

        [Fact]
        public void DeleteNameComponent()
        {
            var doc = Models.NewDocument();
            var b = Workshop(doc);
            AddIn.Run("DeleteNameComponent");
            Assert.Empty(Props(b["tube"]));
            // The five components in descendant order (tube, plate, bolt, sub, rib) are renamed
            // Composant1 to Composant5 by their template.
            Assert.Equal(new[] { "Composant1", "Composant2", "Composant3", "Composant4", "Composant5" }, doc.MainPart.GetDescendants<IComponent>().Select(c => c.Template.Name));
        }

        [Fact]
        public void DeleteSuffixComponent()
        {
            var doc = Models.NewDocument();
            Workshop(doc);
            // The list is taken before renaming; its first item is the tube component and its last
            // the rib nested in sub.
            var comps = doc.MainPart.GetDescendants<IComponent>();
            comps.First().Master.Name = "Tube carré_40x40x3-L1000 - qty3";
            comps.Last().Master.Name = "Tube carré_40x40x3 - qty12";
            AddIn.Run("DeleteSuffixComponent");
            // Only the trailing " - qtyN" part is cut; names without it, such as plate, are left
            // as they are.
            Assert.Equal(new[] { "Tube carré_40x40x3-L1000", "plate", "bolt", "sub", "Tube carré_40x40x3" }, comps.Select(c => c.Name));
            // No message may be shown on success.
            Assert.Empty(AddIn.Dialogs);
        }

        /// <summary>The selected bodies lose their colour; with nothing selected, every body does.</summary>
        [Fact]
        public void SuppressColor()
        {
            var b = Workshop();
            Select(b["tube"].Faces.First());
            AddIn.Run("SuppressColor");
            Assert.Null(b["tube"].GetColor(null));
            Assert.Equal(Color.Purple, b["bolt"].GetColor(null));
            // Clears the selection so the second run acts on every body, including the unselected
            // bolt.
            Select();
            AddIn.Run("SuppressColor");
            Assert.Null(b["bolt"].GetColor(null));
        }

        /// <summary>The colour shown is the face's, else the body's, else its layer's.</summary>
        [Fact]
        public void GetColorName()
        {
            var b = Workshop();
            Select(b["tube"].Faces.First());
            AddIn.Run("GetColorName");
            Assert.Contains("Orange", AddIn.Dialogs[0]);
            // The second message holds the colour's ARGB value written as a signed integer.
            Assert.Contains(Color.Orange.ToArgb().ToString(), AddIn.Dialogs[1]);
            b["plate"].Faces.First().SetColor(null, Color.Navy);
            Select(b["plate"].Faces.First());
            AddIn.Run("GetColorName");
            Assert.Contains("Navy", AddIn.Dialogs[0]);
            // The last face has no colour and the plate body has none either, so the sheet layer's
            // Gray is reported.
            Select(b["plate"].Faces.Last());
            AddIn.Run("GetColorName");
            Assert.Contains("Gray", AddIn.Dialogs[0]);
            Select(b["bolt"]);
            AddIn.Run("GetColorName");
            Assert.Contains("Purple", AddIn.Dialogs[0]);
            Select();
            AddIn.Run("GetColorName");
            // With nothing selected, no message is shown.
            Assert.Empty(AddIn.Dialogs);
            Select(Window.ActiveWindow.Document.MainPart.GetDescendants<IDesignCurve>().First());
            AddIn.Run("GetColorName");
            // A selected curve is not a face or body, so no message is shown.
            Assert.Empty(AddIn.Dialogs);
        }

        [Fact]
        public void RandomColor()
        {
            var b = Workshop();
            AddIn.Run("RandomColor");
            Assert.All(b.Values, x => Assert.NotNull(x.GetColor(null)));
            // At least two bodies must differ in colour, since five identical colours would pass
            // the not-null check alone.
            Assert.True(b.Values.Select(x => x.GetColor(null)).Distinct().Count() > 1);
            // The command is expected to leave the selection empty.
            Assert.Empty(Window.ActiveWindow.ActiveContext.Selection);
        }

        [Fact]
        public void LayerCurve()
        {
            var doc = Models.NewDocument();
            Workshop(doc);
            AddIn.Run("LayerCurve");
            // A curve added after the first run checks that a second run reuses the Courbes layer
            // instead of adding another.
            DesignCurve.Create(doc.MainPart, CurveSegment.Create(Point.Origin, Point.Create(0, 0, 1)));
            AddIn.Run("LayerCurve");
            var curves = doc.MainPart.GetDescendants<IDesignCurve>();
            // Two curves come from Workshop and one from this test.
            Assert.Equal(3, curves.Count);
            Assert.All(curves, c => Assert.Equal("Courbes", c.Layer.Name));
            Assert.Equal(Color.Blue, doc.GetLayer("Courbes").GetColor(null));
        }

        [Fact]
        public void CopyEdges()
        {
            var doc = Models.NewDocument();
            var b = Workshop(doc);
            // Lengths are read before the run because the tube body is deleted by it.
            var edges = b["tube"].Edges.Select(e => e.Shape.Length).ToList();
            Select(b["tube"]);
            AddIn.Run("CopyEdges");
            Assert.True(b["tube"].IsDeleted);
            // The first root curve is the one Workshop made, so the copies start after it, in the
            // same order as the tube's edges.
            var copies = doc.MainPart.Curves.Skip(1).Select(c => c.Shape.Length).ToList();
            Assert.Equal(edges, copies);
        }

        static void AssertBrokenUp(Document doc, Dictionary<string, Point> centres)
        {
            // Five top-level components are expected: tube, plate, bolt, the rib lifted out of
            // sub, and the loose plate wrapped in its own component.
            var comps = doc.MainPart.Components;
            Assert.Equal(5, comps.Count);
            // The loose plate must no longer sit directly in the root part.
            Assert.Empty(doc.MainPart.Bodies);
            foreach (var comp in comps)
            {
                var body = comp.Content.Bodies.Single();
                Assert.Empty(comp.Content.Components);
                Assert.Equal(comp.Template.Name, body.Name);
                // Each body's world centre must match its centre before the run to within 1e-9 m,
                // so nothing moves in space.
                Assert.True((centres[body.Name] - body.MassProperties.Center).Magnitude < 1e-9, body.Name);
            }
        }

        static Dictionary<string, Point> Centres(Dictionary<string, IDesignBody> b)
        {
            // Centres are world-space values of each occurrence, taken before the command runs.
            return b.ToDictionary(p => p.Key, p => p.Value.MassProperties.Center);
        }

        [Fact]
        public void BreakStructure()
        {
            var doc = Models.NewDocument();
            var b = Workshop(doc);
            var centres = Centres(b);
            // With checkBoxKeepColorbody set, colours are kept on the separated bodies.
            AddIn.WithSettings(() => AddIn.Run("BreakStructure"), "checkBoxKeepColorbody", true);
            AssertBrokenUp(doc, centres);
            var tube = doc.MainPart.Components.Single(c => c.Name == "tube");
            Assert.Equal(Color.Orange, tube.Content.Bodies.Single().GetColor(null));
            // The plate had only a layer colour, so its Gray is expected to end up on the body.
            Assert.Equal(Color.Gray, doc.MainPart.Components.Single(c => c.Name == "plate").Content.Bodies.Single().GetColor(null));
            Assert.Null(doc.GetLayer("vide"));
        }

        [Fact]
        public void BreakStructureC()
        {
            var doc = Models.NewDocument();
            var b = Workshop(doc);
            var centres = Centres(b);
            AddIn.Run("BreakStructureC");
            AssertBrokenUp(doc, centres);
        }

        [Fact]
        public void BreakStructureAllNoPlacement()
        {
            var doc = Models.NewDocument();
            var b = Workshop(doc);
            // A document-level link property is added to check that the command removes it.
            CustomProperty.Create(doc, "link", "true");
            var centres = Centres(b);
            AddIn.Run("BreakStructureAllNoPlacement");
            AssertBrokenUp(doc, centres);
            // Placements become identity while centres stay put, so the geometry itself is moved
            // into the world position.
            Assert.All(doc.MainPart.Components, c => Assert.True(c.Placement.IsIdentity));
            Assert.Equal("true", doc.CustomProperties["break"].Value);
            Assert.False(doc.CustomProperties.ContainsKey("link"));
        }

        [Fact]
        public void OpenSTEP()
        {
            string folder = Path.Combine(Path.GetTempPath(), "OpenSTEP");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "frame.stp");
            // Only a file header is written; the test checks the document's name and properties,
            // not its geometry.
            File.WriteAllText(file, "ISO-10303-21;");
            Models.NewDocument();
            AddIn.Answer = form =>
            {
                // Picks the editable combo box whose exact type is ComboBox, excluding subclasses,
                // types the path into it and presses Open; returning true signals the form was
                // answered.
                form.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                form.Controls.OfType<Button>().Single(c => c.Text == "Open").PerformClick();
                return true;
            };
            AddIn.Run("OpenSTEP");
            var doc = Window.ActiveWindow.Document;
            // The document takes the file's name without extension.
            Assert.Equal("frame", doc.Name);
            Assert.Equal(file, doc.CustomProperties["path"].Value);
            Assert.Equal(folder, doc.CustomProperties["folder"].Value);
        }

        static Dictionary<string, IDesignBody> Export(string job, string folder)
        {
            // The folder is emptied first so the file list checked afterwards holds only this
            // run's output.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            var b = Workshop();
            // These pairs choose a given folder over the document's own folder, with no subfolder.
            AddIn.WithSettings(() => AddIn.Run(job), "RadioButtonFilePath", false, "RadioButtonSpecificPath", true, "SpecificPath", folder, "SousDossier", false);
            return b;
        }

        /// <summary>Each top-level component's part is written, its bodies first brought to the origin.</summary>
        [Fact]
        public void export_tube_iges_1()
        {
            string folder = Path.Combine(Path.GetTempPath(), "export_iges");
            var b = Export("export_tube_iges_1", folder);
            Assert.StartsWith("IGES export of part tube", File.ReadAllText(Path.Combine(folder, "tube")));
            // One file per top-level component's part, named without extension; the rib inside sub
            // gets no file of its own.
            Assert.Equal(new[] { "bolt", "plate", "sub", "tube" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
            // After export the bolt body's centre sits at the world origin.
            Assert.True((b["bolt"].MassProperties.Center - Point.Origin).Magnitude < 1e-9);
        }

        [Fact]
        public void export_tube_step_1()
        {
            string folder = Path.Combine(Path.GetTempPath(), "export_step");
            Export("export_tube_step_1", folder);
            Assert.StartsWith("STEP export of part tube", File.ReadAllText(Path.Combine(folder, "tube")));
        }

        /// <summary>With the folder of the document chosen, an unsaved document is refused and a saved one exports beside itself.</summary>
        [Fact]
        public void ExportGoesBesideTheSavedDocument()
        {
            // The document is new and unsaved, and no settings are given, so the document-folder
            // option is in force.
            Workshop();
            AddIn.Run("export_tube_step_1");
            // The single message must mention that the document needs to be saved.
            Assert.Contains("saved", AddIn.Dialogs.Single());
            string folder = Path.Combine(Path.GetTempPath(), "export_saved");
            Directory.CreateDirectory(folder);
            // A document opened from a path in the folder counts as saved, so the export is
            // written there.
            Workshop(Document.Open(Path.Combine(folder, "frame.scdoc")));
            AddIn.Run("export_tube_step_1");
            Assert.True(File.Exists(Path.Combine(folder, "tube")));
        }
    }
}
