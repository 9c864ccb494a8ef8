// Stand-in of the CAD host's remaining API pieces the add-in calls (namespace SpaceClaim.Api.V22 and below).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;

namespace SpaceClaim.Api.V22
{
    public static class Api
    {
        static readonly List<object> kept = new List<object>();
        public static void KeepAlive(object obj, bool keep) { if (keep) kept.Add(obj); else kept.Remove(obj); }
    }

    public static class Accuracy
    {
        public const double LinearResolution = 1e-8;
        public static int CompareLengths(double a, double b) { return Math.Abs(a - b) < LinearResolution ? 0 : a.CompareTo(b); }
        public static bool LengthIsPositive(double a) { return a > LinearResolution; }
    }

    /// <summary>The host's own commands the add-in runs by name, each doing the plain thing its name says.</summary>
    static class BuiltIn
    {
        static readonly Random random = new Random();

        internal static Command Get(string name)
        {
            switch (name)
            {
                case "RandomizeColors": return Command.CreateBuiltIn(name, RandomizeColors);
                case "CreateDefaultBom": return Command.CreateBuiltIn(name, () => CreateBom(false));
                case "CreateCustomBom": return Command.CreateBuiltIn(name, () => CreateBom(true));
            }
            return null;
        }

        /// <summary>Each selected body gets a colour of its own.</summary>
        static void RandomizeColors()
        {
            var window = Window.ActiveWindow;
            if (window == null) return;
            foreach (var body in window.ActiveContext.Selection.OfType<IDesignBody>())
                body.SetColor(null, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
        }

        /// <summary>A table of the main part's parts and their instance counts on the window's drawing sheet (a new one
        /// if the window shows none); the custom BOM adds a column per custom part property.</summary>
        static void CreateBom(bool custom)
        {
            var window = Window.ActiveWindow;
            if (window == null) return;
            var doc = window.Document;
            var counts = doc.MainPart.GetDescendants<IComponent>().GroupBy(c => c.Template).ToList();
            var names = custom ? counts.SelectMany(g => g.Key.CustomProperties.Keys).Distinct().ToList() : new List<string>();
            var cells = new string[counts.Count + 1, 3 + names.Count];
            cells[0, 0] = "Item"; cells[0, 1] = "Part"; cells[0, 2] = "Qty";
            for (int j = 0; j < names.Count; j++) cells[0, 3 + j] = names[j];
            for (int i = 0; i < counts.Count; i++)
            {
                var part = counts[i].Key;
                cells[i + 1, 0] = (i + 1).ToString();
                cells[i + 1, 1] = part.Name;
                cells[i + 1, 2] = counts[i].Count().ToString();
                for (int j = 0; j < names.Count; j++)
                    cells[i + 1, 3 + j] = part.CustomProperties.ContainsKey(names[j]) ? Convert.ToString(part.CustomProperties[names[j]].Value) : "";
            }
            var sheet = window.Scene as DrawingSheet ?? doc.DrawingSheets.FirstOrDefault() ?? DrawingSheet.Create(doc, "BOM");
            Table.Create(sheet, PointUV.Origin, LocationPoint.TopLeft, 0.006, 0.04, 0.0035, cells);
        }
    }
}

namespace SpaceClaim.Api.V22.Unsupported
{
    public static class JournalMethods
    {
        /// <summary>
        /// The body is empty, so nothing is recorded in this stub; in the host this call adds the
        /// add-in's auto-load step to the journal being recorded.
        /// </summary>
        public static void RecordAutoLoadAddIn(string name, string manifest) { }
    }
}

namespace SpaceClaim.Api.V22
{
    /// <summary>A property the host shows in its properties panel for a selected object.</summary>
    public abstract class PropertyDisplay
    {
        protected PropertyDisplay(string category, string name) { Category = category; Name = name; }
        public string Category { get; private set; }
        public string Name { get; private set; }
        public abstract string GetValue(IDocObject obj);
        public virtual bool IsReadOnly { get { return true; } }
        public virtual bool SetValue(IDocObject obj, string value) { return false; }
    }

    public abstract class ReadOnlyPropertyDisplay : PropertyDisplay
    {
        protected ReadOnlyPropertyDisplay(string category, string name) : base(category, name) { }
    }

