/*
 * Counts how many times each part master that has bodies occurs in the active document. It writes
 * those counts, with each part's Longueur, Angle1 and Angle2 custom properties, into a five-column
 * table. OnExecute walks the main part and all its descendant parts into a Part-to-count map. It
 * then places the table on the active drawing sheet if there is one, or else on a new datum plane
 * in the main part, taken from a selected planar face or from the XY plane. CreateNoteFan and
 * CreateNotePlane build the same cell grid and differ only in the table's parent and sizes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
    class CreateTableQtyStructureCapsule : CommandCapsule
    {
        public const string CommandName = "Tube_v25r1.CreateTableQtyStructure";

        public CreateTableQtyStructureCapsule()
            : base(CommandName, Resources.CreateTableQtyStructureText, Resources.CreateBom, Resources.CreateTableQtyStructureHint)
        {
        }

        protected override void OnUpdate(Command command)
        {
            Window win = Window.ActiveWindow;
            // The command stays disabled until the license or trial check passes. The scene type
            // is not tested here, because OnExecute handles both drawing sheets and parts.
            command.IsEnabled = false;
            try
            {
                // SetProductData needs to be called before any other functions.
                LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);
                // The following code block is used to check if license is genuine.
                int isLicenseGenuine = LexActivator.IsLicenseGenuine();
                int isTrialGenuine = LexActivator.IsTrialGenuine();
                if (isLicenseGenuine == LexStatusCodes.LA_OK || isTrialGenuine == LexStatusCodes.LA_OK)
                {
                    command.IsEnabled = (win != null);
                }
            }
            catch (LexActivatorException ex)
            {

                string errorMessage = "Error code: " + ex.Code.ToString() + " Error message: " + ex.Message;

                MessageBox.Show(errorMessage);
            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            DocObject scene = Window.ActiveWindow.Scene;
            Window win = Window.ActiveWindow;
            Document doc = win.Document;
            Part docPart = doc.MainPart;

            DrawingSheet sheet = scene as DrawingSheet;
            // The map is keyed by master, so every occurrence of one part adds to a single count.
            // For example, three instances of one tube give one entry with count 3.
            Dictionary<Part, int> map = new Dictionary<Part, int>();
            foreach (IPart part in WalkParts(docPart))
            {
                Part partMaster = part.Master;
                int count;
                // Parts with no bodies of their own are left out of the table.
                if (partMaster.Bodies.Count == 0)
                    continue;
                // The explicit reset to 0 makes the pre-increment below give the first occurrence
                // a count of 1.
                if (!map.TryGetValue(partMaster, out count))
                    count = 0;
                map[partMaster] = ++count;
            }

            //To get the information in order to write down in a note under a specific format
            StringBuilder builder = new StringBuilder();
            // Each line reads count, " x ", part name, for example "3 x Tube1".
            foreach (KeyValuePair<Part, int> pair in map)
                builder.AppendFormat("{0} x {1}\n", pair.Value, GetPartName(pair.Key));

            // A drawing sheet takes priority. The part branch runs only when the scene is not a
            // sheet.
            if (sheet != null)
            {
                PointUV center = sheet.Shape.BoxUV.Center;
                CreateNoteFan(sheet, center, map, builder);
            }
            else if (docPart != null)
            {
                Plane plane = null;
                PointUV center = PointUV.Origin;
                // Only a single selected design face can set the placement. With no such face, the
                // table goes on the XY plane at PointUV.Origin.
                IDesignFace face = Window.ActiveWindow.ActiveContext.SingleSelection as IDesignFace;

                if (face != null)
                {
                    ITrimmedSurface trimmedSurface = face.Shape;
                    // If this returns null, as checked below, the XY plane fallback is used.
                    plane = trimmedSurface.GetGeometry<Plane>();

                    if (plane != null)
                    {
                        center = trimmedSurface.BoxUV.Center;
                        // Negating DirY flips the frame normal DirX × DirY to match the reversed
                        // face. V coordinates change sign with it, so a center of (0.1, 0.2)
                        // becomes (0.1, -0.2).
                        if (trimmedSurface.IsReversed)
                        {
                            Frame frame = plane.Frame;
                            plane = Plane.Create(
                              Frame.Create(frame.Origin, frame.DirX, -frame.DirY));
                            // Adjust the V center to match the flipped plane
                            center = PointUV.Create(center.U, -center.V);
                        }
                    }
                }
                if (plane == null)
                    plane = Plane.PlaneXY;
                // Each run creates a new datum plane in the main part, so repeated runs add
                // further planes and tables.
                DatumPlane datumPlane = DatumPlane.Create(docPart, "Annotation Plane", plane);
                CreateNotePlane(datumPlane, center, map, builder);
            }
        }
        
        //To work with the part in order to complete the table
        private static IEnumerable<IPart> WalkParts(Part part)
        {
            Debug.Assert(part != null);
            // The given part comes first, then every descendant part, so the main part's own
            // bodies are counted along with those of its components.
            yield return part;
            foreach (IPart descendant in part.GetDescendants<IPart>())
                yield return descendant;
        }

        //To keep the name of the component and its BOM
        private static string GetPartName(Part partMaster)
        {
            Document doc = partMaster.Document;
            // Only the main part is named after the document file, using the file name without
            // folder or extension. If the document path is empty, the method falls through to
            // partMaster.Name.
            if (partMaster == doc.MainPart)
            {
                //Returns the full path of the open part name
                string partName = doc.Path;
                if (!string.IsNullOrEmpty(partName))
                    return Path.GetFileNameWithoutExtension(partName);
            }
            return partMaster.Name;
        }

        private static void CreateNoteFan(DrawingSheet parent, PointUV center, Dictionary<Part, int> bom, StringBuilder builder)
        {
            Debug.Assert(parent != null, "parent != null");

            foreach (KeyValuePair<Part, int> pair in bom)
                builder.AppendFormat("{0} x {1}\n", pair.Value, GetPartName(pair.Key));

            // There is one header row plus one row per map entry, so an empty map still gives a
            // header-only table.
            int nbRow = bom.Count;
            int nbCol = 5;

            // Cells are collected row by row in header order: Name, Qty, Longueur, Angle1, Angle2.
            // A missing property adds an empty string, so every row stays exactly five cells long.
            List<string> StrList = new List<string>();
            StrList.Add("Name");
            StrList.Add("Qty");
            StrList.Add("Longueur");
            StrList.Add("Angle1");
            StrList.Add("Angle2");
            foreach (var pair in bom)
            {
                // This column uses Part.Name, not GetPartName, so here the main part keeps its own
                // name rather than the file name.
                StrList.Add(pair.Key.Name.ToString());
                StrList.Add(pair.Value.ToString());
                if (pair.Key.CustomProperties.ContainsKey("Longueur"))
                {
                    StrList.Add(pair.Key.CustomProperties["Longueur"].Value.ToString());
                   
                }
                else
                    StrList.Add("");

                if (pair.Key.CustomProperties.ContainsKey("Angle1"))
                {
                    StrList.Add(pair.Key.CustomProperties["Angle1"].Value.ToString());

                }
                else
                    StrList.Add("");
                
                if (pair.Key.CustomProperties.ContainsKey("Angle2"))
                {
                    StrList.Add(pair.Key.CustomProperties["Angle2"].Value.ToString());

                }
                else
                    StrList.Add("");
            }

            int comptaloop = 0;
            // Row r reads StrList[5r] through StrList[5r+4]. For example, with two parts StrList
            // holds 15 entries, and rows 0 to 2 start at offsets 0, 5 and 10.
            string[,] big_array = new string[nbRow + 1, nbCol];
            foreach (var outer in Enumerable.Range(0, big_array.GetLength(0)))
            {
                big_array[outer, 0] = StrList[comptaloop];
                big_array[outer, 1] = StrList[comptaloop + 1];
                big_array[outer, 2] = StrList[comptaloop + 2];
                big_array[outer, 3] = StrList[comptaloop + 3];
                big_array[outer, 4] = StrList[comptaloop + 4];
                comptaloop = comptaloop + 5;
            }
            
            PointUV modelcoord = PointUV.Create(0.05, 0.05);

            // The table is anchored by its top-left corner at (0.05, 0.05).
            Table my_table = Table.Create(parent, modelcoord, LocationPoint.TopLeft, 0.008, 0.08, 0.004, big_array);
            // Column 0 keeps the width it was given at creation, and columns 1 to 4 are set here.
            my_table.Columns[1].Width = 0.02;
            my_table.Columns[2].Width = 0.03;
            my_table.Columns[3].Width = 0.02;
            my_table.Columns[4].Width = 0.02;
        }


        private static void CreateNotePlane(DatumPlane datum, PointUV center, Dictionary<Part, int> bom, StringBuilder builder)
        {
            Debug.Assert(datum != null, "parent != null");

            foreach (KeyValuePair<Part, int> pair in bom)
                builder.AppendFormat("{0} x {1}\n", pair.Value, GetPartName(pair.Key));

            int nbRow = bom.Count;
            int nbCol = 5;

            List<string> StrList = new List<string>();
            StrList.Add("Name");
            StrList.Add("Qty");
            StrList.Add("Longueur");
            StrList.Add("Angle1");
            StrList.Add("Angle2");
            foreach (var pair in bom)
            {
                StrList.Add(pair.Key.Name.ToString());
                StrList.Add(pair.Value.ToString());
                if (pair.Key.CustomProperties.ContainsKey("Longueur"))
                {
                    StrList.Add(pair.Key.CustomProperties["Longueur"].Value.ToString());

                }
                else
                    StrList.Add("");

                if (pair.Key.CustomProperties.ContainsKey("Angle1"))
                {
                    StrList.Add(pair.Key.CustomProperties["Angle1"].Value.ToString());

                }
                else
                    StrList.Add("");

                if (pair.Key.CustomProperties.ContainsKey("Angle2"))
                {
                    StrList.Add(pair.Key.CustomProperties["Angle2"].Value.ToString());

                }
                else
                    StrList.Add("");
            }

            int comptaloop = 0;
            string[,] big_array = new string[nbRow + 1, nbCol];
            foreach (var outer in Enumerable.Range(0, big_array.GetLength(0)))
            {
                big_array[outer, 0] = StrList[comptaloop];
                big_array[outer, 1] = StrList[comptaloop + 1];
                big_array[outer, 2] = StrList[comptaloop + 2];
                big_array[outer, 3] = StrList[comptaloop + 3];
                big_array[outer, 4] = StrList[comptaloop + 4];
                comptaloop = comptaloop + 5;
            }

            PointUV modelcoord = PointUV.Create(0.05, 0.05);
            // The grid is the same as in CreateNoteFan, but the sizes are larger: each column
            // width is ten times the drawing-sheet value, for example 0.03 becomes 0.3.
            Table my_table = Table.Create(datum, modelcoord, LocationPoint.TopLeft, 0.08, 0.9, 0.05, big_array);
            my_table.Columns[1].Width = 0.2;
            my_table.Columns[2].Width = 0.3;
            my_table.Columns[3].Width = 0.2;
            my_table.Columns[4].Width = 0.2;
        }

    }
}
