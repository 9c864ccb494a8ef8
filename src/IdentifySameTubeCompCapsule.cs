/*
 * Finds tube bodies that duplicate one another in the active document and, when an alignment test
 * passes, replaces each duplicate's component with a freshly placed instance of one reference
 * component, then refreshes colors and quantity counts. Candidates are bodies on the "tube" layer
 * inside components whose master type is not SheetMetal. Each body gets a signature: edge count,
 * face count, rounded volume and rounded longest-edge length. A "done"="ok" custom property on
 * component masters makes each component get handled once. When two signatures match, the
 * reference body is moved from a frame built on its own geometry to the matching frame on the
 * other body. It is then fused with that body to test alignment, and quarter-turn rotations are
 * tried when the fuse is non-manifold. Matched components are only queued, deleted after all
 * comparisons finish, and followed by a color script and QTY.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using System.Windows.Forms;
using System.IO;
using Point = SpaceClaim.Api.V22.Geometry.Point;

namespace SpaceClaim.Api.V22.Examples
{
    /// <summary>
    /// Ribbon command for the duplicate-tube pass; it keeps no fields, so every execution reads all
    /// its input from the active window's document.
    /// </summary>
    class IdentifySameTubeCompCapsule : CommandCapsule
    {
        /// <summary>
        /// Same string as the command id given to the base constructor, so other code can look the
        /// command up by this constant.
        /// </summary>
        public const string CommandName = "Tube_v25r1.IdentifySameTubeComp";

        public IdentifySameTubeCompCapsule()
            : base("Tube_v25r1.IdentifySameTubeComp"
            , Properties.Resources.LinkText, Properties.Resources.Identify
, Properties.Resources.LinkHint
            )
        {
        }

        protected override void OnUpdate(Command command)
        {
            // Enabled only while a document window is active, because IdentifySameTubeComp reads
            // Window.ActiveWindow without checking it.
            command.IsEnabled = Window.ActiveWindow != null;
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            IdentifySameTubeComp();
        }

        internal static void IdentifySameTubeComp()
        {
            Window window = Window.ActiveWindow;
            string rep = @"C:\ProgramData\SpaceClaim\AddIns\GUICADTools\";
            string addinName = "Tube_v25r1";  // changer selon addin utilisé!!
            // Script folder built as the fixed base folder, then the add-in name, then "zh-Hans";
            // both .scscript files run below are joined onto it with Path.Combine.
            string pythonFile = rep + addinName + @"\zh-Hans\";

            // **** reset ****
            Document doc = Window.ActiveWindow.Document;
            Part mainPart = doc.MainPart;
            var compAll = mainPart.Components;
            var bodyAll = mainPart.Bodies;


            // Clears every "done" mark before the pass, so a rerun examines all bodies again; the
            // main loop relies on starting with no marks. Components sharing one master share one
            // mark.
            foreach (IComponent c in mainPart.GetDescendants<IComponent>())
            {
                var name = c.Content.Master.Name;
                if (c.Content.Master.CustomProperties.ContainsKey("done"))
                {
                    c.Content.Master.CustomProperties["done"].Delete();
                }
            }

            // When the main part holds loose bodies but no components, the CreateStructure script
            // builds them and the component collection is read again.
            if (bodyAll.Count != 0)
            {
                if (compAll.Count == 0)
                {
                    PythonRunner.RunPythonFile(Path.Combine(pythonFile, "CreateStructure.scscript"));
                    compAll = mainPart.Components;
                }
            }

            List<DesignBody> bl = new List<DesignBody>();
            // Matched components are queued here and only deleted after both loops, so the bodies
            // collection being walked does not change mid-iteration.
            List<IComponent> bodycomptoremove = new List<IComponent>();

            // The same descendant collection feeds both the outer reference loop and the inner
            // comparison loop.
            var bodies = mainPart.GetDescendants<IDesignBody>();


            foreach (IDesignBody body in bodies)
            {

                IComponent ic = body.GetAncestor<IComponent>();
                // Bodies directly in the main part (no ancestor component) and bodies under
                // SheetMetal masters are never used as references.
                if (ic == null || ic.Content.Master.Type.ToString() == "SheetMetal")
                {
                    continue;
                }
                if (body.Master.Layer.Name.ToString() != "tube")
                {
                    continue;
                }

                // A component already marked "ok" is skipped. An unmarked one is marked before any
                // comparison, so the inner loop skips the reference's own component and later
                // outer passes skip it too.
                if (ic.Content.Master.CustomProperties.ContainsKey("done"))
                {

                    if (ic.Content.Master.CustomProperties["done"].Value.ToString() == "ok")
                    {
                        continue;
                    }
                }
                else
                {
                    CustomPartProperty.Create(ic.Content.Master, "done", "ok");
                }


                // Processing geometry of each body 
                ICollection<IDesignFace> faces = null;
                ICollection<IDesignEdge> edges = null;

                List<Double> characteristics = new List<Double>();
                double count_edges = 0;
                double count_faces = 0;
                double vol = 0;

                List<IDocObject> docAll = new List<IDocObject>();
                docAll.Add(body);

                edges = body.Edges;
                count_edges = edges.Count;
                faces = body.Faces;
                count_faces = faces.Count;
                vol = body.Shape.Volume;

                ICollection<IDesignEdge> es = body.Edges;
                ICollection<IDocObject> Coupe = new List<IDocObject>();
                double maxEdgeLen = 0;
                IDesignEdge mainEdge = null;

                // Picks the longest edge; strict ">" keeps the first edge when several share the
                // maximum length.
                foreach (IDesignEdge ed in es)
                {
                    double len = ed.Shape.Length;
                    if (len > maxEdgeLen)
                    {
                        maxEdgeLen = len;
                        mainEdge = ed;
                    }
                }

                ICollection<IDesignFace> fc = body.Faces;
                double maxFaceArea = 0;
                IDesignFace mainFace = null;

                // Picks the face with the largest area, with the same first-wins tie rule; its
                // normal becomes one frame axis.
                foreach (IDesignFace fa in fc)
                {
                    double areaLen = fa.Shape.Area;
                    if (areaLen > maxFaceArea)
                    {
                        maxFaceArea = areaLen;
                        mainFace = fa;
                    }
                }

                // Signature example: a body with 12 edges, 6 faces, volume 0.0001234567891 and
                // longest edge 2.123456 gives {12, 6, 0.0001235, 2.12346}.
                characteristics.Clear();
                characteristics.Add(count_edges);
                characteristics.Add(count_faces);
                characteristics.Add(Math.Round(vol, 7));
                characteristics.Add(Math.Round(maxEdgeLen, 5));

                Direction dir_face= Direction.Zero;
                Direction dir_curve = Direction.Zero;

                // A body whose longest edge is a circle is not used as a reference, but its
                // component keeps the "done" mark set above.
                if (mainEdge.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Circle")
                {
                    continue;
                }

                // For a straight longest edge, the frame axes are the largest face's normal at
                // parameter (0,0) and the edge's line direction.
                if (mainEdge.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Line")
                {
                    SurfaceEvaluation evalSurf = mainFace.Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                    Point pointframe1 = evalSurf.Point;

                    dir_face = evalSurf.Normal.UnitVector.Direction;
                    dir_curve = mainEdge.Shape.GetGeometry<Line>().Direction;
                }

                // Selects the reference body in the active window.
                Window.ActiveWindow.ActiveContext.Selection = docAll;

                MassProperties masspropFixed = body.MassProperties;
                // The frame origin is the origin of the body's principal axes, so the frame
                // follows the body's mass distribution rather than its component placement.
                Point fixedOrigin = masspropFixed.PrincipleAxes.Origin;
                Frame framefix = Frame.Create(fixedOrigin, dir_face, dir_curve);

                // Unlike the outer loop, this loop applies no layer filter. It skips marked
                // components, including the reference itself and matches claimed in earlier
                // passes.
                foreach (IDesignBody body2 in bodies)
                {

                    IComponent ic2 = body2.GetAncestor<IComponent>();
                    if (ic2 == null || ic2.Content.Master.Type.ToString() == "SheetMetal")
                    {
                        continue;
                    }
                    if (ic2.Content.Master.CustomProperties.ContainsKey("done"))
                    {
                        if (ic2.Content.Master.CustomProperties["done"].Value.ToString() == "ok")
                        {
                            continue;
                        }
                    }

                    List<IDocObject> docAll2 = new List<IDocObject>();
                    // docAll is the outer loop's list; it is emptied and refilled with body2 and
                    // then used for the selection below.
                    docAll.Clear();
                    docAll.Add(body2);

                    double count_edges2 = 0;
                    double count_faces2 = 0;
                    double vol2 = 0;

                    count_edges2 = body2.Edges.Count;
                    count_faces2 = body2.Faces.Count;
                    vol2 = body2.Shape.Volume;

                    ICollection<IDesignEdge> es2 = body2.Edges;
                    ICollection<IDocObject> Coupe2 = new List<IDocObject>();
                    double maxEdgeLen2 = 0;
                    IDesignEdge mainEdge2 = null;

                    foreach (IDesignEdge ed in es2)
                    {
                        // Length here is read from the master edge, whereas the outer loop reads
                        // the occurrence edge.
                        double len = ed.Master.Shape.Length;
                        if (len > maxEdgeLen2)
                        {
                            maxEdgeLen2 = len;
                            mainEdge2 = ed;
                        }
                    }

                    ICollection<IDesignFace> fc2 = body2.Faces;
                    double maxFaceArea2 = 0;
                    IDesignFace mainFace2 = null;

                    foreach (IDesignFace fa in fc2)
                    {
                        double areaLen = fa.Shape.Area;
                        if (areaLen > maxFaceArea2)
                        {
                            maxFaceArea2 = areaLen;
                            mainFace2 = fa;
                        }
                    }

                    List<Double> characteristics2 = new List<Double>();
                    characteristics2.Clear();
                    characteristics2.Add(count_edges2);
                    characteristics2.Add(count_faces2);
                    characteristics2.Add(Math.Round(vol2, 7));
                    characteristics2.Add(Math.Round(maxEdgeLen2, 5));

                    // SetEquals compares the signatures as sets, so order and repeats are ignored.
                    // With 6 edges and 6 faces, {6, 6, v, L} collapses to {6, v, L}, which matches
                    // any body whose signature has the same three distinct values.
                    var setA = new HashSet<double>(characteristics);
                    bool results = setA.SetEquals(characteristics2); //equal = True, différent= false

                    // On a match the component is marked and queued before alignment is tested.
                    // Failing branches below only unqueue it; the mark stays, so it is not
                    // compared again.
                    if (results == true) // vérification de correspondance
                    {
                        // Marqué comme "done" si les characteristics correspondent !
                        CustomPartProperty.Create(ic2.Content.Master, "done", "ok");
                        // et ajouter à a la fin de la boucle la liste de composant à supprimer 
                        bodycomptoremove.Add(ic2);

                        // Default axes, kept when the longest edge is neither a circle nor a line.
                        Direction dir_face2 = Direction.DirX;
                        Direction dir_curve2 = Direction.DirY;

                        // A circular longest edge cancels the match and moves on to the next
                        // body2.
                        if (mainEdge2.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Circle")
                        {
                            bodycomptoremove.Remove(ic2);
                            continue;
                        }

                        if (mainEdge2.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Line")
                        {
                            SurfaceEvaluation evalSurf2 = mainFace2.Shape.Geometry.Evaluate(PointUV.Create(0, 0));
                            Point pointframe2 = evalSurf2.Point;

                            dir_face2 = evalSurf2.Normal.UnitVector.Direction;
                            dir_curve2 = mainEdge2.Shape.GetGeometry<Line>().Direction;
                        }

                        Window.ActiveWindow.ActiveContext.Selection = docAll;

                        MassProperties masspropFixed2 = body2.MassProperties;
                        Point fixedOrigin2 = masspropFixed2.PrincipleAxes.Origin;
                        Frame framefix2 = Frame.Create(fixedOrigin2, dir_face2, dir_curve2);

                        /*** Position de l'extremité: orientation x y z ***/
                        Matrix frame2Ref = Matrix.CreateMapping(framefix);
                        // Applying frame2Ref.Inverse and then refFrame2 carries geometry posed
                        // relative to framefix into the same pose relative to framefix2. Matrix
                        // products do not commute, so this order must be kept.
                        Matrix refFrame2 = Matrix.CreateMapping(framefix2);


                        /**** Position du tronçon "bizarre" par rapport au repère initiale **/
                        Body bodRef = body.Master.Shape.Copy();
                        // The master shape is in the part's own coordinates, so the component
                        // placement is applied first to reach main-part coordinates before the
                        // frame-to-frame move.
                        bodRef.Transform(ic.Master.Placement);         // premier transform a effectué!

                        /**** Position calculée par rapport au nouveau repère ******************/
                        bodRef.Transform(frame2Ref.Inverse);
                        bodRef.Transform(refFrame2);

                        /*** Vérification d'intégrité du corps ***/
                        Body checkNonManifoldBody = bodRef.Copy();
                        // Fuse modifies bodRef in place, so copies are taken first.
                        // checkNonManifoldBody keeps the moved, unfused reference,
                        // checkNonManifoldBody2 is the fuse tool, and checkNonManifoldBody3 stays
                        // untouched for the rotation retries.
                        Body checkNonManifoldBody2 = body2.Shape.Copy();
                        Body checkNonManifoldBody3 = checkNonManifoldBody2.Copy();
                        IList<Body> FuseToolList = new List<Body>();
                        FuseToolList.Add(checkNonManifoldBody2);
                        // A reference placed exactly over body2 is expected to fuse into one
                        // manifold piece; any offset shows up as extra pieces or non-manifold
                        // geometry.
                        bodRef.Fuse(FuseToolList, true);  //cek newcode toActualFace désactivé et edge spliter activé

                        bool manifold = bodRef.IsManifold; //If TRUE tronçon valide!

                        // A manifold result with several pieces warns and unqueues ic2. The else
                        // branch below then does nothing, because manifold is true.
                        if (manifold && bodRef.PieceCount > 1)
                        { // false false
                            MessageBox.Show("le composant contient plusieurs pièces");
                            bodycomptoremove.Remove(ic2);
                        }

                        if (manifold && bodRef.PieceCount == 1)
                        { // true
                            // A new instance of the reference template gets the same three
                            // transforms as the test body. It takes the place of ic2, which is
                            // deleted at the end.
                            Component NewComp = Component.Create(mainPart, ic.Master.Template);
                            NewComp.Transform(ic.Master.Placement);
                            NewComp.Transform(frame2Ref.Inverse);                  // 3 2 1!  ordre de transformation
                            NewComp.Transform(refFrame2);
                        }
                        else
                        {
                            if (!manifold)   // false
                            {
                                bool manifold2 = false;
                                Body checkNonManifoldBody4 = null;
                                int x = 0;

                                // Tries rotating the placed reference about the axis through
                                // fixedOrigin2 along dir_face2 by 90·r degrees (the constant
                                // converts degrees to radians) for r = 1 to 4, and stops fusing
                                // once a result is manifold. x ends at the successful r: success
                                // at r=2 gives x=2, a 180° turn. If none succeeds, x=4 and
                                // checkNonManifoldBody4 holds the 360° trial.
                                foreach (int r in Enumerable.Range(1, 4))
                                {
                                    if (!manifold2)
                                    {
                                        x++;
                                        ICollection<Body> FuseToolList2 = new List<Body>();
                                        FuseToolList2.Add(checkNonManifoldBody3.Copy());
                                        checkNonManifoldBody4 = checkNonManifoldBody.Copy();
                                        checkNonManifoldBody4.Transform(Matrix.CreateRotation(Line.Create(fixedOrigin2, dir_face2), (0.017453292519943295) * (90 * r)));
                                        checkNonManifoldBody4.Fuse(FuseToolList2, true);
                                        manifold2 = checkNonManifoldBody4.IsManifold;
                                    }
                                }

                                // The rotation that passed is applied last, after the frame move,
                                // and continue skips the split check.
                                if (manifold2)
                                { // True
                                    Component NewComp = Component.Create(mainPart, ic.Master.Template);
                                    NewComp.Transform(ic.Master.Placement);
                                    NewComp.Transform(frame2Ref.Inverse);                  // 3 2 1!  ordre de transformation
                                    NewComp.Transform(refFrame2);                          // 2 
                                    NewComp.Transform(Matrix.CreateRotation(Line.Create(fixedOrigin2, dir_face2), (0.017453292519943295) * (90 * x)));
                                    continue;
                                }

                                // Splits the last trial fuse into pieces. Each closed piece whose
                                // volume, rounded to 5 decimals, equals the reference master's
                                // volume yields a new instance with the unrotated transforms, so
                                // several pieces can yield several instances.
                                if (!manifold2)
                                { //True
                                    ICollection<Body> checkNonManifoldBody5 = new List<Body>();
                                    checkNonManifoldBody5 = checkNonManifoldBody4.SeparateNonManifold(); //détection split
                                    bool manifold3 = false;
                                    foreach (Body bc in checkNonManifoldBody5)
                                    {
                                        MessageBox.Show(bc.IsClosed.ToString());
                                        if (bc.IsClosed)
                                        {
                                            if (((Math.Round(bc.Volume, 5)) == (Math.Round(body.Master.Shape.Copy().Volume, 5))))
                                            {
                                                Component NewComp = Component.Create(mainPart, ic.Master.Template);
                                                NewComp.Transform(ic.Master.Placement);
                                                NewComp.Transform(frame2Ref.Inverse);                  // 3 2 1!  ordre de transformation
                                                NewComp.Transform(refFrame2);
                                                manifold3 = true;
                                            }
                                        }
                                    }
                                    // When no piece matched, a warning is shown and ic2 is
                                    // unqueued, so it survives while keeping its "done" mark.
                                    if (!manifold3)
                                    {
                                        MessageBox.Show("composant mal aligné! - Pièce symétrique ? ");
                                        bl.Remove(body2.Master);
                                        bodycomptoremove.Remove(ic2);
                                    }

                                }

                            }

                        }
                    }
                }

            }


            /*Commande pour la liste: Composant a supprimer lorsqu'ils correspondent avec un "done"*/
            foreach (IComponent body_c in bodycomptoremove)
            {
                // Deletes the queued duplicates only now, after every comparison. The color script
                // and QTY then run on the reduced structure.
                body_c.Delete();
            }

            // Color random execution
            PythonRunner.RunPythonFile(Path.Combine(pythonFile, "RandomColor.scscript"));
            //   execution quantitée
            QTY();
        }

        /// <summary>
        /// Counts how many times each master part with bodies occurs under the main part and writes
        /// the running count to its "Qty" property. A master used by 3 components is written 1,
        /// then 2, then 3, ending at 3.
        /// </summary>
        static void QTY()
        {

            Document doc = Window.ActiveWindow.Document;
            Part mainPart = doc.MainPart;

            Dictionary<Part, int> table = new Dictionary<Part, int>();

            foreach (IPart iPart in WalkParts(mainPart))
            {
                Part part = iPart.Master;
                if (part.Bodies.Count == 0)
                    continue;

                int qty;
                // A part seen for the first time starts from 0 before the increment.
                if (!table.TryGetValue(part, out qty))
                    qty = 0;
                table[part] = ++qty;

                // An existing "Qty" from an earlier run is overwritten on the first occurrence, so
                // stale counts do not carry over.
                if (part.CustomProperties.ContainsKey("Qty"))
                {
                    part.CustomProperties["Qty"].Value = table[part];
                }
                else
                {
                    CustomPartProperty.Create(part, "Qty", qty);
                }

            }
        }

        /// <summary>
        /// Lazily yields the given part first and then every descendant part, so the main part's
        /// own bodies are counted too; the assert runs only in debug builds.
        /// </summary>
        static IEnumerable<IPart> WalkParts(Part part)
        {
            Debug.Assert(part != null);
            yield return part;
            foreach (IPart descendant in part.GetDescendants<IPart>())
                yield return descendant;
        }

        static string GetPartName(Part partMaster)
        {
            Document doc = partMaster.Document;
            // The main part takes the document's file name without extension when the document has
            // a path; otherwise, and for all other parts, the part name is used.
            if (partMaster == doc.MainPart)
            {
                string filePath = doc.Path;
                if (!string.IsNullOrEmpty(filePath))
                    return Path.GetFileNameWithoutExtension(filePath);
            }
            return partMaster.Name;
        }

    }
}
