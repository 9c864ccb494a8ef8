/*
 * Assigns the bodies behind the current selection to a "tube carre" layer and tags their parts
 * with a "classification" custom property of the same value. OnInitialize and OnUpdate keep the
 * command disabled unless a Cryptlex license or trial check passes and the active window has a
 * non-empty selection. OnExecute gets or creates the layer, then handles each selected object by
 * its runtime type name to reach the design body that receives the layer.
 */
using System;
using System.Drawing;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using System.Collections.Generic;
using System.IO;

namespace SpaceClaim.Api.V22.Examples
{
    class MoveToLayerTubeCarreCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.MoveToLayerTubeCarre";

        public MoveToLayerTubeCarreCapsule()
            : base(
                  CommandName,
                  Resources.MoveToLayerTubeCarreText,
                  Resources.LayerTube,
                  Resources.MoveToLayerTubeHint)
        { }

        protected override void OnInitialize(Command command)
        {
            // Starts disabled until the first OnUpdate evaluates the license and the selection.
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            Window window = Window.ActiveWindow;
            // Reset on every update, so a failed check or an exception caught below leaves the
            // command disabled.
            command.IsEnabled = false;
            try
            {
                Cryptlex.LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");
                Cryptlex.LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", Cryptlex.LexActivator.PermissionFlags.LA_USER);
                Int32 GenuineLicense = Cryptlex.LexActivator.IsLicenseGenuine();
                Int32 GenuineTrial = Cryptlex.LexActivator.IsTrialGenuine();

                // Is Licence genuine or trial version genuine
                if (GenuineLicense == 0 | GenuineTrial == 0)
                {
                    // Enabled only with an active window whose selection holds at least one
                    // object; the null test on window comes first, so ActiveContext is never read
                    // on a null window.
                    command.IsEnabled = window != null && window.ActiveContext.Selection.Count != 0;
                }
            }
            catch (Cryptlex.LexActivatorException)
            {
            }
        }

        protected override void OnExecute(
            Command command,
            ExecutionContext context,
            Rectangle buttonRect)
        {
            // The active window will be used to edit the document
            Window window = Window.ActiveWindow;

            // Get the current document
            Document document = window.Document;

            //The active document window provides access to the selection and the context
            //The active context defines where new objects will be created and edited
            ICollection<IDocObject> selected = window.ActiveContext.Selection;

            // Reuses an existing layer named "tube carre"; only when GetLayer returns null is one
            // created, using the color from the add-in settings.
            Layer CurrentLayerTubeCarre = document.GetLayer("tube carre");

            Color CB_TB_color = Settings.Default.CB_colorText;

            //get the layer list , if no identical layer , it's create a new one
            if (CurrentLayerTubeCarre == null)
            {
                CurrentLayerTubeCarre = Layer.Create(document, "tube carre", CB_TB_color);
            }

            IDesignBody DB = null;
            DesignBody MDB = null;

            // Loop over each selected object
            foreach (IDocObject obj in selected)
            {
                // set the Custom Property of the part regarding the cross-section

                if (obj.GetAncestor<IPart>().Master.CustomProperties.ContainsKey("classification"))
                {
                    // The property is written on the part master, so all instances of that part
                    // share it. It is set before the type check, so objects that fall through to
                    // the else branch are still classified.
                    obj.GetAncestor<IPart>().Master.CustomProperties["classification"].Value = "tube carre";
                }
                else { CustomPartProperty.Create(obj.GetAncestor<IPart>().Master, "classification", "tube carre"); } //Create Custom Property

                // Dispatch is by runtime type name. Edges and faces reach their owning body
                // through GetAncestor, and that body's master receives the layer, so every
                // occurrence of the body changes together.
                if (obj.GetType().Name == "DesignEdge")
                {
                    DB = obj.GetAncestor<IDesignBody>();

                    DB.Master.Layer = CurrentLayerTubeCarre;
                    DB.Master.SetColor(null, null);
                }
                else if (obj.GetType().Name == "DesignEdgeGeneral")
                {
                    DB = obj.GetAncestor<IDesignBody>();

                    DB.Master.Layer = CurrentLayerTubeCarre;
                    DB.Master.SetColor(null, null);
                }
                else if (obj.GetType().Name == "DesignBody")
                {
                    // A plain DesignBody is itself the master-level object, so the layer and color
                    // are set on it directly.
                    MDB = obj as DesignBody;

                    MDB.Layer = CurrentLayerTubeCarre;
                    MDB.SetColor(null, null);
                }
                else if (obj.GetType().Name == "DesignBodyGeneral")
                {
                    // A DesignBodyGeneral occurrence is changed through its Master, the same way
                    // as the edge and face cases.
                    DB = obj as IDesignBody;
                    DB.Master.Layer = CurrentLayerTubeCarre;
                    DB.Master.SetColor(null, null);
                }
                else if (obj.GetType().Name == "DesignFace")
                {
                    DB = obj.GetAncestor<IDesignBody>();

                    DB.Master.Layer = CurrentLayerTubeCarre;
                    DB.Master.SetColor(null, null);
                }
                else if (obj.GetType().Name == "DesignFaceGeneral")
                {
                    DB = obj.GetAncestor<IDesignBody>();

                    DB.Master.Layer = CurrentLayerTubeCarre;
                    DB.Master.SetColor(null, null);
                }
                else
                {
                    // Any other selected type gets no layer change, only the classification
                    // property set above.
                    continue;
                }
            }
        }
    }
}
