/*
 * Command that reports the color of the first selected object. When a genuine license or trial is
 * found and a window is open, OnExecute takes the first selected item. It uses that face's color,
 * or else its body's color, or else the body's layer color, and shows the color's name and ARGB
 * integer in two message boxes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SpaceClaim;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Geometry;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
    class GetColorNameCapsule : CommandCapsule
    {

        public const string CommandName = "Tube_v25r1.GetColorName";

        public GetColorNameCapsule()
            : base(CommandName, Resources.GetColorNameText, Resources.RandomColor, Resources.GetColorNameHint)
        {

        }

        protected override void OnInitialize(Command command)
        {
            // Disabled at start; OnUpdate enables it later.
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            Window ActiveWindow = Window.ActiveWindow;
            // Reset to disabled, so an exception or a failed check leaves the command off.
            command.IsEnabled = false;

            try
            {
                LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);
                int isLicenseGenuine = LexActivator.IsLicenseGenuine();
                int isTrialGenuine = LexActivator.IsTrialGenuine();


                // A status of 0 from either the license check or the trial check enables the
                // command when a window exists.
                if (isLicenseGenuine == 0 | isTrialGenuine == 0)
                {
                    command.IsEnabled = ActiveWindow != null;
                }
            }
            catch (LexActivatorException)
            {
            }

        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {

            Window window = Window.ActiveWindow;
            Document doc = window.Document;
            Part part = doc.MainPart;
            ICollection<IDocObject> selection = window.ActiveContext.Selection;
            // The selection collection is copied into a list so its first item can be read by
            // index.
            List<IDocObject> selection2 = new List<IDocObject>();
            foreach (IDocObject docObj in selection)
            {
                selection2.Add(docObj);
            }

            // With nothing selected, the command shows nothing.
            if (selection2.Count == 0)
                return;
            // face1 is null when the first pick is not a face, for example an edge or a whole
            // body. The body lookup below still works for those picks.
            IDesignFace face1 = selection2[0] as IDesignFace;
            IDesignBody bodyPick1 = selection2[0].GetAncestor<IDesignBody>();
            // Items not inside a design body are ignored, since the fallback colors all come from
            // the body.
            if (bodyPick1 == null)
                return;

            // Uses the first non-null color: the face's own color, then the body's, then the body
            // layer's. For example, an uncolored face on a red body reports the body's red.
            Color colorFace = face1?.Master.GetColor(null) ?? bodyPick1.Master.GetColor(null) ?? bodyPick1.Master.Layer.GetColor(null);

            // The name shown may be a known color name or a hexadecimal ARGB text, depending on
            // how the Color was built.
            System.Windows.Forms.MessageBox.Show(colorFace.Name);

            // The signed 32-bit ARGB value, with alpha in the high byte.
            System.Windows.Forms.MessageBox.Show(colorFace.ToArgb().ToString());



        }
    }
}
