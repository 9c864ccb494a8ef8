/*
 * Sorts the bodies of the active document onto layers (square tube, rectangular tube, round tube,
 * profile, sheet, misc) by measuring each one and matching the numbers against built-in size
 * catalogues. ClassifyTube ensures an Identify property and the six layers exist. When something
 * is selected, it moves top-level bodies into their own components and walks every descendant
 * body. The largest face decides the path: cylinders go through IsTubeRondSize, planes through
 * FindProfileSize, which returns the first profileSizes entry whose Matches accepts the measured
 * sizes and face counts. Unmatched planar bodies are tested as plate or bend, other leftovers go
 * to misc, and empty layers are deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Unsupported;
using System.Windows.Forms;




namespace SpaceClaim.Api.V22.Examples
{
    partial class ClassifyScriptLayerOffCapsule : CommandCapsule
    {
        /// <summary>
        /// Decides what the switch in ClassifyTube does with a catalogue match: TubeCarre and
        /// TubeRectangle entries get a property plus Rename and Angle calls, while PoutreHea and
        /// Profil entries only get a property on the profil layer.
        /// </summary>
        private enum ProfileKind
        {
            TubeCarre,
            TubeRectangle,
            PoutreHea,
            Profil
        }

        //Dimensions catalogue d'un profil : longueur, largeur, epaisseur et nombre de faces attendu
        private sealed class ProfileSize
        {
            public readonly ProfileKind Kind;
            /// <summary>
            /// Handed to the AddProperty and Rename calls as the material label, so many entries
            /// share one Name.
            /// </summary>
            public readonly string Name;
            public readonly double Longueur;
            public readonly double Largeur;
            public readonly double Epaisseur;
            /// <summary>
            /// Decimal places used to round the measured length and width before the exact
            /// comparison in Matches; thickness is rounded to one decimal whatever this holds. With
            /// Digits 0 a measured 20.4 rounds to 20 and matches 20, with Digits 1 it stays 20.4
            /// and does not.
            /// </summary>
            public readonly int Digits;
            /// <summary>
            /// Face count the largest face's tangent chain must have; 0 switches off both count
            /// checks, so the entry is matched on sizes only.
            /// </summary>
            public readonly int Points;
            /// <summary>
            /// Expected tangent-chain face count of the nearest parallel face, compared exactly or
            /// as a minimum depending on PointsOtherAtLeast.
            /// </summary>
            public readonly int PointsOther;
            public readonly bool PointsOtherAtLeast;
            /// <summary>
            /// Read only for TubeCarre matches: when true, the body is put on the square-tube layer
            /// before its property is added.
            /// </summary>
            public readonly bool SetLayer;

            public ProfileSize(ProfileKind kind, string name, double longueur, double largeur, double epaisseur, int digits, int points, int pointsOther, bool pointsOtherAtLeast, bool setLayer)
            {
                Kind = kind;
                Name = name;
                Longueur = longueur;
                Largeur = largeur;
                Epaisseur = epaisseur;
                Digits = digits;
                Points = points;
                PointsOther = pointsOther;
                PointsOtherAtLeast = pointsOtherAtLeast;
                SetLayer = setLayer;
            }

            /// <summary>
            /// True when the rounded length, width and thickness equal the entry's values and,
            /// unless Points is 0, the face counts fit. Example for a 50×30×4 rectangular entry
            /// with counts 8/8 exact: measured 50.3, 29.8 and 4.04 round to 50, 30 and 4.0, and
            /// counts 8 and 8 give true; a second count of 7 gives false.
            /// </summary>
            public bool Matches(double longueur, double largeur, double epaisseur, int numberPoints, int numberPointsOther)
            {
                // Math.Round uses banker's rounding at midpoints, so with Digits 0 a measured 20.5
                // becomes 20 while 21.5 becomes 22.
                if (Math.Round(longueur, Digits) != Longueur || Math.Round(largeur, Digits) != Largeur || Math.Round(epaisseur, 1) != Epaisseur)
                {
                    return false;
                }

                //pas de controle du nombre de faces
                if (Points == 0)
                {
                    return true;
                }

                // Whenever counts are checked, the first count must be exact.
                if (numberPoints != Points)
                {
                    return false;
                }

                // Cornière entries set PointsOtherAtLeast, so a second count of 9 still satisfies
                // a minimum of 7; tube and other profile entries need the value exactly.
                return PointsOtherAtLeast ? numberPointsOther >= PointsOther : numberPointsOther == PointsOther;
            }
        }

        //Tubes ronds : diametre exterieur, epaisseur
        private static readonly double[,] tubeRondSizes =
        {
            { 21.3, 2 }, { 21.3, 2.3 }, { 21.3, 3.2 },
            { 26.9, 2.3 }, { 26.9, 2.6 }, { 26.9, 3.2 },
            { 33.7, 2 }, { 33.7, 2.6 }, { 33.7, 3.2 }, { 33.7, 4 },
            { 42.4, 2.6 }, { 42.4, 3.2 },
            { 48.3, 2 }, { 48.3, 2.9 }, { 48.3, 3.2 }, { 48.3, 4 }, { 48.3, 5 },
            { 60.3, 2.9 }, { 60.3, 3.2 }, { 60.3, 4 }, { 60.3, 5 },
            { 76.1, 2.9 }, { 76.1, 3.2 }, { 76.1, 4 }, { 76.1, 5 },
            { 88.9, 3.2 }, { 88.9, 4 }, { 88.9, 5 }, { 88.9, 6.3 },
            { 101.6, 3.6 }, { 101.6, 5 }, { 101.6, 6.3 }, { 101.6, 8 }, { 101.6, 10 },
            { 114.3, 3.6 }, { 114.3, 5 }, { 114.3, 6.3 }, { 114.3, 8 }, { 114.3, 10.3 },
            { 139.7, 4 }, { 139.7, 5 }, { 139.7, 6.3 }, { 139.7, 8 }, { 139.7, 10 },
            { 168.3, 4.5 }, { 168.3, 5 }
        };

        /// <summary>
        /// Built once when the class initializes. Its order is the search order of FindProfileSize,
        /// so an earlier entry wins whenever two entries would match.
        /// </summary>
        private static readonly List<ProfileSize> profileSizes = CreateProfileSizes();

        /// <summary>
        /// Works on Window.ActiveWindow and its active part without null checks, so it needs an
        /// open window. Everything after the layer setup runs only when the current selection is
        /// not empty; the selection is then replaced body by body and cleared at the end.
        /// </summary>
        private static void ClassifyTube()
        {
            Window window = Window.ActiveWindow;

            Part mainPart = Window.ActiveWindow.Document.MainPart;


            Document document = Window.ActiveWindow.Document;

            //Subpart
            Part subPart = Window.ActiveWindow.ActiveContext.ActivePart.Master;

            //Ajout de la custom Properties Identify au premier niveau
            bool containsId = mainPart.CustomProperties.ContainsKey("Identify");

            // The property is created only when missing, so repeated runs leave an existing
            // Identify value untouched.
            if (!containsId)
            {
                CustomPartProperty.Create(mainPart, "Identify", "Yes");
            }

            //description generale
            Layer layerProfil = document.GetLayer("profil");
            // Each lookup returns null when no layer of that name exists yet; the blocks below
            // create the missing ones, so every later layer assignment has a target.
            Layer layerTube = document.GetLayer("tube carre");
            Layer layerTubeRond = document.GetLayer("tube rond");
            Layer layerTubeRectangle = document.GetLayer("tube rectangle");
            Layer layerSheet = document.GetLayer("sheet");
            Layer layerDivers = document.GetLayer("divers");

            //Couleurs 
            System.Drawing.Color colortText = Settings.Default.CB_colorText;
            // The square-tube, round-tube, rectangular-tube and profile colours come from user
            // settings; only the sheet and misc layers use fixed ARGB colours.
            System.Drawing.Color colorTubeRondText = Settings.Default.CB_colorTubeRondText;
            System.Drawing.Color colorTubeRectangleText = Settings.Default.CB_colorTubeRectangleText;
            System.Drawing.Color colorProfilText = Settings.Default.CB_colorProfilText;

            if (layerProfil == null)
            {
                layerProfil = Layer.Create(document, "profil", colorProfilText);
            }

            if (layerTube == null)
            {
                layerTube = Layer.Create(document, "tube carre", colortText);
            }

            if (layerTubeRond == null)
            {
                layerTubeRond = Layer.Create(document, "tube rond", colorTubeRondText);
            }

            if (layerTubeRectangle == null)
            {
                layerTubeRectangle = Layer.Create(document, "tube rectangle", colorTubeRectangleText);
            }


            if (layerSheet == null)
            {
                System.Drawing.Color colorSheet = System.Drawing.Color.FromArgb(255, 128, 128, 128);
                layerSheet = Layer.Create(document, "sheet", colorSheet);
            }

            if (layerDivers == null)
            {
                System.Drawing.Color colorDivers = System.Drawing.Color.FromArgb(255, 175, 143, 175);
                layerDivers = Layer.Create(document, "divers", colorDivers);
            }


            //Listing des body to identify
            ICollection<IDocObject> selectionLoad = window.ActiveContext.Selection;
            // This first pass only reports. For each selected face of runtime type
            // DesignFaceGeneral, it measures the owning body in the frame of that face and shows
            // the three box sizes in millimetres, without changing the document.
            if (selectionLoad.Count() != 0)
            {
                foreach (IDocObject selectIDocObject in selectionLoad)
                {
                    // The check compares the runtime class name, so selected bodies, edges or
                    // other objects are passed over here.
                    if (selectIDocObject.GetType().Name == "DesignFaceGeneral")
                    {
                        IDesignFace designFace = selectIDocObject as IDesignFace;
                        IDesignBody designBody = designFace.GetAncestor<IDesignBody>();

                        ICollection<IDesignFace> listFace = designBody.Faces;

                        //determination de la surface la plus grande
                        double areaMax = 0;
                        IDesignFace faceMax = null;

                        // Keeps the first face with the largest area; later faces of equal area do
                        // not replace it.
                        foreach (IDesignFace faces in listFace)
                        {
                            double area = faces.Shape.Area;

                            if (area > areaMax)
                            {
                                areaMax = area;
                                faceMax = faces;
                            }
                        }

                        //determination de l'epaisseur de la feuille
                        if ((faceMax.Shape.Geometry as Plane) != null && (designFace.Shape.Geometry as Plane) != null)
                        {
                            //Localisation des extrémités de la shape
                            BoxUV bb = designFace.Master.Shape.BoxUV;

                            //Récuperation en chaine de caractère des dimenssions de la shape
                            List<double> sizesFace = new List<double>();
                            // Spans are multiplied by 1000 to turn the API's metre lengths into
                            // millimetres, the unit of every catalogue table here.
                            sizesFace.Add(bb.RangeU.Span * 1000);
                            sizesFace.Add(bb.RangeV.Span * 1000);
                            // After the ascending sort, index 1 is the longer parameter span and
                            // index 0 the shorter.
                            sizesFace.Sort();
                            string strlongueurTubePlaque = sizesFace[1].ToString();
                            string strlargeurTubePlaque = sizesFace[0].ToString();

                            Plane facePlane = designFace.Shape.GetGeometry<Plane>();

                            //Recuperation du corps pour donnée son placement initial
                            IDesignBody designBody1 = designFace.GetAncestor<IDesignBody>();

                            //Recuperation des bornes des coordonnées du placement
                            Frame frame = facePlane.Frame;

                            //Extraction de la FACE MAX en local
                            Matrix localfaceMax = Matrix.CreateMapping(frame);
                            // Transforming by the inverse of the face frame's mapping gives a
                            // bounding box aligned with the selected face's plane and normal
                            // instead of the world axes.
                            var box = designBody1.Shape.GetBoundingBox(localfaceMax.Inverse, true);

                            // One modal message box per axis, so each qualifying selected face
                            // interrupts the user three times.
                            MessageBox.Show((box.Size.X * 1000).ToString());
                            MessageBox.Show((box.Size.Y * 1000).ToString());
                            MessageBox.Show((box.Size.Z * 1000).ToString());

                            List<double> sizesBody = new List<double>();
                            sizesBody.Add(box.Size.X * 1000);
                            sizesBody.Add(box.Size.Y * 1000);
                            sizesBody.Add(box.Size.Z * 1000);
                            sizesBody.Sort();
                            string strNumber1Tube = (sizesBody[0]).ToString();
                            string strNumber2Tube = (sizesBody[1]).ToString();
                            string strNumber3Tube = (sizesBody[2]).ToString();
                        }
                    }
                }
            }

            // The classification below runs only when the selection holds something; which objects
            // are selected does not narrow the set of bodies processed.
            if (selectionLoad.Count() > 0)
            {
                //Recuperation des sous composants et bodies existants
                ICollection<IComponent> Components = mainPart.GetDescendants<IComponent>();
                // Only bodies lying directly in the main part; bodies inside components are
                // reached later through GetDescendants.
                ICollection<DesignBody> bodies = mainPart.Bodies;

                // Each body sitting directly in the main part is moved into a new part and
                // component of the same name by copying its shape and deleting the original, so it
                // is handled below as a component occurrence. With no bodies and no components the
                // loop has nothing to do.
                if (bodies.Count != 0 || Components.Count == 0)
                {
                    foreach (IDesignBody loop in bodies)
                    {
                        String bodyName = loop.Name;
                        //creation de la part
                        Part part = Part.Create(document, bodyName);
                        //Creation du subpart avec itertion au premier composant
                        Component component = Component.Create(mainPart, part);
                        //deplacement du designbody loop dans le new subpart composant
                        DesignBody newDesignBody = DesignBody.Create(part, bodyName, loop.Master.Shape.Copy());
                        //element du premier niveau supprimé après avoir ete copier            
                        loop.Delete();
                    }
                }

                // Read after the moves above, so the newly created bodies are included and the
                // deleted top-level ones are not.
                ICollection<IDesignBody> listeSceneBody = mainPart.GetDescendants<IDesignBody>();
                List<IDocObject> bodiesList = new List<IDocObject>();

                //Recuperation de la PROPRIETE du body afin d'identifier la forme

                #region "ClassifyTubeStart"
                foreach (IDesignBody bodyCurrent_Loop in listeSceneBody)
                {
                    //Selection du BODY ancetre = component
                    IComponent component1 = bodyCurrent_Loop.GetAncestor<IComponent>();

                    // Reset on each pass so the later selection contains only the body being
                    // classified.
                    bodiesList.Clear();

                    IPart part = null;

                    // With the keep-colour option, the body's own colour, or its layer's colour
                    // when it has none, is written onto the master. The layer changes below then
                    // do not change how the body looks.
                    bool colorKeep = Settings.Default.checkBoxKeepColorbody;

                    if (colorKeep.Equals(true))
                    {
                        bodyCurrent_Loop.Master.SetColor(null, bodyCurrent_Loop.Master.GetColor(null) ?? bodyCurrent_Loop.Master.Layer.GetColor(null));
                    }

                    // DesignBodyGeneral is the runtime type of a body seen through a component. If
                    // that component's part is a sheet part, all of its bodies go to the sheet
                    // layer, and classification of this body still continues.
                    if (bodyCurrent_Loop.GetType().Name == "DesignBodyGeneral")
                    {
                        part = bodyCurrent_Loop.GetAncestor<IComponent>().Content.Master;
                        if (part.Master.Type == PartType.Sheet)
                        {
                            ICollection<IDesignBody> ListBodiesPart = part.GetDescendants<IDesignBody>();
                            foreach (IDesignBody loop in ListBodiesPart)
                            {
                                loop.Master.Layer = layerSheet;
                            }
                        }
                    }

                    // A body seen directly in its part that is already on a layer named sheet is
                    // reassigned to the sheet layer object and skipped.
                    if (bodyCurrent_Loop.GetType().Name == "DesignBody")
                    {
                        part = bodyCurrent_Loop.GetAncestor<IPart>();

                        if (bodyCurrent_Loop.Master.Layer.Name == "sheet")
                        {
                            bodyCurrent_Loop.Master.Layer = layerSheet;

                            continue;
                        }
                    }

                    //petits volumes classés en divers
                    if ((bodyCurrent_Loop.Shape.Volume) < 0.000006)
                    {
                        // 0.000006 cubic metres is 6,000 mm³, for example a 20×20×15 mm block;
                        // anything smaller goes to misc without further tests.
                        bodyCurrent_Loop.Master.Layer = layerDivers;
                        continue;
                    }

                    // The face count is later passed to Angle together with the measuring frame.
                    ICollection<IDesignFace> listSceneFace = bodyCurrent_Loop.Faces;
                    int nblistSceneFace = listSceneFace.Count;

                    // Largest-area face of this body, first one kept on ties; its surface type
                    // chooses the branch below.
                    double faceArea = 0;
                    IDesignFace designFaceMaxAera = null;
                    foreach (IDesignFace loop in listSceneFace)
                    {
                        double loopArea = loop.Shape.Area;

                        if (loopArea > faceArea)
                        {
                            faceArea = loopArea;
                            designFaceMaxAera = loop;
                        }
                    }

                    // The surface type is read from the geometry's ToString and compared with full
                    // type names. Procedural, NURBS, sphere, cone and torus largest faces all send
                    // the body to misc.
                    if (designFaceMaxAera.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.ProceduralSurface")
                    {

                        bodyCurrent_Loop.Master.Layer = layerDivers;

                        continue;

                    }
                    if (designFaceMaxAera.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.NurbsSurface")
                    {

                        bodyCurrent_Loop.Master.Layer = layerDivers;

                        continue;

                    }
                    if (designFaceMaxAera.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Sphere")
                    {

                        bodyCurrent_Loop.Master.Layer = layerDivers;

                        continue;

                    }
                    if (designFaceMaxAera.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Cone")
                    {

                        bodyCurrent_Loop.Master.Layer = layerDivers;

                        continue;

                    }
                    if (designFaceMaxAera.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Torus")
                    {

                        bodyCurrent_Loop.Master.Layer = layerDivers;

                        continue;

                    }

                    // Longest edge of the body, first one kept on ties; on the planar path its
                    // direction becomes the second axis of the measuring frame.
                    ICollection<IDesignEdge> edges = bodyCurrent_Loop.Edges;

                    ICollection<IDocObject> edgesSelect = new List<IDocObject>();

                    double lengthMax = 0.0;

                    IDesignEdge edgeLengthMax = null;

                    foreach (IDesignEdge edge in edges)
                    {
                        double length = edge.Shape.Length;

                        if (length > lengthMax)
                        {
                            lengthMax = length;
                            edgeLengthMax = edge;
                        }

                    }
                    // Only the current body is selected, because the scripts run further down
                    // start from the window's selection.
                    bodiesList.Add(bodyCurrent_Loop);
                    //Active le corps 3D
                    window.ActiveContext.Selection = bodiesList;

                    string pathCmd = Settings.Default.pathScript;
                    string pathaddin = Settings.Default.nameAddin;
                    string pathFolderAddin1 = pathCmd + "" + pathaddin + "\\zh-Hans\\";
                    // These strings are filled by the planar branch and read again by the plate
                    // and bend tests after it.
                    string strLongueur = "";
                    string strLargeur = "";
                    string strEpaisseurTube = "";
                    string strNumberPoints = "";
                    string strSelectPointsMax = "";
                    string strBossNumberPoints = "";
                    double diameterTubeOut = 0.0;
                    double diameterTubeIn = 0.0;
                    double epaisseurTubeRond = 0.0;
                    string tubeLength = "";

                    // Round tube path: collects the diameter in millimetres of every cylindrical
                    // face whose axis is parallel to the largest cylinder's axis, the largest
                    // cylinder itself included.
                    if ((designFaceMaxAera.Shape.Geometry).ToString() == "SpaceClaim.Api.V22.Geometry.Cylinder")
                    {
                        //Diametres des cylindres paralleles a la face principale
                        List<double> listDiameterTube = new List<double>();
                        foreach (IDesignFace loop in listSceneFace)
                        {
                            if (loop.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Cylinder")
                            {
                                Line axisloop = loop.Shape.GetGeometry<Cylinder>().Axis;

                                Line axisDesignFaceMaxAera = designFaceMaxAera.Shape.GetGeometry<Cylinder>().Axis;

                                if (axisloop.Direction.IsParallel(axisDesignFaceMaxAera.Direction))
                                {
                                    listDiameterTube.Add(loop.Shape.GetGeometry<Cylinder>().Radius * 2 * 1000);
                                }
                            }
                        }

                        // Sorted descending, index 0 is taken as the outer diameter and index 1 as
                        // the inner one, and the wall is half their difference. Example: 48.3 and
                        // 41.9 give (48.3 − 41.9) / 2 = 3.2. Two faces of the same radius both
                        // count, so a split outer skin gives a wall of 0.
                        listDiameterTube.Sort();
                        listDiameterTube.Reverse();

                        if (listDiameterTube.Count >= 2)
                        {
                            diameterTubeOut = listDiameterTube[0];
                            diameterTubeIn = listDiameterTube[1];
                            epaisseurTubeRond = (diameterTubeOut - diameterTubeIn) / 2;
                        }

                        // Fewer than two parallel cylinders give no wall thickness, so the body
                        // goes to misc.
                        if (listDiameterTube.Count < 2)
                        {
                            bodyCurrent_Loop.Master.Layer = layerDivers;
                            continue;
                        }

                        //longueur du tube dans le repere de l'axe
                        Direction directionAxeTube = designFaceMaxAera.Shape.GetGeometry<Cylinder>().Axis.Direction;
                        // The frame's first axis is any direction perpendicular to the tube axis,
                        // and its second axis is the tube axis. The largest box size in that frame
                        // is taken as the length and rounded to whole millimetres.
                        Direction directionPerpendiculaire = directionAxeTube.ArbitraryPerpendicular;
                        Frame frameTubeRond = Frame.Create(Point.Origin, directionPerpendiculaire, directionAxeTube);
                        Matrix mappingTubeRond = Matrix.CreateMapping(frameTubeRond);
                        Box boxTubeRond = bodyCurrent_Loop.Shape.GetBoundingBox(mappingTubeRond.Inverse, true);
                        List<double> listSizeTubeRond = new List<double>();
                        listSizeTubeRond.Add(boxTubeRond.Size.X * 1000);
                        listSizeTubeRond.Add(boxTubeRond.Size.Y * 1000);
                        listSizeTubeRond.Add(boxTubeRond.Size.Z * 1000);
                        listSizeTubeRond.Sort();
                        tubeLength = Math.Round(listSizeTubeRond[2]).ToString();

                        // The 20 mm outer diameter with a 2 mm wall is handled first, with the
                        // material name from resources. This case does not assign the layer itself
                        // before calling AddPropertyTubeRond.
                        if (Math.Round(diameterTubeOut, 1) == 20 && Math.Round(epaisseurTubeRond, 1) == 2)
                        {
                            string strTubeMaterialRond = Resources.RenameTubeRondText;

                            AddPropertyTubeRond(bodyCurrent_Loop, strTubeMaterialRond, layerTubeRond);
                            RenameRond(component1, strTubeMaterialRond, diameterTubeOut, epaisseurTubeRond, tubeLength, bodyCurrent_Loop);

                            // Angle receives the frame whose second axis is the tube axis.
                            Angle(component1, strTubeMaterialRond, nblistSceneFace, bodyCurrent_Loop, frameTubeRond);
                        }
                        else if (IsTubeRondSize(diameterTubeOut, epaisseurTubeRond))
                        {
                            // A tubeRondSizes match puts the body on the round-tube layer and
                            // labels it Tube rond.
                            string strTubeMaterialRond = "Tube rond";

                            bodyCurrent_Loop.Master.Layer = layerTubeRond;

                            AddPropertyTubeRond(bodyCurrent_Loop, strTubeMaterialRond, layerTubeRond);
                            RenameRond(component1, strTubeMaterialRond, diameterTubeOut, epaisseurTubeRond, tubeLength, bodyCurrent_Loop);

                            Angle(component1, strTubeMaterialRond, nblistSceneFace, bodyCurrent_Loop, frameTubeRond);
                        }
                        else
                        {
                            // Cylinders whose diameter and wall fit neither case go to misc.
                            bodyCurrent_Loop.Master.Layer = layerDivers;
                        }
                    }
                    else
                    {

                        // Planar path: measures the body in a frame built from the largest face's
                        // normal and the longest edge. It then finds the wall thickness and counts
                        // faces with SpaceClaim script commands before looking up the catalogue.
                        if (designFaceMaxAera.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Plane")
                        {
                            Direction directionDesignFaceMaxAera = Direction.DirX;
                            Direction directionEdgeLengthMax = Direction.DirY;


                            // Repeats the enclosing test, so this block always runs on the planar
                            // path.
                            if (designFaceMaxAera.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Plane")
                            {
                                // A plane's normal is the same everywhere, so evaluating at
                                // parameter (0, 0) is enough.
                                SurfaceEvaluation designFaceMaxAeraEvaluate = designFaceMaxAera.Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                                Point designFaceMaxAeraPoint = designFaceMaxAeraEvaluate.Point;


                                directionDesignFaceMaxAera = designFaceMaxAeraEvaluate.Normal.UnitVector.Direction;

                                // A straight longest edge gives the second axis. For a curved one,
                                // an arbitrary direction perpendicular to the normal is used,
                                // which always passes the perpendicular test below.
                                if (edgeLengthMax.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Line")
                                {
                                    directionEdgeLengthMax = edgeLengthMax.Shape.GetGeometry<Line>().Direction;
                                }

                                if (edgeLengthMax.Shape.Geometry.ToString() != "SpaceClaim.Api.V22.Geometry.Line")
                                {
                                    directionEdgeLengthMax = (directionDesignFaceMaxAera).ArbitraryPerpendicular;
                                }
                            }

                            // A straight longest edge not perpendicular to the largest face's
                            // normal cannot serve as an in-plane axis of the frame, so the body
                            // goes to misc.
                            if (!directionEdgeLengthMax.IsPerpendicular(directionDesignFaceMaxAera))
                            {
                                bodyCurrent_Loop.Master.Layer = layerDivers;
                                continue;
                            }

                            //Dimensions du corps dans le repere de la face principale
                            Frame frameTube = Frame.Create(Point.Origin, directionDesignFaceMaxAera, directionEdgeLengthMax);
                            Matrix mappingTube = Matrix.CreateMapping(frameTube);
                            // Box aligned with the face normal and the longest edge. After the
                            // ascending sort, index 0 is the width, index 1 the long side of the
                            // section and index 2 the length. Example: a 60×40 tube 2 m long gives
                            // 40, 60, 2000.
                            Box boxTube = bodyCurrent_Loop.Shape.GetBoundingBox(mappingTube.Inverse, true);
                            List<double> listSizeTube = new List<double>();
                            listSizeTube.Add(boxTube.Size.X * 1000);
                            listSizeTube.Add(boxTube.Size.Y * 1000);
                            listSizeTube.Add(boxTube.Size.Z * 1000);
                            listSizeTube.Sort();

                            // Wall thickness search: among planar faces parallel to the largest
                            // face, it keeps the smallest positive separation from that face.
                            // Coplanar faces, the largest face itself included, are at distance 0
                            // and skipped.
                            double distanceMin = double.PositiveInfinity;

                            List<double> listDistance = new List<double>();

                            List<IDocObject> listsurface = new List<IDocObject>();

                            IDesignFace designFaceSelectType = null;

                            foreach (IDesignFace loopSurface in listSceneFace)
                            {
                                // Only faces whose geometry class is named Plane take part.
                                if (loopSurface.Shape.Geometry.GetType().Name != "Plane") continue;

                                SurfaceEvaluation designFaceMaxAeraEvaluatePartentOpposite = loopSurface.Shape.Geometry.Evaluate(PointUV.Create(0, 0));

                                if (!designFaceMaxAeraEvaluatePartentOpposite.Normal.UnitVector.Direction.IsParallel(directionDesignFaceMaxAera)) continue;

                                double distEntreFaces;
                                distEntreFaces = loopSurface.Shape.GetClosestSeparation(designFaceMaxAera.Shape).Distance;

                                if (!(distEntreFaces > 0)) continue;
                                if (!(distEntreFaces < distanceMin)) continue;

                                distanceMin = distEntreFaces;
                                // A distance is added only when it is a new minimum, so the
                                // smallest value is the last one added and the sort below puts it
                                // first.
                                listDistance.Add(distEntreFaces * 1000);

                                // Remembers the nearest parallel face for the second face count
                                // further down.
                                designFaceSelectType = loopSurface;
                            }

                            listsurface.Add(designFaceSelectType);

                            // No parallel face at a positive distance means no measurable wall, so
                            // the body goes to misc.
                            if (listDistance.Count == 0)
                            {
                                bodyCurrent_Loop.Master.Layer = layerDivers;
                                continue;
                            }

                            listDistance.Sort();

                            var distance = listDistance[0];

                            // The script converts the selected body to faces and keeps those with
                            // the maximum area. The resulting selection count is how many faces
                            // share that area, for example 2 for the two large sides of a flat
                            // plate.
                            Window.ActiveWindow.ActiveContext.SingleSelection = bodiesList[0];
                            ScriptEnvironment scriptEnvironment = ScriptEnvironment.GetOrCreate(false);
                            scriptEnvironment.RunCommand("Selection.Create(Selection.Create(Window.ActiveWindow.ActiveContext.SingleSelection).ConvertToFaces().FilterMaxArea().Faces).SetActive()");

                            double selectSurfaceStart = window.ActiveContext.Selection.Count();

                            // Selects the tangent chain of the largest face, the faces smoothly
                            // joined to it. Its size is the first count matched against
                            // ProfileSize.Points, which is 8 in controlled tube entries and 1 in
                            // most profile entries.
                            window.ActiveContext.SingleSelection = designFaceMaxAera;
                            bool thicknessTubeCmd = scriptEnvironment.RunCommand("Selection.Create(Selection.Create(Window.ActiveWindow.ActiveContext.SingleSelection).ConvertToFaces().Head.Face.GetTangentChain()).SetActive()");

                            double idThicknessOtherSurface = window.ActiveContext.Selection.Count();

                            // Same count taken from the nearest parallel face, compared later
                            // against ProfileSize.PointsOther.
                            window.ActiveContext.SingleSelection = listsurface[0];

                            bool thicknessTubeOtherSurfaceCmd = scriptEnvironment.RunCommand("Selection.Create(Selection.Create(Window.ActiveWindow.ActiveContext.SingleSelection).ConvertToFaces().Head.Face.GetTangentChain()).SetActive()");

                            double idThicknessOtherSurfaceCount = window.ActiveContext.Selection.Count();


                            // When no nearest face was recorded, the second count is set to 1 in
                            // place of the script's result.
                            double condition_ThicknessOtherSurfaceNULL = 0;

                            if (designFaceSelectType != null)
                            {
                                condition_ThicknessOtherSurfaceNULL = idThicknessOtherSurfaceCount;
                            }

                            if (designFaceSelectType == null)
                            {
                                condition_ThicknessOtherSurfaceNULL = 1;

                            }

                            //longueur du tube
                            strLongueur = listSizeTube[1].ToString();
                            strLargeur = listSizeTube[0].ToString(); //largeur interne
                            strEpaisseurTube = distance.ToString();
                            // The largest box size is the piece length, which goes only to Rename.
                            tubeLength = listSizeTube[2].ToString();
                            strNumberPoints = idThicknessOtherSurface.ToString();
                            strSelectPointsMax = condition_ThicknessOtherSurfaceNULL.ToString();
                            strBossNumberPoints = selectSurfaceStart.ToString();

                            // Looks up the catalogue with the middle box size as length, the
                            // smallest as width, the wall thickness and both face counts. Example:
                            // 60.02, 39.98 and 3.2 round to 60, 40 and 3.2 and match the Tube
                            // rectangle 60×40×3.2 entry, whose Points of 0 ignores the counts.
                            ProfileSize profileSize = FindProfileSize(double.Parse(strLongueur), double.Parse(strLargeur), double.Parse(strEpaisseurTube), int.Parse(strNumberPoints), int.Parse(strSelectPointsMax));

                            if (profileSize != null)
                            {
                                // Only square-tube entries with SetLayer assign the layer here;
                                // every kind passes a layer to its AddProperty call.
                                switch (profileSize.Kind)
                                {
                                    case ProfileKind.TubeCarre:
                                        if (profileSize.SetLayer)
                                        {
                                            bodyCurrent_Loop.Master.Layer = layerTube;
                                        }

                                        AddPropertyTubeCarre(bodyCurrent_Loop, profileSize.Name, layerTube);
                                        Rename(component1, profileSize.Name, strLongueur, strLargeur, strEpaisseurTube, tubeLength, bodyCurrent_Loop);
                                        Angle(component1, profileSize.Name, nblistSceneFace, bodyCurrent_Loop, frameTube);
                                        break;

                                    case ProfileKind.TubeRectangle:
                                        AddPropertyTubeRectangle(bodyCurrent_Loop, profileSize.Name, layerTubeRectangle);
                                        Rename(component1, profileSize.Name, strLongueur, strLargeur, strEpaisseurTube, tubeLength, bodyCurrent_Loop);
                                        Angle(component1, profileSize.Name, nblistSceneFace, bodyCurrent_Loop, frameTube);
                                        break;

                                    case ProfileKind.PoutreHea:
                                        AddPropertyTube(bodyCurrent_Loop, profileSize.Name, layerProfil);
                                        break;

                                    default:
                                        AddPropertyTube(bodyCurrent_Loop, profileSize.Name, layerProfil);
                                        break;
                                }

                                // A catalogue match skips the plate and bend tests below.
                                continue;
                            }
                        }

                        //platine, tole pliee ou divers
                        if (Math.Round(double.Parse(strLargeur), 1) == Math.Round(double.Parse(strEpaisseurTube), 1) && int.Parse(strBossNumberPoints) == 2 && Math.Round(double.Parse(strEpaisseurTube), 1) <= 20)
                        {
                            // Plate test: the smallest box size equals the wall thickness to 0.1
                            // mm, exactly two faces share the largest area, and the thickness is
                            // at most 20 mm. Example: a 200×100×10 block gives width 10, thickness
                            // 10 and two 200×100 faces, so it becomes a platine.
                            RenameSheet(bodyCurrent_Loop, "platine", layerSheet);
                        }
                        else if (strNumberPoints == strSelectPointsMax && int.Parse(strSelectPointsMax) >= 2 && Math.Round(double.Parse(strEpaisseurTube), 1) <= 10 && int.Parse(strBossNumberPoints) >= 2)
                        {
                            // Bend test: both tangent-chain counts are equal and at least 2, the
                            // thickness is at most 10 mm, and at least two faces share the largest
                            // area.
                            RenameSheet(bodyCurrent_Loop, "bend", layerSheet);
                        }
                        else
                        {
                            // Anything left goes on the misc layer with a property value of a
                            // single dash.
                            bodyCurrent_Loop.Master.Layer = layerDivers;
                            string strDivers = "-";
                            AddPropertyDivers(bodyCurrent_Loop, strDivers, layerDivers);
                        }
                    }
                }

                #endregion
                // After all bodies are processed, the script deletes layers holding nothing, which
                // also removes any of the layers created above that stayed unused; then the
                // selection is cleared.
                ScriptEnvironment finisscriptEnv = ScriptEnvironment.GetOrCreate(false);
                finisscriptEnv.RunCommand("result = Layers.DeleteEmpties()");
                Window.ActiveWindow.ActiveContext.Selection = null;
            }
        }

        /// <summary>
        /// Linear scan of tubeRondSizes comparing both values rounded to 0.1 mm. Example: 60.3 and
        /// 3.98 round to 60.3 and 4.0 and match a row; 60.3 with 3.6 has no row and returns false.
        /// </summary>
        private static bool IsTubeRondSize(double diameterTubeOut, double epaisseurTubeRond)
        {
            for (int i = 0; i < tubeRondSizes.GetLength(0); i++)
            {
                if (Math.Round(diameterTubeOut, 1) == tubeRondSizes[i, 0] && Math.Round(epaisseurTubeRond, 1) == tubeRondSizes[i, 1])
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first entry in profileSizes order that Matches, or null. Example: 50, 50 and
        /// 5 with counts 1 and 6 fail the 50×50×5 Tube carré entry, which needs a first count of 8.
        /// They then match the 50×50 Cornière carré entry, since 1 equals 1 and 6 is at least 5.
        /// </summary>
        private static ProfileSize FindProfileSize(double longueur, double largeur, double epaisseur, int numberPoints, int numberPointsOther)
        {
            foreach (ProfileSize size in profileSizes)
            {
                if (size.Matches(longueur, largeur, epaisseur, numberPoints, numberPointsOther))
                {
                    return size;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds one square entry per thickness, with length equal to width, Digits 0 and exactly 8
        /// faces in both counts. For example, AddTubeCarre(sizes, 30, 1.5, 2, 2.6, 3.2) adds four
        /// 30×30 entries.
        /// </summary>
        private static void AddTubeCarre(List<ProfileSize> sizes, double cote, params double[] epaisseurs)
        {
            foreach (double epaisseur in epaisseurs)
            {
                sizes.Add(new ProfileSize(ProfileKind.TubeCarre, "Tube carré", cote, cote, epaisseur, 0, 8, 8, false, false));
            }
        }

        /// <summary>
        /// controlePoints true requires exactly 8 faces in both counts; false sets both to 0, so
        /// only the sizes are compared.
        /// </summary>
        private static void AddTubeRectangle(List<ProfileSize> sizes, string name, bool controlePoints, double longueur, double largeur, params double[] epaisseurs)
        {
            foreach (double epaisseur in epaisseurs)
            {
                sizes.Add(new ProfileSize(ProfileKind.TubeRectangle, name, longueur, largeur, epaisseur, 0, controlePoints ? 8 : 0, controlePoints ? 8 : 0, false, false));
            }
        }

        /// <summary>
        /// Adds one entry per thickness with the given kind, counts and comparison mode; Digits is
        /// 0 and SetLayer false for all of them.
        /// </summary>
        private static void AddProfil(List<ProfileSize> sizes, ProfileKind kind, string name, int points, int pointsOther, bool pointsOtherAtLeast, double longueur, double largeur, params double[] epaisseurs)
        {
            foreach (double epaisseur in epaisseurs)
            {
                sizes.Add(new ProfileSize(kind, name, longueur, largeur, epaisseur, 0, points, pointsOther, pointsOtherAtLeast, false));
            }
        }

        //Catalogue des profils, dans l'ordre de recherche
        private static List<ProfileSize> CreateProfileSizes()
        {
            // The four explicit square entries at the top use Digits 1, so their measured length
            // and width must round to the nominal value at 0.1 mm. The helper-built entries accept
            // anything that rounds to the whole millimetre.
            List<ProfileSize> sizes = new List<ProfileSize>();

            //Tube carré
            sizes.Add(new ProfileSize(ProfileKind.TubeCarre, "Tube carré", 20, 20, 2, 1, 8, 8, false, false));
            sizes.Add(new ProfileSize(ProfileKind.TubeCarre, "Tube carré", 20, 20, 2.6, 1, 8, 8, false, false));
            sizes.Add(new ProfileSize(ProfileKind.TubeCarre, "Tube carré", 22, 22, 2.3, 1, 8, 8, false, false));
            sizes.Add(new ProfileSize(ProfileKind.TubeCarre, "Tube carré", 25, 25, 2, 1, 8, 8, false, false));
            AddTubeCarre(sizes, 28, 2.5);
            AddTubeCarre(sizes, 30, 1.5, 2, 2.6, 3.2);
            // The ALU 35×35×2 entry uses no face counts and, like the next two entries, sets the
            // layer.
            sizes.Add(new ProfileSize(ProfileKind.TubeCarre, "Tube carré ALU", 35, 35, 2, 0, 0, 0, false, true));
            sizes.Add(new ProfileSize(ProfileKind.TubeCarre, "Tube carré", 35, 35, 2.5, 0, 8, 8, false, true));
            sizes.Add(new ProfileSize(ProfileKind.TubeCarre, "Tube carré", 40, 40, 2, 0, 8, 8, false, true));
            AddTubeCarre(sizes, 40, 2.5, 2.6, 3, 4);
            AddTubeCarre(sizes, 45, 2.5, 4);
            AddTubeCarre(sizes, 50, 2, 3, 3.2, 4, 5);
            AddTubeCarre(sizes, 60, 3, 3.2, 4, 5, 6);
            AddTubeCarre(sizes, 70, 2, 3, 3.2, 4, 5, 6);
            AddTubeCarre(sizes, 80, 2, 3, 3.2, 3.6, 4, 5, 6, 8);
            AddTubeCarre(sizes, 90, 3, 3.2, 4, 5, 6, 6.3, 8);
            AddTubeCarre(sizes, 100, 3, 3.2, 4, 5, 6, 6.3, 8, 10);
            AddTubeCarre(sizes, 110, 4, 5);
            AddTubeCarre(sizes, 120, 3, 3.2, 4, 5, 6, 6.3, 8, 10);
            AddTubeCarre(sizes, 125, 4, 5, 6);
            AddTubeCarre(sizes, 140, 3.6, 4, 5, 6, 6.3, 8, 10);
            AddTubeCarre(sizes, 150, 4, 5, 6, 6.3, 8, 10);
            AddTubeCarre(sizes, 160, 4, 5, 6, 6.3, 8, 10);
            AddTubeCarre(sizes, 180, 4, 5, 6, 6.3, 8, 10, 12.5);
            AddTubeCarre(sizes, 200, 5, 6, 6.3, 8, 10, 12.5);
            AddTubeCarre(sizes, 220, 5, 6, 6.3, 8, 10);
            AddTubeCarre(sizes, 250, 5.9, 6, 6.3, 8, 10, 12);
            AddTubeCarre(sizes, 260, 5.9, 6.3, 8, 10);
            AddTubeCarre(sizes, 300, 7.1, 8, 10);
            AddTubeCarre(sizes, 350, 8, 10);
            AddTubeCarre(sizes, 400, 10);

            //Tube rectangle
            AddTubeRectangle(sizes, "Tube rectangle", false, 35, 20, 2.5);
            AddTubeRectangle(sizes, "Tube rectangle", false, 50, 20, 2);
            AddTubeRectangle(sizes, "Tube rectangle", false, 50, 25, 2.5);
            AddTubeRectangle(sizes, "Tube rectangle", false, 50, 30, 2.6, 3, 3.2);
            // Controlled rectangular entries need 8 faces in both counts; the 50×30 thicknesses
            // just above match on sizes alone.
            AddTubeRectangle(sizes, "Tube rectangle", true, 50, 30, 4);
            AddTubeRectangle(sizes, "Tube rectangle ALU", false, 60, 20, 1.2);
            AddTubeRectangle(sizes, "Tube rectangle", false, 60, 30, 2, 3);
            AddTubeRectangle(sizes, "Tube rectangle ALU", false, 60, 40, 1.2);
            AddTubeRectangle(sizes, "Tube rectangle", false, 60, 40, 3.2);
            AddTubeRectangle(sizes, "Tube rectangle", true, 60, 40, 5);
            AddTubeRectangle(sizes, "Tube rectangle", false, 70, 30, 3);
            AddTubeRectangle(sizes, "Tube rectangle", false, 70, 35, 3);
            AddTubeRectangle(sizes, "Tube rectangle", false, 70, 40, 3.2, 4, 5);
            AddTubeRectangle(sizes, "Tube rectangle", true, 80, 40, 3, 3.2, 4, 5, 6, 6.5);
            AddTubeRectangle(sizes, "Tube rectangle", true, 80, 50, 3, 4);
            AddTubeRectangle(sizes, "Tube rectangle", true, 80, 60, 5);
            AddTubeRectangle(sizes, "Tube rectangle", false, 90, 50, 3, 3.2, 3.6, 4, 5);
            AddTubeRectangle(sizes, "Tube rectangle", false, 100, 40, 3);
            AddTubeRectangle(sizes, "Tube rectangle", false, 100, 50, 3, 3.2, 3.6, 4, 5);
            AddTubeRectangle(sizes, "Tube rectangle", false, 100, 60, 3, 3.2, 3.6, 4, 5, 6.3);
            AddTubeRectangle(sizes, "Tube rectangle", false, 120, 60, 3, 3.2, 3.6, 4, 5, 6.3, 8);
            AddTubeRectangle(sizes, "Tube rectangle", false, 120, 80, 3.2, 4, 5, 6.3, 8, 10);
            AddTubeRectangle(sizes, "Tube rectangle", false, 140, 40, 3, 3.2);
            AddTubeRectangle(sizes, "Tube rectangle", false, 140, 60, 3);
            AddTubeRectangle(sizes, "Tube rectangle", false, 140, 80, 4, 5, 6.3, 8, 10);
            AddTubeRectangle(sizes, "Tube rectangle", false, 150, 50, 3, 4);
            AddTubeRectangle(sizes, "Tube rectangle", false, 150, 80, 4);
            AddTubeRectangle(sizes, "Tube rectangle", false, 150, 100, 3, 4, 5, 8, 10);
            AddTubeRectangle(sizes, "Tube rectangle", false, 160, 80, 3.2, 4, 5, 6.3, 8, 10);
            AddTubeRectangle(sizes, "Tube rectangle", false, 180, 80, 4);
            AddTubeRectangle(sizes, "Tube rectangle", false, 180, 100, 3.6, 5, 8, 10);
            // Thickness order inside one call does not matter; each value becomes its own entry.
            AddTubeRectangle(sizes, "Tube rectangle", false, 200, 100, 3, 5, 6.3, 8, 10, 4);
            AddTubeRectangle(sizes, "Tube rectangle", false, 200, 120, 4, 5, 6.3, 8, 10);
            AddTubeRectangle(sizes, "Tube rectangle", false, 250, 100, 5);
            AddTubeRectangle(sizes, "Tube rectangle", false, 300, 100, 4);

            //HEA
            AddProfil(sizes, ProfileKind.PoutreHea, "HEA", 0, 0, false, 100, 90, 8);
            // Each HEA height is listed with two or three widths, each a separate entry with no
            // face counts.
            AddProfil(sizes, ProfileKind.PoutreHea, "HEA", 0, 0, false, 100, 96, 8);
            AddProfil(sizes, ProfileKind.PoutreHea, "HEA", 0, 0, false, 120, 110, 8);
            AddProfil(sizes, ProfileKind.PoutreHea, "HEA", 0, 0, false, 120, 114, 8);
            AddProfil(sizes, ProfileKind.PoutreHea, "HEA", 0, 0, false, 140, 130, 8.5);
            AddProfil(sizes, ProfileKind.PoutreHea, "HEA", 0, 0, false, 140, 133, 8.5);
            AddProfil(sizes, ProfileKind.PoutreHea, "HEA", 0, 0, false, 160, 150, 9);
            AddProfil(sizes, ProfileKind.PoutreHea, "HEA", 0, 0, false, 160, 152, 9);
            AddProfil(sizes, ProfileKind.PoutreHea, "HEA", 0, 0, false, 180, 170, 9.5);
            AddProfil(sizes, ProfileKind.PoutreHea, "HEA", 0, 0, false, 180, 171, 9.5);
            AddProfil(sizes, ProfileKind.PoutreHea, "HEA", 0, 0, false, 180, 174, 9.5);
            AddProfil(sizes, ProfileKind.PoutreHea, "HEA", 0, 0, false, 200, 190, 10);
            AddProfil(sizes, ProfileKind.PoutreHea, "HEA", 0, 0, false, 220, 210, 11);
            AddProfil(sizes, ProfileKind.PoutreHea, "HEA", 0, 0, false, 240, 230, 12);
            AddProfil(sizes, ProfileKind.PoutreHea, "HEA", 0, 0, false, 260, 250, 12.5);
            AddProfil(sizes, ProfileKind.PoutreHea, "HEA", 0, 0, false, 280, 270, 13);
            AddProfil(sizes, ProfileKind.PoutreHea, "HEA", 0, 0, false, 300, 290, 14);

            //HEB
            AddProfil(sizes, ProfileKind.Profil, "HEB", 1, 5, false, 100, 100, 10);
            // HEB entries need exactly 1 face in the largest face's chain and exactly 5 in the
            // opposite one.
            AddProfil(sizes, ProfileKind.Profil, "HEB", 1, 5, false, 120, 120, 11);
            AddProfil(sizes, ProfileKind.Profil, "HEB", 1, 5, false, 140, 140, 12);
            AddProfil(sizes, ProfileKind.Profil, "HEB", 1, 5, false, 160, 160, 13);
            AddProfil(sizes, ProfileKind.Profil, "HEB", 1, 5, false, 180, 180, 14);
            AddProfil(sizes, ProfileKind.Profil, "HEB", 1, 5, false, 200, 200, 15);
            AddProfil(sizes, ProfileKind.Profil, "HEB", 1, 5, false, 220, 220, 16);
            AddProfil(sizes, ProfileKind.Profil, "HEB", 1, 5, false, 240, 240, 17);
            AddProfil(sizes, ProfileKind.Profil, "HEB", 1, 5, false, 260, 260, 17.5);
            AddProfil(sizes, ProfileKind.Profil, "HEB", 1, 5, false, 280, 280, 18);
            AddProfil(sizes, ProfileKind.Profil, "HEB", 1, 5, false, 300, 300, 19);

            //UPN
            AddProfil(sizes, ProfileKind.Profil, "UPN", 1, 9, false, 60, 30, 6);
            // UPN entries need counts of exactly 1 and 9.
            AddProfil(sizes, ProfileKind.Profil, "UPN", 1, 9, false, 80, 45, 6);
            AddProfil(sizes, ProfileKind.Profil, "UPN", 1, 9, false, 100, 50, 6);
            AddProfil(sizes, ProfileKind.Profil, "UPN", 1, 9, false, 120, 55, 7);
            AddProfil(sizes, ProfileKind.Profil, "UPN", 1, 9, false, 140, 60, 6.7, 7);
            AddProfil(sizes, ProfileKind.Profil, "UPN", 1, 9, false, 160, 65, 7.5);
            AddProfil(sizes, ProfileKind.Profil, "UPN", 1, 9, false, 180, 65, 8);
            AddProfil(sizes, ProfileKind.Profil, "UPN", 1, 9, false, 200, 75, 8.2, 8.5);
            AddProfil(sizes, ProfileKind.Profil, "UPN", 1, 9, false, 220, 80, 8.7, 9);
            AddProfil(sizes, ProfileKind.Profil, "UPN", 1, 9, false, 240, 85, 9.5);
            AddProfil(sizes, ProfileKind.Profil, "UPN", 1, 9, false, 260, 90, 10);
            AddProfil(sizes, ProfileKind.Profil, "UPN", 1, 9, false, 280, 95, 10);
            AddProfil(sizes, ProfileKind.Profil, "UPN", 1, 9, false, 300, 100, 10);
            AddProfil(sizes, ProfileKind.Profil, "UPN", 1, 9, false, 320, 100, 14);
            AddProfil(sizes, ProfileKind.Profil, "UPN", 1, 9, false, 350, 100, 14);
            AddProfil(sizes, ProfileKind.Profil, "UPN", 1, 9, false, 400, 110, 14);

            //UPE
            AddProfil(sizes, ProfileKind.Profil, "UPE", 1, 5, false, 80, 50, 4);
            // UPE entries need counts of exactly 1 and 5.
            AddProfil(sizes, ProfileKind.Profil, "UPE", 1, 5, false, 100, 55, 4.5);
            AddProfil(sizes, ProfileKind.Profil, "UPE", 1, 5, false, 120, 60, 5);
            AddProfil(sizes, ProfileKind.Profil, "UPE", 1, 5, false, 140, 65, 5);
            AddProfil(sizes, ProfileKind.Profil, "UPE", 1, 5, false, 160, 70, 5.5);
            AddProfil(sizes, ProfileKind.Profil, "UPE", 1, 5, false, 180, 75, 5.5);
            AddProfil(sizes, ProfileKind.Profil, "UPE", 1, 5, false, 200, 80, 6);
            AddProfil(sizes, ProfileKind.Profil, "UPE", 1, 5, false, 220, 85, 6.5);
            AddProfil(sizes, ProfileKind.Profil, "UPE", 1, 5, false, 240, 90, 7);
            AddProfil(sizes, ProfileKind.Profil, "UPE", 1, 5, false, 270, 95, 7.5);
            AddProfil(sizes, ProfileKind.Profil, "UPE", 1, 5, false, 300, 100, 9.5);
            AddProfil(sizes, ProfileKind.Profil, "UPE", 1, 5, false, 330, 105, 11);
            AddProfil(sizes, ProfileKind.Profil, "UPE", 1, 5, false, 360, 110, 12);
            AddProfil(sizes, ProfileKind.Profil, "UPE", 1, 5, false, 400, 115, 13.5);

            //IPE
            AddProfil(sizes, ProfileKind.Profil, "IPE", 0, 0, false, 80, 46, 3.8);
            // IPE, IPN and HE M entries are matched on sizes only.
            AddProfil(sizes, ProfileKind.Profil, "IPE", 0, 0, false, 100, 55, 4.1);
            AddProfil(sizes, ProfileKind.Profil, "IPE", 0, 0, false, 120, 64, 4.4);
            AddProfil(sizes, ProfileKind.Profil, "IPE", 0, 0, false, 140, 73, 4.7);
            AddProfil(sizes, ProfileKind.Profil, "IPE", 0, 0, false, 160, 82, 5);
            AddProfil(sizes, ProfileKind.Profil, "IPE", 0, 0, false, 180, 91, 5.3);
            AddProfil(sizes, ProfileKind.Profil, "IPE", 0, 0, false, 200, 100, 5.6);
            AddProfil(sizes, ProfileKind.Profil, "IPE", 0, 0, false, 220, 110, 5.9);
            AddProfil(sizes, ProfileKind.Profil, "IPE", 0, 0, false, 240, 120, 6.2);
            AddProfil(sizes, ProfileKind.Profil, "IPE", 0, 0, false, 270, 135, 6.6);
            AddProfil(sizes, ProfileKind.Profil, "IPE", 0, 0, false, 300, 150, 7.1);

            //IPN
            AddProfil(sizes, ProfileKind.Profil, "IPN", 0, 0, false, 100, 50, 4.5);
            AddProfil(sizes, ProfileKind.Profil, "IPN", 0, 0, false, 120, 58, 5.1);
            AddProfil(sizes, ProfileKind.Profil, "IPN", 0, 0, false, 140, 66, 5.7);
            AddProfil(sizes, ProfileKind.Profil, "IPN", 0, 0, false, 160, 74, 6.3);
            AddProfil(sizes, ProfileKind.Profil, "IPN", 0, 0, false, 180, 82, 6.9);
            AddProfil(sizes, ProfileKind.Profil, "IPN", 0, 0, false, 200, 90, 7.5);
            AddProfil(sizes, ProfileKind.Profil, "IPN", 0, 0, false, 220, 98, 8.1);
            AddProfil(sizes, ProfileKind.Profil, "IPN", 0, 0, false, 240, 106, 8.7);
            AddProfil(sizes, ProfileKind.Profil, "IPN", 0, 0, false, 260, 113, 9.4);
            // The 260 mm height appears with widths 113 and 119, and width 119 appears again with
            // a 280 mm height and a different thickness.
            AddProfil(sizes, ProfileKind.Profil, "IPN", 0, 0, false, 260, 119, 9.4);
            AddProfil(sizes, ProfileKind.Profil, "IPN", 0, 0, false, 280, 119, 10.1);
            AddProfil(sizes, ProfileKind.Profil, "IPN", 0, 0, false, 300, 125, 10.8);

            //HE M
            AddProfil(sizes, ProfileKind.Profil, "HE180M", 0, 0, false, 200, 186, 24);

            //Cornière rectangle
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 5, true, 30, 20, 3);
            // Cornière entries take the second count as a minimum, 5 for a few sizes and 7 for
            // most.
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 30, 20, 4);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 40, 20, 4);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 40, 25, 4);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 45, 30, 5);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 50, 30, 4, 5);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 50, 40, 5);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 60, 30, 5, 6);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 60, 40, 5, 6);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 60, 50, 6, 8);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 65, 50, 5, 6, 8);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 70, 50, 6, 7);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 75, 50, 6, 8);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 80, 40, 6, 8);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 80, 60, 6, 7, 8);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 90, 60, 8);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 90, 65, 6, 8);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 90, 75, 8, 10, 13);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 100, 50, 6, 8, 10);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 100, 65, 7);
            // This 100×65×8 entry accepts a lower minimum of 5, unlike its 7 and 10 mm neighbours.
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 5, true, 100, 65, 8);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 100, 65, 10);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 100, 75, 8, 10, 12);
            AddProfil(sizes, ProfileKind.Profil, "Cornière rectangle", 1, 7, true, 100, 90, 10, 13);

            //Cornière carré
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 7, true, 20, 20, 3);
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 7, true, 25, 25, 3, 4);
            // Square angle entries switch between minima of 5 and 7 depending on size and
            // thickness.
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 5, true, 30, 30, 3);
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 7, true, 30, 30, 4);
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 7, true, 35, 35, 4, 5);
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 5, true, 40, 40, 3);
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 7, true, 40, 40, 4, 5);
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 5, true, 45, 45, 4);
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 7, true, 45, 45, 5);
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 5, true, 50, 50, 4, 5);
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 7, true, 50, 50, 6, 7, 8, 9);
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 7, true, 55, 55, 4, 5, 6, 8);
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 7, true, 60, 60, 4, 5, 6, 7, 8, 10);
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 7, true, 65, 65, 6, 8);
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 7, true, 70, 70, 6, 7);
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 7, true, 80, 80, 6, 8, 10);
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 7, true, 90, 90, 7, 8, 9, 10);
            AddProfil(sizes, ProfileKind.Profil, "Cornière carré", 1, 7, true, 100, 100, 8, 10, 12);

            return sizes;
        }
    }
}
