/*
 * Builds a tube cut list in a new Excel worksheet from the active SpaceClaim document, but only
 * when a license or trial check allows the command. OnUpdate enables the button through
 * LexActivator. OnExecute walks the parts under the main part, counts occurrences per master part,
 * and writes one row per master classified as "tube". Row values come from custom properties on
 * each master, with "?" when a property is absent. Export lets other code run the same export
 * without a button click.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using Microsoft.Office.Interop.Excel;
using WForms = System.Windows.Forms;
using Cryptlex;
using System.Diagnostics.Eventing.Reader;

namespace SpaceClaim.Api.V22.Examples
{
    class ExportExcelOnlyTubeCapsule : CommandCapsule
    {
        /// <summary>
        /// The base constructor registers the command under this name, so anything that looks the
        /// command up by name depends on it matching exactly.
        /// </summary>
        public const string CommandName = "Tube_v25r1.ExportExcelOnlyTube";  // this call must have the right name for the solution to work, do not modify

        public ExportExcelOnlyTubeCapsule()
          : base(CommandName, Resources.ExportExcelText, Resources.Excel, Resources.ExportExcelHint)
        { }

        /// <summary>
        /// The host calls this to refresh the button. The command starts disabled and is enabled
        /// only when either the license or the trial reports LA_OK, so a LexActivatorException
        /// leaves it disabled.
        /// </summary>
        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = false;
            try
            {
                LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);
                int licStatus = LexActivator.IsLicenseGenuine();
                int trialGenuine = LexActivator.IsTrialGenuine();

                if (licStatus == LexStatusCodes.LA_OK || trialGenuine == LexStatusCodes.LA_OK)
                {
                    command.IsEnabled = true;
                }
                else
                {
                    command.IsEnabled = false;
                }
            }
            catch (LexActivatorException)
            {
            }
        }

        /// <summary>
        /// Passes a null command and context and an empty rectangle, which OnExecute tolerates
        /// because it reads only Window.ActiveWindow.
        /// </summary>
        internal static void Export() { new ExportExcelOnlyTubeCapsule().OnExecute(null, null, System.Drawing.Rectangle.Empty); }

        protected override void OnExecute(Command command, ExecutionContext context, System.Drawing.Rectangle buttonRect)
        {
            // Declarations and definitions
            if (Window.ActiveWindow == null)
                return;
            Document Doc = Window.ActiveWindow.Document;
            Part mainPart = Doc.MainPart;
            string DocPath = Window.ActiveWindow.Document.Path;
            string path = "";
            string MessageErreur = "";
            CultureInfo cInfo = CultureInfo.InstalledUICulture;
            if (cInfo.ThreeLetterWindowsLanguageName == "FRA")
            {
                MessageErreur = "Le fichier doit être sauvegardé afin de continuer.";
            }
            if (cInfo.ThreeLetterWindowsLanguageName == "ITA")
            {
                MessageErreur = "Il file deve essere salvato per continuare.";
            }
            if (cInfo.ThreeLetterWindowsLanguageName != "ITA" & cInfo.ThreeLetterWindowsLanguageName != "FRA")
            {
                MessageErreur = "File must be saved to continue.";
            }
            // Maps each master part to how many times it occurs in the tree; for example, two
            // components placed from the same master give that master a count of 2.
            Dictionary<Part, int> partDict = new Dictionary<Part, int>();
            // Parts walker
            foreach (var part in WalkParts(mainPart))
            {
                Part partMaster = part.Master;
                int count;
                if (!partDict.TryGetValue(partMaster, out count)) count = 0;
                partDict[partMaster] = ++count;
            }
            // Ne pas compter l'assemblage principal.
            partDict.Remove(mainPart);
            // Check input assembly is correct
            if (partDict.Count == 0)
            {
                WForms.MessageBox.Show("Veuillez charger un assemblage avec des composants tubes");
                return;
            }
            string MasterName = Window.ActiveWindow.Document.MainPart.Name;
            string FileName = "test";
            path = $@"{path}\{FileName}.xlsx";
            object misValue = System.Reflection.Missing.Value;
            // Starts a visible Excel instance and adds a workbook; app.Worksheets[1] then refers
            // to the first sheet of that newly added active workbook.
            Microsoft.Office.Interop.Excel.Application app = new Microsoft.Office.Interop.Excel.Application();
            app.Visible = true;
            object oMissing = System.Reflection.Missing.Value;
            Workbook wkb = app.Workbooks.Add(oMissing);
            Worksheet wsh = app.Worksheets[1];
            Range plage;
            // Clears rows 6 to 50, columns A to T, before writing. Headers go on row 6 and data
            // rows start at row 7, because y is incremented before each row is written.
            plage = wsh.Range[wsh.Cells[6, 1], wsh.Cells[50, 20]].Cells;
            plage.ClearContents();
            int y = 6;
            int compteur = 5;
            int nbSheet = 5;
            int rep = 0;

            // Habillage données excel
            wsh.Cells[y, 2] = "Rep";
            wsh.Cells[y, 3] = "Designation";
            wsh.Cells[y, 4] = "Profil";
            wsh.Cells[y, 5] = "Qte";
            wsh.Cells[y, 6] = "Longueur";
            wsh.Cells[y, 7] = "Périmetre";

            // Sorts masters by name so the rows are listed alphabetically.
            var partDictordered = partDict.OrderBy(d => d.Key.Name).ToDictionary(k => k.Key, v => v.Value);

            string quantite = "";
            string longueur = "";
            string perimetre = "";
            string profile = "";

            // Itération sur les différentes pices 
            foreach (var itempartDict in partDictordered)
            {
                // The item number is incremented before any filtering, so skipped parts still use
                // up a number; if the second part in name order is not a tube, the rows read 1, 3
                // and so on.
                rep += 1;
                string nom = itempartDict.Key.Name;
                // Filtrer les pièces qui sont des tubes
                if (itempartDict.Key.CustomProperties.ContainsKey("classification"))
                {
                    if (itempartDict.Key.CustomProperties["classification"].Value.ToString() != "tube")
                    {
                        continue;
                    }
                }

                // Vérifier si l'élément contient la propriété "classification"
                if (itempartDict.Key.CustomProperties.ContainsKey("classification"))
                {
                    // Vérifier si la quantité est renseignée
                    if (itempartDict.Key.CustomProperties.ContainsKey("Qty"))
                    {
                        // Quantity is read as text from the Qty property; each missing property
                        // below is written as "?".
                        quantite = itempartDict.Key.CustomProperties["Qty"].Value.ToString();
                    }
                    else

                    {
                        quantite = "?";
                    }

                    // Vérifier si l'élément est occ
                    if (itempartDict.Key.CustomProperties.ContainsKey("Occ"))
                    {
                        // Parts whose Occ property is the string "True" are skipped after their
                        // item number has already been consumed.
                        if (itempartDict.Key.CustomProperties["Occ"].Value.ToString() == "True")
                        {
                            continue;
                        }
                    }

                    // Vérifier si la longueur est renseignée
                    if (itempartDict.Key.CustomProperties.ContainsKey("Longueur"))
                    {
                        longueur = itempartDict.Key.CustomProperties["Longueur"].Value.ToString();
                    }
                    else

                    {
                     
                        longueur = "?";
                    }

                    // Vérifier si le périmètre est renseigné
                    if (itempartDict.Key.CustomProperties.ContainsKey("perimeter decoupe"))
                    {
                        perimetre = itempartDict.Key.CustomProperties["perimeter decoupe"].Value.ToString();
                    }
                    else

                    {
                        perimetre = "?";
                    }

                    // Vérifier si la description du profil est renseignée
                    if (itempartDict.Key.CustomProperties.ContainsKey("ProfilDescription"))
                    {
                        profile = itempartDict.Key.CustomProperties["ProfilDescription"].Value.ToString();
                    }
                    else

                    {
                        profile = "?";
                    }

                    // Writes columns B to G in the same order as the headers on row 6.
                    y++;
                    wsh.Cells[y, 2] = rep;
                    wsh.Cells[y, 3] = nom;
                    wsh.Cells[y, 4] = profile;
                    wsh.Cells[y, 5] = quantite;
                    wsh.Cells[y, 6] = longueur;
                    wsh.Cells[y, 7] = perimetre;

                }
                
            }
            // Only the local references are cleared; the workbook stays open in the visible Excel
            // window and this method does not save it.
            wsh = null;
            wkb = null;
            app = null;
        }

        /// <summary>
        /// Yields the given part first, then every IPart descendant returned by GetDescendants, so
        /// the caller sees the main part plus each part occurrence in the tree.
        /// </summary>
        private static IEnumerable<IPart> WalkParts(Part part)
        {
            Debug.Assert(part != null);

            yield return part;

            foreach (IPart descendant in part.GetDescendants<IPart>())
                yield return descendant;
        }

        /// <summary>
        /// For the main part of a saved document, returns the file name without its extension, for
        /// example "Frame" for a path ending in "Frame.scdoc". Any other part, or a main part whose
        /// document path is empty, falls back to its Name.
        /// </summary>
        private static string GetPartName(Part partMaster)
        {
            Document doc = partMaster.Document;

            // Si c'est le Part principal
            if (partMaster == doc.MainPart)
            {
                string path = doc.Path;
                if (!string.IsNullOrEmpty(path))
                    return Path.GetFileNameWithoutExtension(path);
            }
            return partMaster.Name;
        }
    }
}
