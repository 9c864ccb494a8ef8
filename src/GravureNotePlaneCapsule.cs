/*
 * Engraves the owning part's name into each selected planar face. OnUpdate checks a LexActivator
 * licence or trial on every refresh and enables the command only when one is valid and something
 * is selected. For each selected planar face, OnExecute builds a frame at the picked point. An
 * optional secondary edge can set the text direction. The code then lays a Note on a temporary
 * datum plane and extrudes the note's outline. It adds each letter as a "Texte" body, subtracts
 * the letters from the face's body and deletes the datum plane. Depth and font come from
 * Settings.Default.
 */
using Cryptlex;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Examples.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Application = SpaceClaim.Api.V22.Application;
using Color = System.Drawing.Color;
using Point = SpaceClaim.Api.V22.Geometry.Point;
using Image = System.Drawing.Image;
using Window = SpaceClaim.Api.V22.Window;
using Face = SpaceClaim.Api.V22.Modeler.Face;
using System.Collections.ObjectModel;

namespace SpaceClaim.Api.V22.Examples
{
    class GravureNotePlaneCapsule : CommandCapsule
    {
        /// <summary>
        /// Identifier under which the command is registered; it must stay unique among the add-in's
        /// commands.
        /// </summary>
        public const string CommandName = "Tube_v25r1.GravureNotePlane";
        public GravureNotePlaneCapsule()
            : base(CommandName, "Plane", Resources.CopyEdgesImage, Resources.CopyEdgesHint)
        { }
        /// <summary>
        /// Starts disabled; OnUpdate is what turns it on once the licence and selection checks
        /// pass.
        /// </summary>
        protected override void OnInitialize(Command command)
        { command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            // Disabled before the try so that if LexActivator throws, the catch block leaves the
            // command off.
            command.IsEnabled = false;

            try
            {
                // Product data and id are set on every update, before either genuineness query,
                // since those queries run against them.
                LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");
                LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", LexActivator.PermissionFlags.LA_USER);
                int isGenuine = LexActivator.IsLicenseGenuine();
                int isTrialGenuine = LexActivator.IsTrialGenuine();
                // Either a valid full licence or a valid trial is enough to enable the command.
                if (isGenuine == LexStatusCodes.LA_OK || isTrialGenuine == LexStatusCodes.LA_OK)
                {
                    string message = "License is activated: " + isGenuine;

                    // SelectedFace returns the whole active selection, so any selected object, not
                    // just a face, satisfies this count.
                    command.IsEnabled = SelectedFace.Count >= 1;
                }
                else
                {
                    string message = "License is not activated: " + isGenuine;

                    command.IsEnabled = false;
                }
            }
            catch (LexActivatorException ex)
            {
                string message = "Error code: " + ex.Code + " Error message: " + ex.Message;
                // The box appears on each update for as long as the licence call keeps throwing.
                MessageBox.Show(message);
            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {

            DocObject scene = Window.ActiveWindow.Scene;
            Part containingComponent = scene as Part;

            // Runs only when the active window shows a Part; in any other scene the command does
            // nothing.
            if (containingComponent != null)
            {
                Plane plan = null;
                ICollection<IDocObject> AllSelectedFaces = Window.ActiveWindow.ActiveContext.Selection;

                if (Window.ActiveWindow.ActiveContext.Selection.Count() != 0)
                {
                    foreach (IDocObject item in AllSelectedFaces)
                    {
                        Window window = Window.ActiveWindow;
                        if (window == null)
                            return;
                        InteractionContext activeContext = window.ActiveContext;


                        // A non-face item ends the whole command with return, so items after it
                        // are not processed, though faces already engraved stay engraved.
                        if (!(item is IDesignFace designFace))
                        {
                            return;
                        }
                        Face master = designFace.Master.Shape;
                        plan = master.GetGeometry<Plane>();
                        // Non-planar faces give a null Plane and are skipped without stopping the
                        // loop.
                        if (plan == null)
                            continue;
                        Point? selectionPoint = activeContext.GetSelectionPoint(designFace);
                        if (!selectionPoint.HasValue)
                            return;

                        Frame faceFrame = plan.Frame;
                        // The world-space pick point is mapped into the master's space, because
                        // the face geometry and the new bodies live in master coordinates.
                        Point point = designFace.TransformToMaster * selectionPoint.Value;

                        DesignBody designBody = designFace.Master.Parent;
                        Frame frame = plan.Frame;

                        Frame worldFrame = Frame.World;
                        Direction directionX = frame.DirX;
                        Direction directionY = frame.DirY;
                        Direction directionZ = frame.DirZ;

                        bool isReversed = master.IsReversed;

                        //Profondeur
                        double Profondeur = 0;
                        // With the box checked, the entered value is read as millimetres and
                        // doubled, for example "0.5" gives 0.5/1000*2 = 0.001. With it unchecked,
                        // the depth is fixed at 0.025. double.Parse throws on text it cannot read.
                        if (Settings.Default.checkBoxProfondeur.Equals(true))
                        {
                            Profondeur = double.Parse(Settings.Default.textBoxProfondeur) / 1000 * 2;     
                        }
                        if (Settings.Default.checkBoxProfondeur.Equals(false))
                        {
                            Profondeur = 0.025;
                        }

                        Vector offsetVector = Vector.Zero;
                        Direction vectorX = Direction.Zero;
                        Direction vectorY = Direction.Zero;

                        // For a reversed face both in-plane axes are negated, which keeps the
                        // frame's Z the same but turns the text half a turn.
                        if (isReversed == true)
                        {
                            if (Window.ActiveWindow.ActiveContext.SecondarySelection.Count() != 0)
                            {
                                // Only the first secondary item is used; if it is not an edge or
                                // not straight, the face's own X direction is kept.
                                IDesignEdge selectedEdge = (Window.ActiveWindow.ActiveContext.SecondarySelection.ToArray()[0] as IDesignEdge);
                                vectorX = selectedEdge?.Master.Shape.GetGeometry<Line>()?.Direction ?? directionX;
                                // Y is taken at right angles to the chosen X inside the face
                                // plane, so the frame stays on the face.
                                vectorY = Direction.Cross(vectorX, (-directionZ));
                                worldFrame = Frame.Create(point, -vectorX, -vectorY);
                            }

                            if (Window.ActiveWindow.ActiveContext.SecondarySelection.Count() == 0)
                            {
                                worldFrame = Frame.Create(point, -directionX, -directionY);
                            }

                            Vector pivot = worldFrame.DirZ.UnitVector;
                            // Offset is half the depth against the frame normal, for example depth
                            // 0.001 gives a shift of 0.0005.
                            offsetVector = Vector.Create((-Profondeur) / 2 * pivot.X, (-Profondeur) / 2 * pivot.Y, (-Profondeur) / 2 * pivot.Z);
                        }

                        if (isReversed == false)
                        {
                            if (Window.ActiveWindow.ActiveContext.SecondarySelection.Count() != 0)
                            {
                                IDesignEdge selectedEdge = (Window.ActiveWindow.ActiveContext.SecondarySelection.ToArray()[0] as IDesignEdge);
                                vectorX = selectedEdge?.Master.Shape.GetGeometry<Line>()?.Direction ?? directionX;
                                vectorY = Direction.Cross(vectorX, (-directionZ));
                                worldFrame = Frame.Create(point, vectorX, vectorY);
                            }

                            if (Window.ActiveWindow.ActiveContext.SecondarySelection.Count() == 0)
                            {
                                worldFrame = Frame.Create(point, directionX, directionY);
                            }

                            // The unreversed case takes its pivot from the face frame rather than
                            // the new frame.
                            Vector pivot = faceFrame.DirZ.UnitVector;
                            offsetVector = Vector.Create((-Profondeur) / 2 * pivot.X, (-Profondeur) / 2 * pivot.Y, (-Profondeur) / 2 * pivot.Z);
                        }

                        // plan is replaced by the oriented frame's plane and is later used for the
                        // profile.
                        plan = Plane.Create(worldFrame);

                        string nomPièce = designFace.GetAncestor<IPart>().Master.Name;
                        double TailleLettre = double.Parse(Settings.Default.TaillePolice) / 1000;
                        string Police = Settings.Default.PoliceMarquage;
                        PointUV location = PointUV.Create(0, 0);
                        // The temporary datum plane is created in the body's parent part so the
                        // Note has a surface to sit on.
                        DatumPlane planTravail = DatumPlane.Create(designBody.Parent, "Annotation Plane", plan);
                        if (isReversed == true)
                            planTravail.Transform(Matrix.CreateRotation(worldFrame.AxisX, Math.PI));
                        // The text is the part's master name, anchored by its top middle at the
                        // frame origin, with the font size in metres.
                        Note texteAGraver = Note.Create(planTravail, location, LocationPoint.TopMiddle, TailleLettre, nomPièce);
                        texteAGraver.SetFontName(Police);
                        // Character spacing is set to twice the letter height.
                        texteAGraver.SetCharacterSpacing(TailleLettre * 2);

                        ICollection<ITrimmedCurve> outline = texteAGraver.TextOutline;
                        // The outline curves from the note become a profile on plan, giving closed
                        // regions that can be extruded.
                        Profile texteEnProfile = new Profile(plan, outline.ToList());

                        Body extrudedText = Body.ExtrudeProfile(texteEnProfile, Profondeur);
                        // The extrusion is split into separate bodies, one for each disconnected
                        // piece of text.
                        ICollection<Body> pieces = extrudedText.SeparatePieces();
                        ICollection<Body> BodiesToCut = new Collection<Body>();

                        foreach (Body body in pieces)
                        {
                            // Each piece is moved by the offset, kept as a visible "Texte" body
                            // and also collected for the cut.
                            body.Transform(Matrix.CreateTranslation(offsetVector));
                            DesignBody part = DesignBody.Create(designBody.Parent, "Texte", body);
                            BodiesToCut.Add(body);
                        }

                        // A single subtract removes all letter pieces from the face's body at
                        // once.
                        designBody.Shape.Subtract(BodiesToCut);

                        // The datum plane is only a construction aid and is removed after each
                        // face.
                        planTravail.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Each of these returns the full active selection whatever its type, or an empty array
        /// when there is no active window.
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
    }
}
