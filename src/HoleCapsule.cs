using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using System.Collections.Generic;
using SpaceClaim.Api.V22.Examples.Properties;
using Cryptlex;
using System.Windows.Forms;


namespace SpaceClaim.Api.V22.Examples
{
    /// <summary>
    /// Cuts a round hole into the selected planar face at the picked point.
    /// </summary>
    /// <seealso cref="SpaceClaim.Api.V22.Extensibility.CommandCapsule" />
    internal class HoleCapsule : CommandCapsule
    {
        /// <summary>
        /// The name of this command as known by the system.
        /// </summary>
        public const string CommandName = "Tube_v25r1.Hole";
        /// <summary>
        /// Initializes a new HoleCapsule.
        /// </summary>
        public HoleCapsule()
            : base(CommandName, "hole", Resources.CopyEdgesImage, Resources.CopyEdgesHint)
        {
        }
        /// <summary>
        /// Initializes the specified command.  This is called when the capsule is registered, to give an opportunity to
        /// initialize state, such as <see cref="Command.IsChecked"/>.
        /// </summary>
        /// <param name="command">The command to initialize.</param>
        protected override void OnInitialize(Command command)
        {
            command.IsEnabled = false;  // This means that the command state is not set yet.
        }
        /// <summary>
        /// Perform the command update logic (i.e. IsEnabled and IsChecked property updates).
        /// </summary>
        /// <param name="command">The command.</param>
        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = false;
            try
            {
                LexActivator.SetProductData("YOUR-LEXACTIVATOR-PRODUCT-DATA");
                LexActivator.SetProductId("YOUR-LEXACTIVATOR-PRODUCT-ID", LexActivator.PermissionFlags.LA_USER);
                int licenseGenuine = LexActivator.IsLicenseGenuine();
                int trialGenuine = LexActivator.IsTrialGenuine();
                if (licenseGenuine == LexStatusCodes.LA_OK || trialGenuine == LexStatusCodes.LA_OK)
                {
                    string flag = "License is activated: " + licenseGenuine;
                    command.IsEnabled = (SelectedEdge.Count == 1);
                    command.IsEnabled = (SelectedFace.Count == 1);
                    command.IsEnabled = (SelectedBody.Count == 1);
                }
                else
                {
                    string notActivated = "License is not activated: " + licenseGenuine;
                    command.IsEnabled = false;
                    return;
                }
            }

            catch (LexActivatorException e)
            {
                string errorMessage = "Error code: " + e.Code + " " + "Error message: " + e.Message;
                MessageBox.Show(errorMessage);
            }

        }
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="context">The context.</param>
        /// <param name="buttonRect">The bounds of the button.</param>
        protected override void OnExecute(Command command, ExecutionContext context, System.Drawing.Rectangle buttonRect)
        {
            CreateHole();
        }
        private static void CreateHole()
        {
            Window window = Window.ActiveWindow;
            if (window == null) return;
            InteractionContext context = window.ActiveContext;
            IDesignFace face = context.SingleSelection as IDesignFace;
            if (face == null) return;
            DesignFace master = face.Master;
            Face shape = master.Shape;
            Plane geometry = shape.GetGeometry<Plane>();
            if (geometry == null) return;
            Point? selectionPoint = context.GetSelectionPoint(face);
            if (!selectionPoint.HasValue) return;
            Frame frame = geometry.Frame;
            Point point = face.TransformToMaster * selectionPoint.Value;
            Plane plane = SpaceClaim.Api.V22.Geometry.Plane.Create(SpaceClaim.Api.V22.Geometry.Frame.Create(point, frame.DirX, frame.DirY));
            double depth = shape.IsReversed ? 0.1 : -0.1;
            double radius = 0.005;
            Body body = Body.ExtrudeProfile(new CircleProfile(plane, radius, default(PointUV), 0.0), depth);
            DesignBody parent = master.Parent;
            //Design shapes are defined in master space.
            DesignBody designBody = DesignBody.Create(parent.Parent, "Cylinder", body);
            parent.Shape.Subtract(new SpaceClaim.Api.V22.Modeler.Body[] { body.Copy() });
        }
        #region Utility property
        //Accessor for the currently selected edges.
        private static ICollection<IDocObject> SelectedEdge
        {
            get
            {
                Window activeWindow = Window.ActiveWindow;
                if (activeWindow != null)
                {
                    return activeWindow.ActiveContext.Selection;
                }
                return new IDesignEdge[0];
            }
        }
        /// <summary>
        /// Gets the selected face.
        /// </summary>
        /// <value>
        /// The selected face.
        /// </value>
        private static ICollection<IDocObject> SelectedFace
        {
            get
            {
                Window activeWindow = Window.ActiveWindow;
                if (activeWindow != null)
                {
                    return activeWindow.ActiveContext.Selection;
                }
                return new IDesignFace[0];
            }
        }
        private static ICollection<IDocObject> SelectedBody
        {
            get
            {
                Window activeWindow = Window.ActiveWindow;
                if (activeWindow != null)
                {
                    return activeWindow.ActiveContext.Selection;
                }
                return new IDesignBody[0];
            }
        }
        #endregion
    }
}
