/*
 * Moves the bodies behind the current selection onto a document layer named "divers". It also
 * clears each body's own color and deletes the "classification" custom property from the master of
 * each selected object's owning part. OnUpdate enables the command only when a license or trial
 * check returns LA_OK and the active window has a non-empty selection. Selected edges and faces
 * are resolved to their ancestor design body, and selected bodies are used directly. Selected
 * objects whose runtime type name matches none of the branches still lose the classification
 * property, but no body is changed for them.
 */
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Examples.Properties;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

namespace SpaceClaim.Api.V22.Examples
{
    /// <summary>
    /// MoveToLayerDivers command.
    /// Moves the bodies of the selected objects to the "divers" layer, resets their color and removes their part classification.
    /// </summary>
    class MoveToLayerDiversCapsule : CommandCapsule
    {
        /// <summary>
        /// Identifier handed to the base constructor together with the resource text, image and
        /// hint below.
        /// </summary>
        public const string CommandName = "Tube_v25r1.MoveToLayerDivers"; /* guid for commands won't work */

        /// <summary>
        /// Registers the command with its label, image and tooltip, all taken from the Resources
        /// class.
        /// </summary>
        public MoveToLayerDiversCapsule() : base(CommandName, Resources.MoveToLayerDiversText, Resources.Layer, Resources.MoveToLayerDiversHint)
        {
        }

        protected override void OnInitialize(Command command)
        {
            // Starts disabled; only OnUpdate turns it on, once the license check and the selection
            // test pass.
            command.IsEnabled = false;
        }
        protected override void OnUpdate(Command command)
        {
            Window window = Window.ActiveWindow;
            // Reset to disabled first, so any path that skips the assignment below, including a
            // LexActivatorException, leaves the command off.
            command.IsEnabled = false;
            try
            {
                // The product data and id are configured on every update, before the two
                // genuineness queries that follow.
                Cryptlex.LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");
                Cryptlex.LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", Cryptlex.LexActivator.PermissionFlags.LA_USER);
                // Check if the license is genuine or activated trial
                int ig = Cryptlex.LexActivator.IsLicenseGenuine();
                int itg = Cryptlex.LexActivator.IsTrialGenuine();
                #region IsLicenseGenuine
                // Either a genuine license or a genuine trial is enough: for example, ig not LA_OK
                // but itg equal to LA_OK still reaches the selection test.
                if (ig == Cryptlex.LexStatusCodes.LA_OK | itg == Cryptlex.LexStatusCodes.LA_OK)
                {
                    // Requiring a window and at least one selected object here is what OnExecute
                    // relies on when it reads Window.ActiveWindow and the selection directly.
                    command.IsEnabled = window != null && window.ActiveContext.Selection.Count != 0;
                }
                #endregion
            }
            catch (Cryptlex.LexActivatorException)
            {
                // Communication with the licensing server failed, proceed according to your business logic.
            }        
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            Window window = Window.ActiveWindow;
            Document doc = window.Document;
            ICollection<IDocObject> selectedObjects = window.ActiveContext.Selection;
            // Reuses an existing layer named "divers", so repeated runs share one layer.
            Layer layer = doc.GetLayer("divers");
            if (layer == null)
            {
                // The new layer gets an opaque color: alpha 255, red 175, green 143, blue 175.
                Color color = Color.FromArgb(255, 175, 143, 175);
                layer = Layer.Create(doc, "divers", color);
            }
            IDesignBody designBody=null;
            DesignBody designB = null;



            // With an empty selection nothing is changed, not even the layer lookup's result.
            if (selectedObjects.Count != 0)
            {

                foreach (var selected in selectedObjects)
                {
                    // Runs for every selected object before the type dispatch below; ContainsKey
                    // keeps a part reached through several selected objects from being deleted
                    // twice.
                    if (selected.GetAncestor<IPart>().Master.CustomProperties.ContainsKey("classification"))
                    {
                        selected.GetAncestor<IPart>().Master.CustomProperties["classification"].Delete();
                    }
                    // Dispatch is on the runtime class name string; an edge or face leads to its
                    // ancestor body, and the layer and color are set on that body's Master, with
                    // null passed as the color.
                    if (selected.GetType().Name == "DesignEdge")
                    {
                        designBody = selected.GetAncestor<IDesignBody>();
                        designBody.Master.Layer = layer;
                        designBody.Master.SetColor(null, null);
                    }
                    else if (selected.GetType().Name == "DesignEdgeGeneral")
                    {
                        designBody = selected.GetAncestor<IDesignBody>();
                        designBody.Master.Layer = layer;
                        designBody.Master.SetColor(null, null);
                    }
                    else if (selected.GetType().Name == "DesignBody")
                    {
                        // A concrete DesignBody is edited directly, without going through Master.
                        designB = selected as DesignBody;
                        designB.Layer = layer;
                        designB.SetColor(null, null);
                    }
                    // (Do)DesignBodyGeneral => ne lance pas car appeler à partir de l'arbre
                    else if (selected.GetType().Name == "DesignBodyGeneral")
                    {
                        designBody = selected as IDesignBody;
                        designBody.Master.Layer = layer;
                        designBody.Master.SetColor(null, null);
                    }
                    // (Do)DesignFace processee
                    else if (selected.GetType().Name == "DesignFace")
                    {
                        designBody = selected.GetAncestor<IDesignBody>();
                        designBody.Master.Layer = layer;
                        designBody.Master.SetColor(null, null);
                    }
                    // (Do)DesignFaceGeneral processee
                    else if (selected.GetType().Name == "DesignFaceGeneral")
                    {
                        designBody = selected.GetAncestor<IDesignBody>();
                        designBody.Master.Layer = layer;
                        designBody.Master.SetColor(null, null);
                    }
                }
            }
        }
    }
}
