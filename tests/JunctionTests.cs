using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Geometry;
using Xunit;
using Body = SpaceClaim.Api.V22.Modeler.Body;

namespace Tube_v25r1.Tests
{
    /// <summary>The junction jobs on a main round tube 60x3 along X and a branch tube 30 mm along Z whose end lies inside it.</summary>
    public class JunctionTests
    {
        /// <summary>The body in its own part placed by a component, or (loose) moved there in the main part.</summary>
        static IDesignBody Placed(Document doc, string name, Body body, Matrix placement, bool loose = false)
        {
            if (loose) { body.Transform(placement); return DesignBody.Create(doc.MainPart, name, body); }
            var occurrence = Models.InComponent(doc, name, body);
            ((Component)occurrence.GetAncestor<IComponent>()).Placement = placement;
            return occurrence;
        }

        static Matrix TurnY(double angle) { return Matrix.CreateRotation(Line.Create(Point.Origin, Direction.DirY), angle); }

        /// <summary>Branch (wall mm thick, lower end at z = zEnd, tilted about Y by tilt degrees) and main tube (x -200..200 mm).</summary>
        static IDesignBody[] Tubes(double wall = 2, double zEnd = 0.02, double tilt = 0, bool loose = false)
        {
            var doc = Models.NewDocument();
            var branch = Placed(doc, "branch", Models.RoundTube(30, wall, 200), Matrix.CreateTranslation(Vector.Create(0, 0, zEnd)) * TurnY(tilt * Math.PI / 180), loose);
            var main = Placed(doc, "main", Models.RoundTube(60, 3, 400), Matrix.CreateTranslation(Vector.Create(-0.2, 0, 0)) * TurnY(Math.PI / 2), loose);
            return new[] { branch, main };
        }

        /// <summary>Clicks the branch tube's outer face z above its lower end, then the main tube's outer face.</summary>
        static void SelectFaces(IDesignBody[] tubes, double z = 0.005)
        {
            var context = Window.ActiveWindow.ActiveContext;
            context.Select(tubes[0].Faces.First(), tubes[0].TransformToMaster.Inverse * Point.Create(0.015, 0, z));
            context.Select(tubes[1].Faces.First(), Point.Create(0.03, 0, 0.2));
        }

        /// <summary>The bodies of that name in the body's part, seen in world coordinates.</summary>
        static List<IDesignBody> Named(IDesignBody body, string name)
        {
            return body.GetAncestor<IComponent>().Content.Bodies.Where(b => b.Name == name).ToList();
        }

        /// <summary>The world box of the document's one body of that name.</summary>
        static string Box(Document doc, string name)
        {
            return Box(doc.MainPart.GetDescendants<IDesignBody>().Single(b => b.Name == name));
        }

        /// <summary>The world box in mm, to 0.1 mm: "minX minY minZ / maxX maxY maxZ".</summary>
        static string Box(IDesignBody body)
        {
            var box = body.Shape.GetBoundingBox(Matrix.Identity);
            Func<Point, string> mm = p => string.Join(" ", new[] { p.X, p.Y, p.Z }.Select(v => (Math.Round(v * 1000, 1) + 0.0).ToString(CultureInfo.InvariantCulture)));
            return mm(box.MinCorner) + " / " + mm(box.MaxCorner);
        }

        /// <summary>A tab: the sector of the branch wall under length mm of its outer circle (R 15 mm), 2 R long.</summary>
        static double TabVolume(double wall, double length)
        {
            double r = 0.015, inner = r - wall / 1000;
            return 0.5 * length / 15 * (r * r - inner * inner) * 2 * r;
        }

        /// <summary>Starts the tool, checks the controls of its options panel and sets its length spin box as the user would.</summary>
        static Tool Options(string job, double length, string controls = null)
        {
            AddIn.Run(job);
            var tool = Window.ActiveWindow.ActiveTool;
            if (controls != null) Assert.Equal(controls, string.Join(" ", tool.OptionCommands.Skip(1).Select(c => c.Name.Replace("Tube_v25r1.", ""))));
            tool.OptionCommands[1].ControlState = SpinBoxState.Create(length, 5, 300);
            return tool;
        }

