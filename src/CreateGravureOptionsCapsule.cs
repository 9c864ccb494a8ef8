/*
 * Registers two commands: a validate command and a main command that puts an interactive Gravure
 * tool into the active window. OnInitialize creates the option controls and leaves the main
 * command disabled. OnUpdate turns it on only when a Cryptlex LexActivator check reports a genuine
 * license or trial and a window is open. OnExecute then starts the tool. The tool shows its
 * options panel from a resource string and puts the validate command's button in its tool guide.
 * It lets only faces or notes be selected, and its click and drag handlers return false.
 */
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using System;
using System.Drawing;

namespace SpaceClaim.Api.V22.Examples
{
    [Capsule(Guid = "646db935-c703-4398-86f1-bd276dc21722")]
    partial class CreateGravureOptionsValidateCapsule : CommandCapsule
    {
        // Provides static information about the command
        public const string CommandName = "Tube_v25r1.CreateGravureOptionsValidate";
        /// <summary>
        /// Carries only static command data. The Gravure tool finds this command by CommandName
        /// through Command.GetCommand and shows it as its tool guide button.
        /// </summary>
        public CreateGravureOptionsValidateCapsule()
            : base(CommandName,
                Properties.Resources.ValidateText,
                Properties.Resources.Validate,
                Properties.Resources.CreateGravureOptionsHint)
        { }
    }
    partial class CreateGravureOptionsCapsule : CommandCapsule
    {
        // Provides static information about the command
        public const string CommandName = "Tube_v25r1.CreateGravureOptions";
        public CreateGravureOptionsCapsule()
            : base(CommandName,
                Properties.Resources.CreateGravureOptionsText,
                Properties.Resources.CreateGravureOptions,
                Properties.Resources.CreateGravureOptionsHint)
        { }

        protected override void OnInitialize(Command command)
        {
            // Starts disabled; OnUpdate decides later whether the command becomes available.
            command.IsEnabled = false;

            //controls

            GravureTextBox.Initialize();
            // Each control's Initialize runs once here, when the command is initialized, so the
            // controls exist before any Gravure tool shows the options panel.
            PoliceValueComboBox.Initialize();
            FontComboBox.Initialize();
            ProfondeurDecoupeTextBox.Initialize();
        }

        protected override void OnUpdate(Command command)
        {
            var window = Window.ActiveWindow;
            // Disabled by default, so a failed license check, a thrown exception or a missing
            // window all leave the command off.
            command.IsEnabled = false;

            try
            {
                //Short version (without product file path and setting access token) in case you are using default file path for Online Floating
                //Otherwise use Online Floating API

                Cryptlex.LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                // Product data and product id must be set before IsLicenseGenuine and
                // IsTrialGenuine can be queried.
                Cryptlex.LexActivator.SetProductId("YOUR_PRODUCT_ID", Cryptlex.LexActivator.PermissionFlags.LA_USER);
                var result = Cryptlex.LexActivator.IsLicenseGenuine();
                var trial = Cryptlex.LexActivator.IsTrialGenuine();

                // A result of 0 from either check is enough. The non-short-circuit `|` only
                // evaluates both comparisons, and both calls have already run above.
                if (result == 0 | trial == 0)
                {
                    // Even with a valid license or trial, the command is enabled only while a
                    // window is open.
                    command.IsEnabled = window is null ? false : true;
                }
            }
            catch (Cryptlex.LexActivatorException ex)
            {
                // Any LexActivator failure is shown with its code and message; the command stays
                // disabled because of the earlier reset.
                var reason = "Error code: " + ex.Code + " Error message: " + ex.Message;
                System.Windows.Forms.MessageBox.Show(reason);
            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, System.Drawing.Rectangle buttonRect)
        {
            var window = Window.ActiveWindow;
            // Replaces the window's current tool with a new Gravure instance. OnUpdate's window
            // check is what gates this call.
            window.SetTool(new Gravure());
        }

        #region Object Creation

        // Sample tool from API example
        class Gravure : Tool
        {
            private double NoteDiameter;

            /// <summary>
            /// The tool runs in solid interaction mode.
            /// </summary>
            public Gravure()
                : base(InteractionMode.Solid)
            {

            }

            public override string OptionsXml
            {
                // The options panel layout comes from the GravureOptions resource string.
                get { return Properties.Resources.GravureOptions; }
            }

            protected override void OnInitialize() { InitializeToolGuides(); }

            private void InitializeToolGuides()
            {
                ToolGuideLayout g = new ToolGuideLayout();
                // The validate command is looked up through the CommandName constant it shares
                // with CreateGravureOptionsValidateCapsule, so a renamed command still resolves.
                g.AddButton(Command.GetCommand(CreateGravureOptionsValidateCapsule.CommandName));
                // new Tool GuideLayout Command
                SetToolGuideLayout(g);
            }

            protected override IDocObject AdjustSelection(IDocObject docObject)
            {
                // Only design faces and notes pass through. Any other object maps to null, which
                // the tool treats as not selectable.
                var face = docObject as IDesignFace;
                if (face != null) return face;
                var note = docObject as INote;
                if (note != null) return note;
                return null;
            }

            protected override bool OnClickStart(System.Drawing.Point cursorPos, Line cursorRay)
            {

                // Returning false leaves the click unhandled by this tool; the same holds for the
                // click and drag handlers below.
                return false;
            }
            protected override bool OnClickEvent(System.Drawing.Point cursorPos, Line cursorRay)
            {

                return false;
            }
            protected override bool OnDragEvent(System.Drawing.Point cursorPos, Line cursorRay)
            {

                return false;
            }

            private void widthCommand_TextChanged(object sender, CommandTextChangedEventArgs e)
            {
            }
        }

        #endregion
    }



}
