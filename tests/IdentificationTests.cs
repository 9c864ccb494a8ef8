/*
 * Tests the add-in's identification jobs. These jobs measure each body, put it on a layer, rename
 * its component's part and write custom properties on that part. Assembly places seven bodies,
 * each in its own component 0.3 m apart along X, and returns them by key. Some tests add further
 * bodies, or select faces or edges, before calling AddIn.Run. Results are read from the body's
 * layer, from the template's name through Name, and from template properties through Prop, which
 * returns null once SuppressClassify has removed them. The main part's "Identify" property marks a
 * classified model.
 */
using System.Collections.Generic;
using System.Linq;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Geometry;
using Xunit;

namespace Tube_v25r1.Tests
{
    /// <summary>The identification jobs on a welded assembly of measured bodies, each in its own component.</summary>
    public class IdentificationTests
    {
        /// <summary>
        /// Dimensions are in millimetres with the length last. The tests expect the 10 mm plate
        /// "cube" to end on "divers" or "profil divers".
        /// </summary>
        internal static Dictionary<string, IDesignBody> Assembly(Document doc)
        {
            var bodies = new Dictionary<string, IDesignBody>();
            bodies["square"] = Models.InComponent(doc, "square", Models.Tube(40, 40, 3, 6, 3, 1000), Vector.Create(0, 0, 0));
            bodies["rect"] = Models.InComponent(doc, "rect", Models.Tube(80, 40, 3, 6, 3, 1000), Vector.Create(0.3, 0, 0));
            bodies["round"] = Models.InComponent(doc, "round", Models.RoundTube(48.3, 3.2, 1000), Vector.Create(0.6, 0, 0));
            bodies["hea"] = Models.InComponent(doc, "hea", Models.HSection(190, 200, 6.5, 10, 18, 2000), Vector.Create(0.9, 0, 0));
            bodies["angle"] = Models.InComponent(doc, "angle", Models.Angle(50, 50, 5, 7, 3.5, 1000), Vector.Create(1.2, 0, 0));
            bodies["plate"] = Models.InComponent(doc, "plate", Models.Plate(200, 100, 10), Vector.Create(1.5, 0, 0));
            bodies["cube"] = Models.InComponent(doc, "cube", Models.Plate(10, 10, 10), Vector.Create(1.8, 0, 0));
            return bodies;
        }

        /// <summary>
        /// Properties live on the component's template, which every occurrence of that part shares.
        /// A missing key gives null, so tests can assert that a property was removed.
        /// </summary>
        internal static string Prop(IDesignBody body, string name)
        {
            var props = body.GetAncestor<IComponent>().Template.CustomProperties;
            return props.ContainsKey(name) ? props[name].Value.ToString() : null;
        }

        /// <summary>
        /// The jobs rename the template, so the part's name carries the result, such as "Tube
        /// carré_40x40x3".
        /// </summary>
        static string Name(IDesignBody body) { return body.GetAncestor<IComponent>().Template.Name; }

        [Fact]
        public void ClassifyScript()
        {
            var doc = Models.NewDocument();
            var b = Assembly(doc);
            // Runs on the whole assembly with nothing selected.
            AddIn.Run("ClassifyScript");
            Assert.Equal("tube carre", b["square"].Layer.Name);
            Assert.Equal("40x40x3", Prop(b["square"], "ProfilSection"));
            // Part names join the profile type and the section with an underscore.
            Assert.Equal("Tube carré_40x40x3", Name(b["square"]));
            Assert.Equal("90", Prop(b["square"], "Angle1"));
            Assert.Equal("Tube rectangle_80x40x3", Name(b["rect"]));
            Assert.Equal("48.3x3.2", Prop(b["round"], "ProfilSection"));
            Assert.Equal("1000", Prop(b["round"], "Longueur"));
            Assert.Equal("HEA", b["hea"].Layer.Name);
            Assert.Equal("HEA_200", Name(b["hea"]));
            Assert.Equal("Cornière carré_50x50x5", Name(b["angle"]));
            Assert.Equal("90", Prop(b["angle"], "Angle2"));
            Assert.Equal("sheet", Prop(b["plate"], "classification"));
            Assert.Equal("divers", b["cube"].Layer.Name);
            // Once classified, the main part is flagged with the value "Yes".
            Assert.Equal("Yes", doc.MainPart.CustomProperties["Identify"].Value);
            // A second run, after a beam is added, finds the layers it made: no name twice.
            var hea2 = Models.InComponent(doc, "hea2", Models.HSection(190, 200, 6.5, 10, 18, 2000), Vector.Create(2.1, 0, 0));
            // A second run after a like beam is added must reuse the layer made by the first run
            // rather than create another with the same name.
            AddIn.Run("ClassifyScript");
            Assert.Same(b["hea"].Layer, hea2.Layer);
            // All layer names stay distinct.
            Assert.Equal(doc.Layers.Count, doc.Layers.Select(l => l.Name).Distinct().Count());
        }

