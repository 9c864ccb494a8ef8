/*
 * Builds small tube assemblies whose parts already carry the custom properties that classification
 * and counting would set. It then runs the table, report, Excel and bar-nesting jobs and checks
 * what they write. Tables are read as string cell arrays and report results as part properties.
 * Workbook output is read as the lines a job writes to Console.Out, captured by Excel and filtered
 * by column with Rows. NoWindow clears Window.ActiveWindow by reflection so each job can be shown
 * to do nothing without a window, then restores it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using Xunit;

namespace Tube_v25r1.Tests
{
    /// <summary>The tables, report, Excel and bar nesting jobs on an assembly of tubes already tagged by the other jobs.</summary>
    public class TablesTests
    {
        /// <summary>A tube named after its profile and length, in its own component on its tube layer, tagged as classify
        /// and the quantities jobs do.</summary>
        static IDesignBody Tagged(Document doc, Body body, string description, int length, double x, int? qty, bool occ = false)
        {
            // The component name is the description, " L" and the length, plus " occ" for an
            // occurrence; T40 at 1000 gives "Tube carré_40x40x3 L1000".
            var b = Models.InComponent(doc, description + " L" + length + (occ ? " occ" : ""), body, Vector.Create(x, 0, 0));
            string layer = description.StartsWith("Tube rond") ? "tube rond" : "tube carre";
            // Round tubes go on layer tube rond and the others on tube carre. GetLayer is tried
            // first so all tubes of a kind share one layer.
            b.Layer = doc.GetLayer(layer) ?? Layer.Create(doc, layer, Color.Gray);
            // ProfilName is the text before the first underscore, so "Tube carré_40x40x3" gives
            // "Tube carré".
            var props = new Dictionary<string, object> { { "classification", "tube" }, { "ProfilName", description.Split('_')[0] },
                { "ProfilDescription", description }, { "Longueur", length.ToString() }, { "Angle1", "90" }, { "Angle2", "45" } };
            // Qty and Occ are set only when asked for, so tests can build parts with no Qty or
            // parts marked as occurrences.
            if (qty.HasValue) props["Qty"] = qty.Value;
            if (occ) props["Occ"] = "True";
            foreach (var p in props) CustomPartProperty.Create(b.GetAncestor<IComponent>().Template, p.Key, p.Value);
            return b;
        }

        const string T40 = "Tube carré_40x40x3", T50 = "Tube carré_50x50x3", R48 = "Tube rond_48.3x3.2";

        /// <summary>Two identical 40x40x3 tubes of 1000 (Qty 2 and an occurrence), one of 1500, a 50x50x3 of 2000, a round
        /// tube of 1200 and a plate.</summary>
        internal static Dictionary<string, IDesignBody> Assembly(Document doc)
        {
            var b = new Dictionary<string, IDesignBody>();
            b["a"] = Tagged(doc, Models.Tube(40, 40, 3, 6, 3, 1000), T40, 1000, 0, 2);
            b["a2"] = Tagged(doc, Models.Tube(40, 40, 3, 6, 3, 1000), T40, 1000, 0.2, null, true);
            b["b"] = Tagged(doc, Models.Tube(40, 40, 3, 6, 3, 1500), T40, 1500, 0.4, 1);
            b["c"] = Tagged(doc, Models.Tube(50, 50, 3, 6, 3, 2000), T50, 2000, 0.6, 1);
            b["r"] = Tagged(doc, Models.RoundTube(48.3, 3.2, 1200), R48, 1200, 0.8, 1);
            b["p"] = Models.InComponent(doc, "Tôle", Models.Plate(200, 100, 10), Vector.Create(1.0, 0, 0));
            CustomPartProperty.Create(b["p"].GetAncestor<IComponent>().Template, "classification", "sheet");
            CustomPartProperty.Create(b["p"].GetAncestor<IComponent>().Template, "Qty", 1);
            // Selects the plate's large planar face: 200 × 100 mm is 0.02 m², above the 0.01
            // limit, while its sides are 0.002 m² or less.
            Window.ActiveWindow.ActiveContext.SingleSelection = b["p"].Faces.First(f => f.Shape.Geometry is Plane && f.Shape.Area > 0.01);
            return b;
        }

        static string Prop(IDesignBody body, string name) { return IdentificationTests.Prop(body, name); }

        /// <summary>Runs a job and returns what it wrote into the visible workbook.</summary>
        static List<string> Excel(string job) { return Excel(() => AddIn.Run(job)); }

        static List<string> Excel(Action run)
        {
            // Console output is redirected to a StringWriter during the run and restored in
            // finally even if the job throws.
            var output = new StringWriter();
            var stdout = Console.Out;
            Console.SetOut(output);
            try { run(); }
            finally { Console.SetOut(stdout); }
            // Splitting on both CR and LF with empty entries dropped keeps CRLF output free of
            // blank lines.
            return output.ToString().Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>The values written in a column below the header row 6.</summary>
        static string[] Rows(List<string> lines, string column)
        {
            // Lines have the form "Sheet1!C7 = value". The trailing space in the row-6 prefix
            // excludes only the header cell, and the value is everything after " = ".
            return lines.Where(l => l.StartsWith("Sheet1!" + column) && !l.StartsWith("Sheet1!" + column + "6 ")).Select(l => l.Substring(l.IndexOf(" = ") + 3)).ToArray();
        }

        static string[,] Table(Document doc) { return doc.MainPart.GetDescendants<Table>().Single().Cells; }

        /// <summary>Runs a job with no document window open.</summary>
        static void NoWindow(string job)
        {
            // ActiveWindow is a static property set by reflection. The previous window is restored
            // in finally so later tests keep it.
            var active = typeof(Window).GetProperty("ActiveWindow");
            var window = Window.ActiveWindow;
            active.SetValue(null, null);
            try { AddIn.Run(job); }
            finally { active.SetValue(null, window); }
        }

        static string[] Row(string[,] cells, string name)
        {
            // Finds the row whose first cell is the name; Single fails on a missing or repeated
            // name.
            int i = Enumerable.Range(0, cells.GetLength(0)).Single(r => cells[r, 0] == name);
            return Enumerable.Range(0, cells.GetLength(1)).Select(c => cells[i, c]).ToArray();
        }

        /// <summary>Twice on an annotation plane at the selected face, then twice on a drawing sheet: one table each.</summary>
        [Fact]
        public void CreateTableAllComp()
        {
            var doc = Models.NewDocument();
            Assembly(doc);
            DatumPlane.Create(doc.MainPart, "Plan utilisateur", Plane.PlaneXY);
            AddIn.Run("CreateTableAllComp");
            // The second run must leave a single table and reuse the Annotation Plane created by
            // the first.
            AddIn.Run("CreateTableAllComp");
            var cells = Table(doc);
            // The table has six rows, the header plus five lines, and seven columns on a plane.
            // Tôle shows ? and - in place of tube values.
            Assert.Equal(new[] { 6, 7 }, new[] { cells.GetLength(0), cells.GetLength(1) });
            Assert.Equal(new[] { T40 + " L1000", T40, "2", "1000", "90", "45", "-" }, Row(cells, T40 + " L1000"));
            Assert.Equal(new[] { "Tôle", "?", "1", "?", "-", "-", "-" }, Row(cells, "Tôle"));
            Assert.Equal(new[] { "Plan utilisateur", "Annotation Plane" }, doc.MainPart.DatumPlanes.Select(d => d.Name));
            // The table belongs to the newly created plane, the last datum plane.
            Assert.Equal(doc.MainPart.DatumPlanes.Last(), doc.MainPart.GetDescendants<Table>().Single().Parent);
            var sheet = DrawingSheet.Create(doc, "Sheet1");
            Window.ActiveWindow.Scene = sheet;
            AddIn.Run("CreateTableAllComp");
            AddIn.Run("CreateTableAllComp");
            cells = sheet.Tables.Single().Cells;
            // On a drawing sheet the table has five columns: the profile column and the last
            // column seen on the plane are not there.
            Assert.Equal(new[] { 6, 5 }, new[] { cells.GetLength(0), cells.GetLength(1) });
            Assert.Equal(new[] { T50 + " L2000", "1", "2000", "90", "45" }, Row(cells, T50 + " L2000"));
        }

        [Fact]
        public void CreateTableOnlyTube()
        {
            var doc = Models.NewDocument();
            Assembly(doc);
            DatumPlane.Create(doc.MainPart, "Plan utilisateur", Plane.PlaneXY);
            AddIn.Run("CreateTableOnlyTube");
            AddIn.Run("CreateTableOnlyTube");
            var cells = Table(doc);
            // Five rows: the header and the four tube lines, without the plate or the a2
            // occurrence.
            Assert.Equal(5, cells.GetLength(0));
            Assert.Equal(new[] { "Plan utilisateur", "Annotation Plane" }, doc.MainPart.DatumPlanes.Select(d => d.Name));
            Assert.Equal(new[] { R48 + " L1200", R48, "1", "1200", "90", "45", "-" }, Row(cells, R48 + " L1200"));
            var sheet = DrawingSheet.Create(doc, "Sheet1");
            Window.ActiveWindow.Scene = sheet;
            AddIn.Run("CreateTableOnlyTube");
            Assert.Equal(5, sheet.Tables.Single().Cells.GetLength(0));
        }

        /// <summary>Behind the licence the dispatched command stays disabled; its update shows which one was asked for.</summary>
        [Theory]
        [InlineData(false, "CreateTableAllComp")]
        [InlineData(true, "CreateTableOnlyTube")]
        public void CreateTable(bool onlyTube, string dispatched)
        {
            Models.NewDocument();
            // The job runs with checkBoxAddOnlyTube set to onlyTube, and Asked reports which of
            // the two table jobs CreateTable turned to.
            var asked = AddIn.Asked(() => AddIn.WithSettings(() => AddIn.Run("CreateTable"), "checkBoxAddOnlyTube", onlyTube), "CreateTableAllComp", "CreateTableOnlyTube");
            Assert.Equal(new[] { dispatched }, asked);
        }

        [Fact]
        public void CreateTableQtyStructure()
        {
            var doc = Models.NewDocument();
            var b = Assembly(doc);
            // a's part gets a second component, yet a's line still shows 2, the part's Qty.
            Component.Create(doc.MainPart, b["a"].GetAncestor<IComponent>().Template);
            AddIn.Run("CreateTableQtyStructure");
            var cells = Table(doc);
            Assert.Equal(7, cells.GetLength(0));
            Assert.Equal(new[] { T40 + " L1000", "2", "1000", "90", "45" }, Row(cells, T40 + " L1000"));
            Assert.Equal(new[] { T40 + " L1000 occ", "1", "1000", "90", "45" }, Row(cells, T40 + " L1000 occ"));
            var sheet = DrawingSheet.Create(doc, "Sheet1");
            Window.ActiveWindow.Scene = sheet;
            AddIn.Run("CreateTableQtyStructure");
            Assert.Equal(new[] { T40 + " L1000", "2", "1000", "90", "45" }, Row(sheet.Tables.Single().Cells, T40 + " L1000"));
        }

        /// <summary>Per profile description: occurrences (Occ) not counted again, a part shared by two components (Qty 2)
        /// counted once, a part with no Qty as one piece, a component with no classification skipped, a tube with no
        /// description or length left out (not counted with the previous tube's); no window: nothing done.</summary>
        [Fact]
        public void RapportTube()
        {
            var doc = Models.NewDocument();
            var b = Assembly(doc);
            var c = b["c"].GetAncestor<IComponent>().Template;
            // c gets Qty 2 and a second component. Its TotalLength is 2 × 2000 = 4000, counted
            // once for the part and not again for the extra component.
            c.CustomProperties["Qty"].Value = 2;
            Component.Create(doc.MainPart, c);
            // Without Qty, r counts as one piece, giving 1200.
            b["r"].GetAncestor<IComponent>().Template.CustomProperties["Qty"].Delete();
            // A plate with no classification, which the report skips.
            Models.InComponent(doc, "Sous-ensemble", Models.Plate(200, 100, 10), Vector.Create(1.2, 0, 0));
            Tagged(doc, Models.Tube(50, 50, 3, 6, 3, 700), T50, 700, 1.4, 1).GetAncestor<IComponent>().Template.CustomProperties["ProfilDescription"].Delete();
            Tagged(doc, Models.Tube(40, 40, 3, 6, 3, 700), T40, 700, 1.6, 1).GetAncestor<IComponent>().Template.CustomProperties["Longueur"].Delete();
            NoWindow("RapportTube");
            Assert.Null(Prop(b["a"], "TotalLength"));
            AddIn.Run("RapportTube");
            // For T40, a at Qty 2 × 1000 plus b at 1500 gives 3500. a2 is an occurrence, and the
            // 700 tube without Longueur adds nothing. That is one bar by default but two with 3000
            // bars.
            Assert.Equal("3500", Prop(b["a"], "TotalLength"));
            Assert.Equal("1", Prop(b["a"], "NbBarre"));
            Assert.Equal("4000", Prop(b["c"], "TotalLength"));
            Assert.Equal("1200", Prop(b["r"], "TotalLength"));
            Assert.Null(Prop(b["a2"], "TotalLength"));
            AddIn.WithSettings(() => AddIn.Run("RapportTube"), "textBoxLengthTube", "3000");
            Assert.Equal("2", Prop(b["a"], "NbBarre"));
        }

        /// <summary>Both end cuts: outer perimeter of the section twice, in mm, on the tubes the identification tagged, then
        /// on a tube body of the main part (on its part); no window: nothing done.</summary>
        [Fact]
        public void PerimeterTube()
        {
            var doc = Models.NewDocument();
            var b = IdentificationTests.Assembly(doc);
            AddIn.Run("ClassifyScript");
            NoWindow("PerimeterTube");
            Assert.Null(Prop(b["square"], "perimeter decoupe"));
            AddIn.Run("PerimeterTube");
            Assert.Equal("299.4", Prop(b["square"], "perimeter decoupe"));
            Assert.Equal("459.4", Prop(b["rect"], "perimeter decoupe"));
            Assert.Equal("303.5", Prop(b["round"], "perimeter decoupe"));
            Assert.Null(Prop(b["plate"], "perimeter decoupe"));
            // A loose tube body in the main part, on the tube carre layer, gets its perimeter
            // stored on the main part itself.
            DesignBody.Create(doc.MainPart, "Tube", Models.Tube(40, 40, 3, 6, 3, 1000)).Layer = doc.GetLayer("tube carre");
            AddIn.Run("PerimeterTube");
            Assert.Equal("299.4", doc.MainPart.CustomProperties["perimeter decoupe"].Value.ToString());
        }

        [Theory]
        [InlineData("ExportExcelOnlyTube")]
        [InlineData("ExportExcelSimple")]
        public void ExportExcelOnlyTube(string job)
        {
            Assembly(Models.NewDocument());
            // Without a window, nothing is written at all.
            Assert.Empty(Excel(() => NoWindow(job)));
            var lines = Excel(job);
            Assert.Contains("Sheet1!B6 = Rep", lines);
            // Column C lists each tube line once, leaving out a2 and the plate, and column E gives
            // their quantities.
            Assert.Equal(new[] { T40 + " L1000", T40 + " L1500", T50 + " L2000", R48 + " L1200" }, Rows(lines, "C"));
            Assert.Equal(new[] { "2", "1", "1", "1" }, Rows(lines, "E"));
        }

        [Fact]
        public void ExportExcelPerimeter()
        {
            Assembly(Models.NewDocument());
            AddIn.Run("PerimeterTube");
            Assert.Empty(Excel(() => NoWindow("ExportExcelPerimeter")));
            var lines = Excel("ExportExcelPerimeter");
            Assert.Contains("Sheet1!G6 = Périmetre", lines);
            Assert.Equal(new[] { "Tôle", T40 + " L1000", T40 + " L1500", T50 + " L2000", R48 + " L1200" }, Rows(lines, "C"));
            // The plate comes first with ? as its perimeter. For R48, both ends give 2 × π × 48.3
            // ≈ 303.5 mm.
            Assert.Equal(new[] { "?", "299.4", "299.4", "379.4", "303.5" }, Rows(lines, "G"));
        }

        static void Pieces(Document doc, string description, params int[] lengths)
        {
            foreach (int l in lengths) Tagged(doc, Models.Tube(40, 40, 3, 6, 3, l), description, l, 0, 1);
        }

        /// <summary>Two pieces of 2987.5: with the saw cut (3) they don't fit together in 5980.</summary>
        static void HalfMillimetre(Document doc, string description)
        {
            for (int i = 0; i < 2; i++)
                Tagged(doc, Models.Tube(40, 40, 3, 6, 3, 2987.5), description, 2987, 0, 1).GetAncestor<IComponent>().Template.CustomProperties["Longueur"].Value = "2987.5";
        }

        [Fact]
        public void MiseEnBarre()
        {
            Pieces(Models.NewDocument(), T40, 2500, 2500, 1800, 1200, 900);
            AddIn.Run("MiseEnBarre");
            Assert.Equal(2, AddIn.Dialogs.Count);
            // 2500 + 2500 + 900 plus three saw cuts of 3 is 5909, within the 5980 bar. Adding 1800
            // would exceed it, so 1800 and 1200 go to bar 2.
            Assert.Contains("barre 1: 2500, 2500, 900", AddIn.Dialogs[0]);
            Assert.Contains("barre 2: 1800, 1200", AddIn.Dialogs[1]);
            // 2 × 2987.5 + 2 × 3 = 5981, one over 5980, so two bars.
            HalfMillimetre(Models.NewDocument(), T40);
            AddIn.Run("MiseEnBarre");
            Assert.Equal(2, AddIn.Dialogs.Count);
            Assert.Contains("barre 2: 2987.5", AddIn.Dialogs[1]);
        }

        /// <summary>Bars per profile description; a tube with no length or no description is left out, as MiseEnBarre
        /// does (not nested with the previous tube's values).</summary>
        [Fact]
        public void MiseEnBarreProfil()
        {
            var doc = Models.NewDocument();
            Pieces(doc, T40, 700);
            // The 700 piece loses Longueur while it is still the only component, which is what
            // Single relies on.
            doc.MainPart.GetDescendants<IComponent>().Single().Template.CustomProperties["Longueur"].Delete();
            Pieces(doc, T40, 2500, 2500, 1800, 1200, 900);
            Pieces(doc, T50, 2990, 2985);
            HalfMillimetre(doc, R48);
            Tagged(doc, Models.Tube(50, 50, 3, 6, 3, 500), T50, 500, 0, 1).GetAncestor<IComponent>().Template.CustomProperties["ProfilDescription"].Delete();
            var lines = Excel("MiseEnBarreProfil");
            Assert.Contains("Sheet1!C6 = Barre", lines);
            // T50's 2990 and 2985 with cuts make 5981, so each takes its own bar, as do the two
            // 2987.5 round pieces. The 700 and 500 pieces are absent.
            Assert.Equal(new[] { T40, T40, T50, T50, R48, R48 }, Rows(lines, "D"));
            Assert.Equal(new[] { "2500, 2500, 900", "1800, 1200", "2990", "2985", "2987.5", "2987.5" }, Rows(lines, "E"));
        }

        /// <summary>Bars of 6000 less 10 at each end (textBoxCutStartTube), each piece with its saw cut (textBoxCutTube).</summary>
        [Theory]
        [InlineData(new[] { 2985, 2989 }, "3", 1)]
        [InlineData(new[] { 2990, 2990 }, "3", 2)]
        [InlineData(new[] { 1190, 1190, 1190, 1190, 1190 }, "10", 2)]
        public void MiseEnBarreNesting(int[] lengths, string cut, int bars)
        {
            // The usable bar is 6000 − 2 × 10 = 5980. 2985 + 2989 + 2 × 3 fills it exactly, while
            // 2990 + 2990 + 6 = 5986 needs two bars. Five 1190 pieces with a cut of 10 take 1200
            // each, so only four fit in one bar.
            Pieces(Models.NewDocument(), T40, lengths);
            AddIn.WithSettings(() => AddIn.Run("MiseEnBarre"), "textBoxCutTube", cut);
            Assert.Equal(bars, AddIn.Dialogs.Count);
        }
    }
}
