/*
 * Command that runs IdentifySameTubeCompCapsule.IdentifySameTubeComp. It needs only an open window
 * and does no license check.
 */
using System.Drawing;
using System.Windows.Forms;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
    class IdentifySameTubeCompPlacementCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.IdentifySameTubeCompPlacement";

        public IdentifySameTubeCompPlacementCapsule()
            : base(CommandName, Resources.LinkPlacementText, Resources.LinkPlacement, Resources.LinkPlacementHint)
        {
        }

        protected override void OnUpdate(Command command)
        {
            // The only condition is an open window; no LexActivator check is made here.
            command.IsEnabled = Window.ActiveWindow != null;
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            // All work happens in the static method of the other capsule.
            IdentifySameTubeCompCapsule.IdentifySameTubeComp();
        }
    }
}
