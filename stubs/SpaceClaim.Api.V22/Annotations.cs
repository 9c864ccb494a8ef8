// Stand-in of the CAD host's annotations (namespace SpaceClaim.Api.V22): datum planes, notes, tables and drawing
// sheets as document objects holding what they were given. A note's text outline is plain: the outline of the
// text's box at the given size (a host renders the glyphs).
using System;
using System.Collections.Generic;
using System.Linq;
using SpaceClaim.Api.V22.Geometry;

namespace SpaceClaim.Api.V22
{
    public interface IAnnotationParent : IDocObject { Plane AnnotationPlane { get; } }
    public interface IAnnotationParentMaster : IAnnotationParent { Part ParentPart { get; } }
    public interface INote : IDocObject { string Text { get; } }


    public abstract class PartObject : DocObject
    {
        protected Part part;
        internal override IDocObject ParentObject { get { return part; } }
        internal override DocObject MasterObject { get { return this; } }
        internal void AddTo(Part p) { part = p; p.children.Add(this); }
        internal override void OnDelete() { base.OnDelete(); part.children.Remove(this); }
    }

    public class DatumPlane : PartObject, IAnnotationParentMaster, ILayered
    {
        public static DatumPlane Create(Part parent, string name, Plane plane)
        {
            var d = new DatumPlane { Name = name, Shape = new DatumShape<Plane>(plane), Layer = parent.Document.DefaultLayer };
            d.AddTo(parent);
            return d;
        }
        public string Name { get; set; }
        public DatumShape<Plane> Shape { get; set; }
        public Layer Layer { get; set; }
        public Plane AnnotationPlane { get { return Shape.Geometry; } }
        public Part ParentPart { get { return part; } }
        public void Transform(Matrix trans) { Shape = new DatumShape<Plane>((Plane)Shape.Geometry.CreateTransformedCopy(trans)); }
        /// <summary>The tables on the plane go with it.</summary>
        internal override void OnDelete()
        {
            foreach (var t in part.children.OfType<Table>().Where(t => t.Parent == this).ToList()) t.Delete();
            base.OnDelete();
        }
    }

    public class Note : PartObject, INote, ILayered
    {
        IAnnotationParent owner;
        public static Note Create(IAnnotationParentMaster parent, PointUV location, LocationPoint anchor, double height, string text)
        {
            var n = new Note { owner = parent, Location = location, Anchor = anchor, FontHeight = height, Text = text, FontName = "Arial", Layer = parent.ParentPart.Document.DefaultLayer };
            n.AddTo(parent.ParentPart);
            return n;
        }
        internal override IDocObject ParentObject { get { return owner; } }
        public string Text { get; set; }
        public PointUV Location { get; set; }
        public LocationPoint Anchor { get; set; }
        public double FontHeight { get; set; }
        public string FontName { get; private set; }
        public double CharacterSpacing { get; private set; }
        public Layer Layer { get; set; }
        public void SetFontName(string name) { FontName = name; }
        public void SetCharacterSpacing(double spacing) { CharacterSpacing = spacing; }
        /// <summary>Plain: the closed outline of the text's box on the annotation plane.</summary>
        public ICollection<ITrimmedCurve> TextOutline
        {
            get
            {
                double w = Math.Max(1, Text.Length) * FontHeight * 0.6 + Math.Max(0, Text.Length - 1) * CharacterSpacing * 0.1, h = FontHeight;
                double x0 = Location.U, y0 = Location.V;
                string a = Anchor.ToString();
                if (!a.EndsWith("Left")) x0 -= a.EndsWith("Right") ? w : w / 2;
                if (a.StartsWith("Top")) y0 -= h; else if (!a.StartsWith("Bot")) y0 -= h / 2;
                var f = owner.AnnotationPlane.Frame;
                Func<double, double, Point> p = (u, v) => f.Origin + f.DirX * u + f.DirY * v;
                var c = new[] { p(x0, y0), p(x0 + w, y0), p(x0 + w, y0 + h), p(x0, y0 + h) };
                return Enumerable.Range(0, 4).Select(i => (ITrimmedCurve)CurveSegment.Create(c[i], c[(i + 1) % 4])).ToList();
            }
        }
    }

    public class TableColumn { public double Width { get; set; } }
    public class TableRow { public double Height { get; set; } }

