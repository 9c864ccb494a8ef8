/*
 * Clears body colors. With a non-empty selection, each selected design body, or the body owning a
 * selected face, has its color reset. With an empty selection, every design body below the main
 * part is reset instead. OnUpdate enables the command for a genuine license or trial whenever a
 * window is active, so running with nothing selected is a valid path. Selected objects of other
 * types, including edges, match no branch and are left unchanged.
 */
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Examples.Properties;
using System;
using System.Drawing;

using System.Collections.Generic;
using System.Linq;
using SpaceClaim.Api.V22.Unsupported;

namespace SpaceClaim.Api.V22.Examples
{
    class SuppressColorCapsule : CommandCapsule
    {

        public const string CommandName = "Tube_v25r1.SuppressColor"; /* guid for commands won't work */

        /// <summary>
        /// Label, image and tooltip all come from the Resources class.
        /// </summary>
        public SuppressColorCapsule() : base(CommandName, Resources.SuppressColorText, Resources.SuppressColor, Resources.SuppressColorHint)
        {
        }

        protected override void OnInitialize(Command command)
        {
            command.IsEnabled = false;
        }
        protected override void OnUpdate(Command command)
        {
            Window window = Window.ActiveWindow;
            // Disabled first, so a licensing exception leaves the command off.
            command.IsEnabled = false;
            try
            {
                Cryptlex.LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");
                Cryptlex.LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", Cryptlex.LexActivator.PermissionFlags.LA_USER);
                // Check if the license is genuine or activated trial
                int ig = Cryptlex.LexActivator.IsLicenseGenuine();
                int itg = Cryptlex.LexActivator.IsTrialGenuine();
                #region IsLicenseGenuine
                if (ig == Cryptlex.LexStatusCodes.LA_OK | itg == Cryptlex.LexStatusCodes.LA_OK)
                {
                    // No selection test here, because OnExecute treats an empty selection as the
                    // whole main part.
                    command.IsEnabled = window != null;
                }
                #endregion
            }
            catch (Cryptlex.LexActivatorException)
            {
                // Communication with the licensing server failed, proceed according to your business logic.
            }        
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            Window window = Window.ActiveWindow;
            Document doc = window.Document;
            Part mainPart = doc.MainPart;
            ICollection<IDocObject> selectedObjects = window.ActiveContext.Selection;
            IDesignBody designBody = null;
            DesignBody designB = null;

            // Count() is the LINQ extension over the selection collection; a non-zero count takes
            // the selection path.
            if (selectedObjects.Count() != 0)
            {

                foreach (var selected in selectedObjects)
                {
                    // (Do)DesignBody
                    if (selected.GetType().Name == "DesignBody")
                    {
                        designB = selected as DesignBody;
                        designB.SetColor(null, null);
                    }
                    // (Do)DesignBodyGeneral => ne lance pas car appeler à partir de l'arbre
                    else if (selected.GetType().Name == "DesignBodyGeneral")
                    {
                        designBody = selected as IDesignBody;
                        designBody.Master.SetColor(null, null);
                    }
                    // (Do)DesignFace processee
                    else if (selected.GetType().Name == "DesignFace")
                    {
                        designBody = selected.GetAncestor<IDesignBody>();
                        designBody.Master.SetColor(null, null);
                    }
                    // (Do)DesignFaceGeneral processee
                    else if (selected.GetType().Name == "DesignFaceGeneral")
                    {
                        designBody = selected.GetAncestor<IDesignBody>();
                        designBody.Master.SetColor(null, null);
                    }
                }
            }
            else if (selectedObjects.Count() == 0)
            {
                // With nothing selected, every design body at any depth in the main part has its
                // master's color reset; bodies sharing one master reset it again with the same
                // result.
                ICollection<IDesignBody> mainBodies = mainPart.GetDescendants<IDesignBody>();

                foreach (var body in mainBodies)
                {
                    body.Master.SetColor(null, null);
                }
            }
        }
    }
}
