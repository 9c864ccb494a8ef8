/*
 * Counts identical tube bodies in the active document and writes the counts onto component masters
 * as custom properties. Running the command calls WeldmentQty. It first strips properties left by
 * earlier runs from every component master, and it may run a structure script when the main part
 * has bodies but no components. It then walks every body on the "tube" layer and compares each
 * unprocessed tube with the remaining ones by a geometric signature. The done flag on masters is
 * the state shared between the outer and inner loops, so it must start cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Modeler;
using System.Drawing;
using System.IO;

namespace SpaceClaim.Api.V22.Examples
{
    /// <summary>
    /// Registers the command under CommandName with its text, image and hint from the add-in
    /// resources. It is enabled only while a window is active, and executing it runs WeldmentQty on
    /// that window's document.
    /// </summary>
    class WeldmentQtyCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.WeldmentQty";
        public WeldmentQtyCapsule()
            : base(
                CommandName,
                global::SpaceClaim.Api.V22.Examples.Properties.Resources.WeldmentQtyText, global::SpaceClaim.Api.V22.Examples.Properties.Resources.Identify, global::SpaceClaim.Api.V22.Examples.Properties.Resources.WeldmentQtyHint)
        {
        }
        // Defines when the command is available or not. 
        protected override void OnUpdate(Command command)
        {
            // Enable the command if there is an active window
            command.IsEnabled = Window.ActiveWindow != null;
        }
        // Defines the action of the command. 
        protected override void OnExecute(Command command, ExecutionContext context, System.Drawing.Rectangle buttonRect)
        {
            // Manage your command execution
            WeldmentQty();
        }

        /// <summary>
        /// Works on the main part of the active window's document. The order of the outer loop
        /// decides which body represents each group: the first tube met in descendant order gets
        /// Qty, and its matches get done and Occ.
        /// </summary>
        internal static void WeldmentQty()
        {
            Window win = Window.ActiveWindow;

            string addinPath = @"C:\ProgramData\SpaceClaim\AddIns\GUICADTools\";
            string folderName = "Tube_v25r1";
            // The @ on addinPath only marks a verbatim identifier and has no effect. The path is
            // the add-in folder, then Tube_v25r1, then the zh-Hans subfolder.
            string languagePath = @addinPath + folderName + @"\zh-Hans\";

            // Get the current document of the active window
            Document mydoc = Window.ActiveWindow.Document;

            // Get the main part of the mydoc
            Part myPart = mydoc.MainPart;
            // Get the list of all the components of myPart
            ICollection<Component> components = myPart.Components;
            ICollection<DesignBody> allBodies = myPart.Bodies;

            // Removes tracking properties a previous run may have written, so counts start from
            // zero. Clearing done matters most: the tube loop skips any master whose done is "ok",
            // so a stale flag would leave that tube uncounted and without Qty.
            foreach (IComponent comp in myPart.GetDescendants<IComponent>())
            {
                if (comp.Content.Master.CustomProperties.ContainsKey("done")) comp.Content.Master.CustomProperties["done"].Delete();
                if (comp.Content.Master.CustomProperties.ContainsKey("Occ")) comp.Content.Master.CustomProperties["Occ"].Delete();
                if (comp.Content.Master.CustomProperties.ContainsKey("Qty")) comp.Content.Master.CustomProperties["Qty"].Delete();
                if (comp.Content.Master.CustomProperties.ContainsKey("perimeter")) comp.Content.Master.CustomProperties["perimeter"].Delete();
                if (comp.Content.Master.CustomProperties.ContainsKey("sheet")) comp.Content.Master.CustomProperties["sheet"].Delete();
                if (comp.Content.Master.CustomProperties.ContainsKey("decoupe")) comp.Content.Master.CustomProperties["decoupe"].Delete();
                if (comp.Content.Master.CustomProperties.ContainsKey("bend_qty")) comp.Content.Master.CustomProperties["bend_qty"].Delete();

            }

            if (components.Count != 0)
            {
                foreach (IComponent comp in components)
                {
                    string compName = comp.Content.Master.Name;
                    if (comp.Content.Master.CustomProperties.ContainsKey("done")) comp.Content.Master.CustomProperties["done"].Delete();
                }
            }

            // The script runs only when bodies sit directly in the main part and no components
            // exist. It runs before the descendant bodies are collected, so the loop below walks
            // whatever the script builds. Bodies with no ancestor component are skipped there.
            if (allBodies.Count != 0)
            {
                if (components.Count == 0)
                {
                    PythonRunner.RunPythonFile(System.IO.Path.Combine(languagePath, @"CreateStructure.scscript"));
                    components = myPart.Components;
                }

            }

            List<DesignBody> list_Done = new List<DesignBody>();
            List<IComponent> list_comps_occ = new List<IComponent>();

            // list_bodies is the pool for the inner comparison. list_used_bodies collects each
            // body already taken as a representative or a match, so the pool shrinks as the outer
            // loop advances.
            var bodies = myPart.GetDescendants<IDesignBody>();
            List<IDesignBody> list_bodies = bodies.ToList();
            List<IDesignBody> list_used_bodies = new List<IDesignBody>();

            foreach (var body in bodies) // if body that is tube
            {
                // Starts at 1 for this body itself; each matching body found below adds one.
                var count_body = 1;
                var comp = body.GetAncestor<IComponent>();

                // Only bodies inside a component and on a layer named exactly "tube" take part.
                // The string comparison is case-sensitive, so a layer named "Tube" is ignored.
                if (comp == null || body.Master.Layer.Name.ToString() != "tube") continue;

                // Check if the body is already done if so pass

                if (comp.Content.Master.CustomProperties.ContainsKey("done"))
                {
                    // A master already marked was counted, either as this tube or as a match of an
                    // earlier one, so this body is skipped. Other occurrences of the same master
                    // are skipped the same way.
                    if (comp.Content.Master.CustomProperties["done"].Value.ToString() == "ok") continue;
                }
                else
                {
                    // Marked before the inner loop, so bodies under this same master are skipped
                    // there and never counted as matches.
                    CustomPartProperty.Create(comp.Content.Master, "done", "ok");
                }

                list_used_bodies.Add(body);


                // Get initial informations from body I

                // # of edges, faces and volume
                ICollection<IDesignFace> faces = null;
                ICollection<IDesignEdge> edges = null;

                List<double> comp_I = new List<double>();
                double edge_I = 0.000;
                double face_I = 0.000;
                double volume_I = 0.000;

                edges = body.Edges;
                edge_I = edges.Count;
                faces = body.Faces;
                face_I = faces.Count;
                volume_I = body.Shape.Volume;

                // La plus grande edge et la plus grande surface (faces)

                // longest edge
                ICollection<IDesignEdge> bodyEdges = body.Edges;
                ICollection<IDocObject> docObjects = new List<IDocObject>();
                // Strict greater-than keeps the first of several equally long edges; a body with
                // no edges leaves maxLength at 0.
                double maxLength = 0;
                IDesignEdge longestEdge = null;
                foreach (IDesignEdge designEdge in bodyEdges)
                {

                    double length = designEdge.Shape.Length;

                    if (length > maxLength)
                    {
                        maxLength = length;
                        longestEdge = designEdge;
                    }
                }

                // Selection de la plus grande surface du body

                ICollection<IDesignFace> bodyFaces = body.Faces;
                double maxArea = 0;
                IDesignFace largestFace = null;

                foreach (IDesignFace designFace in bodyFaces)
                {
                    double area = designFace.Shape.Area;
                    if (area > maxArea)
                    {
                        maxArea = area;
                        largestFace = designFace;
                    }

                }

                // The signature is edge count, face count, volume rounded to 7 decimals and
                // longest edge rounded to 5. Rounding absorbs tiny numeric differences: volumes
                // 0.00123456 and 0.00123459 both become 0.0012346 and match, while 0.00123449
                // becomes 0.0012345 and does not.
                comp_I.Clear();
                comp_I.Add(edge_I);
                comp_I.Add(face_I);
                comp_I.Add(Math.Round(volume_I, 7));
                comp_I.Add(Math.Round(maxLength, 5));

                // Comparer avec les différents bodies

                var list_unused_bodies = list_bodies.Except(list_used_bodies);

                foreach (var body_j in list_unused_bodies)
                {

                    var com_j = body_j.GetAncestor<IComponent>();

                    // Check if the body is a tube
                    if (com_j == null || body_j.Master.Layer.Name.ToString() != "tube") continue;

                    // Check if the body is already done if so pass

                    if (com_j.Content.Master.CustomProperties.ContainsKey("done"))
                    {
                        // Bodies already matched to an earlier group, and other occurrences of
                        // masters already handled, are not counted again.
                        if (com_j.Content.Master.CustomProperties["done"].Value.ToString() == "ok") continue;
                    }

                    double edge_j = 0.000;
                    double face_j = 0.000;
                    double volume_j = 0.000;

                    edge_j = body_j.Edges.Count;
                    face_j = body_j.Faces.Count;
                    volume_j = body_j.Shape.Volume;

                    // longest edge
                    ICollection<IDesignEdge> bodyEdges_j = body_j.Edges;
                    ICollection<IDocObject> docObjects_j = new List<IDocObject>();
                    double maxLength_j = 0;
                    IDesignEdge longestEdge_j = null;



                    foreach (IDesignEdge designEdge_j in bodyEdges_j)
                    {

                        double length_j = designEdge_j.Master.Shape.Length;

                        if (length_j > maxLength_j)
                        {
                            maxLength_j = length_j;
                            longestEdge_j = designEdge_j;
                        }
                    }

                    // Selection de la plus grande surface du body

                    ICollection<IDesignFace> bodyFaces_j = body_j.Faces;
                    double maxArea_j = 0;
                    IDesignFace largestFace_j = null;

                    foreach (IDesignFace designFace_j in bodyFaces_j)
                    {
                        double area_j = designFace_j.Shape.Area;
                        if (area_j > maxArea_j)
                        {
                            maxArea_j = area_j;
                            largestFace_j = designFace_j;
                        }


                    }

                    // Get informations from body J
                    List<double> comp_J = new List<double>();
                    comp_J.Clear();
                    comp_J.Add(edge_j);
                    comp_J.Add(face_j);
                    comp_J.Add(Math.Round(volume_j, 7));
                    comp_J.Add(Math.Round(maxLength_j, 5));





                    // Comparer les listes comp_I avec comp_J
                    HashSet<double> setA = new HashSet<double>(comp_I);
                    // SetEquals compares the four values as sets, ignoring order and repeats. For
                    // example, a body with 12 edges and 6 faces gives the same set as one with 6
                    // edges and 12 faces, provided volume and longest edge also agree.
                    var equalLists = setA.SetEquals(comp_J);


                    if (equalLists)
                    {
                        // The match leaves all later pools and counts toward the current group.
                        list_used_bodies.Add(body_j);
                        count_body += 1;

                        // done on the match's master makes the outer loop skip it, so only the
                        // first body of a group receives Qty. Occ set to "True" is what sets
                        // matches apart from the representative, which gets no Occ in this run.
                        CustomPartProperty.Create(com_j.Content.Master, "done", "ok");


                        if (com_j.Content.Master.CustomProperties.ContainsKey("Occ"))
                        {
                            com_j.Content.Master.CustomProperties["Occ"].Value = "True";
                        }
                        else
                        {
                            CustomPartProperty.Create(com_j.Content.Master, "Occ", "True");
                        }
                    }





                }

                // Written as an integer: a tube with two matches gets Qty 3, and a tube with none
                // gets Qty 1.
                if (comp.Content.Master.CustomProperties.ContainsKey("Qty"))
                {
                    comp.Content.Master.CustomProperties["Qty"].Value = count_body;
                }
                else
                {
                    CustomPartProperty.Create(comp.Content.Master, "Qty", count_body);
                }

            }

            foreach (var item in list_comps_occ)
            {
                item.Delete();
            }


        }




    }
}
