/*
 * Restructures the active document so each body ends up in a component of its own, behind a
 * license check. OnUpdate enables the command only when the licensing library reports a genuine
 * license or trial, and OnExecute runs BreakStructure. BreakStructure makes sure the tube, sheet
 * and divers layers exist and flattens the assembly through script commands. It then moves each
 * root body into a new part and component, and rebuilds every descendant body as a new root
 * component that keeps the old placement. Emptied components and layers are removed at the end.
 */
using System;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Modeler;
using System.Drawing;
using Cryptlex;
using System.Windows.Forms;
using Window = SpaceClaim.Api.V22.Window;
using SpaceClaim.Api.V22.Examples.Properties;
using Point = SpaceClaim.Api.V22.Geometry.Point;
using Box = SpaceClaim.Api.V22.Geometry.Box;
using Color = System.Drawing.Color;
using TableStyle = SpaceClaim.Api.V22.TableStyle;
using SpaceClaim.Api.V22.Unsupported;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using DialogResult = System.Windows.Forms.DialogResult;
using SpaceClaim.Api.V22.Examples;

namespace SpaceClaim.Api.V22.Examples
{
    internal class BreakStructureCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.BreakStructure";

        public BreakStructureCapsule()
            : base(CommandName, Properties.Resources.BreakStructureText, Properties.Resources.BreakStructureImage, Properties.Resources.BreakStructureHint)
        {

        }

        /// <summary>
        /// The command starts disabled and stays disabled if any licensing call throws; the error
        /// code and message are then shown in a message box.
        /// </summary>
        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = false;
          
