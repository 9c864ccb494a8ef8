/*
 * Resets the whole main part. Every design body below it is moved to the layer named "Calque0" and
 * has its color cleared, and its ancestor component's master is renamed "XXX". Empty layers are
 * then deleted with the script command Layers.DeleteEmpties. Finally, a fixed set of custom
 * properties is deleted from each component's content master, and "Identify" from the main part.
 * OnUpdate enables the command for a genuine license or trial with an active window, and no
 * selection is needed. Bodies leave their layers before the empty-layer script runs, so layers
 * they vacated are removed in the same execution.
 */
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Examples.Properties;
using System.Drawing;

using System.Collections.Generic;
using SpaceClaim.Api.V22.Unsupported;

namespace SpaceClaim.Api.V22.Examples
{
    class SuppressClassifyCapsule : CommandCapsule
    {

        public const string CommandName = "Tube_v25r1.SuppressClassify"; /* guid for commands won't work */

        /// <summary>
        /// No image is passed; only the text and hint come from Resources.
        /// </summary>
        public SuppressClassifyCapsule() : base(CommandName, Resources.SuppressClassifyText, null,Resources.SuppressClassifyHint)
        {
        }

        protected override void OnInitialize(Command command)
        {
            command.IsEnabled = false;
        }
        protected override void OnUpdate(Command command)
        {
            Window window = Window.ActiveWindow;
            // Disabled first, so a licensing exception leaves the command off.
            command.IsEnabled = false;
            try
            {
                Cryptlex.LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");
                Cryptlex.LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", Cryptlex.LexActivator.PermissionFlags.LA_USER);
                // Check if the license is genuine or activated trial
                int ig = Cryptlex.LexActivator.IsLicenseGenuine();
                int itg = Cryptlex.LexActivator.IsTrialGenuine();
                #region IsLicenseGenuine
                if (ig==Cryptlex.LexStatusCodes.LA_OK|itg == Cryptlex.LexStatusCodes.LA_OK)
                {
                    // Only an active window is required, since OnExecute works on the whole main
                    // part, not on the selection.
                    command.IsEnabled = window != null;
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
            Part mainPart = doc.MainPart;
            // GetDescendants gathers design bodies at every depth below the main part, not only
            // its direct children.
            ICollection<IDesignBody> bodies = mainPart.GetDescendants<IDesignBody>();
            Layer layer = doc.GetLayer("Calque0");


            foreach (var body in bodies)
            {
                // The nearest component above the body is renamed; bodies placed directly in the
                // main part have none and skip the rename. A component holding several bodies gets
                // the same name once per body.
                IComponent part = body.GetAncestor<IComponent>();
                if (part != null)
                    part.Master.Name = "XXX";
                body.Master.Layer = layer;
                // Color.Empty is passed here as the color, where the other commands pass null.
                body.Master.SetColor(null, Color.Empty);
            }

            // Runs after every body has been reassigned, so layers emptied by the loop above are
            // among those deleted.
            ScriptEnvironment scriptEnv = ScriptEnvironment.GetOrCreate(false);
            bool success = scriptEnv.RunCommand("result = Layers.DeleteEmpties()");

            ICollection<IComponent> parts = mainPart.GetDescendants<IComponent>();
            foreach (var part in parts)
            {
                // The main part's property is checked on every iteration, so it is deleted on the
                // first pass and skipped afterwards; with no components at all it is left in
                // place.
                if (mainPart.CustomProperties.ContainsKey("Identify"))
                {
                    mainPart.CustomProperties["Identify"].Delete();
                }
                // Each key is guarded by ContainsKey, so absent properties are skipped, and
                // components sharing one content master only delete its properties on the first
                // pass.
                if (part.Content.Master.CustomProperties.ContainsKey("done"))
                {
                    part.Content.Master.CustomProperties["done"].Delete();
                }
                if (part.Content.Master.CustomProperties.ContainsKey("Qty"))
                {
                    part.Content.Master.CustomProperties["Qty"].Delete();
                }
                if (part.Content.Master.CustomProperties.ContainsKey("Longueur"))
                {
                    part.Content.Master.CustomProperties["Longueur"].Delete();
                }
                if (part.Content.Master.CustomProperties.ContainsKey("Angle1"))
                {
                    part.Content.Master.CustomProperties["Angle1"].Delete();
                }
                if (part.Content.Master.CustomProperties.ContainsKey("Angle2"))
                {
                    part.Content.Master.CustomProperties["Angle2"].Delete();
                }
                if (part.Content.Master.CustomProperties.ContainsKey("perimeter"))
                {
                    part.Content.Master.CustomProperties["perimeter"].Delete();
                }
                if (part.Content.Master.CustomProperties.ContainsKey("sheet"))
                {
                    part.Content.Master.CustomProperties["sheet"].Delete();
                }
                if (part.Content.Master.CustomProperties.ContainsKey("decoupe"))
                {
                    part.Content.Master.CustomProperties["decoupe"].Delete();
                }
                if (part.Content.Master.CustomProperties.ContainsKey("bend_qty"))
                {
                    part.Content.Master.CustomProperties["bend_qty"].Delete();
                }
                if (part.Content.Master.CustomProperties.ContainsKey("classification"))
                {
                    part.Content.Master.CustomProperties["classification"].Delete();
                }
                if (part.Content.Master.CustomProperties.ContainsKey("Occ"))
                {
                    part.Content.Master.CustomProperties["Occ"].Delete();
                }
                if (part.Content.Master.CustomProperties.ContainsKey("drawing"))
                {
                    part.Content.Master.CustomProperties["drawing"].Delete();
                }
                if (part.Content.Master.CustomProperties.ContainsKey("BoundingBox"))
                {
                    part.Content.Master.CustomProperties["BoundingBox"].Delete();
                }
                if (part.Content.Master.CustomProperties.ContainsKey("ProfilName"))
                {
                    part.Content.Master.CustomProperties["ProfilName"].Delete();
                }
                if (part.Content.Master.CustomProperties.ContainsKey("ProfilDescription"))
                {
                    part.Content.Master.CustomProperties["ProfilDescription"].Delete();
                }
            }

        }
    }
}
