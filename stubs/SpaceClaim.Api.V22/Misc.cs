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

    static class BuiltIn
    {
        internal static Command Get(string name) { return null; }
    }
}

namespace SpaceClaim.Api.V22.Unsupported
{
    public static class JournalMethods
    {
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
