/*
 * Exports the main part's components as STEP files after moving each body into a frame built from
 * its own shape. OnUpdate gates the command on the licensing check. OnExecute picks a localized
 * save message, resolves the output folder from the settings and undoes each component's
 * placement. For each body it finds the largest face and that face's longest edge, maps the
 * centroid, normal and edge direction onto the world axes, and exports the component's master to a
 * file named after it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using Point = SpaceClaim.Api.V22.Geometry.Point;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
    // Command capsules are used in the registration of Commands.
    // They specify a command's name and default values.
    class export_tube_step_1Capsule : CommandCapsule
    {
        public const string CommandName = @"Tube_v25r1.export_tube_step_1";

        public export_tube_step_1Capsule()
            : base(CommandName, Properties.Resources.export_tube_stpText, Properties.Resources.export_stp, Properties.Resources.export_tube_stpHint)
        {
            //Resources are strings and images that can be accessed by the add-in in a localizable way
        }

        protected override void OnInitialize(Command command)
        {
            // Called when Command is first constructed.
            command.IsEnabled = false;
        }

        protected override void OnUpdate(Command command)
        {
            // The command starts disabled. A licensing exception is caught without any message and
            // leaves it disabled.
            command.IsEnabled = false; 
            try
            {
                LexActivator.SetProductData(@"YOUR_PRODUCT_DATA");

                LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);

                int licenseGenuine = LexActivator.IsLicenseGenuine();
                int TrialGenuine = LexActivator.IsTrialGenuine();
                // The command is enabled when either the license check or the trial check returns
                // zero. No selection is needed.
                if (licenseGenuine == 0 | TrialGenuine == 0)
                {
                    // You can allow the user to use your software.
                    command.IsEnabled = true;
                }
                else
                {
                    command.IsEnabled = false;
                }
            }
            catch (LexActivatorException )
            {

            }
        }

        protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
        {


            var window = SpaceClaim.Api.V22.Window.ActiveWindow;
            window.InteractionMode = InteractionMode.Solid;
            Document doc = window.Document;
            Part p = doc.MainPart;
            string activeDocument = SpaceClaim.Api.V22.Window.ActiveWindow.Document.Path;
            string path ="";

            //UI Language
            string message="";
            CultureInfo cultureInfo = System.Globalization.CultureInfo.InstalledUICulture;
            
            // The message follows the installed UI culture: FRA gives French, ITA gives Italian,
            // and any other language gives English.
            if (cultureInfo.ThreeLetterWindowsLanguageName == "FRA")
            {
                message = "Le fichier doit être sauvegardé afin de continuer.";
            }
            if (cultureInfo.ThreeLetterWindowsLanguageName == "ITA")
            {
                message = "Il file deve essere salvato per continuare.";
            }
            if(cultureInfo.ThreeLetterWindowsLanguageName != "ITA" & cultureInfo.ThreeLetterWindowsLanguageName != "FRA")
            {
                message = "File must be saved to continue.";
            }

                    // With the file-path option, output goes to the document's folder. An empty
                    // document path shows the message and ends the command before anything is
                    // exported.
                    if (Properties.Settings.Default.RadioButtonFilePath.Equals(true))
            {
                

                if (activeDocument == "")
                {
                    System.Windows.Forms.MessageBox.Show(message);
                    return;
                }
                else
                {

                  path = Path.GetDirectoryName(activeDocument);
                }
            }

            // This option is checked second, so when both options are set, the specific path
            // replaces the document folder.
            if (Properties.Settings.Default.RadioButtonSpecificPath.Equals(true))
            {
                path = Properties.Settings.Default.SpecificPath;
            }

            if (Properties.Settings.Default.SousDossier.Equals(true))
            {
                // This adds a STEP subfolder and creates it if missing: a document in folder D
                // exports into D\STEP.
                path += @"\STEP";

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }

            ICollection<Component> components = p.GetDescendants<Component>();
            foreach (Component component in components)
            {
                string name = component.Content.Master.Name;

                //export the body 
                SpaceClaim.Api.V22.Geometry.Matrix placement = component.Placement;
                // A component with a non-identity placement is transformed by the inverse, which
                // undoes the placement before its bodies are measured.
                if (!(placement.Equals(SpaceClaim.Api.V22.Geometry.Matrix.Identity)))
                {
                    component.Transform(placement.Inverse);
                }
                ICollection<IDesignBody> designBodies = component.GetDescendants<IDesignBody>();
                foreach (IDesignBody body in designBodies)
                {
                    //centroid location
                    
                    Point CentroidPoint = body.MassProperties.PrincipleAxes.Origin;

                    //face the biggest area

                    ICollection<IDesignFace> faces = body.Faces;

                    // Only a strictly larger area replaces the current face, so ties keep the
                    // earlier face. If no face has a positive area, FaceBiggerArea stays null.
                    double maxArea = 0;
                    IDesignFace FaceBiggerArea = null;
                    foreach (IDesignFace f in faces)
                    {
                        double area = f.Shape.Area;
                        if (area > maxArea)
                        {
                            maxArea = area;
                            FaceBiggerArea = f;
                        }
                    }

                    // The normal is sampled at parameter (0,0). This gives a single normal on a
                    // planar face, but on a curved face it depends on where that parameter lies.
                    SpaceClaim.Api.V22.Geometry.Direction FaceNormal = FaceBiggerArea.Shape.Geometry.Evaluate(SpaceClaim.Api.V22.Geometry.PointUV.Create(0, 0)).Normal;

                    //edge

                    ICollection<IDesignEdge> edges = FaceBiggerArea.Edges;

                    double maxLength = 0;
                    IDesignEdge edgeLonger = null;
                    foreach (IDesignEdge e in edges)
                    {
                        double Length = e.Shape.Length;
                        if (Length > maxLength)
                        {
                            maxLength = Length;
                            edgeLonger = e;
                        }
                    }
                    
                    Direction edgeDirection = Direction.DirY;

                    // The edge type is tested by the geometry's type name. A straight edge's
                    // direction must be perpendicular to the face normal; otherwise a message is
                    // shown and the body is skipped without export. A curved edge gets an
                    // arbitrary perpendicular to the normal instead.
                    if (edgeLonger.Shape.Geometry.ToString() == "SpaceClaim.Api.V22.Geometry.Line")
                    {
                        edgeDirection = edgeLonger.Shape.GetGeometry<Line>().Direction;
                        if (!(edgeDirection.IsPerpendicular(FaceNormal)))
                        {
                            System.Windows.Forms.MessageBox.Show("la direction n'est pas perpendiculaire");
                            continue;
                        }
                    }
                    if (edgeLonger.Shape.Geometry.ToString() != "SpaceClaim.Api.V22.Geometry.Line")
                    {
                        edgeDirection = FaceNormal.ArbitraryPerpendicular;  
                    }

                    //build the reference frame
                    Frame GlobalFrame = Frame.Create(CentroidPoint, FaceNormal, edgeDirection);
                    // CreateMapping maps the world axes onto GlobalFrame. Its inverse therefore
                    // moves the centroid to the origin, the face normal onto X and the edge
                    // direction onto Y.
                    SpaceClaim.Api.V22.Geometry.Matrix BodyMatrix = SpaceClaim.Api.V22.Geometry.Matrix.CreateMapping(GlobalFrame);
                    body.Transform(BodyMatrix.Inverse);

                    // The file path joins the folder and the master's name with a forward slash.
                    // The whole master is exported once per body, right after that body has been
                    // moved.
                    string export_path = path + "/" + name;
                    component.Content.Master.Export(PartExportFormat.Step, export_path, true, null);

                }
            }
           
        }
    }
}
