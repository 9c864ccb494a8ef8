// Stand-in of the CAD host's document model (namespace SpaceClaim.Api.V22): documents, parts, components with
// placements, design bodies, faces, edges and curves, layers and custom properties. Objects seen through components
// are occurrences (…General) whose shapes are in world coordinates.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;

namespace SpaceClaim.Api.V22
{
    public interface IDocObject : IDeletable
    {
        IDocObject Parent { get; }
        Document Document { get; }
        bool IsDeleted { get; }
        T GetAncestor<T>() where T : class, IDocObject;
        ICollection<T> GetDescendants<T>() where T : class, IDocObject;
        ICollection<T> GetChildren<T>() where T : class, IDocObject;
        Matrix TransformToMaster { get; }
    }

    public interface IDeletable { void Delete(); }
    public interface ITransformable { void Transform(Matrix trans); }

    public interface IHasMaster<out TMaster> { TMaster Master { get; } }

    /// <summary>Common part of masters and occurrences.</summary>
    public abstract class DocObject : IDocObject
    {
        internal abstract IDocObject ParentObject { get; }
        public IDocObject Parent { get { return ParentObject; } }
        public virtual Document Document { get { return Parent == null ? null : Parent.Document; } }
        internal abstract DocObject MasterObject { get; }
        internal IComponent Path;  // the component occurrence this object is seen through; null for a master
        public Matrix TransformToMaster { get { return Occurrences.WorldOf(Path).Inverse; } }
        public bool IsDeleted { get { return MasterObject.deleted || Path != null && Path.IsDeleted; } }
        internal bool deleted;
        public virtual void Delete() { MasterObject.OnDelete(); }
        internal virtual void OnDelete() { deleted = true; }
        internal virtual IEnumerable<DocObject> MasterChildren { get { yield break; } }

        internal IEnumerable<IDocObject> Children
        {
            get
            {
                var path = this is IComponent ? (IComponent)this : Path;
                return MasterChildren.Where(c => !c.deleted).Select(c => (IDocObject)Occurrences.Of(c, path));
            }
        }

        public T GetAncestor<T>() where T : class, IDocObject
        {
            for (IDocObject o = this; o != null; o = o.Parent)
                if (o is T) return (T)o;
            return null;
        }

        public ICollection<T> GetChildren<T>() where T : class, IDocObject { return Children.OfType<T>().ToList(); }

        public ICollection<T> GetDescendants<T>() where T : class, IDocObject
        {
            var list = new List<T>();
            Walk(this, list);
            return list;
        }

        static void Walk<T>(IDocObject o, List<T> list) where T : class, IDocObject
        {
            if (o is T) list.Add((T)o);
            foreach (var c in ((DocObject)o).Children) Walk(c, list);
        }
    }

    /// <summary>Keeps one occurrence object per master and component occurrence, so that occurrences compare by reference.</summary>
    static class Occurrences
    {
        static readonly Dictionary<Tuple<DocObject, IComponent>, DocObject> cache = new Dictionary<Tuple<DocObject, IComponent>, DocObject>();
        internal static DocObject Of(DocObject master, IComponent path)
        {
            if (path == null) return master;
            var key = Tuple.Create(master, path);
            DocObject occ;
            if (!cache.TryGetValue(key, out occ))
            {
                occ = Create(master);
                occ.Path = path;
                cache[key] = occ;
            }
            return occ;
        }
        static DocObject Create(DocObject master)
        {
            if (master is Part) return new PartGeneral((Part)master);
            if (master is Component) return new ComponentGeneral((Component)master);
            if (master is DesignBody) return new DesignBodyGeneral((DesignBody)master);
            if (master is DesignFace) return new DesignFaceGeneral((DesignFace)master);
            if (master is DesignEdge) return new DesignEdgeGeneral((DesignEdge)master);
            if (master is DesignCurve) return new DesignCurveGeneral((DesignCurve)master);
            if (master is CoordinateSystem) return new CoordinateSystemGeneral((CoordinateSystem)master);
            return master;
        }
        internal static Matrix WorldOf(IComponent path)
        {
            return path == null ? Matrix.Identity : WorldOf(((DocObject)path).Path) * path.Master.Placement;
        }
    }

    public class Document
    {
        internal static readonly List<Document> all = new List<Document>();
        readonly List<Layer> layers = new List<Layer>();
        public Part MainPart { get; private set; }
        public string Path { get; internal set; }
        public string Name { get; internal set; }
        public Layer DefaultLayer { get; private set; }
        public ICollection<Layer> Layers { get { return layers.Where(l => !l.deleted).ToList(); } }
        public ICollection<Part> Parts { get { return parts.Where(p => !p.deleted).ToList(); } }
        internal readonly List<Part> parts = new List<Part>();
        public IDictionary<string, CustomProperty> CustomProperties { get; private set; }
        public ICollection<DrawingSheet> DrawingSheets { get { return MainPart.sheets.ToList(); } }

