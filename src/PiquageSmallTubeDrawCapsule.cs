/*
 * Once the licensing checks pass, this command joins two tubes. It takes two selected cylindrical
 * faces: the first on the tube being joined and the second on the tube it meets. OnUpdate enables
 * the command only when exactly two faces are selected. OnExecute uses the click point on the
 * first face to find its closest edge and the smaller face on that edge. It extrudes an annulus
 * and a strip from that face's plane, intersects them with the second tube and unites the pieces
 * into it. Then it cuts each tube with cylinder surfaces and with a copy of the other tube, so the
 * two tubes trim each other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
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
    class PiquageSmallTubeDrawCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.PiquageSmallTubeDraw";
        public PiquageSmallTubeDrawCapsule()
            : base(CommandName, "P", Resources.PiquageT, Resources.SubtractHint)
        {

        }
        protected override void OnInitialize(Command command)
        {
            // The command starts disabled and is turned on only by OnUpdate.
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            // Disabling first means the command stays off if a licensing call throws.
            command.IsEnabled = false;
            try
            {
                // Product data and id are set before the genuineness checks, which rely on them.
                LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);
                int isLicenseGenuine = LexActivator.IsLicenseGenuine();
                int isTrialGenuine = LexActivator.IsTrialGenuine();


                // Only one of the two checks has to return 0, and the selection must still hold
                // exactly two faces.
                if (isLicenseGenuine == 0 || isTrialGenuine == 0)
                {
                    String status = "License is activated: " + isLicenseGenuine;
                    command.IsEnabled = SelectedFace.Count == 2;
                }
                else
                {
                    String status = "License is not activated: " + isLicenseGenuine;
                    command.IsEnabled = false;
                }
            }
            catch (LexActivatorException ex)
            {
                String status = "Error code: " + ex.Code + " Error message: " + ex.Message;
                // The error is shown in a message box, and IsEnabled keeps the false value set
                // above.
                MessageBox.Show(status);
            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {

            Window window = Window.ActiveWindow;
            Part part = window.Document.MainPart;

            // capsule offset external. distance between tube
            double OffSetExt = 1e-3;
            // capsule offset internal 
            double OffSetInt = 1e-3;

            ICollection<IDocObject> selection = window.ActiveContext.Selection;
            List<IDocObject> selectionList = new List<IDocObject>();
            foreach (IDocObject docObj in selection)
            {
                selectionList.Add(docObj);
            }

            // Selection order matters: index 0 is the face on the joining tube and index 1 is the
            // face on the tube it meets.
            IDesignFace face1 = selectionList[0] as IDesignFace;
            IDesignFace face2 = selectionList[1] as IDesignFace;
            IDesignBody bodyPick1 = face1.Parent;
            IDesignBody bodyPick2 = face2.Parent;
            SpaceClaim.Api.V22.Modeler.Body tubePickSC1 = bodyPick1.Master.Shape;
            SpaceClaim.Api.V22.Modeler.Body tubePickSC2 = bodyPick2.Master.Shape;
            Part partBodyPick1 = bodyPick1.Master.Parent;
            Part partBodyPick2 = bodyPick2.Master.Parent;

            // Both faces are tested by the name of their geometry type, so any non-cylindrical
            // face ends the command before any change is made.
            if (face1.Shape.Geometry.GetType().Name != "Cylinder")
            {
                System.Windows.Forms.MessageBox.Show("La sélection 1 doit être une face cylindrique");
                return;
            }

            if (face2.Shape.Geometry.GetType().Name != "Cylinder")
            {
                System.Windows.Forms.MessageBox.Show("La sélection 2 doit être une face cylindrique");
                return;
            }

            //1 On récupère le point exact de la sélection dans la fenêtre 3D, qu'il soit sur une face cylindrique ou non
            if (Window.ActiveWindow.ActiveContext.GetSelectionPoint(face1) == null) return;
            // The click point on face1 decides which end of the joining tube is used.
            SpaceClaim.Api.V22.Geometry.Point selectionPoint = Window.ActiveWindow.ActiveContext.GetSelectionPoint(face1).Value;

            //2 On recherche l'arrête la plus proche de ce point
            IDesignEdge closestEdge = null;
            // Each edge of face1 projects the click point onto itself, and the edge with the
            // shortest distance wins.
            double dist = double.PositiveInfinity;
            ICollection<IDesignEdge> edges = face1.Edges;
            foreach (IDesignEdge edge in edges)
            {
                CurveEvaluation selPoint = edge.Shape.ProjectPoint(selectionPoint);
                double currentDist = (selPoint.Point.Vector - selectionPoint.Vector).Magnitude;
                if (currentDist < dist)
                {
                    dist = currentDist;
                    closestEdge = edge;
                }

            }

            //         * on cherche la face connectée a cette arrête (l'arrête n'est pas fk par hasard :D )
            IDesignEdge designEdge = closestEdge;
            // Of the faces that share that edge, the one with the smallest area is kept. Its plane
            // then becomes the sketch plane for every profile below.
            ICollection<IDesignFace> designFaces = designEdge.Faces;
            IDesignFace smallFace = null;
            double minArea = double.PositiveInfinity;
            foreach (IDesignFace designFace in designFaces)
            {
                double faceArea = designFace.Shape.Area;
                if (faceArea < minArea)
                {
                    minArea = faceArea;
                    smallFace = designFace;
                }
            }

            // The radius comes from face1's cylinder, so the profiles match the size of the
            // joining tube.
            double rad = face1.Master.Shape.GetGeometry<Cylinder>().Radius;



            // on define le profile pour le cylindre int 
            CircleProfile cLSketch = new CircleProfile(smallFace.Shape.GetGeometry<Plane>(), rad, default(PointUV), 0);
            // on define le profile pour le cylindre ext
            CircleProfile cLSketch2 = new CircleProfile(smallFace.Shape.GetGeometry<Plane>(), rad - 0.005, default(PointUV), 0);


            // Create the circle profile 
            Circle cCercle = Circle.Create(smallFace.Shape.GetGeometry<Plane>().Frame, rad);
            ITrimmedCurve cNewCircle = CurveSegment.Create(cCercle);
            Circle cCercle2 = Circle.Create(smallFace.Shape.GetGeometry<Plane>().Frame, rad - 0.005);
            ITrimmedCurve cNewCircle2 = CurveSegment.Create(cCercle2);
            // Two concentric circles of radius rad and rad - 0.005 form one ring profile 0.005
            // wide.
            List<ITrimmedCurve> trmCurveList = new List<ITrimmedCurve>();
            trmCurveList.Add(cNewCircle);
            trmCurveList.Add(cNewCircle2);
            Profile cLSketch3 = new Profile(smallFace.Shape.GetGeometry<Plane>(), trmCurveList);
            // The strip is 2*rad long and 0.005 high, centred on the plane origin.
            RectangleProfile recLSketch = new RectangleProfile(smallFace.Shape.GetGeometry<Plane>(), rad * 2, 0.005, PointUV.Origin, 0);


            // On extrude 
            SpaceClaim.Api.V22.Modeler.Body RecProfilebodyext = SpaceClaim.Api.V22.Modeler.Body.ExtrudeProfile(recLSketch, -0.05);
            // All three extrusions go 0.05 along the negative plane normal, so they overlap over
            // the same length.
            SpaceClaim.Api.V22.Modeler.Body Profilebodyint = SpaceClaim.Api.V22.Modeler.Body.ExtrudeProfile(cLSketch, -0.05);
            SpaceClaim.Api.V22.Modeler.Body body3_3 = SpaceClaim.Api.V22.Modeler.Body.ExtrudeProfile(cLSketch3, -0.05);

            // Intersecting the strip with the ring leaves material only where the strip crosses
            // the ring. With rad = 0.02, the strip spans -0.02 to 0.02 and meets the ring near
            // each end, giving two pieces.
            RecProfilebodyext.Intersect(new SpaceClaim.Api.V22.Modeler.Body[] { body3_3 });


            // Each disconnected piece is handled on its own in the loop below.
            ICollection<SpaceClaim.Api.V22.Modeler.Body> separtedRecBdy = RecProfilebodyext.SeparatePieces();
            ICollection<SpaceClaim.Api.V22.Modeler.Body> finalBody = new List<SpaceClaim.Api.V22.Modeler.Body>();
            foreach (SpaceClaim.Api.V22.Modeler.Body intersectBdy in separtedRecBdy)
            {
                // Each piece is clipped to a copy of the second tube, so tubePickSC2 itself is
                // left unchanged here. It is then added to the second tube's part as
                // "intersection".
                intersectBdy.Intersect(new SpaceClaim.Api.V22.Modeler.Body[1] { tubePickSC2.Copy() });
                DesignBody designBody2_2 = DesignBody.Create(partBodyPick2, "intersection", intersectBdy);
                // finalBody gets a copy, while intersectBdy goes to the design body created just
                // above.
                finalBody.Add(intersectBdy.Copy());
            }

            /************* Tube piquant *****************/
            //on identifie la face courbe du tube picant
            ICollection<SpaceClaim.Api.V22.Modeler.Face> facesBdy1 = tubePickSC1.Faces;
            Face faceProfilePick1 = null;
            foreach (SpaceClaim.Api.V22.Modeler.Face face in facesBdy1)
            {
                if (face == face1.Master.Shape)
                {
                    continue;
                }
                else if (face.Geometry.GetType().Name != "Cylinder")
                {
                    continue;
                }
                else if (face.GetGeometry<Cylinder>().Axis.Direction.Equals((face1.Master.Shape.GetGeometry<Cylinder>().Axis.Direction)))
                {
                    faceProfilePick1 = face;
                }
            }

            /************** identifie face courbe tube basse ***********/
            ICollection<SpaceClaim.Api.V22.Modeler.Face> facesBdy2 = tubePickSC2.Faces;
            // This search keeps the last cylindrical face, other than face2, whose axis direction
            // equals face2's. Its surface is used below to cut the first tube.
            Face faceProfilePick2 = null;
            foreach (SpaceClaim.Api.V22.Modeler.Face face in facesBdy2)
            {
                if (face == face2.Master.Shape)
                {
                    continue;
                }
                else if (face.Geometry.GetType().Name != "Cylinder")
                {
                    continue;
                }
                else if (face.GetGeometry<Cylinder>().Axis.Direction.Equals((face2.Master.Shape.GetGeometry<Cylinder>().Axis.Direction)))
                {
                    faceProfilePick2 = face;
                }
            }

            /*******  Crée le tube creu a partir de la face *********/
            SpaceClaim.Api.V22.Modeler.Body body2 = SpaceClaim.Api.V22.Modeler.Body.CreateSurfaceBody(face1.Master.Shape.Geometry, face1.Master.Shape.BoxUV);

            // This surface body spans face1's cylinder over face1's UV box. A copy of it is
            // subtracted from the second tube.
            DesignBody designBody1 = DesignBody.Create(partBodyPick2, "Cut1", body2);


            /************* Couper le tube dans le tube *****************/

            bodyPick2.Master.Shape.Subtract(new SpaceClaim.Api.V22.Modeler.Body[1] { body2.Copy() });

            // The union runs after the subtraction, so the clipped pieces are added to the tube
            // that has already been cut.
            bodyPick2.Master.Shape.Unite(finalBody);

            /************* Couper le tube dans le tube *****************/

            SpaceClaim.Api.V22.Modeler.Body body3 = SpaceClaim.Api.V22.Modeler.Body.CreateSurfaceBody(faceProfilePick2.Geometry, faceProfilePick2.BoxUV);
            DesignBody designBodyBDy3 = DesignBody.Create(partBodyPick1, "Cut1", body3);
            // A copy is subtracted, leaving body3 to the design body just created in the first
            // tube's part.
            bodyPick1.Master.Shape.Subtract(new SpaceClaim.Api.V22.Modeler.Body[1] { body3.Copy() });


            // This copy is taken only after the second tube has been cut and united, so the first
            // tube is trimmed by its final shape.
            DesignBody designBody2 = DesignBody.Create(partBodyPick1, "Cut1", bodyPick2.Master.Shape.Copy());

            bodyPick1.Master.Shape.Subtract(new SpaceClaim.Api.V22.Modeler.Body[1] { designBody2.Shape.Copy()});




        }

        static ICollection<IDesignFace> SelectedFace
        {

            get
            {
                Window ActiveWindow = Window.ActiveWindow;
                // With no active window an empty array is returned, so OnUpdate reads a count of 0
                // and keeps the command disabled.
                if (ActiveWindow != null) return ActiveWindow.ActiveContext.GetSelection<IDesignFace>();
                return new IDesignFace[] { };

            }
        }


    }


}
