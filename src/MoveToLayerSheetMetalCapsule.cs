/*
 * Puts the bodies behind the current selection on a layer named "sheet", colours them grey, and
 * marks their parts with a "classification" custom property of "sheet". OnUpdate enables the
 * command only when a LexActivator licence or trial check succeeds and the active window has a
 * non-empty selection. OnExecute relies on that gate: it reuses or creates the layer, then visits
 * each selected object and acts on it according to its exact runtime type.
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
    class MoveToLayerSheetMetalCapsule : CommandCapsule
    {
        /// <summary>
        /// Same identifier string that the constructor passes to the base class.
        /// </summary>
        public const string CommandName = "Tube_v25r1.MoveToLayerSheetMetal";

        public MoveToLayerSheetMetalCapsule()
            : base("Tube_v25r1.MoveToLayerSheetMetal", Resources.MoveToLayerSheetMetalText, Resources.LayerSheet, Resources.MoveToLayerSheetMetalHint)
        {
        }
        protected override void OnInitialize(Command command)
        {
            // Starts disabled so that OnUpdate decides whether the command is available.
            command.IsEnabled = false;
            
        }
        protected override void OnUpdate(Command command)
        {
            Window window = Window.ActiveWindow;
            // Reset before the checks, so a failed check or a swallowed LexActivator exception
            // leaves the command disabled.
            command.IsEnabled = false;
            try
            {
                string CodeProductData = "PRODUCT_DATA_PLACEHOLDER";
                // Product data and product id are set before the genuineness checks run.
                Cryptlex.LexActivator.SetProductData(CodeProductData);
                Cryptlex.LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", LexActivator.PermissionFlags.LA_USER);
                int isLicenseMode = Cryptlex.LexActivator.IsLicenseGenuine();
                int isTrialMode = Cryptlex.LexActivator.IsTrialGenuine();


                // A return of zero (LA_OK) from either the licence check or the trial check is
                // enough to consider enabling.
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
        /// Reads the window and selection without null checks and depends on OnUpdate having
        /// enabled the command only when both exist.
        /// </summary>
        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {


            Window window = Window.ActiveWindow;
            Document doc = window.Document;
            ICollection<IDocObject> collection = window.ActiveContext.Selection;
            // An existing "sheet" layer is reused as it is, so its colour stays unchanged and c
            // only colours a newly created layer.
            Layer layerSheet = doc.GetLayer("sheet");
            // Opaque mid-grey, used both for a new layer and for the body colours below.
            Color c = Color.FromArgb(255, 128, 128, 128);


            if (layerSheet == null)
            {
                layerSheet = Layer.Create(doc, "sheet", c);
            }
            IDesignBody designBody = null;
            DesignBody designBody2 = null;
            foreach (IDocObject docObj in collection)
            {
                // Runs for every selected object, whatever its type: the owning part's master gets
                // classification "sheet", either by overwriting the existing property or by
                // creating it.
                if (docObj.GetAncestor<IPart>().Master.CustomProperties.ContainsKey("classification") == true)
                {
                    docObj.GetAncestor<IPart>().Master.CustomProperties["classification"].Value = "sheet";

                }
                else
                {
                    CustomPartProperty.Create(docObj.GetAncestor<IPart>().Master, "classification", "sheet");
                }
                // Matches the exact runtime type name, so any other type only receives the part
                // classification above.
                switch (docObj.GetType().Name)
                {
                    // For an edge, the change goes to the master of the body that owns it.
                    case "DesignEdge":

                        designBody = docObj.GetAncestor<IDesignBody>();
                        designBody.Master.Layer = layerSheet;
                        designBody.Master.SetColor(null, c);
                        break;

                    // Same as the plain edge case, but it also renames the owning component's
                    // master, with no null check on the component.
                    case "DesignEdgeGeneral":
                        designBody = docObj.GetAncestor<IDesignBody>();
                        designBody.Master.Layer = layerSheet;
                        designBody.Master.SetColor(null, c);
                        docObj.GetAncestor<IComponent>().Master.Name = "sheetmetal";
                        break;
                    case "DesignBody":
                        designBody2 = docObj as DesignBody;
                        designBody2.Layer = layerSheet;
                        designBody2.SetColor(null, c);
                        // The component is renamed only when the body has a component ancestor.
                        if (docObj.GetAncestor<IComponent>() != null) docObj.GetAncestor<IComponent>().Master.Name = "sheetmetal";
                        break;
                    case "DesignBodyGeneral":
                        designBody = docObj as IDesignBody;
                        designBody.Master.Layer = layerSheet;
                        // Unlike the other cases, this one passes a null colour instead of c.
                        designBody.Master.SetColor(null, null);
                        docObj.GetAncestor<IComponent>().Master.Name = "sheetmetal";
                        break;

                    case "DesignFace":
                        designBody = docObj.GetAncestor<IDesignBody>();
                        designBody.Master.Layer = layerSheet;
                        designBody.Master.SetColor(null, c);
                        // Same guarded rename as the DesignBody case.
                        if (docObj.GetAncestor<IComponent>() != null) docObj.GetAncestor<IComponent>().Master.Name = "sheetmetal";
                        break;


                    case "DesignFaceGeneral":
                        designBody = docObj.GetAncestor<IDesignBody>();
                        designBody.Master.Layer = layerSheet;
                        designBody.Master.SetColor(null, c);
                        // Renames the component without checking for null, unlike the DesignFace
                        // case.
                        docObj.GetAncestor<IComponent>().Master.Name = "sheetmetal";
                        break;

                }


            }


        }
    }
}