        public static Document Create()
        {
            var doc = new Document { CustomProperties = new Dictionary<string, CustomProperty>(), Name = "Document" + (all.Count + 1), Path = "" };
            doc.DefaultLayer = new Layer(doc, "Calque0", Color.Gray);
            doc.layers.Add(doc.DefaultLayer);
            doc.MainPart = Part.Create(doc, "Design" + (all.Count + 1));
            all.Add(doc);
            return doc;
        }

        /// <summary>Opens a file: plain, an empty document named after the file, shown in a new active window.</summary>
        public static Document Open(string path, object options)
        {
            var doc = Load(path);
            Window.Create(doc).MakeActive();
            return doc;
        }
        public static Document Open(string path) { return Open(path, null); }

        /// <summary>Loads a file: a document saved in this session comes back as it was, any other file as an empty document.</summary>
        public static Document Load(string path)
        {
            // Unlike the real host, which reads the file's content from disk, this stub matches
            // only the full path of a document saved earlier in the same process, and the latest
            // such save wins; a file from an earlier run gives a new empty document.
            Document saved = all.LastOrDefault(d => d.savedAt != null && d.savedAt == System.IO.Path.GetFullPath(path));
            if (saved != null) return saved;
            var doc = Create();
            doc.Path = path;
            doc.Name = System.IO.Path.GetFileNameWithoutExtension(path);
            doc.MainPart.Name = doc.Name;
            return doc;
        }

        /// <summary>Saves the document at the path: plain, a short text file naming it; its content stays in memory for Load.</summary>
        public void Save(string path)
        {
            // The real host writes the whole model to the file; here the written text is never
            // read back, since Load finds the document through savedAt instead.
            System.IO.File.WriteAllText(path, "Document " + Name + "\n");
            Path = path;
            savedAt = System.IO.Path.GetFullPath(path);
        }
        string savedAt;


