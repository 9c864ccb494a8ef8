/*
 * Adds a toolbar command that runs two other add-in commands in a fixed order: first the weldment
 * nomenclature command, then the sheet-metal quantity command. OnUpdate turns the command on only
 * when a LexActivator license or trial check returns LA_OK and the active window shows a Part. A
 * LexActivatorException is shown in a message box and leaves the command disabled.
 */
using System.Drawing;
using System.Windows.Forms;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
    class BomAllCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.BomAll";

        public BomAllCapsule()
            : base(CommandName, Resources.BomAllText, Resources.ShowBom, Resources.BomAllHint)
        {
        }

        protected override void OnUpdate(Command command)
        {
            Window win = Window.ActiveWindow;
            // The command is disabled first, so a failed check or a thrown exception leaves the
            // button off.
            command.IsEnabled = false;

            try
            {
                // SetProductData needs to be called before any other functions.
                LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);
                // The following code block is used to check if license is genuine.
                int isLicenseGenuine = LexActivator.IsLicenseGenuine();
                int isTrialGenuine = LexActivator.IsTrialGenuine();

                // A genuine license or a genuine trial is enough. The window and scene test
                // applies only after one of them passes.
                if (isLicenseGenuine == LexStatusCodes.LA_OK || isTrialGenuine == LexStatusCodes.LA_OK)
                {
                    command.IsEnabled = (win != null) && win.Scene is Part;
                }
            }
            catch (LexActivatorException ex)
            {

                string errorMessage = "Error code: " + ex.Code.ToString() + " Error message: " + ex.Message;

                MessageBox.Show(errorMessage);
            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            // The nomenclature command always runs before the quantity command, and neither result
            // is checked.
            Command.Execute("Tube_v25r1.NomenclaturePartWeldmentC");
            Command.Execute("Tube_v25r1.SheetMetalQty5");
        }
    }
}
