/*
 * Licensed command that computes a cut perimeter for each tube body in the active document's main
 * part and stores it in millimetres on the owning part as the custom property "perimeter decoupe".
 * Layer names mark bodies as tubes. For round tubes the value is the summed edge length of the
 * largest face when that face is cylindrical. Square and rectangular tubes add the longest loop of
 * certain faces to the inner loops of the faces tangent to the largest face. That path sets the
 * selection and runs SpaceClaim script commands whose results are read back from the selection,
 * which is cleared at the end. A part that already has the property keeps its value.
 */
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Examples.Properties;
using System.Drawing;
using System.Windows.Forms;

using Cryptlex;
using System.Collections.Generic;
using System;
using System.Linq;
using Point = SpaceClaim.Api.V22.Geometry.Point;
using SpaceClaim.Api.V22.Unsupported;

namespace SpaceClaim.Api.V22.Examples
{
    class PerimeterTubeCapsule : CommandCapsule
    {
        /// <summary>
        /// Identifier the base class registers the command under.
        /// </summary>
        public const string CommandName = "Tube_v25r1.PerimeterTube";


        public PerimeterTubeCapsule() : base(CommandName, Resources.PerimeterTubeText, Resources.PerimeterTube, Resources.PerimeterTubeHint)
        {

        }

        protected override void OnInitialize(Command command)
        {
            // no need to turn off IsEnabled property here as Update event is typically processed (at least once) before button is displayed for the first time
            command.IsEnabled = false;
        }
        protected override void OnUpdate(Command command)
        {
            // Off by default, so an exception from the licensing calls leaves the command
            // disabled.
            command.IsEnabled = false;

            try
            {
                string licenseFileContents = @"YOUR-PRODUCT-DATA";
                string productId = "YOUR-PRODUCT-ID";
                LexActivator.SetProductData(licenseFileContents);
                LexActivator.SetProductId(productId, LexActivator.PermissionFlags.LA_USER);
                int t = LexActivator.IsLicenseGenuine(); int kk = LexActivator.IsTrialGenuine();

                // Unlike the gravure command, no selection is needed, because Perimeter scans the
                // whole main part.
                if (t == LexActivator.LA_OK || kk == LexActivator.LA_OK)
                {
                    string xx = "License is activated: " + t;

                    command.IsEnabled = true;
                }
                else
                {
                    string xx1 = "License is not activated: " + t;

                    command.IsEnabled = false;
                }

            }
            catch (LexActivatorException ex)
            {
                string ss = "Error code: " + ex.Code + " Error message: " + ex.Message;
                MessageBox.Show(ss);
            }

        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            Perimeter();
        }

