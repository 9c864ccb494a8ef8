/*
 * Adds a license-gated button that writes a bar-cutting plan to a new Excel sheet. OnExecute first
 * runs GetComponent to collect tube components into Comp records and stores them in component.
 * GetImbricationTubes then reads component to group lengths by profile description and stores the
 * result in imb. For each group, the lengths are sorted longest first and packed onto bars by
 * repeated calls to Distrib. Each bar becomes one worksheet row holding its bar number,
 * description and lengths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Win32;
using SpaceClaim.Api.V22.Extensibility;
using Excel = Microsoft.Office.Interop.Excel;
using Window = SpaceClaim.Api.V22.Window;
using System.Reflection;
using Cryptlex;
using System.Windows.Forms;

namespace SpaceClaim.Api.V22.Examples
{
    internal class MiseEnBarreProfilCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.MiseEnBarreProfil";

        // One time command initialization
        public MiseEnBarreProfilCapsule()
            : base(CommandName /* Name of this command */,
                   Properties.Resources.MiseEnBarreProfilText /* The text displayed on the button */,
                   Properties.Resources.MiseEnBarreProfil /* An image displayed on the button */,
                   Properties.Resources.MiseEnBarreProfilHint /* The tooltip shown for the button */)
        {
        }

        // This method is called once for every new context on this command.
        // "new context" means when the program first starts, when a new document 
        // opens, or when a new module tab is selected in a Panel.
        protected override void OnInitialize(Command command)
        {
            command.IsEnabled = false;
        }

        // Display the update logic for a CommandCapsule
        protected override void OnUpdate(Command command)
        {
            var window = Window.ActiveWindow;
            // Starting disabled means a non-zero status or a caught exception leaves the button
            // off.
            command.IsEnabled = false;

            try
            {
                // Select a product
                LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");

                LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", LexActivator.PermissionFlags.LA_USER);

                var IsLicenseGenuine = LexActivator.IsLicenseGenuine();
                var IsTrialGenuine = LexActivator.IsTrialGenuine();
                // | evaluates both queries. A 0 from either one enables the button, provided a
                // window is active.
                if (IsLicenseGenuine == 0 | IsTrialGenuine == 0)
                {
                    command.IsEnabled = window != null;
                }
            }
            catch (LexActivatorException ex) { }
           
        }

        /// <summary>
        /// Set at the start of OnExecute. GetImbricationTubes reads it, so it must be filled first.
        /// </summary>
        public List<Comp> component { get; set; }
        /// <summary>
        /// Holds one entry per profile description, rebuilt on every execution.
        /// </summary>
        public List<ImbricationTube> imb { get; set; }

        /// <summary>
        /// Walks every descendant component of the main part. It keeps only those whose master has
        /// classification exactly "tube" and also has both "ProfilDescription" and "Longueur".
        /// "ProfilName" and "Qty" are optional and default to an empty string. Each component
        /// reached adds its own entry, even when several components share a master.
        /// </summary>
        List<Comp> GetComponent()
        {
            Document doc = Window.ActiveWindow.Document;
            Window window = Window.ActiveWindow;

            List<Comp> lstComp = new List<Comp>();
            Part part = doc.MainPart;

            string strProfileType = "";
            string strProfilName = "";
            string strProfilDescription = "";
            string strQty = "";
            string strLength = "";
            var allComponents = part.GetDescendants<IComponent>();
            foreach (var comp in allComponents)
            {
                if (comp.Content.Master.CustomProperties.ContainsKey("infos") == true)
                {
                    // The "infos" property is deleted before any filtering, so every master
                    // visited loses it, tube or not. This changes the document each time the
                    // command runs.
                    comp.Content.Master.CustomProperties["infos"].Delete();
                }

                if (comp.Content.Master.CustomProperties.ContainsKey("classification") == true)
                {
                    if (comp.Content.Master.CustomProperties["classification"].Value.ToString() != "tube")
                    {
                        continue;
                    }
                    if (comp.Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                    {
                        // Reaching this line requires the value "tube", so every kept record has
                        // that classification.
                        strProfileType = comp.Content.Master.CustomProperties["classification"].Value.ToString();
                    }
                }
                else
                {
                    continue;
                }

                // Resetting these two fields for each component stops a missing optional property
                // from inheriting the previous component's value. The description and the length
                // need no reset because a missing one skips the component.
                strProfilName = "";
                strQty = "";
                if (comp.Content.Master.CustomProperties.ContainsKey("ProfilName") == true)
                {
                    strProfilName = comp.Content.Master.CustomProperties["ProfilName"].Value.ToString();
                }
                if (comp.Content.Master.CustomProperties.ContainsKey("ProfilDescription") == true)
                {
                    strProfilDescription = comp.Content.Master.CustomProperties["ProfilDescription"].Value.ToString();
                }
                else
                {
                    continue;
                }

                if (comp.Content.Master.CustomProperties.ContainsKey("Longueur") == true)
                {
                    strLength = comp.Content.Master.CustomProperties["Longueur"].Value.ToString();
                }
                else
                {
                    continue;
                }

                if (comp.Content.Master.CustomProperties.ContainsKey("Qty") == true)
                {
                    strQty = comp.Content.Master.CustomProperties["Qty"].Value.ToString();
                }

                // The length stays a string here and is parsed only when the bars are packed in
                // OnExecute.
                lstComp.Add(new Comp
                {
                    CompID = 1,
                    Name = comp.Content.Master.Name,
                    CompSpaceClaim = comp,
                    Classification = strProfileType,
                    ProfilName = strProfilName,
                    ProfilDescription = strProfilDescription,
                    Qty = strQty,
                    Length = strLength
                });
            }

            return lstComp;
        }


        /// <summary>
        /// Groups component lengths by profile description. temp remembers the descriptions already
        /// handled, so each description is processed once and dico.Add never receives a duplicate
        /// key. For A (1000, "40x40"), B (800, "40x40") and C (500, "30x30"), the result is "40x40"
        /// with 1000 and 800, and "30x30" with 500.
        /// </summary>
        List<ImbricationTube> GetImbricationTubes()
        {
            // je fini par utiliser un dico pour eviter les ajout successif de valeur si elles sont identique.
            Dictionary<string, List<string>> dico = new Dictionary<string, List<string>>();
            List<ImbricationTube> imbricationTubes = new List<ImbricationTube>();

            List<Comp> lstComp = component;
            List<string> temp = new List<string>();
            foreach (Comp current in lstComp)
            {
                // ici, la liste temp sert à mettre en mémoire les ProfilDescription qui ont deja été traité. 
                if (temp.Contains(current.ProfilDescription))
                {
                }
                else
                {
                    // Records that fail this test are skipped before their description is
                    // recorded. Records built by GetComponent always hold "tube", so they pass.
                    if (!current.Classification.Contains("tube"))
                        continue;

                    temp.Add(current.ProfilDescription.ToString());
                    List<string> lstLength = new List<string>();
                    lstLength.Add(current.Length);
                    string strDescr = current.ProfilDescription;

                    foreach (Comp other in lstComp)
                    {
                        if (!other.Classification.Contains("tube"))
                        {
                            continue;
                        }
                        // The comparison is by component, not by length, so the current record is
                        // not counted twice while another part of equal length still adds its own
                        // entry.
                        if (current.CompSpaceClaim == other.CompSpaceClaim)
                            continue;

                        if (strDescr == other.ProfilDescription)
                        {
                            lstLength.Add(other.Length);
                        }
                    }

                    dico.Add(current.ProfilDescription, lstLength);
                }
            }

            foreach (var current in dico)
            {
                imbricationTubes.Add(new ImbricationTube()
                {
                    ListLongueur = current.Value,
                    ProfilDescription = current.Key
                });
            }

            return imbricationTubes;
        }


        // This method is called when user clicks button of CommandCapsule
        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            // This order is required: GetImbricationTubes reads the component property assigned
            // here.
            component = GetComponent();

            imb = GetImbricationTubes();
            // The list is empty when no component passed the tube filters, and in that case Excel
            // is never started.
            if (imb.Count == 0)
            {
                MessageBox.Show("Veuillez charger un assemblage avec des composants tubes");
                return;
            }

            //open excel
            object misValue = Missing.Value;
            // Starts a new Excel instance through COM interop, so Excel must be installed for this
            // line to succeed.
            Excel.Application xlApp = new Excel.Application();
            xlApp.Visible = true;        // rendu visible, si = false alors aucune fenetre n'est apparente

            object wbStyle = Missing.Value;
            Excel.Workbook xlWorkBook = xlApp.Workbooks.Add(wbStyle);

            // Excel worksheet indexes start at 1, so this is the first sheet of the workbook just
            // added.
            Excel.Worksheet xlWorkSheet = xlApp.Worksheets[1];

            // Clears cells A6 to T50, the area that the rows below fill.
            Excel.Range range = xlWorkSheet.Range[xlWorkSheet.Cells[6, 1], xlWorkSheet.Cells[50, 20]].Cells;
            range.ClearContents();
            // Row 6 holds the headers. i is incremented before each bar is written, so the first
            // bar lands on row 7.
            int i = 6;
            xlWorkSheet.Cells[i, 3] = "Barre";
            xlWorkSheet.Cells[i, 4] = "Designation";
            xlWorkSheet.Cells[i, 5] = "Longueur";
            foreach (var current in imb)
            {
                List<IComponent> lstSubCompo = new List<IComponent>();
                List<double> lengths = new List<double>();

                foreach (var value in current.ListLongueur)
                {
                    // Throws on a length that does not parse as a number in the current culture,
                    // which stops the export partway through.
                    lengths.Add(double.Parse(value));
                }
                lengths.Sort();
                lengths.Reverse();

                double totalLengthTube = double.Parse(Properties.Settings.Default.textBoxLengthTube);
                double cutStartTube = double.Parse(Properties.Settings.Default.textBoxCutStartTube);
                double cutEndTube = double.Parse(Properties.Settings.Default.textBoxCutTube);

                // Usable bar length is the stock length minus the start trim at each end. For
                // example, 6000 and 10 give 5980.
                double fullLength = totalLengthTube - 2 * cutStartTube;

                var barres = new List<double>();
                var l = new List<double>(lengths);

                // Bar numbering restarts at 1 for each profile description.
                int barNumber = 1;

                while (l.Count > 0)
                {
                    // lengths is replaced by the leftovers at the end of each pass, so each call
                    // only sees the pieces not yet placed.
                    var (fullBar, remaining) = Distrib(lengths, fullLength, cutEndTube);
                    barres = fullBar;
                    l = remaining;

                    if (barres.Count > 0)
                    {
                        i++;
                        xlWorkSheet.Cells[i, 3] = "barre : " + barNumber.ToString();
                        xlWorkSheet.Cells[i, 4] = current.ProfilDescription.ToString();
                        xlWorkSheet.Cells[i, 5] = string.Join(", ", barres);
                        barNumber++;
                    }
                    if (barres.Count == 0)
                    {
                        // A pass that places nothing would repeat forever, so this moves on to the
                        // next profile, and pieces longer than the usable length get no row.
                        break;
                    }
                    lengths = l;
                }

                // Leaves one blank row between profiles. A profile with two bars writes rows 7 and
                // 8, this makes i 9, and the next profile starts at row 10.
                i++;
            }
        }

        /// <summary>
        /// Uses the same greedy fill as the one-bar command: pieces are taken in order, each costs
        /// its length plus one cut, and those that do not fit are returned with their order kept.
        /// With limit 1000 and cut 5, pieces 600, 500, 300 give 605, then 600 is kept alone as 1110
        /// exceeds the limit, then 910. The bar holds 600 and 300, and 500 is left over.
        /// </summary>
        static (List<double>, List<double>) Distrib(List<double> lst, double limit, double cut)
        {
            var remaining = new List<double>();
            var onBar = new List<double>();
            double s = 0;

            foreach (double n in lst)
            {
                if (s + n + cut <= limit)
                {
                    onBar.Add(n);
                    s += n + cut;
                }
                else
                {
                    remaining.Add(n);
                }
            }

            return (onBar, remaining);
        }


    }
}
