/*
 * Deletes every empty layer in the active document by running the script command
 * Layers.DeleteEmpties through the host's scripting environment. OnUpdate enables the command only
 * when IsLicenseGenuine returns LA_OK. No trial status is queried, so a trial alone does not
 * enable it, and there is no window or selection test. When the licensing library throws, the
 * error code and message are shown in a message box and the command stays disabled.
 */
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Examples.Properties;
using System.Drawing;
using System.Windows.Forms;
using SpaceClaim.Api.V22.Unsupported;

namespace SpaceClaim.Api.V22.Examples
{
    class RemoveEmptyLayerCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.RemoveEmptyLayer"; /* guid for commands won't work */

        /// <summary>
        /// Label, image and tooltip all come from the Resources class.
        /// </summary>
        public RemoveEmptyLayerCapsule() : base(CommandName, Resources.RemoveEmptyLayerText, Resources.RemoveLayer, Resources.RemoveEmptyLayerHint)
        {
        }

        protected override void OnInitialize(Command command)
        {
            // Starts disabled until OnUpdate has checked the license.
            command.IsEnabled = false;
        }
        protected override void OnUpdate(Command command)
        {
            // Disabled first, so an exception thrown by the licensing calls leaves it off.
            command.IsEnabled = false;
            try
            {
                Cryptlex.LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");
                Cryptlex.LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", Cryptlex.LexActivator.PermissionFlags.LA_USER);
                // Check if the license is genuine
                int ig = Cryptlex.LexActivator.IsLicenseGenuine();
                #region IsLicenseGenuine
                // Only LA_OK enables the command; every other status code falls to the default
                // branch.
                switch (ig)
                {
                    case Cryptlex.LexStatusCodes.LA_OK:
                        string messageGenuine = "License is activated: " + ig.ToString();
                        command.IsEnabled = true;
                        break;
                    default:
                        // The user's license is NOT legit, user should not be allowed to use the app.
                        string message = "License is not activated: " + ig.ToString();
                        command.IsEnabled = false;
                        break;
                }
                #endregion
            }
            catch (Cryptlex.LexActivatorException e)
            {
                // Builds the text from the exception's status code and message and shows it in a
                // modal box.
                string msg = "Error code: " + e.Code.ToString() + " Error message: " + e.Message;
                MessageBox.Show(msg);
                // Communication with the licensing server failed, proceed according to your business logic.
            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            Document doc = Window.ActiveWindow.Document;
            Window window = Window.ActiveWindow;
            Part part = window.Document.MainPart;

            // GetOrCreate(false) returns the scripting environment, in which the command text is
            // run as a script instead of through the C# API.
            ScriptEnvironment scriptEnv = ScriptEnvironment.GetOrCreate(false);
            // The script stores the call's return value in a script variable named result, and the
            // layer removal happens inside this single call.
            bool success = scriptEnv.RunCommand("result = Layers.DeleteEmpties()");

        }
    }
}