        static void Perimeter()
        {
            Window window = Window.ActiveWindow;
            // Without an active window there is no document to scan, so nothing is done.
            if (window == null)
                return;
            Part part = Window.ActiveWindow.Document.MainPart;
            Document doc = Window.ActiveWindow.Document;
            // API lengths are in metres and areas in square metres, which is why values are
            // multiplied by 1000 when they are stored as millimetres.
            double P = 0.0;


            // We create a collection with all the DesignBody of the scene
            ICollection<IComponent> list1 = part.GetDescendants<IComponent>();
            // GetDescendants covers the whole main part, so bodies inside nested components are
            // included.
            ICollection<IDesignBody> designBodies = part.GetDescendants<IDesignBody>();
            // Gathers every square or rectangular tube body met so far, in processing order; it is
            // set as the selection, and its first element seeds the max-area script.
            List<IDocObject> listTransf = new List<IDocObject>();

            /// We loop through this body collection, one by one we will test to see if they are tubes
            foreach (IDesignBody designBody in designBodies)
            {
                IComponent component = designBody.GetAncestor<IComponent>();
                // Part owning the body; its master is where the perimeter property is written.
                IPart beam = designBody.GetAncestor<IPart>();

                // If this body is not a beam we pass to the next body (contine)
                if (designBody.GetType().Name == "DesignBodyGeneral")
                {
                    // Bodies whose runtime type name is DesignBodyGeneral are skipped when their
                    // part is flat or their layer is not one of the three tube layers.
                    if (beam.Master.Type == PartType.Flat)
                    {

                        continue;
                    }
                    if (designBody.Master.Layer.Name != "tube carre" && designBody.Master.Layer.Name != "tube rond" && designBody.Master.Layer.Name != "tube rectangle")
                    {
                        continue;
                    }
                }

                // Plain DesignBody results get only the layer filter; a body whose type name
                // matches neither name goes on without filtering.
                if (designBody.GetType().Name == "DesignBody")
                {
                    beam = designBody.GetAncestor<IPart>();
                    if (designBody.Master.Layer.Name != "tube carre" && designBody.Master.Layer.Name != "tube rond" && designBody.Master.Layer.Name != "tube rectangle")
                    {
                        continue;
                    }
                }

                // We collect all the faces of the body in order to calculate the area of each face which will allow us to find, by comparison, the largest face of each tube, this face is used as a reference for coping faces
                ICollection<IDesignFace> designFaces = designBody.Faces;
                int count = designFaces.Count;

                List<IDocObject> listFace = new List<IDocObject>();
                // Largest face by area. The comparison is strict, so on a tie the first face
                // reached wins: areas 0.002, 0.005, 0.005 pick the second face.
                double maxArea = 0;
                IDesignFace face = null;
                foreach (IDesignFace fa in designFaces)
                {
                    double area1 = fa.Shape.Area;
                    if (area1 > maxArea)
                    {
                        maxArea = area1;
                        face = fa;
                    }
                }
                listFace.Add(face);
                // The string form of the largest face's geometry picks the case: a procedural
                // surface does nothing more for this body, a cone skips the body, and any other
                // surface goes to the layer-specific calculation.
                if (face.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.ProceduralSurface")
                {

                }
                else if (face.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Cone")
                {
                    continue;
                }
                else
                {
                    // if rond
                    if (designBody.Master.Layer.Name == "tube rond")
                    {
                        // if it's the top or bottom face we have a cylinder
                        if (face.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Cylinder")
                        {
                            // calcul de l'aire de la coupe -> recherche de la courbe et calcul de sa longueur
                            ICollection<IDesignEdge> allEdges = face.Edges;
                            // Round tube perimeter is the total length of the largest face's
                            // edges. Example: two edges of 0.0942 m each sum to 0.1884 m, which is
                            // stored as 188.4.
                            double distance = 0;
                            double perimeter = 0;
                            foreach (IDesignEdge edge in allEdges)
                            {
                                distance += edge.Shape.Length;
                            }
                            perimeter = Math.Round(distance * 1000, 1);
                            // The check comes after the calculation, so only the write is skipped
                            // and the existing value stays.
                            if (beam.Master.CustomProperties.ContainsKey("perimeter decoupe"))
                            {
                                continue;
                            }

                            // Stored as text through ToString, so the decimal separator follows
                            // the current culture.
                            CustomPartProperty.Create(beam.Master, "perimeter decoupe", perimeter.ToString());
                        }
                    }//fin if rond
                    if (designBody.Master.Layer.Name == "tube carre" || designBody.Master.Layer.Name == "tube rectangle")
                    {
                        string l = "";
                        string e1 = "";
                        string e2 = "";
                        string e3 = "";
                        string e = "";

                        listTransf.Add(designBody);

                        // Running sum, for this body, of the longest loop of each qualifying face.
                        double distanceOuterLoops = 0;

                        /// Calcul de length if squared beam

                        foreach (IDesignFace designFace in designFaces)
                        {
                            // We have created tubes configured in a similar way, having an external ring on several faces but with identical perimeters, we collect the faces of each body and store in a list surface lengths of each of them loop that is in the same plane as the face
                            if (designFace.Edges.Count() == 12 || (designFace.Edges.Count() == 16 && designFace.Shape.Area < 0.004))
                            {
                                // Only faces with exactly 12 edges, or with 16 edges and less than
                                // 0.004 square metres of area, are measured. For each one, the
                                // edge lengths of every loop are summed per loop.
                                int i = 0;
                                int i1 = 0;
                                double length = 0;
                                int indLoop = 0;
                                List<double> listLoop = new List<double>();
                                foreach (SpaceClaim.Api.V22.Modeler.Loop loop in designFace.Master.Shape.Loops)
                                {
                                    double distanceLoop = 0;
                                    indLoop += 1;
                                    foreach (SpaceClaim.Api.V22.Modeler.Edge edge in loop.Edges)
                                    {

                                        length = edge.Length;

                                        distanceLoop += length;

                                    }
                                    listLoop.Add(distanceLoop); // on a tous les loops de toutes les faces mais ils peuvent etre melanges car les faces sont possiblement de longueurs differentes
                                }
                                // on classe les loops par ordre decroissant et on prend le premier dans la liste qui est le plus grand, on peut être sur que les faces sont du meme rectangle
                                listLoop.Sort();
                                // Sorting ascending and then reversing puts the longest loop
                                // first. Loops of 0.28 and 0.32 become [0.32, 0.28], so 0.32 is
                                // added.
                                listLoop.Reverse();
                                distanceOuterLoops += listLoop[0]; // on prend le premiers car c'est le plus elarge dans la liste

                            }
                        }
                        // At this point P holds only the outer loops; it is replaced below once
                        // the inner cut loops are added.
                        P = distanceOuterLoops;


                        /// Recalcul de largeur et épaisseur apres decoupage

                        //on sélectionne la pui de contour la plus grande avec une ligne parallele du tube et on selectionne les cotes du contour de decoupe

                        window.ActiveContext.Selection = listTransf;

                        // The longest edge of the body is used as the tube axis direction when it
                        // is a straight line.
                        ICollection<IDesignEdge> beamEdges = designBody.Edges;

                        double max = 0;
                        IDesignEdge findedge = null;
                        foreach (IDesignEdge edge in beamEdges)
                        {
                            double edgelength = edge.Shape.Length;
                            if (edgelength > max)
                            {
                                max = edgelength;
                                findedge = edge;
                            }
                        }
                        // on cherche Ux et Uy la normale et la longueur de l'axe du tube pour trouver longeur, largeur et epaisseur
                        if (face.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Plane")
                        {
                            // Uz is the largest face's normal at parameter (0,0). Uy is the
                            // longest edge's direction, or an arbitrary perpendicular to Uz when
                            // that edge is not a line. This path runs only when the largest face
                            // is planar.
                            Direction Uz = Direction.DirX; Direction Uy = Direction.DirY; SurfaceEvaluation xyz1 = face.Shape.Geometry.Evaluate(PointUV.Create(0, 0)); Point vv = xyz1.Point; Uz = xyz1.Normal.UnitVector.Direction;
                            if (findedge.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Line") { Uy = findedge.Shape.GetGeometry<Line>().Direction; }
                            else if (findedge.Shape.Geometry.ToString() != "SpaceClaim.Api.V22.Geometry.Line") // si on a pas de ligne de direction alors on prend une perpendiculaire 
                            {
                                Uy = Uz.ArbitraryPerpendicular;

                            }

                            Frame frame = Frame.Create(Point.Origin, Uz, Uy);
                            // Mapping built from a frame at the origin with Uz as its X direction
                            // and Uy as its Y.
                            SpaceClaim.Api.V22.Geometry.Matrix map = SpaceClaim.Api.V22.Geometry.Matrix.CreateMapping(frame);

                            // Through the inverse mapping, the bounding box is measured in that
                            // frame, so its sizes follow the face normal, the edge direction and
                            // the third axis.
                            Box box = designBody.Shape.GetBoundingBox(map.Inverse, true);
                            List<double> listTube = new List<double>();
                            List<IDesignFace> listFroid = new List<IDesignFace>();
                            listTube.Add(Math.Round(box.Size.X * 1000, 2));
                            listTube.Add(Math.Round(box.Size.Y * 1000, 2));
                            listTube.Add(Math.Round(box.Size.Z * 1000, 2));
                            // After the ascending sort, listTube[0] is the smallest extent and
                            // listTube[2] the largest, in millimetres to two decimals.
                            listTube.Sort();
                            double dist = Double.PositiveInfinity;
                            List<double> listDist = new List<double>();
                            List<IDocObject> listObjDecoupe = new List<IDocObject>();
                            IDesignFace faceFroid = null;


                            // Among planar faces whose normal is parallel to Uz, the nearest one
                            // at a non-zero distance from the largest face becomes faceFroid. A
                            // zero distance excludes the largest face itself and faces touching
                            // it.
                            foreach (IDesignFace face1 in designFaces)
                            {
                                if (face1.Shape.Geometry.GetType().Name != "Plane")
                                { continue; }
                                SurfaceEvaluation xyz = face1.Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                                if (xyz.Normal.UnitVector.Direction.IsParallel(Uz)) // si face plane face decoupe on calcule la distance par rapport à la face decoupe
                                {
                                    double dist1 = face1.Shape.GetClosestSeparation(face.Shape).Distance;
                                    if (dist1 > 0)
                                    {
                                        // listDist gets each new minimum in millimetres. Distances
                                        // 0.003, 0.005, 0.002 add 3 and then 2, and after sorting
                                        // minDist is 2.
                                        if (dist1 < dist)
                                        { dist = dist1; listDist.Add(dist1 * 1000); faceFroid = face1; }
                                    }

                                }

                            }

                            listObjDecoupe.Add(faceFroid);
                            listDist.Sort();
                            double minDist = listDist[0];

                            // Script commands act on the active selection, so the selection is set
                            // before each run and read back afterwards. The first script turns
                            // that selection into faces and keeps those that pass FilterMaxArea;
                            // nbMax is how many it kept.
                            window.ActiveContext.SingleSelection = listTransf[0];
                            ScriptEnvironment env = ScriptEnvironment.GetOrCreate(false); bool res = env.RunCommand("Selection.Create(Selection.Create(Window.ActiveWindow.ActiveContext.SingleSelection).ConvertToFaces().FilterMaxArea().Faces).SetActive()"); double nbMax = Window.ActiveWindow.ActiveContext.Selection.Count();


                            // The second script starts from the largest face and selects its
                            // tangent chain; those faces are the ones scanned for inner loops
                            // next.
                            window.ActiveContext.SingleSelection = listFace[0];
                            bool res2 = env.RunCommand("Selection.Create(Selection.Create(Window.ActiveWindow.ActiveContext.SingleSelection).ConvertToFaces().Head.Face.GetTangentChain()).SetActive()"); double nbMin = Window.ActiveWindow.ActiveContext.Selection.Count();

                            ICollection<IDocObject> collDecoupe = Window.ActiveWindow.ActiveContext.Selection;

                            ICollection<SpaceClaim.Api.V22.Modeler.Loop> loopsdecoupe = null;
                            IDesignFace faceRect = null;
                            double PerimeterLoop = 0;
                            // Non-planar faces in the chain are skipped, and a planar face counts
                            // only when it has more than one loop.
                            foreach (IDocObject obj in collDecoupe)
                            {
                                faceRect = obj as IDesignFace;
                                if (faceRect.Shape.Geometry.GetType().Name != "Plane")
                                { continue; }
                                loopsdecoupe = faceRect.Master.Shape.Loops;

                                if (loopsdecoupe.Count() > 1)
                                {

                                    List<double> listLoopLength = new List<double>();
                                    foreach (SpaceClaim.Api.V22.Modeler.Loop loop in loopsdecoupe)
                                    {
                                        double d1 = 0;
                                        foreach (SpaceClaim.Api.V22.Modeler.Edge edge in loop.Edges)
                                        {
                                            d1 += edge.Length;
                                        }
                                        listLoopLength.Add(d1);
                                    }

                                    listLoopLength.Sort();
                                    listLoopLength.Reverse();

                                    // The longest loop is treated as the outer boundary and
                                    // dropped, and the rest are added. Loops 0.40, 0.12 and 0.08
                                    // add 0.20.
                                    listLoopLength.RemoveAt(0);
                                    PerimeterLoop += listLoopLength.Sum();

                                }
                            }

                            // Final perimeter is the outer loops plus the inner cut loops. For
                            // example, 0.6 + 0.2 m is stored as 800.
                            P = distanceOuterLoops + PerimeterLoop;

                            if (beam.Master.CustomProperties.ContainsKey("perimeter decoupe"))
                            {
                                continue;
                            }

                            CustomPartProperty.Create(beam.Master, "perimeter decoupe", Math.Round(P * 1000, 1).ToString());
                            e2 = listTube[1].ToString();
                            e1 = listTube[0].ToString();
                            e = listDist[0].ToString();
                            e3 = listTube[2].ToString();
                            l = nbMin.ToString();
                        }

                    }
                }
            }
            // Clears the selection that the tube calculations replaced, so nothing is selected
            // after the command ends.
            window.ActiveContext.Selection = null;
        }
        /// <summary>
        /// For each selected body, face or edge, told apart by runtime type name, every edge of the
        /// owning body is copied as a design curve in the main part, and that body is then deleted.
        /// Plain and General type names are handled the same way.
        /// </summary>
        static void CopyEdges()
        {
            Window window = Window.ActiveWindow;
            if (window == null)
                return;

            Part part = Window.ActiveWindow.Document.MainPart;

            // Read once, before any deletions start.
            ICollection<IDocObject> coll = window.ActiveContext.Selection;

            foreach (IDocObject we in coll)
            {
                if (we.GetType().Name == "DesignBody")
                {
                    IDesignBody db = we as IDesignBody;
                    ICollection<IDesignEdge> edges = db.Edges;
                    foreach (IDesignEdge edge in edges)
                    {
                        ITrimmedCurve tc = edge.Shape;
                        // Copies are made before the delete below, because the edges belong to the
                        // body being removed.
                        DesignCurve.Create(part, tc);
                    }
                    we.Delete();
                }
                if (we.GetType().Name == "DesignBodyGeneral")
                {
                    IDesignBody db = we as IDesignBody;
                    ICollection<IDesignEdge> edges = db.Edges;
                    foreach (IDesignEdge edge in edges)
                    {
                        ITrimmedCurve tc = edge.Shape;
                        DesignCurve.Create(part, tc);

                    }
                    we.Delete();
                }
                if (we.GetType().Name == "DesignFaceGeneral")
                {
                    IDesignFace df = we as IDesignFace;
                    // For a face, the edges come from its parent body, so the whole body's outline
                    // is copied rather than just the face's.
                    ICollection<IDesignEdge> edges = df.Parent.Edges;
                    foreach (IDesignEdge edge in edges)
                    {
                        ITrimmedCurve tc = edge.Shape;
                        DesignCurve.Create(part, tc);

                    }
                    // Deleting the parent removes the whole body, not just the selected face.
                    we.Parent.Delete();
                }
                if (we.GetType().Name == "DesignFace")
                {
                    IDesignFace df = we as IDesignFace;
                    ICollection<IDesignEdge> edges = df.Parent.Edges;
                    foreach (IDesignEdge edge in edges)
                    {
                        ITrimmedCurve tc = edge.Shape;
                        DesignCurve.Create(part, tc);
                    }
                    we.Parent.Delete();
                }
                if (we.GetType().Name == "DesignEdgeGeneral")
                {
                    IDesignEdge de = we as IDesignEdge;
                    // For an edge, its parent's edges are all copied, so one picked edge brings in
                    // the full body outline.
                    ICollection<IDesignEdge> edges = de.Parent.Edges;
                    foreach (IDesignEdge edge in edges)
                    {
                        ITrimmedCurve tc = edge.Shape;
                        DesignCurve.Create(part, tc);

                    }
                    we.Parent.Delete();
                }
                if (we.GetType().Name == "DesignEdge")
                {
                    IDesignEdge de = we as IDesignEdge;
                    ICollection<IDesignEdge> edges = de.Parent.Edges;
                    foreach (IDesignEdge edge in edges)
                    {
                        ITrimmedCurve tc = edge.Shape;
                        DesignCurve.Create(part, tc);

                    }
                    we.Parent.Delete();
                }
            }

        }
        /// <summary>
        /// Returns the whole active selection without filtering by type; only the empty fallback's
        /// element type differs from the two properties below.
        /// </summary>
        private static ICollection<IDocObject> SelectedEdge
        {
            get
            {
                Window window = Window.ActiveWindow;
                if (window != null)
                    return window.ActiveContext.Selection;

                return new IDesignEdge[0];
            }
        }
        /// <summary>
        /// Same behaviour as SelectedEdge, with an empty face array as the fallback.
        /// </summary>
        private static ICollection<IDocObject> SelectedFace
        {
            get
            {
                Window window = Window.ActiveWindow;
                if (window != null)
                    return window.ActiveContext.Selection;

                return new IDesignFace[0];
            }
        }

        /// <summary>
        /// Same behaviour as SelectedEdge, with an empty body array as the fallback.
        /// </summary>
        private static ICollection<IDocObject> SelectedBody
        {
            get
            {
                Window window = Window.ActiveWindow;
                if (window != null)
                    return window.ActiveContext.Selection;

                return new IDesignBody[0];
            }
        }
    }
}
