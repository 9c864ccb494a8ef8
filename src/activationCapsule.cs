/*
 * A host command, always enabled, that asks for a licence key in a small modal dialog and tries to
 * activate it through LexActivator. It reports the resulting status, or the error thrown, in a
 * message box. Closing or cancelling the dialog returns before any LexActivator call is made.
 */
using System.Drawing;
using System.Windows.Forms;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
    class activationCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.activation";

        public activationCapsule()
            : base(CommandName, Resources.activationCommandText, Resources.activation, Resources.activationCommandHint)
        {
        }

        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = true;
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            // The using block disposes the dialog and its controls once activation has been
            // attempted or the dialog has been cancelled.
            using (var form = new Form { Text = Resources.activationCommandText, Width = 420, Height = 130, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                var key = new TextBox { Left = 10, Top = 10, Width = 380 };
                var ok = new Button { Text = "OK", Left = 310, Top = 45, DialogResult = DialogResult.OK };
                form.Controls.AddRange(new Control[] { key, ok });
                // Pressing Enter in the key box confirms the dialog, just as clicking OK does.
                form.AcceptButton = ok;
                if (form.ShowDialog() != DialogResult.OK)
                    return;
                try
                {
                    // The product data and product id are set before the key, and the key before
                    // ActivateLicense, so that activation uses all three.
                    LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                    LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);
                    LexActivator.SetLicenseKey(key.Text);
                    int status = LexActivator.ActivateLicense();
                    // Only LA_OK counts as success. Any other status is shown with its numeric
                    // code, so a refused key still ends with a message and not an exception.
                    MessageBox.Show(status == LexStatusCodes.LA_OK ? "Licence activée." : "Activation refusée, code : " + status);
                }
                catch (LexActivatorException ex)
                {
                    MessageBox.Show("Error code: " + ex.Code + " Error message: " + ex.Message);
                }
            }
        }
    }
}
