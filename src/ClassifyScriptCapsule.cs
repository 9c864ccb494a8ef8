/*
 * Sorts the design bodies of the active document onto layers for round, square and rectangular
 * tubes, several steel profile families, sheet metal or a catch-all "divers" layer, and records
 * the result as part properties. The command is enabled only when LexActivator reports a genuine
 * license or trial, and executing it calls ClassifyTube. ClassifyTube makes sure every layer
 * exists, moves bodies lying directly in the main part into parts of their own, then measures each
 * body's faces, edges and an aligned bounding box. It hands those numbers to the
 * AddInHelperIdentify routines in a fixed order, stopping at the first that sets the part's
 * "classification" to "tube". Afterwards empty layers are deleted through the script environment
 * and, depending on a setting, the SuppressColor command runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;

using Cryptlex;

using ScriptEnvironment = SpaceClaim.Api.V22.Unsupported.ScriptEnvironment;

namespace SpaceClaim.Api.V22.Examples
{
    /// <summary>
    /// Ribbon command whose text, image and hint come from the add-in resources; its availability
    /// is decided in OnUpdate and its work is done by the static ClassifyTube.
    /// </summary>
    class ClassifyScriptCapsule : CommandCapsule
    {
        /// <summary>
        /// Command identifier; ClassifyTube later runs a sibling command with the same
        /// "Tube_v25r1." prefix.
        /// </summary>
        public const string CommandName = "Tube_v25r1.ClassifyScript";

        public ClassifyScriptCapsule() : base(CommandName, Resources.ClassifyText, Resources.ClassifyTube, Resources.ClassifyHint) { }

        /// <summary>
        /// Called by the host to refresh the command state; it disables first so that any
        /// LexActivatorException, which is swallowed below, leaves the command unavailable.
        /// </summary>
        protected override void OnUpdate(Command command)
        {
            command.IsEnabled = false;
            try
            {
                // Product data and id are set before the genuineness queries, which read the
                // license for that product.
                LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);
                int licenseIsGenuine = LexActivator.IsLicenseGenuine();
                int trialIsGenuine = LexActivator.IsTrialGenuine();
                // Either a genuine license or a genuine trial is enough; the non-short-circuit `|`
                // evaluates both comparisons, though both status codes are already fetched above.
                if (licenseIsGenuine == LexActivatorStatusCodes.LA_OK | trialIsGenuine == LexActivatorStatusCodes.LA_OK)
                {
                    command.IsEnabled = true;
                }
            }
            catch (LexActivatorException)
            {
            }
        }

        /// <summary>
        /// Ignores the execution context and button rectangle; all work happens in ClassifyTube on
        /// the active window.
        /// </summary>
        protected override void OnExecute(Command command, ExecutionContext context, System.Drawing.Rectangle buttonRect)
        {
            ClassifyTube();
        }

        /// <summary>
        /// Runs the whole classification on the active window's document; being internal static, it
        /// can be called from elsewhere in the add-in without going through the command.
        /// </summary>
        internal static void ClassifyTube()
        {
            // find Window, document, Part and Design
            Window window = Window.ActiveWindow;
            var mainPart = Window.ActiveWindow.Document.MainPart;
            var modifDocument = Window.ActiveWindow.Document;
            var ActiveDesign = Window.ActiveWindow.ActiveContext.ActivePart.Master;

            // create doc attributes "Identify".
            if (mainPart.CustomProperties.ContainsKey("Identify") == false)
            {
                // Marks the main part once with "Identify" = "Yes"; an existing value is left
                // untouched.
                CustomPartProperty.Create(mainPart, "Identify", "Yes");
            }

            // find layer or create them
            var layerProfil = modifDocument.GetLayer("profil");
            // The null checks below treat a null result from GetLayer as a missing layer and
            // create it.
            Layer layerTubeCarre = modifDocument.GetLayer("tube carre");
            Layer layerTudeRond = modifDocument.GetLayer("tube rond");
            Layer layerTubeRectangle = modifDocument.GetLayer("tube rectangle");
            Layer layerSheet = modifDocument.GetLayer("sheet");
            Layer layerdivers = modifDocument.GetLayer("divers");
            Layer layerProfilHea = modifDocument.GetLayer("HEA");
            Layer layerProfilHeb = modifDocument.GetLayer("HEB");
            Layer layerProfilUpn = modifDocument.GetLayer("UPN");
            Layer layerProfilUpe = modifDocument.GetLayer("UPE");
            Layer layerProfilIpn = modifDocument.GetLayer("IPN");
            Layer layerProfilIpe = modifDocument.GetLayer("IPE");
            // The angle layer's name comes from the settings rather than a literal, so the lookup
            // here and the creation below must use the same setting.
            Layer layerProfilCorniere = modifDocument.GetLayer(Settings.Default.profilname_L);
            Layer layerProfilT = modifDocument.GetLayer("T");

            // These colours from the user settings are used only when a layer is created; layers
            // that already exist keep their current colour.
            System.Drawing.Color colorText = Settings.Default.CB_colorText;
            System.Drawing.Color colorSheetText = Settings.Default.CB_color_sheetText;
            System.Drawing.Color colorTubleRondText = Settings.Default.CB_colorTubeRondText;
            System.Drawing.Color colorTubeRectangleText = Settings.Default.CB_colorTubeRectangleText;
            System.Drawing.Color colorProfilText = Settings.Default.CB_colorProfilText;
            System.Drawing.Color colorProfilHEAText = Settings.Default.CB_colorProfilHEAText;
            System.Drawing.Color colorProfilHEBText = Settings.Default.CB_colorProfilHEBText;
            System.Drawing.Color colorProfilUPNText = Settings.Default.CB_colorProfilUPNText;
            System.Drawing.Color colorProfilUPEText = Settings.Default.CB_colorProfilUPEText;
            System.Drawing.Color colorProfilIPNText = Settings.Default.CB_colorProfilIPNText;
            System.Drawing.Color colorProfilIPEText = Settings.Default.CB_colorProfilIPEText;
            System.Drawing.Color colorProfilLText = Settings.Default.CB_colorProfilLText;
            System.Drawing.Color colorProfilLrectText = Settings.Default.CB_colorProfilLrectText;
            System.Drawing.Color colorProfilTText = Settings.Default.CB_colorProfilTText;

            if (layerProfil == null)
            {
                layerProfil = Layer.Create(modifDocument, "profil", colorProfilText);
            }
            if (layerTubeCarre == null)
            {
                layerTubeCarre = Layer.Create(modifDocument, "tube carre", colorText);
            }
            if (layerTudeRond == null)
            {
                layerTudeRond = Layer.Create(modifDocument, "tube rond", colorTubleRondText);
            }
            if (layerTubeRectangle == null)
            {
                layerTubeRectangle = Layer.Create(modifDocument, "tube rectangle", colorTubeRectangleText);
            }
            if (layerSheet == null)
            {
                layerSheet = Layer.Create(modifDocument, "sheet", colorSheetText);
            }
            if (layerProfilHea == null)
            {
                layerProfilHea = Layer.Create(modifDocument, "HEA", colorProfilHEAText);
            }
            if (layerProfilHeb == null)
            {
                layerProfilHeb = Layer.Create(modifDocument, "HEB", colorProfilHEBText);
            }
            if (layerProfilUpn == null)
            {
                layerProfilUpn = Layer.Create(modifDocument, "UPN", colorProfilUPNText);
            }
            if (layerProfilUpe == null)
            {
                layerProfilUpe = Layer.Create(modifDocument, "UPE", colorProfilUPEText);
            }
            if (layerProfilIpn == null)
            {
                layerProfilIpn = Layer.Create(modifDocument, "IPN", colorProfilIPNText);
            }
            if (layerProfilIpe == null)
            {
                layerProfilIpe = Layer.Create(modifDocument, "IPE", colorProfilIPEText);
            }
            if (layerProfilT == null)
            {
                layerProfilT = Layer.Create(modifDocument, "T", colorProfilTText);
            }
            if (layerProfilCorniere == null)
            {
                layerProfilCorniere = Layer.Create(modifDocument, Settings.Default.profilname_L, colorProfilLText);
            }
            if (layerProfilCorniere == null)
            {
                layerProfilCorniere = Layer.Create(modifDocument, Settings.Default.profilname_Lrectangle, colorProfilLrectText);
            }
            if (layerdivers == null)
            {
                // The "divers" colour is fixed here instead of being read from the settings like
                // the others.
                System.Drawing.Color colorDiversText = System.Drawing.Color.FromArgb(255, 175, 143, 175);
                layerdivers = Layer.Create(modifDocument, "divers", colorDiversText);
            }

            // Components are counted before any bodies are moved, so components created in the
            // loop below do not affect this test.
            ICollection<IComponent> allComponents = mainPart.GetDescendants<IComponent>();
            // find body and create new parts
                var allbody = mainPart.Bodies;
                // Runs when the main part holds bodies of its own or has no components at all;
                // each top-level body is moved into a new part named after it and inserted as a
                // component of the main part.
                if (allbody.Count != 0 || allComponents.Count == 0) // si pas d'assembly
                {
                    foreach (var myNewbody in allbody)
                    {
                        var newPart = SpaceClaim.Api.V22.Part.Create(modifDocument, myNewbody.Name);
                        var newComp = SpaceClaim.Api.V22.Component.Create(mainPart, newPart);
                        // The new body gets a copy of the master shape, which must be taken before
                        // the original is deleted on the next line.
                        var newBody = DesignBody.Create(newPart, myNewbody.Name, myNewbody.Master.Shape.Copy());
                        myNewbody.Delete();
                    }
                }

                // Identification part
                ICollection<IDesignBody> allDesignBody = mainPart.GetDescendants<IDesignBody>();
                // Reused for every body: cleared at the start of each pass and filled with the
                // current body before it becomes the selection; the script steps further down read
                // its first entry.
                var listIdsForSelectioninsert = new List<IDocObject>();

                foreach (var myDesignBody in allDesignBody)
                {
                    var myComponent = myDesignBody.GetAncestor<IComponent>();
                    listIdsForSelectioninsert.Clear();

                    // Writes the body's own colour, or its layer's colour when it has none, as an
                    // explicit body colour, so the body keeps its appearance when the layer
                    // changes below.
                    if (Settings.Default.checkBoxKeepColorbody.Equals(true))
                    {
                        myDesignBody.Master.SetColor(null, myDesignBody.Master.GetColor(null) ?? myDesignBody.Master.Layer.GetColor(null));
                    }

                    // path if a design body is direct on the current design part
                    if (myDesignBody.GetType().Name == "DesignBodyGeneral")
                    {
                        // For this kind of body the part of its owning component is examined; if
                        // that part is a design part, all of its bodies are moved to the sheet
                        // layer before the checks below.
                        IPart myPart = myDesignBody.GetAncestor<IComponent>().Content.Master;
                        if (myPart.Master.Type == PartType.Design)
                        {
                            ICollection<IDesignBody> allbodyreclassify = myPart.GetDescendants<IDesignBody>();
                            foreach (var bbody in allbodyreclassify)
                            {
                                {
                                    bbody.Master.Layer = layerSheet;
                                }
                            }
                        }
                        // Bodies already sitting on a tube, profile or sheet layer are skipped so
                        // a second run leaves them as they are; the angle, "profil" and "divers"
                        // layers are not among these checks.
                        if (myDesignBody.Master.Layer == layerTubeCarre)
                        {
                            continue;
                        }
                        if (myDesignBody.Master.Layer == layerTubeRectangle)
                        {
                            continue;
                        }
                        if (myDesignBody.Master.Layer == layerTudeRond)
                        {
                            continue;
                        }
                        if (myDesignBody.Master.Layer == layerProfilHea)
                        {
                            continue;
                        }
                        if (myDesignBody.Master.Layer == layerProfilHeb)
                        {
                            continue;
                        }
                        if (myDesignBody.Master.Layer == layerProfilUpn)
                        {
                            continue;
                        }
                        if (myDesignBody.Master.Layer == layerProfilUpe)
                        {
                            continue;
                        }
                        if (myDesignBody.Master.Layer == layerProfilIpe)
                        {
                            continue;
                        }
                        if (myDesignBody.Master.Layer == layerProfilIpn)
                        {
                            continue;
                        }
                        if (myDesignBody.Master.Layer == layerProfilT)
                        {
                            continue;
                        }
                        if (myDesignBody.Master.Layer == layerSheet)
                        {
                            continue;
                        }
                    }


                    // path if a design is in a subassembly
                    if (myDesignBody.GetType().Name == "DesignBody")
                    {
                        // For bodies inside a subassembly the layer is compared by name, so a
                        // layer called "sheet" that is not layerSheet itself is replaced by this
                        // document's sheet layer and the body is skipped.
                        var myPart = myDesignBody.GetAncestor<IPart>();
                        if (myDesignBody.Master.Layer.Name == "sheet")
                        {
                            myDesignBody.Master.Layer = layerSheet;
                            continue;
                        }
                    }
                    // Volume is in cubic metres; for example a 10 × 10 × 50 mm block has 0.000005
                    // m³, which is below the limit, so it goes to "divers".
                    if (myDesignBody.Shape.Volume < 0.000006) // body with volume below 6 cm3 will not be treated and define "divers"
                    {
                        myDesignBody.Master.Layer = layerdivers;
                        continue;
                        // body without dimensions
                    }

                    // The face count is later passed to every identification helper; the loop
                    // keeps the largest face, and because of the strict comparison the first of
                    // several equal-area faces wins.
                    var allDesignFaces = myDesignBody.Faces;
                    var nbfaces = allDesignFaces.Count;
                    var AreaMaxbody = 0.0;
                    IDesignFace maxareaFace = null;
                    foreach (var myFace in allDesignFaces)
                    {
                        var fAreabody = myFace.Shape.Area;
                        if (fAreabody > AreaMaxbody)
                        {
                            AreaMaxbody = fAreabody;
                            maxareaFace = myFace;
                        }
                    }
                    // The surface type is read from the geometry's type name; a largest face of
                    // any of these five surface types cannot be measured as a straight section, so
                    // the body goes to "divers".
                    if (maxareaFace.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.ProceduralSurface")
                    {
                        myDesignBody.Master.Layer = layerdivers;
                        continue;
                        // body NOT recognized
                    }
                    if (maxareaFace.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.NurbsSurface")
                    {
                        myDesignBody.Master.Layer = layerdivers;
                        continue;
                        // body NOT recognized
                    }
                    if (maxareaFace.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Sphere")
                    {
                        myDesignBody.Master.Layer = layerdivers;
                        continue;
                        // body NOT recognized
                    }
                    if (maxareaFace.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Cone")
                    {
                        myDesignBody.Master.Layer = layerdivers;
                        continue;
                        // body NOT recognized
                    }
                    if (maxareaFace.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Torus")
                    {
                        myDesignBody.Master.Layer = layerdivers;
                        continue;
                        // body NOT recognized
                    }

                    // The longest edge is used in the planar branch to orient the frame's second
                    // axis along the length of the body.
                    var allEdges = myDesignBody.Edges;
                    var listEdges = new List<IDocObject>();
                    var maxlengthbody = 0.0;
                    IDesignEdge edgeMaxlength = null;
                    foreach (var myEdge in allEdges)
                    {
                        var fLengthMaxbody = myEdge.Shape.Length;
                        if (fLengthMaxbody > maxlengthbody)
                        {
                            maxlengthbody = fLengthMaxbody;
                            edgeMaxlength = myEdge;
                        }
                    }
                    // The current body becomes the window selection; it is read again when the
                    // script steps below select from the active context.
                    listIdsForSelectioninsert.Add(myDesignBody);
                    Window.ActiveWindow.ActiveContext.Selection = listIdsForSelectioninsert;


                var memoryscriptPath = Settings.Default.pathScript;
                var nameAddin = Settings.Default.nameAddin;
                    var path = memoryscriptPath + nameAddin + @"\zh-Hans\";
                    // Measurements are carried as strings because the helpers take them that way;
                    // they are reset for every body and parsed again in the sheet-metal test.
                    var longeurfirstface = "";
                    var nbMaxAreaFaces = "";
                    var L1 = "";
                    var L2 = "";
                    var L3 = "";
                    var L4 = "";
                    var ep = "";
                    var L1i = 0.0;
                    var L2i = 0.0;
                    var epais = 0.0;
                
                    // Round-tube branch: the largest face is cylindrical.
                    if (maxareaFace.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Cylinder")
                    {
                        List<double> fDiameterCylindre = new List<double> { };
                        // Collects the diameters, in millimetres (radius in metres × 2 × 1000), of
                        // every cylindrical face whose axis is parallel to the largest face's
                        // axis.
                        foreach (var face in allDesignFaces)
                        {
                            if (face.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Cylinder")
                            {
                                var myLine1 = face.Shape.GetGeometry<SpaceClaim.Api.V22.Geometry.Cylinder>().Axis;
                                var myLine2 = maxareaFace.Shape.GetGeometry<SpaceClaim.Api.V22.Geometry.Cylinder>().Axis;
                                if (myLine1.Direction.IsParallel(myLine2.Direction))
                                {
                                    fDiameterCylindre.Add(face.Shape.GetGeometry<SpaceClaim.Api.V22.Geometry.Cylinder>().Radius * 2 * 1000);

                                }
                            }
                        }
                        // Sorting and then reversing gives descending order, so index 0 is the
                        // outer diameter and index 1 the next smaller one.
                        fDiameterCylindre.Sort();
                        fDiameterCylindre.Reverse();

                        if (fDiameterCylindre.Count >= 2)
                        {
                            // Example: diameters 60.3 and 54.5 give a wall thickness epais = (60.3
                            // − 54.5) / 2 = 2.9 mm; if two faces share the outer diameter, both
                            // entries are equal and epais is 0.
                            L1i = fDiameterCylindre[0];
                            L2i = fDiameterCylindre[1];
                            epais = (L1i - L2i) / 2;
                        }

                        if (fDiameterCylindre.Count < 2)
                        {
                            // With fewer than two parallel cylinders no wall can be measured; the
                            // body goes to "divers" and, having no further steps in this branch,
                            // the loop moves to the next body.
                            myDesignBody.Master.Layer = layerdivers;
                        }
                        else // volume body recognized as a tube
                        {
                            // Builds a frame whose main axis is the cylinder axis and measures the
                            // body's box through the inverse mapping, so the sizes lie along that
                            // frame.
                            var vectorAxisZ = maxareaFace.Shape.GetGeometry<SpaceClaim.Api.V22.Geometry.Cylinder>().Axis.Direction;
                            var vectorAxisX = vectorAxisZ.ArbitraryPerpendicular;
                            var Frame = SpaceClaim.Api.V22.Geometry.Frame.Create(Point.Origin, vectorAxisZ, vectorAxisX);
                            var FrameTransform = Matrix.CreateMapping(Frame);
                            var FrameContainer = myDesignBody.Shape.GetBoundingBox(FrameTransform.Inverse, true);
                            var mylistDim = new List<double>();
                            mylistDim.Add((FrameContainer.Size.X) * 1000);
                            mylistDim.Add((FrameContainer.Size.Y) * 1000);
                            mylistDim.Add((FrameContainer.Size.Z) * 1000);
                            // After the ascending sort the last entry is the longest side; for a
                            // box of 60.3 × 60.3 × 1500 mm, L3 becomes "1500".
                            mylistDim.Sort();
                            L3 = Math.Round(mylistDim[2]).ToString();

                        // The helper decides whether the part is a round tube; only a
                        // "classification" of "tube" keeps the body where the helper put it,
                        // otherwise it falls back to "divers".
                        AddInHelperIdentify.IdentifyTubeRond(myComponent, L1i, epais, L3, myDesignBody, layerTudeRond, Frame, nbfaces, vectorAxisZ);
                            if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
                            {

                                if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                                {
                                    continue;
                                }
                            }
                            myDesignBody.Master.Layer = layerdivers;
                        }
                        //--------------------Identify Plane profil---------------------
                    }
                    else
                    {
                    // Planar branch: the frame is built from the normal of the largest face and,
                    // where possible, the direction of the longest edge.
                    if (maxareaFace.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Plane")//path if the max area of the body is not a cylinder, it's a plane
                    {
                        var vectorAxisZ = Direction.DirX;
                        var vectorAxisX = Direction.DirY;
                        if (maxareaFace.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Plane")
                        {
                            // A plane has the same normal everywhere, so evaluating at parameter
                            // (0, 0) is enough to get it.
                            var mysurfaceEvaluation = maxareaFace.Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                            var mypoint = mysurfaceEvaluation.Point;
                            vectorAxisZ = mysurfaceEvaluation.Normal.UnitVector.Direction;

                            // A straight longest edge gives the length direction; a curved one
                            // leaves only an arbitrary direction perpendicular to the normal.
                            if (edgeMaxlength.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Line")
                            {
                                vectorAxisX = edgeMaxlength.Shape.GetGeometry<SpaceClaim.Api.V22.Geometry.Line>().Direction;
                            }
                            if (edgeMaxlength.Shape.Geometry.ToString() != "SpaceClaim.Api.V22.Geometry.Line")
                            {
                                vectorAxisX = vectorAxisZ.ArbitraryPerpendicular;
                            }
                        }

                        // A straight longest edge that is not perpendicular to the largest face's
                        // normal cannot form a frame with it, so the body goes to "divers".
                        if (vectorAxisX.IsPerpendicular(vectorAxisZ) == false)
                        {
                            myDesignBody.Master.Layer = layerdivers;
                            continue; // body not recognized
                        }

                        var Frame = SpaceClaim.Api.V22.Geometry.Frame.Create(Point.Origin, vectorAxisZ, vectorAxisX);
                        var FrameTransform = Matrix.CreateMapping(Frame);
                        var FrameContainer = myDesignBody.Shape.GetBoundingBox(FrameTransform.Inverse, true);
                        var mylistDim = new List<double>();
                        mylistDim.Add((FrameContainer.Size.X) * 1000);
                        mylistDim.Add((FrameContainer.Size.Y) * 1000);
                        mylistDim.Add((FrameContainer.Size.Z) * 1000);
                        // Sorted ascending in millimetres: index 0 is the smallest box side, 1 the
                        // middle and 2 the longest; for a 100 × 50 × 3000 mm tube this gives L1
                        // "50", longeurfirstface "100" and L3 "3000".
                        mylistDim.Sort();



                        //------- Process to find long and thickness of the body------------
                        var Dis = double.PositiveInfinity; // identify the shortest distance between two opposite faces
                        // Each planar face with a normal parallel to the frame axis is measured
                        // against the largest face; the largest face itself and coplanar faces
                        // give distance 0 and are skipped.
                        var listDis = new List<double>();
                        var AlltheFaceContainFirstFace = new List<IDocObject>();
                        IDesignFace oppositeFace = null;
                        foreach (var face1 in allDesignFaces)
                        {
                            if (face1.Shape.Geometry.GetType().Name != "Plane")
                            {
                                continue;
                            }
                            var evaluation_face1 = face1.Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                            if (evaluation_face1.Normal.UnitVector.Direction.IsParallel(vectorAxisZ) == false)
                            {
                                continue; // only face with vectorZ normal should be selected
                            }
                            var separation = face1.Shape.GetClosestSeparation(maxareaFace.Shape);
                            var distanceSeparation = separation.Distance;
                            if (distanceSeparation <= 0)
                            {
                                continue;
                            }
                            // Only new minima are recorded, so listDis holds a decreasing run; for
                            // a 100 × 50 × 4 mm tube visited as 50, 46 and then 4 mm, it becomes
                            // [50, 46, 4] and sorts to [4, 46, 50].
                            if (distanceSeparation < Dis)
                            {
                                Dis = distanceSeparation;
                                listDis.Add(distanceSeparation * 1000);
                                oppositeFace = face1;
                            }

                        }
                        // The opposite face is stored even when none was found; the empty check
                        // next sends such bodies to "divers" before that entry is used.
                        AlltheFaceContainFirstFace.Add(oppositeFace);
                        if (listDis.Count == 0)
                        {
                            myDesignBody.Master.Layer = layerdivers;
                            continue;
                            // body with only one face : NOT recognized
                        }
                        listDis.Sort();
                        // The smallest recorded separation is the thickness in millimetres and
                        // becomes L2.
                        var epaisseur = listDis[0];
                        Window.ActiveWindow.ActiveContext.SingleSelection = listIdsForSelectioninsert[0];
                        // Runs SpaceClaim script commands on the current selection; the count of
                        // faces sharing the largest area is kept, for example 2 for the top and
                        // bottom of a flat plate.
                        var execution = ScriptEnvironment.GetOrCreate(false);
                        execution.RunCommand(@"Selection.Create(Selection.Create(Window.ActiveWindow.ActiveContext.SingleSelection).ConvertToFaces().FilterMaxArea().Faces).SetActive()");
                        var countFirstface = (double)Window.ActiveWindow.ActiveContext.Selection.Count();

                        // Counts the faces tangent-chained to the largest face; this count becomes
                        // ep.
                        Window.ActiveWindow.ActiveContext.SingleSelection = maxareaFace;
                        execution.RunCommand(@"Selection.Create(Selection.Create(Window.ActiveWindow.ActiveContext.SingleSelection).ConvertToFaces().Head.Face.GetTangentChain()).SetActive()");
                        var countFacefirst = (double)Window.ActiveWindow.ActiveContext.Selection.Count();

                        // Counts the faces tangent-chained to the opposite face; this count
                        // becomes L4, so ep and L4 hold face counts rather than lengths.
                        Window.ActiveWindow.ActiveContext.SingleSelection = AlltheFaceContainFirstFace[0];
                        execution.RunCommand(@"Selection.Create(Selection.Create(Window.ActiveWindow.ActiveContext.SingleSelection).ConvertToFaces().Head.Face.GetTangentChain()).SetActive()");
                        var countFaceOpposite = (double)Window.ActiveWindow.ActiveContext.Selection.Count();


                        var epaisSubAssyto3touching = 0.0;
                        if (oppositeFace != null)
                        {
                            epaisSubAssyto3touching = countFaceOpposite;
                        }
                        if (oppositeFace == null)
                        {
                            epaisSubAssyto3touching = 1;
                        }


                        //get value of thickness, largeur and longueur
                        longeurfirstface = mylistDim[1].ToString();
                        L1 = mylistDim[0].ToString();
                        L2 = listDis[0].ToString();
                        L3 = mylistDim[2].ToString();
                        ep = countFacefirst.ToString();
                        L4 = epaisSubAssyto3touching.ToString();
                        nbMaxAreaFaces = countFirstface.ToString();

                    // The helpers run in this order and each may set the part's "classification";
                    // the first that sets it to "tube" ends the work for this body, so later
                    // helpers are never tried and the order decides ties.
                    AddInHelperIdentify.IdentifyTubeCarre(myComponent, longeurfirstface, L1, L2, L3, myDesignBody, layerTubeCarre, nbfaces, Frame, ep, L4);
                        if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
                        {
                            if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                            {
                                continue;
                            }
                        }

                    AddInHelperIdentify.IdentifyTubeRectangle(myComponent, longeurfirstface, L1, L2, L3, myDesignBody, layerTubeRectangle, nbfaces, Frame, ep, L4);
                        if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
                        {
                            if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                            {
                                continue;
                            }
                        }
                    AddInHelperIdentify.IdentifyHEA(myComponent, longeurfirstface, L1, L2, L3, myDesignBody, layerProfilHea, nbfaces, Frame);
                        if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
                        {
                            if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                            {
                                continue;
                            }
                        }
                    AddInHelperIdentify.IdentifyHEB(myComponent, longeurfirstface, L1, L2, L3, myDesignBody, layerProfilHeb, ep, L4, nbfaces, Frame);
                        if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
                        {
                            if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                            {
                                continue;
                            }
                        }
                    AddInHelperIdentify.IdentifyUPE(myComponent, longeurfirstface, L1, L2, L3, myDesignBody, layerProfilUpe, ep, L4, nbfaces, Frame);
                        if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
                        {
                            if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                            {
                                continue;
                            }
                        }
                    AddInHelperIdentify.IdentifyUPN(myComponent, longeurfirstface, L1, L2, L3, myDesignBody, layerProfilUpn, ep, L4, nbfaces, Frame);
                        if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
                        {
                            if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                            {
                                continue;
                            }
                        }
                    AddInHelperIdentify.IdentifyIPN(myComponent, longeurfirstface, L1, L2, L3, myDesignBody, layerProfilIpn, nbfaces, Frame);
                        if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
                        {
                            if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                            {
                                continue;
                            }
                        }
                    AddInHelperIdentify.IdentifyIPE(myComponent, longeurfirstface, L1, L2, L3, myDesignBody, layerProfilIpe, nbfaces, Frame);
                        if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
                        {
                            if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                            {
                                continue;
                            }
                        }
                    // Both angle helpers use the same layer object.
                    AddInHelperIdentify.IdentifyCorniereCarre(myComponent, longeurfirstface, L1, L2, L3, myDesignBody, layerProfilCorniere, ep, L4, nbfaces, Frame);
                        if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
                        {
                            if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                            {
                                continue;
                            }
                        }
                    AddInHelperIdentify.IdentifyCorniereRectangle(myComponent, longeurfirstface, L1, L2, L3, myDesignBody, layerProfilCorniere, ep, L4, nbfaces, Frame);
                        if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
                        {
                            if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                            {
                                continue;
                            }
                        }
                    AddInHelperIdentify.IdentifyT(myComponent, longeurfirstface, L1, L2, L3, myDesignBody, layerProfilT, nbfaces, Frame);
                        if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
                        {
                            if (myDesignBody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value.ToString() == "tube")
                            {
                                continue;
                            }
                        }
                    }
                        //--------------------End of Identify Plane profil---------------------

                        ///-------------------------identify Sheet metal---------------------
                        if (Math.Round(double.Parse(L1), 1) == Math.Round(double.Parse(L2), 1) & int.Parse(nbMaxAreaFaces) == 2 & Math.Round(double.Parse(L2), 1) <= 20)
                        {
                            string namesheetnewlayer = "platine";
                        RenameSheet(myDesignBody, namesheetnewlayer, layerSheet);
                        }
                        else if (ep == L4 & int.Parse(L4) >= 2 & Math.Round(double.Parse(L2), 1) <= 10 & int.Parse(nbMaxAreaFaces) >= 2)
                        {
                            string namesheetnewlayer = "bend";
                        RenameSheet(myDesignBody, namesheetnewlayer, layerSheet);
                        }


                    else
                        {
                            // Bodies that no test claims go to "divers" and get "-" as their
                            // profile name property.
                            myDesignBody.Master.Layer = layerdivers;
                            var profilNamediverse = "-";
                            SpaceClaim.Api.V22.Examples.AddInHelperIdentify.AddPropertyProfilDivers(myDesignBody, profilNamediverse, layerdivers); // identify the profil name as a property 
                        }
                    }

                }


            // suppress empty layer
            var scriptsManagement = ScriptEnvironment.GetOrCreate(false);
            // Layers left without objects after the moves, including ones created above but never
            // used, are removed through the script environment.
            scriptsManagement.RunCommand("result = Layers.DeleteEmpties()");
            // Clears the selection the loop left behind.
            Window.ActiveWindow.ActiveContext.Selection = null;
            // When body colours are not kept, the add-in's colour-removal command runs, so the
            // bodies show their layer colours.
            if (Settings.Default.checkBoxKeepColorbody.Equals(false))
            {
                Command.Execute("Tube_v25r1.SuppressColor");
            }
        }
        /// <summary>
        /// Puts the body on the sheet layer and sets the "classification" property of its
        /// component's part to "sheet", creating the property when the part lacks it.
        /// </summary>
        private static void RenameSheet(IDesignBody mybody, string profilName, Layer layerSheet)
        {
            mybody.Master.Layer = layerSheet;
            if (mybody.GetAncestor<IComponent>().Content.Master.CustomProperties.ContainsKey("classification"))
            {
                mybody.GetAncestor<IComponent>().Content.Master.CustomProperties["classification"].Value = "sheet";
            }
            else
            {
                CustomPartProperty.Create(mybody.GetAncestor<IComponent>().Content.Master, "classification", "sheet");
            }

        }

    }
}
