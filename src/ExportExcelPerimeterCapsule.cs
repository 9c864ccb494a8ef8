/*
 * Exports the tube components of the active SpaceClaim assembly to a new Excel sheet, with one row
 * per distinct part master. OnUpdate enables the command only when a Cryptlex license or trial
 * check passes. OnExecute walks the main part and its descendants through WalkParts and counts
 * occurrences per master, then drops the main part. It then opens a visible Excel instance, writes
 * a header row at row 6, and writes one row per master, sorted by name, filled from that master's
 * custom properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using System.Diagnostics;
using System.Windows.Forms;
using System.Linq;
using System.Globalization;

//Excel
using Excel = Microsoft.Office.Interop.Excel;

using System.Reflection;
using System.Runtime.InteropServices;

namespace SpaceClaim.Api.V22.Examples
{
    class ExportExcelPerimeterCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.ExportExcelPerimeter";

        public ExportExcelPerimeterCapsule()
            : base(
                  CommandName,
                  Resources.ExportExcelText,
                  Resources.Excel,
                  Resources.ExportExcelHint)
        { }

        protected override void OnUpdate(Command command)
        {
            // Disabled first so that a LexActivatorException, which the catch below swallows,
            // leaves the command unavailable.
            command.IsEnabled = false;

            try
            {
                Cryptlex.LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");
                Cryptlex.LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", Cryptlex.LexActivator.PermissionFlags.LA_USER);
                // A return of zero from either check enables the command; any other pair of
                // results disables it.
                Int32 GenuineLicense = Cryptlex.LexActivator.IsLicenseGenuine();
                Int32 GenuineTrial = Cryptlex.LexActivator.IsTrialGenuine();

                // Is Licence genuine or trial version genuine
                if (GenuineLicense == 0 || GenuineTrial == 0)
                {
                    command.IsEnabled = true;
                }
                else
                {
                    command.IsEnabled = false;
                }
            }
            catch (Cryptlex.LexActivatorException)
            {
            }
        }

        protected override void OnExecute(
  Command command,
  ExecutionContext context,
  Rectangle buttonRect)
        {
            // The command interface describes the active window and command properties
            if (Window.ActiveWindow == null)
                return;
            Document SpaceClaimDocument = Window.ActiveWindow.Document;
            Part MainDocumentPart = SpaceClaimDocument.MainPart;
            //assign the file name of the current space claim file
            string docPath = Window.ActiveWindow.Document.Path;
            string path = "";

            // get the local language of the computer       
            string message = "";
            // The message is chosen from the installed UI culture's three-letter Windows language
            // name: "FRA" gives French, "ITA" gives Italian, and anything else gives English.
            var currentCulture = CultureInfo.InstalledUICulture;
            if (currentCulture.ThreeLetterWindowsLanguageName == "FRA")
            {
                message = "Le fichier doit être sauvegardé afin de continuer.";
            }
            if (currentCulture.ThreeLetterWindowsLanguageName == "ITA")
            {
                message = "Il file deve essere salvato per continuare.";
            }
            if (currentCulture.ThreeLetterWindowsLanguageName != "ITA" &
                currentCulture.ThreeLetterWindowsLanguageName != "FRA")
            {
                message = "File must be saved to continue.";
            }

    // Map of tubes and quantity
    Dictionary<Part, int> TubesDictionary = new Dictionary<Part, int>();

    // Add Mapping for each tube
    foreach (IPart instance in WalkParts(MainDocumentPart))
            {
                Part master = instance.Master;
                int count;
                // Counts occurrences per master, so two instances of the same tube part give that
                // master a count of 2; a master not yet in the map starts from 0 before the
                // increment.
                if (!TubesDictionary.TryGetValue(master, out count))
                {
                    count = 0;
                }
                TubesDictionary[master] = ++count;
            }
    // WalkParts yields the main part itself first, so its entry is removed here to leave only
    // component masters. These counts are not written to the sheet, where the Qte column comes
    // from the Qty property instead.
    TubesDictionary.Remove(MainDocumentPart);

            // no tube found in the main document
            if (TubesDictionary.Count == 0)
            {
                // Reached when the assembly holds nothing but the main part.
                MessageBox.Show("Veuillez charger un assemblage avec des composants tubes");
                return;
            }

            string docName = Window.ActiveWindow.Document.MainPart.Name;
            string folderPath = path;
            string workbookName = "test";
            string workbookPath = folderPath + "\\" + workbookName + ".xlsx";
            Excel.Workbook workbook;

            // Create an instance of Microsoft Excel and make it visible.
            object misValue = System.Reflection.Missing.Value;
            // Starts a new Excel instance, makes it visible and adds a blank workbook; nothing
            // below saves it, so the workbook stays open in Excel.
            Excel.Application excelApplication = new Excel.Application();
            excelApplication.Visible = true;
            workbook = excelApplication.Workbooks.Add(misValue);
            Excel.Worksheet worksheet;
            // choose the sheet 1 and range to clear all value 
            Excel.Range excelRange;
            worksheet = excelApplication.Worksheets[1];
            // Clears rows 6 through 50 across columns 1 to 20 (A to T) of the first sheet before
            // anything is written.
            excelRange = worksheet.Range[worksheet.Cells[6, 1], worksheet.Cells[50, 20]].Cells;
            excelRange.ClearContents();


            // beginning of the data insert at row 6 
            int row = 6;
            int collumsize = 5;
            int collumarticle = 5;
            int enumrep = 0;


            // Sample code for writing to the first worksheet
            // In Excel , row are the number , column are the letter 
            worksheet.Cells[row, 2] = "Rep";
            worksheet.Cells[row, 3] = "Designation";
            worksheet.Cells[row, 4] = "Profil";
            worksheet.Cells[row, 5] = "Qte";
            worksheet.Cells[row, 6] = "Longueur";
            worksheet.Cells[row, 7] = "Périmetre";


    // Loop through all tubes and export the appropriate values under the Excal tab
    foreach (KeyValuePair<Part, int> kvp in TubesDictionary.OrderBy(d => d.Key.Name).ToDictionary(k => k.Key, v => v.Value))
            {
                // Parts are visited in name order. The Rep number is incremented before the Occ
                // check below, so a skipped part still uses a number and leaves a gap in column B.
                enumrep = enumrep + 1;
                string Partname = kvp.Key.Name;

                //Search for bending properties
                string Qty_Element = "";
                string Longueur_Element = "";
                string Perimetre_Element = "";
                string Profil_Description_Element = "";

                //Search if the Qty exists

                if (kvp.Key.CustomProperties.ContainsKey("Qty")) { Qty_Element = kvp.Key.CustomProperties["Qty"].Value.ToString(); } else { Qty_Element = "?"; }

    //ignore components if occurrence
    if (kvp.Key.CustomProperties.ContainsKey("Occ"))
                {
                    // A master whose Occ property reads "True" gets no row in the sheet.
                    if (kvp.Key.CustomProperties["Occ"].Value.ToString() == "True") { continue; }
                }

                // Search if Longueur Property
                if (kvp.Key.CustomProperties.ContainsKey("Longueur")) { Longueur_Element = kvp.Key.CustomProperties["Longueur"].Value.ToString(); } else { Longueur_Element = "?"; }
                // Search if perimeter Property
                if (kvp.Key.CustomProperties.ContainsKey("perimeter decoupe")) { Perimetre_Element = kvp.Key.CustomProperties["perimeter decoupe"].Value.ToString(); } else { Perimetre_Element = "?"; }
                // Search if Profil description Property
                if (kvp.Key.CustomProperties.ContainsKey("ProfilDescription")) { Profil_Description_Element = kvp.Key.CustomProperties["ProfilDescription"].Value.ToString(); } else { Profil_Description_Element = "?"; }

                // row is advanced before writing, so the first data row is 7, directly under the
                // header on row 6; each property that is missing is written as "?".
                row = row + 1;
                worksheet.Cells[row, 2] = enumrep;
                worksheet.Cells[row, 3] = Partname;
                worksheet.Cells[row, 4] = Profil_Description_Element;
                worksheet.Cells[row, 5] = Qty_Element;
                worksheet.Cells[row, 6] = Longueur_Element;
                worksheet.Cells[row, 7] = Perimetre_Element;

            }
            // Clean up
            worksheet = null;
            // Only the local references are dropped here; the Excel instance and its workbook
            // remain open.
            workbook = null;
            excelApplication = null;

        }

    /// <summary>
    /// Yields the given part first, then each IPart descendant, so callers see the root as well as
    /// every nested instance.
    /// </summary>
    private static IEnumerable<IPart> WalkParts(Part part)
    {
        Debug.Assert(part != null);
        yield return part;
        foreach (IPart descendant in part.GetDescendants<IPart>())
            yield return descendant;
    }

    /// <summary>
    /// Returns the file name without extension when the master is its document's main part and the
    /// document has a path; in every other case, including an unsaved main part, it returns the
    /// part's own name.
    /// </summary>
    private static string GetPartName(Part partMaster)
    {
        Document document = partMaster.Document;
        if (partMaster == document.MainPart)
        {
            string fileName = document.Path;
            if (!string.IsNullOrEmpty(fileName))
                return Path.GetFileNameWithoutExtension(fileName);
        }
        return partMaster.Name;
    }
}
}
