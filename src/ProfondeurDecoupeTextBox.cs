/*
 * Registers a text-box command whose text starts as "3", and gives access to it by the shared
 * command name.
 */
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using System.Windows;

namespace SpaceClaim.Api.V22.Examples
{
    static class ProfondeurDecoupeTextBox
    {
        const string commandText = "3";
        const string commandName = "Tube_v25r1.ProfondeurDecoupeTextBox";

        public static void Initialize()
        {
            Command command = Command.Create(commandName);
            // The text is a string, so any numeric use has to parse it, and the user can replace
            // it with anything.
            command.Text = commandText;
        }

        public static Command Command
        {
            get
            {
                // Shares commandName with Initialize, which must already have created the command.
                return Command.GetCommand(commandName);
            }
        }

    }
}
