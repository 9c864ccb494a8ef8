/*
 * Registers a host command under CommandName with its text, image and hint from Resources. It is
 * enabled only while a window is active, and running it hands all the work to
 * WeldmentQtyCapsule.WeldmentQty.
 */
using System.Drawing;
using System.Windows.Forms;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
    class WeldmentQtySimpleCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.WeldmentQtySimple";

        public WeldmentQtySimpleCapsule()
            : base(CommandName, Resources.WeldmentQtySimpleText, Resources.Identify, Resources.WeldmentQtySimpleHint)
        {
        }

        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = Window.ActiveWindow != null;
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            WeldmentQtyCapsule.WeldmentQty();
        }
    }
}
