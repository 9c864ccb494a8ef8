/*
 * Classifies bodies from selected edges and sorts them onto named layers. For each selected design
 * edge, it takes the body of the largest adjacent face and selects it. If that face is planar, the
 * code measures the body in that face's frame and finds the nearest parallel planar face. It
 * counts tangent face chains through the scripting environment, then passes these values to a
 * chain of AddInHelperIdentify routines, stopping at the first that marks the master's
 * classification as "tube". Bodies left unclassified get the profil divers property. Missing
 * layers are created first, and empty layers are deleted at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;

using Cryptlex;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Unsupported;
using File = System.IO.File;

namespace SpaceClaim.Api.V22.Examples
{
    class ClassifyManualEdgeCapsule : SpaceClaim.Api.V22.Extensibility.CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.ClassifyManualEdge";

        public ClassifyManualEdgeCapsule() : base

        (
            CommandName,

            Examples.Properties.Resources.ClassifyManualEdgeText,
            Examples.Properties.Resources.ClassifyManualEdge,
            Examples.Properties.Resources.ClassifyManualHint

        )
        { }

        protected override void OnInitialize(Command command)
        {
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            // Disabled by default, so a failed check or an exception leaves the command off until
            // a later update succeeds.
            command.IsEnabled = false;

            try
            {
                //License
                Cryptlex.LexActivator.SetProductData("YOUR_LEXACTIVATOR_PRODUCT_DATA");
                Cryptlex.LexActivator.SetProductId("YOUR_LEXACTIVATOR_PRODUCT_ID", Cryptlex.LexActivator.PermissionFlags.LA_USER);

                int isGenuine = Cryptlex.LexActivator.IsLicenseGenuine();
                int isTrialGenuine = Cryptlex.LexActivator.IsTrialGenuine();

                // Zero from either call is accepted, so a genuine license or a genuine trial
                // enables the command, provided at least one design edge is selected.
                if (isGenuine == 0 || isTrialGenuine == 0)
                {
                    string isAc = "License is activated: " + isGenuine.ToString();
                    command.IsEnabled = SelectedEdge.Count >= 1;
                }
                else
                {
                    string isNotAc = "License is not activated: " + isGenuine.ToString();
                    command.IsEnabled =false;
                }

            }
            catch (LexActivatorException ex)
            {
                // The LexActivator error code and message are shown to the user. The command stays
                // disabled because IsEnabled was already set to false above.
                String cardMessage = "Error code: " + ex.Code + " Error message: " + ex.Message;

                MessageBox.Show(cardMessage);
            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            ClassifySelectedEdges();
        }

        /// <summary>
        /// Works on Window.ActiveWindow and its active selection. Along the way it replaces that
        /// selection several times and clears it at the end, so the user's selection is not kept.
        /// </summary>
        private static void ClassifySelectedEdges()
        {
            Window window = Window.ActiveWindow;
            if (window == null) return;

            Part partActive = Window.ActiveWindow.Document.MainPart;
            Document doc = Window.ActiveWindow.Document;

            // Looks up each target layer by name so existing layers, and their colours, are
            // reused; only the missing ones are created below.
            Layer layerProfil = doc.GetLayer("profil");
            Layer layerCarre = doc.GetLayer("tube carre");
            Layer layerRond = doc.GetLayer("tube rond");
            Layer layerRect = doc.GetLayer("tube rectangle");
            Layer layerSheet = doc.GetLayer("sheet");
            Layer layerDivers = doc.GetLayer("divers");
            Layer layerProfilDivers = doc.GetLayer("profil divers");

            Layer layerHEA = doc.GetLayer("profil HEA");
            Layer layerHEB = doc.GetLayer("profil HEB");
            Layer layerUPN = doc.GetLayer("profil UPN");
            Layer layerUPE = doc.GetLayer("profil UPE");
            Layer layerIPN = doc.GetLayer("profil IPN");
            Layer layerIPE = doc.GetLayer("profil IPE");
            Layer layerCorniere = doc.GetLayer("profil corniere");

            //COLOR LAYER
            System.Drawing.Color colorTubeCarre = Examples.Properties.Settings.Default.CB_colorText; //tube carré
            System.Drawing.Color colorTubeRond = Examples.Properties.Settings.Default.CB_colorTubeRondText; //tube rond
            System.Drawing.Color colorTubeRectangle = Examples.Properties.Settings.Default.CB_colorTubeRectangleText; //tube rectangle
            System.Drawing.Color colorProfil = Examples.Properties.Settings.Default.CB_colorProfilText; //profil
            System.Drawing.Color colorProfilDivers = Examples.Properties.Settings.Default.CB_colorProfilDiversText; //profil divers
            System.Drawing.Color colorProfilHEA = Examples.Properties.Settings.Default.CB_colorProfilHEAText; //profil HEA
            System.Drawing.Color colorProfilHEB = Examples.Properties.Settings.Default.CB_colorProfilHEBText; //profil HEB
            System.Drawing.Color colorProfilUPN = Examples.Properties.Settings.Default.CB_colorProfilUPNText; //profil UPN
            System.Drawing.Color colorProfilUPE = Examples.Properties.Settings.Default.CB_colorProfilUPEText; //profil UPE
            System.Drawing.Color colorProfilIPN = Examples.Properties.Settings.Default.CB_colorProfilIPNText; //profil IPN
            System.Drawing.Color colorProfilIPE = Examples.Properties.Settings.Default.CB_colorProfilIPEText; //profil IPE
            System.Drawing.Color colorProfilCorniere = Examples.Properties.Settings.Default.CB_colorProfilCorniereText; //profil corniere




            //attribution des couleurs aux layers si elles n'existent pas

            //GAB
            if (layerProfil == null)
            {
                layerProfil = Layer.Create(doc, "profil", colorProfil);
            }
            //CARRE
            if (layerCarre == null)
            {
                layerCarre = Layer.Create(doc, "tube carre", colorTubeCarre);
            }
            //ROND
            if (layerRond == null)
            {
                layerRond = Layer.Create(doc, "tube rond", colorTubeRond);
            }
            //RECTANGLE
            if (layerRect == null)
            {
                layerRect = Layer.Create(doc, "tube rectangle", colorTubeRectangle);
            }

            //ALERT
            if(layerSheet == null)
            {
                // The sheet and divers layers use fixed ARGB colours rather than settings, here
                // opaque mid grey (128, 128, 128).
                System.Drawing.Color gray = System.Drawing.Color.FromArgb(255, 128, 128, 128);
                layerSheet = Layer.Create(doc, "sheet", gray);
            }

            //drawoverlap
            if (layerDivers == null)
            {
                System.Drawing.Color divers = System.Drawing.Color.FromArgb(255, 175, 143, 175);
                layerDivers = Layer.Create(doc, "divers", divers);
            }
            if (layerProfilDivers == null)
                layerProfilDivers = Layer.Create(doc, "profil divers", Settings.Default.CB_colorProfilDiversText);

            //profil HEA
            if (layerHEA == null)
                layerHEA = Layer.Create(doc, "profil hea", colorProfilHEA);

            //profil HEB
            if (layerHEB == null)
                layerHEB = Layer.Create(doc, "profil heb", colorProfilHEB);

            //profil UPN
            if (layerUPN == null)
                layerUPN = Layer.Create(doc, "profil upn", colorProfilUPN);

            //profil UPE
            if (layerUPE == null)
                layerUPE = Layer.Create(doc, "profil upe", colorProfilUPE);

            //profil IPN
            if (layerIPN == null)
                layerIPN = Layer.Create(doc, "profil ipn", colorProfilIPN);

            //profil IPE
            if (layerIPE == null)
                layerIPE = Layer.Create(doc, "profil ipe", colorProfilIPE);

            //profil
            if (layerCorniere == null)
                layerCorniere = Layer.Create(doc, "profil corniere", colorProfilCorniere);

            //recuperation de la liste des selections
            ICollection<IDocObject> selection = window.ActiveContext.Selection;


            // Only objects whose runtime type name is DesignEdgeGeneral are processed; every other
            // selected object is skipped without any change.
            foreach (IDocObject selectedObject in selection)
            {

                //recuperation name sans .name dans la liste des selections
                if (selectedObject.GetType().Name == "DesignEdgeGeneral")
                {
                    //recuperation de l'élement parent
                    {
                        //creation d'une liste vides d'IdocObject
                        List<IDocObject> selectedBodies = new List<IDocObject>();

                        //cast id docobject en edge
                        IDesignEdge edgeSelec = selectedObject as IDesignEdge;

                        // The face with the largest area next to the edge is taken as the one that
                        // identifies the member. If no face has positive area, faceMax stays null.
                        ICollection<IDesignFace> listFace = edgeSelec.Faces;

                        //recherche de la face la plus grande pour identifier le tube
                        IDesignFace faceMax = null;
                        double areaMax = 0;

                        foreach (IDesignFace f in listFace)
                        {
                            double areaComp = f.Shape.Area;
                            if (areaComp > areaMax)
                            {
                                areaMax = areaComp;
                                faceMax = f;
                            }
                        }

                        IDesignBody designB = faceMax.GetAncestor<IDesignBody>();

                        ICollection<IDesignFace> listFaceBody = designB.Faces;
                        selectedBodies.Add(designB);
                        // The selection is replaced by the owning body. Later steps and the script
                        // commands read the active context rather than the original edge.
                        window.ActiveContext.Selection = selectedBodies;

                        //Affectation des valeur à add nom
                        if (faceMax.Shape.Geometry as Plane != null)
                        {
                            SpaceClaim.Api.V22.Geometry.Plane planeLocal = faceMax.Shape.GetGeometry<SpaceClaim.Api.V22.Geometry.Plane>();

                            int intNbFaceInBody = listFaceBody.Count;

                            //récupération du master du body
                            IComponent compSelected = designB.GetAncestor<IComponent>();

                            //get the frame of the plane
                            Frame frame = planeLocal.Frame;

                            //get the box shape in the plane (define by the previous frame)
                            Matrix m = Matrix.CreateMapping(frame);
                            // Building the mapping from the plane's frame and bounding the body
                            // with its inverse gives box sizes along that face's local axes
                            // instead of world axes.
                            Box box = designB.Shape.GetBoundingBox(m.Inverse, true);

                            //list des order size
                            List<double> listOrderSizeBox = new List<double>();
                            // Each size is rounded to 6 decimals and multiplied by 1000, the same
                            // way as the edge length, so the Remove below can match exactly.
                            listOrderSizeBox.Add(Math.Round(box.Size.X, 6) * 1000);
                            listOrderSizeBox.Add(Math.Round(box.Size.Y, 6) * 1000);
                            listOrderSizeBox.Add(Math.Round(box.Size.Z, 6) * 1000);

                            double edgelength = Math.Round(edgeSelec.Shape.Length, 6) * 1000;
                            // Removes one box size equal to the edge length, leaving the two
                            // cross-section sizes. Example: sizes 40, 20, 1200 with edge 1200
                            // become [40, 20], so Dim1 = 40 and Dim2 = 20. If no size matches, all
                            // three stay and Dim1 is the largest of the three.
                            listOrderSizeBox.Remove(edgelength);
                            listOrderSizeBox.Sort();
                            listOrderSizeBox.Reverse();

                            String Dim1 = listOrderSizeBox[0].ToString();
                            String Dim2 = listOrderSizeBox[1].ToString();
                            String longueur = edgelength.ToString();
                            string intNbFaceTang="";
                            string intNbFaceTangInDesign = "";
                            string intNbFaceTangRoundDesign = "";
                            Direction directionFaceSelect = Direction.DirX;
                            Direction directionFaceReferenceInSelect = Direction.DirY;

                            // The string test repeats the planar check above. It takes the normal
                            // at parameter (0, 0) as the reference direction for finding opposite
                            // faces.
                            if (faceMax.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Plane")
                            {
                                //récuperation point de start + normal
                                SurfaceEvaluation evResult = faceMax.Shape.Geometry.Evaluate(PointUV.Create(0, 0));                              
                                SpaceClaim.Api.V22.Geometry.Point startPoint = evResult.Point;
                                directionFaceSelect = evResult.Normal.UnitVector.Direction;
                            }

                            //identification tube rond
                            double distRef = double.PositiveInfinity;
                            List<double> distFaces = new List<double>();
                            List<IDocObject> listFaceInDesignCorrect = new List<IDocObject>();
                            IDesignFace listFaceInDesign1Correct = null;

                            // Scans the body's planar faces that are parallel to the reference
                            // normal and separated from faceMax by a positive distance. Coincident
                            // faces, with distance 0, are ignored.
                            foreach (IDesignFace face in listFaceBody)
                            {
                                if (face.Shape.Geometry.GetType().Name != "Plane")
                                {
                                    continue;
                                }

                                SurfaceEvaluation evResult = face.Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                                if (evResult.Normal.UnitVector.Direction.IsParallel(directionFaceSelect))
                                {

                                    double distComp = face.Shape.GetClosestSeparation(faceMax.Shape).Distance;
                                    if (distComp > 0)
                                    {
                                        // A distance is recorded only when it beats the current
                                        // minimum. With faces at 0.002, 0.005 and 0.001 m in that
                                        // order, distFaces receives 2 and 1 (in thousandths), and
                                        // the face at 0.001 m becomes listFaceInDesign1Correct.
                                        if (distComp < distRef)
                                        {
                                            distRef = distComp;
                                            distFaces.Add(distComp * 1000);
                                            listFaceInDesign1Correct = face;
                                        }
                                    }
                                }
                            }

                            listFaceInDesignCorrect.Add(listFaceInDesign1Correct);

                            //recuperation point parmi les points parallel au plan uv juste en bas pour calcul longueur tube rond
                            if (distFaces.Count == 0)
                            {
                                designB.Master.Layer = layerDivers;
                                continue;
                            }

                            // After sorting, the first entry is the smallest distance recorded,
                            // which is the separation to the nearest parallel face.
                            distFaces.Sort();
                            double distFace = distFaces[0];

                            Window.ActiveWindow.ActiveContext.SingleSelection = selectedBodies[0];
                            // The scripting environment is reused to run selection scripts; each
                            // count is read from the active selection right after its script runs.
                            SpaceClaim.Api.V22.Unsupported.ScriptEnvironment env = SpaceClaim.Api.V22.Unsupported.ScriptEnvironment.GetOrCreate(false);

                            env.RunCommand("Selection.Create(Selection.Create(Window.ActiveWindow.ActiveContext.SingleSelection).ConvertToFaces().FilterMaxArea().Faces).SetActive()");
                            double NbFaceTangentInt = Window.ActiveWindow.ActiveContext.Selection.Count();
                            Window.ActiveWindow.ActiveContext.SingleSelection = faceMax;
                            // Selecting faceMax and expanding its tangent chain counts the faces
                            // that continue smoothly from it; this becomes intNbFaceTangInDesign.
                            env.RunCommand("Selection.Create(Selection.Create(Window.ActiveWindow.ActiveContext.SingleSelection).ConvertToFaces().Head.Face.GetTangentChain()).SetActive()");
                            double NbFaceTangentInDesignInt = Window.ActiveWindow.ActiveContext.Selection.Count();
                            Window.ActiveWindow.ActiveContext.SingleSelection = listFaceInDesignCorrect[0];
                            // The same tangent-chain count is taken from the nearest parallel face
                            // and is passed on as intNbFaceTangRoundDesign.
                            env.RunCommand("Selection.Create(Selection.Create(Window.ActiveWindow.ActiveContext.SingleSelection).ConvertToFaces().Head.Face.GetTangentChain()).SetActive()");
                            double NbFaceTangentRoundDesignInt = Window.ActiveWindow.ActiveContext.Selection.Count();

                            double NbFaceTangentDesignCorrect =0;
                            if (listFaceInDesign1Correct != null)
                            {
                                NbFaceTangentDesignCorrect = NbFaceTangentRoundDesignInt;
                            }

                            if (listFaceInDesign1Correct == null)
                            {
                                NbFaceTangentDesignCorrect = 1;
                            }
                            string distFaceOk = distFaces[0].ToString();
                            intNbFaceTangInDesign = NbFaceTangentInDesignInt.ToString();
                            intNbFaceTangRoundDesign = NbFaceTangentDesignCorrect.ToString();
                            // The square tube check runs first. Each later identifier runs only if
                            // the master's classification is still not "tube", so the call order
                            // sets the priority between shapes.
                            AddInHelperIdentify.IdentifyTubeCarre(compSelected, Dim1, Dim2, distFaceOk, longueur, designB, layerCarre, intNbFaceInBody, frame, intNbFaceTangInDesign, intNbFaceTangRoundDesign);

                            // A "tube" classification ends work on this edge and moves to the next
                            // selected object, skipping both the remaining identifiers and the
                            // profil divers labelling.
                            if (compSelected.Content.Master.CustomProperties.ContainsKey("classification"))
                            {
                                if (compSelected.Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                                {
                                    continue;
                                }
                            }
                            AddInHelperIdentify.IdentifyTubeRectangle(compSelected, Dim1, Dim2, distFaceOk, longueur, designB, layerRect, intNbFaceInBody, frame, intNbFaceTangInDesign, intNbFaceTangRoundDesign);

                            if (compSelected.Content.Master.CustomProperties.ContainsKey("classification"))
                            {
                                if (compSelected.Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                                {
                                    continue;
                                }
                            }
                            // HEA, IPN and IPE receive fewer arguments than the others: they get
                            // no tangent-chain counts.
                            AddInHelperIdentify.IdentifyHEA(compSelected, Dim1, Dim2, distFaceOk, longueur, designB, layerHEA, intNbFaceInBody, frame);

                            if (compSelected.Content.Master.CustomProperties.ContainsKey("classification"))
                            {
                                if (compSelected.Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                                {
                                    continue;
                                }
                            }
                            AddInHelperIdentify.IdentifyHEB(compSelected, Dim1, Dim2, distFaceOk, longueur, designB, layerHEB, intNbFaceTangInDesign, intNbFaceTangRoundDesign, intNbFaceInBody, frame);

                            if (compSelected.Content.Master.CustomProperties.ContainsKey("classification"))
                            {
                                if (compSelected.Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                                {
                                    continue;
                                }
                            }
                            AddInHelperIdentify.IdentifyUPE(compSelected, Dim1, Dim2, distFaceOk, longueur, designB, layerUPE, intNbFaceTangInDesign, intNbFaceTangRoundDesign, intNbFaceInBody, frame);
                            if (compSelected.Content.Master.CustomProperties.ContainsKey("classification"))
                            {
                                if (compSelected.Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                                {
                                    continue;
                                }
                            }
                            AddInHelperIdentify.IdentifyUPN(compSelected, Dim1, Dim2, distFaceOk, longueur, designB, layerUPN, intNbFaceTangInDesign, intNbFaceTangRoundDesign, intNbFaceInBody, frame);
                            if (compSelected.Content.Master.CustomProperties.ContainsKey("classification"))
                            {
                                if (compSelected.Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                                {
                                    continue;
                                }
                            }
                            AddInHelperIdentify.IdentifyIPN(compSelected, Dim1, Dim2, distFaceOk, longueur, designB, layerIPN, intNbFaceInBody, frame);
                            if (compSelected.Content.Master.CustomProperties.ContainsKey("classification"))
                            {
                                if (compSelected.Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                                {
                                    continue;
                                }
                            }
                            AddInHelperIdentify.IdentifyIPE(compSelected, Dim1, Dim2, distFaceOk, longueur, designB, layerIPE, intNbFaceInBody, frame);
                            if (compSelected.Content.Master.CustomProperties.ContainsKey("classification"))
                            {
                                if (compSelected.Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                                {
                                    continue;
                                }
                            }
                            AddInHelperIdentify.IdentifyCorniereCarre(compSelected, Dim1, Dim2, distFaceOk, longueur, designB, layerCorniere, intNbFaceTangInDesign, intNbFaceTangRoundDesign, intNbFaceInBody, frame);
                            if (compSelected.Content.Master.CustomProperties.ContainsKey("classification"))
                            {
                                if (compSelected.Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                                {
                                    continue;
                                }
                            }
                            // Both corniere variants write to the same corniere layer.
                            AddInHelperIdentify.IdentifyCorniereRectangle(compSelected,Dim1, Dim2, distFaceOk, longueur, designB, layerCorniere, intNbFaceTangInDesign, intNbFaceTangRoundDesign, intNbFaceInBody, frame);
                            if (compSelected.Content.Master.CustomProperties.ContainsKey("classification"))
                            {
                                if (compSelected.Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                                {
                                    continue;
                                }
                            }

                            if (compSelected.Content.Master.CustomProperties.ContainsKey("classification"))
                            {
                                if (compSelected.Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                                {
                                    continue;
                                }
                            }
                        }

                        // Reached for bodies whose largest face is not planar, and for planar
                        // bodies that no identifier classified as "tube". They get "-" as the
                        // profil divers value on the profil divers layer.
                        string labelValueProfilDivers = "-";
                        AddInHelperIdentify.AddPropertyProfilDivers(designB, labelValueProfilDivers, layerProfilDivers);

                    }
                }
            }
            // finish
            SpaceClaim.Api.V22.Unsupported.ScriptEnvironment env3 = SpaceClaim.Api.V22.Unsupported.ScriptEnvironment.GetOrCreate(false);
            // Deleting empty layers after the loop removes any of the layers created above that
            // ended up holding nothing.
            var resultLayer = env3.RunCommand("result = Layers.DeleteEmpties()");
            // Clearing the selection drops the bodies that were selected during classification.
            Window.ActiveWindow.ActiveContext.Selection = null;

            //Keep Color
            if (Examples.Properties.Settings.Default.checkBoxKeepColorbody.Equals(false))
                SpaceClaim.Api.V22.Command.Execute("Tube_v25r1.SuppressColor");

        }

        /// <summary>
        /// Backs OnUpdate's enable rule: the selected design edges of the active window, or an
        /// empty array when no window is open, so Count is 0 rather than failing.
        /// </summary>
        private static ICollection<IDesignEdge> SelectedEdge
        {
            get
            {
                Window window = Window.ActiveWindow;
                if (window != null)
                    return window.ActiveContext.GetSelection<IDesignEdge>();
                return new IDesignEdge[0];
            }
        }
    }

}
