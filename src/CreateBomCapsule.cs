/*
 * Provides a toolbar command that is enabled only when a license or trial check passes and a
 * window is open. When run, it hands the work to the command named CreateCustomBom. OnInitialize
 * sets the starting state, and OnUpdate recomputes it.
 */
using System.Drawing;
using System.Windows.Forms;
using SpaceClaim;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Geometry;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
    class CreateBomCapsule : CommandCapsule
    {

        public const string CommandName = "Tube_v25r1.CreateBom";

        public CreateBomCapsule()
            : base(CommandName, Resources.CreateBomText, Resources.CreateBom, Resources.CreateBomHint)
        {

        }

        protected override void OnInitialize(Command command)
        {
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            Window ActiveWindow = Window.ActiveWindow;
            // Starts disabled, so a failed check or a caught exception leaves the command
            // unavailable.
            command.IsEnabled = false;

            try
            {
                // Product data and ID are set before the genuineness checks below query the
                // license.
                LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);
                int isLicenseGenuine = LexActivator.IsLicenseGenuine();
                int isTrialGenuine = LexActivator.IsTrialGenuine();


                // A zero status from either check is enough, but the command is enabled only when
                // a window is active.
                if (isLicenseGenuine == 0 | isTrialGenuine == 0)
                {
                    command.IsEnabled = ActiveWindow != null;
                }
            }
            catch (LexActivatorException)
            {
            }

        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            // Runs the CreateCustomBom command and does nothing else.
            Command.Execute("CreateCustomBom");
        }


    }
}