        [Fact]
        public void IdentifyC()
        {
            var doc = Models.NewDocument();
            var b = Assembly(doc);
            // IdentifyC must name and classify the two bodies checked here the same way
            // ClassifyScript does.
            AddIn.Run("IdentifyC");
            Assert.Equal("Tube carré_40x40x3", Name(b["square"]));
            Assert.Equal("sheet", Prop(b["plate"], "classification"));
        }

        [Fact]
        public void ClassifyScriptLayerOff()
        {
            var doc = Models.NewDocument();
            var b = Assembly(doc);
            // SingleSelection replaces the selection with a planar face of the square tube; Select
            // then adds a rounded corner face to it.
            Window.ActiveWindow.ActiveContext.SingleSelection = b["square"].Faces.First(f => f.Shape.Geometry is Plane);
            // a rounded corner of the same tube: no plane to measure from
            Window.ActiveWindow.ActiveContext.Select(b["square"].Faces.First(f => f.Shape.Geometry is Cylinder), null);
            // Unselected bodies are classified too. In this variant, a beam goes on the generic
            // "profil" layer with its type kept in ProfilName, where ClassifyScript uses an "HEA"
            // layer.
            AddIn.Run("ClassifyScriptLayerOff");
            Assert.Equal("tube carre", b["square"].Layer.Name);
            Assert.Equal("Tube carré_40x40x3", Name(b["square"]));
            Assert.Equal("Tube rond_48.3x3.2", Name(b["round"]));
            Assert.Equal("90", Prop(b["round"], "Angle1"));
            Assert.Equal("profil", b["hea"].Layer.Name);
            Assert.Equal("HEA", Prop(b["hea"], "ProfilName"));
            Assert.Equal("sheet", b["plate"].Layer.Name);
            Assert.Equal("divers", b["cube"].Layer.Name);
        }

        [Fact]
        public void ClassifyManual()
        {
            var doc = Models.NewDocument();
            var b = Assembly(doc);
            // Adds an IPE section, an unequal 60x40 angle and a tee to the seven bodies.
            b["ipe"] = Models.InComponent(doc, "ipe", Models.HSection(200, 100, 5.6, 8.5, 12, 1000), Vector.Create(2.1, 0, 0));
            b["l60"] = Models.InComponent(doc, "l60", Models.Angle(60, 40, 6, 6, 3, 1000), Vector.Create(2.4, 0, 0));
            b["tee"] = Models.InComponent(doc, "tee", Models.Tee(50, 50, 6, 6, 1000), Vector.Create(2.7, 0, 0));
            foreach (var body in b.Values)
            {
                // Faces.Last is taken as the body's end cap; the click point is the face's
                // geometry evaluated at the UV origin.
                var cap = body.Faces.Last();
                Window.ActiveWindow.ActiveContext.Select(cap, cap.Shape.Geometry.Evaluate(PointUV.Origin).Point);
            }
            AddIn.Run("ClassifyManual");
            Assert.Equal("tube carre", b["square"].Layer.Name);
            Assert.Equal("40x40x3", Prop(b["square"], "ProfilSection"));
            Assert.Equal("90", Prop(b["square"], "Angle1"));
            Assert.Equal("Tube rectangle_80x40x3", Name(b["rect"]));
            Assert.Equal("HEA_200", Name(b["hea"]));
            Assert.Equal("Cornière carré_50x50x5", Name(b["angle"]));
            Assert.Equal("IPE_200", Name(b["ipe"]));
            Assert.Equal("profil corniere", b["l60"].Layer.Name);
            Assert.Equal("profil T", b["tee"].Layer.Name);
            // The cube gets the fallback class.
            Assert.Equal("profil divers", Prop(b["cube"], "classification"));
            // A rounded corner clicked instead of the cap gives no plane to measure from.
            Window.ActiveWindow.ActiveContext.SingleSelection = b["rect"].Faces.First(f => f.Shape.Geometry is Cylinder);
            // With only the corner face selected, the rect tube ends in the fallback class.
            AddIn.Run("ClassifyManual");
            Assert.Equal("profil divers", Prop(b["rect"], "classification"));
        }

