using SpaceClaim.Api.V22;

namespace SpaceClaim.Api.V22.Examples
{
    // this capsule retains control state for a JunctionPiquageLength spin box
    //
    // the command is created dynamically so it lacks an icon, label, and menu.
    // we could also declare a CommandCapsule class and add these without much difficulty.
    internal static class JunctionPiquageLengthSpinBox
    {
        private const string commandName = "Tube_v25r1.JunctionPiquageLength";

        public static void Initialize()
        {
            // The creation of a command by name guarantees that the command can be used later
            Command myCommand = Command.Create(commandName);

            // Control state makes this behave like a SpinBox control
            myCommand.ControlState = SpinBoxState.Create(15.0,  // initial value of 15
                                                  5.0,  // minimum value of 5
                                                  100.0  // maximum value of 100
                                                 );
        }

        public static Command Command
        {
            get
            {
                return Command.GetCommand(commandName);
            }
        }

        public static double Value
        {
            get
            {
                SpinBoxState controlState = (SpinBoxState)Command.ControlState;
                return (double)controlState.Value;
            }
            set
            {
                SpinBoxState controlState = (SpinBoxState)Command.ControlState;
                Command.ControlState = SpinBoxState.Create(value,
                                                            controlState.MinimumValue,
                                                            controlState.MaximumValue);
            }
        }
    }
}
