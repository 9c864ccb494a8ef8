using System;
using System.Collections.Generic;
using System.Linq;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Geometry;
using Xunit;

namespace Tube_v25r1.Tests
{
    /// <summary>The junction jobs on a main round tube 60x3 along X and a branch tube 30x2 along Z whose end lies inside it.</summary>
    public class JunctionTests
    {
        static IDesignBody Placed(Document doc, string name, SpaceClaim.Api.V22.Modeler.Body body, Matrix placement)
        {
            var occurrence = Models.InComponent(doc, name, body);
            ((Component)occurrence.GetAncestor<IComponent>()).Placement = placement;
            return occurrence;
        }

        /// <summary>Main tube (-200..200 mm along X) and branch tube (end at z = 20 mm, tilted about Y by tilt degrees).</summary>
        static IDesignBody[] Tubes(Document doc, double tilt = 0)
        {
            var main = Placed(doc, "main", Models.RoundTube(60, 3, 400),
                Matrix.CreateTranslation(Vector.Create(-0.2, 0, 0)) * Matrix.CreateRotation(Line.Create(Point.Origin, Direction.DirY), Math.PI / 2));
            var branch = Placed(doc, "branch", Models.RoundTube(30, 2, 200),
                Matrix.CreateTranslation(Vector.Create(0, 0, 0.02)) * Matrix.CreateRotation(Line.Create(Point.Origin, Direction.DirY), tilt * Math.PI / 180));
            return new[] { branch, main };
        }

        /// <summary>Clicks the branch tube's outer face near its end, then the main tube's outer face.</summary>
        static void SelectFaces(IDesignBody[] tubes)
        {
            var context = Window.ActiveWindow.ActiveContext;
            context.Selection = null;
            foreach (var pair in new[] { Tuple.Create(tubes[0], Point.Create(0.015, 0, 0.005)), Tuple.Create(tubes[1], Point.Create(0.03, 0, 0.2)) })
            {
                var face = pair.Item1.Faces.First();
                context.Select(face, pair.Item1.TransformToMaster.Inverse * pair.Item2);
            }
        }

        /// <summary>The bodies of that name in the part of the component, seen in world coordinates.</summary>
        static List<IDesignBody> Named(IComponent component, string name)
        {
            return component.Content.Bodies.Where(b => b.Name == name).ToList();
        }

        static void AssertBox(IDesignBody body, double[] min, double[] max)
        {
            var box = body.Shape.GetBoundingBox(Matrix.Identity);
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(min[i], box.MinCorner[i], 5);
                Assert.Equal(max[i], box.MaxCorner[i], 5);
            }
        }

        /// <summary>Volume of a tab: a sector of the branch wall (outer radius 15 mm) spanning length mm of the outer
        /// circle, 30 mm (twice the radius) long.</summary>
        static double TabVolume(double wall, double length)
        {
            double r = 0.015, angle = length / 15;
            return 0.5 * angle * (r * r - (r - wall / 1000) * (r - wall / 1000)) * 2 * r;
        }

        [Fact]
        public void JunctionPiquageOptions()
        {
            var doc = Models.NewDocument();
            var tubes = Tubes(doc);
            var branch = tubes[0].GetAncestor<IComponent>();
            var main = tubes[1].GetAncestor<IComponent>();
            AddIn.Run("JunctionPiquageOptions");
            var tool = Window.ActiveWindow.ActiveTool;
            Assert.Equal(new[] { "Tube_v25r1.JunctionPiquageLength", "Tube_v25r1.JunctionPiquageHeightTextBox", "Tube_v25r1.JunctionPiquageGapTextBox" },
                tool.OptionCommands.Skip(1).Select(c => c.Name));
            Assert.Equal("Tube_v25r1.JunctionPiquageOptionsValidate", tool.ToolGuideLayout.Buttons.Single().Name);
            tool.OptionCommands[1].ControlState = SpinBoxState.Create(12, 5, 100);
            SelectFaces(tubes);
            AddIn.Run("JunctionPiquageOptionsValidate");
            Assert.Empty(AddIn.Dialogs);
            // two opposite tabs from the branch end (z = 20 mm) along the branch, their slots in the main tube at the same place
            var tabs = Named(branch, "tenon");
            var slots = Named(main, "mortaise");
            Assert.Equal(2, tabs.Count);
            Assert.Equal(2, slots.Count);
            double x = 0.015 * Math.Sin(0.4), y = 0.013 * Math.Cos(0.4);
            AssertBox(tabs[0], new[] { -x, y, 0.02 }, new[] { x, 0.015, 0.05 });
            AssertBox(tabs[1], new[] { -x, -0.015, 0.02 }, new[] { x, -y, 0.05 });
            Assert.Equal(TabVolume(2, 12), tabs[0].Shape.Volume, 12);
            AssertBox(slots[0], new[] { -x, y, 0.02 }, new[] { x, 0.015, 0.035 });
            AssertBox(slots[1], new[] { -x, -0.015, 0.02 }, new[] { x, -y, 0.035 });
            // the cutters: the main tube's outer and inner faces, placed in the branch's part
            AssertBox(Named(branch, "CylinderSurface").Single(), new[] { -0.2, -0.03, -0.03 }, new[] { 0.2, 0.03, 0.03 });
            AssertBox(Named(branch, "cut").Single(), new[] { -0.2, -0.027, -0.027 }, new[] { 0.2, 0.027, 0.027 });
        }

