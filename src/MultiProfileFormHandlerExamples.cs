/*
 * Two sheet-metal form handlers: one offers a fixed star-shaped profile and extrudes it, and the
 * other lets the user pick a template document and copies its first form. For the template
 * handler, CreatePreview must run first, because it stores the chosen path that CreateForm later
 * reloads.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;

namespace SpaceClaim.Api.V22.Examples {
    internal class StarFormHandler : SheetMetalFormHandler {

        public override SheetMetalFormPreview CreatePreview() {
            // The preview profile is fixed, built on the XY plane with constant dimensions.
            return new SheetMetalFormPreview("Star Form", new StarProfile(Plane.PlaneXY, 6, .004, .006, default(PointUV), 0.0));
        }

        public override SheetMetalForm CreateForm(DesignFace substrate, Profile profile) {
            SheetMetalAspect sheetMetal = substrate.GetAncestor<Part>().SheetMetal;
            // The extrusion height is twice the part's sheet thickness, e.g. a thickness of 2
            // gives 4.
            return ExtrusionForm.Create(substrate, profile, 2 * sheetMetal.Thickness);
        }
    }

    internal class TemplateFormHandler : SheetMetalFormHandler {
        /// <summary>
        /// Written by CreatePreview and read by CreateForm; stays null until a file is chosen.
        /// </summary>
        private string templatePath;

        public override SheetMetalFormPreview CreatePreview() {
            using (OpenFileDialog dlg = new OpenFileDialog()) {
                dlg.Title = "Sheet Metal Form Template";
                dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                dlg.RestoreDirectory = true;
                dlg.Filter = "Sheet Metal Forms (*.scdoc)|*.scdoc|All files (*.*)|*.*";
                dlg.CheckFileExists = true;
                dlg.Multiselect = false;

                // A cancelled dialog, a document without sheet metal, or one without any form each
                // yield a null preview.
                if (dlg.ShowDialog(Application.MainWindow) != DialogResult.OK)
                    return null;

                templatePath = dlg.FileName;
                Document doc = Document.Load(templatePath);
                SheetMetalAspect sheetMetal = doc.MainPart.SheetMetal;
                if (sheetMetal == null)
                    return null;

                SheetMetalForm form = sheetMetal.Forms.FirstOrDefault();
                if (form == null)
                    return null;

                return new SheetMetalFormPreview(Path.GetFileNameWithoutExtension(templatePath), form.Profile);
            }
        }

        public override SheetMetalForm CreateForm(DesignFace substrate, Profile profile) {
            // Reloads the template and places a copy of its first form at the frame of the
            // profile's plane on the substrate.
            Document doc = Document.Load(templatePath);
            SheetMetalForm templateForm = doc.MainPart.SheetMetal.Forms.First();
            return templateForm.Copy(substrate, profile.Plane.Frame);
        }
    }
}
