/*
 * Registers a fixed drop-down command offering two font names, and gives other code access to that
 * same command by name.
 */
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;

namespace SpaceClaim.Api.V22.Examples
{
    static class FontComboBox
    {
        static readonly string[] fontList = new[] { "Gunplay", "Arial" };

        const string commandName = "Tube_v25r1.Font";

        public static void Initialize()
        {
            Command command = Command.Create(commandName);
            // Index 0 makes "Gunplay" the selected entry until the user picks another one.
            command.ControlState = ComboBoxState.CreateFixed(fontList, 0);
        }

        public static Command Command
        {
            get
            {
                // Looks the command up by the name Initialize used, so Initialize must run before
                // this property is read.
                return Command.GetCommand(commandName);
            }
        }
    }
}
