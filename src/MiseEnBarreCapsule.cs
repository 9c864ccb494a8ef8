/*
 * Adds a button, using the BOM resources and the same license gate, that packs part lengths onto
 * stock bars. It reads "Longueur" from every component whose master has a "ProfilDescription"
 * property. It sorts those lengths longest first and then calls Distrib repeatedly, each time on
 * the pieces the previous call left over. It shows one message box per filled bar and stops when
 * no piece is left or when a call places nothing.
 */
using System;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using Window = SpaceClaim.Api.V22.Window;
using Cryptlex;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SpaceClaim.Api.V22.Examples
{
    internal class MiseEnBarreCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.MiseEnBarre";

        public MiseEnBarreCapsule()
            : base(CommandName /* Name of this command */,
                    Properties.Resources.CreateBomText /* The text displayed on the button */,
                    Properties.Resources.CreateBom /* An image displayed on the button */,
                    Properties.Resources.CreateBomHint /* The tooltip shown for the button */)
        { }

        protected override void OnInitialize(Command command)
        {
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            Window window = Window.ActiveWindow;
            // Disabling before the check keeps the button off when a status is non-zero or
            // LexActivator throws.
            command.IsEnabled = false;
            try
            {
                LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");

                LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", LexActivator.PermissionFlags.LA_USER);

                var IsLicenseGenuine = LexActivator.IsLicenseGenuine();
                var IsTrialGenuine = LexActivator.IsTrialGenuine();
                // Both queries always run because | does not short-circuit. Either one returning 0
                // enables the button, but only if a window is open.
                if (IsLicenseGenuine == 0 | IsTrialGenuine == 0)
                {
                    command.IsEnabled = window != null;
                }
            }
            catch (LexActivatorException ex) { }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            Document doc = Window.ActiveWindow.Document;
            Window window = Window.ActiveWindow;

            if (window == null)
                return;

            Dictionary<string, List<double>> dico = new Dictionary<string, List<double>>();
            Part part = doc.MainPart;
            var allComponents = part.GetDescendants<IComponent>();

            string strProfilDescription = "";
            double doubleLength = 0;
            List<IComponent> lstNoDescription = new List<IComponent>();
            List<double> lstLongueur = new List<double>();

            foreach (var comp in allComponents)
            {
                // Components without this property are grouped into lstNoDescription, and their
                // lengths are never packed.
                if (comp.Content.Master.CustomProperties.ContainsKey("ProfilDescription") == true)
                {
                    strProfilDescription = comp.Content.Master.CustomProperties["ProfilDescription"].Value.ToString();
                    if (comp.Content.Master.CustomProperties.ContainsKey("Longueur"))
                    {
                      // double.Parse uses the current culture and throws on text that is not a
                      // number, which aborts the whole command.
                      doubleLength = double.Parse(comp.Content.Master.CustomProperties["Longueur"].Value.ToString());
                           lstLongueur.Add(doubleLength);
                    }
                   
                }
                else
                {
                    lstNoDescription.Add(comp);
                }
            } //end foreach;

            // Sorting ascending and then reversing gives descending order, so each call to Distrib
            // tries the longest pieces first.
            lstLongueur.Sort();
            lstLongueur.Reverse();

            double totalLengthTube = double.Parse(Properties.Settings.Default.textBoxLengthTube);
            double cutStartTube = double.Parse(Properties.Settings.Default.textBoxCutStartTube);
            double cutEndTube = double.Parse(Properties.Settings.Default.textBoxCutTube);

            // The usable length is the stock length minus one start trim at each end. For example,
            // 6000 - 2 * 10 gives 5980.
            double fullLength = totalLengthTube - 2 * cutStartTube;

            var barres = new List<double>();
            // Copying the list makes the loop condition see every piece before the first pass.
            var l = new List<double>(lstLongueur);

            int i = 1;

            while (l.Count > 0)
            {
                // lstLongueur is swapped for the leftovers at the end of each pass, so every call
                // packs only the pieces not yet placed.
                var (fullBar, remaining) = Distrib(lstLongueur, fullLength, cutEndTube);
                barres = fullBar;
                l = remaining;

                if (barres.Count > 0)
                {
                    MessageBox.Show("barre " + i .ToString()+ ": " + string.Join(", ", barres));
                    i++;

                }
                // When nothing fits, for example a piece longer than the usable length minus one
                // cut, the method returns here instead of looping forever. The pieces still left
                // get no message.
                if (barres.Count == 0) 
                { 
                    return;
                }
                lstLongueur = l;
            }

        }

        /// <summary>
        /// Fills one bar greedily in list order. Each piece is charged its length plus one cut
        /// width, and pieces that do not fit go to the second list with their order kept. With
        /// limit 5980, cut 3 and pieces 3000, 2000, 1500, 900, the running totals are 3003 and then
        /// 5006. 1500 would reach 6509, so it is left over, and 900 brings the total to 5909. The
        /// bar gets 3000, 2000, 900 and the leftover is 1500.
        /// </summary>
        static (List<double>, List<double>) Distrib(List<double> lst, double limit, double cut)
        {
            var remaining = new List<double>();
            var onBar = new List<double>();
            double s = 0;

            foreach (double n in lst)
            {
                // The cut width is added for every piece, including the last one on the bar.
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
