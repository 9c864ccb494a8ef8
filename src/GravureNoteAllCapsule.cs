/*
 * Engraves the owning part's name into each selected face of the active part. OnUpdate enables the
 * command only when LexActivator reports a genuine license or trial and the active selection is
 * not empty. OnExecute walks the selection: planar faces go to CreateNotePlane and other faces go
 * to CreateNoteRound. Both helpers place a note holding the part name on a temporary datum plane
 * at the picked point. The note's text outline is extruded, offset along the plane normal, added
 * as "Texte" bodies and subtracted from the face's body, and then the datum plane is deleted. Text
 * size and font come from application settings.
 */
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using System.Collections.Generic;
using SpaceClaim.Api.V22.Examples.Properties;
using Cryptlex;
using System.Windows.Forms;
using System;
using System.Linq;

namespace SpaceClaim.Api.V22.Examples
{
    /// <summary>
    /// Engraves the part name as text into each selected planar or cylindrical face.
    /// </summary>
    /// <seealso cref="SpaceClaim.Api.V22.Extensibility.CommandCapsule" />
    internal class GravureNoteAllCapsule : CommandCapsule
    {
        /// <summary>
        /// The name of this command as known by the system.
        /// </summary>
        public const string CommandName = "Tube_v25r1.GravureNoteAll";
        /// <summary>
        /// Initializes a new GravureNoteAllCapsule.
        /// </summary>
        public GravureNoteAllCapsule()
            : base(CommandName, "All", Resources.CopyEdgesImage, Resources.CopyEdgesHint)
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
            // Disabling first means any exit path, whether a failed license check or a
            // LexActivator exception, leaves the command disabled.
            command.IsEnabled = false;
            try
            {
                // Product data and id are set on every update, before the status queries that
                // depend on them.
                LexActivator.SetProductData("YOUR-LEXACTIVATOR-PRODUCT-DATA");
                LexActivator.SetProductId("YOUR-LEXACTIVATOR-PRODUCT-ID", LexActivator.PermissionFlags.LA_USER);
                int licenseGenuine = LexActivator.IsLicenseGenuine();
                int trialGenuine = LexActivator.IsTrialGenuine();
                // Either a genuine license or a genuine trial is enough to go on to the selection
                // check.
                if (licenseGenuine == LexStatusCodes.LA_OK || trialGenuine == LexStatusCodes.LA_OK)
                {
                    string flag = "License is activated: " + licenseGenuine;
                    // SelectedFace returns the whole active selection without filtering by type,
                    // so any selected object enables the command. Non-face items are skipped later
                    // in OnExecute.
                    command.IsEnabled = (SelectedFace.Count >= 1);
                }
                else
                {
                    string notActivated = "License is not activated: " + licenseGenuine;
                    command.IsEnabled = false;
                }
            }
            catch (LexActivatorException e)
            {
                string errorMessage = "Error code: " + e.Code + " " + "Error message: " + e.Message;
                // The error is shown in a message box, and the command stays disabled from the
                // assignment at the top of the method.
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
            // Nothing happens unless the active window's scene is a Part.
            DocObject scene = Window.ActiveWindow.Scene;
            Part p = scene as Part;
            if (p != null)
            {
                Plane plane;
                ICollection<IDocObject> selection = Window.ActiveWindow.ActiveContext.Selection;
                if (Enumerable.Count(Window.ActiveWindow.ActiveContext.Selection) != 0)
                {
                    
                    // Each selected item is engraved on its own, so several faces yield one
                    // engraving each.
                    foreach (IDocObject obj2 in selection)
                    {
                        IDesignFace face = obj2 as IDesignFace;
                        if (face != null)
                        {
                            ITrimmedSurface shape = face.Shape;
                            // GetGeometry<Plane> returns null for a non-planar surface, and that
                            // null decides the branch. CreateNoteRound itself returns early unless
                            // the face is a cylinder.
                            plane = shape.GetGeometry<Plane>();
                            
                            if (plane != null)
                            {
                                CreateNotePlane(obj2);
                            }
                            if (plane == null)
                            {
                                CreateNoteRound(obj2);
                            }
                        }
                    } 
                }
            }
        }

