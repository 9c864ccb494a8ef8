/*
 * Defines a SpaceClaim command that moves the bodies behind the current selection onto a layer
 * named "Calque0" or "Layer0" and resets their color. OnUpdate enables the command only when a
 * Cryptlex license or trial reports genuine and something is selected. OnExecute then reads that
 * window's selection and reassigns each body's layer.
 */
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using SpaceClaim.Api.V22.Examples.Properties;

namespace SpaceClaim.Api.V22.Examples
{
    class MoveToLayer0Capsule : CommandCapsule
    {
        /// <summary>
        /// Identifier passed to the base capsule together with the resource text, image and hint.
        /// </summary>
        public const string CommandName = "Tube_v25r1.MoveToLayer0";

        public MoveToLayer0Capsule() :

            base(CommandName, Resources.MoveToLayer0Text, Resources.CreateLayers, Resources.MoveToLayer0Hint)
        {

        }

        protected override void OnInitialize(Command command)
        {
            // Starts disabled until OnUpdate has run its checks.
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            Window activeWindow = Window.ActiveWindow;
            // Defaults to disabled, so any path that skips the checks below leaves the command
            // unusable.
            command.IsEnabled = false;
            

            try
            {
                // Product data and id are set before each genuineness query, because those queries
                // depend on them.
                Cryptlex.LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");
                Cryptlex.LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", Cryptlex.LexActivator.PermissionFlags.LA_USER);

                int currentLicenseGeniuneState = Cryptlex.LexActivator.IsLicenseGenuine();
                int currentTrialGeniuneState = Cryptlex.LexActivator.IsTrialGenuine();
               // A result of 0 counts as genuine, and either a genuine license or a genuine trial
               // is enough.
               if(currentLicenseGeniuneState == 0 | currentTrialGeniuneState == 0)
               {
                // Needs an open window and a non-empty selection, since OnExecute reads both.
                command.IsEnabled = (activeWindow != null && activeWindow.ActiveContext.Selection.Count != 0);
               }
               else
               command.IsEnabled = false;
            }
            catch (Cryptlex. LexActivatorException ex)
            {
                // A licensing error disables the command rather than escaping from the update.
                command.IsEnabled = false;
            }
        }
        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            Window activeWindow = Window.ActiveWindow;
            Document doc = activeWindow.Document;
            ICollection<IDocObject> selection = activeWindow.ActiveContext.Selection;
            
            
            Layer layer = null;


            Layer calque = doc.GetLayer("Calque0");

            Layer layer1 = doc.GetLayer("Layer0");


            // When "Calque0" is absent the target becomes "Layer0"; the next check picks "Calque0"
            // when "Layer0" is absent.
            if ((calque)== null)
            {
                layer = layer1;
            }


            if ((layer1) == null)
            {
                layer = calque;
            }


            IDesignBody dbg = null;
            DesignBody db = null;

            foreach (IDocObject obj in selection)
            {

                // Matching is by exact runtime class name, so only these four classes are handled
                // and anything else is skipped.
                if (obj.GetType().Name == "DesignBody")
                {
                    db = obj as DesignBody;

                    db.Layer = layer;
                    db.SetColor(null, Color.Empty);

                }

                // Process the DesignBodyGeneral object
                else if (obj.GetType().Name == "DesignBodyGeneral")
                {
                    dbg = obj as IDesignBody;
                    // For this type the layer and color are set on its Master rather than on the
                    // selected object itself.
                    dbg.Master.Layer = layer;
                    dbg.Master.SetColor(null, Color.Empty);
                }
                else if (obj.GetType().Name == "DesignFace")
                {
                    // A selected face moves its whole containing body, found with GetAncestor.
                    dbg = obj.GetAncestor<IDesignBody>();
                    dbg.Master.Layer = layer;
                    dbg.Master.SetColor(null, Color.Empty);
                }
                else if (obj.GetType().Name == "DesignFaceGeneral")
                {
                    dbg = obj.GetAncestor<IDesignBody>();
                    dbg.Master.Layer = layer;
                    dbg.Master.SetColor(null, Color.Empty);
                }



                else
                {
                }
            }
        }


    }
}
