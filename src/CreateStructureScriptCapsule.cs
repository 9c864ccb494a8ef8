/*
 * Command that, when a genuine license or trial is found and a window is open, runs a SpaceClaim
 * script file with PythonRunner from a language subfolder of a fixed add-in folder.
 */
using System.Drawing;
using System.Windows.Forms;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
    class CreateStructureScriptCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.CreateStructureScript";

        public CreateStructureScriptCapsule()
            : base(CommandName, Resources.CreateStructureScriptText, Resources.CreateStructureImage, Resources.CreateStructureScriptHint)
        {
        }

        protected override void OnUpdate(Command command)
        {
            // Starts disabled, so a failed check or an exception keeps the button off.
            command.IsEnabled = false;
            try
            {
                LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);
                int isLicenseGenuine = LexActivator.IsLicenseGenuine();
                int isTrialGenuine = LexActivator.IsTrialGenuine();
                // Either a genuine license or a genuine trial enables the command, and then only
                // if a window is open.
                if (isLicenseGenuine == LexStatusCodes.LA_OK || isTrialGenuine == LexStatusCodes.LA_OK)
                {
                    command.IsEnabled = Window.ActiveWindow != null;
                }
            }
            catch (LexActivatorException ex)
            {
                // LexActivator errors are reported with their code and message; the command stays
                // disabled.
                MessageBox.Show("Error code: " + ex.Code + " Error message: " + ex.Message);
            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            string addinPath = @"C:\ProgramData\SpaceClaim\AddIns\QuasaTro\";
            // The script folder is the fixed add-in root, then the add-in name, then the zh-Hans
            // subfolder. The path ends with a backslash, so Path.Combine only appends the file
            // name.
            string languagePath = addinPath + "Tube_v25r1" + "\\zh-Hans\\";
            PythonRunner.RunPythonFile(System.IO.Path.Combine(languagePath, "CreateStructure.scscript"));
        }
    }
}