    public class Table : PartObject
    {
        IAnnotationParent owner;
        public static Table Create(IAnnotationParent parent, PointUV location, LocationPoint anchor, double rowHeight, double columnWidth, double fontHeight, string[,] cells)
        {
            var t = new Table { owner = parent, Location = location, Anchor = anchor, FontHeight = fontHeight, Cells = cells };
            for (int i = 0; i < cells.GetLength(0); i++) t.Rows.Add(new TableRow { Height = rowHeight });
            for (int j = 0; j < cells.GetLength(1); j++) t.Columns.Add(new TableColumn { Width = columnWidth });
            var master = parent as IAnnotationParentMaster;
            if (master != null) t.AddTo(master.ParentPart); else ((DrawingSheet)parent).tables.Add(t);
            return t;
        }
        internal override IDocObject ParentObject { get { return owner; } }
        internal override void OnDelete()
        {
            var sheet = owner as DrawingSheet;
            if (sheet == null) base.OnDelete(); else { deleted = true; sheet.tables.Remove(this); }
        }
        public PointUV Location { get; set; }
        public LocationPoint Anchor { get; set; }
        public double FontHeight { get; set; }
        public string[,] Cells { get; private set; }
        public IList<TableColumn> Columns { get; } = new List<TableColumn>();
        public IList<TableRow> Rows { get; } = new List<TableRow>();
        public TableStyle Style { get; set; }
    }

    public class TableStyle { }

    /// <summary>A drawing sheet of a document; windows show it as their scene.</summary>
    public class DrawingSheet : DocObject, IAnnotationParent
    {
        Part part;
        internal readonly List<Table> tables = new List<Table>();
        public static DrawingSheet Create(Document doc, string name)
        {
            var s = new DrawingSheet { part = doc.MainPart, Name = name };
            doc.MainPart.sheets.Add(s);
            return s;
        }
        internal override IDocObject ParentObject { get { return null; } }
        public override Document Document { get { return part.Document; } }
        internal override DocObject MasterObject { get { return this; } }
        internal override IEnumerable<DocObject> MasterChildren { get { return tables; } }
        public string Name { get; set; }
        public Plane AnnotationPlane { get { return Plane.PlaneXY; } }
        /// <summary>The sheet's paper, A3 landscape, in sheet coordinates.</summary>
        public SheetShape Shape { get { return new SheetShape(); } }
        public ICollection<Table> Tables { get { return tables.ToList(); } }
    }
}

namespace SpaceClaim.Api.V22
{
    public class SheetShape
    {
        /// <summary>
        /// Every sheet gives this same fixed box here, whatever its format. In the host, a sheet's
        /// size follows the sheet format chosen for it.
        /// </summary>
        public BoxUV BoxUV { get { return BoxUV.Create(Interval.Create(0, 0.42), Interval.Create(0, 0.297)); } }
    }

    public class DatumLine : PartObject
    {
        public static DatumLine Create(Part parent, string name, Line line)
        {
            var d = new DatumLine { Name = name, Shape = new DatumShape<Line>(line) };
            d.AddTo(parent);
            return d;
        }
        public string Name { get; set; }
        public DatumShape<Line> Shape { get; set; }
        public void Transform(Matrix trans) { Shape = new DatumShape<Line>((Line)Shape.Geometry.CreateTransformedCopy(trans)); }
    }

    /// <summary>The shape of a datum: its plane or line.</summary>
    public class DatumShape<TGeometry> : IShape where TGeometry : class
    {
        internal DatumShape(TGeometry geometry) { Geometry = geometry; }
        public TGeometry Geometry { get; private set; }
        public T GetGeometry<T>() where T : class { return Geometry as T; }
        public bool IsReversed { get { return false; } }
    }

    public interface ICoordinateSystem : IDocObject
    {
        string Name { get; }
        Frame Frame { get; }
    }

    public class CoordinateSystem : PartObject, ICoordinateSystem
    {
        public static CoordinateSystem Create(Part parent, string name, Frame frame)
        {
            var c = new CoordinateSystem { Name = name, Frame = frame };
            c.AddTo(parent);
            return c;
        }
        public string Name { get; set; }
        public Frame Frame { get; set; }
    }

    public class CoordinateSystemGeneral : DocObject, ICoordinateSystem
    {
        readonly CoordinateSystem master;
        internal CoordinateSystemGeneral(CoordinateSystem master) { this.master = master; }
        internal override IDocObject ParentObject { get { return Occurrences.Of((Part)master.Parent, Path); } }
        internal override DocObject MasterObject { get { return master; } }
        public string Name { get { return master.Name; } }
        public Frame Frame { get { return Occurrences.WorldOf(Path) * master.Frame; } }
    }

    public enum PartExportFormat { Step, Iges, Stl, Parasolid, Acis }

    public class ExportOptions { public static ExportOptions Create() { return new ExportOptions(); } }
    public class ImportOptions
    {
        public static ImportOptions Create() { return new ImportOptions(); }
        public bool CleanUpBodies { get; set; }
    }

    public static class WriteBlock
    {
        /// <summary>Runs the task at once, as one undoable step; an error in it reaches the caller, as the host reports it.</summary>
        public static void ExecuteTask(string description, System.Threading.Tasks.Task task)
        {
            task.RunSynchronously();
            if (task.Exception != null) throw task.Exception.InnerException;
        }
    }
}
