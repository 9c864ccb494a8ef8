/*
 * Registers a fixed drop-down command listing the values 1 to 10 as strings. Other code reaches
 * the same command through the shared command name.
 */
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;


namespace SpaceClaim.Api.V22.Examples
{
    static class PoliceValueComboBox
    {
        /// <summary>
        /// The entries are strings, so readers must parse the selected text to get a number. Index
        /// 0 selects "1" at start.
        /// </summary>
        static readonly string[] valueList = new[] { "1","2","3","4","5","6","7","8","9","10"};

        const string commandName = "Tube_v25r1.PoliceValue";

        public static void Initialize()
        {
            Command command = Command.Create(commandName);
            command.ControlState = ComboBoxState.CreateFixed(valueList, 0);
        }

        public static Command Command
        {
            get
            {
                // Finds the command by the name given to Command.Create, so Initialize must run
                // before this is read.
                return Command.GetCommand(commandName);
            }
        }
    }
}
