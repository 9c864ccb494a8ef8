/*
 * Adds a licensed command that sorts the bodies behind the selected faces onto layers and tags
 * them with a "classification" custom property on their component's master part. OnUpdate enables
 * the command only when the licensing check passes and at least one face is selected. OnExecute
 * hands off to ClassifySelectedFaces, which first makes sure every target layer exists. It then
 * measures each body of a selected general face through its largest face and the nearest parallel
 * face, and passes those measures to the Identify* helpers in turn. The classification property
 * those helpers leave behind decides whether the loop stops early. The loop changes the window's
 * selection as it goes, so the code clears the selection and deletes empty layers at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cryptlex;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Unsupported;
using System.Threading;
using System.Linq;
using System.Reflection.Emit;
using static SpaceClaim.Api.V22.Examples.AddInHelperIdentify;
using System.Drawing.Imaging;

namespace SpaceClaim.Api.V22.Examples
{
    /// <summary>
    /// Command capsule whose enabled state depends on the license check and the face selection, and
    /// whose execution classifies bodies.
    /// </summary>
    class ClassifyManualCapsule : CommandCapsule
    {
        /// <summary>
        /// Identifier under which the command is registered; this class runs another command the
        /// same way through Command.Execute("Tube_v25r1.SuppressColor").
        /// </summary>
        public const string CommandName = "Tube_v25r1.ClassifyManual";

        // Constructor.  Gives the plugin a name and provides plugin descriptions.
        public ClassifyManualCapsule()
            : base(CommandName,
                   SpaceClaim.Api.V22.Examples.Properties.Resources.ClassifyManualText,
                   Resources.ClassifyManual,
                   SpaceClaim.Api.V22.Examples.Properties.Resources.ClassifyManualHint)
        {

        }

        /// <summary>
        /// The command starts disabled, and only OnUpdate can turn it on.
        /// </summary>
        protected override void OnInitialize(Command command)
        {
            command.IsEnabled = false;
        }

        /// <summary>
        /// Recomputes the enabled state each time the host asks, so the button follows both the
        /// license state and the current selection.
        /// </summary>
        protected override void OnUpdate(Command command)
        {
            // Resetting to disabled first means any path that does not explicitly enable the
            // command, including the exception path, leaves it disabled.
            command.IsEnabled = false;

            try
            {

                // Product data and id are set before every genuineness query, because the queries
                // below need them to know which product to check.
                LexActivator.SetProductData("YOUR_LEXACTIVATOR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_LEXACTIVATOR_PRODUCT_ID",
                    LexActivator.PermissionFlags.LA_USER);

                // The licensing library must tell you that the license and subscription are both genuine!
                int isGenuine = LexActivator.IsLicenseGenuine();

                // IsLicenseGenuine and IsTrialGenuine return 0 on success in LexActivator, so the
                // test below accepts either a valid license or a valid trial.
                int isTrialGenuine = LexActivator.IsTrialGenuine();
                // Enables both for license and subscription are genuine
                if (isGenuine == 0 || isTrialGenuine == 0)
                {
                    var temp1 = "License is activated: " + isGenuine.ToString();
                    // SelectedFace keeps only IDesignFace items from the active selection, so
                    // selecting only bodies or edges keeps the command disabled.
                    if(SelectedFace.Count >= 1)
                    {

                        command.IsEnabled = true;

                    }

                }
                // Disables if either license and/or subscription are not genuine
                else
                {
                    var temp1 = "License is not activated: " + isGenuine.ToString();
                    command.IsEnabled = false;

                }
            }
            catch (LexActivatorException ex)
            {
                // Displays both an error code and a description of the error
                var temp1 = "Error code: " + ex.Code.ToString() + " Error message: " + ex.Message;
                // A licensing exception is shown to the user, and the command stays disabled
                // because of the reset above.
                MessageBox.Show(temp1);

            }

        }

        /// <summary>
        /// Runs the classification on the current selection; the window, context and button
        /// rectangle arguments are not used.
        /// </summary>
        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            // The code may be too complex to fit in either the Update or Execute method.  In these scenarios
            // it is useful to keep the Update and Execute methods simple and call your own methods that build
            // off of the helper methods built into the Update and Execute methods.  In this example ClassifySelectedFaces
            // is a private method

            ClassifySelectedFaces();

        }

        // The OnExecute method in this example calls the ClassifySelectedFaces method, so the two methods are related

        private static void ClassifySelectedFaces()
        {
            // Without an active window there is no document or selection to work on, so the method
            // does nothing.
            Window window = Window.ActiveWindow;
            if (window == null)
                return;
            Part mainPart = Window.ActiveWindow.Document.MainPart;

            Document doc = Window.ActiveWindow.Document;
            // Each layer is looked up by name first; a null result means the document lacks it,
            // and it is created further down.
            Layer layerProfil = doc.GetLayer("profil");
            Layer layerTubeCarre = doc.GetLayer("tube carre");
            Layer layerTubeRond = doc.GetLayer("tube rond");
            Layer layerTubeRectangle = doc.GetLayer("tube rectangle");
            Layer layerSheet = doc.GetLayer("sheet");
            Layer layerProfilDivers = doc.GetLayer("profil divers");
            Layer layerDivers = doc.GetLayer("divers");
            //From H
            Layer layerProfilHEA = doc.GetLayer("profil HEA");
            Layer layerProfilHEB = doc.GetLayer("profil HEB");
            //From U
            Layer layerProfilUPN = doc.GetLayer("profil UPN");
            Layer layerProfilUPE = doc.GetLayer("profil UPE");
            //From I
            Layer layerProfilIPN = doc.GetLayer("profil IPN");
            Layer layerProfilIPE = doc.GetLayer("profil IPE");
            Layer layerProfilCorniere = doc.GetLayer("profil corniere");
            Layer layerProfilT = doc.GetLayer("profil T");


            //Function Layer colors for bodies
            Color colorLayerTubeCarre = Settings.Default.CB_colorText;
            // Layer colors come from user settings, except for "sheet" and "divers", which use
            // fixed RGB values below.
            Color colorLayerTubeRond = Settings.Default.CB_colorTubeRondText;
            Color colorLayerTubeRectangle = Settings.Default.CB_colorTubeRectangleText;
            Color colorLayerProfil = Settings.Default.CB_colorProfilText;
            Color colorLayerProfilDivers = Settings.Default.CB_colorProfilDiversText;
            Color colorLayerProfilHEA = Settings.Default.CB_colorProfilHEAText;
            Color colorLayerProfilHEB = Settings.Default.CB_colorProfilHEBText;
            Color colorLayerProfilUPN = Settings.Default.CB_colorProfilUPNText;
            Color colorLayerProfilUPE = Settings.Default.CB_colorProfilUPEText;
            Color colorLayerProfilIPN = Settings.Default.CB_colorProfilIPNText;
            Color colorLayerProfilIPE = Settings.Default.CB_colorProfilIPEText;
            Color colorLayerProfilCorniere = Settings.Default.CB_colorProfilCorniereText;
            Color colorLayerProfilT = Settings.Default.CB_colorProfilTText;

            // After this run of null checks, every layer variable is non-null, so later
            // assignments to Master.Layer never receive null.
            if (layerProfil == null)
            {
                layerProfil = Layer.Create(doc, "profil", colorLayerProfil);
            }
            if (layerTubeCarre == null)
            {
                layerTubeCarre = Layer.Create(doc, "tube carre", colorLayerTubeCarre);
            }
            if (layerTubeRond == null)
            {
                layerTubeRond = Layer.Create(doc, "tube rond", colorLayerTubeRond);
            }
            if (layerTubeRectangle == null)
            {
                layerTubeRectangle = Layer.Create(doc, "tube rectangle", colorLayerTubeRectangle);
            }
            if (layerSheet == null)
            {
                Color color = Color.FromArgb(0xFF, 128, 128, 128);
                layerSheet = Layer.Create(doc, "sheet", color);
            }
            if (layerProfilDivers == null)
            {
                layerProfilDivers = Layer.Create(doc, "profil divers", colorLayerProfilDivers);
            }
            if (layerDivers == null)
            {
                Color color = Color.FromArgb(0xFF, 175, 143, 175);
                layerDivers = Layer.Create(doc, "divers", color);
            }
            //H
            if (layerProfilHEA == null)
            {
                // The name given to a new layer here is lower case, while the lookup above used
                // "profil HEA"; the same holds for HEB, UPN, UPE, IPN and IPE.
                layerProfilHEA = Layer.Create(doc, "profil hea", colorLayerProfilHEA);
            }
            if (layerProfilHEB == null)
            {
                layerProfilHEB = Layer.Create(doc, "profil heb", colorLayerProfilHEB);
            }
            //U
            if (layerProfilUPN == null)
            {
                layerProfilUPN = Layer.Create(doc, "profil upn", colorLayerProfilUPN);
            }
            if (layerProfilUPE == null)
            {
                layerProfilUPE = Layer.Create(doc, "profil upe", colorLayerProfilUPE);
            }
            //I
            if (layerProfilIPN == null)
            {
                layerProfilIPN = Layer.Create(doc, "profil ipn", colorLayerProfilIPN);
            }
            if (layerProfilIPE == null)
            {
                layerProfilIPE = Layer.Create(doc, "profil ipe", colorLayerProfilIPE);
            }
            //L
            if (layerProfilCorniere == null)
            {
                layerProfilCorniere = Layer.Create(doc, "profil corniere", colorLayerProfilCorniere);
            }
            if (layerProfilT == null)
            {
                layerProfilT = Layer.Create(doc, "profil T", colorLayerProfilT);
            }
            // The loop works from this selection, but the code reassigns the context selection
            // inside the loop body.
            var mesFaces = window.ActiveContext.Selection;
            foreach (var s in mesFaces)
            {
                // Only items whose runtime type name is exactly "DesignFaceGeneral" are
                // classified; every other selected object is skipped without any change.
                if (s.GetType().Name == "DesignFaceGeneral")
                {
                    // The owning body is made the sole selection, and the saved list is later used
                    // to reselect it as SingleSelection before the script commands.
                    List<IDocObject> etatSelectionSaved = new List<IDocObject>();
                    IDesignFace myFace = s as IDesignFace;
                    IDesignBody myBody = myFace.GetAncestor<IDesignBody>();
                    ICollection<IDesignFace> bodyFaces = myBody.Faces;
                    etatSelectionSaved.Add(myBody);
                    Window.ActiveWindow.ActiveContext.Selection = etatSelectionSaved;
                    // Finds the body's largest face by area; on equal areas the first one found is
                    // kept, because the comparison is strict.
                    double maxArea = 0;
                    IDesignFace maxAreaFace = null;
                    foreach (IDesignFace item in bodyFaces)
                    {
                        double item1 = item.Shape.Area;

                        if (item1 > maxArea)
                        {
                            maxArea = item1;
                            maxAreaFace = item;
                        }
                    }



                    // Measurement runs only when both the largest face and the clicked face are
                    // planar; otherwise control falls through to the profil divers fallback at the
                    // end of the item.
                    if ((maxAreaFace.Shape.Geometry as Plane) != null && (myFace.Shape.Geometry as Plane) != null)
                    {
                        BoxUV rect = myFace.Master.Shape.BoxUV;
                        Plane plane = myFace.Shape.GetGeometry<Plane>();
                        IDesignBody myModel = myFace.GetAncestor<IDesignBody>();
                        int nombreDeFaces = bodyFaces.Count;

                        IComponent compMyModel = myBody.GetAncestor<IComponent>();

                        Frame localFrame = plane.Frame;
                        // CreateMapping maps the plane's local frame to world space, so its
                        // inverse maps the body into that frame, giving a bounding box aligned
                        // with the clicked face.
                        Matrix matrixInverseFrame = Matrix.CreateMapping(localFrame);
                        Box oBBLocal = myModel.Shape.GetBoundingBox(matrixInverseFrame.Inverse, true);
                        // the identification measures the end cuts against DirY: along the bar
                        localFrame = Frame.Create(localFrame.Origin, localFrame.DirX, localFrame.DirZ);



                        List<double> listBoundingBoxModel = new List<double>();
                        // Sizes are multiplied by 1000 to turn the API's meters into millimeters
                        // before they are passed on as strings.
                        listBoundingBoxModel.Add(oBBLocal.Size.X * 1000);
                        listBoundingBoxModel.Add(oBBLocal.Size.Y * 1000);
                        listBoundingBoxModel.Add(oBBLocal.Size.Z * 1000);
                        // Only the first two entries are sorted and then reversed, so X and Y end
                        // up in descending order while Z keeps its place; for example, 50, 100,
                        // 2000 becomes 100, 50, 2000.
                        listBoundingBoxModel.Sort(0, 2, null);
                        listBoundingBoxModel.Reverse(0, 2);

                        // The three sizes travel to the Identify* helpers as strings built with
                        // the current culture's number format.
                        string dimXBodyInMM = listBoundingBoxModel[0].ToString();
                        string dimYBodyInMM = listBoundingBoxModel[1].ToString();
                        string dimZBodyInMM = listBoundingBoxModel[2].ToString();

                        string modelTubeCarreTubeRectangleLongueur = "";
                        string modelTubeCarreTubeRectangleHauteur = "";
                        string modelTubeCarreTubeRectangleEpaisseur = "";

                        // Defaults used if the geometry string test below fails; dir is the
                        // reference direction for finding parallel faces.
                        Direction dir = Direction.DirX;
                        Direction ydir = Direction.DirY;

                        // When the largest face's geometry prints as the Plane type name, its
                        // normal at parameter (0, 0) becomes the reference direction.
                        if (maxAreaFace.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Plane")
                        {
                            SurfaceEvaluation eval = maxAreaFace.Shape.Geometry.Evaluate(PointUV.Create(0, 0));

                            SpaceClaim.Api.V22.Geometry.Point point = eval.Point;
                            dir = eval.Normal.UnitVector.Direction;

                        }

                        // Starts at infinity so the first separated parallel face always becomes
                        // the current closest one.
                        double distance = double.PositiveInfinity;
                        List<double> listAllDistance = new List<double>();

                        List<IDocObject> otherFaces = new List<IDocObject>();

                        IDesignFace otherFace = null;
                        // Searches the planar faces parallel to the largest face for the nearest
                        // one that lies at a positive distance from it.
                        foreach (var face in bodyFaces)
                        {
                            string geom = face.Shape.Geometry.GetType().Name;

                            // Faces that are not planes cannot give a single normal to compare, so
                            // they are skipped.
                            if (geom != "Plane")
                                continue;
                            SurfaceEvaluation eval = face.Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                            if (!eval.Normal.UnitVector.Direction.IsParallel(dir))
                            {
                            }
                            else
                            {
                                // A separation of zero excludes the largest face itself and any
                                // face that touches it.
                                double sepTemp = face.Shape.GetClosestSeparation(maxAreaFace.Shape).Distance;
                                if (sepTemp > 0)
                                {
                                    if (sepTemp < distance)
                                    {
                                        // A distance is recorded only when it beats the current
                                        // minimum; for example, separations of 0.005 and then
                                        // 0.003 give the list 5, 3, while 0.003 and then 0.005
                                        // give only 3.
                                        distance = sepTemp;
                                        listAllDistance.Add(sepTemp * 1000);

                                        otherFace = face;
                                    }
                                }
                            }

                        }
                        // otherFace is the nearest separated parallel face, or null if none was
                        // found.
                        otherFaces.Add(otherFace);


                        // With no separated parallel face there is no thickness to measure, so the
                        // body goes to "divers" and the loop skips all identifiers and the
                        // fallback.
                        if (listAllDistance.Count == 0)
                        {
                            myModel.Master.Layer = layerDivers;
                            continue;
                        }
                        // After sorting, element 0 is the smallest separation in millimeters,
                        // which equals distance * 1000.
                        listAllDistance.Sort();

                        double minDistance = listAllDistance[0];
                        // Each script command below acts on the SingleSelection set just before
                        // it, so the assignments must stay in this order.
                        Window.ActiveWindow.ActiveContext.SingleSelection = etatSelectionSaved[0];
                        ScriptEnvironment scriptEnvironment = ScriptEnvironment.GetOrCreate(false);
                        // Selects the body's faces that share the maximal area; the resulting
                        // selection size is read next.
                        bool outcomeGeometrypartNew = scriptEnvironment.RunCommand("Selection.Create(Selection.Create(Window.ActiveWindow.ActiveContext.SingleSelection).ConvertToFaces().FilterMaxArea().Faces).SetActive()");

                        double countRectangle = (Window.ActiveWindow.ActiveContext.Selection).Count();

                        Window.ActiveWindow.ActiveContext.SingleSelection = maxAreaFace;
                        // Selects the tangent chain of the largest face; the number of faces in
                        // that chain is later passed on as the "Longueur" string.
                        scriptEnvironment.RunCommand("Selection.Create(Selection.Create(Window.ActiveWindow.ActiveContext.SingleSelection).ConvertToFaces().Head.Face.GetTangentChain()).SetActive()");
                        double countInconnues = ((Window.ActiveWindow.ActiveContext.Selection)).Count();

                        Window.ActiveWindow.ActiveContext.SingleSelection = otherFaces[0];
                        // The same tangent-chain count for the nearest parallel face supplies the
                        // value passed on as the "Epaisseur" string.
                        scriptEnvironment.RunCommand("Selection.Create(Selection.Create(Window.ActiveWindow.ActiveContext.SingleSelection).ConvertToFaces().Head.Face.GetTangentChain()).SetActive()");
                        double countConnues = ((Window.ActiveWindow.ActiveContext.Selection)).Count();
                        double countEpaisseur = 0;
                        // A face was found at this point, because a distance is recorded only
                        // together with otherFace.
                        if (otherFace != null)
                        {
                            countEpaisseur = countConnues;
                        }
                        if (otherFace == null)
                        {
                            countEpaisseur = 1;
                        }


                        // Stringified smallest separation in millimeters; it is the fourth
                        // argument of every Identify* call.
                        string minDistanceInMM = listAllDistance[0].ToString();


                        modelTubeCarreTubeRectangleLongueur = countInconnues.ToString();
                        modelTubeCarreTubeRectangleEpaisseur = countEpaisseur.ToString();

                        // Identifiers run in a fixed order: square tube, rectangular tube, HEA,
                        // HEB, UPE, UPN, IPN, IPE, square and rectangular angle, then T. Only some
                        // of them take the two tangent-count strings.
                        IdentifyTubeCarre(compMyModel, dimXBodyInMM, dimYBodyInMM, minDistanceInMM, dimZBodyInMM, myModel, layerTubeCarre, nombreDeFaces, localFrame, modelTubeCarreTubeRectangleLongueur, modelTubeCarreTubeRectangleEpaisseur);
                        // After each identifier, a "classification" of "tube" on the component's
                        // master part ends the work on this item. Any other value, or no property
                        // at all, lets the next identifier run.
                        if (((myModel.GetAncestor<IComponent>()).Content.Master.CustomProperties.ContainsKey("classification")))
                        {
                            string bodyName = myModel.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString();
                            if (bodyName == "tube")
                            {
                                continue;
                            }
                        }
                        IdentifyTubeRectangle(compMyModel, dimXBodyInMM, dimYBodyInMM, minDistanceInMM, dimZBodyInMM, myModel, layerTubeRectangle, nombreDeFaces, localFrame,modelTubeCarreTubeRectangleLongueur, modelTubeCarreTubeRectangleEpaisseur);
                        if (((myModel.GetAncestor<IComponent>()).Content.Master.CustomProperties.ContainsKey("classification")))
                        {
                            string bodyName = myModel.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString();
                            if (bodyName == "tube")
                            {
                                continue;
                            }
                        }
                        IdentifyHEA(compMyModel, dimXBodyInMM, dimYBodyInMM, minDistanceInMM, dimZBodyInMM, myModel, layerProfilHEA, nombreDeFaces, localFrame);
                        if (((myModel.GetAncestor<IComponent>()).Content.Master.CustomProperties.ContainsKey("classification")))
                        {
                            string bodyName = myModel.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString();
                            if (bodyName == "tube")
                            {
                                continue;
                            }
                        }
                        IdentifyHEB(compMyModel, dimXBodyInMM, dimYBodyInMM, minDistanceInMM, dimZBodyInMM, myModel, layerProfilHEB, modelTubeCarreTubeRectangleLongueur, modelTubeCarreTubeRectangleEpaisseur, nombreDeFaces, localFrame);
                        if (((myModel.GetAncestor<IComponent>()).Content.Master.CustomProperties.ContainsKey("classification")))
                        {
                            string bodyName = myModel.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString();
                            if (bodyName == "tube")
                            {
                                continue;
                            }
                        }
                        IdentifyUPE(compMyModel, dimXBodyInMM, dimYBodyInMM, minDistanceInMM, dimZBodyInMM, myModel, layerProfilUPE, modelTubeCarreTubeRectangleLongueur, modelTubeCarreTubeRectangleEpaisseur, nombreDeFaces, localFrame);
                        if (((myModel.GetAncestor<IComponent>()).Content.Master.CustomProperties.ContainsKey("classification")))
                        {
                            string bodyName = myModel.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString();
                            if (bodyName == "tube")
                            {
                                continue;
                            }
                        }
                        IdentifyUPN(compMyModel, dimXBodyInMM, dimYBodyInMM, minDistanceInMM, dimZBodyInMM, myModel, layerProfilUPN, modelTubeCarreTubeRectangleLongueur, modelTubeCarreTubeRectangleEpaisseur, nombreDeFaces, localFrame);
                        if (((myModel.GetAncestor<IComponent>()).Content.Master.CustomProperties.ContainsKey("classification")))
                        {
                            string bodyName = myModel.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString();
                            if (bodyName == "tube")
                            {
                                continue;
                            }
                        }
                        IdentifyIPN(compMyModel, dimXBodyInMM, dimYBodyInMM, minDistanceInMM, dimZBodyInMM, myModel, layerProfilIPN, nombreDeFaces, localFrame);
                        if (((myModel.GetAncestor<IComponent>()).Content.Master.CustomProperties.ContainsKey("classification")))
                        {
                            string bodyName = myModel.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString();
                            if (bodyName == "tube")
                            {
                                continue;
                            }
                        }
                        IdentifyIPE(compMyModel, dimXBodyInMM, dimYBodyInMM, minDistanceInMM, dimZBodyInMM, myModel, layerProfilIPE, nombreDeFaces, localFrame);
                        if (((myModel.GetAncestor<IComponent>()).Content.Master.CustomProperties.ContainsKey("classification")))
                        {
                            string bodyName = myModel.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString();
                            if (bodyName == "tube")
                            {
                                continue;
                            }
                        }
                        // Both angle identifiers receive the same corniere layer.
                        IdentifyCorniereCarre(compMyModel, dimXBodyInMM, dimYBodyInMM, minDistanceInMM, dimZBodyInMM, myModel, layerProfilCorniere, modelTubeCarreTubeRectangleLongueur, modelTubeCarreTubeRectangleEpaisseur, nombreDeFaces, localFrame);
                        if (((myModel.GetAncestor<IComponent>()).Content.Master.CustomProperties.ContainsKey("classification")))
                        {
                            string bodyName = myModel.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString();
                            if (bodyName == "tube")
                            {
                                continue;
                            }
                        }
                        IdentifyCorniereRectangle(compMyModel, dimXBodyInMM, dimYBodyInMM, minDistanceInMM, dimZBodyInMM, myModel, layerProfilCorniere, modelTubeCarreTubeRectangleLongueur, modelTubeCarreTubeRectangleEpaisseur, nombreDeFaces, localFrame);
                        if (((myModel.GetAncestor<IComponent>()).Content.Master.CustomProperties.ContainsKey("classification")))
                        {
                            string bodyName = myModel.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString();
                            if (bodyName == "tube")
                            {
                                continue;
                            }
                        }
                        IdentifyT(compMyModel, dimXBodyInMM, dimYBodyInMM, minDistanceInMM, dimZBodyInMM, myModel, layerProfilT, nombreDeFaces, localFrame);
                        if (((myModel.GetAncestor<IComponent>()).Content.Master.CustomProperties.ContainsKey("classification")))
                        {
                            string bodyName = myModel.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString();
                            if (bodyName == "tube")
                            {
                                continue;
                            }
                        }
                    }
                    // Runs for items whose measurement or identifiers did not end in a "tube"
                    // classification, passing "-" as the profile name together with the profil
                    // divers layer.
                    string profilNameTempDisplayC = "-";
                    AddInHelperIdentify.AddPropertyProfilDivers(myBody, profilNameTempDisplayC, layerProfilDivers);

                }

            }

            // A script command deletes empty layers, which removes any layer created above that
            // received no body.
            ScriptEnvironment scriptEnvironment1 = ScriptEnvironment.GetOrCreate(false);
            bool outcomeGeometrypartNew1 = scriptEnvironment1.RunCommand("result = Layers.DeleteEmpties()");
            // Clears the selection that the loop left pointing at the last processed face.
            Window.ActiveWindow.ActiveContext.Selection = null;

            // When the keep-color setting is off, the SuppressColor command is run after
            // classification.
            if(Settings.Default.checkBoxKeepColorbody.Equals(false))
            {
                Command.Execute("Tube_v25r1.SuppressColor");
            }
        }

        /// <summary>
        /// Puts the body on the given layer and writes "classification" = "profil divers" and
        /// "ProfilName" on its component's master part, updating each property when it exists and
        /// creating it otherwise.
        /// </summary>
        public void AddPropertyProfilDivers(IDesignBody mybody, string profilNameDivers, Layer layerProfilDivers)
        {
            mybody.Master.Layer = layerProfilDivers;

            if (((mybody.GetAncestor<IComponent>()).Content.Master.CustomProperties.ContainsKey("classification")))
            {
                (mybody.GetAncestor<IComponent>()).Content.Master.CustomProperties["classification"].Value = "profil divers";


            }
            else
            {
                CustomPartProperty.Create((mybody.GetAncestor<IComponent>()).Content.Master, "classification", "profil divers");

            }
            if (((mybody.GetAncestor<IComponent>()).Content.Master.CustomProperties.ContainsKey("ProfilName")))
            {

                (mybody.GetAncestor<IComponent>()).Content.Master.CustomProperties["ProfilName"].Value = profilNameDivers;
            }
            else
            {
                CustomPartProperty.Create((mybody.GetAncestor<IComponent>()).Content.Master, "ProfilName", profilNameDivers);

            }
        }

        /// <summary>
        /// These methods are useful helper methods to use the active selection in other methods.
        /// By making it a private static method all methods of the CommandCapsule have access to
        /// the active edge, face, or body selection.
        /// </summary>

        private static System.Collections.Generic.ICollection<IDesignEdge> SelectedEdge
        {
            // Returns the selected edges, or an empty array when no window is open, so callers can
            // count the result without a null check.
            get
            {
                Window window = Window.ActiveWindow; // returns the active window
                if (window != null)
                    return window.ActiveContext.GetSelection<IDesignEdge>();
                return new IDesignEdge[0];
            }
        }

        /// <summary>
        /// OnUpdate uses this to require at least one selected face; with no window it returns an
        /// empty array, which keeps the command disabled.
        /// </summary>
        private static System.Collections.Generic.ICollection<IDesignFace> SelectedFace
        {
            get
            {
                Window window = Window.ActiveWindow; // returns the active window
                if (window != null)
                    return window.ActiveContext.GetSelection<IDesignFace>();
                return new IDesignFace[0];
            }
        }
        /// <summary>
        /// Returns the whole active selection without filtering by type; the empty IDesignBody
        /// array is returned only when there is no window.
        /// </summary>
        private static System.Collections.Generic.ICollection<IDocObject> SelectedBody
        {
            get
            {
                Window window = Window.ActiveWindow; // returns the active window
                if (window != null)
                    return window.ActiveContext.Selection;
                return new IDesignBody[0];
            }
        }

    }
}
