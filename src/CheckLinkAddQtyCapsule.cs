/*
 * Checks whether any components in the active document's main part share a template part, then
 * launches another registered command based on the result. OnUpdate enables the button only when a
 * LexActivator license or trial check passes and a window is open. OnExecute relies on that,
 * because it reads Window.ActiveWindow without a null check. Shared templates start the CreateQTY
 * command. Otherwise the part's Identify custom property chooses between SheetMetalQty5 and a
 * message box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Unsupported;

namespace SpaceClaim.Api.V22.Examples
{
    class CheckLinkAddQtyCapsule : SpaceClaim.Api.V22.Extensibility.CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.CheckLinkAddQty";


        public CheckLinkAddQtyCapsule() : base

            (
                 CommandName,

                 Examples.Properties.Resources.CreateQTYText,
                 Examples.Properties.Resources.Component,

                 Examples.Properties.Resources.CreateQTYHint
            )
        { }

        protected override void OnInitialize(Command command)
        {
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            // Starts disabled on every update, so a failed license check or a caught
            // LexActivatorException leaves the command off.
            command.IsEnabled = false;

            try
            {
                //License
                Cryptlex.LexActivator.SetProductData("YOUR_LEXACTIVATOR_PRODUCT_DATA");
                Cryptlex.LexActivator.SetProductId("YOUR_LEXACTIVATOR_PRODUCT_ID", Cryptlex.LexActivator.PermissionFlags.LA_USER);

                int isGenuine = Cryptlex.LexActivator.IsLicenseGenuine();
                int isTrialGenuine = Cryptlex.LexActivator.IsTrialGenuine();
                // A return value of zero from either check is accepted, so a genuine license or a
                // genuine trial is enough to enable the command.
                if (isGenuine == 0 | isTrialGenuine == 0)
                {
                    command.IsEnabled = Window.ActiveWindow != null;
                }
            }
            catch (Cryptlex.LexActivatorException)
            {
            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {


            //récupérer le part du doc
            Document doc = Window.ActiveWindow.Document;
            Part partActive = doc.MainPart;

            //creer un liste de id comp
            ICollection<IComponent> collectionComponentCopy = partActive.GetDescendants<IComponent>();
            // A second descendant collection is shrunk during the outer loop while the first one
            // is iterated, so each pair of components is compared only once.
            ICollection<IComponent> collectionComponent = partActive.GetDescendants<IComponent>();
            List<String> listMasterNameAll = new List<String>();
            List<IDocObject> docObjectChecked = new List<IDocObject>();

            foreach (IComponent compAct in collectionComponentCopy)
            {
                // Removing the current component first means later outer iterations only see
                // components not yet visited, which keeps a pair from being compared twice.
                collectionComponent.Remove(compAct);

                foreach (IComponent compLink in collectionComponent)
                {
                    if (compLink == compAct)
                    {
                        continue;
                    }
                    else
                    {
                        Part partAct = compAct.Master.Template;
                        Part partLink = compLink.Master.Template;
                        //rechercher du master du comp
                        if (partAct == partLink)
                        {
                            // One name is added per matching partner. With three components A, B
                            // and C on one template, A adds two entries and B adds one, three in
                            // total; only whether the list is empty is used below.
                            listMasterNameAll.Add(compAct.Content.Master.Name);
                            continue;
                        }
                    }
                }
            }

            if (listMasterNameAll.Count != 0)
            {
                //on execute le calcul de quantité
                SpaceClaim.Api.V22.Command.Execute("Tube_v25r1.CreateQTY");
            }

            if (listMasterNameAll.Count == 0)
            {
                // The Identify custom property on the main part decides between the sheet-metal
                // quantity command and a message box when no templates are shared.
                if (partActive.CustomProperties.ContainsKey("Identify"))
                {
                    SpaceClaim.Api.V22.Command.Execute("Tube_v25r1.SheetMetalQty5");

                }
                if (!partActive.CustomProperties.ContainsKey("Identify"))
                {
                    MessageBox.Show(Examples.Properties.Resources.messageIdentifyForQty);

                }
            }

        }
    }
}
