/*
 * Builds a tube report from the active document in two passes. GetComponent walks every component
 * under the main part and keeps those whose master is classified "tube" and carries the needed
 * custom properties, recording one Comp per distinct master. GetProfilType then groups those
 * records by ProfilDescription and sums quantity times length for each group. It works out how
 * many stock bars of the configured length cover that sum and writes both figures back as custom
 * properties. OnExecute must run the passes in that order, and the command is enabled only when
 * the LexActivator license or trial check passes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SpaceClaim;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using Cryptlex;
using SpaceClaim.Api.V22.Modeler;

namespace SpaceClaim.Api.V22.Examples
{
    class RapportTubeCapsule : CommandCapsule
    {

        public const string CommandName = "Tube_v25r1.RapportTube";

        public RapportTubeCapsule() : base(CommandName, Resources.RapportTubeText, Resources.Word, Resources.RapportHint)
        {
        }

        protected override void OnInitialize(Command command)
        {
            // Starts disabled; OnUpdate decides when it becomes available.
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {

            // Reset to disabled on every update, so a failed or throwing license check leaves the
            // command off.
            command.IsEnabled = false;

            try
            {
                LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);
                int isLicenseGenuine = LexActivator.IsLicenseGenuine();
                int isTrialGenuine = LexActivator.IsTrialGenuine();


                // Either check returning zero, LexActivator's success code, is enough to enable
                // the command.
                if (isLicenseGenuine == 0 | isTrialGenuine == 0)
                {
                    command.IsEnabled = true;
                }
            }
            catch (LexActivatorException)
            {
            }

        }

        /// <summary>
        /// Filled by GetComponent during OnExecute and read by GetProfilType, so it must be set
        /// before profile grouping runs.
        /// </summary>
        public List<Comp> component { get; set; }
        public List<Tube> tube { get; set; }

        /// <summary>
        /// Result of GetProfilType, one entry per distinct ProfilDescription.
        /// </summary>
        public List<ProfilType> profiltype { get; set; }
        public List<ProfilTypeDetails> profiltypedetails { get; set; }

        /// <summary>
        /// Returns one Comp per distinct master among the main part's descendant components. It
        /// skips any master whose classification is missing or not "tube", any that has an "Occ"
        /// property, and any that lacks ProfilDescription or Longueur. Qty defaults to "1" when
        /// absent, and all values stay as strings for GetProfilType to parse.
        /// </summary>
        private List<Comp> GetComponent()
        {


            Document doc = Window.ActiveWindow.Document;
            Window window = Window.ActiveWindow;
            List<Comp> listComponent = new List<Comp>();
            Part Mainpart = doc.MainPart;

            string classification = "";
            string ProfilName = "";
            string ProfilDescription = "";
            string qty = "";
            string Longueur = "";


            ICollection<IComponent> descendants = Mainpart.GetDescendants<IComponent>();

            foreach (IComponent component in descendants)
            {
                // Any "infos" property is removed from every visited master, including ones
                // skipped later for classification.
                if (component.Content.Master.CustomProperties.ContainsKey("infos"))
                {
                    component.Content.Master.CustomProperties["infos"].Delete();
                }

                // A master with no classification property, or one whose value is not "tube", is
                // skipped.
                if (component.Content.Master.CustomProperties.ContainsKey("classification"))
                {
                    if (component.Content.Master.CustomProperties["classification"].Value.ToString() != "tube")
                    {
                        continue;
                    }
                    else if (component.Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                    {
                        classification = component.Content.Master.CustomProperties["classification"].Value.ToString();
                    }
                }
                else
                {
                    continue;
                }


                // Components sharing a master appear once: a later occurrence finds its master
                // already in listComponent. Masters flagged "Occ" are excluded outright.
                if (component.Content.Master.CustomProperties.ContainsKey("Occ") || listComponent.Any(c => c.CompSpaceClaim.Content.Master == component.Content.Master))
                {
                    continue;
                }

                // ProfilName is cleared for each component because it is optional.
                // ProfilDescription and Longueur need no reset, since a missing one skips the
                // component.
                ProfilName = "";
                if (component.Content.Master.CustomProperties.ContainsKey("ProfilName"))
                {
                    ProfilName = component.Content.Master.CustomProperties["ProfilName"].Value.ToString();
                }

                if (component.Content.Master.CustomProperties.ContainsKey("ProfilDescription"))
                {
                    ProfilDescription = component.Content.Master.CustomProperties["ProfilDescription"].Value.ToString();
                }
                else
                {
                    continue;
                };

                if (component.Content.Master.CustomProperties.ContainsKey("Longueur"))
                {
                    Longueur = component.Content.Master.CustomProperties["Longueur"].Value.ToString();
                }
                else
                {
                    continue;
                };


                qty = "1";
                if (component.Content.Master.CustomProperties.ContainsKey("Qty"))
                {
                    qty = component.Content.Master.CustomProperties["Qty"].Value.ToString();
                };



                // CompID is always 1 here. Name comes from the master, while CompSpaceClaim keeps
                // the occurrence found first.
                listComponent.Add(new Comp()
                {
                    CompID = 1,
                    Name = component.Content.Master.Name,
                    CompSpaceClaim = component,
                    Classification = classification,
                    ProfilName = ProfilName,
                    ProfilDescription = ProfilDescription,
                    
                    Qty = qty,
                    Length = Longueur
                });

            }

            return listComponent;
        }

        /// <summary>
        /// Groups the stored components by ProfilDescription. For each new description it sums Qty
        /// times Length across all tube components with that description and counts how many bars
        /// of the configured stock length are needed. It stores NbBarre and TotalLength as custom
        /// properties on the first component's master, then builds each ProfilType from those
        /// stored values.
        /// </summary>
        private List<ProfilType> GetProfilType()
        {

            List<ProfilType> List_ProfilType = new List<ProfilType>();
            // Reads the component property before the loop, because the loop variable of the same
            // name hides it inside the loop body.
            List<Comp> listComp = component;
            List<string> doneDescriptions = new List<string>();
            Dictionary<string, List<IComponent>> componentsByProfilType = new Dictionary<string, List<IComponent>>();
            // Overwritten at the start of each new group, so totals never carry over between
            // descriptions.
            Double totalLengthProfilType = 0;

            foreach (Comp component in listComp)
            {
                double longueurBarre = 0;
                if (Properties.Settings.Default.textBoxLengthTube != "")
                {
                    // NumberStyles.None accepts digits only: "6000" parses to 6000, while a sign,
                    // decimal point or spaces make Double.Parse throw. An empty setting leaves the
                    // bar length at 0.
                    longueurBarre = Double.Parse(Properties.Settings.Default.textBoxLengthTube, System.Globalization.NumberStyles.None);
                };
                Double qtyProfil = 0;
                Double lengthProfil = 0;





                // A description already grouped is skipped, which also keeps the later dictionary
                // Add from meeting a duplicate key.
                if (doneDescriptions.Contains(component.ProfilDescription))
                {


                    continue;
                }
                else if (!component.Classification.Contains("tube"))
                {
                    continue;
                }

                else
                {
                    doneDescriptions.Add(component.ProfilDescription.ToString());
                    List<IComponent> listIComponentTemp = new List<IComponent>();
                    listIComponentTemp.Add(component.CompSpaceClaim);


                    // Qty and Length are parsed with the current culture; a non-numeric property
                    // value throws here.
                    qtyProfil = Double.Parse(component.Qty);
                    lengthProfil = Double.Parse(component.Length);
                    string sName = component.ProfilDescription;
                    totalLengthProfilType = lengthProfil * qtyProfil;


                    // Scans the whole list again to add every other tube component with the same
                    // description. The current one is excluded by reference so it is counted only
                    // once.
                    foreach (Comp compare in listComp)
                    {
                        if (!compare.Classification.Contains("tube"))
                        {
                            continue;
                        }

                        if (component.CompSpaceClaim == compare.CompSpaceClaim)
                        {
                            continue;
                        }
                        else
                        {
                            if (sName == compare.ProfilDescription)
                            {
                                listIComponentTemp.Add(compare.CompSpaceClaim);
                                qtyProfil = Double.Parse(compare.Qty);
                                lengthProfil = Double.Parse(compare.Length);
                                totalLengthProfilType = totalLengthProfilType + (qtyProfil * lengthProfil);
                            }

                        }

                    }







                    // Finds the smallest whole bar count, at least 1, whose combined length
                    // reaches the total. With bars of 6000 and a total of 13500, 6000 and 12000
                    // fall short, so the loop stops at 3. A bar length of 0 skips the loop and
                    // leaves 1.
                    double NbofBar = 1;


                    while (longueurBarre > 0 && NbofBar * longueurBarre < totalLengthProfilType)
                    {
                        NbofBar = NbofBar + 1;
                    }

                    // Both figures are written to the first component's master; the ProfilType
                    // built below reads them back from that same component at index 0.
                    CustomPartProperty.Create(component.CompSpaceClaim.Content.Master, "NbBarre", NbofBar.ToString());
                    CustomPartProperty.Create(component.CompSpaceClaim.Content.Master, "TotalLength", totalLengthProfilType.ToString());
                    componentsByProfilType.Add(component.ProfilDescription, listIComponentTemp);
                }
            }

            // Each entry's ProfilName holds the ProfilDescription key, not the component's
            // ProfilName property.
            foreach (KeyValuePair<string, List<IComponent>> keyValuePair in componentsByProfilType)
            {
                List_ProfilType.Add(new ProfilType()
                {
                    ProfilName = keyValuePair.Key.ToString(),
                    ListProfilComp = keyValuePair.Value,
                    NbBarres = keyValuePair.Value[0].Content.Master.CustomProperties["NbBarre"].Value.ToString(),
                    TotalLength = keyValuePair.Value[0].Content.Master.CustomProperties["TotalLength"].Value.ToString()
                });
            }
            return List_ProfilType;

        }

        protected override void OnExecute(Command command, ExecutionContext context, System.Drawing.Rectangle buttonRect)
        {
            // Nothing runs without an active window, since GetComponent reads its document.
            if (Window.ActiveWindow == null)
                return;
            // Order matters: GetProfilType reads the component list assigned on this line.
            component = GetComponent();
            profiltype = GetProfilType();
        }
    }


}
