/*
 * Command that, when licensed and a window is open, starts a tool that shows the junction options
 * panel. It creates the three option commands (length, height, gap) in OnInitialize. The tool sets
 * its status text, loads its options layout from a resource and places the validate command's
 * button in its tool guide.
 */
using System.Drawing;
using System.Windows.Forms;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
    class JunctionPiquageOptionsCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.JunctionPiquageOptions";

        public JunctionPiquageOptionsCapsule()
            : base(CommandName, Resources.messageJunctionPiquageOptions, Resources.JunctionPiquage, Resources.JunctionPiquageOptionsHint)
        {
        }

        protected override void OnInitialize(Command command)
        {
            // Starts disabled; the option controls are created here once so the tool's panel can
            // use them.
            command.IsEnabled = false;
            JunctionPiquageLengthSpinBox.Initialize();
            JunctionPiquageHeightTextBox.Initialize();
            // Creates the gap command with its default "1.5" text.
            JunctionPiquageGapTextBox.Initialize();
        }

        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = false;
            try
            {
                LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);
                int isLicenseGenuine = LexActivator.IsLicenseGenuine();
                int isTrialGenuine = LexActivator.IsTrialGenuine();
                // Either a genuine license or a genuine trial enables the command, and only with
                // an open window.
                if (isLicenseGenuine == LexStatusCodes.LA_OK || isTrialGenuine == LexStatusCodes.LA_OK)
                {
                    command.IsEnabled = Window.ActiveWindow != null;
                }
            }
            catch (LexActivatorException ex)
            {
                // LexActivator errors are shown; the command stays disabled.
                MessageBox.Show("Error code: " + ex.Code + " Error message: " + ex.Message);
            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            // Installs a new options tool in the active window, which OnUpdate has required to
            // exist.
            Window.ActiveWindow.SetTool(new JunctionPiquageOptionsTool());
        }

        class JunctionPiquageOptionsTool : Tool
        {
            public JunctionPiquageOptionsTool()
                : base(InteractionMode.Solid)
            {
            }

            public override string OptionsXml
            {
                get { return Resources.JunctionPiquageOptions; }
            }

            protected override void OnInitialize()
            {
                // The status bar shows the same resource text used as the command's label.
                StatusText = Resources.messageJunctionPiquageOptions;
                var layout = new ToolGuideLayout();
                // The validate command is found by
                // JunctionPiquageOptionsValidateCapsule.CommandName and shown as the tool guide's
                // only button.
                layout.AddButton(Command.GetCommand(JunctionPiquageOptionsValidateCapsule.CommandName));
                SetToolGuideLayout(layout);
            }
        }
    }
}
