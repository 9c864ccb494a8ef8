/*
 * Builds a surface body from the second of two selected faces and adds it as a new design body
 * named "CylinderSurface" to the part that owns the first face's body master. It then subtracts
 * that surface from the first face's body. OnUpdate enables the command only when a license or
 * trial is genuine and exactly two design faces are selected, as counted through SelectedFace. The
 * first selected face decides both the body that is cut and the part that receives the new body,
 * so swapping the selection order swaps the roles.
 */
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Examples.Properties;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;



namespace SpaceClaim.Api.V22.Examples
{
    class SubtractPiquagePointeCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.SubtractPiquagePointe"; /* guid for commands won't work */

        /// <summary>
        /// The button label is the literal "Piquage"; the image and hint still come from Resources.
        /// </summary>
        public SubtractPiquagePointeCapsule() : base(CommandName, "Piquage", Resources.SubtractPiquagePointe, Resources.SubtractPiquagePointeHint)
        {
        }

        protected override void OnInitialize(Command command)
        {
            command.IsEnabled = false;
        }
        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = false;
            try
            {
                Cryptlex.LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");
                Cryptlex.LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", Cryptlex.LexActivator.PermissionFlags.LA_USER);
                // Check if the license is genuine or activated trial
                int ig = Cryptlex.LexActivator.IsLicenseGenuine();
                int itg = Cryptlex.LexActivator.IsTrialGenuine();
                #region IsLicenseGenuine
                // A genuine license or a genuine trial passes this test.
                if (ig == Cryptlex.LexStatusCodes.LA_OK || itg == Cryptlex.LexStatusCodes.LA_OK)
                {
                    string messageGenuine = "License is activated: " + ig.ToString();
                    // Exactly two faces enable the command; one face or three faces leave it
                    // disabled.
                    command.IsEnabled = SelectedFace.Count == 2;
                }
                else
                {
                    // The user's license is NOT legit, user should not be allowed to use the app.
                    string message = "License is not activated: " + ig.ToString();
                    command.IsEnabled = false;
                }
                #endregion        
            }
            catch (Cryptlex.LexActivatorException e)
            {
                // Shows the licensing error's code and message to the user; the command stays
                // disabled.
                string msg = "Error code: " + e.Code.ToString() + " Error message: " + e.Message;
                MessageBox.Show(msg);
                // Communication with the licensing server failed, proceed according to your business logic.
            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            Window window = Window.ActiveWindow;
            Part part = window.Document.MainPart;


            ICollection<IDocObject> docObjects = window.ActiveContext.Selection; /*list of selected objects */
            
            // Copies the selection into a list so the first and second items can be reached by
            // index, in the collection's enumeration order.
            List<IDocObject> selectionList = new List<IDocObject>();
            foreach (IDocObject selected in docObjects)
            {
                selectionList.Add(selected);
            }

            // face1 supplies the body that is cut; face2 supplies the geometry of the cutting
            // surface.
            IDesignFace face1 = selectionList[0] as IDesignFace;
            IDesignFace face2 = selectionList[1] as IDesignFace;

            // The Parent of a design face is its design body; its Master gives the shape and
            // owning part used below.
            IDesignBody body1 = face1.Parent;
            IDesignBody body2 = face2.Parent;

            /* extraction of bodies */
            Body masterBody1 = body1.Master.Shape;
            Body masterBody2 = body2.Master.Shape;

            /* extraction of parent components */
            Part masterParent1 = body1.Master.Parent;
            Part masterParent2 = body2.Master.Parent;


            // The new surface is face2's underlying surface geometry trimmed to face2's UV
            // bounding box, so it can reach beyond the face's actual edges.
            Body newSurfaceBody = Body.CreateSurfaceBody(face2.Master.Shape.Geometry, face2.Master.Shape.BoxUV);
            // Adds the surface to body1's master part as a design body named "CylinderSurface".
            DesignBody newBody = DesignBody.Create(body1.Master.Parent, "CylinderSurface", newSurfaceBody);


            IList<Body> list = new List<Body>();
            list.Add(newSurfaceBody);
            // The list form of Subtract takes tool bodies; here the single new surface is the tool
            // applied to body1's master shape.
            body1.Master.Shape.Subtract(list);
        }
        /// <summary>
        /// Design faces in the active window's selection; with no active window an empty array is
        /// returned, so OnUpdate sees a count of zero instead of failing.
        /// </summary>
        private static ICollection<IDesignFace> SelectedFace
        {
            get
            {
                Window window = Window.ActiveWindow;
                if (window != null)
                    return window.ActiveContext.GetSelection<IDesignFace>();
                else
                    return new IDesignFace[0];
            }
        }


    }
}
