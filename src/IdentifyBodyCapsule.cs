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
            IdentifyBodyComp();
        }

        private static void IdentifyBodyComp()
        {
            Window win = Window.ActiveWindow;
            if (win == null)
                return;
            string pathkey = @"C:\ProgramData\SpaceClaim\AddIns\QuasaTro\";
            string zhCNKey = "Tube_v25r1";
            string pathkey2CN = pathkey + zhCNKey + "\\zh-Hans\\";
            PythonRunner.RunPythonFile(Path.Combine(pathkey2CN, "IdentifyBody.scscript"));
        }
    }
}
