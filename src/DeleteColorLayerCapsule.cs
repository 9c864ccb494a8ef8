/*
 * Makes sure the document has three layers, "tube", "sheet" and "divers", creating each missing
 * one with a color; the tube color is chosen from a color saved in the settings. It then paints
 * the master of every design body under the main part gray. The command is enabled only while a
 * license or trial is reported genuine.
 */
#region

using System.Collections.Generic;
using Cryptlex;
using System.Drawing;
using System.Windows.Forms;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;

#endregion

namespace SpaceClaim.Api.V22.Examples
{
    internal class DeleteColorLayerCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.DeleteColorLayer";

        public DeleteColorLayerCapsule() : base(CommandName, Resources.BreakStructureText, Resources.BreakStructureImage,
            Resources.BreakStructureHint)
        {
        }

        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = false; // Disable by default
            try
            {
                LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);

                int isGenuine = LexActivator.IsLicenseGenuine();
                int isTrial = LexActivator.IsTrialGenuine();

                // Either a genuine license or trial enables the command; otherwise it stays
                // disabled.
                if (isGenuine == LexStatusCodes.LA_OK || isTrial == LexStatusCodes.LA_OK)
                {
                    var text = "License is activated: " + isGenuine;
                    command.IsEnabled = true;
                }
                else
                {
                    var text = "License is not activated: " + isGenuine;
                    command.IsEnabled = false;
                }
            }
            catch (LexActivatorException ex)
            {
                // On a licensing error the message is shown and the command remains disabled from
                // the start of the method.
                string errorText = "Error code: " + ex.Code + " Error message: " + ex.Message;
                MessageBox.Show(errorText);
            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            DeleteColorLayer();
        }

        private static void DeleteColorLayer()
        {
            Document doc = Window.ActiveWindow?.Document;
            Window w = Window.ActiveWindow;
            // Without an active window nothing is changed.
            if (w == null) return;
            
            var myColorLayer = doc.GetLayer("tube");
            var mySheetLayer = doc.GetLayer("sheet");
            var mydiversLayer = doc.GetLayer("divers");
            // The tube layer color is picked by the name of the color stored in the settings.
            string colorTubes =Properties.Settings.Default.CB_colorText.Name;
            
            
            if (myColorLayer == null)
            {
                 
                // "Rouge" or "Red" maps to a light red, ARGB(255, 255, 128, 128), not to the named
                // color.
                if (colorTubes=="Rouge" || colorTubes== "Red")
                {
                    var colorMasterRouge = Color.FromArgb(255, 255, 128, 128);
                    myColorLayer = Layer.Create(doc, "tube", colorMasterRouge);
                }

                if (colorTubes=="LightSalmon" || colorTubes== "LightSalmon")
                {
                    myColorLayer = Layer.Create(doc, "tube", Color.LightSalmon);
                }

                if (colorTubes=="LightSeaGreen" || colorTubes== "LightSeaGreen")
                {
                    myColorLayer = Layer.Create(doc, "tube", Color.LightSeaGreen);
                }

                if (colorTubes=="LightBlue" || colorTubes== "LightBlue")
                {
                    myColorLayer = Layer.Create(doc, "tube", Color.LightBlue);
                }

                // Any other name falls through to the stored color itself; a setting named
                // "Orange" matches no branch and creates the layer in that color.
                if (myColorLayer == null) myColorLayer = Layer.Create(doc, "tube", Properties.Settings.Default.CB_colorText);
            }

            if (mySheetLayer == null)
            {
                // Mid gray for the sheet layer, the same gray later applied to the bodies.
                var colorMasterGris = Color.FromArgb(255, 128, 128, 128);
                mySheetLayer = Layer.Create(doc, "sheet", colorMasterGris);
            }

            if (mydiversLayer == null)
            {
                var colordivers = Color.FromArgb(255, 175, 143, 175);
                mydiversLayer = Layer.Create(doc, "divers", colordivers);
            }

            var mainPart = doc.MainPart;

            ICollection<DesignBody> DesignBodies = mainPart.Bodies;
            // Descendants include bodies inside subcomponents, not only the main part's own
            // bodies.
            ICollection<IDesignBody> all_bodies = mainPart.GetDescendants<IDesignBody>();
            foreach (var my_body in all_bodies)
            {
                var color = Color.FromArgb(255, 128, 128, 128);
                // The color is set on the master, so every occurrence of that body shows the gray.
                my_body.Master.SetColor(null, color);
            }
        }
    }
}
