/*
 * Registers a text-box command that starts empty, and gives other code access to it by the shared
 * command name.
 */
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using System.Windows;

namespace SpaceClaim.Api.V22.Examples
{
    static class GravureTextBox
    {
        const string commandText = @"";
        const string commandName = "Tube_v25r1.GravureTextBox";

        public static void Initialize()
        {
            Command command = Command.Create(commandName);
            // The text starts empty, so readers see an empty string until the user types
            // something.
            command.Text = commandText;
        }

        public static Command Command
        {
            get
            {
                // Uses the name given to Command.Create, so Initialize has to run first.
                return Command.GetCommand(commandName);
            }
        }

    }
}