            try
            {
                // Product data and id are set before the genuineness checks, which use them to
                // know which product to verify.
                LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");
                LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", LexActivator.PermissionFlags.LA_USER);
                int isLicenseGenuine = LexActivator.IsLicenseGenuine();

                int isTrialGenuine = LexActivator.IsTrialGenuine();

                // A 0 result from either check enables the command, so a genuine trial alone is
                // enough; any other pair of results keeps it disabled.
                if (isLicenseGenuine == 0 || isTrialGenuine == 0)
                {
                    string tekst = "License is activated: " + isLicenseGenuine;
                    command.IsEnabled = true;

                }
                else
                {
                    string tekst = "License is not activated: " + isLicenseGenuine;
                    command.IsEnabled = false;
                }

            }
            catch (LexActivatorException ex)
            {
                String text = "Error code: " + ex.Code + " Error message: " + ex.Message;
                System.Windows.Forms.MessageBox.Show(text);

            }
        }


        /// <summary>
        /// Clicking the command runs the static rebuild, which uses nothing from the command,
        /// context or button rectangle.
        /// </summary>
        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            BreakStructure();
            
        }


        /// <summary>
        /// Does nothing without an active window. Saved settings decide the tube layer color and
        /// whether body colors are kept.
        /// </summary>
        internal static void BreakStructure()
        {
            var activeWindow = Window.ActiveWindow;
            if (activeWindow == null) return;
            var doc = activeWindow.Document;
            var tube = doc.GetLayer("tube");
            var sheet = doc.GetLayer("sheet");
            var divers = doc.GetLayer("divers");
            string tubeColorName = Properties.Settings.Default.CB_colorText.Name;

            if (tube == null)  //creates tube layer if there's none
            {

                // The tube color is chosen by the name of the saved color setting, with "Rouge" or
                // "Red" both mapping to a custom pink. If the name matches none of the listed
                // values, no tube layer is created in this block.
                if (tubeColorName == "Rouge" || tubeColorName == "Red")
                    {
                        var tubeColor = Color.FromArgb(255, 255, 128, 128);
                        tube = Layer.Create(doc, "tube", tubeColor);
                    
                    }
                if (tubeColorName == "LightSalmon" || tubeColorName == "LightSalmon")
                {
                    var tubeColor = Color.LightSalmon;
                    tube = Layer.Create(doc, "tube", tubeColor);
                }

                if (tubeColorName == "LightSeaGreen" || tubeColorName == "LightSeaGreen")
                {
                    var tubeColor = Color.LightSeaGreen;
                    tube = Layer.Create(doc, "tube", tubeColor);
                    
                }

                    
                if (tubeColorName == "LightBlue" || tubeColorName == "LightBlue")
                {
                    var tubeColor = Color.LightBlue;
                    tube = Layer.Create(doc, "tube", tubeColor);
                    
                }
            }
            if (sheet == null)  // creates sheet layer if there's none
            {
                var sheetColor = Color.FromArgb(255, 128, 128, 128);
                sheet = Layer.Create(doc, "sheet", sheetColor);
            }

            if (divers == null)  // creates divers layer if there's none
            {
                var diversColor = Color.FromArgb(255, 175, 143, 175);
                divers = Layer.Create(doc, "divers", diversColor);
            }

            // Flattening runs first so nested components are pulled up before the loops below; the
            // empty components it leaves are then deleted.
            var env = ScriptEnvironment.GetOrCreate(false);
            bool success= env.RunCommand("result = ComponentHelper.FlattenAssembly(Selection.Create(GetRootPart()))");
            bool success1 = env.RunCommand("result = ComponentHelper.DeleteEmptyComponents(Selection.Create(GetRootPart()))");

            var root = doc.MainPart;
            
            var bodies = root.Bodies;

            // Each body lying directly in the root part is copied into a new part named after it
            // and placed in a new root component. The original body is then deleted.
            if (bodies.Count != 0)
            {
            foreach (IDesignBody body in bodies)
            {
                Part newPart = Part.Create(doc, body.Name);
                Component comp1 = Component.Create(root, newPart);
                DesignBody desBody = DesignBody.Create(newPart, body.Name, body.Master.Shape.Copy());

                        // When the keep-color setting is on, the copy takes the body's own color,
                        // or its layer's color if the body has none.
                        if(Settings.Default.checkBoxKeepColorbody.Equals(true))
                      {  Color? tmpFC = body.Master.GetColor(null);
                       Color? fc = tmpFC.HasValue ? tmpFC.GetValueOrDefault() : body.Master.Layer.GetColor(null);
                        desBody.SetColor(null, fc);
                      }

                body.Delete();

            }
            }
            

            // Each descendant body's master is renamed after the part that holds it, before the
            // copies below take their names from the body.
            var desBodies = root.GetDescendants<IDesignBody>();
            var oldComponents = root.Components;

            foreach (var body in desBodies)
            {
                var originalComponent = body.GetAncestor<IPart>();
                body.Master.Name = originalComponent.Master.Name;
            }

            //paste
            foreach (var body in desBodies)
            {
                Part newPart = Part.Create(doc, body.Name);
                Component comp1 = Component.Create(root, newPart);
                DesignBody desBody = DesignBody.Create(newPart, body.Name, body.Master.Shape.Copy());

                        if(Settings.Default.checkBoxKeepColorbody.Equals(true))
                      {  Color? tmpFC = body.Master.GetColor(null);
                       Color? fc = tmpFC.HasValue ? tmpFC.GetValueOrDefault() : body.Master.Layer.GetColor(null); 
                        desBody.SetColor(null, fc);
                      }

                // Applying the old component's placement puts the new component where the body sat
                // before.
                comp1.Transform(body.GetAncestor<IComponent>().Master.Placement);

            }
            // The components gathered before the paste loop are deleted.
            foreach (var oldComponent in oldComponents)
            {
                oldComponent.Delete();

            }





            // Layers left without contents are deleted, which can include layers created above
            // that received nothing.
            env = ScriptEnvironment.GetOrCreate(false);
            bool success2 = env.RunCommand("result = Layers.DeleteEmpties()");
        }
        
    }
}