        public Layer GetLayer(string name) { return Layers.FirstOrDefault(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase)); }
        internal void AddLayer(Layer l) { layers.Add(l); }

    }

    public class Layer
    {
        internal bool deleted;
        Color color;
        internal Layer(Document doc, string name, Color color) { Document = doc; Name = name; this.color = color; }
        public static Layer Create(Document doc, string name, Color color)
        {
            var l = new Layer(doc, name, color);
            doc.AddLayer(l);
            return l;
        }
        public Document Document { get; private set; }
        public string Name { get; set; }
        public bool IsDeleted { get { return deleted; } }
        public Color GetColor(IAppearanceContext context) { return color; }
        public void SetColor(IAppearanceContext context, Color value) { color = value; }
        bool visible = true;
        public bool GetVisibility(IAppearanceContext context) { return visible; }
        public void SetVisible(IAppearanceContext context, bool? value) { visible = value ?? true; }
        public bool IsVisible { get { return visible; } set { visible = value; } }
        /// <summary>Whether any body, curve or note of the document lies on this layer.</summary>
        public bool IsEmpty
        {
            get
            {
                return !Document.parts.Where(p => !p.deleted).SelectMany(p => p.AllMasters).OfType<ILayered>().Any(o => o.Layer == this);
            }
        }
        public void Delete()
        {
            if (this == Document.DefaultLayer) return;
            foreach (var o in Document.parts.SelectMany(p => p.AllMasters).OfType<ILayered>().Where(o => o.Layer == this).ToList())
                o.Layer = Document.DefaultLayer;
            deleted = true;
        }
    }

    internal interface ILayered { Layer Layer { get; set; } }

    public interface IAppearanceContext { }

    public enum PartType { Normal, Design, Sheet, Flat }

    public interface IPart : IDocObject
    {
        Part Master { get; }
        string Name { get; }
        ICollection<IDesignBody> Bodies { get; }
        ICollection<IComponent> Components { get; }
        ICollection<IDesignCurve> Curves { get; }
        IDictionary<string, CustomPartProperty> CustomProperties { get; }
        PartType Type { get; }
        ICollection<ICoordinateSystem> CoordinateSystems { get; }
    }

    public class Part : DocObject, IPart
    {
        internal readonly List<DocObject> children = new List<DocObject>();
        internal readonly List<DrawingSheet> sheets = new List<DrawingSheet>();
        Document document;
        public static Part Create(Document doc, string name)
        {
            var p = new Part { document = doc, Name = name, CustomProperties = new Dictionary<string, CustomPartProperty>() };
            doc.parts.Add(p);
            return p;
        }
        internal override IDocObject ParentObject { get { return null; } }
        public override Document Document { get { return document; } }
        internal override DocObject MasterObject { get { return this; } }
        internal override IEnumerable<DocObject> MasterChildren { get { return children; } }
        internal IEnumerable<DocObject> AllMasters { get { return children.Where(c => !c.deleted).SelectMany(c => new[] { c }.Concat(c.MasterChildren)); } }
        public Part Master { get { return this; } }
        public string Name { get; set; }
        public string DisplayName { get { return Name; } }
        public PartType Type { get; set; }
        public SheetMetalAspect SheetMetal { get; internal set; }
        public IDictionary<string, CustomPartProperty> CustomProperties { get; private set; }
        public ICollection<DesignBody> Bodies { get { return children.OfType<DesignBody>().Where(b => !b.deleted).ToList(); } }
        public ICollection<Component> Components { get { return children.OfType<Component>().Where(b => !b.deleted).ToList(); } }
        public ICollection<DesignCurve> Curves { get { return children.OfType<DesignCurve>().Where(b => !b.deleted).ToList(); } }
        ICollection<IDesignBody> IPart.Bodies { get { return GetChildren<IDesignBody>(); } }
        ICollection<IComponent> IPart.Components { get { return GetChildren<IComponent>(); } }
        ICollection<IDesignCurve> IPart.Curves { get { return GetChildren<IDesignCurve>(); } }
        public ICollection<ICoordinateSystem> CoordinateSystems { get { return GetChildren<ICoordinateSystem>(); } }
        /// <summary>Export is plain: a short text file at the path naming the format and the part's bodies.</summary>
        public void Export(PartExportFormat format, string path, bool overwrite, ExportOptions options)
        {
            if (!overwrite && System.IO.File.Exists(path)) return;
            // The real host writes the geometry in the chosen format; this stub's output holds
            // only a header line and one line per body with its volume.
            var lines = new List<string> { format.ToString().ToUpperInvariant() + " export of part " + Name };
            lines.AddRange(GetDescendants<IDesignBody>().Select(b => "body " + b.Name + " volume " + b.Shape.Volume.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            System.IO.File.WriteAllLines(path, lines);
        }
        public ICollection<DatumPlane> DatumPlanes { get { return children.OfType<DatumPlane>().Where(b => !b.deleted).ToList(); } }
        public ICollection<Note> Notes { get { return children.OfType<Note>().Where(b => !b.deleted).ToList(); } }
        internal override void OnDelete() { base.OnDelete(); }
    }

    public class PartGeneral : DocObject, IPart
    {
        readonly Part master;
        internal PartGeneral(Part master) { this.master = master; }
        internal override IDocObject ParentObject { get { return Path; } }
        internal override DocObject MasterObject { get { return master; } }
        internal override IEnumerable<DocObject> MasterChildren { get { return master.children; } }
        public Part Master { get { return master; } }
        public string Name { get { return master.Name; } }
        public PartType Type { get { return master.Type; } }
        public ICollection<ICoordinateSystem> CoordinateSystems { get { return GetChildren<ICoordinateSystem>(); } }
        public IDictionary<string, CustomPartProperty> CustomProperties { get { return master.CustomProperties; } }
        public ICollection<IDesignBody> Bodies { get { return GetChildren<IDesignBody>(); } }
        public ICollection<IComponent> Components { get { return GetChildren<IComponent>(); } }
        public ICollection<IDesignCurve> Curves { get { return GetChildren<IDesignCurve>(); } }
    }

    public interface IComponent : IDocObject
    {
        Component Master { get; }
        string Name { get; }
        IPart Content { get; }
        Part Template { get; }
        Matrix Placement { get; }
        ICollection<IDesignBody> Bodies { get; }
        ICollection<IComponent> Components { get; }
    }

    public class Component : DocObject, IComponent
    {
        Part parent;
        public static Component Create(Part parent, Part template)
        {
            var c = new Component { parent = parent, Template = template, Placement = Matrix.Identity };
            parent.children.Add(c);
            return c;
        }
        internal override IDocObject ParentObject { get { return parent; } }
        public new Part Parent { get { return parent; } }
        internal override DocObject MasterObject { get { return this; } }
        internal override IEnumerable<DocObject> MasterChildren { get { yield return Template; } }
        public Component Master { get { return this; } }
        public Part Template { get; set; }
        public Matrix Placement { get; set; }
        string name;
        public string Name { get { return name ?? Template.Name; } set { name = value; } }
        public IPart Content { get { return (IPart)Occurrences.Of(Template, this); } }
        public ICollection<IDesignBody> Bodies { get { return Content.Bodies; } }
        public ICollection<IComponent> Components { get { return Content.Components; } }
        public void Transform(Matrix trans) { Placement = trans * Placement; }
        internal override void OnDelete() { base.OnDelete(); parent.children.Remove(this); }
    }

    public class ComponentGeneral : DocObject, IComponent
    {
        readonly Component master;
        internal ComponentGeneral(Component master) { this.master = master; }
        internal override IDocObject ParentObject { get { return Occurrences.Of((Part)master.Parent, Path); } }
        internal override DocObject MasterObject { get { return master; } }
        internal override IEnumerable<DocObject> MasterChildren { get { yield return master.Template; } }
        public Component Master { get { return master; } }
        public string Name { get { return master.Name; } }
        public Part Template { get { return master.Template; } }
        public Matrix Placement { get { return master.Placement; } }
        public IPart Content { get { return (IPart)Occurrences.Of(master.Template, this); } }
        public ICollection<IDesignBody> Bodies { get { return Content.Bodies; } }
        public ICollection<IComponent> Components { get { return Content.Components; } }
    }
}
