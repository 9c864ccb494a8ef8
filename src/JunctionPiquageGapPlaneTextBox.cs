/*
 * Creates a command whose Text holds a value, "1.5" at start, and looks it up again by the same
 * name. Initialize has to run first so that Command finds a registered command.
 */
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Examples.Properties;
using System.Windows.Forms;

using SpaceClaim.Api.V22.Unsupported;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
    static class JunctionPiquageGapPlaneTextBox
    {
        const string commandName = "Tube_v25r1.JunctionPiquageGapPlaneTextBox";
        /// <summary>
        /// Initial text placed on the command when it is created.
        /// </summary>
        const string commandText = "1.5";

        static public void Initialize()
        {
            Command command = SpaceClaim.Api.V22.Command.Create(commandName);
            command.Text = commandText;
        }

        static public Command Command
        {
            get { return SpaceClaim.Api.V22.Command.GetCommand(commandName); }
        }
    }
}
