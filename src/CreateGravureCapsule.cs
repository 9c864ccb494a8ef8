/*
 * Ribbon command that is enabled only while a Cryptlex license or trial checks as genuine and
 * faces are selected in an active window. When run, it sends each selected face to one of two
 * other registered commands. OnUpdate sets the LexActivator product data and id again and rechecks
 * both license states on every update before deciding IsEnabled. OnExecute works only when the
 * active scene is a Part: planar faces go to the plane note command, every other face goes to the
 * round note command, and the selection is cleared afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Geometry;
using System.Windows.Forms;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
    class CreateGravureCapsule : CommandCapsule
    {
        /// <summary>
        /// Identifier the base class registers the command under.
        /// </summary>
        public const string CommandName = "Tube_v25r1.CreateGravure";


        public CreateGravureCapsule()
            : base(CommandName, Resources.CreateGravureText, Resources.CreateGravure, Resources.CreateGravureHint)
        {

        }

        protected override void OnInitialize(Command command)
        {
            // no need to turn off IsEnabled property here as Update event is typically processed (at least once) before button is displayed for the first time
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            Window window = Window.ActiveWindow;
            // Off by default, so a failed license check or an exception from the licensing calls
            // leaves the command disabled.
            command.IsEnabled = false;

            try
            {
                string licenseFileContents = @"YOUR-PRODUCT-DATA";
                string productId = "YOUR-PRODUCT-ID";
                LexActivator.SetProductData(licenseFileContents);
                LexActivator.SetProductId(productId, LexActivator.PermissionFlags.LA_USER);
                // Either a genuine full license or a genuine trial is enough to allow enabling.
                int t = LexActivator.IsLicenseGenuine(); int kk = LexActivator.IsTrialGenuine();
                if (t == LexActivator.LA_OK || kk == LexActivator.LA_OK)
                {

                    // Needs an active window and at least one selected face; SelectedFaces returns
                    // an empty collection when no window is active.
                    command.IsEnabled = window != null && !(SelectedFaces.Count < 1);
                }

            }

            catch (LexActivatorException ex)
            {
                // A licensing error is shown to the user, and the command stays disabled because
                // of the earlier assignment.
                string ss = "Error code: " + ex.Code + " Error message: " + ex.Message;
                MessageBox.Show(ss);
            }

        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            DocObject scene = Window.ActiveWindow.Scene;

            // For any scene that is not a Part, nothing happens and the selection is not cleared
            // either.
            Part part = scene as Part;
            if (part != null)
            {
                Plane plane = null;

                var list = Window.ActiveWindow.ActiveContext.Selection;
                if (Window.ActiveWindow.ActiveContext.Selection.Count() != 0)
                {
                    foreach (var iDoc in list)
                    {
                        IDesignFace face = iDoc as IDesignFace;
                        if (face != null)
                        {

                            ITrimmedSurface surface = face.Shape;
                            // GetGeometry<Plane> yields null for a non-planar surface, and that
                            // null is what sends the face to the round note command below.
                            plane = surface.GetGeometry<Plane>();

                            if (plane != null)
                            {
                                // The note commands run once for each selected face, in selection
                                // order.
                                SpaceClaim.Api.V22.Command.Execute("Tube_v25r1.GravureNotePlane");
                            }
                            if (plane == null)
                            {
                                SpaceClaim.Api.V22.Command.Execute("Tube_v25r1.GravureNoteRound");

                            }
                        }

                    }

                }
                // With the selection emptied, SelectedFaces counts zero, so the next update
                // disables the command.
                Window.ActiveWindow.ActiveContext.Selection = null;
            }

        }



        private static ICollection<IDesignFace> SelectedFaces
        {
            get
            {
                Window window = Window.ActiveWindow;

                if (window != null)
                    return window.ActiveContext.GetSelection<IDesignFace>();

                return new IDesignFace[0];
            }
        }
    }
}
