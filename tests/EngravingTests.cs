/*
 * Exercises the add-in's engraving jobs with xUnit. Each test starts from a fresh document from
 * Models.NewDocument that holds a square tube, a round tube or both, each in a component.
 * SelectFace adds an outer face to the active selection and returns its point and normal in the
 * part master's coordinates, so repeated calls build up a multi-face selection. Jobs are started
 * by name through AddIn.Run, sometimes wrapped by WithDepth or preceded by their options tool.
 * Results are read back from the part master: its Note objects and its bodies named "Texte", whose
 * reach below the clicked face TextDepth gives in millimetres.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Geometry;
using Xunit;

namespace Tube_v25r1.Tests
{
    /// <summary>The engraving jobs on a 40x40x3 tube ("carre") and a round tube ("rond"), each in its own component.</summary>
    public class EngravingTests
    {
        /// <summary>
        /// The component name is the text the jobs engrave, as GravureNoteAll asserts. The round
        /// tube is shifted 0.3 m along X so both tubes can share one document in MixedSelection.
        /// </summary>
        static IDesignBody Tube(Document doc, bool round)
        {
            return round ? Models.InComponent(doc, "rond", Models.RoundTube(48.3, 3.2, 1000), Vector.Create(0.3, 0, 0))
                : Models.InComponent(doc, "carre", Models.Tube(40, 40, 3, 6, 3, 1000));
        }

        /// <summary>Selects the outer side face (planar or cylindrical) at its middle; returns that point and the outward
        /// normal there, in the part's coordinates.</summary>
        static Frame SelectFace(IDesignBody body, bool round, int rank = 0)
        {
            // Keeps only cylindrical faces for a round tube and only the others for a square one,
            // largest area first. Rank 0 is then the outer face, and rank 1 of the round tube its
            // inner face. MixedSelection takes ranks 8 and 9 of the square tube as its two ends. A
            // rank past the last face makes ElementAt throw.
            var face = body.Faces.Where(f => (f.Shape.Geometry is Cylinder) == round).OrderByDescending(f => f.Shape.Area).ElementAt(rank);
            // Evaluating at the centre of the face's UV box gives a point on the face and the face
            // normal there.
            var eval = face.Shape.Geometry.Evaluate(face.Shape.BoxUV.Center);
            // Passing the point records where the face was clicked; MixedSelection relies on each
            // call adding to the selection.
            Window.ActiveWindow.ActiveContext.Select(face, eval.Point);
            // TransformToMaster puts the frame in the same coordinates as the part's bodies, which
            // TextDepth reads with the identity matrix.
            return Frame.Create(face.TransformToMaster * eval.Point, face.TransformToMaster * eval.Normal);
        }


        /// <summary>Runs the job with the options page's depth box ticked or not, and 4 mm typed in it.</summary>
        static void WithDepth(bool setDepth, string job)
        {
            // Control names and values come in pairs. Unticked, the tests expect the job's own
            // default depth: 12.5 mm for GravureNotePlane and 10 mm for GravureNoteRound.
            AddIn.WithSettings(() => AddIn.Run(job), "checkBoxProfondeur", setDepth, "textBoxProfondeur", "4");
        }

        /// <summary>
        /// Notes and text bodies are made in the component's master part, so every check looks
        /// there rather than in the occurrence.
        /// </summary>
        static Part Part(IDesignBody body) { return body.GetAncestor<IComponent>().Template.Master; }

        /// <summary>Puts a curved edge of the body (an end's fillet arc) in the secondary selection.</summary>
        static void SelectArc(IDesignBody body)
        {
            // Assigning SecondarySelection replaces it with the body's first circular edge; the
            // engraving counts in MixedSelection must not include it.
            Window.ActiveWindow.ActiveContext.SecondarySelection = new IDocObject[] { body.Edges.First(e => e.Shape.Geometry is Circle) };
        }

        /// <summary>
        /// Gathers notes at any depth of the part, not only at its top level.
        /// </summary>
        static List<Note> Notes(Part part) { return part.GetDescendants<Note>().ToList(); }

        /// <summary>How deep the "Texte" bodies reach below the selected face, in mm.</summary>
        static double TextDepth(Part part, Frame at)
        {
            // Boxes are taken in the part's own coordinates, which match the frame from
            // SelectFace; the test fails at once if no text body was made.
            var boxes = part.Bodies.Where(b => b.Name == "Texte").Select(b => b.Shape.GetBoundingBox(Matrix.Identity)).ToList();
            Assert.NotEmpty(boxes);
            // A corner's distance below the face is the dot product of (face point − corner) with
            // the outward normal, positive inward. The deepest corner wins, and metres become
            // millimetres. Example: a normal of +Z at z = 0 and a box corner at z = −0.0125 give
            // 0.0125, so 12.5 mm.
            return boxes.SelectMany(b => new[] { b.MinCorner, b.MaxCorner }).Max(c => Vector.Dot(at.Origin - c, at.DirZ.UnitVector)) * 1000;
        }

        /// <summary>
        /// Drives the options tool as a user would: fill its four controls, click the face, then
        /// press Validate.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CreateGravureOptions(bool round)
        {
            var doc = Models.NewDocument();
            var body = Tube(doc, round);
            AddIn.Run("CreateGravureOptions");
            var tool = Window.ActiveWindow.ActiveTool;
            // Skip(1) drops the first option command, so only the tool's own four controls are
            // checked, in this order.
            Assert.Equal(new[] { "Tube_v25r1.GravureTextBox", "Tube_v25r1.PoliceValue", "Tube_v25r1.Font", "Tube_v25r1.ProfondeurDecoupeTextBox" },
                tool.OptionCommands.Select(c => c.Name).Skip(1));
            Command.GetCommand("Tube_v25r1.GravureTextBox").Text = "A12";
            var size = Command.GetCommand("Tube_v25r1.PoliceValue");
            // Index 4 of the size list must give a 0.005 m font height, and index 0 of the font
            // list the font Gunplay, per the assertions below.
            size.ControlState = ComboBoxState.CreateFixed(((ComboBoxState)size.ControlState).Items, 4);
            var font = Command.GetCommand("Tube_v25r1.Font");
            font.ControlState = ComboBoxState.CreateFixed(((ComboBoxState)font.ControlState).Items, 0);
            Command.GetCommand("Tube_v25r1.ProfondeurDecoupeTextBox").Text = "2";
            var at = SelectFace(body, round);
            // Validate is looked up among the tool guide's buttons and executed inside
            // AddIn.WithDialogs.
            AddIn.WithDialogs(() => tool.ToolGuideLayout.Buttons.Single(c => c.Name == "Tube_v25r1.CreateGravureOptionsValidate").Execute());
            var note = Notes(Part(body)).Single();
            Assert.Equal("A12", note.Text);
            Assert.Equal("Gunplay", note.FontName);
            Assert.Equal(0.005, note.FontHeight, 9);
            // The typed depth "2" comes back as 2 mm below the clicked face.
            Assert.Equal(2, TextDepth(Part(body), at), 6);
            // Commands are fetched by name, so their text outlives the test; clearing it keeps
            // "A12" out of later runs of the tool.
            Command.GetCommand("Tube_v25r1.GravureTextBox").Text = "";
        }

        /// <summary>The round tube's two cylindrical faces, then a side and both ends of the square tube, a curved edge as
        /// secondary selection: each face of the job's kind is engraved once, the others are left.</summary>
        [Theory]
        [InlineData("CreateGravureOptionsValidate", 3, 2)]
        [InlineData("GravureNoteAll", 3, 2)]
        [InlineData("GravureNotePlane", 3, 0)]
        [InlineData("GravureNoteRound", 0, 2)]
        [InlineData("GravureNotePlaneOptions", 3, 0)]
        public void MixedSelection(string job, int squareNotes, int roundNotes)
        {
            // Each row gives the job and the expected note counts: 3 on the square tube (one side
            // and two ends) and 2 on the round tube (outer and inner face), or zero where the job
            // ignores that kind of face.
            var doc = Models.NewDocument();
            var square = Tube(doc, false);
            var round = Tube(doc, true);
            // The Validate job needs its tool active, so the tool is started before anything is
            // selected.
            if (job == "CreateGravureOptionsValidate") AddIn.Run("CreateGravureOptions");
            SelectFace(round, true);
            SelectFace(round, true, 1);
            foreach (int rank in new[] { 0, 8, 9 }) SelectFace(square, false, rank);
            SelectArc(square);
            AddIn.Run(job);
            Assert.Equal(squareNotes, Notes(Part(square)).Count);
            // On the square tube, each note must come with exactly one "Texte" body.
            Assert.Equal(squareNotes, Part(square).Bodies.Count(b => b.Name == "Texte"));
            Assert.Equal(roundNotes, Notes(Part(round)).Count);
        }

        /// <summary>
        /// AddIn.Asked reports which of the two named jobs CreateGravure called; exactly one must
        /// be called, and it must match the clicked face's kind.
        /// </summary>
        [Theory]
        [InlineData(false, "GravureNotePlane")]
        [InlineData(true, "GravureNoteRound")]
        public void CreateGravure(bool round, string expected)
        {
            var doc = Models.NewDocument();
            SelectFace(Tube(doc, round), round);
            Assert.Equal(new[] { expected }, AddIn.Asked(() => AddIn.Run("CreateGravure"), "GravureNotePlane", "GravureNoteRound"));
            // The job leaves the selection empty.
            Assert.Empty(Window.ActiveWindow.ActiveContext.Selection);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CreateGravureTransformToMaster(bool round)
        {
            var doc = Models.NewDocument();
            var body = Tube(doc, round);
            // The occurrence's master body is kept so the test can check it was deleted, that is,
            // replaced rather than edited.
            var master = body.Master;
            var at = SelectFace(body, round);
            AddIn.Run("CreateGravureTransformToMaster");
            Assert.True(master.IsDeleted);
            // The replacement is the part's only body and takes the component's name.
            Assert.Equal(round ? "rond" : "carre", Part(body).Bodies.Single().Name);
            // The note goes into the main part rather than the component's part, and carries the
            // component name.
            Assert.Equal(round ? "rond" : "carre", Notes(doc.MainPart).Single().Text);
            // Exactly one datum plane is made, and it faces the same way as the clicked face.
            var plane = doc.MainPart.GetDescendants<DatumPlane>().Single().Shape.Geometry.Frame;
            Assert.True(plane.DirZ.IsParallel(at.DirZ));
        }

        /// <summary>An edge, a face in a component and a face of a body in the main part are selected, a curved edge as
        /// secondary selection: both faces are engraved, each body replaced by one copy in its own part.</summary>
        [Fact]
        public void CreateGravureTransformToMasterSelection()
        {
            var doc = Models.NewDocument();
            var body = Tube(doc, false);
            // This body is created straight in the main part, with no component.
            var loose = DesignBody.Create(doc.MainPart, "loose", Models.Tube(40, 40, 3, 6, 3, 1000));
            // An edge enters the selection first; only the two faces are expected to get a note.
            Window.ActiveWindow.ActiveContext.Select(body.Edges.First(), null);
            SelectFace(body, false);
            SelectFace(loose, false);
            SelectArc(body);
            AddIn.Run("CreateGravureTransformToMaster");
            // The loose body's note carries the main part's name, because it has no component of
            // its own.
            Assert.Equal(new[] { "carre", doc.MainPart.Name }, Notes(doc.MainPart).Select(n => n.Text).OrderBy(t => t));
            Assert.Equal("carre", Part(body).Bodies.Single().Name);
            // The loose body keeps its own name and stays the main part's only body.
            Assert.Equal("loose", doc.MainPart.Bodies.Single().Name);
        }

        [Fact]
        public void CreateGravureTransformToMasterNoSelection()
        {
            var doc = Models.NewDocument();
            var round = Tube(doc, true);
            var square = Tube(doc, false);
            // With nothing selected, the job finds both tubes itself: one note and one datum plane
            // each, all in the main part.
            AddIn.Run("CreateGravureTransformToMasterNoSelection");
            Assert.Equal(new[] { "carre", "rond" }, Notes(doc.MainPart).Select(n => n.Text).OrderBy(t => t));
            Assert.Equal(2, doc.MainPart.GetDescendants<DatumPlane>().Count);
            Assert.Equal("rond", Part(round).Bodies.Single().Name);
            Assert.Equal("carre", Part(square).Bodies.Single().Name);
        }

        /// <summary>Nothing selected, a body in the main part and a part placed twice: each body engraved once; then a face
        /// of the main part's body selected with a curved edge as secondary selection.</summary>
        [Fact]
        public void CreateGravureTransformToMasterNoSelectionLooseAndShared()
        {
            var doc = Models.NewDocument();
            var square = Tube(doc, false);
            // A second component of the same part makes that part placed twice.
            Component.Create(doc.MainPart, Part(square));
            DesignBody.Create(doc.MainPart, "loose", Models.Tube(40, 40, 3, 6, 3, 1000));
            AddIn.Run("CreateGravureTransformToMasterNoSelection");
            // Distinct restricts the check to which texts occur, not how many notes carry each
            // one.
            Assert.Equal(new[] { "carre", doc.MainPart.Name }, Notes(doc.MainPart).Select(n => n.Text).Distinct().OrderBy(t => t));
            Assert.Equal("carre", Part(square).Bodies.Single().Name);
            var loose = doc.MainPart.Bodies.Single();
            SelectFace(loose, false);
            SelectArc(loose);
            // A second run, now with the loose body's face selected and an arc as secondary
            // selection, must leave that body under its own name.
            AddIn.Run("CreateGravureTransformToMasterNoSelection");
            Assert.Equal("loose", doc.MainPart.Bodies.Single().Name);
        }

        /// <summary>
        /// Default depths differ by tube: 12.5 mm for the square tube and 10 mm for the round one.
        /// The font height is 0.01 m, and no datum plane is left in the part.
        /// </summary>
        [Theory]
        [InlineData(false, 12.5)]
        [InlineData(true, 10)]
        public void GravureNoteAll(bool round, double depth)
        {
            var doc = Models.NewDocument();
            var body = Tube(doc, round);
            var at = SelectFace(body, round);
            AddIn.Run("GravureNoteAll");
            var note = Notes(Part(body)).Single();
            Assert.Equal(round ? "rond" : "carre", note.Text);
            Assert.Equal(0.01, note.FontHeight, 9);
            Assert.Equal(depth, TextDepth(Part(body), at), 6);
            Assert.Empty(Part(body).GetDescendants<DatumPlane>());
        }

        /// <summary>
        /// Unticked, the 12.5 mm default applies; ticked, the 4 mm typed by WithDepth applies.
        /// </summary>
        [Theory]
        [InlineData(false, 12.5)]
        [InlineData(true, 4)]
        public void GravureNotePlane(bool setDepth, double depth)
        {
            var doc = Models.NewDocument();
            var body = Tube(doc, false);
            var at = SelectFace(body, false);
            WithDepth(setDepth, "GravureNotePlane");
            Assert.Equal("carre", Notes(Part(body)).Single().Text);
            Assert.Equal(depth, TextDepth(Part(body), at), 6);
        }

        /// <summary>
        /// Unticked, the round tube's 10 mm default applies; ticked, the typed 4 mm applies.
        /// </summary>
        [Theory]
        [InlineData(false, 10)]
        [InlineData(true, 4)]
        public void GravureNoteRound(bool setDepth, double depth)
        {
            var doc = Models.NewDocument();
            var body = Tube(doc, true);
            var at = SelectFace(body, true);
            WithDepth(setDepth, "GravureNoteRound");
            Assert.Equal("rond", Notes(Part(body)).Single().Text);
            Assert.Equal(depth, TextDepth(Part(body), at), 6);
        }

        /// <summary>
        /// The options variant anchors the note at its bottom centre and keeps the 12.5 mm default
        /// depth.
        /// </summary>
        [Fact]
        public void GravureNotePlaneOptions()
        {
            var doc = Models.NewDocument();
            var body = Tube(doc, false);
            var at = SelectFace(body, false);
            AddIn.Run("GravureNotePlaneOptions");
            var note = Notes(Part(body)).Single();
            Assert.Equal("carre", note.Text);
            Assert.Equal(LocationPoint.BotCenter, note.Anchor);
            Assert.Equal(12.5, TextDepth(Part(body), at), 6);
        }
    }
}
