/*
 * Adds tube joint and structure commands to SpaceClaim. Static helpers register spin-box and
 * text-box commands, and the three text boxes supply the gaps used when sizing the mortise.
 * TenonTubeCapsule installs a tool whose guide shows the validate button.
 * TenonTubeValidateCapsule, enabled with exactly two faces selected, measures the tube end on the
 * first face, builds a rectangular tenon and a larger mortise, unites the tenon into the first
 * body and subtracts the mortise from the second. IdentifyBodyCompCapsule runs a script file, and
 * CreateStructureCapsule moves each design body into its own new component.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;

using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using SpaceClaim.Api.V22.Examples.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Threading.Tasks;
using Point = SpaceClaim.Api.V22.Geometry.Point;
using Line = SpaceClaim.Api.V22.Geometry.Line;
using Circle = SpaceClaim.Api.V22.Geometry.Circle;
using Matrix = SpaceClaim.Api.V22.Geometry.Matrix;
using Image = System.Drawing.Image;
using Rectangle = System.Drawing.Rectangle;
using Color = System.Drawing.Color;
using Cryptlex;
using System.IO;

#endregion

namespace SpaceClaim.Api.V22.Examples
{
  //插接管间隙尺寸 宽
  internal static class TenonTubeGapWidthSpinBox

  {
    /// <summary>
    /// Command name under which Initialize registers the spin box and under which the Command
    /// property looks it up again.
    /// </summary>
    private const string commandName = "Tube_v25r1.TenonTubeGapWidth";

    public static void Initialize()
    {
      Command tubeWidthBox = Command.Create(commandName);
      // Starts at 1.0 with limits 0.1 to 10.
      tubeWidthBox.ControlState = SpinBoxState.Create(1.0, 0.1, 10);
    }

    public static Command Command { get { return Command.GetCommand(commandName); } }

    /// <summary>
    /// Reads and writes go through the registered command's SpinBoxState, so Initialize must run
    /// first. The setter rebuilds the state from the new value, keeping the existing minimum and
    /// maximum.
    /// </summary>
    public static double Value
    {
      get
      {
        var spinBoxState = (SpinBoxState)Command.ControlState;
        return spinBoxState.Value;
      }
      set
      {
        var spinBoxState = (SpinBoxState)Command.ControlState;
        Command.ControlState = SpinBoxState.Create(value, spinBoxState.MinimumValue, spinBoxState.MaximumValue);
      }
    }
  }

  //插接管间隙尺寸 高
  internal static class TenonTubeGapHeigthSpinBox

  {
    private const string commandName = "Tube_v25r1.TenonTubeGapHeigth";

    public static void Initialize()
    {
      var tubeHeigthBox = Command.Create(commandName);
      // Starts at 5.0 with limits 1 to 10.
      tubeHeigthBox.ControlState = SpinBoxState.Create(5.0, 1, 10);
    }


    public static Command Command { get { return Command.GetCommand(commandName); } }

    /// <summary>
    /// Same pattern as the width spin box: the setter recreates the state and keeps its limits.
    /// </summary>
    public static double Value
    {
      get
      {
        var spinBoxState = (SpinBoxState)Command.ControlState;
        return spinBoxState.Value;
      }
      set
      {
        var spinBoxState = (SpinBoxState)Command.ControlState;
        Command.ControlState = SpinBoxState.Create(value, spinBoxState.MinimumValue, spinBoxState.MaximumValue);
      }
    }
  }
  //插接管间隙长度
  internal static class GapLengthTextBox

  {
    private const string commandName = "Tube_v25r1.GapLengthTextBox";

    /// <summary>
    /// Initial text; TenonTubeValidate parses it and divides by 1000, so 0.2 becomes 0.0002.
    /// </summary>
    private const string commandText = "0.2";

    public static void Initialize()
    {
      var GapLengthBox = Command.Create(commandName);
      GapLengthBox.Text = commandText;

    }


    /// <summary>
    /// Exposes the registered command so TenonTubeValidate can read its Text.
    /// </summary>
    public static Command Command { get { return Command.GetCommand(commandName); } }

  }
  //插接管间隙宽度
  internal static class GapWidthTextBox

  {
    private const string commandName = "Tube_v25r1.GapWidthTextBox";

    /// <summary>
    /// Initial width gap; it is added on both sides of the mortise width.
    /// </summary>
    private const string commandText = "0.2";

    public static void Initialize()
    {
      var GapWidthBox = Command.Create(commandName);
      GapWidthBox.Text = commandText;

    }


    public static Command Command { get { return Command.GetCommand(commandName); } }

  }
  //插接管间隙高度
  internal static class GapHeightTextBox

  {
    private const string commandName = "Tube_v25r1.GapHeightTextBox";

    /// <summary>
    /// An initial height gap of zero keeps the mortise as deep as the tenon until the value is
    /// changed.
    /// </summary>
    private const string commandText = "0";

    public static void Initialize()
    {
      var GapHeightBox = Command.Create(commandName);
      GapHeightBox.Text = commandText;

    }


    public static Command Command { get { return Command.GetCommand(commandName); } }

  }

  internal class TenonTubeCapsule : CommandCapsule

  {
    public const string CommandName = "Tube_v25r1.TenonTube";

    public TenonTubeCapsule()
      : base(CommandName, Resources.TenonTubeText, Resources.TenonTubeImage, Resources.TenonTubeHint)
    {
    }

    protected override void OnInitialize(Command command)
    {
      // Disabled until OnUpdate runs its license check. The option controls are registered here so
      // their commands exist before the validate step reads them.
      command.IsEnabled = false;
      TenonTubeLengthSpinBox.Initialize();
      GapLengthTextBox.Initialize();
      GapWidthTextBox.Initialize();
      GapHeightTextBox.Initialize();

    }

    protected override void OnUpdate(Command command)
    {
      command.IsEnabled = false;
      try
      {
        LexActivator.SetProductData("YOUR_PRODUCT_DATA");
        LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);
        int isGenuine = LexActivator.IsLicenseGenuine();
        int isTrial = LexActivator.IsTrialGenuine();
        // An active window is also required, because OnExecute sets the tool on it.
        if (isGenuine == 0 || isTrial == 0)
        {
          var getLicence = "License is activated: " + isGenuine;
          command.IsEnabled = Window.ActiveWindow != null;
        }
        else
        {
          var getLicence = "License is not activated: " + isGenuine;
          command.IsEnabled = false;
        }

      }
      catch (LexActivatorException e)
      {
        // A license error is shown to the user and leaves the command disabled.
        var message = "Error code: " + e.Code + " Error message: " + e.Message;
        MessageBox.Show(message);
      }

    }

    protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
    {

      Window window = Window.ActiveWindow;
      // Only installs the tool; the geometry work happens when the validate button in its tool
      // guide is pressed.
      window.SetTool(new TenonTube());

    }

    /// <summary>
    /// Tool that shows the options panel and a guide holding the validate command. OnClickEvent
    /// returns false, so clicks are left unhandled.
    /// </summary>
    private class TenonTube : Tool
    {

      private double TenonTubeHeigth;
      private double TenonTubeGapLength;

      public TenonTube()
        : base(InteractionMode.Solid)
      {
      }

      public override string OptionsXml
      {
        get { return Resources.TenonTubeOptions; }
      }

      protected override void OnInitialize()
      {
        Reset();
        InitializeToolGuides();
      }

      protected override bool OnClickEvent(System.Drawing.Point cursorPos, Line cursorRay)
      {
        return false;
      }

      private void InitializeToolGuides()
      {
        var layout = new ToolGuideLayout();
        // The validate command is looked up by name, so TenonTubeValidateCapsule must already be
        // registered.
        layout.AddButton(Command.GetCommand(TenonTubeValidateCapsule.CommandName));
        SetToolGuideLayout(layout);
      }

      private void Reset()
      {
        Rendering = null;
        StatusText = Resources.GussetSimpleStatusText;
      }

      protected override void OnEnable(bool enable)
      {

      }

    }
  }

  internal class TenonTubeValidateCapsule : CommandCapsule

  {

    public const string CommandName = "Tube_v25r1.TenonTubeValidate";

    public TenonTubeValidateCapsule()
      : base(CommandName, Resources.TenonTubeValidateText, Resources.TenonTubeImage, Resources.TenonTubeValidateHint)
    {


    }

    protected override void OnUpdate(Command command)
    {
      var window = Window.ActiveWindow;
      // Exactly two selected faces are required: the first is taken as the tube end and the second
      // as the face on the receiving body.
      command.IsEnabled = window != null && window.ActiveContext.GetSelection<IDesignFace>().Count == 2;
    }

    protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
    {

      TenonTubeValidate();

    }

    /// <summary>
    /// Runs inside a write task named after the command, so the model changes below happen within
    /// that task. It reads the option values and locates the tube-end geometry on the first
    /// selected face. It then builds the tenon and mortise in a plane at the tube end and combines
    /// them with the masters of both selected bodies.
    /// </summary>
    private static void TenonTubeValidate()
    {
      Window window = Window.ActiveWindow;

      WriteBlock.ExecuteTask(CommandName,
        new Task(() =>
        {
          if (window == null)
          {   return;   }

          var part = window.Document.MainPart;
          // The sizes read next are each divided by 1000: a gap text of "0.2" becomes 0.0002 and a
          // spin value of 20 becomes 0.02. Parsing uses the current culture, so non-numeric text
          // throws.
          Debug.Assert(part != null, "part != null");

          //插接管外径
          double OuterTubeDiameter = TenonTubeLengthSpinBox.Value / 1000;

          //插接管间隙长度
          double OuterTubeGapLength = double.Parse(GapLengthTextBox.Command.Text) / 1000;
          //插接管间隙宽度
          double OuterTubeGapWidth = double.Parse(GapWidthTextBox.Command.Text) / 1000;
          //插接管间隙高度
          double OuterTubeGapHeight = double.Parse(GapHeightTextBox.Command.Text) / 1000;


          Window activeWindow = Window.ActiveWindow;
          ICollection<IDocObject> selection = activeWindow.ActiveContext.Selection;
          // Copied to a list so the two faces can be taken by index, in the selection's
          // enumeration order: index 0 is the tube end and index 1 the receiving face.
          List<IDocObject> selectionList = new List<IDocObject>();
          foreach (IDocObject i in selection)
          {
            selectionList.Add(i);
          }

          //选择插接管端面
          IDesignFace FaceTenonNozzle = selectionList[0] as IDesignFace;
          //选择插接管母体端面
          IDesignFace FaceTenonTube = selectionList[1] as IDesignFace;

          //选择插口管端面上的点
          if (Window.ActiveWindow.ActiveContext.GetSelectionPoint(FaceTenonNozzle) == null) return;
          // The pick point on the first face decides which of its edges to work from; without one
          // the task ends with no change.
          Point FaceTenonNozzlePoint= Window.ActiveWindow.ActiveContext.GetSelectionPoint(FaceTenonNozzle).Value;

          //选择插接管端面上的最近的边
          IDesignEdge NearesetSelectEdge = null;
          // Tracks the straight edge of the first face closest to the pick point; edges whose
          // curve is not a line are skipped.
          double MinValue = double.PositiveInfinity;//定义一个变量，用来储存最小值

          ICollection<IDesignEdge> edgesToCal = FaceTenonNozzle.Edges;

          //插接管端面宽度边长
          double EdgeLength = double.PositiveInfinity;
          double TotalEdgeLength = 0;


          foreach (IDesignEdge edge in edgesToCal)
          {
            if (((IHasTrimmedCurve)edge).Shape.GetGeometry<Line>() == null) continue;
            // Distance is measured from the pick point to its projection on the edge curve.
            CurveEvaluation eval = ((IHasTrimmedCurve)edge).Shape.ProjectPoint(FaceTenonNozzlePoint);
            double dist = (eval.Point.Vector - FaceTenonNozzlePoint.Vector).Magnitude;
            if (dist < MinValue)
            {
              MinValue = dist;
              NearesetSelectEdge = edge;
            }
          }

          // Of the faces bordering the chosen edge, the one with the smallest area becomes
          // NozzleFace, the face the tenon dimensions come from.
          ICollection<IDesignFace> SelectEdgeFaces = NearesetSelectEdge.Faces;


          IDesignFace NozzleFace = null;
          double MinFacePlaneValue = double.PositiveInfinity;//定义一个变量，用来储存面的最小值
          foreach (IDesignFace face in SelectEdgeFaces)
          {

            double FaceArea = ((IHasTrimmedSurface)face).Shape.Area;

            if (FaceArea < MinFacePlaneValue)
            {

              MinFacePlaneValue = FaceArea;

              NozzleFace = face;



            }

          }

          //选择插接管端面上的边
          ICollection<IDesignEdge> EdgesNozzleFace = NozzleFace.Edges;

          // Direction of the chosen edge, used to sort NozzleFace's edges into parallel and
          // perpendicular ones.
          Direction SelectEdgeDirection = ((IHasTrimmedCurve)NearesetSelectEdge).Shape.GetGeometry<Line>().Direction;

          //插接管端面轴线边
          List<double> ListValueAxisEdgesNozzle = new List<double>();
          // Among NozzleFace's straight edges that are parallel to the chosen edge and at positive
          // distance from it, the closest becomes AxisEdgesNozzle. That distance becomes the tenon
          // width.
          IDesignEdge AxisEdgesNozzle = null;
          double MinValueAxisEdgesNozzle = double.PositiveInfinity;

          foreach (IDesignEdge edge in EdgesNozzleFace)

          {
            string ShapeGeometryName = "";
            // Only circles are excluded by type name; every other edge is read as a line.
            if (((IHasTrimmedCurve)edge).Shape.Geometry != null) { ShapeGeometryName = ((IHasTrimmedCurve)edge).Shape.Geometry.GetType().Name; }
            if (ShapeGeometryName == "Circle")
            {

            }
            else
            {
              Direction EdgesNozzleFaceDirection = ((IHasTrimmedCurve)edge).Shape.GetGeometry<Line>().Direction;

              if (EdgesNozzleFaceDirection.IsParallel(SelectEdgeDirection))
              {
                double Value = ((IHasTrimmedCurve)NearesetSelectEdge).Shape.GetClosestSeparation(((IHasTrimmedCurve)edge).Shape).Distance;
                if (Value > 0)
                {
                  if (Value < MinValueAxisEdgesNozzle)
                  {
                    // Only new minima are added, so after sorting index 0 holds the smallest:
                    // distances 8, 5, 9, 3 add 8, 5, 3, which sort to 3, 5, 8.
                    ListValueAxisEdgesNozzle.Add(Value);
                    MinValueAxisEdgesNozzle = Value;
                    AxisEdgesNozzle = edge;

                  }
                }

              }

            }

          }

          ListValueAxisEdgesNozzle.Sort();

          // Any NozzleFace edge perpendicular to the chosen edge qualifies, and the last one
          // enumerated wins.
          IDesignEdge VerticalEdgesNozzle = null;

          foreach (IDesignEdge edge in EdgesNozzleFace)

          {
            string ShapeGeometryName = "";
            if (((IHasTrimmedCurve)edge).Shape.Geometry != null) { ShapeGeometryName = ((IHasTrimmedCurve)edge).Shape.Geometry.GetType().Name; }
            if (ShapeGeometryName == "Circle")
            {

            }
            else
            {
              Direction EdgesNozzleFaceDirection = ((IHasTrimmedCurve)edge).Shape.GetGeometry<Line>().Direction;

              if (EdgesNozzleFaceDirection.IsPerpendicular(SelectEdgeDirection))
              {

                VerticalEdgesNozzle = edge;
              }
              else
              {

              }

            }


          }

          // Faces of the body that owns the second selected face, searched for a plane parallel to
          // it.
          ICollection<IDesignFace> TenonFaces = FaceTenonTube.Parent.Faces;

          double MinTempFace = double.PositiveInfinity;
          List<double> ListDist1 = new List<double>();

          // Normals are evaluated at parameter (0, 0) only, which gives the single normal
          // direction of a planar face.
          SurfaceEvaluation eval1 = ((IHasTrimmedSurface)FaceTenonTube).Shape.Geometry.Evaluate(PointUV.Create(0, 0));
          Direction dirCurrentCylinder = eval1.Normal.UnitVector.Direction;

          foreach (IDesignFace TenonFace in TenonFaces)
          {

            string FaceTyp = ((IHasTrimmedSurface)TenonFace).Shape.Geometry.GetType().Name;
            if (FaceTyp != "Plane")
            {
              continue;
            }
            else
            {
              SurfaceEvaluation eval = ((IHasTrimmedSurface)TenonFace).Shape.Geometry.Evaluate(PointUV.Create(0, 0));
              Direction dir = eval.Normal.UnitVector.Direction;

              // Parallel includes opposite normals. Faces at distance 0 from the selected face are
              // ignored, and the nearest remaining one gives the tenon height.
              if (dir.IsParallel(dirCurrentCylinder))
              {

                double MinValue1 = ((IHasTrimmedSurface)TenonFace).Shape.GetClosestSeparation(((IHasTrimmedSurface)FaceTenonTube).Shape).Distance;

                if (MinValue1 > 0)
                {
                  if (MinValue1 < MinTempFace)
                  {
                    MinTempFace = MinValue1;

                    ListDist1.Add(MinValue1);


                  }
                }
              }
              else
              {

              }
            }

          }
          ListDist1.Sort();


          // Both lists need at least one entry; the index access throws if no qualifying face or
          // edge was found.
          double MinValueTubePlatHeigth = ListDist1[0];
          double MinValueTubePlatWidth = ListValueAxisEdgesNozzle[0];

          ITrimmedSurface FaceNozzleTrim = ((IHasTrimmedSurface)NozzleFace).Shape;


          // Whether NozzleFace is reversed against its surface geometry; it is combined below with
          // the plane orientation to choose the extrusion sign.
          bool FaceNozzleIsReversed = FaceNozzleTrim.IsReversed;

          double TenonHeight1 = 0;
          double TenonHeight = 0;

          Point PointFaceEdge = ((IHasTrimmedCurve)NearesetSelectEdge).Shape.GetBoundingBox(Matrix.Identity).Center;
          Point PointFaceAxisEdge = ((IHasTrimmedCurve)AxisEdgesNozzle).Shape.GetBoundingBox(Matrix.Identity).Center;
          // The sketch plane sits halfway between the midpoints of the chosen edge and the axis
          // edge, with X along the chosen edge and Y along the perpendicular edge.
          Point PlaneMid = CurveSegment.Create(PointFaceEdge, PointFaceAxisEdge).GetBoundingBox(Matrix.Identity).Center;


          Direction AxisDirection = ((IHasTrimmedCurve)NearesetSelectEdge).Shape.GetGeometry<Line>().Direction;
          Direction VerticalDirection = ((IHasTrimmedCurve)VerticalEdgesNozzle).Shape.GetGeometry<Line>().Direction;

          Frame FrameNewPlan = Frame.Create(PlaneMid, AxisDirection, VerticalDirection);
          Plane newTrimmedSurfaceFaceXY = Plane.Create(FrameNewPlan);

          SurfaceEvaluation SurfaceEval = ((IHasTrimmedSurface)NozzleFace).Shape.Geometry.Evaluate(PointUV.Create(0, 0));
          Direction DirNormal = SurfaceEval.Normal;

          // This frame's Z is the NozzleFace surface normal at (0, 0), compared with the sketch
          // plane's Z to pick the sign.
          Frame NewFrame = Frame.Create(PlaneMid, DirNormal);
          // Matching directions on an unreversed face, or opposite directions on a reversed one,
          // give a positive height; the other two combinations give a negative one.
          if (NewFrame.DirZ == FrameNewPlan.DirZ)
          {


            if (FaceNozzleIsReversed == false) TenonHeight = MinValueTubePlatHeigth;
            if (FaceNozzleIsReversed == true) TenonHeight = -MinValueTubePlatHeigth;

          }
          if (NewFrame.DirZ != FrameNewPlan.DirZ)
          {

            if (FaceNozzleIsReversed == false) TenonHeight = -MinValueTubePlatHeigth;
            if (FaceNozzleIsReversed == true) TenonHeight = MinValueTubePlatHeigth;

          }
          // The mortise is extruded deeper by the height gap in the same direction: a height of
          // -0.01 with a gap of 0.0005 gives -0.0105. A height of 0 stays 0, since Math.Sign(0) is
          // 0.
          TenonHeight1 = TenonHeight + Math.Sign(TenonHeight) * OuterTubeGapHeight;

         // Both rectangles share the plane and origin. The mortise adds each gap on both sides, so
         // a 0.02 diameter with a 0.0002 length gap gives 0.0204.
         Profile TenonTubeProfile = new RectangleProfile(newTrimmedSurfaceFaceXY, OuterTubeDiameter, MinValueTubePlatWidth, PointUV.Create(0, 0));
         Profile TenonTubeMortaise = new RectangleProfile(newTrimmedSurfaceFaceXY,
           OuterTubeDiameter + OuterTubeGapLength * 2, MinValueTubePlatWidth + OuterTubeGapWidth * 2, PointUV.Create(0, 0));
          Body TenonBody = Body.ExtrudeProfile(TenonTubeProfile, TenonHeight);
          Body TenonBodyMortaise = Body.ExtrudeProfile(TenonTubeMortaise, TenonHeight1);

          //开始的组件实体，目标组件
          IDesignBody DesignBody1 = FaceTenonNozzle.Parent;
          IDesignBody DesignBody2 = FaceTenonTube.Parent;

          // Master shapes and master parts are used, so the new bodies and booleans go into the
          // component definitions rather than the occurrences.
          Body DesignBody3 = DesignBody1.Master.Shape;
          Body DesignBody4 = DesignBody2.Master.Shape;
          Part part1 = DesignBody1.Master.Parent;
          Part part2 = DesignBody2.Master.Parent;

          // The tenon and mortise are also added as separate design bodies in the two master
          // parts, named "tenon" and "mortaise".
          IDesignBody tenon = DesignBody.Create(part1, "tenon", TenonBody);
          IDesignBody mortaise = DesignBody.Create(part2, "mortaise", TenonBodyMortaise);
          IComponent ComponentObject1 = selectionList[0].GetAncestor<Component>();
          IComponent ComponentObject2 = selectionList[1].GetAncestor<Component>();

          // A face outside any component contributes no coordinate systems, so World is used for
          // it below.
          ICollection<ICoordinateSystem> components1 = ComponentObject1 == null ? new ICoordinateSystem[0] : ComponentObject1.Content.CoordinateSystems;
          ICollection<ICoordinateSystem> components2 = ComponentObject2 == null ? new ICoordinateSystem[0] : ComponentObject2.Content.CoordinateSystems;

          List<Frame> FramesList = new List<Frame>();
          foreach (ICoordinateSystem cs in components1)
          {
            FramesList.Add(cs.Frame);
          }
          foreach (ICoordinateSystem cs in components2)
          {
            FramesList.Add(cs.Frame);
          }

          // FramesList holds the first component's systems, then the second's, so index
          // components1.Count is the second component's first system. Each new body is moved by
          // the inverse of the mapping for that frame.
          Matrix matrix1 = Matrix.CreateMapping(components1.Count > 0 ? FramesList[0] : Frame.World);
          Matrix matrix2 = Matrix.CreateMapping(components2.Count > 0 ? FramesList[components1.Count] : Frame.World);
          Matrix invmatrix1 = matrix1.Inverse;
          Matrix invmatrix2 = matrix2.Inverse;

          tenon.Transform(invmatrix1);
          mortaise.Transform(invmatrix2);
          //插入实体并合并
          DesignBody3.Unite(new Body[] { TenonBody.Copy() });
          DesignBody4.Subtract(new Body[] { TenonBodyMortaise.Copy() });



        }));

    }
  }

  internal class IdentifyBodyCompCapsule : CommandCapsule

  {

    public const string CommandName = "Tube_v25r1.IdentifyBodyComp";

    public IdentifyBodyCompCapsule()
      : base(CommandName, Resources.IdentifyBodyCompText, Resources.BreakStructureImage, Resources.IdentifyBodyCompHint)
    {


    }

    protected override void OnUpdate(Command command)
    {
      // Available whenever a window is open.
      command.IsEnabled = Window.ActiveWindow != null;
    }

    protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
    {

      IdentifyBodyComp();

    }

    /// <summary>
    /// Runs a script file stored in a language subfolder of the add-in's fixed install folder; no
    /// other work is done in C#.
    /// </summary>
    private static void IdentifyBodyComp()
       
    {
      Window window = Window.ActiveWindow;
      if (window == null) { return; }
            //设置绝对路径
      var AppDataFolder = @"C:\ProgramData\SpaceClaim\AddIns\QuasaTro\";
    //获得项目名称
      string ProjectName = "Tube_v25r1";
      string FileFolder = AppDataFolder + ProjectName + @"\zh-Hans\";
      PythonRunner.RunPythonFile(Path.Combine(FileFolder, "IdentifyBodyComp.scscript"));
    }
  }

  internal class CreateStructureCapsule : CommandCapsule

  {

    public const string CommandName = "Tube_v25r1.CreateStructure";

    public CreateStructureCapsule()
      : base(CommandName, Resources.CreateStructureText, Resources.CreateStructureImage, Resources.CreateStructureHint)
    {


    }

    protected override void OnUpdate(Command command)
    {
      command.IsEnabled = false;
      try
      {
        LexActivator.SetProductData("YOUR_PRODUCT_DATA");
        LexActivator.SetProductId("YOUR_PRODUCT_ID", LexActivator.PermissionFlags.LA_USER);
        int isGenuine = LexActivator.IsLicenseGenuine();
        int isTrial = LexActivator.IsTrialGenuine();
        if (isGenuine == 0 || isTrial == 0)
        {
          var getLicence = "License is activated: " + isGenuine;
          // Unlike the tenon command, no open window is needed to enable this one.
          command.IsEnabled = true;
        }
        else
        {
          var getLicence = "License is not activated: " + isGenuine;
          command.IsEnabled = false;
        }

      }
      catch (LexActivatorException e)
      {
        // A license error leaves the command disabled.
        var message = "Error code: " + e.Code + " Error message: " + e.Message;
      }

    }
    
    protected override void OnExecute(Command command, ExecutionContext context, Rectangle buttonRect)
    {

      CreateStructure();

    }
    /// <summary>
    /// Gives every design body under the main part its own new part and component in the main part,
    /// holding a copy of its master shape under the body's name. It then deletes the master body
    /// once its last occurrence has been processed.
    /// </summary>
    private static void CreateStructure()
    {

      Window window = Window.ActiveWindow;
      if (window == null) { return; }
      Document document = Window.ActiveWindow.Document;
      Part part = document.MainPart;
      // The body list is collected first, so bodies created in the loop are not visited again.
      ICollection<IDesignBody> bodies = part.GetDescendants<IDesignBody>();
      foreach (IDesignBody db in bodies)
      {
        Part p = Part.Create(document, db.Name);
        Component c = Component.Create(part, p);
        // Bodies sharing one master each get their own copy. The master is deleted only when the
        // loop reaches the last of them, so earlier iterations can still read its shape.
        DesignBody body = DesignBody.Create(p, db.Master.Name, db.Master.Shape.Copy());
        //打散组件
        if (bodies.Last(b => b.Master == db.Master) == db) db.Master.Delete();

      }

    }
  }
} 	
