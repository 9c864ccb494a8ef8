/*
 * Engraves the name of a part's master into the body behind a selected planar or cylindrical face.
 * OnUpdate enables the command only when a license or trial checks out and at least one face is
 * selected. For each such face, OnExecute builds a plane at the picked point, adds a datum line
 * along the face normal and a datum plane in the scene part, then calls CreateNoteFan.
 * CreateNoteFan writes the name as a note, extrudes its outline, shifts it along the normal,
 * subtracts it from the body and puts the resulting pieces in place of the original master.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cryptlex;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using Point = SpaceClaim.Api.V22.Geometry.Point;
using Application = SpaceClaim.Api.V22.Application;

#endregion
namespace SpaceClaim.Api.V22.Examples
{
    internal class CreateGravureTransformToMasterCapsule : CommandCapsule
    {
        /// <summary>
        /// Identifier under which the command is registered through the base constructor.
        /// </summary>
        public const string CommandName = "Tube_v25r1.CreateGravureTransformToMaster";

        public CreateGravureTransformToMasterCapsule() : base(CommandName, Resources.CreateGravureText,
            Resources.CreateNotes,
            Resources.CreateGravureTransformToMasterHint)
        {
        }

        protected override void OnInitialize(Command command)
        {
            // Starts disabled; OnUpdate decides whether to enable it.
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            Window win = Window.ActiveWindow;
            command.IsEnabled = false; // Disable by default
            try
            {
                // Product data and id are set on every update before the license and trial status
                // is queried.
                LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);


                int isGenuine = LexActivator.IsLicenseGenuine();
                int isTrial = LexActivator.IsTrialGenuine();

                // Either a genuine license or a genuine trial is enough; otherwise the command
                // stays disabled from the line above.
                if (isGenuine == LexStatusCodes.LA_OK | isTrial == LexStatusCodes.LA_OK)
                {
                    // Seulement activé si une face est sélectionnée
                    command.IsEnabled = win != null && (SelectedFaces.Count >= 1);
                }
            }
            catch (LexActivatorException ex)
            {
                // The command stays disabled here because IsEnabled was reset to false before the
                // try.
                string errorText = "Error code: " + ex.Code + " Error message: " + ex.Message;
                MessageBox.Show(errorText);
            }
        }

        protected override void OnExecute(Command command, ExecutionContext executionContext, Rectangle buttonRect)
        {
            DocObject scene = Window.ActiveWindow.Scene;
            // Only part scenes are processed; drawing sheets get a message and any other scene
            // does nothing.
            if (scene is DrawingSheet)
            {
                MessageBox.Show("Ne fonctionne pas en mise en plan");
            }
            else if (scene is Part part)
            {
                Plane plane = null;
                PointUV pointUV = PointUV.Origin;

                ICollection<IDocObject> selectedObject = Window.ActiveWindow.ActiveContext.Selection;
                if (Window.ActiveWindow.ActiveContext.Selection.Count() != 0)
                {
                    foreach (var my_select in selectedObject)
                    {
                        var face = my_select as IDesignFace;
                        // Non-face items in the selection are skipped.
                        if (face == null) continue;
                        var dirface = Direction.Zero;
                        var localbody = face.GetAncestor<IDesignBody>();
                        ITrimmedSurface facesurf = face.Shape;
                        plane = facesurf.GetGeometry<Plane>();
                        // Faces that are neither planar nor cylindrical are skipped.
                        if (plane == null && facesurf.GetGeometry<Cylinder>() == null) continue;
                        // The normal at surface parameter (0,0) gives dirface, which is used for
                        // the datum line and the engraving offset; cylindrical faces replace it
                        // below.
                        var surfaceEvaluation = face.Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                        dirface = surfaceEvaluation.Normal.UnitVector.Direction;
                        // One datum line through the world origin along the normal is added to the
                        // part for each processed face.
                        DatumLine.Create(part, "Line", Line.Create(Point.Origin, dirface));
                        if (plane != null)
                        {
                            Frame f = plane.Frame;
                            Direction _dirx = f.DirX;
                            Direction _diry = f.DirY;
                            InteractionContext context = Window.ActiveWindow.ActiveContext;
                            Point? p_select = context.GetSelectionPoint(my_select);
                            // A missing pick point returns from the whole command, so any
                            // remaining selected faces are not processed.
                            if (p_select == null) return;
                            // Maps the pick point from the occurrence into master coordinates, the
                            // space in which the face's plane is expressed.
                            Point p = my_select.TransformToMaster * p_select.Value;

                            if (Window.ActiveWindow.ActiveContext.SecondarySelection.Count() != 0)
                            {
                                // With a secondary selection, X starts as the face normal and Y
                                // follows the selected edge's line direction, or the plane's Y
                                // when the item is not a straight edge.
                                _dirx = f.DirZ;
                                var sec_select = Window.ActiveWindow.ActiveContext.SecondarySelection.ToArray()[0];
                                var edge = sec_select as IDesignEdge;
                                Line l = Line.Create(p, edge?.Master.Shape.GetGeometry<Line>()?.Direction ?? _diry);
                                // A quarter turn about the line through p turns the frame's X axis
                                // about that line; Y stays along the line and the origin stays at
                                // p.
                                Matrix rot1 = Matrix.CreateRotation(l, Math.PI / 2);
                                f = rot1 * Frame.Create(p, _dirx, l.Direction);
                            }

                            if (Window.ActiveWindow.ActiveContext.SecondarySelection.Count() == 0)
                                f = Frame.Create(p, _dirx, _diry);

                            plane = Plane.Create(f);

                            if (facesurf.IsReversed)
                            {
                                MessageBox.Show("reversed");
                                Frame f1 = plane.Frame;
                                // Negating Y flips the plane's normal for a reversed face; pointUV
                                // is still the origin here, so negating V leaves it at (0,0).
                                plane = Plane.Create(Frame.Create(f1.Origin, f1.DirX, -f1.DirY));
                                pointUV = PointUV.Create(pointUV.U, -pointUV.V);
                            }
                        }

                        if (plane == null)
                        {
                            Line line = face.Shape.GetGeometry<Cylinder>().Axis;
                            InteractionContext context = Window.ActiveWindow.ActiveContext;
                            Point? p_select = context.GetSelectionPoint(my_select);
                            if (p_select == null) return;
                            Point p = my_select.TransformToMaster * p_select.Value;
                            // For a cylinder, the picked point is projected onto the axis; the
                            // direction from the axis to the point is radial. For example, axis Z
                            // through the origin and p = (0.02, 0, 0.1) give +X.
                            var point = line.ProjectPoint(p);
                            var pt = (p - point.Point).Direction;
                            dirface = pt;

                            // The radial direction becomes both the offset direction and the basis
                            // of a plane through p.
                            var frame = Frame.Create(p, pt);

                            pointUV = PointUV.Create(0, 0);
                            plane = Plane.Create(frame);
                        }

                        // The engraved text is the name of the master of the part that holds the
                        // selected face.
                        string name = my_select.GetAncestor<IPart>().Master.Name;
                        // The note is hosted on a new datum plane in the scene part.
                        DatumPlane myplane = DatumPlane.Create(part, "Annotation Plane", plane);

                        CreateNoteFan(myplane, pointUV, name, plane, localbody, dirface, face);
                    }
                }
            }
        }

        static void CreateNoteFan(IAnnotationParentMaster parent, PointUV center, string gravureNote, Plane plane,
            IDesignBody mydesbody, Direction dirface, IDesignFace face)
        {
            Debug.Assert(parent != null, "parent != null");
            var policemarquage = Settings.Default.PoliceMarquage;
            PointUV pos = PointUV.Create(center.U, center.V);
            // Note anchored at its middle on center, with text height 0.003 and the font taken
            // from settings.
            Note note = Note.Create(parent, pos, LocationPoint.Middle, 0.003, gravureNote);
            note.SetFontName(policemarquage);
            note.SetCharacterSpacing(0.006);
            // The outline curves of the note text form the profile that is extruded.
            ICollection<ITrimmedCurve> caractere = note.TextOutline;

            var v1 = dirface.UnitVector;
            // The offset is 0.01 against the face normal. For example, dirface +Z gives (0, 0,
            // -0.01); a reversed face flips it to +0.01.
            var v = Vector.Create(-0.01 * v1.X, -0.01 * v1.Y, -0.01 * v1.Z);
            bool reversed = face.Shape.IsReversed;
            if (reversed)
            {
                v = -v;
            }

            Profile my_profile = new Profile(plane, caractere.ToList());
            Body mybod = Body.ExtrudeProfile(my_profile, 0.05);
            // Each separate piece of the extruded text is shifted by the offset before
            // subtraction.
            ICollection<Body> gravbodies = mybod.SeparatePieces();
            foreach (Body body2 in gravbodies)
            {
                body2.Transform(Matrix.CreateTranslation(v));
            }

            var bodyclone = mydesbody.Master.Shape.Copy();
            var bodyName = mydesbody.Name;

            // The text pieces are subtracted from bodyclone, which is then split into its
            // disconnected pieces.
            bodyclone.Subtract(gravbodies);
            ICollection<Body> resultbodies = bodyclone.SeparatePieces();

            var color = mydesbody.Master.GetColor(null);

            foreach (var bodies in resultbodies)
            {
                // Each resulting piece becomes a design body in the master's parent, keeping the
                // original body's name and master color.
                DesignBody dbody1 = DesignBody.Create(mydesbody.Master.Parent, bodyName, bodies);
                //Displayname <- Body name.
                dbody1.SetColor(null, color);
            }

            // The original master body is deleted, so the new pieces take its place.
            mydesbody.Master.Delete();
        }

        //Cette Propriété renvoie la liste des objet qu'il faut sélectionner pour la fonctionnalité.
        static ICollection<IDesignFace> SelectedFaces
        {
            get
            {
                Window win = Window.ActiveWindow;
                // With no active window an empty array is returned, so callers see a count of 0.
                return win?.ActiveContext.GetSelection<IDesignFace>() ?? new IDesignFace[] {};
            }
        }
    }
}
