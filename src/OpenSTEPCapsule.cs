/*
 * Asks the user for a STEP, IGES or other file and opens it as a document with body cleanup on. It
 * then records the file's full path and its folder as custom properties of that document. Like the
 * other commands, the button is enabled only when LexActivator reports a genuine license or trial,
 * and a licensing error is shown in a message box.
 */
using System;
using System.Drawing;
using System.IO;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using System.Windows.Forms;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
    class OpenSTEPCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.OpenSTEP";

        public OpenSTEPCapsule()
            : base("Tube_v25r1.OpenSTEP"
                    , Properties.Resources.OpenSTEPText
                    , Properties.Resources.openSTEP
                    , Properties.Resources.OpenSTEPHint
                    )
        {
        }




    protected override void OnInitialize(Command command)
    {
            // Disable the flytout button until the command is
            // enabled during updates.
                command.IsEnabled = false;
    }

    //***PROTECTION
    protected override void OnUpdate(Command command)
    {

            // Disabled first, so the exception path also leaves the button off.
            command.IsEnabled = false;

            try
            {
                    LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                    LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);

                    var isLicenseGenuine = LexActivator.IsLicenseGenuine();
                    var isTrialGenuine = LexActivator.IsTrialGenuine();

                    // LA_OK from either the license or the trial check enables the command.
                    if (isLicenseGenuine == LexActivator.LA_OK || isTrialGenuine == LexActivator.LA_OK)
                    {
                        // check the value of 'isLicenseGenuine' or 'isTrialGenuine' variable to
                        // verify if license or trial is genuine respectively
                        String sMessage = "License is activated: " + isLicenseGenuine.ToString();

                        command.IsEnabled = true;
                    }
                    else
                    {
                        // show appriopriate message depending on "isLicenseGenuine' or 'isTrialGenuine'
                        // variable values
                        String sMessage = "License is not activated: " + isLicenseGenuine.ToString();

                        command.IsEnabled = false;
                    }

            }

            catch (LexActivatorException ex)
            {
                String sMessage = "Error code: " + ex.Code.ToString() + " Error message: " + ex.Message;

                MessageBox.Show(sMessage);
            }


    }
        //***PROTECTION


    protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
    {
        string fileContent = string.Empty;
        string filePath = string.Empty;
        using (System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog())
        {

        openFileDialog1.InitialDirectory = string.Empty;
        // Each filter is a label and pattern pair; FilterIndex is 1-based, so 1 preselects the
        // STEP entry.
        openFileDialog1.Filter = "STEP files|*.stp;*.step|IGES files|*.igs;*.iges| All files (*.*)|*.*";
        openFileDialog1.FilterIndex = 1;
        openFileDialog1.RestoreDirectory = false;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                filePath = openFileDialog1.FileName;
                // The chosen file is read fully as text. The reader disposes the stream and the
                // using block disposes the dialog; the import below reopens the file by path.
                var fileStream = openFileDialog1.OpenFile();

                using (StreamReader reader = new StreamReader(fileStream))
                {
                    fileContent = reader.ReadToEnd();
                }
            }

        }

            // A cancelled dialog leaves filePath empty, and nothing is opened.
            if (string.IsNullOrEmpty(filePath))
                return;

            ImportOptions options = ImportOptions.Create();
            // Cleanup of imported bodies is requested before the file is opened into a new
            // document.
            options.CleanUpBodies = true;
            Document doc = Document.Open(filePath,options);
            // Folder part of the chosen path, e.g. "parts\a.stp" gives "parts".
            var path = System.IO.Path.GetDirectoryName(filePath);

            // Both properties go on the newly opened document, not the one active before the
            // import.
            CustomProperty.Create(doc, "path", filePath);
            CustomProperty.Create(doc, "folder", path);
        }
    }
}