        [Fact]
        public void JunctionPiquageOptions()
        {
            var tubes = Tubes();
            var tool = Options("JunctionPiquageOptions", 12, "JunctionPiquageLength JunctionPiquageHeightTextBox JunctionPiquageGapTextBox");
            Assert.Equal("Tube_v25r1.JunctionPiquageOptionsValidate", tool.ToolGuideLayout.Buttons.Single().Name);
            SelectFaces(tubes);
            AddIn.Run("JunctionPiquageOptionsValidate");
            // two opposite tabs up the branch from its end, their slots in the main tube, the main tube's faces as cutters
            var tabs = Named(tubes[0], "tenon");
            Assert.Equal(new[] { "-5.8 12 20 / 5.8 15 50", "-5.8 -15 20 / 5.8 -12 50" }, tabs.Select(Box));
            Assert.Equal(TabVolume(2, 12), tabs[0].Shape.Volume, 12);
            Assert.Equal(new[] { "-5.8 12 20 / 5.8 15 35", "-5.8 -15 20 / 5.8 -12 35" }, Named(tubes[1], "mortaise").Select(Box));
            Assert.Equal("-200 -30 -30 / 200 30 30", Box(Named(tubes[0], "CylinderSurface").Single()));
            Assert.Equal("-200 -27 -27 / 200 27 27", Box(Named(tubes[0], "cut").Single()));
        }

        [Theory]
        [InlineData(2, 15, false)]
        [InlineData(3, 20, true)]
        public void TabsFollowTheClickedEndWallAndLength(double wall, double length, bool farEnd)
        {
            var tubes = Tubes(wall, farEnd ? -0.22 : 0.02);
            Options("JunctionPiquageOptions", length);
            SelectFaces(tubes, farEnd ? 0.195 : 0.005);
            AddIn.Run("JunctionPiquageOptionsValidate");
            var tab = Named(tubes[0], "tenon")[0];
            Assert.Equal(TabVolume(wall, length), tab.Shape.Volume, 12);
            Assert.Contains(farEnd ? " -50 / " : " 20 / ", Box(tab));
            Assert.EndsWith(farEnd ? " -20" : " 50", Box(tab));
        }

        [Theory]
        [InlineData("JunctionPiquageOptions")]
        [InlineData("PiquageIncline")]
        public void RefusesATubeInASubAssembly(string job)
        {
            var tubes = Tubes();
            var sub = Part.Create(tubes[0].Document, "sub");
            var comp = tubes[0].GetAncestor<Component>();
            comp.Delete();
            var nested = Component.Create(sub, comp.Template);
            nested.Placement = comp.Placement;
            var branch = Component.Create(tubes[0].Document.MainPart, sub).Content.Components.Single().Content.Bodies.Single();
            Options(job, 15);
            SelectFaces(new[] { branch, tubes[1] });
            AddIn.Run(job + "Validate");
            Assert.Equal("La sélection ne doit pas être dans un sous-assemblage.", AddIn.Dialogs.Single().Replace("OK", "").Trim());
            Assert.Single(comp.Template.Bodies);
        }

        [Theory]
        [InlineData("JunctionPiquageOptions")]
        [InlineData("PiquageIncline")]
        public void TubesLooseInTheMainPart(string job)
        {
            // the same tabs, slots and cutters as with each tube in its component
            Func<bool, string[]> run = loose =>
            {
                var tubes = Tubes(loose: loose);
                Options(job, 12);
                SelectFaces(tubes);
                AddIn.Run(job + "Validate");
                return tubes[0].Document.MainPart.GetDescendants<IDesignBody>().Select(b => b.Name + " " + Box(b)).OrderBy(n => n, StringComparer.Ordinal).ToArray();
            };
            Assert.Equal(run(false), run(true));
        }

