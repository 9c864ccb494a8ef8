/*
 * Puts the bodies behind the current selection on a layer named "tube" and marks their parts with
 * a "classification" custom property of "tube". It uses the same gating as the sheet-metal
 * command: OnUpdate enables it only when a LexActivator licence or trial check passes and the
 * active window has a selection. When the "tube" layer has to be created, its colour comes from
 * the CB_colorText setting. Each selected body is then given a null colour and does not receive
 * the "sheetmetal" component rename.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using Cryptlex;
using System.Security.Cryptography;

using SpaceClaim.Api.V22.Examples.Properties;



namespace SpaceClaim.Api.V22.Examples
{
    class MoveToLayerTubeCapsule : CommandCapsule
    {

        public const string CommandName = "Tube_v25r1.MoveToLayerTube";


        public MoveToLayerTubeCapsule()
            : base("Tube_v25r1.MoveToLayerTube", Resources.MoveToLayerTubeText, Resources.LayerTube, Resources.MoveToLayerTubeHint)
        {



        }
        protected override void OnInitialize(Command command)
        {
            // Disabled until OnUpdate has run its checks.
            command.IsEnabled = false;
        }
        protected override void OnUpdate(Command command)
        {
           

                Window window = Window.ActiveWindow;
                // Cleared before the try block, so an exception caught below leaves the command
                // disabled.
                command.IsEnabled = false;
            try
            {

                string CodeProductData = "PRODUCT_DATA_PLACEHOLDER";
                // The product data and id must be set before IsLicenseGenuine and IsTrialGenuine
                // are called.
                Cryptlex.LexActivator.SetProductData(CodeProductData);
                Cryptlex.LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", LexActivator.PermissionFlags.LA_USER);
                int isLicenseMode = Cryptlex.LexActivator.IsLicenseGenuine();
                int isTrialMode = Cryptlex.LexActivator.IsTrialGenuine();


                // Zero (LA_OK) from either check allows the command, provided a window is active
                // and something is selected.
                if (isLicenseMode == 0 | isTrialMode == 0)
                {
                    command.IsEnabled = window != null && window.ActiveContext.Selection.Count != 0;
                }



            }
            catch (Cryptlex.LexActivatorException)
            {
            }



        }
        /// <summary>
        /// Uses the active window and its selection directly, relying on OnUpdate having enabled
        /// the command only when both are present.
        /// </summary>
        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {


            Window window = Window.ActiveWindow;
            Document doc = window.Document;
            ICollection<IDocObject> collection = window.ActiveContext.Selection;
            // An existing "tube" layer keeps its own colour, and the colour setting below is only
            // read when the layer is created.
            Layer layerTube = doc.GetLayer("tube");


            // Color.Name gives the known-colour name, for example "LightBlue" for Color.LightBlue.
            string NametColor = Properties.Settings.Default.CB_colorText.Name;

            if (layerTube == null) { 


                // Each of these three names gives the custom opaque colour (255, 255, 128, 128) in
                // place of the setting's own value.
                if (NametColor == "Rouge" || NametColor == "Red" || NametColor == "Rosso") {

                    Color c = Color.FromArgb(255, 255, 128, 128); layerTube = Layer.Create(doc, "tube", c);

                }

                // These are independent ifs, not else-ifs, and at most one name can match.
                if (NametColor == "LightSalmon" || NametColor == "LightSalmon") {

                    layerTube = Layer.Create(doc, "tube", Color.LightSalmon);

                } 
                if (NametColor == "LightSeaGreen" || NametColor == "LightSeaGreen") {

                    layerTube = Layer.Create(doc, "tube", Color.LightSeaGreen);

                }
                if (NametColor == "LightBlue" || NametColor == "LightBlue") {

                    layerTube = Layer.Create(doc, "tube", Color.LightBlue);

                }

                // Fallback when no name matched: for example, a setting named "Navy" leaves
                // layerTube null at this point, so the layer is created with the setting's colour
                // itself.
                if (layerTube == null) layerTube = Layer.Create(doc, "tube", Properties.Settings.Default.CB_colorText);

            }
            IDesignBody designBody = null;
            DesignBody designBody2 = null;
            foreach (IDocObject docObj in collection)
            
            {
                // Every selected object tags its owning part's master as "tube", overwriting an
                // existing classification such as "sheet" or creating the property.
                if (docObj.GetAncestor<IPart>().Master.CustomProperties.ContainsKey("classification") == true)
                {
                    docObj.GetAncestor<IPart>().Master.CustomProperties["classification"].Value = "tube";

                }
                else
                {
                    CustomPartProperty.Create(docObj.GetAncestor<IPart>().Master, "classification", "tube");
                }
                // Only these exact runtime type names are handled, and every branch moves the
                // owning body's master, or the body itself, to the tube layer.
                switch (docObj.GetType().Name)
                {
                    case "DesignEdge":
                        
                        designBody = docObj.GetAncestor<IDesignBody>();
                        designBody.Master.Layer = layerTube;
                        // Each case passes a null colour to SetColor rather than a specific
                        // colour.
                        designBody.Master.SetColor(null, null);
                        break;

                    case "DesignEdgeGeneral":
                        designBody = docObj.GetAncestor<IDesignBody>();
                        designBody.Master.Layer = layerTube;
                        designBody.Master.SetColor(null, null);
                        break;
                    case "DesignBody":
                         designBody2 = docObj as DesignBody;
                        designBody2.Layer = layerTube;
                        designBody2.SetColor(null, null);
                        break;
                    case "DesignBodyGeneral":
                        designBody = docObj as IDesignBody;
                        designBody.Master.Layer = layerTube;
                        designBody.Master.SetColor(null, null);
                        break;

                    case "DesignFace":
                        designBody = docObj.GetAncestor<IDesignBody>();
                        designBody.Master.Layer = layerTube;
                        designBody.Master.SetColor(null, null);
                        break;


                    case "DesignFaceGeneral":
                        designBody = docObj.GetAncestor<IDesignBody>();
                        designBody.Master.Layer = layerTube;
                        designBody.Master.SetColor(null, null);
                        break;

                }
            
            
            }


        }
    }
}
