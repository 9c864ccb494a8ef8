/*
 * Engraves text into a face of the active part. OnExecute sends each selected design face to a
 * planar or a cylindrical routine, depending on the face's geometry. Both routines read the text,
 * font, character height and cut depth from GravureTextBox, PoliceValueComboBox, FontComboBox and
 * ProfondeurDecoupeTextBox. Each builds a datum plane at the picked point, centres a note on it
 * and turns the note's text outline into an extruded profile. The extrusion is split into pieces,
 * each piece is added as a "Texte" design body, and the pieces are subtracted from the face's body
 * before the datum plane is deleted. An empty text box engraves the part's master name instead.
 */
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SpaceClaim.Api.V22.Examples
{
    partial class CreateGravureOptionsValidateCapsule
    {
        /// <summary>
        /// Enabled whenever any window is active, with no selection check, so OnExecute has to cope
        /// with an empty or unsuitable selection.
        /// </summary>
        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = Window.ActiveWindow is null ? false : true;


        }

        protected override void OnExecute(Command command, ExecutionContext context, System.Drawing.Rectangle buttonRect)
        {
            // Only a Part scene is handled; any other kind of scene makes the command do nothing.
            DocObject rootObject = Window.ActiveWindow.Scene;
            Part part = rootObject as Part;
            if (!(part is null))
            {
                Plane plane = null;
                ICollection<IDocObject> selection = Window.ActiveWindow.ActiveContext.Selection;

                // With nothing selected nothing is engraved.
                if (Window.ActiveWindow.ActiveContext.Selection.Count() != 0)
                {
                    foreach (IDocObject obj in selection)
                    {
                        var designFace = obj as IDesignFace;

                        if (!(designFace is null))
                        {
                            var trimmedSheet = designFace.Shape;
                            // GetGeometry<Plane> gives null for a non-planar face, which sends it
                            // to the cylindrical routine; that routine then ignores any face that
                            // is not a cylinder.
                            plane = trimmedSheet.GetGeometry<Plane>();

                            if (!(plane == null))
                            {
                                CreateGravurePlaneOptions(obj);
                            }

                            if (plane == null)
                            {
                                CreateGravureRoundOptions(obj);
                            }
                        }
                    }

                }


            }
        }


        #region Object Creation

        /// <summary>
        /// Engraves on a flat face, building the text frame from the picked point, the face's own
        /// axes or a secondary-selected edge, and whether the face is reversed.
        /// </summary>
        static void CreateGravurePlaneOptions(IDocObject selected)
        {
            DocObject rootObject = Window.ActiveWindow.Scene;
            Part part = rootObject as Part;
            if (!(part is null))
            {
                Plane plane = null;
                // Wrapping the single object means the loop below runs once, for that face only.
                ICollection<IDocObject> selection = new[] { selected };

                string strOptionName = GravureTextBox.Command.Text;
                string strOptionCharSize = PoliceValueComboBox.Command.Text;
                // The entry is divided by 1000 to get metres, the unit of the API, and then
                // doubled. For example, an entry of 2 gives an extrusion of 0.004, and half of
                // that, 0.002, becomes the later shift.
                double PDecoupeSizeOptionS = double.Parse(ProfondeurDecoupeTextBox.Command.Text) / 1000 * 2;

                if (Window.ActiveWindow.ActiveContext.Selection.Count() != 0)
                {

                    foreach (IDocObject obj in selection)
                    {
                        var window = Window.ActiveWindow;
                        // Each early return happens before anything has been created, so a missing
                        // window, face, plane or pick point leaves the model unchanged.
                        if (window is null) return;
                        var context = window.ActiveContext;
                        var designFace = obj as IDesignFace;
                        if (designFace is null) return;
                        var face = designFace.Master;
                        var trimmedSheet = face.Shape;
                        plane = trimmedSheet.GetGeometry<Plane>();
                        if (plane == null) return;
                        Point? selPosition = context.GetSelectionPoint(designFace);
                        if (selPosition == null) return;


                        Frame planeFrame = plane.Frame;
                        // The picked point is moved into master space because the geometry below
                        // is built in the master part.
                        Point selectPosition = designFace.TransformToMaster * (Point)selPosition;
                        //Name of common body
                        var designComp = face.Parent;


                        Frame frame = plane.Frame;
                        Frame worldFrame = Frame.World;
                        Direction directionX = frame.DirX;
                        Direction directionY = frame.DirY;
                        Direction directionZ = frame.DirZ;
                        bool reversePlaneZDirection = trimmedSheet.IsReversed;



                        Vector translationZ = Vector.Zero;


                        if (reversePlaneZDirection == true)
                        {
                            if (Window.ActiveWindow.ActiveContext.SecondarySelection.Count() != 0)
                            {
                                // Only the first secondary-selected object is read; if it is not
                                // an edge or its geometry is not a line, the face's own X
                                // direction stays.
                                IDesignEdge desEdge = Window.ActiveWindow.ActiveContext.SecondarySelection.ToArray()[0] as IDesignEdge;
                                directionX = desEdge?.Master.Shape.GetGeometry<Line>()?.Direction ?? directionX;
                                // Y is recomputed from the new X so the two stay perpendicular
                                // within the face plane.
                                directionY = Direction.Cross(directionX, -directionZ);

                                // For a reversed face both in-plane axes are negated.
                                worldFrame = Frame.Create(selectPosition, -directionX, -directionY);
                            }
                            if (Window.ActiveWindow.ActiveContext.SecondarySelection.Count() == 0)
                            {
                                worldFrame = Frame.Create(selectPosition, -directionX, -directionY);
                            }


                            //auto only
                            Vector directionOrigineValue = worldFrame.DirZ.UnitVector;
                            // The shift is half the extrusion length, against the Z direction of
                            // the newly built frame.
                            translationZ = Vector.Create(-PDecoupeSizeOptionS / 2 * directionOrigineValue.X, -PDecoupeSizeOptionS / 2 * directionOrigineValue.Y, -PDecoupeSizeOptionS / 2 * directionOrigineValue.Z);


                        }

                        if (reversePlaneZDirection == false)
                        {
                            if (Window.ActiveWindow.ActiveContext.SecondarySelection.Count() != 0)
                            {
                                IDesignEdge desEdge = Window.ActiveWindow.ActiveContext.SecondarySelection.ToArray()[0] as IDesignEdge;
                                directionX = desEdge?.Master.Shape.GetGeometry<Line>()?.Direction ?? directionX;
                                directionY = Direction.Cross(directionX, -directionZ);

                                worldFrame = Frame.Create(selectPosition, directionX, directionY);
                            }
                            if (Window.ActiveWindow.ActiveContext.SecondarySelection.Count() == 0)
                            {
                                worldFrame = Frame.Create(selectPosition, directionX, directionY);
                            }

                            //auto only
                            Vector directionOrigineValue = planeFrame.DirZ.UnitVector;
                            translationZ = Vector.Create(-PDecoupeSizeOptionS / 2 * directionOrigineValue.X, -PDecoupeSizeOptionS / 2 * directionOrigineValue.Y, -PDecoupeSizeOptionS / 2 * directionOrigineValue.Z);

                        }




                        // The working plane is rebuilt so its origin sits at the picked point.
                        plane = Plane.Create(worldFrame);

                        string strValue = "";

                        // An empty text box falls back to the name of the part's master.
                        if (strOptionName == "")
                        {
                            strValue = designFace.GetAncestor<IPart>().Master.Name;
                        }
                        if (strOptionName != "")
                        {
                            strValue = strOptionName;
                        }
                        // The character height is also read as millimetres: 5 becomes 0.005.
                        double dblValue = double.Parse(strOptionCharSize) / 1000;



                        string strFont = FontComboBox.Command.Text;

                        PointUV point = PointUV.Create(0, 0);

                        // The datum plane goes into the part that owns the face's design body, the
                        // same place the engraved bodies are added.
                        var datumPlane = DatumPlane.Create(designComp.Parent, "Annotation Plane", plane);

                        if (reversePlaneZDirection == true)
                        {
                            // On a reversed face the datum plane is turned half a turn about the
                            // frame's X axis before the note is placed.
                            datumPlane.Transform(Matrix.CreateRotation(worldFrame.AxisX, Math.PI));
                        }

                        // The note is anchored at UV (0,0) with a centred location point, so the
                        // text is centred on the picked point.
                        Note note = Note.Create(datumPlane, point, LocationPoint.Center, dblValue, strValue);

                        note.SetFontName(strFont);
                        // Character spacing is set to twice the character height.
                        note.SetCharacterSpacing(dblValue * 2);

                        ICollection<ITrimmedCurve> contourLines = note.TextOutline;

                        var profile = new Profile(plane, contourLines.ToList());

                        //Creates the body
                        Body tempBody = Body.ExtrudeProfile(profile, PDecoupeSizeOptionS);

                        // SeparatePieces splits the extrusion into disconnected bodies, so
                        // separate glyphs become separate pieces.
                        var collBody = tempBody.SeparatePieces();
                        ICollection<Body> tempBodytoDelete = new System.Collections.ObjectModel.Collection<Body>();

                        foreach (Body body in collBody)
                        {
                            body.Transform(Matrix.CreateTranslation(translationZ));
                            // Each shifted piece is also kept as its own "Texte" design body.
                            DesignBody insideText = DesignBody.Create(designComp.Parent, "Texte", body);

                            tempBodytoDelete.Add(body);
                        }

                        // Subtracting the collected pieces from the face's body cuts the
                        // engraving.
                        designComp.Shape.Subtract(tempBodytoDelete);
                        // The datum plane is only a carrier for the note and is removed once the
                        // outline has been used.
                        datumPlane.Delete();
                    }




                }




            }
        }

        /// <summary>
        /// Engraves on a cylindrical face using a plane tangent at the picked point, whose normal
        /// runs radially from the cylinder axis through that point.
        /// </summary>
        static void CreateGravureRoundOptions(IDocObject selected)
        {
            DocObject rootObject = Window.ActiveWindow.Scene;
            Part part = rootObject as Part;
            if (!(part is null))
            {
                Plane plane = null;

                string strOptionName = GravureTextBox.Command.Text;
                string strOptionCharSize = PoliceValueComboBox.Command.Text;
                // Unlike the planar routine, the depth is not doubled: an entry of 3 gives 0.003.
                double PDecoupeSizeOptionS = double.Parse(ProfondeurDecoupeTextBox.Command.Text) / 1000;

                Window window = Window.ActiveWindow;
                if (window == null) return;
                InteractionContext context = window.ActiveContext;

                ICollection<IDocObject> selection = new[] { selected };

                foreach (IDocObject obj in selection)
                {
                    IDesignFace designFace = obj as IDesignFace;
                    if (designFace == null) return;
                    DesignFace face = designFace.Master;
                    Face trimmedSheet = face.Shape;
                    // Faces that are not cylinders are skipped before anything is created.
                    if (trimmedSheet.GetGeometry<Cylinder>() == null) return;
                    Point? point = context.GetSelectionPoint(designFace);
                    if (point == null) return;

                    Point selPoints = designFace.TransformToMaster * (Point)point;

                    Line cylinderCurve = trimmedSheet.GetGeometry<Cylinder>().Axis;
                    // Projecting the picked point onto the axis and taking the direction from that
                    // foot to the point gives the outward radial normal.
                    CurveEvaluation cylinderCurveEvaluation = cylinderCurve.ProjectPoint(selPoints);
                    Direction normale = (selPoints - cylinderCurveEvaluation.Point).Direction;
                    Frame tempFrame = Frame.Create(selPoints, normale);

                    plane = Plane.Create(tempFrame);

                    //Name of common body
                    var compo = face.Parent;

                    string strValue = "";

                    if (strOptionName == "")
                    {
                        strValue = designFace.GetAncestor<IPart>().Master.Name;
                    }
                    if (strOptionName != "")
                    {
                        strValue = strOptionName;
                    }


                    string strFont = FontComboBox.Command.Text;
                    double dblValue = double.Parse(strOptionCharSize) / 1000;

                    PointUV point2 = PointUV.Create(0, 0);
                    DatumPlane datumPlane = DatumPlane.Create(compo.Parent, "Annotation Plane", plane);

                    //=======================================
                    Line normaleLine = Line.Create(selPoints, normale);

                    // Exactly one secondary-selected object, of any type, turns the datum plane a
                    // quarter turn about the normal line, which rotates the text within the plane.
                    if (Window.ActiveWindow.ActiveContext.SecondarySelection.Count() == 1)
                    {
                        datumPlane.Transform(Matrix.CreateRotation(normaleLine, Math.PI / 2));
                    }

                    //=======================================
                    Note note = Note.Create(datumPlane, point2, LocationPoint.Center, dblValue, strValue);

                    note.SetFontName(strFont);
                    note.SetCharacterSpacing(dblValue * 2);

                    ICollection<ITrimmedCurve> contourLines = note.TextOutline;


                    //Create new body of text outline


                    Vector translationZ = tempFrame.DirZ.UnitVector;
                    // The shift is the full depth against the radial normal; for example, 0.003
                    // moves the pieces 0.003 toward the axis.
                    Vector translationZFinal = Vector.Create(-PDecoupeSizeOptionS * translationZ.X, -PDecoupeSizeOptionS * translationZ.Y, -PDecoupeSizeOptionS * translationZ.Z);
                    bool reversePlaneZDirection = trimmedSheet.IsReversed;

                    if (reversePlaneZDirection == true)
                    {
                        // A reversed face flips the direction of the shift.
                        translationZFinal = -translationZFinal;
                    }

                    var profile = new Profile(plane, contourLines.ToList());

                    //Creates the body
                    Body tempBody = Body.ExtrudeProfile(profile, PDecoupeSizeOptionS);

                    var collBody = tempBody.SeparatePieces();
                    ICollection<Body> tempBodytoDelete = new System.Collections.ObjectModel.Collection<Body>();

                    foreach (Body body in collBody)
                    {
                        body.Transform(Matrix.CreateTranslation(translationZFinal));
                        DesignBody insideText = DesignBody.Create(compo.Parent, "Texte", body);


                        tempBodytoDelete.Add(body);
                    }


                    // The pieces are subtracted from the face's body to cut the text.
                    compo.Shape.Subtract(tempBodytoDelete);

                    datumPlane.Delete();
                }




            }
        }

        #endregion
    }
}
