/*
 * Creates and exposes a named command whose Text holds the junction gap value, with a starting
 * text of "1.5".
 */
using SpaceClaim.Api.V22;

namespace SpaceClaim.Api.V22.Examples
{
    static class JunctionPiquageGapTextBox
    {
        const string commandName = "Tube_v25r1.JunctionPiquageGapTextBox";
        /// <summary>
        /// Initial text of the gap field; readers get it through Command.Text.
        /// </summary>
        const string commandText = "1.5";

        static public void Initialize()
        {
            // Initialize must run before the Command getter is used, since the getter only looks
            // the command up by name.
            Command command = SpaceClaim.Api.V22.Command.Create(commandName);
            command.Text = commandText;
        }

        static public Command Command
        {
            get { return SpaceClaim.Api.V22.Command.GetCommand(commandName); }
        }
    }
}
