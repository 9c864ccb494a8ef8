/*
 * Counts repeated profile bodies in the active document and writes each count into the owning
 * component's custom properties and name. SheetMetalQty5Capsule is a ribbon command. OnUpdate
 * enables it only after a LexActivator license or trial check, and OnExecute runs the counting
 * routine. That routine first clears old "done" marks. It then treats each unmarked body as a
 * reference and scans later bodies on the same layer. A body counts as a copy when its rounded
 * volume matches and its face-distance fingerprints match in one of up to four frame orientations.
 * The "done", "Qty", "Occ", "ProfilDescription" and "Longueur" properties on each component's
 * content master carry state between steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
    class SheetMetalQty5Capsule: CommandCapsule
    {
        /// <summary>
        /// Identifier registered with SpaceClaim; anything that refers to this command must use
        /// exactly this string.
        /// </summary>
        public const string CommandName = "Tube_v25r1.SheetMetalQty5";
        /// <summary>
        /// Passes the command name to the base capsule together with the display text, image and
        /// hint taken from the resource file.
        /// </summary>
        public SheetMetalQty5Capsule() : base(CommandName,Properties.Resources.SheetMetalQty5Text, Properties.Resources.Identify, Properties.Resources.QtyHint  ) { }
        /// <summary>
        /// SpaceClaim calls this whenever it refreshes the command's state, so the product setup
        /// and both license checks repeat on every refresh.
        /// </summary>
        protected override void OnUpdate(Command command)
        {
            // Starts disabled, so any path that misses the success branch leaves the command
            // unavailable, including an exception from LexActivator.
            command.IsEnabled = false;
            try
            {
                // Product data and product id must be set before the genuineness checks below,
                // which depend on them.
                LexActivator.SetProductData("PRODUCT_DATA_PLACEHOLDER");
                LexActivator.SetProductId("PRODUCT_ID_PLACEHOLDER", LexActivator.PermissionFlags.LA_USER);

                // Both calls return integer status codes, and zero means the check passed.
                int isLicenseGenuine = LexActivator.IsLicenseGenuine();
                int isTrialGenuine = LexActivator.IsTrialGenuine();

                // Either a passing license or a passing trial is enough to enable the command. A
                // LexActivatorException is caught and ignored, which leaves the command disabled.
                if ((isLicenseGenuine == 0) | (isTrialGenuine == 0))
                {
                    command.IsEnabled = true;
                }
            }
            catch (LexActivatorException)
            {
            }

        }
        /// <summary>
        /// Ignores the execution context and button rectangle and runs the counting routine on the
        /// active window's document.
        /// </summary>
        protected override void OnExecute(Command command, ExecutionContext context, System.Drawing.Rectangle buttonRect)
        {
            SheetMetalQty5();
        }

        /// <summary>
        /// Reads the main part of the active document and processes bodies in descendant order. The
        /// first unmarked body of each group becomes the reference that receives the final count.
        /// Results go onto the component content masters as custom properties, and onto the
        /// component masters as names. The done marks set along the way stop a body from being
        /// counted both as a reference and as a copy.
        /// </summary>
        private static void SheetMetalQty5()
        {
            // Scripts are loaded from the zh-Hans subfolder under this fixed add-in path. The
            // language folder is not chosen from the user's interface culture.
            string addinPath = @"C:\ProgramData\SpaceClaim\AddIns\SpaceClaimTools\";
            string folderName = "Tube_v25r1";
            string languagePath = addinPath + folderName + @"\" + "zh-Hans" + @"\";
            Document doc = Window.ActiveWindow.Document;
            Part part = doc.MainPart;

            // Only direct children decide the two branches below; the later searches use
            // GetDescendants to reach nested components and bodies.
            ICollection<Component> comps = part.Components;
            ICollection<DesignBody> bodies = part.Bodies;
            ICollection<IDesignBody> designBodies;
            List<IDesignBody> tubeCopy;
            List<IDesignBody> checkedB;
            List<IComponent> checkedC;
            IComponent compCopy;

            // Removes the done mark from every nested component's content master so marks left by
            // an earlier run do not make bodies skip. The reset only happens when the main part
            // has at least one direct component.
            if (comps.Count != 0)
            {
                foreach (IComponent comp in part.GetDescendants<IComponent>())
                {
                    // ContainsKey guards the indexer, so the property is only read and deleted
                    // when it exists.
                    if (comp.Content.Master.CustomProperties.ContainsKey("done"))
                    {
                        comp.Content.Master.CustomProperties["done"].Delete();
                    }
                }

            }
            // A part with loose bodies but no components is passed to the CreateStructure script
            // before the search. The loop below skips bodies without a component ancestor, so any
            // body left outside a component is never counted.
            if (bodies.Count != 0)
            {
                if (comps.Count == 0)
                {
                    PythonRunner.RunPythonFile(System.IO.Path.Combine(languagePath, "CreateStructure.scscript"));
                }
            }


            // All design bodies at any depth. The order GetDescendants returns them in decides
            // which body of a group becomes the reference.
            designBodies = part.GetDescendants<IDesignBody>();
            // Snapshot of the same bodies, used as the pool from which candidate copies are drawn.
            tubeCopy = designBodies.ToList();
            // checkedB holds the reference bodies so each is excluded from its own candidate list.
            // checkedC holds the components matched to the current reference.
            checkedB = new List<IDesignBody>();
            checkedC = new List<IComponent>();
            compCopy = null;


            // Each body p is a possible reference, and qty starts at 1 to count p itself.
            foreach (IDesignBody p in designBodies)
            {
                int qty = 1;
                // tube becomes true as soon as any candidate has the same rounded volume, even if
                // the shape checks later reject it. It decides whether Qty is written inside the
                // candidate loop or in the branch at the end.
                bool tube = false;
                string customDone = "";
                IComponent bodyComp = p.GetAncestor<IComponent>();
                // A body without a component ancestor has no content master to hold properties and
                // is skipped.
                if (bodyComp == null)
                {
                    continue;
                }
                // A component already marked ok was claimed as a copy by an earlier reference, or
                // shares a content master already processed, so its body is not counted again.
                if (bodyComp.Content.Master.CustomProperties.ContainsKey("done"))
                {
                    if (bodyComp.Content.Master.CustomProperties["done"].Value.ToString() == "ok")
                    {
                        continue;
                    }
                }
                else
                {
                    // Marks p's own content master before the search, so other bodies under the
                    // same master are skipped as candidates and later as references. If a done key
                    // already exists with some other value, no mark is added and p is still
                    // processed.
                    CustomPartProperty.Create(bodyComp.Content.Master, "done", "ok");
                }

                checkedB.Add(p);

                List<double> volP = new List<double>();
                double volume = 0;
                // Volume is rounded to 7 decimals before comparison, so 0.01234561 and 0.01234564
                // both become 0.0123456 and count as equal. Math.Round uses banker's rounding at
                // exact midpoints.
                volume = p.Shape.Volume;

                volP.Clear();
                volP.Add(Math.Round(volume, 7));

                // Candidates are all bodies not in checkedB. Except is deferred and reads checkedB
                // once when the foreach below starts, so entries added to checkedB inside that
                // loop do not change the current candidate list.
                IEnumerable<IDesignBody> mulQty = tubeCopy.Except(checkedB);
                // checkedC is emptied for every reference, so the Qty update further down reaches
                // only the copies of the current p.
                checkedC.Clear();
                foreach (IDesignBody copycat in mulQty)
                {
                    customDone = "";
                    compCopy = copycat.GetAncestor<IComponent>();
                    // A copy must be inside a component and sit on the same layer as p; layers are
                    // compared by name.
                    if (compCopy == null || p.Master.Layer.Name.ToString() != copycat.Master.Layer.Name.ToString())
                    {
                        continue;
                    }
                    // Candidates already claimed by an earlier reference, or sharing p's content
                    // master, are skipped.
                    if (compCopy.Content.Master.CustomProperties.ContainsKey("done"))
                    {
                        if (compCopy.Content.Master.CustomProperties["done"].Value.ToString() == "ok")
                        {
                            continue;
                        }
                    }
                    double volume2 = 0;
                    volume2 = copycat.Shape.Volume;

                    List<double> volcc = new List<double>();
                    volcc.Clear();
                    volcc.Add(Math.Round(volume2, 7));


                    HashSet<double> set1 = new HashSet<double>(volP);
                    // Both sets hold one value, so SetEquals is true exactly when the two rounded
                    // volumes are equal.
                    bool sameVolume = set1.SetEquals(volcc);

                    // Default axes, overwritten before use once the first fingerprint check
                    // passes.
                    Direction d1 = Direction.DirX;
                    Direction d2 = Direction.DirY;
                    Direction d3 = Direction.DirX;
                    Direction d4 = Direction.DirY;
                    // Matching volume is only a first filter; the face checks below must also
                    // agree before customDone becomes ok.
                    if (sameVolume)
                    {
                        tube = true;
                        // check designFaces with max area
                        List<double> distancesOrigin1 = new List<double>();
                        ICollection<IDesignFace> allFaces1 = p.Faces;
                        // Finds the largest-area face of each body. The strict > keeps the first
                        // face found when areas tie, and that face later supplies the normal for
                        // the comparison frame.
                        double maxArea = 0.0;
                        IDesignFace maxFace = null;
                        foreach (var face in allFaces1)
                        {
                            double currentArea = face.Shape.Area;
                            if (currentArea > maxArea)
                            {
                                maxArea = currentArea;
                                maxFace = face;
                            }
                        }

                        ICollection<IDesignFace> allFaces2 = copycat.Faces;
                        double maxArea2 = 0.0;
                        IDesignFace maxFace2 = null;
                        foreach (var face in allFaces2)
                        {
                            double currentArea = face.Shape.Area;
                            if (currentArea > maxArea2)
                            {
                                maxArea2 = currentArea;
                                maxFace2 = face;
                            }
                        }


                        // First fingerprint: the distance from the body's principal-axes origin to
                        // the centre point of each face, taken from its own origin so that moving
                        // the body rigidly leaves the values unchanged. For example, a face point
                        // 0.03, 0.04 and 0 away along x, y and z gives sqrt(0.0009 + 0.0016) =
                        // 0.05.
                        Point pointOrigin1 = p.MassProperties.PrincipleAxes.Origin;
                        foreach (var face in allFaces1)
                        {
                            // The UV-box centre is evaluated on the face's underlying surface, so
                            // the point need not lie inside the trimmed face.
                            PointUV faceUVCenter = face.Shape.BoxUV.Center;
                            SurfaceEvaluation centerEval = face.Shape.Geometry.Evaluate(faceUVCenter);
                            Point center = centerEval.Point;
                            double dx = center[0] - pointOrigin1[0];
                            double dy = center[1] - pointOrigin1[1];
                            double dz = center[2] - pointOrigin1[2];
                            double dist = Math.Sqrt(dx * dx + dy * dy + dz * dz);

                            // Rounding to 4 decimals absorbs small noise: 0.05000004 and
                            // 0.04999998 both give 0.05. Values that straddle a boundary, such as
                            // 0.12344999 and 0.12345001, become 0.1234 and 0.1235 and do not
                            // match.
                            distancesOrigin1.Add(Math.Round(dist, 4));
                        }

                        Point pointOrigin2 = copycat.MassProperties.PrincipleAxes.Origin;
                        List<double> distances2 = new List<double>();
                        foreach (var face in allFaces2)
                        {
                            PointUV faceUVCenter = face.Shape.BoxUV.Center;
                            SurfaceEvaluation centerEval = face.Shape.Geometry.Evaluate(faceUVCenter);
                            Point center = centerEval.Point;
                            double dx = center[0] - pointOrigin2[0];
                            double dy = center[1] - pointOrigin2[1];
                            double dz = center[2] - pointOrigin2[2];
                            double dist = Math.Sqrt(dx * dx + dy * dy + dz * dz);


                            distances2.Add(Math.Round(dist, 4));
                        }

                        HashSet<double> set = new HashSet<double>(distancesOrigin1);
                        // SetEquals compares distinct values only. Face order and repeated
                        // distances are ignored, so two bodies match whenever they produce the
                        // same set of distances, even with different face counts.
                        bool sameValue = set.SetEquals(distances2);

                        if (sameValue)
                        {
                            // The normal of each largest face at parameter (0,0) becomes the first
                            // frame axis; for a planar face the normal is the same at every point.
                            SurfaceEvaluation eval = (maxFace.Shape.Geometry.Evaluate(PointUV.Create(0, 0)));
                            SurfaceEvaluation eval2 = (maxFace2.Shape.Geometry.Evaluate(PointUV.Create(0, 0)));
                            d1 = eval.Normal;
                            d3 = eval2.Normal;

                            // The second frame axis is the direction of the longest edge of the
                            // largest face when that edge is a straight line, otherwise an
                            // arbitrary perpendicular of the normal. With equal lengths, the first
                            // edge found wins.
                            ICollection<IDesignEdge> allEdges = maxFace.Edges;
                            double maxLength = 0.0;
                            IDesignEdge maxEdge = null;
                            foreach (var edge in allEdges)
                            {
                                double currentLength = edge.Shape.Length;
                                if (currentLength > maxLength)
                                {
                                    maxLength = currentLength;
                                    maxEdge = edge;
                                }
                            }
                            // Edge type is tested by the geometry's type-name string; exactly one
                            // of this branch and the next one runs.
                            if (maxEdge.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Line")
                            {
                                d2 = maxEdge.Shape.GetGeometry<Line>().Direction;
                            }
                            if (maxEdge.Shape.Geometry.ToString() != "SpaceClaim.Api.V22.Geometry.Line")
                            {
                                d2 = d1.ArbitraryPerpendicular;
                            }

                            ICollection<IDesignEdge> allEdges2 = maxFace2.Edges;
                            double maxLength2 = 0.0;
                            IDesignEdge maxEdge2 = null;
                            foreach (var edge in allEdges2)
                            {
                                // Lengths of the second body's edges are read through each edge's
                                // Master shape, while the first body uses the edge's own shape.
                                double currentLength2 = edge.Master.Shape.Length;
                                if (currentLength2 > maxLength2)
                                {
                                    maxLength2 = currentLength2;
                                    maxEdge2 = edge;
                                }
                            }
                            if (maxEdge2.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Line")
                            {
                                d4 = maxEdge2.Shape.GetGeometry<Line>().Direction;
                            }
                            if (maxEdge2.Shape.Geometry.ToString() != "SpaceClaim.Api.V22.Geometry.Line")
                            {
                                d4 = d3.ArbitraryPerpendicular;
                            }



                            Frame frame1 = Frame.World;
                            Frame frame2 = Frame.World;
                            Matrix identity = Matrix.Identity;
                            // Component placements take each copied master shape from its master's
                            // coordinates into the part; an identity placement is not applied.
                            Matrix placement1 = bodyComp.Master.Placement;
                            Matrix placement1Inverse = bodyComp.Master.Placement.Inverse;
                            Matrix placement2 = compCopy.Master.Placement;

                            List<double> comparistion1 = new List<double>();
                            List<double> comparistion2 = new List<double>();

                            frame1 = Frame.Create(pointOrigin1, d1, d2);
                            // The inverse of the frame mapping re-expresses a body relative to
                            // that frame. Two copies then line up once each is expressed in its
                            // own frame, however they are placed in the model.
                            Matrix mat1 = Matrix.CreateMapping(frame1).Inverse;
                            // Master shapes are copied, so the transforms below change only these
                            // temporary bodies and never the model.
                            Body bodyMaster = p.Master.Shape.Copy();

                            frame2 = Frame.Create(pointOrigin2, d3, d4);
                            Matrix mat2 = Matrix.CreateMapping(frame2).Inverse;
                            Body CoCoMaster = copycat.Master.Shape.Copy();

                            // The placement comes first and the frame mapping second; matrix
                            // transforms do not commute in general, so swapping them would move
                            // the body differently.
                            if (placement1 == identity)
                            {
                                bodyMaster.Transform(mat1);
                            }
                            if (placement1 != identity)
                            {
                                bodyMaster.Transform(placement1);
                                bodyMaster.Transform(mat1);
                            }
                            if (placement2 == identity)
                            {
                                CoCoMaster.Transform(mat2);
                            }
                            if (placement2 != identity)
                            {
                                CoCoMaster.Transform(placement2);
                                CoCoMaster.Transform(mat2);
                            }

                            // Second fingerprint: the distances from each transformed copy's face
                            // centres, rounded to 4 decimals, compared as sets.
                            ICollection<Face> plateMFaces = bodyMaster.Faces;
                            foreach (Face faceP in plateMFaces)
                            {
                                PointUV faceUVCenter = faceP.BoxUV.Center;
                                SurfaceEvaluation centerEval = faceP.Geometry.Evaluate(faceUVCenter);
                                Point center = centerEval.Point;
                                // pointOrigin2 is the reference point for both lists here, not
                                // each body's own origin.
                                double dx = center[0] - pointOrigin2[0];
                                double dy = center[1] - pointOrigin2[1];
                                double dz = center[2] - pointOrigin2[2];
                                double dist = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                                comparistion1.Add(Math.Round(dist, 4));
                            }
                            ICollection<Face> plateMFaces2 = CoCoMaster.Faces;
                            foreach (Face faceP in plateMFaces2)
                            {
                                PointUV faceUVCenter = faceP.BoxUV.Center;
                                SurfaceEvaluation centerEval = faceP.Geometry.Evaluate(faceUVCenter);
                                Point center = centerEval.Point;
                                double dx = center[0] - pointOrigin2[0];
                                double dy = center[1] - pointOrigin2[1];
                                double dz = center[2] - pointOrigin2[2];
                                double dist = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                                comparistion2.Add(Math.Round(dist, 4));
                            }


                            HashSet<double> setI = new HashSet<double>(comparistion1);
                            // If both transformed bodies give the same distance set, the first
                            // orientation is accepted.
                            bool sameValueI = setI.SetEquals(comparistion2);


                            // Otherwise the second body's frame is retried with flipped axes while
                            // the first body's frame stays fixed, since a normal or edge direction
                            // can point either way on a copy. The order is: d4 reversed, then d3
                            // reversed as well, then d4 restored with d3 still reversed. The first
                            // matching attempt sets customDone.
                            if (!sameValueI)
                            {
                                // Each retry rebuilds both copies from the master shapes, because
                                // the earlier copies were already transformed.
                                d4 = -d4;
                                comparistion1 = new List<double>();
                                comparistion2 = new List<double>();

                                frame1 = Frame.Create(pointOrigin1, d1, d2);
                                mat1 = Matrix.CreateMapping(frame1).Inverse;
                                bodyMaster = p.Master.Shape.Copy();

                                frame2 = Frame.Create(pointOrigin2, d3, d4);
                                mat2 = Matrix.CreateMapping(frame2).Inverse;
                                CoCoMaster = copycat.Master.Shape.Copy();

                                if (placement1 == identity)
                                {
                                    bodyMaster.Transform(mat1);
                                }
                                if (placement1 != identity)
                                {
                                    bodyMaster.Transform(placement1);
                                    bodyMaster.Transform(mat1);
                                }
                                if (placement2 == identity)
                                {
                                    CoCoMaster.Transform(mat2);
                                }
                                if (placement2 != identity)
                                {
                                    CoCoMaster.Transform(placement2);
                                    CoCoMaster.Transform(mat2);
                                }



                                ICollection<Face> mplateFaces = bodyMaster.Faces;
                                foreach (Face faceP in mplateFaces)
                                {
                                    PointUV faceUVCenter = faceP.BoxUV.Center;
                                    SurfaceEvaluation centerEval = faceP.Geometry.Evaluate(faceUVCenter);
                                    Point center = centerEval.Point;
                                    double dx = center[0] - pointOrigin2[0];
                                    double dy = center[1] - pointOrigin2[1];
                                    double dz = center[2] - pointOrigin2[2];
                                    double dist = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                                    comparistion1.Add(Math.Round(dist, 4));
                                }
                                ICollection<Face> mplateFaces2 = CoCoMaster.Faces;
                                foreach (Face faceP in mplateFaces2)
                                {
                                    PointUV faceUVCenter = faceP.BoxUV.Center;
                                    SurfaceEvaluation centerEval = faceP.Geometry.Evaluate(faceUVCenter);
                                    Point center = centerEval.Point;
                                    double dx = center[0] - pointOrigin2[0];
                                    double dy = center[1] - pointOrigin2[1];
                                    double dz = center[2] - pointOrigin2[2];
                                    double dist = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                                    comparistion2.Add(Math.Round(dist, 4));
                                }


                                HashSet<double> setQ = new HashSet<double>(comparistion1);
                                bool sameValueQ = setQ.SetEquals(comparistion2);



                                if (sameValueQ)
                                {
                                    customDone = "ok";
                                }
                                if (!sameValueQ)
                                {
                                    // Second retry: reverses d3 while keeping the reversed d4.
                                    d3 = -d3;
                                    comparistion1 = new List<double>();
                                    comparistion2 = new List<double>();

                                    frame1 = Frame.Create(pointOrigin1, d1, d2);
                                    mat1 = Matrix.CreateMapping(frame1).Inverse;
                                    bodyMaster = p.Master.Shape.Copy();

                                    frame2 = Frame.Create(pointOrigin2, d3, d4);
                                    mat2 = Matrix.CreateMapping(frame2).Inverse;
                                    CoCoMaster = copycat.Master.Shape.Copy();

                                    if (placement1 == identity)
                                    {
                                        bodyMaster.Transform(mat1);
                                    }
                                    if (placement1 != identity)
                                    {
                                        bodyMaster.Transform(placement1);
                                        bodyMaster.Transform(mat1);
                                    }
                                    if (placement2 == identity)
                                    {
                                        CoCoMaster.Transform(mat2);
                                    }
                                    if (placement2 != identity)
                                    {
                                        CoCoMaster.Transform(placement2);
                                        CoCoMaster.Transform(mat2);
                                    }

                                    ICollection<Face> mplateFaces3 = bodyMaster.Faces;
                                    foreach (Face faceP in mplateFaces3)
                                    {
                                        PointUV faceUVCenter = faceP.BoxUV.Center;
                                        SurfaceEvaluation centerEval = faceP.Geometry.Evaluate(faceUVCenter);
                                        Point center = centerEval.Point;
                                        double dx = center[0] - pointOrigin2[0];
                                        double dy = center[1] - pointOrigin2[1];
                                        double dz = center[2] - pointOrigin2[2];
                                        double dist = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                                        comparistion1.Add(Math.Round(dist, 4));
                                    }
                                    ICollection<Face> mplateFaces4 = CoCoMaster.Faces;
                                    foreach (Face faceP in mplateFaces4)
                                    {
                                        PointUV faceUVCenter = faceP.BoxUV.Center;
                                        SurfaceEvaluation centerEval = faceP.Geometry.Evaluate(faceUVCenter);
                                        Point center = centerEval.Point;
                                        double dx = center[0] - pointOrigin2[0];
                                        double dy = center[1] - pointOrigin2[1];
                                        double dz = center[2] - pointOrigin2[2];
                                        double dist = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                                        comparistion2.Add(Math.Round(dist, 4));
                                    }


                                    HashSet<double> setU = new HashSet<double>(comparistion1);
                                    bool sameValueU = setU.SetEquals(comparistion2);


                                    if (sameValueU)
                                    {
                                        customDone = "ok";
                                    }
                                    if (!sameValueU)
                                    {
                                        // Third retry: restores d4 to its original sense with d3
                                        // still reversed. If this also fails, customDone stays
                                        // empty and the candidate is not counted.
                                        d4 = -d4;
                                        comparistion1 = new List<double>();
                                        comparistion2 = new List<double>();

                                        frame1 = Frame.Create(pointOrigin1, d1, d2);
                                        mat1 = Matrix.CreateMapping(frame1).Inverse;
                                        bodyMaster = p.Master.Shape.Copy();

                                        frame2 = Frame.Create(pointOrigin2, d3, d4);
                                        mat2 = Matrix.CreateMapping(frame2).Inverse;
                                        CoCoMaster = copycat.Master.Shape.Copy();

                                        if (placement1 == identity)
                                        {
                                            bodyMaster.Transform(mat1);
                                        }
                                        if (placement1 != identity)
                                        {
                                            bodyMaster.Transform(placement1);
                                            bodyMaster.Transform(mat1);
                                        }
                                        if (placement2 == identity)
                                        {
                                            CoCoMaster.Transform(mat2);
                                        }
                                        if (placement2 != identity)
                                        {
                                            CoCoMaster.Transform(placement2);
                                            CoCoMaster.Transform(mat2);
                                        }

                                        ICollection<Face> mplateFaces5 = bodyMaster.Faces;
                                        foreach (Face faceP in mplateFaces5)
                                        {
                                            PointUV faceUVCenter = faceP.BoxUV.Center;
                                            SurfaceEvaluation centerEval = faceP.Geometry.Evaluate(faceUVCenter);
                                            Point center = centerEval.Point;
                                            double dx = center[0] - pointOrigin2[0];
                                            double dy = center[1] - pointOrigin2[1];
                                            double dz = center[2] - pointOrigin2[2];
                                            double dist = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                                            comparistion1.Add(Math.Round(dist, 4));
                                        }
                                        ICollection<Face> mplateFaces6 = CoCoMaster.Faces;
                                        foreach (Face faceP in mplateFaces6)
                                        {
                                            PointUV faceUVCenter = faceP.BoxUV.Center;
                                            SurfaceEvaluation centerEval = faceP.Geometry.Evaluate(faceUVCenter);
                                            Point center = centerEval.Point;
                                            double dx = center[0] - pointOrigin2[0];
                                            double dy = center[1] - pointOrigin2[1];
                                            double dz = center[2] - pointOrigin2[2];
                                            double dist = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                                            comparistion2.Add(Math.Round(dist, 4));
                                        }


                                        HashSet<double> setX = new HashSet<double>(comparistion1);
                                        bool sameValueX = setX.SetEquals(comparistion2);


                                        if (sameValueX)
                                        {
                                            customDone = "ok";
                                        }


                                    }
                                }
                            }
                            // Covers the case where the first orientation already matched and no
                            // retry ran.
                            if (sameValueI)
                            {
                                customDone = "ok";
                            }
                            // A confirmed copy joins this reference's group and raises the count.
                            // Its component is marked done, so neither later candidate scans nor
                            // the outer loop count it again.
                            if (customDone == "ok")
                            {
                                checkedC.Add(compCopy);
                                checkedB.Add(p);
                                qty = qty + 1;
                                CustomPartProperty.Create(compCopy.Content.Master, "done", "ok");
                                // Occ is set to the string True on every copy, updating the
                                // property if present and creating it otherwise.
                                if (compCopy.Content.Master.CustomProperties.ContainsKey("Occ"))
                                {
                                    compCopy.Content.Master.CustomProperties["Occ"].Value = "True";

                                }
                                else
                                {
                                    CustomPartProperty.Create(compCopy.Content.Master, "Occ", "True");
                                }


                                // Interim name carrying the running count; the naming that follows
                                // this candidate overwrites it.
                                if (bodyComp.Content.Master.CustomProperties.ContainsKey("ProfilDescription"))
                                {
                                    bodyComp.Master.Name = bodyComp.Content.Master.CustomProperties["ProfilDescription"].Value?.ToString() + " - qty" + qty.ToString();
                                }



                            }
                        }

                        // After every same-volume candidate, accepted or not, p's component is
                        // renamed from ProfilDescription, adding -L and the Longueur value when
                        // present. For example, P40, 500 and qty 3 give P40-L500 - qty3, and
                        // without Longueur the name is P40 - qty3.
                        if (bodyComp.Content.Master.CustomProperties.ContainsKey("ProfilDescription"))
                        {
                            if (bodyComp.Content.Master.CustomProperties.ContainsKey("Longueur"))
                            {

                                bodyComp.Master.Name = bodyComp.Content.Master.CustomProperties["ProfilDescription"].Value.ToString() + "-L" + bodyComp.Content.Master.CustomProperties["Longueur"].Value?.ToString() + " - qty" + qty.ToString();


                            }
                            if (!bodyComp.Content.Master.CustomProperties.ContainsKey("Longueur"))
                            {
                                bodyComp.Master.Name = bodyComp.Content.Master.CustomProperties["ProfilDescription"].Value?.ToString() + " - qty" + qty.ToString();
                            }
                        }
                        if (bodyComp.Content.Master.CustomProperties.ContainsKey("Qty"))
                        {
                            // Because Qty is rewritten after each same-volume candidate, p's
                            // component ends with the group's final count; the value is assigned
                            // as an int.
                            bodyComp.Content.Master.CustomProperties["Qty"].Value = qty;

                            {
                                if (bodyComp.Content.Master.CustomProperties.ContainsKey("ProfilDescription"))
                                {
                                    if (bodyComp.Content.Master.CustomProperties.ContainsKey("Longueur"))
                                    {

                                        bodyComp.Master.Name = bodyComp.Content.Master.CustomProperties["ProfilDescription"].Value.ToString() + "-L" + bodyComp.Content.Master.CustomProperties["Longueur"].Value?.ToString() + " - qty" + qty.ToString();

                                    }
                                    if (!bodyComp.Content.Master.CustomProperties.ContainsKey("Longueur"))
                                    {
                                        bodyComp.Master.Name = bodyComp.Content.Master.CustomProperties["ProfilDescription"].Value?.ToString() + " - qty" + qty.ToString();
                                    }
                                }

                            }

                        }
                        else
                        {
                            // A missing Qty key is created with the current count.
                            CustomPartProperty.Create(bodyComp.Content.Master, "Qty", qty);

                            {
                                if (bodyComp.Content.Master.CustomProperties.ContainsKey("ProfilDescription"))
                                {
                                    if (bodyComp.Content.Master.CustomProperties.ContainsKey("Longueur"))
                                    {

                                        bodyComp.Master.Name = bodyComp.Content.Master.CustomProperties["ProfilDescription"].Value.ToString() + "-L" + bodyComp.Content.Master.CustomProperties["Longueur"].Value?.ToString() + " - qty" + qty.ToString();


                                    }
                                    if (!bodyComp.Content.Master.CustomProperties.ContainsKey("Longueur"))
                                    {
                                        bodyComp.Master.Name = bodyComp.Content.Master.CustomProperties["ProfilDescription"].Value?.ToString() + " - qty" + qty.ToString();
                                    }
                                }

                            }

                        }

                        // Every copy matched to p so far receives the current count, so after the
                        // last candidate the whole group carries the same qty. The names rebuilt
                        // inside this loop belong to p's component; the copies' names are not
                        // touched here.
                        foreach (IComponent checkedComp in checkedC)
                        {


                            if (checkedComp.Content.Master.CustomProperties.ContainsKey("Qty"))
                            {
                                checkedComp.Content.Master.CustomProperties["Qty"].Value = qty;
                                {
                                    if (bodyComp.Content.Master.CustomProperties.ContainsKey("ProfilDescription"))
                                    {
                                        if (bodyComp.Content.Master.CustomProperties.ContainsKey("Longueur"))
                                        {

                                            bodyComp.Master.Name = bodyComp.Content.Master.CustomProperties["ProfilDescription"].Value.ToString() + "-L" + bodyComp.Content.Master.CustomProperties["Longueur"].Value?.ToString() + " - qty" + qty.ToString();


                                        }
                                        if (!bodyComp.Content.Master.CustomProperties.ContainsKey("Longueur"))
                                        {
                                            bodyComp.Master.Name = bodyComp.Content.Master.CustomProperties["ProfilDescription"].Value?.ToString() + " - qty" + qty.ToString();
                                        }
                                    }

                                }
                            }
                            else
                            {
                                CustomPartProperty.Create(checkedComp.Content.Master, "Qty", qty);
                                {
                                    if (bodyComp.Content.Master.CustomProperties.ContainsKey("ProfilDescription"))
                                    {
                                        if (bodyComp.Content.Master.CustomProperties.ContainsKey("Longueur"))
                                        {

                                            bodyComp.Master.Name = bodyComp.Content.Master.CustomProperties["ProfilDescription"].Value.ToString() + "-L" + bodyComp.Content.Master.CustomProperties["Longueur"].Value?.ToString() + " - qty" + qty.ToString();


                                        }
                                        if (!bodyComp.Content.Master.CustomProperties.ContainsKey("Longueur"))
                                        {
                                            bodyComp.Master.Name = bodyComp.Content.Master.CustomProperties["ProfilDescription"].Value?.ToString() + " - qty" + qty.ToString();
                                        }
                                    }
                                }
                            }


                        }
                    }
                }
                // No candidate shared p's volume, so p is treated as unique: its component gets
                // Qty 1 and the same naming rule. A candidate that matched the volume but failed
                // the shape checks skips this branch, because Qty and the name were already
                // written inside the candidate loop.
                if (tube != true)
                {
                    if (bodyComp.Content.Master.CustomProperties.ContainsKey("Qty"))
                    {
                        bodyComp.Content.Master.CustomProperties["Qty"].Value = qty;
                        {
                            if (bodyComp.Content.Master.CustomProperties.ContainsKey("ProfilDescription"))
                            {
                                if (bodyComp.Content.Master.CustomProperties.ContainsKey("Longueur"))
                                {

                                    bodyComp.Master.Name = bodyComp.Content.Master.CustomProperties["ProfilDescription"].Value.ToString() + "-L" + bodyComp.Content.Master.CustomProperties["Longueur"].Value?.ToString() + " - qty" + qty.ToString();


                                }
                                if (!bodyComp.Content.Master.CustomProperties.ContainsKey("Longueur"))
                                {
                                    bodyComp.Master.Name = bodyComp.Content.Master.CustomProperties["ProfilDescription"].Value?.ToString() + " - qty" + qty.ToString();
                                }
                            }
                        }

                    }
                    else
                    {
                        CustomPartProperty.Create(bodyComp.Content.Master, "Qty", qty);
                        {
                            if (bodyComp.Content.Master.CustomProperties.ContainsKey("ProfilDescription"))
                            {
                                if (bodyComp.Content.Master.CustomProperties.ContainsKey("Longueur"))
                                {

                                    bodyComp.Master.Name = bodyComp.Content.Master.CustomProperties["ProfilDescription"].Value.ToString() + "-L" + bodyComp.Content.Master.CustomProperties["Longueur"].Value?.ToString() + " - qty" + qty.ToString();


                                }
                                if (!bodyComp.Content.Master.CustomProperties.ContainsKey("Longueur"))
                                {
                                    bodyComp.Master.Name = bodyComp.Content.Master.CustomProperties["ProfilDescription"].Value?.ToString() + " - qty" + qty.ToString();
                                }
                            }
                        }
                    }


                }
            }

        }
    }
}
