using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Examples;
using SpaceClaim.Api.V22.Examples.Properties;
using SpaceClaim.Api.V22.Geometry;
using Cryptlex;

namespace SpaceClaim.Api.V22.Examples
{
  /// <summary>
  /// Command which aligns the bodies of each component and exports the components as IGES files.
  /// </summary>
  class export_tube_iges_1Capsule : CommandCapsule
  {
    public const string CommandName = "Tube_v25r1.export_tube_iges_1";  // this call must have the right name for the solution to work, do not modify

    public export_tube_iges_1Capsule() :
      base(CommandName, Resources.export_igesText, Resources.export_stp, Resources.export_igesHint)
    { }

    protected override void OnInitialize(Command command)
    {
      command.IsEnabled = false;
    }

    protected override void OnUpdate(Command command)
    {
      command.IsEnabled = false;
      try
      {
        LexActivator.SetProductData("YOUR_PRODUCT_DATA");
        LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);
        int licStatus = LexActivator.IsLicenseGenuine();
        int trialGenuine = LexActivator.IsTrialGenuine();

        if (licStatus == LexStatusCodes.LA_OK || trialGenuine == LexStatusCodes.LA_OK)
        {
          command.IsEnabled = true;
        }
        else
        {
          command.IsEnabled = false;
        }
      }
      catch (LexActivatorException)
      {
      }
    }

    protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
    {
      Window activeWindow = Window.ActiveWindow;
      activeWindow.InteractionMode = InteractionMode.Solid;
      Document Doc = activeWindow.Document;
      Part mainPart = Doc.MainPart;
      string DocPath = Window.ActiveWindow.Document.Path;
      string path = "";
      string MessageErreur = "";
      CultureInfo cInfo = CultureInfo.InstalledUICulture;
      if (cInfo.ThreeLetterWindowsLanguageName == "FRA")
      {
        MessageErreur = "Le fichier doit être sauvegardé afin de continuer.";
      }
      if (cInfo.ThreeLetterWindowsLanguageName == "ITA")
      {
        MessageErreur = "Il file deve essere salvato per continuare.";
      }
      if (cInfo.ThreeLetterWindowsLanguageName != "ITA" & cInfo.ThreeLetterWindowsLanguageName != "FRA")
      {
        MessageErreur = "File must be saved to continue.";
      }
      if (Properties.Settings.Default.RadioButtonFilePath.Equals(true))
      {

        if (DocPath == "")
        {
          MessageBox.Show(MessageErreur);
          return;
        }

        path = System.IO.Path.GetDirectoryName(DocPath);

      }
      if (Properties.Settings.Default.RadioButtonSpecificPath.Equals(true))
      {
        path = Properties.Settings.Default.SpecificPath;
      }
      if (Properties.Settings.Default.SousDossier.Equals(true))
      {
        path = path + @"\IGES";
        if (!Directory.Exists(path))
        {
          Directory.CreateDirectory(path);
        }
      }

      ICollection<Component> components = mainPart.GetDescendants<Component>();
      foreach (var component in components)
      {
        string nom = component.Content.Master.Name;

        Matrix matrice = component.Placement;
        if (!matrice.Equals(Matrix.Identity))
        {
          component.Transform(matrice.Inverse);
        }

        ICollection<IDesignBody> bodies = component.GetDescendants<IDesignBody>();
        foreach (var body in bodies)
        {
          SpaceClaim.Api.V22.Geometry.Point origine = body.MassProperties.PrincipleAxes.Origin; // Save center of Gravity to define origin of New Frame


          ICollection<IDesignFace> faces = body.Faces;
          double surfaceMax = 0;
          IDesignFace faceMax = null;

          // Boucle pour trouver la face avec la surface maximale
          foreach (IDesignFace face in faces)
          {
            // Obtient l'aire de la face
            double surfaceArea = face.Shape.Area;

            // Vérifie si la face actuelle a une aire supérieure à la précédente
            if (surfaceArea > surfaceMax)
            {
              surfaceMax = surfaceArea;
              faceMax = face;
            }
          }

          // Obtention de la normale de face au point 0,0
          SurfaceEvaluation faceEval = faceMax.Shape.Geometry.Evaluate(PointUV.Create(0, 0));
          Direction NormaleFace = faceEval.Normal;

          // Trouver l'arête la plus grande de la face trouvée que l'on cherchait
          ICollection<IDesignEdge> edges = faceMax.Edges;
          double maxLength = 0;
          IDesignEdge edgeMax = null;  // Plus longue arrête trouvée

          // Boucle pour trouver l'arête avec la longueur maximale
          foreach (IDesignEdge edge in edges)
          {
            // Obtient la longueur de l'arête
            double edgeLength = edge.Shape.Length;

            // Vérifie si l'arête actuelle a une longueur supérieure à la précédente
            if (edgeLength > maxLength)
            {
              maxLength = edgeLength;
              edgeMax = edge;
            }
          }
          // Obtaining the direction of the plus longue arrête
          Direction tubeAxis = Direction.DirY;

          string nomEdgeMax = edgeMax.Shape.Geometry.ToString(); // Pour savoir si on est dans le cas d'une crosse
          if (nomEdgeMax == "SpaceClaim.Api.V22.Geometry.Line")
          {
            tubeAxis = edgeMax.Shape.GetGeometry<Line>().Direction;
            if (!tubeAxis.IsPerpendicular(NormaleFace))
            {
              MessageBox.Show("la direction n'est pas perpendiculaire"); // test to make sure that length is truly the tube axis and no another spurious line
              continue;
            }
          }
          if (nomEdgeMax != "SpaceClaim.Api.V22.Geometry.Line")
          {
            tubeAxis = NormaleFace.ArbitraryPerpendicular;
          }

          Frame TransFrame = Frame.Create(origine, NormaleFace, tubeAxis);
          Matrix TransMat = Matrix.CreateMapping(TransFrame);

          body.Transform(TransMat.Inverse);

          string pathFile = path + "/" + nom;
          component.Content.Master.Export(PartExportFormat.Iges, pathFile, true, null);
        }
      }
    }
  }
}
