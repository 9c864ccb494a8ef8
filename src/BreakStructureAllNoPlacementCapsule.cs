/*
 * Removes the assembly structure of the active document and rebuilds it as one flat level of root
 * components, each holding one body. OnUpdate enables the command only when a genuine license or
 * trial is reported. BreakStructure sets the "break" document property and drops "link" before the
 * user confirms. After a localized Yes/No prompt, it flattens the assembly through scripts and
 * gives every loose root body its own part. It then copies every nested body to a new root
 * component, with its color and its component placement applied to the geometry. Finally it
 * deletes the old components and any empty layers.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Security.Cryptography;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Unsupported;
using System.Globalization;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.AddInLibrary;
using Point = SpaceClaim.Api.V22.Geometry.Point;
using Excel = Microsoft.Office.Interop.Excel;
using Cryptlex;




namespace SpaceClaim.Api.V22.Examples
{
    internal class BreakStructureAllNoPlacementCapsule : CommandCapsule
    {
        /// <summary>
        /// Identifier under which the base constructor registers this command.
        /// </summary>
        public const string CommandName = "Tube_v25r1.BreakStructureAllNoPlacement";

        public BreakStructureAllNoPlacementCapsule()
            : base(CommandName, Resources.BreakStructureAllNoPlacementText, null, Resources.BreakStructureAllNoPlacementHint)
        {
        }

        protected override void OnUpdate(Command command)
        {
            // Starts disabled, so the button stays greyed out on any path that does not find a
            // genuine license or trial, including the caught exception.
            command.IsEnabled = false;
            try
            {
                // Product data and id are set before the genuine checks below query the license
                // status.
                LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_PRODUCT_ID", Cryptlex.LexActivator.PermissionFlags.LA_USER);
                int isLicenseGenuine = LexActivator.IsLicenseGenuine();
                int isTrialGenuine = LexActivator.IsTrialGenuine();
                // The non-short-circuit | evaluates both checks, and either a genuine license or a
                // genuine trial enables the command.
                if (isLicenseGenuine == LexStatusCodes.LA_OK | isTrialGenuine == LexStatusCodes.LA_OK)
                {
                    command.IsEnabled = true;
                }
            }

            catch (LexActivatorException)
            {
                return;
            }


        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            BreakStructure();




        }

        private static void BreakStructure()
        {

            Document doc = Window.ActiveWindow?.Document;
            Window win = Window.ActiveWindow;
            // Checked before any document access; when there is no active window, doc from the
            // null-conditional read is null as well.
            if (win == null) { return; }

           
            Part part = doc.MainPart;



            // The "break" property is created only if absent and any "link" property is deleted,
            // both before the prompt, so these edits remain even if the user then answers No.
            if (!doc.CustomProperties.ContainsKey("break"))
            {
                CustomProperty.Create(doc, "break", "true");
            }
            if (doc.CustomProperties.ContainsKey("link"))
            {
                doc.CustomProperties["link"].Delete();
            }





            // Message box

            DialogResult dialogResult;

            CultureInfo ci = CultureInfo.CurrentCulture;

            // The three language checks exclude one another, so exactly one Yes/No prompt is
            // shown: French, Italian, or English for every other culture; No returns before the
            // model is changed.
            if (ci.ThreeLetterWindowsLanguageName == "FRA")
            {
                dialogResult = MessageBox.Show("Cette fonction supprime la structure actuelle. Souhaitez vous continuer?", "Avertissement", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.No)
                {

                    return;
                }

            }

            if (ci.ThreeLetterWindowsLanguageName != "FRA" & ci.ThreeLetterWindowsLanguageName != "ITA")
            {
                dialogResult = MessageBox.Show("This function deletes the current structure. Would you like to continue?", "Warning", MessageBoxButtons.YesNo);

                if (dialogResult == DialogResult.No)
                {

                    return;
                }

            }

            if (ci.ThreeLetterWindowsLanguageName == "ITA")
            {
                dialogResult = MessageBox.Show("Questa funzione elimina la struttura corrente. Vuole continuare?", "Avvertenze", MessageBoxButtons.YesNo);

                if (dialogResult == DialogResult.No)
                {

                    return;
                }
            }

            // Flatten component 

            ScriptEnvironment scriptEnvironment = ScriptEnvironment.GetOrCreate(false);
            // Through the scripting API, the assembly is flattened first and components left empty
            // are then removed, before any body is moved.
            bool result = scriptEnvironment.RunCommand("result = ComponentHelper.FlattenAssembly(Selection.Create(GetRootPart()))");
            bool result2 = scriptEnvironment.RunCommand("result = ComponentHelper.DeleteEmptyComponents(Selection.Create(GetRootPart()))");


            // Body direct
            ICollection<DesignBody> bodies = part.Bodies;
            // Each body lying directly in the main part moves into a new part and component of the
            // same name: its shape is copied and the original is deleted.
            if (bodies.Count != 0)
            {
                foreach (IDesignBody body in bodies)
                {
                    Part p = Part.Create(doc, body.Name);
                    Component comp = Component.Create(part, p);
                    DesignBody db = DesignBody.Create(p, body.Name, body.Master.Shape.Copy());
                    body.Delete();


                }


            }

            // Bodies dans body imbriqué 

            ICollection<IDesignBody> descendants = part.GetDescendants<IDesignBody>();

            // Constitution d'une collection de components 
            ICollection<Component> components = part.Components;


            // Changement de nom de design body
            foreach (var b in descendants)
            {
                // Each body's master takes the name of the part that owns it, so the root copies
                // made below are named after their former parts.
                IPart p = b.GetAncestor<IPart>();
                b.Master.Name = p.Master.Name;
            }



            // Creation component et part at root
            foreach (IDesignBody b in descendants)
            {

                Part p = Part.Create(doc, b.Name);
                Component comp = Component.Create(part, p);
                // The copy gets the source's visible color and is moved by the nearest enclosing
                // component's placement, so the position is baked into the geometry rather than
                // kept as a component placement.
                DesignBody db = DesignBody.Create(p, b.Name, b.Master.Shape.Copy());

                var c = b.GetVisibleColor();
                db.SetColor(null, c);
                db.Transform(b.GetAncestor<IComponent>().Master.Placement);
            }

            // Suppression des components 
            foreach (var c in components)
            {
                // Deletes the components collected earlier, and with them the bodies that were
                // copied out.
                c.Delete();
            }


            // Supprimer les layers vides 

            ScriptEnvironment scriptEnvironment1 = ScriptEnvironment.GetOrCreate(false);
            // Layers left empty by the deletions are removed through a script command.
            bool result1 = scriptEnvironment1.RunCommand("result = Layers.DeleteEmpties()");


        }

        

    }
    }