        [Fact]
        public void ClassifyManualEdge()
        {
            var doc = Models.NewDocument();
            var b = Assembly(doc);
            b["l60"] = Models.InComponent(doc, "l60", Models.Angle(60, 40, 6, 6, 3, 1000), Vector.Create(2.4, 0, 0));
            foreach (var key in new[] { "square", "rect", "hea", "angle", "l60" })
            {
                // The test compares areas for exact equality; this works because max is one of
                // these same area values.
                double max = b[key].Faces.Max(f => f.Shape.Area);
                // A straight edge longer than 0.9 m can only run along the 1 m or 2 m length, not
                // around a section of at most 200 mm. It must also border the largest face.
                var edge = b[key].Edges.First(e => e.Shape.Geometry is Line && e.Shape.Length > 0.9 && e.Faces.Any(f => f.Shape.Area == max));
                // Each edge is clicked at its start point.
                Window.ActiveWindow.ActiveContext.Select(edge, edge.Shape.StartPoint);
            }
            AddIn.Run("ClassifyManualEdge");
            Assert.Equal("Tube carré_40x40x3", Name(b["square"]));
            Assert.Equal("Tube rectangle_80x40x3", Name(b["rect"]));
            Assert.Equal("HEA_200", Name(b["hea"]));
            Assert.Equal("Cornière carré_50x50x5", Name(b["angle"]));
            Assert.Equal("profil corniere", b["angle"].Layer.Name);
            // Both the equal angle and the unequal angle go on "profil corniere".
            Assert.Equal("profil corniere", b["l60"].Layer.Name);
        }

        [Fact]
        public void SuppressClassify()
        {
            var doc = Models.NewDocument();
            var b = Assembly(doc);
            // Classifies first so the suppression has layers and properties to remove.
            AddIn.Run("ClassifyScript");
            var loose = DesignBody.Create(doc.MainPart, "loose", Models.Plate(30, 30, 3));
            // A main-part body put on a layer the job made is also expected back on "Calque0".
            loose.Layer = b["plate"].Layer;
            AddIn.Run("SuppressClassify");
            Assert.Equal("Calque0", b["square"].Layer.Name);
            Assert.Equal("Calque0", loose.Layer.Name);
            Assert.Null(Prop(b["square"], "classification"));
            Assert.Null(Prop(b["square"], "Longueur"));
            // Properties such as Longueur, and the main part's Identify flag, are removed as keys,
            // not blanked.
            Assert.False(doc.MainPart.CustomProperties.ContainsKey("Identify"));
        }

        /// <summary>The shipped scripts run the add-in's identification by name: behind the refusing licence it stays
        /// greyed, so the model keeps no tags.</summary>
        [Theory]
        [InlineData("IdentifyBody", "ClassifyScript")]
        [InlineData("IdentifyBodyComp", "IdentifyC")]
        public void IdentifyBody(string job, string identification)
        {
            var doc = Models.NewDocument();
            var b = Assembly(doc);
            // The job is executed by its full command name. AddIn.Asked returns which of the
            // listed identification commands it called, and that must be exactly the one given.
            Assert.Equal(new[] { identification }, AddIn.Asked(() => Command.Execute("Tube_v25r1." + job), identification));
            // The square tube's part is left without a classification property.
            Assert.Null(Prop(b["square"], "classification"));
        }
    }
}
