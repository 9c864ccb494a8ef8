/*
 * Keeps the tenon tube length in a named spin-box command: Initialize registers it with a starting
 * state, and Value reads that number or installs a new state with the same bounds.
 */
using System.Drawing;
using System.Windows.Forms;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Geometry;
using Application = SpaceClaim.Api.V22.Application;
using Point = SpaceClaim.Api.V22.Geometry.Point;

namespace SpaceClaim.Api.V22.Examples
{
    internal static class TenonTubeLengthSpinBox
    {
        const string commandName = "Tube_v25r1.TenonTubeLength";

        public static void Initialize()
        {
            Command command = Command.Create(TenonTubeLengthSpinBox.commandName);
            // Starts at 30 within 10 to 300; the casts to SpinBoxState in Value depend on this
            // state being set here first.
            command.ControlState = SpinBoxState.Create(30, 10, 300);
        }

        public static Command Command
        {
            get { return Command.GetCommand(commandName); }
        }

        public static double Value
        {
            get
            {
                SpinBoxState myControlState = (SpinBoxState)Command.ControlState;
                return myControlState.Value;
            }
            set
            {
                SpinBoxState oldState = (SpinBoxState)Command.ControlState;
                // Setting 45, for example, creates a new state of 45 that keeps the bounds 10 and
                // 300.
                Command.
                    ControlState = SpinBoxState.Create(value, oldState.MinimumValue, oldState.MaximumValue);
            }
        }
    }
}
