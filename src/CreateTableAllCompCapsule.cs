/*
 * Builds a summary table of the parts in the active document, placing it on the active drawing
 * sheet or on a datum plane in the main part. OnUpdate enables the command only when a
 * LexActivator license or trial check returns zero and a window is open. OnExecute collects each
 * distinct master part that has bodies into a dictionary and passes it to one of two table
 * builders. CreateNoteDrawing writes five columns from the custom properties of parts that carry
 * "Qty", while CreateNotePlane writes seven columns for every part not marked "Occ". Each run
 * first deletes the tables or "Annotation Plane" datums left by an earlier run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22;
using System.Windows.Forms;
using System.IO.Ports;
using Plane = SpaceClaim.Api.V22.Geometry.Plane;
using Line = SpaceClaim.Api.V22.Geometry.Line;
using Cryptlex;
using System.Security.Cryptography;




//-----------------------DRAW TABLE OF COMPONENTS (SUMMARY)---------------------------

namespace SpaceClaim.Api.V22.Examples
{
    /// <summary>
    /// Command that places a table listing qualifying parts of any classification, with cell values
    /// read from part custom properties.
    /// </summary>
    [Guid("25c33f76-6d1d-49db-a400-3860684e097b")]
    internal class CreateTableAllCompCapsule : CommandCapsule
    {
        /// <summary>
        /// Name under which the command is registered, distinct from the name used by the tube-only
        /// table command.
        /// </summary>
        public const string CommandName = "Tube_v25r1.CreateTableAllComp";

        /// <summary>
        /// Registers the command under CommandName with the label "all" and the shared table image
        /// and hint resources.
        /// </summary>
        public CreateTableAllCompCapsule()
            : base(CommandName, "all", Resources.CreateTable, Resources.CreateTableQtyHint)
        {
        }
        protected override void OnUpdate(Command command)
        {
            Window activeWindow = Window.ActiveWindow;
            // The command starts disabled, so a failed license check, an exception or a missing
            // window all leave it off.
            command.IsEnabled = false;

            try
            {
                // Product data and product id are set before the genuineness queries, which check
                // against them.
                LexActivator.SetProductData("YOUR_PRODUCT_DATA");
                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);
                int IsLicenseGenuine = LexActivator.IsLicenseGenuine();
                int IsTrialGenuine = LexActivator.IsTrialGenuine();

                // A zero status from either the license check or the trial check is enough, and
                // the command is then enabled only while a window is open.
                if (IsLicenseGenuine == 0 || IsTrialGenuine == 0)
                {
                    command.IsEnabled = activeWindow != null;
                }
            }
            catch (LexActivatorException ex)
            {
                // A library error is shown to the user, and the command stays disabled from the
                // default set above.
                string mess = "Error code: " + ex.Code + " Error message: " + ex.Message;
                MessageBox.Show(mess);
            }
        }

        /// <summary>
        /// Collects parts, then picks the target: the drawing sheet when it is the active scene,
        /// otherwise a datum plane in the main part.
        /// </summary>
        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {
            // Window.ActiveWindow is used without a null check; OnUpdate enables the command only
            // while a window exists.
            DocObject Current = Window.ActiveWindow.Scene;
            Window activeWindow = Window.ActiveWindow;
            Document doc = activeWindow.Document;
            Part mainPart = doc.MainPart;

            ICollection<IComponent> Comp = mainPart.GetDescendants<IComponent>();
            foreach (IComponent component in Comp)
            {
                string compName = component.Content.Master.Name;
                if (component.Content.Master.CustomProperties.ContainsKey("classification"))
                {
                    if (component.Content.Master.CustomProperties["classification"].Value.ToString() == "platine")
                    {
                    }
                }

                if (component.Content.Master.CustomProperties.ContainsKey("classification"))
                {
                }

            }
            // The cast yields null when the scene is a part or anything other than a drawing
            // sheet, which selects the datum-plane branch below.
            DrawingSheet drawing = Current as DrawingSheet;
            // Keyed by master part, so several occurrences of one part share one entry, and the
            // value is how many times that master was met.
            Dictionary<Part, int> bom = new Dictionary<Part, int>();

            foreach (IPart part in WalkParts(mainPart))
            {
                Part master = part.Master;
                if (master.Bodies.Count == 0) //si aucun corps , alors c'est un élément architectural, pas besoin de le compter elements"
                    continue;

                // Example: a master reached three times through the walk is stored as 1, then 2,
                // then 3, ending with bom[master] == 3.
                int qty;
                if (!bom.TryGetValue(master, out qty))
                    qty = 0;
                bom[master] = ++qty;
            }

            if (drawing != null)
            {
                // Existing tables on the sheet are removed first, so running the command again
                // replaces the summary instead of stacking copies.
                ICollection<Table> tabl = drawing.Tables;
                foreach (Table tb in tabl)
                {
                    tb.Delete();
                }
                PointUV center = drawing.Shape.BoxUV.Center;
                CreateNoteDrawing(drawing, center, bom);

            }
            else if (mainPart != null)
            {
                // Every datum plane named exactly "Annotation Plane" is removed; that is the name
                // given below, so one such plane holds the table after each run.
                ICollection<DatumPlane> datums = mainPart.DatumPlanes;
                foreach (DatumPlane datt in datums)
                {
                    if (datt.Name == "Annotation Plane")
                        datt.Delete();
                }
                Plane plane = null;
                PointUV center = PointUV.Origin;
                // The selection decides the plane: a single selected planar face hosts the table,
                // and anything else falls back to the XY plane.
                IDesignFace face = Window.ActiveWindow.ActiveContext.SingleSelection as IDesignFace;
                if (face != null)
                {
                    ITrimmedSurface geom = face.Shape;
                    // Returns null for a non-planar surface, which leaves plane null.
                    plane = geom.GetGeometry<Plane>();
                    if (plane != null)
                    {
                        center = geom.BoxUV.Center;
                        // For a reversed face the frame is rebuilt with DirY negated, which flips
                        // the plane normal to the face's side; V is negated as well so the box
                        // center keeps its position in the new UV coordinates.
                        if (geom.IsReversed)
                        {
                            Frame frame = plane.Frame;
                            plane = Plane.Create(Frame.Create(frame.Origin, frame.DirX, -frame.DirY));
                            center = PointUV.Create(center.U, -center.V);
                        }
                    }
                }
                // Reached with no selection, a selection that is not a face, or a curved face.
                if (plane == null)
                    plane = Plane.PlaneXY;
                // The datum is created in the main part under the fixed name that the deletion
                // loop above searches for.
                DatumPlane datum = DatumPlane.Create(mainPart, "Annotation Plane", plane);
                CreateNotePlane(datum, center, bom);
            }
        }
        /// <summary>
        /// Yields the given part first, then each IPart the API returns as a descendant, so
        /// repeated occurrences of one master are each seen and counted.
        /// </summary>
        private static IEnumerable<IPart> WalkParts(Part part)
        {
            // Checked only in debug builds.
            Debug.Assert(part != null);

            yield return part;

            foreach (var descendant in part.GetDescendants<IPart>())
                yield return descendant;
        }
        /// <summary>
        /// Returns the file name without extension for the main part of a saved document;
        /// otherwise, including an unsaved main part whose Path is null or empty, it returns the
        /// part's Name.
        /// </summary>
        private static string GetPartName(Part partMaster)
        {
            Document doc = partMaster.Document;
            if (partMaster == doc.MainPart)
            {
                string path = doc.Path;
                if (!string.IsNullOrEmpty(path))
                    return System.IO.Path.GetFileNameWithoutExtension(path);
            }

            return partMaster.Name;
        }

        /// <summary>
        /// Writes a five-column table (name, quantity, length, two angles) onto the sheet. Rows
        /// come from parts that have no "Occ" property but do have "Qty". The quantity shown is
        /// read from that property, and other missing values appear as "?".
        /// </summary>
        static void CreateNoteDrawing(DrawingSheet parent, PointUV center, Dictionary<Part, int> bom)
        {
            Debug.Assert(parent != null, "parent != null");
            Window activeWindow = Window.ActiveWindow;
            Document doc = activeWindow.Document;
            // Cells are kept in one flat list in row order, five per row, starting with the header
            // row; the copy loop below relies on that stride.
            List<string> chartsN = new List<string>();
            //utilisation de textName only pour le DrawingSheet
            chartsN.Add(Resources.TextName);
            chartsN.Add(Resources.TexteQte);
            chartsN.Add(Resources.TextLongueur);
            chartsN.Add(Resources.TexteAngle + "1");
            chartsN.Add(Resources.TexteAngle + "2");
            foreach (KeyValuePair<Part, int> item in bom)
            {
                // A part carrying "Occ" is left out of the table, whatever its other properties.
                if (item.Key.CustomProperties.ContainsKey("Occ"))
                {
                    continue;
                }
                if (!item.Key.CustomProperties.ContainsKey("Qty"))
                {
                    continue;
                }
                chartsN.Add(item.Key.Name.ToString());
                if (item.Key.CustomProperties.ContainsKey("Qty"))
                {
                    chartsN.Add(item.Key.CustomProperties["Qty"].Value.ToString());

                }
                else
                {
                    chartsN.Add("?");
                }
                // Each property value is written through ToString, and a missing property gives
                // "?".
                if (item.Key.CustomProperties.ContainsKey("Longueur"))
                {
                    chartsN.Add(item.Key.CustomProperties["Longueur"].Value.ToString());

                }
                else
                {
                    chartsN.Add("?");
                }
                if (item.Key.CustomProperties.ContainsKey("Angle1"))
                {
                    chartsN.Add(item.Key.CustomProperties["Angle1"].Value.ToString());

                }
                else
                {
                    chartsN.Add("?");
                }
                if (item.Key.CustomProperties.ContainsKey("Angle2"))
                {
                    chartsN.Add(item.Key.CustomProperties["Angle2"].Value.ToString());

                }
                else
                {
                    chartsN.Add("?");
                }



            }
            // Counts rows with the same two filters as the loop above; if the filters diverge, the
            // copy loop either reads past the end of the list or drops rows.
            int k = 0;
            foreach (KeyValuePair<Part, int> item in bom)
            {
                if (item.Key.CustomProperties.ContainsKey("Occ"))
                {
                    continue;
                }
                if (item.Key.CustomProperties.ContainsKey("Qty"))
                {
                    k++;
                }

            }
            int nbRow = k;
            int nbCol = 5;
            string[,] arrayN = new string[0, 0];

            // One extra row for the header.
            string[,] array = new string[nbRow + 1, nbCol];
            int incr = 0;
            int length = array.GetLength(0);

            // Example: two qualifying parts give 15 list entries and a 3 by 5 array; row i reads
            // entries 5i to 5i+4, so rows 0, 1 and 2 start at entries 0, 5 and 10.
            foreach (int i in Enumerable.Range(0, length))
            {

                array[i, 0] = chartsN[incr + 0];
                array[i, 1] = chartsN[incr + 1];
                array[i, 2] = chartsN[incr + 2];
                array[i, 3] = chartsN[incr + 3];
                array[i, 4] = chartsN[incr + 4];

                incr += 5;

            }
            // The table is placed by its middle center at the fixed sheet point (0.05, 0.05), not
            // at the center argument.
            PointUV center1 = PointUV.Create(0.05, 0.05);
            Table drawingTable = Table.Create(parent, center1, LocationPoint.MidCenter, 0.008, 0.1, 0.004, array);
            // Column 0 keeps the width given to Table.Create; these indices assume the five
            // columns built above.
            drawingTable.Columns[1].Width = 0.02; // set width of column qty
            drawingTable.Columns[2].Width = 0.03; // set width of column Longueur
            drawingTable.Columns[3].Width = 0.025; // set width of column Angle1
            drawingTable.Columns[4].Width = 0.025; // set width of column Angle2



        }




        /// <summary>
        /// Writes a seven-column table (name, profile, quantity, length, two angles, perimeter) on
        /// the datum plane. Every part without "Occ" gets a row, even one that has no "Qty".
        /// </summary>
        static void CreateNotePlane(DatumPlane datum, PointUV center, Dictionary<Part, int> bom)
        {
            Debug.Assert(datum != null, "parent != null");
            Window activeWindow = Window.ActiveWindow;
            Document doc = activeWindow.Document;
            List<string> chartsN = new List<string>();
            chartsN.Add(Resources.TextName);
            chartsN.Add(Resources.ProfilNameText);
            chartsN.Add(Resources.TexteQte);
            chartsN.Add(Resources.TextLongueur);
            chartsN.Add(Resources.TexteAngle + "1");
            chartsN.Add(Resources.TexteAngle + "2");
            chartsN.Add(Resources.PerimeterText);
            foreach (KeyValuePair<Part, int> item in bom)
            {
                // Only "Occ" excludes a part here, unlike the sheet table, which also requires
                // "Qty".
                if (item.Key.CustomProperties.ContainsKey("Occ"))
                {
                    continue;
                }
                chartsN.Add(item.Key.Name.ToString());
                if (item.Key.CustomProperties.ContainsKey("ProfilDescription"))
                {
                    chartsN.Add(item.Key.CustomProperties["ProfilDescription"].Value.ToString());

                }
                else
                {
                    // A missing profile, quantity or length shows "?", while missing angles and
                    // perimeter below show "-".
                    chartsN.Add("?");
                }

                if (item.Key.CustomProperties.ContainsKey("Qty"))
                {
                    chartsN.Add(item.Key.CustomProperties["Qty"].Value.ToString());

                }
                else
                {
                    chartsN.Add("?");
                }
                if (item.Key.CustomProperties.ContainsKey("Longueur"))
                {
                    chartsN.Add(item.Key.CustomProperties["Longueur"].Value.ToString());

                }
                else
                {
                    chartsN.Add("?");
                }
                if (item.Key.CustomProperties.ContainsKey("Angle1"))
                {
                    chartsN.Add(item.Key.CustomProperties["Angle1"].Value.ToString());

                }
                else
                {
                    chartsN.Add("-");
                }
                if (item.Key.CustomProperties.ContainsKey("Angle2"))
                {
                    chartsN.Add(item.Key.CustomProperties["Angle2"].Value.ToString());

                }
                else
                {
                    chartsN.Add("-");
                }
                // The key must match exactly, including the space.
                if (item.Key.CustomProperties.ContainsKey("perimeter decoupe"))
                {
                    chartsN.Add(item.Key.CustomProperties["perimeter decoupe"].Value.ToString());

                }
                else
                {
                    chartsN.Add("-");
                }


            }
            // The row count uses the same single "Occ" filter as the loop above, so it equals the
            // number of seven-cell groups after the header.
            int k = 0;
            foreach (KeyValuePair<Part, int> item in bom)
            {
                if (item.Key.CustomProperties.ContainsKey("Occ"))
                {
                    continue;
                }
                k++;

            }
            int nbRow = k;
            int nbCol = 7;
            string[,] arrayN = new string[0, 0];

            // Example: four listed parts give 35 entries and a 5 by 7 array, with row i reading
            // entries 7i to 7i+6.
            string[,] array = new string[nbRow + 1, nbCol];
            int incr = 0;
            int length = array.GetLength(0);

            foreach (int i in Enumerable.Range(0, length))
            {

                array[i, 0] = chartsN[incr + 0];
                array[i, 1] = chartsN[incr + 1];
                array[i, 2] = chartsN[incr + 2];
                array[i, 3] = chartsN[incr + 3];
                array[i, 4] = chartsN[incr + 4];
                array[i, 5] = chartsN[incr + 5];
                array[i, 6] = chartsN[incr + 6];

                incr += 7;

            }
            PointUV center1 = PointUV.Create(0.05, 0.05);
            // Uses the same fixed anchor point as the sheet table, with its own fixed size
            // arguments for the plane.
            Table drawingTable = Table.Create(datum, center1, LocationPoint.MidCenter, 0.08, 1.0, 0.04, array);
            // All seven widths are set here, so no column keeps the width given by Table.Create.
            drawingTable.Columns[0].Width = 0.7; // set width of column Text name
            drawingTable.Columns[1].Width = 0.7; // set width of column profil name
            drawingTable.Columns[2].Width = 0.25; // set width of column Text qty
            drawingTable.Columns[3].Width = 0.3; // set width of column Longueur
            drawingTable.Columns[4].Width = 0.25; // set width of column Angle1
            drawingTable.Columns[5].Width = 0.25; // set width of column Angle2
            drawingTable.Columns[6].Width = 0.25; // set width of column perimeter
        }
        /// <summary>
        /// Type of the part being edited in the active window, or PartType.Normal when no window is
        /// open.
        /// </summary>
        static PartType partType
        {
            get
            {
                Window window = Window.ActiveWindow;
                if (window != null)
                    return window.ActiveContext.ActivePart.Type;
                return PartType.Normal;

            }
        }

    }
}