    public abstract class SimplePropertyDisplay : PropertyDisplay
    {
        protected SimplePropertyDisplay(string category, string name) : base(category, name) { }
        public override bool IsReadOnly { get { return false; } }
    }

}

namespace SpaceClaim.Api.V22.Extensibility
{
    /// <summary>Reads a file format into a window; registered with the host by an add-in.</summary>
    public abstract class FileOpenHandler
    {
        protected FileOpenHandler(string formatName, params string[] extensions) { FormatName = formatName; Extensions = extensions; }
        public string FormatName { get; private set; }
        public string[] Extensions { get; private set; }
        public abstract void OpenFile(string path, Window targetWindow);
    }

    /// <summary>Writes a file format; registered with the host by an add-in.</summary>
    public abstract class FileSaveHandler
    {
        protected FileSaveHandler(string formatName, string extension) { FormatName = formatName; Extension = extension; }
        public string FormatName { get; private set; }
        public string Extension { get; private set; }
        public abstract void SaveFile(string path);
    }

    /// <summary>Makes sheet-metal forms: the host asks for a preview, then for the form on a face.</summary>
    public abstract class SheetMetalFormHandler
    {
        public abstract SheetMetalFormPreview CreatePreview();
        public abstract SheetMetalForm CreateForm(DesignFace substrate, Profile profile);
    }

    public class SheetMetalFormPreview
    {
        public SheetMetalFormPreview(string name, Profile profile) { Name = name; Profile = profile; }
        public string Name { get; private set; }
        public Profile Profile { get; private set; }
    }
}

namespace SpaceClaim.Api.V22
{
    public interface ICylindricalBend : IDocObject { double InnerRadius { get; } }
    public interface ISheetMetalForm : IDocObject { }

    /// <summary>The sheet-metal side of a part: its thickness, bends and forms.</summary>
    public class SheetMetalAspect : DocObject
    {
        internal Part part;
        internal readonly List<DocObject> items = new List<DocObject>();
        public static SheetMetalAspect Create(Part part, double thickness)
        {
            part.SheetMetal = new SheetMetalAspect { part = part, Thickness = thickness };
            part.Type = PartType.Sheet;
            return part.SheetMetal;
        }
        internal override IDocObject ParentObject { get { return part; } }
        internal override DocObject MasterObject { get { return this; } }
        internal override IEnumerable<DocObject> MasterChildren { get { return items; } }
        public double Thickness { get; set; }
        public ICollection<SheetMetalForm> Forms { get { return items.OfType<SheetMetalForm>().Where(f => !f.deleted).ToList(); } }
        public ICollection<CylindricalBend> Bends { get { return items.OfType<CylindricalBend>().Where(f => !f.deleted).ToList(); } }
    }

    public class CylindricalBend : DocObject, ICylindricalBend
    {
        SheetMetalAspect owner;
        public static CylindricalBend Create(SheetMetalAspect sheetMetal, double innerRadius)
        {
            var b = new CylindricalBend { owner = sheetMetal, InnerRadius = innerRadius };
            sheetMetal.items.Add(b);
            return b;
        }
        internal override IDocObject ParentObject { get { return owner; } }
        internal override DocObject MasterObject { get { return this; } }
        public double InnerRadius { get; private set; }
    }

    public abstract class SheetMetalForm : DocObject, ISheetMetalForm
    {
        internal SheetMetalAspect owner;
        internal override IDocObject ParentObject { get { return owner; } }
        internal override DocObject MasterObject { get { return this; } }
        public DesignFace Substrate { get; internal set; }
        public Profile Profile { get; internal set; }
        /// <summary>The same form placed on another face, its profile moved to the given frame.</summary>
        public SheetMetalForm Copy(DesignFace substrate, Frame frame)
        {
            var copy = (SheetMetalForm)MemberwiseClone();
            copy.deleted = false;
            var from = Profile.Plane.Frame;
            copy.Profile = Profile.CreateTransformedCopy(Matrix.CreateMapping(frame) * Matrix.CreateMapping(from).Inverse);
            copy.Attach(substrate);
            return copy;
        }
        internal void Attach(DesignFace substrate)
        {
            Substrate = substrate;
            owner = substrate.GetAncestor<Part>().SheetMetal;
            owner.items.Add(this);
        }
    }

    /// <summary>A form made by pushing a profile out of a sheet-metal face by a height.</summary>
    public class ExtrusionForm : SheetMetalForm
    {
        public static ExtrusionForm Create(DesignFace substrate, Profile profile, double height)
        {
            var f = new ExtrusionForm { Profile = profile, Height = height };
            f.Attach(substrate);
            return f;
        }
        public double Height { get; private set; }
    }
}