        [Fact]
        public void PiquageIncline()
        {
            var doc = Models.NewDocument();
            var tubes = Tubes(doc, 30);
            var branch = tubes[0].GetAncestor<IComponent>();
            var main = tubes[1].GetAncestor<IComponent>();
            AddIn.Run("PiquageIncline");
            var tool = Window.ActiveWindow.ActiveTool;
            Assert.Equal(new[] { "Tube_v25r1.JunctionPiquageLength", "Tube_v25r1.JunctionPiquageHeightTextBox", "Tube_v25r1.JunctionPiquageGapPlaneTextBox", "Tube_v25r1.JunctionPiquageGapRoundTextBox" },
                tool.OptionCommands.Skip(1).Select(c => c.Name));
            Assert.Equal("Tube_v25r1.PiquageInclineValidate", tool.ToolGuideLayout.Buttons.Single().Name);
            tool.OptionCommands[1].ControlState = SpinBoxState.Create(12, 5, 100);
            SelectFaces(tubes);
            AddIn.Run("PiquageInclineValidate");
            Assert.Empty(AddIn.Dialogs);
            var tabs = Named(branch, "tenon");
            Assert.Equal(2, tabs.Count);
            Assert.Equal(TabVolume(2, 12), tabs[0].Shape.Volume, 12);
            // the slot tools lie in the main tube's part where the tabs are, half their length
            var slots = Named(main, "Tenon");
            Assert.Equal(2, slots.Count);
            for (int i = 0; i < 2; i++)
            {
                var c = tabs[i].Master.Shape.MassProperties.Center;
                var expected = branch.Placement * Point.Create(c.X, c.Y, c.Z / 2);
                Assert.Equal(0, (slots[i].Shape.MassProperties.Center - expected).Magnitude, 6);
            }
            // the main tube is rebuilt from its inner face under its own name, the hidden gap bodies and their layer are gone
            Assert.Equal(new[] { "Tenon", "Tenon", "main" }, main.Content.Bodies.Select(b => b.Name).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Null(doc.GetLayer("cut"));
            AssertBox(Named(branch, "cut").Single(), new[] { -0.2, -0.027, -0.027 }, new[] { 0.2, 0.027, 0.027 });
        }

        /// <summary>Where the tabs start and how big they are follow the clicked end, the branch's wall and the tab length.</summary>
        [Theory]
        [InlineData(2, 15, false)]
        [InlineData(3, 20, true)]
        public void TabsFollowTheClickedEndWallAndLength(double wall, double length, bool farEnd)
        {
            var doc = Models.NewDocument();
            var main = Placed(doc, "main", Models.RoundTube(60, 3, 400), Matrix.CreateTranslation(Vector.Create(-0.2, 0, 0)) * Matrix.CreateRotation(Line.Create(Point.Origin, Direction.DirY), Math.PI / 2));
            var branch = Placed(doc, "branch", Models.RoundTube(30, wall, 200), Matrix.CreateTranslation(Vector.Create(0, 0, farEnd ? -0.22 : 0.02)));
            AddIn.Run("JunctionPiquageOptions");
            Window.ActiveWindow.ActiveTool.OptionCommands[1].ControlState = SpinBoxState.Create(length, 5, 100);
            var context = Window.ActiveWindow.ActiveContext;
            context.Select(branch.Faces.First(), branch.TransformToMaster.Inverse * Point.Create(0.015, 0, farEnd ? 0.195 : 0.005));
            context.Select(main.Faces.First(), Point.Create(0.03, 0, 0.2));
            AddIn.Run("JunctionPiquageOptionsValidate");
            var tabs = Named(branch.GetAncestor<IComponent>(), "tenon");
            Assert.Equal(TabVolume(wall, length), tabs[0].Shape.Volume, 12);
            var box = tabs[0].Shape.GetBoundingBox(Matrix.Identity);
            Assert.Equal(farEnd ? -0.05 : 0.02, box.MinCorner.Z, 6);
            Assert.Equal(farEnd ? -0.02 : 0.05, box.MaxCorner.Z, 6);
        }

        [Fact]
        public void SubtractPiquagePointe()
        {
            var doc = Models.NewDocument();
            var tubes = Tubes(doc);
            SelectFaces(tubes);
            AddIn.Run("SubtractPiquagePointe");
            var branch = tubes[0].GetAncestor<IComponent>();
            var cutter = Named(branch, "CylinderSurface").Single().Master.Shape;
            Assert.Equal(0.03, ((Cylinder)cutter.Faces.Single().Geometry).Radius, 9);
            Assert.Single(Named(branch, "branch"));
        }

        /// <summary>The branch tube is rebuilt from a sheet copy of its other wall face, under its own name and layer, selected for thickening.</summary>
        static void AssertRebuiltFromInnerFace(IComponent branch, Layer layer)
        {
            var rebuilt = branch.Content.Bodies.Single();
            Assert.Equal("branch", rebuilt.Name);
            Assert.Equal(layer, rebuilt.Layer);
            Assert.Equal(0.013, ((Cylinder)rebuilt.Shape.Faces.Single().Geometry).Radius, 9);
            Assert.Equal(rebuilt, Window.ActiveWindow.ActiveContext.SingleSelection);
        }

        [Fact]
        public void SubtractPiquageRound()
        {
            var doc = Models.NewDocument();
            var tubes = Tubes(doc);
            var layer = tubes[0].Layer = Layer.Create(doc, "tube", System.Drawing.Color.Red);
            var branch = tubes[0].GetAncestor<IComponent>();
            SelectFaces(tubes);
            AddIn.Run("SubtractPiquageRound");
            AssertRebuiltFromInnerFace(branch, layer);
        }

        [Fact]
        public void PiquageSharpToRound()
        {
            var doc = Models.NewDocument();
            var tubes = Tubes(doc);
            var layer = tubes[0].Layer = Layer.Create(doc, "tube", System.Drawing.Color.Red);
            var branch = tubes[0].GetAncestor<IComponent>();
            Window.ActiveWindow.ActiveContext.SingleSelection = tubes[0].Faces.First();
            AddIn.Run("PiquageSharpToRound");
            AssertRebuiltFromInnerFace(branch, layer);
        }

        [Fact]
        public void SubtractPiquageSelection()
        {
            var doc = Models.NewDocument();
            var tubes = Tubes(doc);
            SelectFaces(tubes);
            AddIn.Run("SubtractPiquageSelection");
            Assert.Equal("1", AddIn.Dialogs[0].Trim().Split(' ')[0]);
            // the end faces of the branch tube thickened by 1 mm outwards
            var rings = Named(tubes[0].GetAncestor<IComponent>(), "branch").Skip(1).ToList();
            Assert.Equal(2, rings.Count);
            AssertBox(rings[0], new[] { -0.015, -0.015, 0.019 }, new[] { 0.015, 0.015, 0.02 });
            AssertBox(rings[1], new[] { -0.015, -0.015, 0.22 }, new[] { 0.015, 0.015, 0.221 });
            Assert.Equal(Math.PI * (0.015 * 0.015 - 0.013 * 0.013) * 0.001, rings[0].Shape.Volume, 12);
        }

        [Fact]
        public void PiquageSmallTubeDraw()
        {
            var doc = Models.NewDocument();
            var tubes = Tubes(doc);
            SelectFaces(tubes);
            AddIn.Run("PiquageSmallTubeDraw");
            var branch = tubes[0].GetAncestor<IComponent>();
            var main = tubes[1].GetAncestor<IComponent>();
            // a 30 x 5 mm rib under the branch end, 50 mm deep, and the cutting faces of both tubes
            var rib = Named(main, "intersection").Single().Master.Shape;
            Assert.Equal(0.03 * 0.005 * 0.05, rib.Volume, 12);
            Assert.Equal(0.02, rib.GetBoundingBox(Matrix.Identity).MaxCorner.Z, 9);
            Assert.Equal(0.015, ((Cylinder)Named(main, "Cut1").Single().Master.Shape.Faces.Single().Geometry).Radius, 9);
            Assert.Equal(2, Named(branch, "Cut1").Count);
        }

        [Fact]
        public void Hole()
        {
            var doc = Models.NewDocument();
            var plate = Placed(doc, "plate", Models.Plate(200, 100, 10), Matrix.CreateTranslation(Vector.Create(0.1, 0, 0)));
            var top = plate.Faces.Last();
            Window.ActiveWindow.ActiveContext.Select(top, Point.Create(0.12, 0.01, 0.01));
            AddIn.Run("Hole");
            // a 10 mm pin, 100 mm long, through the plate at the clicked point
            var pin = Named(plate.GetAncestor<IComponent>(), "Cylinder").Single();
            AssertBox(pin, new[] { 0.115, 0.005, -0.09 }, new[] { 0.125, 0.015, 0.01 });
            Assert.Equal(Math.PI * 0.005 * 0.005 * 0.1, pin.Shape.Volume, 12);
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

        [Fact]
        public void TenonTube()
        {
            var doc = Models.NewDocument();
            // a square nozzle standing on the top face (z = 50 mm) of a square tube along X, each part with its frame
            var nozzle = Placed(doc, "nozzle", Models.Tube(40, 40, 3, 6, 3, 300), Matrix.CreateTranslation(Vector.Create(0, 0, 0.05)));
            var tube = Placed(doc, "tube", Models.Tube(40, 40, 3, 6, 3, 600),
                Matrix.CreateTranslation(Vector.Create(-0.3, 0, 0.03)) * Matrix.CreateRotation(Line.Create(Point.Origin, Direction.DirY), Math.PI / 2));
            foreach (var b in new[] { nozzle, tube })
            {
                var comp = b.GetAncestor<IComponent>();
                CoordinateSystem.Create(comp.Template, "repere", comp.Placement * Frame.World);
            }
            AddIn.Run("TenonTube");
            var tool = Window.ActiveWindow.ActiveTool;
            Assert.Equal(new[] { "Tube_v25r1.TenonTubeLength", "Tube_v25r1.GapLengthTextBox", "Tube_v25r1.GapWidthTextBox", "Tube_v25r1.GapHeightTextBox" },
                tool.OptionCommands.Skip(1).Select(c => c.Name));
            tool.OptionCommands[1].ControlState = SpinBoxState.Create(20, 10, 300);
            var context = Window.ActiveWindow.ActiveContext;
            var cap = nozzle.Faces.ElementAt(nozzle.Faces.Count - 2);
            context.Select(cap, Point.Create(0, 0.0195, 0.05));
            var flat = tube.Faces.First(f => f.Shape.Geometry is Plane && f.Shape.Geometry.Evaluate(PointUV.Origin).Point.Z > 0.0499);
            context.Select(flat, Point.Create(0, 0, 0.05));
            tool.ToolGuideLayout.Buttons.Single().Execute();
            // a 20 mm tenon in the nozzle's wall reaching through the tube's 3 mm wall, its slot 0.2 mm wider all round
            AssertBox(Named(nozzle.GetAncestor<IComponent>(), "tenon").Single(), new[] { -0.01, 0.017, 0.047 }, new[] { 0.01, 0.02, 0.05 });
            AssertBox(Named(tube.GetAncestor<IComponent>(), "mortaise").Single(), new[] { -0.0102, 0.0168, 0.047 }, new[] { 0.0102, 0.0202, 0.05 });
        }
    }
}
