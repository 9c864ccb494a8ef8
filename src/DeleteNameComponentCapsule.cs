/*
 * Removes a fixed set of custom properties from the master of every component under the main part
 * and renames each master "Composant" followed by a running number. The command is enabled only
 * while a license or trial is reported genuine.
 */
#region

using System.Drawing;
using System.Windows.Forms;
using Cryptlex;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Modeler;
using Application = SpaceClaim.Api.V22.Application;

#endregion

namespace SpaceClaim.Api.V22.Examples
{
    internal class DeleteNameComponentCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.DeleteNameComponent";

        public DeleteNameComponentCapsule() : base(CommandName, Resources.DeleteNameComponentText,
            null,
            Resources.DeleteNameComponentHint)
        {
        }

        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = false; // Disable by default
            try
            {
                LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);

                int isGenuine = LexActivator.IsLicenseGenuine();
                int isTrial = LexActivator.IsTrialGenuine();

                // Either a genuine license or trial enables the command; otherwise it stays
                // disabled.
                if (isGenuine == LexStatusCodes.LA_OK || isTrial == LexStatusCodes.LA_OK)
                {
                    var text = "License is activated: " + isGenuine;
                    command.IsEnabled = true;
                }
                else
                {
                    var text = "License is not activated: " + isGenuine;
                    command.IsEnabled = false;
                }
            }
            catch (LexActivatorException ex)
            {
                // On a licensing error the message is shown and the command stays disabled.
                string errorText = "Error code: " + ex.Code + " Error message: " + ex.Message;
                MessageBox.Show(errorText);
            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            DeleteCustomProperties();
        }

        private static void DeleteCustomProperties()
        {
            Window win = Window.ActiveWindow;
            // Without an active window nothing is changed.
            if (win == null) return;

            Document doc = Window.ActiveWindow.Document;
            Part part = doc.MainPart;
            // Components at every depth below the main part are visited, in the order
            // GetDescendants returns them.
            var components = part.GetDescendants<IComponent>();
            var numCompo = components.Count;
            int ncompo = 0;
            foreach (var component in components)
            {
                string name = component.Content.Master.Name;
                // The counter is incremented before use, so the first component becomes
                // "Composant1".
                ncompo++;
                // Each key is checked with ContainsKey before it is deleted, so masters that lack
                // a property are left as they are.
                if (component.Content.Master.CustomProperties.ContainsKey("Qty"))
                {
                    component.Content.Master.CustomProperties["Qty"].Delete();
                }

                if (component.Content.Master.CustomProperties.ContainsKey("Longueur"))
                {
                    component.Content.Master.CustomProperties["Longueur"].Delete();
                }

                if (component.Content.Master.CustomProperties.ContainsKey("Angle1"))
                {
                    component.Content.Master.CustomProperties["Angle1"].Delete();
                }

                if (component.Content.Master.CustomProperties.ContainsKey("Angle2"))
                {
                    component.Content.Master.CustomProperties["Angle2"].Delete();
                }

                if (component.Content.Master.CustomProperties.ContainsKey("done"))
                {
                    component.Content.Master.CustomProperties["done"].Delete();
                }

                if (component.Content.Master.CustomProperties.ContainsKey("Qty"))
                {
                    component.Content.Master.CustomProperties["Qty"].Delete();
                }

                if (component.Content.Master.CustomProperties.ContainsKey("Occ"))
                {
                    component.Content.Master.CustomProperties["Occ"].Delete();
                }

                if (component.Content.Master.CustomProperties.ContainsKey("classification"))
                {
                    component.Content.Master.CustomProperties["classification"].Delete();
                }
                // The rename is applied to the shared master. If three components point to one
                // master, it is renamed three times and keeps the last number given.
                component.Content.Master.Name = "Composant"+ncompo.ToString();
            }
        }

      
    }
}