        [Fact]
        public void PiquageIncline()
        {
            var tubes = Tubes(tilt: 30);
            var tool = Options("PiquageIncline", 12, "JunctionPiquageLength JunctionPiquageHeightTextBox JunctionPiquageGapPlaneTextBox JunctionPiquageGapRoundTextBox");
            Assert.Equal("Tube_v25r1.PiquageInclineValidate", tool.ToolGuideLayout.Buttons.Single().Name);
            SelectFaces(tubes);
            AddIn.Run("PiquageInclineValidate");
            var tabs = Named(tubes[0], "tenon");
            Assert.Equal(TabVolume(2, 12), tabs[1].Shape.Volume, 12);
            // the slot tools in the main tube's part lie where the tabs start, over half their length
            var slots = Named(tubes[1], "Tenon");
            for (int i = 0; i < 2; i++)
            {
                var c = tabs[i].Master.Shape.MassProperties.Center;
                var expected = tubes[0].GetAncestor<IComponent>().Placement * Point.Create(c.X, c.Y, c.Z / 2);
                Assert.Equal(0, (slots[i].Shape.MassProperties.Center - expected).Magnitude, 6);
            }
            // the main tube is rebuilt from its inner face under its own name; the hidden gap bodies and their layer are gone
            Assert.Equal(new[] { "Tenon", "Tenon", "main" }, tubes[1].GetAncestor<IComponent>().Content.Bodies.Select(b => b.Name).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Null(tubes[0].Document.GetLayer("cut"));
            Assert.Equal("-200 -27 -27 / 200 27 27", Box(Named(tubes[0], "cut").Single()));
        }

        [Fact]
        public void SubtractPiquagePointe()
        {
            var tubes = Tubes();
            SelectFaces(tubes);
            AddIn.Run("SubtractPiquagePointe");
            var cutter = Named(tubes[0], "CylinderSurface").Single().Master.Shape;
            Assert.Equal(0.03, ((Cylinder)cutter.Faces.Single().Geometry).Radius, 9);
        }

        /// <summary>Runs the job on the branch tube and checks it was rebuilt from a sheet of its inner face, under its own
        /// name and layer, selected for thickening.</summary>
        static void AssertRebuiltFromInnerFace(string job, bool both)
        {
            var tubes = Tubes();
            var layer = tubes[0].Layer = Layer.Create(tubes[0].Document, "tube", System.Drawing.Color.Red);
            if (both) SelectFaces(tubes);
            else Window.ActiveWindow.ActiveContext.SingleSelection = tubes[0].Faces.First();
            AddIn.Run(job);
            var rebuilt = tubes[0].GetAncestor<IComponent>().Content.Bodies.Single();
            Assert.Equal("branch", rebuilt.Name);
            Assert.Equal(layer, rebuilt.Layer);
            Assert.Equal(0.013, ((Cylinder)rebuilt.Shape.Faces.Single().Geometry).Radius, 9);
            Assert.Equal(rebuilt, Window.ActiveWindow.ActiveContext.SingleSelection);
        }

        [Fact]
        public void SubtractPiquageRound() { AssertRebuiltFromInnerFace("SubtractPiquageRound", true); }

        [Fact]
        public void PiquageSharpToRound() { AssertRebuiltFromInnerFace("PiquageSharpToRound", false); }

        [Theory]
        [InlineData("PiquageSharpToRound", false)]
        [InlineData("PiquageSharpToRound", true)]
        [InlineData("SubtractPiquageRound", false)]
        [InlineData("SubtractPiquageRound", true)]
        public void RoundingLeavesABodyWithoutTubeWall(string job, bool rod)
        {
            // the branch's planar end face, or the face of a solid rod, clicked first: nothing to rebuild, the body stays
            var tubes = Tubes();
            var body = rod ? Placed(tubes[0].Document, "rod", Body.ExtrudeProfile(new CircleProfile(Plane.PlaneXY, 0.015, PointUV.Origin, 0), 0.2), Matrix.Identity) : tubes[0];
            var context = Window.ActiveWindow.ActiveContext;
            context.Select(body.Faces.First(f => f.Shape.Geometry is Cylinder == rod), null);
            if (job == "SubtractPiquageRound") context.Select(tubes[1].Faces.First(), null);
            AddIn.Run(job);
            Assert.False(body.IsDeleted);
        }

        [Fact]
        public void SubtractPiquageSelection()
        {
            var tubes = Tubes();
            SelectFaces(tubes);
            AddIn.Run("SubtractPiquageSelection");
            Assert.StartsWith("1 ", AddIn.Dialogs[0].Trim());
            // the branch's end faces thickened by 1 mm outwards
            var rings = Named(tubes[0], "branch").Skip(1).ToList();
            Assert.Equal(new[] { "-15 -15 19 / 15 15 20", "-15 -15 220 / 15 15 221" }, rings.Select(Box));
            Assert.Equal(Math.PI * (0.015 * 0.015 - 0.013 * 0.013) * 0.001, rings[0].Shape.Volume, 12);
        }

        [Fact]
        public void SubtractPiquageSelectionThickensEachBodyOfThePart()
        {
            var tubes = Tubes();
            DesignBody.Create(tubes[0].Master.Parent, "ring", Models.RoundTube(30, 2, 10));
            SelectFaces(tubes);
            AddIn.Run("SubtractPiquageSelection");
            Assert.StartsWith("2 ", AddIn.Dialogs[0].Trim());
            Assert.Equal(new[] { 3, 3 }, new[] { "branch", "ring" }.Select(n => Named(tubes[0], n).Count));
        }

        [Fact]
        public void PiquageSmallTubeDraw()
        {
            var tubes = Tubes();
            SelectFaces(tubes);
            AddIn.Run("PiquageSmallTubeDraw");
            // a 30 x 5 mm rib 50 mm down from the branch end, and the cutting faces of both tubes
            var rib = Named(tubes[1], "intersection").Single().Master.Shape;
            Assert.Equal(0.03 * 0.005 * 0.05, rib.Volume, 12);
            Assert.Equal(0.02, rib.GetBoundingBox(Matrix.Identity).MaxCorner.Z, 9);
            Assert.Equal(2, Named(tubes[0], "Cut1").Count);
        }

        [Fact]
        public void PiquageSmallTubeDrawNeedsTheClickedPoint()
        {
            // faces picked in the structure tree have no clicked point: nothing is drawn
            var tubes = Tubes();
            var context = Window.ActiveWindow.ActiveContext;
            context.Select(tubes[0].Faces.First(), null);
            context.Select(tubes[1].Faces.First(), null);
            AddIn.Run("PiquageSmallTubeDraw");
            Assert.Empty(Named(tubes[1], "intersection"));
        }

        /// <summary>A square nozzle standing on the top face (z = 50 mm) of a square tube along X (outer corners r mm), each in
        /// its component with a frame at its part's origin. "twoFrames": a second frame elsewhere in the nozzle's part;
        /// "noFrame": the tube's part has none and its component stays at the origin; "loose": both bodies in the main part.</summary>
        static IDesignBody[] SquareTubes(string variant = "", double r = 6)
        {
            var doc = Models.NewDocument();
            bool loose = variant == "loose";
            var nozzle = Placed(doc, "nozzle", Models.Tube(40, 40, 3, 6, 3, 300), Matrix.CreateTranslation(Vector.Create(0, 0, 0.05)), loose);
            var tubeBody = Models.Tube(40, 40, 3, r, 3, 600);
            var tubeAt = Matrix.CreateTranslation(Vector.Create(-0.3, 0, 0.03)) * TurnY(Math.PI / 2);
            if (variant == "noFrame") { tubeBody.Transform(tubeAt); tubeAt = Matrix.Identity; }
            var tube = Placed(doc, "tube", tubeBody, tubeAt, loose);
            if (!loose)
                foreach (var comp in (variant == "noFrame" ? new[] { nozzle } : new[] { nozzle, tube }).Select(b => b.GetAncestor<IComponent>()))
                    CoordinateSystem.Create(comp.Template, "repere", Frame.World);
            if (variant == "twoFrames") CoordinateSystem.Create(nozzle.GetAncestor<IComponent>().Template, "autre", Frame.Create(Point.Create(0.1, 0, 0), Direction.DirX, Direction.DirY));
            return new[] { nozzle, tube };
        }

        /// <summary>Starts the tool, clicks the nozzle's end face at (x, y) mm and the tube's top face (with no point: picked
        /// in the structure tree); returns the tool's Validate button.</summary>
        static Command TenonTubeSelect(IDesignBody[] tubes, double x = 0, double y = 19.5, bool points = true)
        {
            var tool = Options("TenonTube", 20, "TenonTubeLength GapLengthTextBox GapWidthTextBox GapHeightTextBox");
            var context = Window.ActiveWindow.ActiveContext;
            context.Select(tubes[0].Faces.ElementAt(tubes[0].Faces.Count - 2), points ? Point.Create(x / 1000, y / 1000, 0.05) : (Point?)null);
            context.Select(tubes[1].Faces.First(f => f.Shape.Geometry is Plane && f.Shape.Geometry.Evaluate(PointUV.Origin).Point.Z > 0.0499), points ? Point.Create(0, 0, 0.05) : (Point?)null);
            return tool.ToolGuideLayout.Buttons.Single();
        }

        [Fact]
        public void TenonTube()
        {
            var tubes = SquareTubes();
            TenonTubeSelect(tubes).Execute();
            // on the clicked faces: a 20 mm tenon in the nozzle's wall through the tube's 3 mm wall, its slot 0.2 mm wider all round
            Assert.Equal("-10 17 47 / 10 20 50", Box(Named(tubes[0], "tenon").Single()));
            Assert.Equal("-10.2 16.8 47 / 10.2 20.2 50", Box(Named(tubes[1], "mortaise").Single()));
        }

        [Theory]
        [InlineData("", 6, 0, 19.5, "1", "-10 17 47 / 10 20 50", "-10.2 16.8 46 / 10.2 20.2 50")]
        [InlineData("", 1, 0, 19.5, "0", "-10 17 47 / 10 20 50", "-10.2 16.8 47 / 10.2 20.2 50")]
        [InlineData("", 6, 19.7, 15.5, "0", "17 -10 47 / 20 10 50", "16.8 -10.2 47 / 20.2 10.2 50")]
        [InlineData("twoFrames", 6, 0, 19.5, "0", "-10 17 47 / 10 20 50", "-10.2 16.8 47 / 10.2 20.2 50")]
        [InlineData("noFrame", 6, 0, 19.5, "0", "-10 17 47 / 10 20 50", "-10.2 16.8 47 / 10.2 20.2 50")]
        [InlineData("loose", 6, 0, 19.5, "0", "-10 17 47 / 10 20 50", "-10.2 16.8 47 / 10.2 20.2 50")]
        public void TenonTubeCases(string variant, double r, double x, double y, string gapHeight, string tenon, string mortaise)
        {
            // the typed gap height deepens the slot; the wall is measured to the parallel face even when the tube's corners
            // are tighter than its wall; a click on a rounded corner takes the nearest straight edge; each part's own frame
            var tubes = SquareTubes(variant, r);
            var validate = TenonTubeSelect(tubes, x, y);
            var gap = Command.GetCommand("Tube_v25r1.GapHeightTextBox");
            gap.Text = gapHeight;
            try { validate.Execute(); }
            finally { gap.Text = "0"; }
            Assert.Equal(tenon, Box(tubes[0].Document, "tenon"));
            Assert.Equal(mortaise, Box(tubes[0].Document, "mortaise"));
        }

        [Fact]
        public void TenonTubeWaitsForTwoClickedFaces()
        {
            // one face: Validate stays greyed; two faces picked in the structure tree (no point): nothing is cut
            var tubes = SquareTubes();
            var validate = TenonTubeSelect(tubes);
            var context = Window.ActiveWindow.ActiveContext;
            context.Selection = context.Selection.Take(1).ToList();
            validate.Update();
            Assert.False(validate.IsEnabled);
            tubes = SquareTubes();
            TenonTubeSelect(tubes, points: false).Execute();
            Assert.Empty(Named(tubes[0], "tenon"));
        }

        [Fact]
        public void Hole()
        {
            var doc = Models.NewDocument();
            var plate = Placed(doc, "plate", Models.Plate(200, 100, 10), Matrix.CreateTranslation(Vector.Create(0.1, 0, 0)));
            Window.ActiveWindow.ActiveContext.Select(plate.Faces.Last(), Point.Create(0.12, 0.01, 0.01));
            AddIn.Run("Hole");
            // a 10 mm pin, 100 mm long, through the plate at the clicked point
            Assert.Equal("115 5 -90 / 125 15 10", Box(Named(plate, "Cylinder").Single()));
        }

        [Fact]
        public void Coord()
        {
            var doc = Models.NewDocument();
            CoordinateSystem.Create(doc.MainPart, "repere", Frame.Create(Point.Origin, Direction.DirY, Direction.DirZ));
            AddIn.Run("Coord");
            Assert.Equal(new[] { "1", "Nom du coord :repere", "(0, 1, 0) (0, 0, 1) (1, 0, 0)", "Direction cross : (1, 0, 0)", "Direction Z : (1, 0, 0)" },
                AddIn.Dialogs.Select(d => d.Replace("OK", "").Trim()));
        }
    }
}
