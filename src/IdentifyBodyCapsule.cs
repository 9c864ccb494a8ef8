/*
 * Adds a command that runs the IdentifyBody.scscript script from the add-in's zh-Hans folder
 * through PythonRunner. It is enabled whenever a window is active and has no license check.
 */
using System.Drawing;
using System.IO;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;

namespace SpaceClaim.Api.V22.Examples
{
    class IdentifyBodyCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.IdentifyBody";

        public IdentifyBodyCapsule()
            : base(CommandName,Resources.IdentifyBodyText, Resources.IdentifyBody, Resources.IdentifyBodyHint)
        {
        }

        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = Window.ActiveWindow != null;
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            IdentifyBody();
        }

        private static void IdentifyBody()
        {
            Window win = Window.ActiveWindow;
            if (win == null)
                return;
            // The folder is a fixed path, so the script must exist exactly there. scriptFolder
            // already ends with a separator, so Path.Combine just appends the file name.
            string addInsFolder = @"C:\ProgramData\SpaceClaim\AddIns\QuasaTro\";
            string projectName = "Tube_v25r1";
            string scriptFolder = addInsFolder + projectName + "\\zh-Hans\\";
            PythonRunner.RunPythonFile(Path.Combine(scriptFolder, "IdentifyBody.scscript"));
        }
    }
}
