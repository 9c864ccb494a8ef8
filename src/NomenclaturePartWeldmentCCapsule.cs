/*
 * Offers a SpaceClaim command that is enabled only when a Cryptlex license or trial check passes
 * and the active window shows a Part. Running the command calls NomenclaturePartWeldmentC.
 */
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
    partial class NomenclaturePartWeldmentCCapsule : CommandCapsule
    {
        /// <summary>
        /// Passed to the base constructor as the command's identifier, along with the resource
        /// text, image and hint.
        /// </summary>
        public const string CommandName = "Tube_v25r1.NomenclaturePartWeldmentC";

        public NomenclaturePartWeldmentCCapsule()
            : base(CommandName, Properties.Resources.NomenclaturePartWeldmentText, Properties.Resources.ProfilNomenclaturePartImage, Properties.Resources.NomenclaturePartWeldmentHint)
        { }

        protected override void OnUpdate(Command command)
        {
            var window = Window.ActiveWindow;
            // Starts disabled, so a thrown LexActivatorException or a failed check leaves the
            // command off.
            command.IsEnabled = false;
            try
            {
                string productData = "PRODUCT_DATA_PLACEHOLDER";
                string productId = "PRODUCT_ID_PLACEHOLDER";

                // Product data and id are set on every update, before the genuineness checks that
                // follow.
                Cryptlex.LexActivator.SetProductData(productData);
                Cryptlex.LexActivator.SetProductId(productId, Cryptlex.LexActivator.PermissionFlags.LA_USER);

                int license = Cryptlex.LexActivator.IsLicenseGenuine();
                int trial = Cryptlex.LexActivator.IsTrialGenuine();

                // Either check alone is enough. For example, a failed license with a trial
                // returning LA_OK still enables the command.
                if (license == LexStatusCodes.LA_OK || trial == LexStatusCodes.LA_OK)
                {
                    command.IsEnabled = (window != null) && (window.Scene is Part);
                }
            }
            catch (Cryptlex.LexActivatorException)
            {
            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            NomenclaturePartWeldmentC();
        }
    }
}
