/*
 * Builds tenons between two selected cylindrical faces of separate bodies, and only enables this
 * when a Cryptlex license check passes. OnUpdate enables the command when the license or trial is
 * genuine and exactly two faces are selected, and OnExecute then runs CreateTenon. CreateTenon
 * measures the wall of the first body and draws a ring-sector outline on a plane normal to its
 * cylinder axis. It extrudes and rotates that outline into tenons, which are united into the first
 * body, and builds matching cutters, enlarged by gaps, in the second body's part. The second body
 * is rebuilt twice from one copied cylindrical face: GetExternalSelection selects it by the name
 * "CopyFace", a ThickenFaces script thickens it, and the cutters are subtracted between the two
 * rebuilds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Cryptlex;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Extensibility;
namespace SpaceClaim.Api.V22.Examples
{
    using Point = SpaceClaim.Api.V22.Geometry.Point;


    partial class PiquageInclineValidateCapsule : CommandCapsule
    {
        /// <summary>
        /// Identifier under which the command is registered; CreateTenon ends by running another
        /// command whose name has the same prefix.
        /// </summary>
        public const string CommandName = "Tube_v25r1.PiquageInclineValidate";

        /// <summary>
        /// Registers the command with its label, the Validate image and its hint, all read from the
        /// project's resources.
        /// </summary>
        public PiquageInclineValidateCapsule()
            : base(
                CommandName,
                SpaceClaim.Api.V22.Examples.Properties.Resources.PiquageInclineText,
                global::SpaceClaim.Api.V22.Examples.Properties.Resources.Validate,
                SpaceClaim.Api.V22.Examples.Properties.Resources.PiquageInclineHint
                )
        {

        }
 
        /// <summary>
        /// The command starts disabled; OnUpdate decides when it becomes available.
        /// </summary>
        protected override void OnInitialize(Command command)
        {
            command.IsEnabled = false;

        }


        /// <summary>
        /// Runs on each UI update and repeats the license check every time before looking at the
        /// selection.
        /// </summary>
        protected override void OnUpdate(Command command)
        {
            // Reset to disabled first, so any path that does not explicitly enable the command
            // leaves it unavailable. This includes the exception handler.
            command.IsEnabled = false;

            try
            {
                // LexActivator needs the product data and product ID set before its status
                // queries, so these calls come ahead of IsLicenseGenuine and IsTrialGenuine.
                LexActivator.SetProductData(@"PRODUCT_DATA_PLACEHOLDER");

                LexActivator.SetProductId(@"PRODUCT_ID_PLACEHOLDER", LexActivator.PermissionFlags.LA_USER);

                int licenseGenuine = LexActivator.IsLicenseGenuine();
                int trialGenuine = LexActivator.IsTrialGenuine();
                // Either a genuine license or a genuine trial is enough. Each query returns LA_OK
                // on success and another status code otherwise.
                if (licenseGenuine == LexStatusCodes.LA_OK || trialGenuine == LexStatusCodes.LA_OK)
                {
                    string licenseisactivated = "License is activated: " + licenseGenuine;

                    // Exactly two selected design faces are required, which matches CreateTenon
                    // reading the first two selection items. One, three or more faces keep the
                    // command disabled.
                    command.IsEnabled = SelectedFace.Count == 2;
                }
                else
                {
                    string licenseisnotactivated = "License is not activated: " + licenseGenuine;
                    command.IsEnabled = false;
                }
            }
            catch (LexActivatorException ex)
            {
                // A LexActivator failure is shown with its code and message, and IsEnabled keeps
                // the false set at the top.
                string errorMessage = "Error code: " + ex.Code.ToString() + " Error message: " + ex.Message;
                MessageBox.Show(errorMessage);
            }








        }



        /// <summary>
        /// The whole operation runs from the current selection; no state is kept between
        /// executions.
        /// </summary>
        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            CreateTenon();
        }


        /// <summary>
        /// Selects every design body named "CopyFace" anywhere under the main part, replacing the
        /// current selection. With no match, the selection becomes empty.
        /// </summary>
        static private void GetExternalSelection()
        {

            Document mydoc = Window.ActiveWindow.Document;
            Part mypart = mydoc.MainPart;
            List<IDocObject> lstcopyface = new List<IDocObject>();
            ICollection<IDesignBody> bodies = mypart.GetDescendants<IDesignBody>();
            foreach (IDesignBody body in bodies)
            {
                // Matching is by exact name, so this must run while the rebuilt bodies still carry
                // the temporary name, before CreateTenon renames them.
                if (body.Name == "CopyFace")
                {
                    lstcopyface.Add(body);
                }
            }
            Window.ActiveWindow.ActiveContext.Selection = lstcopyface;


        }



        /// <summary>
        /// Performs the whole tenon and mortise operation on the two selected faces. The first
        /// face's body gains tenons; the second face's body is rebuilt and has matching cuts made
        /// in it.
        /// </summary>
        static private void CreateTenon()
        {
            // Contexts
            Window window = Window.ActiveWindow;
            Document document = window.Document;
            Part mainpart = window.Document.MainPart;


            // Data sizes
            double piquage_length = JunctionPiquageLengthSpinBox.Value / 1000;
            // Entered values are divided by 1000 to reach model length units, as the length above
            // is; an entry of 3 becomes 0.003. Double.Parse uses the current culture and throws on
            // a non-numeric entry.
            double piquage_height = Double.Parse(JunctionPiquageHeightTextBox.Command.Text) / 1000;
            // Fixes how many tenon copies the loop below makes and, through the rotation step,
            // their spacing around the axis.
            int piquage_nb_tenon = 2;
            double piquage_gap_plane = Double.Parse(JunctionPiquageGapPlaneTextBox.Command.Text) / 1000;
            double piquage_gap_round = Double.Parse(JunctionPiquageGapRoundTextBox.Command.Text) / 1000;

            // Selection

            ICollection<IDocObject> selection = window.ActiveContext.Selection;
            List<IDocObject> selList = new List<IDocObject>();

            // Every selected object is checked before any geometry is touched, so a rejected
            // selection leaves the document unchanged.
            foreach (IDocObject myIDocObject in selection)
            {
                IComponent  compPar1_local = myIDocObject.GetAncestor<IComponent>();
                IComponent compPar1_local_testsousassm = null;
                if (compPar1_local != null)
                {
                   // A component whose parent itself lies inside another component means the
                   // object is in a sub-assembly. The command then shows a message and stops.
                   compPar1_local_testsousassm = compPar1_local.Parent.GetAncestor<IComponent>();
                }
                if (compPar1_local_testsousassm != null)
                {
                    // la piece selectionnée est dans un sous assemblage
                    MessageBox.Show(Properties.Resources.messageSousAsm);
                    return;
                }

                selList.Add(myIDocObject);
            }





            // The first selected face belongs to the body that receives the tenons, and the second
            // to the body that receives the cuts. Both must be cylindrical, because their Cylinder
            // geometry is read directly below.
            IDesignFace myDesignFace_IDesignFace = selList[0] as IDesignFace;
            IDesignFace myDesignFace_IDesignFace_2 = selList[1] as IDesignFace;
            IDesignBody myDesignBody_dv1 = myDesignFace_IDesignFace.Parent;
            IDesignBody myDesignBody_dv2 = myDesignFace_IDesignFace_2.Parent;
            // The master shapes are taken, so every later Unite and Subtract on them works in each
            // part's master coordinates.
            Body myDesignBody_dv1_body_shape = myDesignBody_dv1.Master.Shape;
            Body myDesignBody_dv2_body_shape = myDesignBody_dv2.Master.Shape;
            IComponent myDesignFace_IDesignFace_parent = selList[0].GetAncestor<Component>();
            IComponent myDesignFace_IDesignFace_2_parent = selList[1].GetAncestor<Component>();
            // New design bodies for each side are created in these owning parts.
            Part d2p_1 = myDesignBody_dv1.Master.Parent;
            Part d2p_2 = myDesignBody_dv2.Master.Parent;


            //Distance "piquage dans collecteur"
            double epaisseur = 0;

            InteractionContext ctxt = window.ActiveContext;
            // This is the point where the user picked the first face. Without one, the method
            // returns before anything is created.
            Point? point = ctxt.GetSelectionPoint(myDesignFace_IDesignFace);

            if (point == null) return;

            // Convert to the master coordinate system
            Point point_master = myDesignFace_IDesignFace.TransformToMaster * point.Value;

            // Look for the closest edge
            IDesignEdge myDesignEdge = null;
            IDesignEdge myDesignEdge_2 = null;
            // best starts at infinity so the first edge always wins the minimum search; best_2
            // starts at 0 for the maximum search further down.
            double best = Double.PositiveInfinity;
            double best_2 = 0;

            // Look for the closest point on an edge
             ICollection<IDesignEdge> allface_edge = myDesignFace_IDesignFace.Edges;
            foreach (IDesignEdge face_edge in allface_edge)
            {
                // Each edge is projected in master space, which is why the pick point was
                // converted first. The edge nearest the pick becomes myDesignEdge.
                CurveEvaluation cp = face_edge.Master.Shape.ProjectPoint(point_master);
                double d = (cp.Point.Vector - point_master.Vector).Magnitude;
                if (d < best)
                {
                    best = d;
                    myDesignEdge = face_edge;
                }
            }
            // A second pass over the same edges keeps the farthest edge. This separates the picked
            // end of the face from the opposite end.
            foreach (IDesignEdge face_edge_2 in allface_edge)
            {
                CurveEvaluation cp_2 = face_edge_2.Master.Shape.ProjectPoint(point_master);
                double d_2 = (cp_2.Point.Vector - point_master.Vector).Magnitude;

                if (d_2 > best_2)
                {
                    best_2 = d_2;
                    myDesignEdge_2 = face_edge_2;
                }
            }



            Point p1_start_point = myDesignEdge.Master.Shape.StartPoint;
            Point p2_start_point = myDesignEdge_2.Master.Shape.StartPoint;
            // Planes through each edge's start point, normal to the cylinder axis, cut the axis at
            // the axial positions of the near end and the far end.
            Plane myPlane = CreatePlane(p1_start_point,myDesignFace_IDesignFace.Master.Shape.GetGeometry<Cylinder>().Axis.Direction);
            Plane myPlane_2 = CreatePlane(p2_start_point,myDesignFace_IDesignFace.Master.Shape.GetGeometry<Cylinder>().Axis.Direction);
            Line cylinder_axis_line = myDesignFace_IDesignFace.Master.Shape.GetGeometry<Cylinder>().Axis;
            Point int_point_1 = Point.Origin;
            Point int_point_2 = Point.Origin;
            myPlane.TryIntersectLine(cylinder_axis_line, out int_point_1);
            myPlane_2.TryIntersectLine(cylinder_axis_line, out int_point_2);
            // The segment from the near-end axis point to the far-end one gives the axial
            // direction that runs along the face from the picked end.
            CurveSegment int_lien_1_2 = CurveSegment.Create(int_point_1, int_point_2);
            Direction d_int_lien_1_2 = int_lien_1_2.GetGeometry<Line>().Direction;
            Direction direction_cyli_face = myDesignFace_IDesignFace.Master.Shape.GetGeometry<Cylinder>().Axis.Direction;                       
            Double myRadius = myDesignFace_IDesignFace.Shape.GetGeometry<Cylinder>().Radius;
            // When that direction is opposite to the cylinder's own axis direction, myRadius turns
            // negative and the extrusions below run the other way. For example, a radius of 0.05
            // then gives extrusion depths of -0.1 and -0.05.
            if (d_int_lien_1_2 != direction_cyli_face)
            {
                //Rayon négatif si le cylindre intérieur est en "décalage positif"
                myRadius = -myRadius;
            }


            // Position du composant de la jonction


            Matrix matrixPosition_compoFace_Piquage = myDesignFace_IDesignFace.TransformToMaster.Inverse;




            // Recupere distance entre surface 1 et surface 2
            Plane myNewplane = CreatePlane(int_point_1,myDesignFace_IDesignFace.Master.Shape.GetGeometry<Cylinder>().Axis.Direction);
            // The profile plane sits at the near-end axis point. Wall thickness is the separation
            // between the selected face and another face of the same body that is a cylinder with
            // an equal axis direction. If several faces qualify, the last one wins; if none does,
            // epaisseur stays 0.
            ICollection<SpaceClaim.Api.V22.Modeler.Face> myface1 = myDesignBody_dv1_body_shape.Faces;
            foreach (SpaceClaim.Api.V22.Modeler.Face item in myface1)
            {
                if(item == myDesignFace_IDesignFace.Master.Shape)
                { continue; }

                // The geometry type is tested by its class name, so faces that are not cylinders
                // are skipped before their Cylinder geometry is read.
                if(item.Geometry.GetType().Name != "Cylinder") { continue; }
                if (item.GetGeometry<Cylinder>().Axis.Direction.Equals(myDesignFace_IDesignFace.Master.Shape.GetGeometry<Cylinder>().Axis.Direction))
                {
                    epaisseur = item.GetClosestSeparation((SpaceClaim.Api.V22.Geometry.ITrimmedGeometry)myDesignFace_IDesignFace.Master.Shape).Distance;
                }
            }
     


            // On the second body, the other cylinder with the same axis direction is kept. It
            // later becomes the cutter that trims the tenons to their height.
            ICollection<SpaceClaim.Api.V22.Modeler.Face> myface2 = myDesignBody_dv2_body_shape.Faces;
            SpaceClaim.Api.V22.Modeler.Face myface_to_thicken = null;

            foreach (SpaceClaim.Api.V22.Modeler.Face item in myface2)
            {
                if (item == myDesignFace_IDesignFace_2.Master.Shape)
                { continue; }

                if (item.Geometry.GetType().Name != "Cylinder") { continue; }
                if (item.GetGeometry<Cylinder>().Axis.Direction.Equals(myDesignFace_IDesignFace_2.Master.Shape.GetGeometry<Cylinder>().Axis.Direction))
                {
                    myface_to_thicken = item;
                }
            }



            //On recherche la plus petite surface

            ICollection<IDesignFace> myface3 = myDesignEdge.Faces;

            List<double> listsurface = new List<double>();
            IDesignFace myIDesignFace_toselect = null;
            double smallarea_i = Double.PositiveInfinity;
            // Among the faces sharing the nearest edge, the one with the smallest area is kept,
            // and its edges are gathered into an array.
            foreach (IDesignFace item in myface3)
            {
                double surfaceactuelle = item.Shape.Area;
                if (surfaceactuelle < smallarea_i)
                {
                    smallarea_i = surfaceactuelle;
                    myIDesignFace_toselect = item;
                }
            }


            ICollection<IDesignEdge> myedgelist_face = myIDesignFace_toselect.Edges;
            IDesignEdge[] edgearry_face = myedgelist_face.ToArray<IDesignEdge>();

            CurveSegment lineprofile01 = null, lineprofile02 = null, lineprofile03 = null, lineprofile04 = null, lineprofile11 = null, lineprofile12 = null, lineprofile13 = null, lineprofile14 = null;
            // An arc of w radians on radius_cyli has length piquage_length. For a length of 0.02
            // on radius 0.05, w is 0.4, so the arcs span -0.2 to 0.2. w2 widens the length by half
            // the planar gap.
            double radius_cyli = myDesignFace_IDesignFace.Shape.GetGeometry<Cylinder>().Radius;
            double w = piquage_length / radius_cyli;
            double w2 = (piquage_length + (piquage_gap_plane / 2)) / radius_cyli;
            double minangle = -(0.5) * w2;
            double maxangle = (0.5) * w2;
            double minangle2 = -(0.5) * w; //-w/2
            double maxangle2 = (0.5) * w;
            // Arcs 1 and 3 use the selected cylinder's radius, and arcs 2 and 4 use that radius
            // minus the wall thickness. All are centred on the axis point in myNewplane, so each
            // pair bounds a sector through the wall.
            CircleProfile arc_1 = new CircleProfile(myNewplane, radius_cyli, PointUV.Origin, 0.0);
            CircleProfile arc_2 = new CircleProfile(myNewplane, (radius_cyli - epaisseur), PointUV.Origin, 0.0);
            CircleProfile arc_3 = new CircleProfile(myNewplane, radius_cyli, PointUV.Origin, 0.0);
            CircleProfile arc_4 = new CircleProfile(myNewplane, (radius_cyli-epaisseur), PointUV.Origin, 0.0);

            // Only the underlying circle of each boundary is used; the segments below are cut from
            // it by a parameter interval.
            ITrimmedCurve curve_arc_1 = arc_1.Boundary.ToArray<ITrimmedCurve>()[0];
            ITrimmedCurve curve_arc_2 = arc_2.Boundary.ToArray<ITrimmedCurve>()[0];
            ITrimmedCurve curve_arc_3 = arc_3.Boundary.ToArray<ITrimmedCurve>()[0];
            ITrimmedCurve curve_arc_4 = arc_4.Boundary.ToArray<ITrimmedCurve>()[0];
            lineprofile01 = CurveSegment.Create(curve_arc_1.Geometry, Interval.Create(minangle2, maxangle2));
            lineprofile02 = CurveSegment.Create(curve_arc_2.Geometry, Interval.Create(minangle2, maxangle2));

            // The two radial closing segments must join matching ends of the outer and inner arcs.
            // If the outer start lies nearer the inner end than the inner start, a reversed copy
            // of the outer arc supplies the ends.
            if ((lineprofile01.StartPoint - lineprofile02.StartPoint).Magnitude > (lineprofile01.StartPoint - lineprofile02.EndPoint).Magnitude)
            {
                CurveSegment lineprofil01_inversed = lineprofile01.CreateReversedCopy();
                lineprofile03 = CurveSegment.Create(lineprofil01_inversed.StartPoint, lineprofile02.StartPoint);
                lineprofile04 = CurveSegment.Create(lineprofil01_inversed.EndPoint, lineprofile02.EndPoint);
            }

            // Otherwise the ends are paired in their given order, which closes the four-curve
            // outline.
            if ((lineprofile01.StartPoint - lineprofile02.StartPoint).Magnitude < (lineprofile01.StartPoint - lineprofile02.EndPoint).Magnitude)
            {
                lineprofile03 = CurveSegment.Create(lineprofile01.StartPoint, lineprofile02.StartPoint);
                lineprofile04 = CurveSegment.Create(lineprofile01.EndPoint, lineprofile02.EndPoint);
            }



            // A second outline, built the same way from arcs 3 and 4, gives separate curves for
            // the cutter profile.
            lineprofile11 = CurveSegment.Create(curve_arc_3.Geometry, Interval.Create(minangle2, maxangle2));
            lineprofile12 = CurveSegment.Create(curve_arc_4.Geometry, Interval.Create(minangle2, maxangle2));

            if ((lineprofile11.StartPoint - lineprofile12.StartPoint).Magnitude > (lineprofile11.StartPoint - lineprofile12.EndPoint).Magnitude)
            {
                CurveSegment lineprofil11_inversed = lineprofile11.CreateReversedCopy();
                lineprofile13 = CurveSegment.Create(lineprofil11_inversed.StartPoint, lineprofile12.StartPoint);
                lineprofile14 = CurveSegment.Create(lineprofil11_inversed.EndPoint, lineprofile12.EndPoint);
            }

            if ((lineprofile11.StartPoint - lineprofile12.StartPoint).Magnitude < (lineprofile11.StartPoint - lineprofile12.EndPoint).Magnitude)
            {
                lineprofile13 = CurveSegment.Create(lineprofile11.StartPoint, lineprofile12.StartPoint);
                lineprofile14 = CurveSegment.Create(lineprofile11.EndPoint, lineprofile12.EndPoint);
            }


            ICollection<IDesignFace> myeditedface = myDesignFace_IDesignFace_2.Parent.Faces;

            //Build the extruxion outline for the tenon cylinder
            List<ITrimmedCurve> curvetempsurfaceOutline = new List<ITrimmedCurve>();
            List<ITrimmedCurve> curvepiquageOutline = new List<ITrimmedCurve>();
            curvetempsurfaceOutline.Add(lineprofile01);
            curvetempsurfaceOutline.Add(lineprofile02);
            curvetempsurfaceOutline.Add(lineprofile03);
            curvetempsurfaceOutline.Add(lineprofile04);

            curvepiquageOutline.Add(lineprofile11);
            curvepiquageOutline.Add(lineprofile12);
            curvepiquageOutline.Add(lineprofile13);
            curvepiquageOutline.Add(lineprofile14);

       

          
            // Both profiles lie on myNewplane, so their extrusions run along the cylinder axis.
            Profile arctempsurfaceProfile = new Profile(myNewplane, curvetempsurfaceOutline);
            Profile piquageProfile = new Profile(myNewplane,curvepiquageOutline);
            // The tenon template is extruded twice the signed radius. The cutter template is the
            // union of extrusions of one and two radii.
            Body tempsurface = Body.ExtrudeProfile(arctempsurfaceProfile, (myRadius * 2));
            Body tempsurface2 = Body.ExtrudeProfile(piquageProfile, myRadius); 
            Body tempsurface3 = Body.ExtrudeProfile(piquageProfile, (myRadius * 2)); 
            tempsurface2.Unite(new Body[] { tempsurface3 });


            Line centralline = myDesignFace_IDesignFace.Master.Shape.GetGeometry<Cylinder>().Axis;
            // For example, 6.28319 divided by two tenons gives a step of 3.141595 radians about
            // the axis.
            double angle = 6.28319 / piquage_nb_tenon;
          
            Body tempsurface1 = null;

            Body surf = null;

            // A surface copy of the second face's cylinder is built from its geometry and its UV
            // box, and is placed as the CylinderSurface body in the first part.
            Body cylindersurface = Body.CreateSurfaceBody(myDesignFace_IDesignFace_2.Master.Shape.Geometry, myDesignFace_IDesignFace_2.Master.Shape.BoxUV);
            DesignBody cylindersurface_body = DesignBody.Create(myDesignBody_dv1.Master.Parent, "CylinderSurface", cylindersurface);
            // Applying the inverse of face 2's TransformToMaster and then face 1's
            // TransformToMaster carries geometry from the second part's master space into the
            // first part's. The gap bodies use the same pattern with the faces swapped.
            cylindersurface_body.Transform(myDesignFace_IDesignFace_2.TransformToMaster.Inverse);
            cylindersurface_body.Transform(myDesignFace_IDesignFace.TransformToMaster);
            // A copy of that surface is subtracted from the first body before the tenons are
            // added.
            myDesignBody_dv1_body_shape.Subtract(new Body[] { cylindersurface.Copy() });

            List<Body> tenonsToUnite = new List<Body>();
            List<Body> surf_tointersect_list = new List<Body>();
            List<Body> surf_gap_list = new List<Body>();
            List<DesignBody> design_body_list_visibility = new List<DesignBody>();

            // The gap cutters go on this layer, which is hidden, so they are not shown while they
            // exist. Layers.DeleteEmpties at the end removes the layer once they are deleted.
            Layer gapLayer = Layer.Create(document, "cut", Color.Black);
            gapLayer.SetVisible(null, false);

            for (int i = 1; i <= piquage_nb_tenon; i++)
            {
                // The rotation about the cylinder axis is the same on every pass; it accumulates
                // because it is applied to the templates themselves.
                SpaceClaim.Api.V22.Geometry.Matrix rotation = SpaceClaim.Api.V22.Geometry.Matrix.CreateRotation(centralline, angle);
                // Copies are taken before the templates rotate, so each pass works on the current
                // position.
                tempsurface1 = tempsurface.Copy();
                surf = tempsurface2.Copy();

                ICollection<SpaceClaim.Api.V22.Modeler.Face> faceslistsurf = surf.Faces;

                List<SpaceClaim.Api.V22.Modeler.Face> cylface = new List<SpaceClaim.Api.V22.Modeler.Face>();
                List<SpaceClaim.Api.V22.Modeler.Face> planeface = new List<SpaceClaim.Api.V22.Modeler.Face>();
                SpaceClaim.Api.V22.Modeler.Face internalCylFace = null;
                foreach (SpaceClaim.Api.V22.Modeler.Face fn in faceslistsurf)
                {
                    // Faces are sorted by geometry class name, so planar and cylindrical faces can
                    // be offset by different gaps.
                    if (fn.Geometry.GetType().Name == "Plane")
                    { planeface.Add(fn); }

                    if (fn.Geometry.GetType().Name == "Cylinder")
                    {
                        
                        cylface.Add(fn);
                    }
                }


                // Planar faces grow by the planar gap and cylindrical faces by the round gap, so
                // each cutter is larger than its tenon and leaves clearance in the second body.
                surf.OffsetFaces(planeface, piquage_gap_plane);
                surf.OffsetFaces(cylface, piquage_gap_round);

                
                // The tenon body goes straight into the first part, because its template was built
                // in that part's master space.
                DesignBody tenonBody = DesignBody.Create(d2p_1, "tenon", tempsurface1);
                DesignBody mortaiseGapBody = DesignBody.Create(d2p_2, "mortaiseGap", surf);
                design_body_list_visibility.Add(mortaiseGapBody);

                mortaiseGapBody.Layer = gapLayer;
                // The cutter is moved from the first part's master space into the second part's.
                mortaiseGapBody.Transform(myDesignFace_IDesignFace.TransformToMaster.Inverse);
                mortaiseGapBody.Transform(myDesignFace_IDesignFace_2.TransformToMaster);


                // The first tenon sits at the picked position, and each later tenon is turned one
                // more step about the axis.
                tempsurface.Transform(rotation);
                tempsurface2.Transform(rotation);


                // tenonsToUnite gets a new copy, while surf, which backs the mortaiseGap body, is
                // kept in surf_gap_list for the later cuts.
                tenonsToUnite.Add(tempsurface1.Copy());
                surf_gap_list.Add(surf);
            }


            // All tenons are joined to the first body in a single Unite.
            myDesignBody_dv1_body_shape.Unite(tenonsToUnite);





            // The second body's other coaxial cylinder is made into a surface body and offset by
            // minus the tenon height; a height of 0.004 gives -0.004. It is then moved into the
            // first part and subtracted from the first body, which trims the tenons.
            Body bodycutter = Body.CreateSurfaceBody(myface_to_thicken.Geometry,myface_to_thicken.BoxUV);
            ICollection<SpaceClaim.Api.V22.Modeler.Face> myselBodycutter = bodycutter.Faces;

            bodycutter.OffsetFaces(myselBodycutter, (-piquage_height));


            DesignBody cutterDesignBody = DesignBody.Create(d2p_1, "cut", bodycutter);
            cutterDesignBody.Transform(myDesignFace_IDesignFace_2.TransformToMaster.Inverse);
            cutterDesignBody.Transform(myDesignFace_IDesignFace.TransformToMaster);
 
            myDesignBody_dv1_body_shape.Subtract(new Body[] { bodycutter.Copy() });



            myDesignBody_dv2_body_shape.Subtract(surf_tointersect_list);

            // Find cylindrical DesignFace on d2 (face collector) (.....) to properly thicken "cylinderDesignBody_intersection_barrel"

            String bodyName = myDesignBody_dv2.Name;
            // The second body's name, layer and color are saved because the body is deleted and
            // the rebuilt body takes them over.
            Layer bodyLayer = myDesignBody_dv2.Master.Layer;
            Color? bodyColor = myDesignBody_dv2.Master.GetColor(null);


            // The thickness is measured again on the second body, in the same way as on the first.
            // At least one matching face must exist, because its Shape is read next, and a
            // reversed face negates the value.
            epaisseur = 0;
            ICollection<DesignFace> myface_orientateur = myDesignBody_dv2.Master.Faces;
            DesignFace cylfaceondesignface_dv2 = null;
            foreach (DesignFace item in myface_orientateur)
            {
                if (item == myDesignFace_IDesignFace_2.Master)
                { continue; }

                if (item.Shape.Geometry.GetType().Name != "Cylinder") { continue; }
                if (item.Shape.GetGeometry<Cylinder>().Axis.Direction.Equals(myDesignFace_IDesignFace_2.Master.Shape.GetGeometry<Cylinder>().Axis.Direction))
                {
                    epaisseur = item.Shape.GetClosestSeparation((SpaceClaim.Api.V22.Geometry.ITrimmedGeometry)myDesignFace_IDesignFace_2.Master.Shape).Distance;
                    cylfaceondesignface_dv2 = item;
                   
                }
            }



            if (cylfaceondesignface_dv2.Shape.IsReversed)
            {
                epaisseur = (-epaisseur);
            }

            // recreate the right cylindricalface design for thicken output
            List<SpaceClaim.Api.V22.Modeler.Face> facecollecteur_todtemp = new List<SpaceClaim.Api.V22.Modeler.Face>();
            facecollecteur_todtemp.Add(cylfaceondesignface_dv2.Shape);
            // Only that one cylindrical face is copied out; it becomes the base of the rebuilt
            // body.
            Body collecteur_temp = myDesignBody_dv2_body_shape.CopyFaces(facecollecteur_todtemp);

            // The temporary name "CopyFace" is what GetExternalSelection searches for.
            DesignBody collecteur_temp_body = DesignBody.Create(d2p_2, "CopyFace", collecteur_temp);


            // The original body is deleted before the selection is made, so only the copied face
            // body is picked.
            myDesignBody_dv2.Delete();


            // The selection must be set while the body still has its temporary name. The thicken
            // script works on whatever is then selected.
            GetExternalSelection();

          

            collecteur_temp_body.Name = bodyName;
            collecteur_temp_body.Layer = bodyLayer;
         

            collecteur_temp_body.SetColor(null, bodyColor);
            // The thickness is formatted with InvariantCulture, so the script always gets a dot as
            // its decimal separator whatever the user's locale.
            string thickenScript = "result = ThickenFaces.Execute(Selection.Create(Window.ActiveWindow.ActiveContext.Selection).ConvertToFaces(), Direction.Create(0, 0, 0)," + epaisseur.ToString(CultureInfo.InvariantCulture) + ", ThickenFaceOptions())";
            SpaceClaim.Api.V22.Unsupported.ScriptEnvironment scriptEnvironment = SpaceClaim.Api.V22.Unsupported.ScriptEnvironment.GetOrCreate(false);
            bool isscript = scriptEnvironment.RunCommand(thickenScript);


            // Each gap body is copied into a new design body named Tenon in the second part. A
            // copy of its shape is then cut from the thickened body, opening a mortise for each
            // tenon.
            foreach (Body item in surf_gap_list)
            {
                DesignBody tenonCutter = DesignBody.Create(d2p_2, "Tenon", item.Copy());

                collecteur_temp_body.Shape.Subtract(new Body[] { tenonCutter.Shape.Copy() });
            }


            // Find cylindrical DesignFace on d2 (collecteur) to be next to the Tenon surface made (.....)
           
            
            myface_orientateur = collecteur_temp_body.Faces;
            IDesignFace largestCylFace = null;
            double largestsurface = 0;
            // After the cuts, the cylindrical face with the largest area is taken as the main
            // surface of the rebuilt body.
            foreach (IDesignFace item in myface_orientateur)
            {

                if (item.Shape.Geometry.GetType().Name != "Cylinder")
                {continue;}
                else
                {
                    double surfacecyl = item.Shape.Area;
                    if (surfacecyl > largestsurface)
                    {
                        largestsurface = surfacecyl;

                        largestCylFace = item;
                    }

                }
            }

                List<SpaceClaim.Api.V22.Modeler.Face> facecollecteur_todtemp_2 = new List<SpaceClaim.Api.V22.Modeler.Face>();
                facecollecteur_todtemp_2.Add(largestCylFace.Master.Shape);
                // That face is copied into a fresh body, the previous body is deleted, and the
                // same select, rename and thicken sequence runs again.
                Body collecteur_temp_2 = collecteur_temp_body.Shape.CopyFaces(facecollecteur_todtemp_2);



            DesignBody collecteur_temp_body_2 = DesignBody.Create(d2p_2, "CopyFace", collecteur_temp_2);



            collecteur_temp_body.Delete();



          

            GetExternalSelection();



            collecteur_temp_body_2.Name = bodyName;
            collecteur_temp_body_2.Layer = bodyLayer; 
            

            collecteur_temp_body_2.SetColor(null, bodyColor);



            // The second thickening uses the same signed thickness as the first.
            thickenScript = "result = ThickenFaces.Execute(Selection.Create(Window.ActiveWindow.ActiveContext.Selection).ConvertToFaces(), Direction.Create(0, 0, 0)," + epaisseur.ToString(CultureInfo.InvariantCulture) + ", ThickenFaceOptions())";
            scriptEnvironment = SpaceClaim.Api.V22.Unsupported.ScriptEnvironment.GetOrCreate(false);
            isscript = scriptEnvironment.RunCommand(thickenScript);




            // The gap cutters on the hidden layer are removed once every cut has been made.
            foreach (DesignBody item in design_body_list_visibility)
            {
                item.Delete();
            }

            // Running Layers.DeleteEmpties removes the now empty hidden layer, and any other empty
            // layer too.
            bool isscript3 = scriptEnvironment.RunCommand("result = Layers.DeleteEmpties()");



            // The first face is selected again before PiquageSharpToRound runs, so that command
            // starts from this face.
            window.ActiveContext.SingleSelection = myDesignFace_IDesignFace;

            SpaceClaim.Api.V22.Command.Execute("Tube_v25r1.PiquageSharpToRound");


        }



        /// <summary>
        /// Rebuilds the first selected face's body from its other coaxial cylinder face and
        /// thickens it by the measured wall thickness. It then subtracts a copy of the second body
        /// from the result.
        /// </summary>
        static private void EpaissirSurface()
        {
            // Contexts
            Window window = Window.ActiveWindow;
            Part mainpart = window.Document.MainPart;
          


            // Selection

            ICollection<IDocObject> selection = window.ActiveContext.Selection;
            List<IDocObject> selList = new List<IDocObject>();

            foreach (IDocObject i in selection)
            {
                selList.Add(i);
            }

            // The same two-face selection rules apply as in CreateTenon, but no sub-assembly check
            // is made here.
            IDesignFace myDesignFace_IDesignFace = selList[0] as IDesignFace;
            IDesignFace myDesignFace_IDesignFace_2 = selList[1] as IDesignFace;
            IDesignBody myDesignBody_dv1 = myDesignFace_IDesignFace.Parent;
            IDesignBody myDesignBody_dv2 = myDesignFace_IDesignFace_2.Parent;
            Body myDesignBody_dv1_body_shape = myDesignBody_dv1.Master.Shape;
            Body myDesignBody_dv2_body_shape = myDesignBody_dv2.Master.Shape;
            Part d2p_1 = myDesignBody_dv1.Master.Parent;
            Part d2p_2 = myDesignBody_dv2.Master.Parent;


            //Distance "piquage dans collecteur"
            double epaisseur = 0;



            // The body of the first face is the one saved, deleted and replaced here.
            String bodyName = myDesignBody_dv1.Name;
            Layer bodyLayer = myDesignBody_dv1.Master.Layer;
            Color? bodyColor = myDesignBody_dv1.Master.GetColor(null);


            epaisseur = 0;
            ICollection<DesignFace> myface_orientateur = myDesignBody_dv1.Master.Faces;
            DesignFace cylfaceondesignface_dv2 = null;
            foreach (DesignFace item in myface_orientateur)
            {
                if (item == myDesignFace_IDesignFace.Master)
                { continue; }

                if (item.Shape.Geometry.GetType().Name != "Cylinder") { continue; }
                if (item.Shape.GetGeometry<Cylinder>().Axis.Direction.Equals(myDesignFace_IDesignFace.Master.Shape.GetGeometry<Cylinder>().Axis.Direction))
                {
                    epaisseur = item.Shape.GetClosestSeparation((SpaceClaim.Api.V22.Geometry.ITrimmedGeometry)myDesignFace_IDesignFace.Master.Shape).Distance;
                    cylfaceondesignface_dv2 = item;

                }
            }



            // A reversed face gives a negative thickness, so the thickening follows the face
            // orientation.
            if (cylfaceondesignface_dv2.Shape.IsReversed)
            {
                epaisseur = (-epaisseur);
            }

            // recreate the right cylindricalface design for thicken output
            List<SpaceClaim.Api.V22.Modeler.Face> facecollecteur_todtemp = new List<SpaceClaim.Api.V22.Modeler.Face>();
            facecollecteur_todtemp.Add(cylfaceondesignface_dv2.Shape);
            // The copied face becomes the "CopyFace" body that GetExternalSelection picks up for
            // the script.
            Body collecteur_temp = myDesignBody_dv1_body_shape.CopyFaces(facecollecteur_todtemp);

            DesignBody collecteur_temp_body = DesignBody.Create(d2p_1, "CopyFace", collecteur_temp);



            myDesignBody_dv1.Delete();


            GetExternalSelection();



            collecteur_temp_body.Name = bodyName;
            collecteur_temp_body.Layer = bodyLayer;


            collecteur_temp_body.SetColor(null, bodyColor);
            string thickenScript = "result = ThickenFaces.Execute(Selection.Create(Window.ActiveWindow.ActiveContext.Selection).ConvertToFaces(), Direction.Create(0, 0, 0)," + epaisseur.ToString(CultureInfo.InvariantCulture) + ", ThickenFaceOptions())";
            SpaceClaim.Api.V22.Unsupported.ScriptEnvironment scriptEnvironment = SpaceClaim.Api.V22.Unsupported.ScriptEnvironment.GetOrCreate(false);
            bool isscript = scriptEnvironment.RunCommand(thickenScript);



            // A copy of the whole second body is subtracted from the thickened body, removing the
            // volume they share. The same Body instance also backs a new design body named Tenon.
            Body item_tool = myDesignBody_dv2_body_shape.Copy();
            DesignBody tenonCutter = DesignBody.Create(collecteur_temp_body.Parent, "Tenon", item_tool);


                collecteur_temp_body.Shape.Subtract(new Body[] { item_tool });

        }











        /// <summary>
        /// Builds a plane through origin whose frame, and so whose normal, takes the given
        /// direction.
        /// </summary>
        static private Plane CreatePlane(Point origin, Direction normal)
        {
            return Plane.Create(Frame.Create(origin, normal));
        }

        /// <summary>
        /// Makes the given body the only selected object.
        /// </summary>
        static private void TestSelection(IDesignBody test)
        {
            List<IDocObject> toselect = new List<IDocObject>();

            toselect.Add(test);
            Window.ActiveWindow.ActiveContext.Selection = toselect;
        }
        /// <summary>
        /// Selects "CopyFace" bodies among the given part's own bodies only, unlike
        /// GetExternalSelection, which searches every descendant of the main part.
        /// </summary>
        static private void TestSelectionOK(Part mypart)
        {
            List<IDocObject> toselect = new List<IDocObject>();
            ICollection<DesignBody> bodies = mypart.Bodies;
            foreach (DesignBody body in bodies)
            {

                if (body.Name == "CopyFace")
                {
                    toselect.Add(body);
                }
            }
            Window.ActiveWindow.ActiveContext.Selection = toselect;
        }

       
         
        /// <summary>
        /// Returns the design faces in the active selection, or an empty array when there is no
        /// active window; OnUpdate uses its count.
        /// </summary>
        static private ICollection<IDesignFace> SelectedFace 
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
