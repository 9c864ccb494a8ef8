/*
 * Turns the name of the part that owns a selected planar face into solid raised lettering on that
 * face. OnUpdate enables the command when the licensing check passes and something is selected.
 * OnExecute walks the selection and builds a frame on each planar face at the picked point,
 * aligned to a straight edge in the secondary selection if there is one. It writes the name as a
 * note on a temporary datum plane, extrudes the note's outline, and adds each separated letter as
 * its own design body. Font and text size come from the add-in settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using Path = System.IO.Path;
using Cryptlex;
using Point = SpaceClaim.Api.V22.Geometry.Point;

namespace SpaceClaim.Api.V22.Examples
{
    class GravureNotePlaneOptionsCapsule : CommandCapsule
    {
        public const string CommandName = @"Tube_v25r1.GravureNotePlaneOptions";

        public GravureNotePlaneOptionsCapsule()
            : base(CommandName, "Plane", Properties.Resources.CopyEdgesImage, Properties.Resources.CopyEdgesHint)
        {
            //Resources are strings and images that can be accessed by the add-in in a localizable way
        }

        /// <summary>
        /// Despite the name, this returns the whole active selection, of any object type. Only when
        /// there is no active window does it fall back to an empty edge array. SelectedFace and
        /// SelectedBody behave the same way.
        /// </summary>
        private static ICollection<IDocObject> SelectedEdge
        {
            get
            {
                Window window = Window.ActiveWindow;
                return window != null ? window.ActiveContext.Selection : new IDesignEdge[0];
            }
        }

        private static ICollection<IDocObject> SelectedFace
        {
            get
            {
                Window window = Window.ActiveWindow;
                return window != null ? window.ActiveContext.Selection : new IDesignFace[0];
            }
        }

        private static ICollection<IDocObject> SelectedBody
        {
            get
            {
                Window window = Window.ActiveWindow;
                return window != null ? window.ActiveContext.Selection : new IDesignBody[0];
            }
        }

        protected override void OnInitialize(Command command)
        {
            // Called when Command is first constructed.
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            // The command starts disabled, so a licensing call that throws into the catch block
            // leaves it unavailable.
            command.IsEnabled = false;
            try
            {

                LexActivator.SetProductData(@"YOUR_PRODUCT_DATA");

                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);

                int licenseGenuine = LexActivator.IsLicenseGenuine();
                int TrialGenuine = LexActivator.IsTrialGenuine();
                // The command is enabled when either the license check or the trial check returns
                // zero. The count includes selected objects of every type, so a selected edge
                // alone also enables it.
                if (licenseGenuine == 0 | TrialGenuine == 0)
                {

                    // You can allow the user to use your software.


                    command.IsEnabled = (SelectedFace.Count >= 1);



                }


                else
                {
                    command.IsEnabled = false;

                }



            }
            catch (LexActivatorException ex)
            {
                string message = "Error code: " + ex.Code + " Error message: " + ex.Message;
                System.Windows.Forms.MessageBox.Show(message);
            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            DocObject docObject = SpaceClaim.Api.V22.Window.ActiveWindow.Scene;
            Part part = docObject as Part;

            if (part != null)
            {

                


                    
                Plane targetPlane = null;

                //Selection Face 1
                ICollection<IDocObject> selectedFirstFaceCollection = SpaceClaim.Api.V22.Window.ActiveWindow.ActiveContext.Selection;
                
                


                if (Enumerable.Count(SpaceClaim.Api.V22.Window.ActiveWindow.ActiveContext.Selection) != 0)
                {
                    // Items are handled in turn. A non-face item or a missing selection point ends
                    // the whole command with return, so later faces are not processed. A
                    // non-planar face is only skipped.
                    foreach (IDocObject item in selectedFirstFaceCollection)
                    {

                        var window = Window.ActiveWindow;
                        if (window == null)
                            return;

                        var activeContext = window.ActiveContext;

                        IDesignFace designFace = item as IDesignFace;
                        if (designFace == null)
                            return;

                        DesignFace master = designFace.Master;

                        Face face = master.Shape;
                        
                        targetPlane = face.GetGeometry<Plane>();
                        if (targetPlane == null)
                            continue;

                        Point? point = activeContext.GetSelectionPoint(designFace);
                        if (point == null)
                            return;


                        Frame FrameTarget= targetPlane.Frame;
                        // The picked point is in the face's occurrence coordinates.
                        // TransformToMaster moves it into the master's space, where the face plane
                        // and the new bodies are.
                        Point point_transform = designFace.TransformToMaster * point.Value;


                        DesignBody body = master.Parent;


                        Frame inFrame = targetPlane.Frame;

                        Frame frame = SpaceClaim.Api.V22.Geometry.Frame.World;
                        Direction DirXContainer = inFrame.DirX;
                        Direction DirYContainer = inFrame.DirY;
                        Direction DirZContainer = inFrame.DirZ;
                        bool isReversed = face.IsReversed;
                        // This is the extrusion depth of the letters. PlacementVector later shifts
                        // them by half of it, 0.0125, against the normal.
                        double thickness = 0.025;

                        Vector PlacementVector = Vector.Zero;

                        // For a reversed face, both in-plane axes are negated. Since (−X)×(−Y) =
                        // X×Y, the frame's Z stays the plane normal, and the text only turns half
                        // a turn within the plane.
                        if (isReversed)
                        {


                            if (Enumerable.Count(SpaceClaim.Api.V22.Window.ActiveWindow.ActiveContext.SecondarySelection) != 0)
                            {
                                IDesignEdge edge = Enumerable.ToArray<IDocObject>(SpaceClaim.Api.V22.Window.ActiveWindow.ActiveContext.SecondarySelection)[0] as IDesignEdge;
                                // A straight edge in the secondary selection sets the text X axis.
                                // A non-edge item or a curved edge keeps the plane's own X. Y
                                // becomes X×(−Z), which equals Z×X for X perpendicular to Z.
                                DirXContainer = edge?.Master.Shape.GetGeometry<Line>()?.Direction ?? DirXContainer;
                                DirYContainer = Direction.Cross(DirXContainer, (-DirZContainer));
                                frame = Frame.Create(point_transform, (-DirXContainer), (-DirYContainer));
                            }


                            if (Enumerable.Count(SpaceClaim.Api.V22.Window.ActiveWindow.ActiveContext.SecondarySelection) == 0)
                            {
                                frame = Frame.Create(point_transform, (-DirXContainer), (-DirYContainer));
                            }


                            Vector normal = frame.DirZ.UnitVector;

                            // This is half the thickness opposite the frame normal: for example, a
                            // normal of (0,0,1) gives (0,0,−0.0125).
                            PlacementVector = Vector.Create(((thickness) / 2 * (-normal.X)), ((thickness) / 2 * (-normal.Y)), ((thickness) / 2 * (-normal.Z)));


                        }
                        if (!isReversed)
                        {
                            
                            if (Enumerable.Count(SpaceClaim.Api.V22.Window.ActiveWindow.ActiveContext.SecondarySelection) != 0)
                            {
                                IDesignEdge edge = Enumerable.ToArray<IDocObject>(SpaceClaim.Api.V22.Window.ActiveWindow.ActiveContext.SecondarySelection)[0] as IDesignEdge;
                                DirXContainer = edge?.Master.Shape.GetGeometry<Line>()?.Direction ?? DirXContainer;
                                DirYContainer = Direction.Cross(DirXContainer, (-DirZContainer));
                                frame = Frame.Create(point_transform, DirXContainer, DirYContainer);
                            }


                            if (Enumerable.Count(SpaceClaim.Api.V22.Window.ActiveWindow.ActiveContext.SecondarySelection) == 0)
                            {
                                frame = Frame.Create(point_transform, DirXContainer, DirYContainer);
                            }

                            // Here the normal comes from the face plane's frame rather than the
                            // rebuilt one. Because Y = Z×X, both frames share the same Z.
                            Vector normal = FrameTarget.DirZ.UnitVector;

                            PlacementVector = Vector.Create(((thickness) / 2 * (-normal.X)), ((thickness) / 2 * (-normal.Y)), ((thickness) / 2 * (-normal.Z)));


                        }



                        targetPlane = Plane.Create(frame);

                        //Get the name of the part
                        string nameComponent = designFace.GetAncestor<IPart>().Master.Name;

                        // The size setting is divided by 1000, so "5" gives 0.005. A setting that
                        // does not parse makes Double.Parse throw a FormatException.
                        double scaleText =Double.Parse(Properties.Settings.Default.TaillePolice)/1000;

                        string polices = Properties.Settings.Default.PoliceMarquage;

                        //creating the note


                        PointUV NoteOrigin = PointUV.Create(0, 0);
                        // The note needs a datum plane in the body's parent part. The plane is
                        // deleted once the letters are built.
                        DatumPlane targetNotePlane = DatumPlane.Create(body.Parent, "Annotation Plane", targetPlane);


                        if (isReversed)
                        {
                            targetNotePlane.Transform(Matrix.CreateRotation(frame.AxisX, Math.PI));
                        }

                        // Character spacing is tied to text size, at twice its value.
                        Note note = Note.Create(targetNotePlane, NoteOrigin, LocationPoint.BotCenter, scaleText, nameComponent);
                        note.SetFontName(polices);

                        note.SetCharacterSpacing(scaleText*2);



                        ICollection<ITrimmedCurve> character = note.TextOutline; //recover the text as a curve
                        // The note's outline curves become a profile on targetPlane, the rebuilt
                        // frame's plane, and are extruded by the thickness.
                        Profile profile = new Profile(targetPlane, character.ToList());

                        Body extrudedChar = Body.ExtrudeProfile(profile, thickness);

                        //separating each letter
                        ICollection<SpaceClaim.Api.V22.Modeler.Body> bodies = extrudedChar.SeparatePieces();
                        // SeparatePieces splits the text into disconnected pieces. Each piece is
                        // moved by PlacementVector and added as a body named Texte in the same
                        // part.
                        foreach (SpaceClaim.Api.V22.Modeler.Body b in bodies)
                        {

                            b.Transform(SpaceClaim.Api.V22.Geometry.Matrix.CreateTranslation(PlacementVector));


                            //placing the character on the face plane
                            DesignBody bDes = DesignBody.Create(body.Parent, "Texte", b);

                        }

                        // The datum plane is removed only after the note's outline has been used.
                        targetNotePlane.Delete();



                    }

                }

            }


        }
    }
}
