/*
 * Engraves the owning part's name into each selected cylindrical face. The licence and selection
 * gate on updates is the same as for the planar command. For each cylinder face,
 * EngraveCylindricalFaces places a tangent plane at the picked point, with its normal pointing
 * radially away from the axis. It puts a Note on a temporary datum plane and extrudes the note's
 * outline. The letter solids are shifted radially, added as "Texte" bodies and subtracted from the
 * face's body, and then the datum plane is deleted.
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
    class GravureNoteRoundCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.GravureNoteRound";
        public GravureNoteRoundCapsule()
            : base(CommandName, "Rond", Resources.CopyEdgesImage, Resources.CopyEdgesHint)
        { }
        protected override void OnInitialize(Command command)
        { command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            // Turned off first so that if the licence call throws, the catch leaves the command
            // disabled.
            command.IsEnabled = false;

            try
            {
                LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");
                LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", LexActivator.PermissionFlags.LA_USER);
                int isGenuine = LexActivator.IsLicenseGenuine();
                int isTrialGenuine = LexActivator.IsTrialGenuine();
                // A valid licence or a valid trial enables the command when the selection is not
                // empty.
                if (isGenuine == LexStatusCodes.LA_OK || isTrialGenuine == LexStatusCodes.LA_OK)
                {
                    string message = "License is activated: " + isGenuine;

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
                MessageBox.Show(message);
            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            // All the work is in EngraveCylindricalFaces, which reads the selection itself.
            EngraveCylindricalFaces();
        }
        
        private static void EngraveCylindricalFaces()
        {
            Window window = Window.ActiveWindow;
            if (window == null)
                return;
            InteractionContext activeContext = window.ActiveContext;

            ICollection<IDocObject> AllSelectedFaces = Window.ActiveWindow.ActiveContext.Selection;

            foreach (IDocObject item in AllSelectedFaces)
            {
                // A non-face item stops the whole run with return, skipping the items after it.
                if (!(item is IDesignFace designFace))
                {
                    return;
                }
                DesignFace master = designFace.Master;
                Face shape = master.Shape;
                if (shape.GetGeometry<Cylinder>() == null)
                    continue;
                Point? selectionPoint = activeContext.GetSelectionPoint(designFace);
                if (!selectionPoint.HasValue)
                    return;
                // The pick is mapped into master coordinates to match the cylinder geometry.
                Point point = designFace.TransformToMaster * selectionPoint.Value;
                Line axis = shape.GetGeometry<Cylinder>().Axis;
                CurveEvaluation curveEvaluation = axis.ProjectPoint(point);
                // The direction runs from the pick point's projection on the axis out to the
                // point, so the plane at the point is tangent to the cylinder.
                Direction direction3 = (point - curveEvaluation.Point).Direction;
                Frame frame = Frame.Create(point, direction3);
                Plane plane = Plane.Create(frame);
                DesignBody designBody = master.Parent;
                // This line through the pick point along the radial direction is the pivot for the
                // optional text rotation.
                Line line = Line.Create(point, direction3);
                string nomPièce = designFace.GetAncestor<IPart>().Master.Name;



                //Longueur de la gravure
                double Profondeur = 0;
                if (Settings.Default.checkBoxProfondeur.Equals(true))
                {
                    // The entered value is taken as millimetres, for example "2" gives 0.002. With
                    // the box unchecked the depth is fixed at 0.01.
                    Profondeur = double.Parse(Settings.Default.textBoxProfondeur) / 1000;
                }
                if (Settings.Default.checkBoxProfondeur.Equals(false))
                {
                    Profondeur = 10.0/1000;
                }

                double TailleLettre = double.Parse(Settings.Default.TaillePolice) / 1000;
                string Police = Settings.Default.PoliceMarquage;
                PointUV location = PointUV.Create(0, 0);
                DatumPlane planTravail = DatumPlane.Create(designBody.Parent, "Annotation Plane", plane);
                // With exactly one secondary selection, the datum plane is turned a quarter turn
                // about the radial line, which rotates the text on the face.
                if (Window.ActiveWindow.ActiveContext.SecondarySelection.Count()==1)
                    planTravail.Transform(Matrix.CreateRotation(line, Math.PI / 2));
                Note texteAGraver = Note.Create(planTravail, location, LocationPoint.TopMiddle, TailleLettre, nomPièce);
                texteAGraver.SetFontName(Police);
                texteAGraver.SetCharacterSpacing(TailleLettre*2);

                ICollection<ITrimmedCurve> outline = texteAGraver.TextOutline;


                Vector vector = frame.DirZ.UnitVector;
                // Offset is one full depth against the radial direction, so depth 0.002 shifts the
                // letters 0.002 toward the axis.
                Vector offset = Vector.Create(-Profondeur * vector.X, -Profondeur * vector.Y, -Profondeur * vector.Z);

                bool isReversed = shape.IsReversed;
                if (isReversed == true)
                {
                    // For a reversed face the shift is flipped to point away from the axis.
                    offset = -offset;
                }

                // The profile uses the tangent plane, not the datum plane that may have been
                // rotated.
                Profile texteEnProfile = new Profile(plane, outline.ToList());

                Body extrudedText = Body.ExtrudeProfile(texteEnProfile, Profondeur);
                ICollection<Body> pieces = extrudedText.SeparatePieces();
                ICollection<Body> BodiesToCut = new Collection<Body>();

                // Each letter piece is shifted, kept as a "Texte" body and gathered for a single
                // subtract from the face's body.
                foreach (Body body in pieces)
                {
                    body.Transform(Matrix.CreateTranslation(offset));
                    DesignBody part = DesignBody.Create(designBody.Parent, "Texte", body);
                    BodiesToCut.Add(body);
                }

                designBody.Shape.Subtract(BodiesToCut);


                // The temporary datum plane is removed after each face.
                planTravail.Delete();
            }
        }

        private static ICollection<IDocObject> SelectedEdge
        {
            get
            {
                Window window = Window.ActiveWindow;
                return window != null ? window.ActiveContext.Selection : new IDesignEdge[0];
            }
        }

        /// <summary>
        /// SelectedFace returns every selected object, or an empty array when there is no window,
        /// so OnUpdate's count counts any selected object.
        /// </summary>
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
