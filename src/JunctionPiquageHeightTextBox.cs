using System.Windows.Forms;
using SpaceClaim.Api.V22;

namespace SpaceClaim.Api.V22.Examples
{
    // this capsule works like a JunctionPiquageHeightTextBox control
    //
    // the command is created dynamically so it lacks an icon, label, and menu.
    // we could also declare a CommandCapsule class and add these without much difficulty.
    internal static class JunctionPiquageHeightTextBox
    {
        private const string commandName = "Tube_v25r1.JunctionPiquageHeightTextBox";
        private const string commandText = "10"; 

        public static void Initialize()
        {
            // This 'factory method' ensures that we never get more than one JunctionPiquageHeight textbox command.
            Command myCommand = Command.Create(commandName);

            myCommand.Text = commandText;
        }

        // Define getter-only property Command as object representing the JunctionPiquageHeight textbox
        public static Command Command
        {
            get
            {
                return Command.GetCommand(commandName);
            }
        }
    }
}
