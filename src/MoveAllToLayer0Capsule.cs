/*
 * Removes the "classification" property from each body's part and moves every body in the active
 * document to a layer named "Calque0" or "Layer0". It then runs the RemoveEmptyLayer command. The
 * button is enabled only with a genuine license or trial and an active window.
 */
using System.Collections.Generic;
using System.Drawing;
using SpaceClaim.Api.V22.Extensibility;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
    class MoveAllToLayer0Capsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.MoveAllToLayer0";

        public MoveAllToLayer0Capsule()
            : base("Tube_v25r1.MoveAllToLayer0"
                    , Properties.Resources.MoveAllToLayer0Text
                    , Properties.Resources.CreateLayers
                    , Properties.Resources.MoveToLayer0Hint
                    )
        {
        }




        protected override void OnInitialize(Command command)
        {
            // Disable the flytout button until the command is
            // enabled during updates.
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            Window window = Window.ActiveWindow;
            // Starts disabled. A LexActivator exception is caught without a message, so a
            // licensing error leaves the button off.
            command.IsEnabled = false;

            try
            {
                LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);

                var isLicenseGenuine = LexActivator.IsLicenseGenuine();
                var isTrialGenuine = LexActivator.IsTrialGenuine();

                if (isLicenseGenuine == LexActivator.LA_OK || isTrialGenuine == LexActivator.LA_OK)
                {
                    // A genuine license alone is not enough; an active window is also required
                    // because OnExecute uses it directly.
                    command.IsEnabled = window != null;
                }

            }

            catch (LexActivatorException)
            {
            }


        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            Window window = Window.ActiveWindow;
            Document doc = window.Document;
            Part mainPart = Window.ActiveWindow.Document.MainPart;

            Layer layer0 = null;
            // Layer traitement
            Layer targetLayer1 = doc.GetLayer("Calque0");
            Layer targetLayer2 = doc.GetLayer("Layer0");

            // When only one of the two names exists, that layer is used. When both exist, or
            // neither does, layer0 stays null.
            if (targetLayer1 == null){layer0 = targetLayer2;}
            if (targetLayer2 == null){ layer0 = targetLayer1;}

            ICollection<IDesignBody> allBodies = mainPart.GetDescendants<IDesignBody>();

            foreach (IDesignBody body in allBodies)
            {
                // The property lives on the part master, so for bodies sharing a master the first
                // removes it and the rest find no key.
                if (body.GetAncestor<IPart>().Master.CustomProperties.ContainsKey("classification"))
                {
                    body.GetAncestor<IPart>().Master.CustomProperties["classification"].Delete();
                }
                    body.Master.Layer = layer0;
            }
            // Runs another command by its id after the move, so the layers emptied here are
            // removed.
            Command.Execute("Tube_v25r1.RemoveEmptyLayer");
        }
    }
}
