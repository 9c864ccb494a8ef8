/*
 * Defines a ribbon command whose button is enabled only while a LexActivator license or trial
 * check succeeds and a window is open. Clicking it hands off to the command registered under the
 * name "CreateDefaultBom".
 */
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using Window = SpaceClaim.Api.V22.Window;
using Cryptlex;
using System.Drawing;

namespace SpaceClaim.Api.V22.Examples
{
    internal class CreateBomDefaultCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.CreateBomDefault";

        public CreateBomDefaultCapsule()
            : base(CommandName /* Name of this command */,
                    Properties.Resources.CreateBomText /* The text displayed on the button */,
                    Properties.Resources.CreateBom /* An image displayed on the button */,
                    Properties.Resources.CreateBomHint /* The tooltip shown for the button */)
        { }

        protected override void OnInitialize(Command command)
        {
            // The button starts disabled until the first OnUpdate runs the license check.
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            Window window = Window.ActiveWindow;
            // Disabling first means that any non-zero status or a caught exception leaves the
            // button off.
            command.IsEnabled = false;
            try
            {
                LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");

                LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", LexActivator.PermissionFlags.LA_USER);

                var IsLicenseGenuine = LexActivator.IsLicenseGenuine();
                var IsTrialGenuine = LexActivator.IsTrialGenuine();
                // The non-short-circuit | runs both status queries every time. A return of 0 from
                // either one enables the button, but only if a window is active.
                if (IsLicenseGenuine == 0 | IsTrialGenuine == 0)
                {
                    command.IsEnabled = window != null;
                }
            }
            catch (LexActivatorException ex) { }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            // Runs the other command by its name, so its behaviour depends on whatever is
            // registered under that name.
            SpaceClaim.Api.V22.Command.Execute("CreateDefaultBom");
        }
    }
}
