/*
 * Removes the " - qtyN" suffix that the quantity command appends, from every component name under
 * the main part of the active document. OnUpdate enables the command after a LexActivator licence
 * or trial check, and shows the error code and message in a message box if the check throws.
 * OnExecute only calls the renaming routine.
 */
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SpaceClaim.Api.V22.Examples
{
    [Capsule(Guid = "646db935-c703-4398-86f1-bd276dc21727")]
    partial class DeleteSuffixComponentCapsule : CommandCapsule
    {
        // Provides static information about the command
        public const string CommandName = "Tube_v25r1.DeleteSuffixComponent";
        /// <summary>
        /// The command is registered with text and hint resources but no icon.
        /// </summary>
        public DeleteSuffixComponentCapsule()
            : base(CommandName,
                Properties.Resources.DeleteSuffixComponentText,
                null,
                Properties.Resources.DeleteSuffixComponentHint)
        { }
    }

    partial class DeleteSuffixComponentCapsule
    {
        #region Command Update and Execute Code
       
        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = false;
            try
            {
                //Short version (without product file path and setting access token) in case you are using default file path for Online Floating
                //Otherwise use Online Floating API

                Cryptlex.LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                Cryptlex.LexActivator.SetProductId("YOUR_PRODUCT_ID", Cryptlex.LexActivator.PermissionFlags.LA_USER);
                var result = Cryptlex.LexActivator.IsLicenseGenuine();
                var trial = Cryptlex.LexActivator.IsTrialGenuine();

                // A status of 0 from either the licence check or the trial check enables the
                // command; any other result keeps it disabled.
                if (result == 0 || trial == 0)
                {
                    string value = "License is activated: " + result;
                    command.IsEnabled = true;
                }
                else
                {
                    string value = "License is not activated: " + result;
                    command.IsEnabled = false;
                }
            }
            catch (Cryptlex.LexActivatorException ex)
            {
                string reason = "Error code: " + ex.Code + " Error message: " + ex.Message;
                // Unlike the quantity command, a licensing exception here is shown to the user.
                System.Windows.Forms.MessageBox.Show(reason);
            }
        }
        
        protected override void OnExecute(Command command, ExecutionContext context, System.Drawing.Rectangle buttonRect)
        {
            DeleteQtySuffix();
        }
        #endregion


        /// <summary>
        /// Returns without changes when no window is active; otherwise it renames each component
        /// found under the main part.
        /// </summary>
        static void DeleteQtySuffix()
        {
            Window window = Window.ActiveWindow;
            if (window == null) return;
            Document doc = Window.ActiveWindow.Document;
            Part mainPart = doc.MainPart;
            ICollection<IComponent> mainComps = mainPart.GetDescendants<IComponent>();
            int nbMainComp = mainComps.Count;

            int counter = 0;
            foreach (IComponent comp in mainComps)
            {
                // The pattern only matches at the end of the name and needs the leading " - ":
                // "Tube-L1200 - qty3" becomes "Tube-L1200", while a bare "qty3" is left unchanged.
                comp.Master.Name = System.Text.RegularExpressions.Regex.Replace(comp.Master.Name, @" - qty\d+$", "");

            }
        }
    }

   



}
