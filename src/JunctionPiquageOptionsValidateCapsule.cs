/*
 * Adds a SpaceClaim command that joins two cylindrical tube faces with tenons on one body and
 * matching mortise cuts in the other. OnUpdate enables the button only when a LexActivator license
 * or trial check passes and exactly two design faces are selected. OnExecute runs CreateTenon,
 * which reads the length, gap and height fields and works from the two selected faces. It builds
 * an annular-sector profile, extrudes it, and places rotated copies as tenons in the first part
 * and as enlarged mortises in the second. It then unites or subtracts them and runs a follow-up
 * command. JunctionPiquageValidate builds a similar joint inside a write task, using
 * coordinate-system frames and temporary datum geometry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Geometry;

using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Examples.Properties;
using System.Windows.Forms;
using System.Drawing;
using Cryptlex;
using Point = SpaceClaim.Api.V22.Geometry.Point;

namespace SpaceClaim.Api.V22.Examples
{
   /// <summary>
   /// Command capsule behind the junction validate button; it keeps no instance state and reads its
   /// inputs from static UI fields and the active window's selection.
   /// </summary>
   class JunctionPiquageOptionsValidateCapsule : CommandCapsule
   {
        /// <summary>
        /// The name of the command.
        /// </summary>
        public const string CommandName = "Tube_v25r1.JunctionPiquageOptionsValidate";

        /// <summary>
        /// Constructs a new <see cref="JunctionPiquageOptionsValidateCapsule"/>.
        /// </summary>
        public JunctionPiquageOptionsValidateCapsule()
            : base(CommandName, "PiquageOptionsValidate", Resources.Validate, Resources.ValidateHint)
        {
           
        }

        /// <summary>
        /// Called during updates when this command should update its 
        /// properties such as IsEnabled and IsChecked.
        /// </summary>
        /// <param name="command">The command to update.</param>
        protected override void OnUpdate(Command command)
        {
            // Starting by not activating the validate button
            command.IsEnabled = false;

            // Any LexActivatorException from the calls below is caught and shown in a message box,
            // and the button stays disabled from the first line.
            try
            {
                // Product data and product id are set first because the genuineness checks that
                // follow depend on them.
                LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");
                LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", Cryptlex.LexActivator.PermissionFlags.LA_USER);

                // Both the full license and the trial are queried, so either one passing is enough
                // to continue.
                int result = LexActivator.IsLicenseGenuine();
                int isTrialGenuine = LexActivator.IsTrialGenuine();

                // LA_OK from either status code counts as licensed; any other code leaves the
                // command disabled.
                if (result == LexStatusCodes.LA_OK || isTrialGenuine == LexStatusCodes.LA_OK )
                {
                    string message = "License is activated: " + result;                   
                    // CreateTenon reads selection items 0 and 1 as faces, so the button is enabled
                    // only when exactly two design faces are selected.
                    command.IsEnabled = SelectedFace.Count == 2;
                }
                else
                {
                    string message = "License is not activated: " + result;                   

                    command.IsEnabled = false;
                }
            }
            catch (LexActivatorException ex)
            {
                // The exception's code and message are shown together so the LexActivator status
                // can be identified.
                string message = "Error code: " + ex.Code + " Error message: " + ex.Message;

                MessageBox.Show(message);
            }
        }   

        /// <summary>
        /// Called when the command is executed.
        /// </summary>
        /// <param name="command">The command that was executed.</param>
        /// <param name="context">The execution context.</param>
        /// <param name="buttonRect">The button screen rectangle in pixels, if known.</param>
        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            // CreateTenon is called directly here and is not wrapped in a WriteBlock task.
            CreateTenon();
        }

        /// <summary>
        /// Builds the joint inside a write task named by the string below, so all of its geometry
        /// edits run as a single task in the document.
        /// </summary>
        private static void JunctionPiquageValidate()
        {
            // Everything in the lambda runs when WriteBlock executes the task, not when the Task
            // object is constructed.
            WriteBlock.ExecuteTask("Tube_v25r1.JunctionPiquageValidate", new Task(() =>
            {
                Window window = Window.ActiveWindow;
                Part mainpart = window.Document.MainPart;

                // Entered values are divided by 1000, so a length of 20 becomes 0.02 in model
                // units.
                double tenonLength = JunctionPiquageLengthSpinBox.Value / 1000;
                int instancesNumber = 2;
                double tenonGap = Double.Parse(JunctionPiquageGapTextBox.Command.Text) / 1000;
                double tenonHeight = Double.Parse(JunctionPiquageHeightTextBox.Command.Text) / 1000;

                var selection = window.ActiveContext.Selection;
                List<IDocObject> selectionList = new List<IDocObject>();
                // The selection is copied into a list so the first two items can be read by index;
                // fewer than two items makes the index lookups below throw.
                foreach (var item in selection)
                {
                    selectionList.Add(item);
                }

                // The as casts yield null for non-face selections, and the Parent access below
                // would then throw.
                IDesignFace df1 = selectionList[0] as IDesignFace;
                IDesignFace df2 = selectionList[1] as IDesignFace;

                // The parent design bodies supply the shapes that later receive the tenons and
                // mortise cuts.
                IDesignBody db1 = df1.Parent;
                IDesignBody db2 = df2.Parent;

                SpaceClaim.Api.V22.Modeler.Body body1 = db1.Master.Shape;
                SpaceClaim.Api.V22.Modeler.Body body2 = db2.Master.Shape; 

                Part parent1 = db1.Master.Parent;
                Part parent2 = db2.Master.Parent;

                //Vérifier sélection = face et cylindre

                if (df1.Shape.Geometry.GetType().Name != "Cylinder")
                {
                    // Geometry is checked by type name, and the task returns before any model edit
                    // when a face is not cylindrical.
                    MessageBox.Show("La sélection 1 doit être une face cylindrique");
                    return;
                }
                if (df2.Shape.Geometry.GetType().Name != "Cylinder")
                {
                    MessageBox.Show("La sélection 2 doit être une face cylindrique");
                    return;
                }

                //Recherche arête le plus proche

                Point NearestPointOnBody1 = Window.ActiveWindow.ActiveContext.GetSelectionPoint(df1).Value;

                // The edge of df1 nearest the clicked point is chosen by projecting that point
                // onto each edge and keeping the smallest distance.
                IDesignEdge closestEdge = null;
                double smallestDistance = double.PositiveInfinity;

                var edgesBody1 = df1.Edges;

                //On prend une des deux arêtes
                double distanceBox = double.PositiveInfinity;
                double distanceBox2 = 0;

                foreach (IDesignEdge designEdge in edgesBody1)
                {
                    CurveEvaluation recupPointRef = designEdge.Shape.ProjectPoint(NearestPointOnBody1);

                    double distance = (recupPointRef.Point.Vector - NearestPointOnBody1.Vector).Magnitude;

                    if (distance < smallestDistance)
                    {
                        smallestDistance = distance;
                        closestEdge = designEdge;
                    }
                }

                // The chosen edge anchors both the end face used for the profile plane and the
                // circle axis used for rotation.
                IDesignEdge EdgeChosed = closestEdge;

                var faces = EdgeChosed.Faces;

                List<double> facesToDistance = new List<double>();

                // Among the faces meeting the chosen edge, the smallest by area is kept, and its
                // edges and plane drive the profile.
                IDesignFace designFaceClosed = null;
                double smallestSurface = double.PositiveInfinity;

                foreach(IDesignFace designFace in faces)
                {
                    double surface = designFace.Shape.Area;

                    if (surface < smallestSurface)
                    {
                        smallestSurface = surface;
                        designFaceClosed = designFace;
                    }
                }

                // Edges 0 and 1 of that face are read below, so the face needs at least two edges.
                var edgesDesignFace = designFaceClosed.Edges;
                IDesignEdge[] edgesDesignFaceArray = edgesDesignFace.ToArray();

                CurveSegment borneU1 = null;
                CurveSegment borneU2 = null;
                CurveSegment borneU3 = null;
                CurveSegment borneU4 = null;
                CurveSegment borneV1 = null;
                CurveSegment borneV2 = null;
                CurveSegment borneV3 = null;
                CurveSegment borneV4 = null;
                // Angles are derived from arc length divided by radius: with tenonLength 0.02 and
                // radius 0.05, uvU is 0.4 rad, so the tenon arc spans −0.2 to 0.2 rad.
                double edgeLength = edgesDesignFaceArray[0].Shape.Length;
                double height = df1.Shape.GetGeometry<Cylinder>().Radius;
                // uvUProfile widens the angle by half the gap: with a gap of 0.002, it is (0.02 +
                // 0.001) / 0.05 = 0.42 rad, giving ±0.21 rad.
                double uvU = tenonLength / height;
                double uvUProfile = (tenonLength + (tenonGap / 2)) / height;
                double uvUInf = -0.5 * uvUProfile;
                double uvUSup = 0.5 * uvUProfile;
                double uvVInf = -0.5 * uvU;
                double uvVSup = 0.5 * uvU;

                // Each circular edge is trimmed to the centred angular interval, producing an arc
                // on each side of the face.
                if (edgesDesignFaceArray[0].Shape.Geometry.GetType().Name == "Circle")
                {
                    Curve circleCut = edgesDesignFaceArray[0].Master.Shape.Geometry;
                    borneU1 = Geometry.CurveSegment.Create(circleCut, Geometry.Interval.Create(uvVInf, uvVSup));
                }
                if (edgesDesignFaceArray[1].Shape.Geometry.GetType().Name == "Circle")
                {
                    Curve circleCut2 = edgesDesignFaceArray[1].Master.Shape.Geometry;
                    borneU2 = Geometry.CurveSegment.Create(circleCut2, Geometry.Interval.Create(uvVInf, uvVSup));
                }
                // If start of arc 1 is farther from start of arc 2 than from its end, arc 1 is
                // reversed. The connecting segments then join matching ends, so the four curves
                // close into one loop.
                if ((borneU1.StartPoint - borneU2.StartPoint).Magnitude > (borneU1.StartPoint - borneU2.EndPoint).Magnitude)
                {
                    CurveSegment reversedBorneU1 = borneU1.CreateReversedCopy();
                    borneU3 = Geometry.CurveSegment.Create(reversedBorneU1.StartPoint, borneU2.StartPoint);
                    borneU4 = Geometry.CurveSegment.Create(reversedBorneU1.EndPoint, borneU2.EndPoint);
                }
                else if ((borneU1.StartPoint - borneU2.StartPoint).Magnitude < (borneU1.StartPoint - borneU2.EndPoint).Magnitude)
                {
                    borneU3 = Geometry.CurveSegment.Create(borneU1.StartPoint, borneU2.StartPoint);
                    borneU4 = Geometry.CurveSegment.Create(borneU1.EndPoint, borneU2.EndPoint);
                }

                if (edgesDesignFaceArray[0].Shape.Geometry.GetType().Name == "Circle")
                {
                    Curve circleCut0 = edgesDesignFaceArray[0].Master.Shape.Geometry;
                    // The V arcs use the wider uvUInf..uvUSup interval, so the mortise profile is
                    // larger than the tenon profile.
                    borneV1 = SpaceClaim.Api.V22.Geometry.CurveSegment.Create(circleCut0, SpaceClaim.Api.V22.Geometry.Interval.Create(uvUInf, uvUSup), true);
                }
                if (edgesDesignFaceArray[1].Shape.Geometry.GetType().Name == "Circle")
                {
                    Curve circleCut02 = edgesDesignFaceArray[1].Master.Shape.Geometry;
                    borneV2 = SpaceClaim.Api.V22.Geometry.CurveSegment.Create(circleCut02, SpaceClaim.Api.V22.Geometry.Interval.Create(uvUInf, uvUSup), true);
                }
                // The same end-matching step as for the U arcs closes the V loop.
                if ((borneV1.StartPoint - borneV2.StartPoint).Magnitude > (borneV1.StartPoint - borneV2.EndPoint).Magnitude)
                {
                    CurveSegment reversedBorneV1 = borneV1.CreateReversedCopy();
                    borneV3 = Geometry.CurveSegment.Create(reversedBorneV1.StartPoint, borneV2.StartPoint);
                    borneV4 = Geometry.CurveSegment.Create(reversedBorneV1.EndPoint, borneV2.EndPoint);
                }
                else if ((borneV1.StartPoint - borneV2.StartPoint).Magnitude < (borneV1.StartPoint - borneV2.EndPoint).Magnitude)
                {
                    borneV3 = Geometry.CurveSegment.Create(borneV1.StartPoint, borneV2.StartPoint);
                    borneV4 = Geometry.CurveSegment.Create(borneV1.EndPoint, borneV2.EndPoint);
                }

                //Definition lieu d'intersection

                var componentFaces = df2.Parent.Faces;

                List<double> facesToClearance = new List<double>();

                // The radius of the second cylinder sets the extrusion depth for both profiles.
                double height2 = df2.Shape.GetGeometry<Cylinder>().Radius;

                ITrimmedSurface surface1 = designFaceClosed.Shape;
                ITrimmedSurface surface2 = df2.Shape;

                // The surface orientation flags decide the sign of the extrusion depth below.
                bool reverse1 = surface1.IsReversed;
                bool reverse2 = surface2.IsReversed;

                double heightPlan1 = 0;
                double heightPlan2 = 0;

                if (reverse1 == false) heightPlan1 = -height2;
                heightPlan2 = -height2;

                if (reverse1 == true) heightPlan1 = height2;
                heightPlan2 = height2;

                // Four curves per profile: two arcs and the two segments joining their ends.
                List<ITrimmedCurve> profileBorneU = new List<ITrimmedCurve>();
                List<ITrimmedCurve> profileBorneV = new List<ITrimmedCurve>();
                profileBorneU.Add(borneU1);
                profileBorneU.Add(borneU2);
                profileBorneU.Add(borneU3);
                profileBorneU.Add(borneU4);
                profileBorneV.Add(borneV1);
                profileBorneV.Add(borneV2);
                profileBorneV.Add(borneV3);
                profileBorneV.Add(borneV4);

                // The owning components give access to the coordinate systems of each part's
                // content.
                IComponent component1 = selectionList[0].GetAncestor<SpaceClaim.Api.V22.Component>();
                IComponent component2 = selectionList[1].GetAncestor<SpaceClaim.Api.V22.Component>();

                // Get the coordinate systems from the parts
                var partCoordSys1 = component1.Content.CoordinateSystems;
                var partCoordSys2 = component2.Content.CoordinateSystems;

                // Frames from the first part are added before those of the second, so
                // listFrames[0] comes from part 1. listFrames[1] needs at least two coordinate
                // systems in total across both parts.
                List<Frame> listFrames = new List<Frame>();
                CoordinateSystem coord2 = null;

                // Create two coordinate system w.r.t. the global frames of the parts
                foreach (var cs in partCoordSys1)
                {
                    // Each existing coordinate system also gets a new copy named coord1 in the
                    // part's master, and these copies are not deleted at the end.
                    listFrames.Add(cs.Frame);
                    CoordinateSystem.Create(component1.Content.Master, "coord1", cs.Frame);
                }
                foreach (var cs in partCoordSys2)
                {
                    listFrames.Add(cs.Frame);
                    coord2 = CoordinateSystem.Create(component2.Content.Master, "coord2", cs.Frame);
                }

                // Mapping matrices built from the collected frames are used to move the mortise
                // body and the tenon axis.
                var tr1 = Matrix.CreateMapping(listFrames[0]);
                var tr2 = Matrix.CreateMapping(listFrames[1]);

                var transfoDraw = ((DocObject)component1).TransformToMaster;
                var compute1 = component1.Master.Placement;
                var compute2 = component2.Master.Placement;

                // GetGeometry<Plane> needs the smallest adjacent face to be planar.
                Plane facePlanGeo = designFaceClosed.Shape.GetGeometry<Geometry.Plane>();

                // The datum plane is created in part 1 and moved by the inverse placement, so the
                // profiles are built on its transformed geometry.
                DatumPlane datum = DatumPlane.Create(parent1, "monplan", facePlanGeo);
                datum.Transform(compute1.Inverse);

                // Both profiles lie on the same datum plane; U becomes the tenon and V the
                // mortise.
                Profile profileU = new Profile(datum.Shape.Geometry, profileBorneU);
                Profile profileV = new Profile(datum.Shape.Geometry, profileBorneV);

                // Extruding each profile by the signed depths turns them into solids along the
                // plane normal.
                SpaceClaim.Api.V22.Modeler.Body bodyExtrudeU = SpaceClaim.Api.V22.Modeler.Body.ExtrudeProfile(profileU, heightPlan1);
                SpaceClaim.Api.V22.Modeler.Body bodyExtrudeV = SpaceClaim.Api.V22.Modeler.Body.ExtrudeProfile(profileV, heightPlan2);

                var faceToOffset = bodyExtrudeV.Faces;

                // Offsetting every face of the mortise body by the gap enlarges it, which gives
                // clearance around the tenon.
                bodyExtrudeV.OffsetFaces(faceToOffset, tenonGap);

                // The mortise is mapped by the first frame and then by the inverse of part 2's
                // placement to bring it into part 2's space.
                bodyExtrudeV.Transform(tr1);
                bodyExtrudeV.Transform(compute2.Inverse);

                // The rotation axis is the axis of the chosen circular edge, so that edge must be
                // a circle.
                Line axeProfile = EdgeChosed.Shape.GetGeometry<Circle>().Axis;

                // The axis is stored as two datum lines, one per part, each moved into its part's
                // frame; both are deleted at the end.
                DatumLine axe1 = DatumLine.Create(mainpart, "AxeTenon", axeProfile);
                axe1.Transform(tr1.Inverse);

                DatumLine axe2 = DatumLine.Create(parent2, "AxeMortaise", axeProfile);
                axe2.Transform(compute2.Inverse);

                // 6.28319 is about 2π; divided by two instances it gives about a half turn, so the
                // second instance sits opposite the first.
                double angle = 6.28319 / instancesNumber;

                SpaceClaim.Api.V22.Modeler.Body newTenon = null;

                SpaceClaim.Api.V22.Modeler.Body newMortaise = null;

                // A surface body spanning the full UV box of the second face is created and also
                // kept as a design body in part 1.
                SpaceClaim.Api.V22.Modeler.Body surfaceFromBody2 = SpaceClaim.Api.V22.Modeler.Body.CreateSurfaceBody(df2.Master.Shape.Geometry, df2.Master.Shape.BoxUV);

                // The design body is created before the subtraction from body1.
                DesignBody surfaceToDesign = DesignBody.Create(db1.Master.Parent, "CylinderSurface", surfaceFromBody2);
                body1.Subtract(surfaceFromBody2);

                List<SpaceClaim.Api.V22.Modeler.Body> listToUnite1 = new List<SpaceClaim.Api.V22.Modeler.Body>();

                // Each pass stores a copy of the current extrusions and then rotates the working
                // bodies, so the next pass copies them one angle step further round.
                foreach (int instance in Enumerable.Range(1, instancesNumber))
                {
                    // Both rotation matrices are rebuilt each pass from the datum lines, which do
                    // not move.
                    var matrix = Matrix.CreateRotation(axe1.Shape.GetGeometry<Line>(), angle);
                    var matrix2 = Matrix.CreateRotation(axe2.Shape.GetGeometry<Line>(), angle);

                    // A copy is taken before the rotation so each stored tenon keeps its own
                    // position.
                    newTenon = bodyExtrudeU.Copy();

                    DesignBody dBodyExtrudeU = DesignBody.Create(parent1, "tenon", newTenon);

                    // Rotating after the copy only affects the following instance.
                    bodyExtrudeU.Transform(matrix);

                    newMortaise = bodyExtrudeV.Copy();

                    DesignBody dBodyExtrudeV = DesignBody.Create(parent2, "mortaise", newMortaise);

                    bodyExtrudeV.Transform(matrix2);

                    //Extrusion to cut main component

                    body2.Subtract(newMortaise);

                    // Tenons are collected and united in one call after the loop.
                    listToUnite1.Add(newTenon);
                }

                //Unite the tenons to client component

                body1.Unite(listToUnite1);

                // The temporary datum lines and plane are removed once the bodies are built.
                axe1.Delete();
                axe2.Delete();

                datum.Delete();
            }));
        }

        /// <summary>
        /// Main build path run by the button. It checks the selection depth, finds the tenon side
        /// and direction from the click, builds annular-sector profiles on a plane normal to the
        /// cylinder axis, then places two rotated tenons and mortises.
        /// </summary>
        private static void CreateTenon()
        {
            // The method runs outside any WriteBlock, directly from OnExecute.
            Window window = Window.ActiveWindow;
            Part mainpart = window.Document.MainPart;

            // Field values are divided by 1000, so entering 20 gives 0.02.
            double tenonLength = JunctionPiquageLengthSpinBox.Value / 1000;
            int instancesNumber = 2;
            double tenonGap = Double.Parse(JunctionPiquageGapTextBox.Command.Text) / 1000;
            double tenonHeight = Double.Parse(JunctionPiquageHeightTextBox.Command.Text) / 1000;

            // Each selected item is checked before anything is built, so a rejected selection
            // leaves the model unchanged.
            var selection = window.ActiveContext.Selection;
            List<IDocObject> selectionList = new List<IDocObject>();
            foreach (var item in selection)
            {
                // A component that itself has a component ancestor means the face sits in a
                // sub-assembly; the method shows a message and returns in that case.
                var parent = item.GetAncestor<IComponent>();
                IComponent grandParent = null;
                if (parent != null)
                {
                    grandParent = parent.Parent.GetAncestor<IComponent>();
                }
                if (grandParent != null)
                {
                    MessageBox.Show(Resources.messageSousAsm);
                    return;
                }
                selectionList.Add(item);
            }

            // Item 0 is the tenon face and item 1 the mortise face; non-face items become null
            // through the as casts.
            IDesignFace df1 = selectionList[0] as IDesignFace;
            IDesignFace df2 = selectionList[1] as IDesignFace;

            // body1 receives the tenons and body2 the mortise cuts.
            IDesignBody db1 = df1.Parent;
            IDesignBody db2 = df2.Parent;

            SpaceClaim.Api.V22.Modeler.Body body1 = db1.Master.Shape;
            SpaceClaim.Api.V22.Modeler.Body body2 = db2.Master.Shape;

            // The components are looked up here but are not read again in this method.
            IComponent component1 = selectionList[0].GetAncestor<SpaceClaim.Api.V22.Component>();
            IComponent component2 = selectionList[1].GetAncestor<SpaceClaim.Api.V22.Component>();

            Part parent1 = db1.Master.Parent;
            Part parent2 = db2.Master.Parent;

            //Calcul de dist entre surface

            double distanceRef = 0;

            // The click point on df1 locates the tube end where the joint is built.
            InteractionContext context = Window.ActiveWindow.ActiveContext;
            Point? scPBox = context.GetSelectionPoint(df1); // point de sélection en repere écran

            // Returns without changes when no selection point is available for df1.
            if (scPBox == null) return;

            // The click point is mapped into df1's master space so it can be compared with the
            // master edges below.
            Point ptBox = df1.TransformToMaster * scPBox.Value; // point de sélection en repere Master cad

            //Recherche arête la plus proche
            IDesignEdge closestEdge = null;
            // Both the nearest and the farthest edge are tracked; together they give two points
            // along the cylinder axis.
            IDesignEdge farthestEdge = null;
            // initialisation des distamces
            double smallestDistance = double.PositiveInfinity;
            // The farthest search starts from 0, so any edge at a positive distance replaces it.
            double biggestDistance = 0;

            var batardoisBoxArray2 = df1.Edges;

            // Each master edge is measured by projecting the click point onto it and taking the
            // length of the gap.
            foreach (IDesignEdge arete in batardoisBoxArray2)
            {
                // traduction du contact dans le repère actif
                CurveEvaluation recupPointRef = arete.Master.Shape.ProjectPoint(ptBox);
                double distance = (recupPointRef.Point.Vector - ptBox.Vector).Magnitude;

                if (distance < smallestDistance)
                {
                    smallestDistance = distance;
                    closestEdge = arete;     // IDesignEdge
                }
            }

            // The second pass over the same edges keeps the largest distance instead of the
            // smallest.
            foreach (IDesignEdge arete in batardoisBoxArray2)
            {
                CurveEvaluation recupPointRef = arete.Master.Shape.ProjectPoint(ptBox);
                double distance = (recupPointRef.Point.Vector - ptBox.Vector).Magnitude;

                if (distance > biggestDistance)
                {
                    biggestDistance = distance;
                    farthestEdge = arete;
                }
            }

            // on recupere le point sur la surface de l'arête
            Point startEdge = closestEdge.Master.Shape.StartPoint;
            // Start points of the two edges fix two cutting planes normal to the axis.
            Point startEdgeSuivant = farthestEdge.Master.Shape.StartPoint;

            // Both planes share the cylinder axis direction as their normal, one through each
            // edge.
            Plane planCut1 = CreatePlane(startEdge, df1.Master.Shape.GetGeometry<Cylinder>().Axis.Direction);
            Plane planCut2 = CreatePlane(startEdgeSuivant, df1.Master.Shape.GetGeometry<Cylinder>().Axis.Direction);

            // The axis line is intersected with each plane to get one point on the axis per edge.
            Line axeCylindre = df1.Master.Shape.GetGeometry<Cylinder>().Axis;

            Point point1 = Point.Origin; //cree un point avec des coordonnees nulles
            Point point2 = Point.Origin;

            // point1 and point2 start at the origin and take the intersection points when
            // TryIntersectLine finds one.
            planCut1.TryIntersectLine(axeCylindre, out point1);
            planCut2.TryIntersectLine(axeCylindre, out point2);

            // The segment runs from the near edge's plane to the far edge's plane, so its
            // direction points from the clicked end into the tube.
            CurveSegment segment = Geometry.CurveSegment.Create(point1, point2);

            //Dir détermine la concavité ou convexité de la surface - si dir = sens normal alors c'est concave
            Direction segmentAxeDir = segment.GetGeometry<Line>().Direction;
            // Comparing the segment's direction with the axis direction shows which way along the
            // axis the material lies.
            Direction dfDir = df1.Master.Shape.GetGeometry<Cylinder>().Axis.Direction;

            // on récupère le rayon du cylindre idéal
            double height = df1.Shape.GetGeometry<Cylinder>().Radius;

            //Comparaison vecteurs - si le segment et la surface du cylindre n'ont pas le même sens - l'opération se fera à l'opposé de la face
            if (segmentAxeDir != dfDir)
            {
                // With a negative radius, the extrusions below run in the opposite direction along
                // the plane normal.
                height = -height;    // on défini le rayon en fonction du sens
            }

            Matrix compute = df1.TransformToMaster.Inverse;
            
            //Plan

            Plane facePlanGeo = CreatePlane(point1, df1.Master.Shape.GetGeometry<Cylinder>().Axis.Direction); // on décale le plan sur un point du face node.

            //Find overlap or not

            var bodiesArray = body1.Faces;
            // smallestGap stays 0 when body1 has no other coaxial cylinder face.
            double smallestGap = 0;

            // Each body1 face that is a cylinder, other than df1, with the same axis direction
            // sets the gap to its distance from df1. A later match overwrites an earlier one.
            foreach (Face face in bodiesArray)
            {              
                // df1's master face is skipped so the gap is never measured against itself.
                if (face == df1.Master.Shape)                 
                {                                     
                    continue;
                }

                //If a face in the batardoisBody is a cylinder
                if (face.Geometry.GetType().Name != "Cylinder")                
                {

                    continue;
                }

                //if its the same axis as the cylinder that we selected.
                if (face.GetGeometry<Cylinder>().Axis.Direction.Equals(df1.Master.Shape.GetGeometry<Cylinder>().Axis.Direction))
                {
                    // For a tube, the separation from a coaxial cylinder face is the radial
                    // distance between them, which sets the inner radius of the profile.
                    smallestGap = face.GetClosestSeparation(df1.Master.Shape).Distance;
                }
            }

            //Find the cylinder on a connection
            var batardoisFaces = body2.Faces;

            // connectFace stays null if body2 has no other cylinder face with df2's axis
            // direction, and it is read without a check below.
            Face connectFace = null;

            // The same filter as above is applied to body2 relative to df2, keeping the last
            // match.
            foreach (Face face in batardoisFaces)
            {
                if (face == df2.Master.Shape)
                {                   
                    continue;
                }

                if (face.Geometry.GetType().Name != "Cylinder")
                {
                    continue;
                }

                // Axis directions are compared with Equals, so only exactly matching directions
                // count.
                if (face.GetGeometry<Cylinder>().Axis.Direction.Equals(df2.Master.Shape.GetGeometry<Cylinder>().Axis.Direction))
                {                    
                    connectFace = face;
                }
            }

            // The smallest face meeting the nearest edge is chosen here, as in the validate path.
            var batardoisFacesDesignArray = closestEdge.Faces;
            List<double> facesToDistance = new List<double>();
            IDesignFace designFaceClosed = null;
            double smallesterSurface = double.PositiveInfinity;

            foreach (IDesignFace designFace in batardoisFacesDesignArray)
            {
                double surface = designFace.Shape.Area;
                if (surface < smallesterSurface)
                {
                    smallesterSurface = surface;
                    designFaceClosed = designFace;
                }
            }
                      
            var edgesDesignFace = designFaceClosed.Edges;
            IDesignEdge[] edgesDesignFaceArray = edgesDesignFace.ToArray();

            CurveSegment uv1 = null;
            CurveSegment uv2 = null;
            CurveSegment uv3 = null;
            CurveSegment uv4 = null;
            CurveSegment vv1 = null;
            CurveSegment vv2 = null;
            CurveSegment vv3 = null;
            CurveSegment vv4 = null;
            // Angles again come from arc length over radius: tenonLength 0.02 on a radius 0.05
            // gives ±0.2 rad about the plane's origin.
            double height2 = df1.Shape.GetGeometry<Cylinder>().Radius;           
            double uvU = tenonLength / height2;
            double uvUProfile = (tenonLength + (tenonGap / 2)) / height2;
            double uvUInf = -0.5 * uvUProfile;
            double uvUSup = 0.5 * uvUProfile;
            double uvVInf = -0.5 * uvU;
            double uvVSup = 0.5 * uvU;

            // All circles are centred at the UV origin of facePlanGeo, which lies on the cylinder
            // axis at point1.
            CircleProfile circlePlan1 = new CircleProfile(facePlanGeo, height2, new Geometry.PointUV(), 0);
            // The inner circle's radius is the outer radius minus the gap, e.g. 0.05 − 0.004 =
            // 0.046, so the sector spans the wall.
            CircleProfile circlePlan2 = new CircleProfile(facePlanGeo, height2 - smallestGap, new Geometry.PointUV(), 0);
            CircleProfile circlePlan3 = new CircleProfile(facePlanGeo, height2, new Geometry.PointUV(), 0);
            CircleProfile circlePlan4 = new CircleProfile(facePlanGeo, height2 - smallestGap, new Geometry.PointUV(), 0);

            // The first boundary curve of each circle profile supplies the circle that the arcs
            // are trimmed from.
            var circleBorneU1 = circlePlan1.Boundary.ToArray();
            var circleBorneU2 = circlePlan2.Boundary.ToArray();
            var circleBorneV1 = circlePlan3.Boundary.ToArray();
            var circleBorneV2 = circlePlan4.Boundary.ToArray();

            // Both arcs use the same angular interval, so their ends line up radially.
            uv1 = Geometry.CurveSegment.Create(circleBorneU1[0].Geometry, Geometry.Interval.Create(uvVInf, uvVSup));
            uv2 = Geometry.CurveSegment.Create(circleBorneU2[0].Geometry, Geometry.Interval.Create(uvVInf, uvVSup));

            // The reversed copy is used only to pick endpoints; uv1 itself is added to the profile
            // unchanged.
            if ((uv1.StartPoint - uv2.StartPoint).Magnitude > (uv1.StartPoint - uv2.EndPoint).Magnitude)//sert à inverser le début et la fin de la courbe pour avoir une cohérence de direction
            {
                CurveSegment reversedBorneU1 = uv1.CreateReversedCopy();
                uv3 = Geometry.CurveSegment.Create(reversedBorneU1.StartPoint, uv2.StartPoint);
                uv4 = Geometry.CurveSegment.Create(reversedBorneU1.EndPoint, uv2.EndPoint);
            }
            // If the two distances are equal, neither this check nor the one above assigns uv3 and
            // uv4.
            if ((uv1.StartPoint - uv2.StartPoint).Magnitude < (uv1.StartPoint - uv2.EndPoint).Magnitude)
            {
                uv3 = Geometry.CurveSegment.Create(uv1.StartPoint, uv2.StartPoint);
                uv4 = Geometry.CurveSegment.Create(uv1.EndPoint, uv2.EndPoint);
            }

            // The V arcs are built from circles of the same radii and the same interval as the U
            // arcs.
            vv1 = Geometry.CurveSegment.Create(circleBorneV1[0].Geometry, Geometry.Interval.Create(uvVInf, uvVSup));
            vv2 = Geometry.CurveSegment.Create(circleBorneV2[0].Geometry, Geometry.Interval.Create(uvVInf, uvVSup));

            // Same end-matching as above, closing the V sector with radial segments.
            if ((vv1.StartPoint - vv2.StartPoint).Magnitude > (vv1.StartPoint - vv2.EndPoint).Magnitude)//sert à inverser le début et la fin de la courbe pour avoir une cohérence de direction
            {
                CurveSegment reversedBorneU1 = vv1.CreateReversedCopy();
                vv3 = Geometry.CurveSegment.Create(reversedBorneU1.StartPoint, vv2.StartPoint);
                vv4 = Geometry.CurveSegment.Create(reversedBorneU1.EndPoint, vv2.EndPoint);
            }
            if ((vv1.StartPoint - vv2.StartPoint).Magnitude < (vv1.StartPoint - vv2.EndPoint).Magnitude)
            {
                vv3 = Geometry.CurveSegment.Create(vv1.StartPoint, vv2.StartPoint);
                vv4 = Geometry.CurveSegment.Create(vv1.EndPoint, vv2.EndPoint);
            }
            
          //Definition lieu d'intersection

            var componentFaces = df2.Parent.Faces;

            //Profile Generation

            List<ITrimmedCurve> profileBorneU = new List<ITrimmedCurve>();
            // Each profile gets the two arcs followed by the two connecting segments.
            List<ITrimmedCurve> profileBorneV = new List<ITrimmedCurve>();
            profileBorneU.Add(uv1);
            profileBorneU.Add(uv2);
            profileBorneU.Add(uv3);
            profileBorneU.Add(uv4);
            profileBorneV.Add(vv1);
            profileBorneV.Add(vv2);
            profileBorneV.Add(vv3);
            profileBorneV.Add(vv4);

            // Both profiles lie on the plane through point1 normal to the cylinder axis.
            Profile profileU = new Profile(facePlanGeo, profileBorneU);
            Profile profileV = new Profile(facePlanGeo, profileBorneV);

            // The tenon extrudes twice the signed radius along the plane normal.
            SpaceClaim.Api.V22.Modeler.Body bodyExtrudeU = SpaceClaim.Api.V22.Modeler.Body.ExtrudeProfile(profileU, height * 2);
            SpaceClaim.Api.V22.Modeler.Body bodyExtrudeV = SpaceClaim.Api.V22.Modeler.Body.ExtrudeProfile(profileV, height);

            // The mortise is the union of extrusions of one and two radii, then enlarged below.
            SpaceClaim.Api.V22.Modeler.Body bodyExtrudeV2 = SpaceClaim.Api.V22.Modeler.Body.ExtrudeProfile(profileV, height * 2);
            bodyExtrudeV.Unite(bodyExtrudeV2);

            var faceToOffset = bodyExtrudeV.Faces;

            // Offsetting all mortise faces by the gap makes the cut larger than the tenon by that
            // amount.
            bodyExtrudeV.OffsetFaces(faceToOffset, tenonGap);

            // The tenon copies rotate about the axis of the first cylinder.
            Line axeProfile = df1.Master.Shape.GetGeometry<Cylinder>().Axis;

            //End extruding

            double angle = 6.28319 / instancesNumber;

            // The loop reassigns these on each pass, so after the loop they refer to the last
            // instance.
            SpaceClaim.Api.V22.Modeler.Body newTenon = null;

            SpaceClaim.Api.V22.Modeler.Body newMortaise = null;

            SpaceClaim.Api.V22.Modeler.Body newMortaise2 = null;

            // A surface body from the full UV box of df2's master face is created and kept as a
            // design body in part 1.
            SpaceClaim.Api.V22.Modeler.Body surfaceFromBody = SpaceClaim.Api.V22.Modeler.Body.CreateSurfaceBody(df2.Master.Shape.Geometry, df2.Master.Shape.BoxUV);

            DesignBody surfaceToDesign = DesignBody.Create(db1.Master.Parent, "CylinderSurface", surfaceFromBody);

            // Applying df2's inverse master transform and then df1's master transform moves the
            // surface from part 2's master space into part 1's master space.
            surfaceToDesign.Transform(df2.TransformToMaster.Inverse);
            surfaceToDesign.Transform(df1.TransformToMaster);

            // A copy of the surface body is subtracted from body1.
            body1.Subtract(surfaceFromBody.Copy());

            // The tenon and mortise lists are applied with one Unite and one Subtract after the
            // loop.
            List<SpaceClaim.Api.V22.Modeler.Body> listToUnite1 = new List<SpaceClaim.Api.V22.Modeler.Body>();
            List<SpaceClaim.Api.V22.Modeler.Body> listToUnite2 = new List<SpaceClaim.Api.V22.Modeler.Body>();

            // Two passes; each stores the current extrusions, then rotates the working bodies
            // about half a turn (6.28319 / 2).
            foreach (int instance in Enumerable.Range(1, instancesNumber))
            {
              
                // The same matrix turns both working bodies, so tenon and mortise stay aligned.
                Matrix matrix = Matrix.CreateRotation(axeProfile, angle);

                // The tenon copy goes into part 1 as a design body named tenon.
                newTenon = bodyExtrudeU.Copy();

                DesignBody dBodyExtrudeU = DesignBody.Create(parent1, "tenon", newTenon);

                // The mortise copy goes into part 2 and is moved from part 1's master space into
                // part 2's.
                newMortaise2 = bodyExtrudeV.Copy();

                DesignBody dBodyExtrudeU2 = DesignBody.Create(parent2, "mortaise", newMortaise2);
                               
                // The inverse of df1's transform followed by df2's maps part 1 master coordinates
                // to part 2 master coordinates.
                dBodyExtrudeU2.Transform(df1.TransformToMaster.Inverse);
                dBodyExtrudeU2.Transform(df2.TransformToMaster);

                // The rotations come after the copies, so the first instance is unrotated and the
                // second is turned once.
                bodyExtrudeU.Transform(matrix);
                bodyExtrudeV.Transform(matrix);
               
                // Copies are added to the lists so the later Unite and Subtract do not take the
                // bodies held by the design bodies.
                listToUnite1.Add(newTenon.Copy());

                listToUnite2.Add(newMortaise2.Copy());

            }

            // All tenons are merged into the first body in one union.
            body1.Unite(listToUnite1);
                                    
            // The surface from body2's coaxial face is offset by minus tenonHeight and moved into
            // part 1's space, then subtracted from body1.
            SpaceClaim.Api.V22.Modeler.Body mortaiseCutting = SpaceClaim.Api.V22.Modeler.Body.CreateSurfaceBody(connectFace.Geometry, connectFace.BoxUV);                  

            var mortaiseFaceOffset = mortaiseCutting.Faces;

            // The offset distance is the height field divided by 1000.
            mortaiseCutting.OffsetFaces(mortaiseFaceOffset, -tenonHeight);

            // A design body named cut holds the offset surface in part 1.
            DesignBody mortaiseDCutting = DesignBody.Create(parent1, "cut", mortaiseCutting);
            // The same two transforms used for CylinderSurface move the cut surface into part 1's
            // master space.
            mortaiseDCutting.Transform(df2.TransformToMaster.Inverse);
            mortaiseDCutting.Transform(df1.TransformToMaster);
                                    
            body1.Subtract(mortaiseCutting.Copy());                        
           
            // The mortise copies are cut from the second body in one call.
            body2.Subtract(listToUnite2);

            //To select design body

            Window.ActiveWindow.ActiveContext.SingleSelection = df1;

            // df1 is selected just before the sharp-to-round command runs by name.
            Command.Execute("Tube_v25r1.PiquageSharpToRound");
        }

        /// <summary>
        /// Creates a plane through the given origin with the given normal.
        /// </summary>
        static Plane CreatePlane(Point origin, Direction normal)
        {
            // The frame's origin and normal define the plane, so the normal passed in becomes the
            // plane's normal.
            return Plane.Create(Frame.Create(origin, normal));
        }
        /// <summary>
        /// Returns a collection of selected design faces
        /// </summary>
        static ICollection<IDesignFace> SelectedFace
        {
            // Re-evaluated on each access, so OnUpdate always sees the current selection.
            get
            {
                Window window = Window.ActiveWindow;
                // Without an active window, an empty array is returned so Count is 0 and the
                // button stays disabled.
                if (window != null)
                    return window.ActiveContext.GetSelection<IDesignFace>();
                else
                    return new IDesignFace[] { };
            }
        }
    }

    
}
