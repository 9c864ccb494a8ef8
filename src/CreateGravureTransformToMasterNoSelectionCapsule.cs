/*
 * Adds a licence-gated command that engraves a part's master name into its bodies by cutting
 * letter-shaped solids out of them. OnUpdate enables the command only when a window is active and
 * Cryptlex reports a genuine licence or trial. OnExecute rejects drawing sheets and works only
 * when the scene is a part. For each selected planar or cylindrical face, or, with nothing
 * selected, the largest face of each body in the part, it builds a placement plane, adds a datum
 * plane and hands both to CreateNoteFan. CreateNoteFan writes the note, extrudes its outline,
 * subtracts the letters from a copy of the body's master and replaces that master with the
 * resulting pieces.
 */
namespace SpaceClaim.Api.V22.Examples
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Cryptlex;
    using SpaceClaim.Api.V22;
    using SpaceClaim.Api.V22.Extensibility;
    using SpaceClaim.Api.V22.Geometry;
    using SpaceClaim.Api.V22.Modeler;
    using Body = SpaceClaim.Api.V22.Modeler.Body;
    using Plane = SpaceClaim.Api.V22.Geometry.Plane;
    using Point = SpaceClaim.Api.V22.Geometry.Point;

    /// <summary>
    ///     This command engraves the part name into the selected faces, or into the largest face of each body.
    /// </summary>
    internal class CreateGravureTransformToMasterNoSelectionCapsule : CommandCapsule
    {
        /// <summary>
        ///     Name of the command to create this capsule.
        /// </summary>
        public const string CommandName = "Tube_v25r1.CreateGravureTransformToMasterNoSelection";

        /// <summary>
        ///     Capsule constructor.
        /// </summary>
        public CreateGravureTransformToMasterNoSelectionCapsule() :
            base(
                CommandName,
                Properties.Resources.CreateGravureText,
                Properties.Resources.CreateNotes,
                Properties.Resources.CreateGravureTransformToMasterHint)
        {
        }

        /// <summary>
        ///     Overridden to handle capsule initialization.
        /// </summary>
        protected override void OnInitialize(Command command)
        {
            // The command starts disabled, and OnUpdate alone decides when to turn it on.
            command.IsEnabled = false;

        }

        /// <summary>
        ///     Overridden to handle update
        /// </summary>
        protected override void OnUpdate(Command command)
        {
            // chek validitiy of activation key renwal before to start
            Window window = Window.ActiveWindow;
            // Resetting to disabled on every update means a failed check or a thrown exception
            // leaves the command off.
            command.IsEnabled = false;

            try

            {


                // The product data and ID are set before the status queries, because LexActivator
                // checks status against the product configured here.
                LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");


                LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", LexActivator.PermissionFlags.LA_USER);

                int status = LexActivator.IsLicenseGenuine();

                int statustrial = LexActivator.IsTrialGenuine();

                // A zero status from either check enables the command, so a genuine trial is
                // enough without a full licence.
                if (status == 0 | statustrial == 0)
                {
                    command.IsEnabled = (window != null);

                }


            }

            catch (Cryptlex.LexActivatorException ex)
            {
                // The command has already been reset to disabled, so after this message it stays
                // off until a later update succeeds.
                string str = ("Error code: " + ex.Code.ToString() + " Error message: " + ex.Message);
                System.Windows.Forms.MessageBox.Show(str);


            }

        }



        /// <summary>
        ///     Overridden to handle execution.
        /// </summary>
        protected override void OnExecute(
            Command command,
            ExecutionContext executionContext,
            Rectangle buttonRect)
        {
            // The scene is tested both as a drawing sheet and as a part; a scene that is neither
            // makes the command do nothing.
            DocObject DocObj = Window.ActiveWindow.Scene;
            DrawingSheet SceneDrawingSheet = DocObj as DrawingSheet;
            Part objpart = DocObj as Part;
            Plane plane = null;

            PointUV center = PointUV.Origin;

            if (SceneDrawingSheet != null)
            {
                MessageBox.Show("Ne fonctionne pas en mise en plan");
                return;
            }

            if (objpart != null)
            {
                System.Collections.Generic.ICollection<IDocObject> selection1 =
                Window.ActiveWindow.ActiveContext.Selection;


                // In selection mode each selected face is engraved on its own, and selected
                // objects that are not faces are skipped.
                if (Window.ActiveWindow.ActiveContext.Selection.Count() != 0)
                    
                {
                    foreach (IDocObject obj2 in selection1)
                    {
                        MessageBox.Show("1");
                        IDesignFace designFace = obj2 as IDesignFace;
                        if (designFace == null)
                            continue;
                        // This normal is passed to CreateNoteFan, which uses it as the direction
                        // for pushing the letters into the body.
                        Direction direction = Direction.Zero;
                        IDesignBody objdesbody = designFace.GetAncestor<IDesignBody>();

                        if (designFace != null)
                        {
                            ITrimmedSurface trimmable = designFace.Shape;
                            // GetGeometry<Plane> yields null for non-planar faces, which sends
                            // them to the cylinder branch further down.
                            plane = trimmable.GetGeometry<Plane>();

                            // The normal is evaluated at surface parameter (0,0) rather than at
                            // the pick point; on a plane the normal is the same everywhere.
                            SurfaceEvaluation evaluation = designFace.Shape.Geometry
                                .Evaluate(PointUV.Create(0, 0));
                            direction = evaluation.Normal.UnitVector.Direction;

                            if (plane != null)
                            {
                                Frame frame = plane.Frame;
                                Frame modelFrame = Frame.World;
                                Direction dirx = frame.DirX;
                                Direction diry = frame.DirY;

                                // return pointUV on reel drum which indicates the position of seed point 
                                InteractionContext context1 = Window.ActiveWindow.ActiveContext;
                                // If there is no pick point on this face, the whole command
                                // returns and any remaining selected faces are not processed.
                                Point? point = context1.GetSelectionPoint(designFace);

                                if (point == null)
                                    return;

                                // The pick point is in the face occurrence's space, and
                                // TransformToMaster maps it into master coordinates, where the
                                // body is later modified.
                                Point selectionPointModel = designFace.TransformToMaster * (Point)point;

                                // With a secondary selection, the direction of its first item's
                                // master line gives the text axis, falling back to the plane's
                                // DirY. The frame starts with X on the face normal and is then
                                // turned a quarter turn about that line.
                                if (Window.ActiveWindow.ActiveContext.SecondarySelection.Count() != 0)
                                {
                                    dirx = frame.DirZ;

                                    IDesignEdge contextDesignEdge =
                                        Window.ActiveWindow.ActiveContext.SecondarySelection.ToArray()[0] as IDesignEdge;
                                    Line contextLine = Line.Create(selectionPointModel,
                                        contextDesignEdge?.Master.Shape.GetGeometry<Line>()?.Direction ?? diry);
                                    Matrix matrix = Matrix.CreateRotation(contextLine, Math.PI / 2);
                                    modelFrame = matrix * Frame.Create(selectionPointModel, dirx, contextLine.Direction);
                                }

                                // Without a secondary selection, the note frame is the face
                                // plane's own axes moved to the pick point.
                                if (Window.ActiveWindow.ActiveContext.SecondarySelection.Count() == 0)
                                {
                                    modelFrame = Frame.Create(selectionPointModel, dirx, diry);
                                }

                                plane = Plane.Create(modelFrame);

                                // For a reversed face, negating DirY flips the plane's normal, and
                                // the V of center is mirrored to match. Here center is still the
                                // origin, so (0,0) stays (0,0).
                                if (trimmable.IsReversed)
                                {
                                    Frame reverseFrame = plane.Frame;

                                    plane = Plane.Create(Frame.Create(reverseFrame.Origin, reverseFrame.DirX,
                                        -reverseFrame.DirY));
                                    center = PointUV.Create(center.U, -center.V);
                                }
                            }

                        }

                        // Non-planar faces are engraved only when they are cylinders; every other
                        // surface type is skipped.
                        if (plane == null)
                        {
                            if (designFace.Shape.GetGeometry<Cylinder>() == null)
                                continue;

                            Line vcylaxiscoord = designFace.Shape.GetGeometry<Cylinder>().Axis;

                            // return pointUV on reel drum which indicates the position of seed point 
                            InteractionContext context = Window.ActiveWindow.ActiveContext;
                            Point? objselpoint = context.GetSelectionPoint(designFace);

                            if (objselpoint == null)
                                return;

                            Point Mpoint = designFace.TransformToMaster * (Point)objselpoint;

                            // Projecting the pick point onto the axis gives its foot on the axis.
                            // The vector from that foot to the pick point is the outward radial
                            // direction at the pick.
                            CurveEvaluation clcyl = vcylaxiscoord.ProjectPoint(Mpoint);

                            Direction direct = (Mpoint - clcyl.Point).Direction;

                            // The radial direction replaces the surface normal as the engraving
                            // direction for this face.
                            direction = direct;

                            Frame mycylframe = Frame.Create(Mpoint, direct);


                            center = PointUV.Create(0, 0);
                            plane = Plane.Create(mycylframe);

                        }


                        // The engraved text is the name of the master part that owns the face.
                        string gravurenote = designFace.GetAncestor<IPart>().Master.Name;


                        // The datum plane is always created in the active part (objpart), even
                        // when the face belongs to another part.
                        DatumPlane marque = DatumPlane.Create(objpart, "Annotation Plane", plane);

                        CreateNoteFan(marque, center, gravurenote, plane, objdesbody, direction, designFace);
                    }
                }

                if (Window.ActiveWindow.ActiveContext.Selection.Count() == 0)
                {
                    MessageBox.Show("0");

                    ICollection<IDesignBody> designbody = objpart.GetDescendants<IDesignBody>();

                    foreach (IDesignBody mydesbody in designbody)
                    {
                        // GetDescendants is read once before the loop, and CreateNoteFan deletes
                        // each processed body's master, so later entries can already be deleted.
                        if (mydesbody.IsDeleted)
                            continue;
                        ICollection<IDesignFace> facecoll = mydesbody.Faces;

                        double maxArea = 0;
                        IDesignFace maxAreaFace = null;
                        Direction direction = Direction.Zero;

                        // Only a strictly larger area replaces the current best, so on a tie the
                        // first face found is kept.
                        foreach (IDesignFace face in facecoll)
                        {
                            double currentArea = face.Shape.Area;
                            if (currentArea > maxArea)
                            {
                                maxArea = currentArea;
                                maxAreaFace = face;
                            }

                        }

                        ITrimmedSurface trimmable = maxAreaFace.Shape;
                        plane = trimmable.GetGeometry<Plane>();

                        SurfaceEvaluation evaluation = maxAreaFace.Shape.Geometry
                            .Evaluate(PointUV.Create(0, 0));
                        direction = evaluation.Normal.UnitVector.Direction;
                        var selectionPointModel = evaluation.Point;

                        if (plane != null)
                        {
                            Frame frame = plane.Frame;
                            Frame modelFrame = Frame.World;
                            Direction dirx = frame.DirX;
                            Direction diry = frame.DirY;

                            modelFrame = Frame.Create(selectionPointModel, dirx, diry);

                            // A planar face's UV box is measured in its plane's coordinates, so
                            // the box center puts the note mid-face. For example, U 0..0.1 and V
                            // 0..0.04 give (0.05, 0.02), which becomes (0.05, -0.02) when the face
                            // is reversed.
                            center = maxAreaFace.Shape.BoxUV.Center;


                            if (trimmable.IsReversed)
                            {
                                Frame reverseFrame = plane.Frame;

                                plane = Plane.Create(Frame.Create(reverseFrame.Origin, reverseFrame.DirX,
                                    -reverseFrame.DirY));
                                center = PointUV.Create(center.U, -center.V);
                            }
                        }

                        if (plane == null)
                        {
                            if (maxAreaFace.Shape.GetGeometry<Cylinder>() == null)
                                continue;
                            // For a cylinder, the plane is built at the axis origin with its X
                            // along the axis and an arbitrary perpendicular as Y.
                            Direction vcylaxis = maxAreaFace.Shape.GetGeometry<Cylinder>().Axis.Direction;
                            Direction vcylaxisaxe = vcylaxis.ArbitraryPerpendicular;

                            Line vcylaxiscoord = maxAreaFace.Shape.GetGeometry<Cylinder>().Axis;
                            Point Oaxis = maxAreaFace.Shape.GetGeometry<Cylinder>().Axis.Origin;

                            Frame mycylframe = Frame.Create(Oaxis, vcylaxis, vcylaxisaxe);


                            center = maxAreaFace.Shape.BoxUV.Center;

                            plane = Plane.Create(mycylframe);


                        }
                        string gravurenote = maxAreaFace.GetAncestor<IPart>().Master.Name;
                        // As in selection mode, the datum plane holding the note is added to the
                        // active part.
                        DatumPlane marque = DatumPlane.Create(objpart, "Annotation Plane", plane);

                        CreateNoteFan(marque, center, gravurenote, plane, mydesbody, direction, maxAreaFace);

                    }

                }

            }
        }



        #region CreateNotes
        /// <summary>
        /// Writes the note on the datum plane and extrudes its outline 0.05 deep into letter
        /// solids. It shifts those solids against the face normal, subtracts them from a copy of
        /// the body's master shape, then creates one design body per remaining piece and deletes
        /// the original master.
        /// </summary>
        private static void CreateNoteFan(IAnnotationParentMaster parent, PointUV center, string gravureNote, Plane plane,
            IDesignBody mydesbody, Direction dirface, IDesignFace face)
        {
            Debug.Assert(parent != null, "parent != null");

            // add annotation note on fan and create tampon
            string police = Properties.Settings.Default.PoliceMarquage;
            // char largeur 0.006 for Tube_v5r2


            PointUV centerletter = PointUV.Create(center.U, center.V);

            // The text is 0.003 high and centered on center, in the plane's UV coordinates.
            Note note = Note.Create(parent, centerletter, LocationPoint.Center, 0.003, gravureNote);
            note.SetFontName(police);
            note.SetCharacterSpacing(0.006);

            // Profile de lettre
            ICollection<ITrimmedCurve> letterglif = note.TextOutline;

            // create a mask below note for substract with drum for create gravure line

            Vector normale = dirface.UnitVector;
            // The offset is 0.010 against the unit normal, 10 mm in the API's metre units. A
            // normal of (0,0,1) gives (0,0,-0.010), and a reversed face flips this to (0,0,0.010).
            Vector normaleinside = Vector.Create(-0.010 * (normale.X), -0.010 * (normale.Y), -0.010 * (normale.Z));

            bool isreversed = face.Shape.IsReversed;
            if (isreversed == true)
            {
                normaleinside = -normaleinside;
            }


            // The outline curves lie in the note plane, so they form a planar profile that can be
            // extruded as solid letters.
            Profile profileletter = new Profile(plane, letterglif.ToList());
            Body bodyExtrude = Body.ExtrudeProfile(profileletter, 0.500 * 0.100);

            // Splitting the extrusion gives one body per separate letter piece, and each is moved
            // by the same offset.
            ICollection<Body> letterBodies = bodyExtrude.SeparatePieces();

            foreach (Body lettext in letterBodies)
            {
                lettext.Transform(Matrix.CreateTranslation(normaleinside));
            }


            // The subtraction runs on a copy, which keeps the master's shape intact until the new
            // bodies exist.
            Body bodyMaster = mydesbody.Master.Shape.Copy();
            string namebody = mydesbody.Name;

            bodyMaster.Subtract(letterBodies);

            // Cutting the letters can split the body into several disconnected pieces, and each
            // piece becomes its own design body.
            ICollection<Body> bodies = bodyMaster.SeparatePieces();
            // The name and color are captured before the master is deleted, so every new piece
            // keeps both.
            System.Drawing.Color? color = mydesbody.Master.GetColor(null);

            foreach (Body body in bodies)
            {
                DesignBody designBody = DesignBody.Create(mydesbody.Master.Parent, namebody, body);
                designBody.SetColor(null, color);
                
            }

            // The master is deleted last, after its Name, color and Parent have been used to
            // create the replacement bodies.
            mydesbody.Master.Delete();
        }
        #endregion

        #region private static methods
        /// <summary>
        ///     Gets the selected faces.
        /// </summary>
        private static ICollection<IDesignFace> SelectedFaces
        {
            get
            {
                Window window = Window.ActiveWindow;
                // With no active window it returns an empty array, so callers can enumerate the
                // result without a null check.
                return window != null ? window.ActiveContext.GetSelection<IDesignFace>() : new IDesignFace[0];
            }
        }

        #endregion

    }
}
