/*
 * Registers a named spin-box command for a gap length; Initialize installs its state, and the
 * Command and Value properties later look the command up by name to read or replace that state.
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
    internal static class TenonTubeGapLengthSpinBox
    {
        const string commandName = "Tube_v25r1.TenonTubeGapLength";

        public static void Initialize()
        {
            Command command = SpaceClaim.Api.V22.Command.Create(TenonTubeGapLengthSpinBox.commandName);
            // Arguments are value, minimum, maximum (the Value setter passes them in the same
            // order), so the gap starts at 2 within 1 to 10.
            command.ControlState = SpinBoxState.Create(2, 1, 10);
        }

        public static SpaceClaim.Api.V22.Command Command
        {
            get { return SpaceClaim.Api.V22.Command.GetCommand(commandName); }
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
                // A new state is built instead of changing the old one, and it keeps the old
                // bounds; the value is passed on unclamped here.
                Command.ControlState = SpinBoxState.Create(value, oldState.MinimumValue, oldState.MaximumValue);
            }
        }
    }
}
