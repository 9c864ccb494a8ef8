/*
 * An options page that creates its command once, on first access, and hands the loading and saving
 * of option values to its own control type.
 */
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using System.Windows.Forms;

namespace SpaceClaim.Api.V22.Examples {
    internal class WeldmentsOptionsPage : OptionsPage {
        private Command command;

        public override Command Command {
            get {
                // Created lazily and kept alive through the API, so the same command is returned
                // on every later access.
                if (command == null) {
                    command = Command.Create("Tube_v25r1.WeldmentsOptionsPage");
                    command.Text = Resources.Tube_v25r1OptionsPageText;
                    command.Hint = Resources.Tube_v25r1OptionsPageHint;
                    command.HintImage = Resources.InsertTubeProfil;
                    Api.KeepAlive(command, true);
                }
                return command;
            }
        }

        public override Control CreateControl() {
            return new WeldmentsOptionsPageControl();
        }

        public override void OnLoad(Control pageControl) {
            // The cast needs the control made by CreateControl; OnLoad and OnSave both pass the
            // work to that control.
            WeldmentsOptionsPageControl weldmentsOptionsPageControl = (WeldmentsOptionsPageControl)pageControl;
            weldmentsOptionsPageControl.LoadOptions();
        }

        public override void OnSave(Control pageControl) {
            WeldmentsOptionsPageControl weldmentsOptionsPageControl = (WeldmentsOptionsPageControl)pageControl;
            weldmentsOptionsPageControl.SaveOptions();
        }
    }
}
