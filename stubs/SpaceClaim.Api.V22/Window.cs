// Stand-in of the CAD host's application, windows, selection, commands and tools (namespace SpaceClaim.Api.V22).
// Commands hold their text, enabled state and control state and run their handlers; a tool set on a window runs its
// initialisation and reads the control commands its options panel names.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SpaceClaim.Api.V22.Extensibility;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;
using Point = SpaceClaim.Api.V22.Geometry.Point;

namespace SpaceClaim.Api.V22
{
    /// <summary>
    /// Each window owns one interaction context, which keeps the selection (deleted objects are
    /// dropped when it is read) and, for objects selected with a point, that clicked point. Setting
    /// a tool on a window records the tool and links it back to the window. It then reads the
    /// tool's options by looking up every command attribute of its options XML by name, and only
    /// after that initialises and enables the tool. Length and area units are held in metres and
    /// square metres and are written in millimetres and square millimetres, and typed lengths are
    /// read back from millimetres.
    /// </summary>
    public interface IContext
    {
        ICollection<IDocObject> Selection { get; set; }
        ICollection<IDocObject> SecondarySelection { get; set; }
        IDocObject SingleSelection { get; set; }
        IPart ActivePart { get; }
        ICollection<T> GetSelection<T>() where T : class, IDocObject;
        Point? GetSelectionPoint(IDocObject obj);
    }

    public class InteractionContext : IContext
    {
        readonly Window window;
        List<IDocObject> selection = new List<IDocObject>();
        List<IDocObject> secondary = new List<IDocObject>();
        readonly Dictionary<IDocObject, Point> points = new Dictionary<IDocObject, Point>();
        internal InteractionContext(Window window) { this.window = window; }
        public ICollection<IDocObject> Selection
        {
            get { return selection.Where(o => !o.IsDeleted).ToList(); }
            set { selection = value == null ? new List<IDocObject>() : value.ToList(); }
        }
        public ICollection<IDocObject> SecondarySelection
        {
            get { return secondary.ToList(); }
            set { secondary = value == null ? new List<IDocObject>() : value.ToList(); }
        }
        public IDocObject SingleSelection
        {
            get { return Selection.FirstOrDefault(); }
            set { Selection = value == null ? null : new[] { value }; }
        }
        public IPart ActivePart { get { return window.Scene as IPart ?? window.Document.MainPart; } }
        public ICollection<T> GetSelection<T>() where T : class, IDocObject { return Selection.OfType<T>().ToList(); }
        public Point? GetSelectionPoint(IDocObject obj)
        {
            Point p;
            return points.TryGetValue(obj, out p) ? p : (Point?)null;
        }
        /// <summary>Adds an object to the selection as a click at a point on it would.</summary>
        public void Select(IDocObject obj, Point? at)
        {
            selection.Add(obj);
            if (at.HasValue) points[obj] = at.Value;
        }
    }

    public class Window
    {
        internal static readonly List<Window> All = new List<Window>();
        public static Window ActiveWindow { get; private set; }
        public Document Document { get; private set; }
        public DocObject Scene { get; set; }
        public InteractionContext ActiveContext { get; private set; }
        public Units Units { get; private set; }
        public Tool ActiveTool { get; private set; }
        public InteractionMode InteractionMode { get; set; }
        public static Window Create(Document doc)
        {
            var w = new Window { Document = doc, Scene = doc.MainPart, Units = new Units() };
            w.ActiveContext = new InteractionContext(w);
            All.Add(w);
            return w;
        }
        public static Window Create(Part scene) { var w = Create(scene.Document); w.Scene = scene; return w; }
        public void MakeActive() { ActiveWindow = this; }
        public void SetTool(Tool tool)
        {
            ActiveTool = tool;
            tool.Window = this;
            tool.ReadOptions();
            tool.Initialize();
        }
    }

    public class Units
    {
        public LengthUnits Length { get; } = new LengthUnits();
        public AreaUnits Area { get; } = new AreaUnits();
    }

    /// <summary>Areas are shown in square millimetres.</summary>
    public class AreaUnits
    {
        public string Format(double squareMetres) { return (squareMetres * 1e6).ToString("0.###") + "mm²"; }
    }

    /// <summary>Lengths are shown and typed in millimetres.</summary>
    public class LengthUnits
    {
        public string Format(double metres) { return (metres * 1000).ToString("0.###") + "mm"; }
        public bool TryParse(string text, out double metres)
        {
            double mm;
            bool ok = double.TryParse(text.Trim().Replace("mm", "").Trim(), out mm);
            metres = mm / 1000;
            return ok;
        }
    }

    public enum InteractionMode { Solid, Section, Sketch }

    public abstract class Tool
    {
        protected Tool(InteractionMode mode) { Mode = mode; }
        public InteractionMode Mode { get; private set; }
        public Window Window { get; internal set; }
        public virtual string OptionsXml { get { return null; } }
        public object Rendering { get; set; }
        public string StatusText { get; set; }
        public ToolGuideLayout ToolGuideLayout { get; private set; }
        /// <summary>The control commands named in the options panel; each must exist.</summary>
        public IList<Command> OptionCommands { get; private set; }
        internal void ReadOptions()
        {
            OptionCommands = new List<Command>();
            if (OptionsXml == null) return;
            foreach (System.Xml.XmlAttribute a in LoadXml(OptionsXml).SelectNodes("//@command"))
            {
                var c = Command.GetCommand(a.Value);
                if (c != null) OptionCommands.Add(c);
            }
        }
        static System.Xml.XmlDocument LoadXml(string xml) { var d = new System.Xml.XmlDocument(); d.LoadXml(xml); return d; }
        internal void Initialize() { OnInitialize(); OnEnable(true); }
        protected virtual void OnInitialize() { }
        protected virtual void OnEnable(bool enable) { }
        protected void SetToolGuideLayout(ToolGuideLayout layout) { ToolGuideLayout = layout; }
        protected virtual IDocObject AdjustSelection(IDocObject docObject) { return docObject; }
        protected virtual bool OnClickStart(System.Drawing.Point cursorPos, Line cursorRay) { return false; }
        protected virtual bool OnClickEvent(System.Drawing.Point cursorPos, Line cursorRay) { return false; }
        protected virtual bool OnDragEvent(System.Drawing.Point cursorPos, Line cursorRay) { return false; }
    }

    public class ToolGuideLayout
    {
        public IList<Command> Buttons { get; } = new List<Command>();
        public void AddButton(Command command) { Buttons.Add(command); }
    }
}