        /// <summary>
        /// Engraves the part name on one planar face at its pick point. The text's X axis follows
        /// the face plane or a straight edge in the secondary selection. It returns silently when
        /// there is no window, face, plane or selection point.
        /// </summary>
        private static void CreateNotePlane(IDocObject selected)
        {
            DocObject scene = Window.ActiveWindow.Scene;
            Part p = scene as Part;
            if (p != null)
            {
                Plane plane;
                ICollection<IDocObject> selection = new[] { selected };
                if (Enumerable.Count(Window.ActiveWindow.ActiveContext.Selection) != 0)
                {
                    foreach (IDocObject obj2 in selection)
                    {
                        Window window = Window.ActiveWindow;
                        if (window == null) return;
                        InteractionContext context = window.ActiveContext;
                        IDesignFace face = obj2 as IDesignFace;
                        if (face == null) return;
                        // Geometry is read from the master face, and the pick point is mapped by
                        // TransformToMaster, so the note is built in the master body's space that
                        // is later cut.
                        DesignFace master = face.Master;
                        Face shape = master.Shape;
                        plane = shape.GetGeometry<Plane>();
                        if (plane == null) return;
                        Point? selectionPoint = context.GetSelectionPoint(face);
                        if (!selectionPoint.HasValue) return;
                        Frame frame = plane.Frame;
                        Point point = face.TransformToMaster * selectionPoint.Value;
                        DesignBody parent = master.Parent;
                        Frame frame2 = plane.Frame;
                        Frame world = Frame.World;
                        Direction dirX = frame2.DirX;
                        Direction dirY = frame2.DirY;
                        Direction dirZ = frame2.DirZ;
                        // A reversed face has its outward side opposite to the plane's Z, so the
                        // frame axes and the offset are chosen per case below.
                        bool isReversed = shape.IsReversed;
                        // Extrusion depth; the pieces are later shifted by half of it, 0.0125.
                        double depth = 0.025;
                        Vector vector = SpaceClaim.Api.V22.Geometry.Vector.Zero;
                        string partName;
                        double textSize;
                        string fontName;
                        PointUV pUV;
                        DatumPlane datumPlane;
                        Note note;
                        ICollection<ITrimmedCurve> trimmedCurves;
                        SpaceClaim.Api.V22.Geometry.Profile profile;
                        SpaceClaim.Api.V22.Modeler.Body body;
                        ICollection<SpaceClaim.Api.V22.Modeler.Body> collection3;
                        
                        if (isReversed)
                        {
                            // When a secondary selection exists, its first item is read as an
                            // edge.
                            if (Enumerable.Count(Window.ActiveWindow.ActiveContext.SecondarySelection) != 0)
                            {
                                IDesignEdge edge = Enumerable.ToArray<IDocObject>(Window.ActiveWindow.ActiveContext.SecondarySelection)[0] as IDesignEdge;
                                    // If that item is a straight edge, its line direction becomes
                                    // X; otherwise the plane's X is kept. Y is rebuilt as the
                                    // cross of X with the reversed face normal so it stays
                                    // perpendicular to both.
                                    dirX = edge?.Master.Shape.GetGeometry<Line>()?.Direction ?? dirX;
                                    dirY = Direction.Cross(dirX, -dirZ);
                                    // Both axes are negated; the Z of this frame is still dirX ×
                                    // dirY.
                                    world = Frame.Create(point, -dirX, -dirY);
                            }
                            if (Enumerable.Count(Window.ActiveWindow.ActiveContext.SecondarySelection) == 0)
                            { 
                                world = Frame.Create(point, -dirX, -dirY);
                            }
                            Vector unitVector = world.DirZ.UnitVector;
                            // The offset is half the depth against world.DirZ. With depth 0.025,
                            // each component is -0.0125 times the unit vector.
                            vector = Vector.Create(((-depth / 2) * unitVector.X), ((-depth / 2) * unitVector.Y), ((-depth / 2) * unitVector.Z));
                        }
                        if (!isReversed)
                        {
                            if (Enumerable.Count(Window.ActiveWindow.ActiveContext.SecondarySelection) != 0)
                            {
                                IDesignEdge edge = Enumerable.ToArray<IDocObject>(Window.ActiveWindow.ActiveContext.SecondarySelection)[0] as IDesignEdge;
                                dirX = edge?.Master.Shape.GetGeometry<Line>()?.Direction ?? dirX;
                                // Same edge handling as the reversed case, but the frame keeps the
                                // axes unnegated.
                                dirY = Direction.Cross(dirX, -dirZ);
                                world = Frame.Create(point, dirX, dirY);
                            }
                            if (Enumerable.Count(Window.ActiveWindow.ActiveContext.SecondarySelection) == 0)
                            {
                                world = Frame.Create(point, dirX, dirY);
                            }
                            // Here the offset uses the face plane's own normal, again scaled by
                            // -0.0125.
                            Vector unitVector = frame.DirZ.UnitVector;
                            vector = Vector.Create(((-depth / 2) * unitVector.X), ((-depth / 2) * unitVector.Y), ((-depth / 2) * unitVector.Z));
                        }
                        // The plane is rebuilt on the chosen frame, so the note's origin PointUV
                        // (0,0) sits at the pick point.
                        plane = SpaceClaim.Api.V22.Geometry.Plane.Create(world);
                        partName = face.GetAncestor<IPart>().Master.Name;
                        // TaillePolice is divided by 1000; for example, a setting of "5" gives a
                        // text size of 0.005. double.Parse throws FormatException if the setting
                        // is not a number.
                        textSize = double.Parse(Settings.Default.TaillePolice) / 1000;
                        fontName = Settings.Default.PoliceMarquage;
                        pUV = PointUV.Create(0, 0);
                        // The datum plane lives in the part that owns the body (parent.Parent) and
                        // only hosts the note; it is deleted once the cut is done.
                        datumPlane = DatumPlane.Create(parent.Parent, "Annotation Plane", plane);
                        if (isReversed)
                        {
                             // For reversed faces the datum plane is turned a half turn about the
                             // frame's X axis before the note is placed.
                             datumPlane.Transform(Matrix.CreateRotation(world.AxisX, Math.PI));
                        }
                        // BottomCenter anchors the text's bottom centre at the origin, so the name
                        // is centred horizontally on the pick point.
                        note = Note.Create(datumPlane, pUV, SpaceClaim.Api.V22.Geometry.LocationPoint.BottomCenter, textSize, partName);
                        note.SetFontName(fontName);
                        // Spacing is twice the text size; for example, a size of 0.005 gives 0.01.
                        note.SetCharacterSpacing(textSize * 2);
                        trimmedCurves = note.TextOutline;
                        // The glyph outlines become a profile on the frame plane, not on the datum
                        // plane.
                        profile = new SpaceClaim.Api.V22.Geometry.Profile(plane, trimmedCurves.ToList());
                        body = SpaceClaim.Api.V22.Modeler.Body.ExtrudeProfile(profile, depth);
                        // SeparatePieces splits the extrusion into its disconnected solids, one
                        // per separate region of text.
                        ICollection<SpaceClaim.Api.V22.Modeler.Body> list2 = body.SeparatePieces();
                        collection3 = new List<SpaceClaim.Api.V22.Modeler.Body>();
                        
                        foreach (SpaceClaim.Api.V22.Modeler.Body body2 in list2)
                        {
                            // Each piece is shifted, added to the document as its own "Texte"
                            // body, and collected so all pieces are cut in one Subtract.
                            body2.Transform(Matrix.CreateTranslation(vector));
                            SpaceClaim.Api.V22.DesignBody body3 = SpaceClaim.Api.V22.DesignBody.Create(parent.Parent, "Texte", body2);
                            collection3.Add(body2); 
                        }
                        parent.Shape.Subtract(collection3);
                        // The temporary datum plane and its note are removed once the text outline
                        // has been used.
                        datumPlane.Delete();   
                    }
                }
            }
        }
        /// <summary>
        /// Engraves the part name on a cylindrical face, on a plane tangent to the cylinder at the
        /// pick point.
        /// </summary>
        private static void CreateNoteRound(IDocObject selected)
        {
            Window window = Window.ActiveWindow;
            if (window == null) return;
            InteractionContext context = window.ActiveContext;
            ICollection<IDocObject> selection = new[] { selected };
            foreach (IDocObject obj2 in selection)
            {
                IDesignFace face = obj2 as IDesignFace;
                if (face == null) return;
                DesignFace master = face.Master;
                Face shape = master.Shape;
                // Returns without changes for any face that is neither planar nor cylindrical.
                if (shape.GetGeometry<Cylinder>() == null) return;
                Point? selectionPoint = context.GetSelectionPoint(face);
                if (!selectionPoint.HasValue) return;
                Point point = face.TransformToMaster * selectionPoint.Value;
                Line axis = shape.GetGeometry<Cylinder>().Axis;
                
                // Projecting the pick point onto the axis gives the nearest axis point, and the
                // direction from there to the pick point is the radial normal. For example, with
                // the axis on Z through the origin, pick (0.02, 0, 0.1) projects to (0, 0, 0.1),
                // so the normal is +X.
                CurveEvaluation curveEvaluation = axis.ProjectPoint(point);
                Direction normal = (point - curveEvaluation.Point).Direction;
                // Only the normal is given, so the frame's in-plane X and Y are chosen by the API;
                // text orientation on the cylinder is not controlled here.
                Frame frame = Frame.Create(point, normal);
                Plane plane = SpaceClaim.Api.V22.Geometry.Plane.Create(frame);
                DesignBody parent = master.Parent;
                string partName = face.GetAncestor<IPart>().Master.Name;
                double textSize = double.Parse(Settings.Default.TaillePolice) / 1000;
                string fontName = Settings.Default.PoliceMarquage;
                PointUV pUV = PointUV.Create(0, 0);
                DatumPlane datumPlane = DatumPlane.Create(parent.Parent, "Annotation Plane", plane);
                Note note = Note.Create(datumPlane, pUV, SpaceClaim.Api.V22.Geometry.LocationPoint.BottomCenter, textSize, partName);
                note.SetFontName(fontName);
                note.SetCharacterSpacing(textSize * 2);
                ICollection<SpaceClaim.Api.V22.Geometry.ITrimmedCurve> trimmedCurves = note.TextOutline;

                SpaceClaim.Api.V22.Geometry.Vector vector = frame.DirZ.UnitVector;

                #region
                // The cylinder offset is 0.01: vecteur is -0.01 times the radial normal, that is,
                // toward the axis. It is negated for a reversed face.
                double distance = 0.01;

                SpaceClaim.Api.V22.Geometry.Vector vecteur = SpaceClaim.Api.V22.Geometry.Vector.Create(-distance * vector.X, -distance * vector.Y, -distance * vector.Z);
                if (shape.IsReversed)
                {
                    vecteur = -vecteur;

                }

                SpaceClaim.Api.V22.Geometry.Profile profile = new SpaceClaim.Api.V22.Geometry.Profile(plane, trimmedCurves.ToList());
                #endregion

                // Cylindrical faces use a fixed extrusion of 0.05 instead of the 0.025 used for
                // planar faces.
                SpaceClaim.Api.V22.Modeler.Body body = SpaceClaim.Api.V22.Modeler.Body.ExtrudeProfile(profile, 0.05);

                ICollection<SpaceClaim.Api.V22.Modeler.Body> list2 = body.SeparatePieces();
                ICollection<SpaceClaim.Api.V22.Modeler.Body> collection3 = new List<SpaceClaim.Api.V22.Modeler.Body>();
                foreach (SpaceClaim.Api.V22.Modeler.Body body2 in list2)
                {
                    body2.Transform(Matrix.CreateTranslation(vecteur));
                    DesignBody body3 = DesignBody.Create(parent.Parent, "Texte", body2);
                    collection3.Add(body2);

                }
                // All shifted pieces are subtracted from the face's body in a single call.
                parent.Shape.Subtract(collection3);
                datumPlane.Delete();
            }

        }
        /// <summary>
        /// Returns the full active selection without filtering for edges. When there is no active
        /// window it returns an empty array, so Count is 0.
        /// </summary>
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

        #region Utility property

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
                // The Count read by OnUpdate comes from here; without an active window the empty
                // array keeps the command disabled.
                Window activeWindow = Window.ActiveWindow;
                if (activeWindow != null)
                {
                    return activeWindow.ActiveContext.Selection;
                }
                return new IDesignFace[0];
            }
        }

        /// <summary>
        /// Returns the same unfiltered active selection as the other accessors, or an empty array
        /// when there is no active window.
        /// </summary>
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
