/*
 * Enables a command only when a LexActivator license or trial check passes, and runs ClassifyTube
 * when the command executes. OnUpdate recomputes the enabled state each time it is called, and
 * OnExecute just hands off.
 */
using System.Drawing;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using Cryptlex;
using SpaceClaim.Api.V22.Examples;

namespace SpaceClaim.Api.V22.Examples
{
    #region Command capsule
    internal partial class ClassifyScriptLayerOffCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.ClassifyScriptLayerOff";
        public ClassifyScriptLayerOffCapsule() : base(CommandName, Resources.ClassifyScriptLayerOffText, null, Resources.ClassifyHint) { }
        #endregion

        #region Script

        protected override void OnUpdate(Command command)
        {
            // The command is switched off first, so a failed check or a thrown
            // LexActivatorException leaves it disabled.
            command.IsEnabled = false;

            try
            {

                LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");
                LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", LexActivator.PermissionFlags.LA_USER);
                int isGenuine = LexActivator.IsLicenseGenuine();
                int isTrialGenuine = LexActivator.IsTrialGenuine();

                // A zero status from either call is enough to enable the command. For example, a
                // license result of 0 with a nonzero trial result still enables it.
                if (isGenuine == 0 || isTrialGenuine == 0)
                {
                    command.IsEnabled = true; // enable command
                }
            }
            catch (LexActivatorException)
            {

            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            ClassifyTube();
        }
        #endregion
    }
}
