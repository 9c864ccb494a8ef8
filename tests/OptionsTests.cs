/*
 * Drives the add-in's non-command entry points the way the host would. Each test starts the
 * add-in, looks up the registered options page, selection handlers, property displays or form
 * handlers on Application, and calls them on small models built by Models. Dialogs opened during a
 * call are answered by the callback stored in AddIn.Answer, run inside AddIn.WithDialogs. The
 * options-page test changes stored settings, so it reloads them before use and resets them in a
 * finally block, so later tests see defaults.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using Xunit;
using Application = SpaceClaim.Api.V22.Application;
using Point = SpaceClaim.Api.V22.Geometry.Point;

namespace Tube_v25r1.Tests
{
    /// <summary>The entry points beside the commands: options page, selection handlers, property displays, form handlers, activation.</summary>
    public class OptionsTests
    {

        /// <summary>
        /// Searches the whole control tree, nested containers included. Single fails the test when
        /// a name matches no control or more than one.
        /// </summary>
        static T Find<T>(Control page, string name) where T : Control { return (T)page.Controls.Find(name, true).Single(); }

        [Fact]
        public void OptionsPage()
        {
            AddIn.Start();
            var page = Application.OptionsPages.Single(p => p.Command.Name == "Tube_v25r1.WeldmentsOptionsPage");
            // Reloading first makes the page start from stored values, not from whatever an
            // earlier test left in memory. The colour asserted below, Red, is the stored value.
            AddIn.Settings.Reload();
            try
            {
                var control = page.CreateControl();
                // OnLoad fills the controls from the settings, and it runs before the dialog is
                // shown so the assertions read loaded values.
                page.OnLoad(control);
                using (var dialog = new Form())
                {
                    dialog.Controls.Add(control);
                    dialog.Show();
                    Assert.Equal("Red", Find<ComboBox>(control, "CB_color").Text);
                    Find<ComboBox>(control, "CB_color").Text = "DarkGreen";
                    Find<ComboBox>(control, "comboBoxRename").Text = "Suffixe";
                    // The callback expands the root node tagged "/" so its children exist, selects
                    // its child "/usr" and confirms with OK.
                    AddIn.Answer = form =>
                    {
                        var tree = form.Controls.OfType<TreeView>().Single();
                        var root = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Tag.ToString() == "/");
                        root.Expand();
                        tree.SelectedNode = root.Nodes.Cast<TreeNode>().Single(n => n.Tag.ToString() == "/usr");
                        form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                        return true;
                    };
                    // the button's group is hidden on the page: its click is raised as the button raises it
                    var button = Find<Button>(control, "buttonBrowseSpecificPath");
                    AddIn.WithDialogs(() => typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty }));
                    // OnSave writes the edited controls back. Without it, the Reload below would
                    // bring back the old values.
                    page.OnSave(control);
                }
                // Reloading shows the values were persisted, not merely held by the controls.
                AddIn.Settings.Reload();
                Assert.Equal("/usr", AddIn.Settings["SpecificPath"]);
                Assert.Equal(Color.Gray, AddIn.Settings["CB_color_sheetText"]);

                var doc = Models.NewDocument();
                var square = Models.InComponent(doc, "square", Models.Tube(40, 40, 3, 6, 3, 1000));
                // Classifying after the save shows the saved options at work. The tube's layer
                // takes DarkGreen, and with Suffixe chosen the master is named after the profile
                // while the template keeps the name square.
                AddIn.Run("ClassifyScript");
                Assert.Equal(Color.DarkGreen, square.Layer.GetColor(null));
                Assert.Equal("Tube carré_40x40x3", square.GetAncestor<IComponent>().Master.Name);
                Assert.Equal("square", square.GetAncestor<IComponent>().Template.Name);
            }
            finally { AddIn.Settings.Reset(); }
        }

        /// <summary>The top face of a plate in the document's main part, made a sheet-metal part.</summary>
        static DesignFace SheetFace(Document doc, double thickness)
        {
            // Thickness is in metres for the sheet-metal aspect, but the plate is built in
            // millimetres, hence the factor 1000: 0.002 gives a 2 mm plate.
            SheetMetalAspect.Create(doc.MainPart, thickness);
            var body = DesignBody.Create(doc.MainPart, "sheet", Models.Plate(200, 100, thickness * 1000));
            // Keeps the planar face whose plane origin lies above half the thickness. Single fails
            // if no face or more than one face qualifies.
            return body.Faces.Single(f => f.Shape.GetGeometry<Plane>() != null && f.Shape.GetGeometry<Plane>().Frame.Origin.Z > thickness / 2);
        }

        [Fact]
        public void SelectionHandlers()
        {
            AddIn.Start();
            var face = SheetFace(Models.NewDocument(), 0.002);
            var sheetMetal = face.Parent.Parent.SheetMetal;
            var bends = new[] { 1.0, 3, 2 }.Select(r => CylindricalBend.Create(sheetMetal, r / 1000)).ToList();
            // Radii are given in mm and divided by 1000. Selecting the 2 mm bend offers the bends
            // of at most 2 mm, so the 1 mm and 2 mm bends but not the 3 mm one.
            var result = Application.GetSelectionResults(bends[2]).Single();
            Assert.Equal("Bends smaller than or equal to 2mm", result.Text);
            Assert.Equal(new IDocObject[] { bends[0], bends[2] }, result.Objects);

            var forms = new[] { 0.0, 0.05 }.Select(x => ExtrusionForm.Create(face, new StarProfile(Plane.PlaneXY, 5, 0.004, 0.008, PointUV.Create(x, 0), 0), 0.004)).ToList();
            result = Application.GetSelectionResults(forms[1]).Single();
            Assert.Equal("All forms of same type", result.Text);
            Assert.Equal(forms, result.Objects);
        }

        static PropertyDisplay Display(string name) { AddIn.Start(); return Application.PropertyDisplays.Single(d => d.Name == name); }

        [Fact]
        public void PropertyDisplays()
        {
            var doc = Models.NewDocument();
            var circle = DesignCurve.Create(doc.MainPart, CurveSegment.Create(Circle.Create(Frame.World, 0.01)));
            var line = DesignCurve.Create(doc.MainPart, CurveSegment.Create(Point.Origin, Point.Create(0.1, 0, 0)));
            // The circle's radius is 0.01 m, so the diameter shows as 20 mm and the area as π ×
            // 10² ≈ 314.159 mm². A straight line has no area, so that display returns null.
            Assert.Equal("20mm", Display("Diameter").GetValue(circle));
            Assert.Equal("314.159mm²", Display("Area").GetValue(circle));
            Assert.Null(Display("Area").GetValue(line));
            // A diameter of 30 mm becomes a radius of 0.015 m, checked to nine decimals.
            Assert.True(Display("Diameter").SetValue(circle, "30 mm"));
            Assert.Equal(0.015, circle.Shape.GetGeometry<Circle>().Radius, 9);
        }

        [Theory]
        [InlineData("abc")]
        [InlineData("0")]
        [InlineData("-5")]
        public void DiameterRefusesWhatIsNoPositiveLength(string text)
        {
            var circle = DesignCurve.Create(Models.NewDocument().MainPart, CurveSegment.Create(Circle.Create(Frame.World, 0.01)));
            // Text that is not a length, and lengths of zero or below, are refused, and the 10 mm
            // radius stays unchanged.
            Assert.False(Display("Diameter").SetValue(circle, text));
            Assert.Equal(0.01, circle.Shape.GetGeometry<Circle>().Radius, 9);
        }

        [Fact]
        public void FormHandlers()
        {
            AddIn.Start();
            var doc = Models.NewDocument();
            var face = SheetFace(doc, 0.002);
            var star = Application.FormHandlers.Single(h => h.GetType().Name == "StarFormHandler");
            // The form uses the star preview's own profile and gets a height of 0.004 m.
            var form = (ExtrusionForm)star.CreateForm(face, star.CreatePreview().Profile);
            Assert.Equal(0.004, form.Height, 9);
            Assert.Equal(new[] { form }, face.Parent.Parent.SheetMetal.Forms);

            string path = Path.Combine(Path.GetTempPath(), "StarTemplate.scdoc");
            doc.Save(path);
            var template = Application.FormHandlers.Single(h => h.GetType().Name == "TemplateFormHandler");
            SheetMetalFormPreview templatePreview = null;
            AddIn.Answer = dialog =>
            {
                // Only a control of exactly type ComboBox with an editable drop-down is matched;
                // it takes the saved path before Open is clicked.
                dialog.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                return true;
            };
            AddIn.WithDialogs(() => templatePreview = template.CreatePreview());
            Assert.Equal("StarTemplate", templatePreview.Name);

            var target = SheetFace(Models.NewDocument(), 0.003);
            // Moving the profile by (0.05, 0.02, 0.003) puts it on the top of a 3 mm sheet. The
            // new form's profile origin must land at that same point.
            var placed = templatePreview.Profile.CreateTransformedCopy(Matrix.CreateTranslation(Vector.Create(0.05, 0.02, 0.003)));
            var copy = (ExtrusionForm)template.CreateForm(target, placed);
            Assert.Equal(new[] { copy }, target.Parent.Parent.SheetMetal.Forms);
            Assert.Equal(Point.Create(0.05, 0.02, 0.003), copy.Profile.Plane.Frame.Origin);
        }

        [Fact]
        public void Activation()
        {
            AddIn.Start();
            AddIn.Answer = form => { foreach (var key in form.Controls.OfType<TextBox>()) key.Text = "KEY-1234-5678"; return true; };
            AddIn.WithDialogs(() => Command.Execute("Tube_v25r1.activation"));
            Assert.Equal(2, AddIn.Dialogs.Count);
            Assert.Contains("Activation refusée", AddIn.Dialogs[1]);
            var classify = Command.GetCommand("Tube_v25r1.ClassifyScript");
            // Update recomputes the enabled state. After the refused key, classification stays
            // disabled.
            classify.Update();
            Assert.False(classify.IsEnabled);
        }
    }
}
