// Stand-in of the CAD host's design bodies, faces, edges, curves and custom properties (namespace SpaceClaim.Api.V22).
// A master holds its shape in its part's coordinates; an occurrence (…General) gives the same shape in world coordinates.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;

namespace SpaceClaim.Api.V22
{
    public interface IDesignBody : IDocObject, ITransformable
    {
        new IPart Parent { get; }
        DesignBody Master { get; }
        string Name { get; }
        Body Shape { get; }
        Layer Layer { get; set; }
        ICollection<IDesignFace> Faces { get; }
        ICollection<IDesignEdge> Edges { get; }
        Color? GetColor(IAppearanceContext context);
        void SetColor(IAppearanceContext context, Color? color);
        MassProperties MassProperties { get; }
    }

    public static class DesignBodyExtensions
    {
        /// <summary>The colour the body shows: its own, else its layer's.</summary>
        public static Color GetVisibleColor(this IDesignBody body) { return body.GetColor(null) ?? body.Layer.GetColor(null); }
    }

    public interface IHasMassProperties { MassProperties MassProperties { get; } }

    public class DesignBody : DocObject, IDesignBody, ILayered, IHasMassProperties
    {
        Part parent;
        Body shape;
        Color? color;
        List<DesignFace> faces;
        List<DesignEdge> edges;
        /// <summary>
        /// Creates and attaches the body without checking for a write block, unlike SpaceClaim,
        /// which throws when a document is changed outside a write block.
        /// </summary>
        public static DesignBody Create(IPart parent, string name, Body body)
        {
            var b = new DesignBody { parent = parent.Master, Name = name, shape = body };
            b.Layer = b.parent.Document.DefaultLayer;
            b.parent.children.Add(b);
            return b;
        }
        internal override IDocObject ParentObject { get { return parent; } }
        public new Part Parent { get { return parent; } }
        IPart IDesignBody.Parent { get { return parent; } }
        internal override DocObject MasterObject { get { return this; } }
        internal override IEnumerable<DocObject> MasterChildren { get { return MasterFaces.Cast<DocObject>().Concat(MasterEdges); } }
        public DesignBody Master { get { return this; } }
        public string Name { get; set; }
        public Layer Layer { get; set; }
        public Body Shape
        {
            get { return shape; }
            set { shape = value; faces = null; edges = null; }
        }
        internal List<DesignFace> MasterFaces
        {
            get { return faces ?? (faces = shape.Faces.Select(f => new DesignFace(this, f)).ToList()); }
        }
        internal List<DesignEdge> MasterEdges
        {
            get { return edges ?? (edges = shape.Edges.Select(e => new DesignEdge(this, e)).ToList()); }
        }
        public ICollection<DesignFace> Faces { get { return MasterFaces.ToList(); } }
        public ICollection<DesignEdge> Edges { get { return MasterEdges.ToList(); } }
        ICollection<IDesignFace> IDesignBody.Faces { get { return MasterFaces.Cast<IDesignFace>().ToList(); } }
        ICollection<IDesignEdge> IDesignBody.Edges { get { return MasterEdges.Cast<IDesignEdge>().ToList(); } }
        /// <summary>
        /// The context argument is ignored in this stub, so there is one colour for all contexts;
        /// in SpaceClaim a null context gives the document's colour and another context can hold
        /// its own.
        /// </summary>
        public Color? GetColor(IAppearanceContext context) { return color; }
        public void SetColor(IAppearanceContext context, Color? value) { color = value; }
        public bool IsVisible { get; set; } = true;
        public MassProperties MassProperties { get { return shape.MassProperties; } }
        public void Transform(Matrix trans) { shape.Transform(trans); faces = null; edges = null; }
        internal override void OnDelete() { base.OnDelete(); parent.children.Remove(this); }
    }

    /// <summary>A body seen through a component: the master's shape placed in world coordinates.</summary>
    public class DesignBodyGeneral : DocObject, IDesignBody, IHasMassProperties
    {
        readonly DesignBody master;
        Body world;
        Body worldOf;
        Matrix worldAt;
        internal DesignBodyGeneral(DesignBody master) { this.master = master; }
        internal override IDocObject ParentObject { get { return Occurrences.Of(master.Parent, Path); } }
        public new IPart Parent { get { return (IPart)ParentObject; } }
        internal override DocObject MasterObject { get { return master; } }
        internal override IEnumerable<DocObject> MasterChildren { get { return master.MasterFaces.Cast<DocObject>().Concat(master.MasterEdges); } }
        public DesignBody Master { get { return master; } }
        public string Name { get { return master.Name; } }
        public Layer Layer { get { return master.Layer; } set { master.Layer = value; } }
        public Body Shape
        {
            get
            {
                var m = Occurrences.WorldOf(Path);
                if (world == null || worldOf != master.Shape || !(worldAt * m.Inverse).IsIdentity || world.Frame.Origin != (m * master.Shape.Frame).Origin)
                {
                    world = master.Shape.Copy();
                    world.Transform(m);
                    worldOf = master.Shape;
                    worldAt = m;
                }
                return world;
            }
        }
        public ICollection<IDesignFace> Faces { get { return GetChildren<IDesignFace>(); } }
        public ICollection<IDesignEdge> Edges { get { return GetChildren<IDesignEdge>(); } }
        public Color? GetColor(IAppearanceContext context) { return master.GetColor(context); }
        public void SetColor(IAppearanceContext context, Color? color) { master.SetColor(context, color); }
        public MassProperties MassProperties { get { return Shape.MassProperties; } }
        /// <summary>Moves the body in world coordinates: its master moves by the same map seen from the component.</summary>
        public void Transform(Matrix trans)
        {
            var world = Occurrences.WorldOf(Path);
            master.Transform(world.Inverse * trans * world);
        }
    }

    public interface IHasTrimmedSurface { ITrimmedSurface Shape { get; } }

    public interface IDesignFace : IDocObject, IHasTrimmedSurface
    {
        new Face Shape { get; }
        ICollection<IDesignFace> AdjacentFaces { get; }
        DesignFace Master { get; }
        new IDesignBody Parent { get; }
        ICollection<IDesignEdge> Edges { get; }
        Color? GetColor(IAppearanceContext context);
        void SetColor(IAppearanceContext context, Color? color);
    }

    public class DesignFace : DocObject, IDesignFace
    {
        readonly DesignBody body;
        readonly Face face;
        Color? color;
        internal DesignFace(DesignBody body, Face face) { this.body = body; this.face = face; }
        internal override IDocObject ParentObject { get { return body; } }
        public new DesignBody Parent { get { return body; } }
        IDesignBody IDesignFace.Parent { get { return body; } }
        internal override DocObject MasterObject { get { return this; } }
        public DesignFace Master { get { return this; } }
        public Face Shape { get { return face; } }
        ITrimmedSurface IHasTrimmedSurface.Shape { get { return face; } }
        public ICollection<IDesignFace> AdjacentFaces { get { return Adjacent(this); } }
        internal static ICollection<IDesignFace> Adjacent(IDesignFace face)
        {
            return face.Edges.SelectMany(e => e.Faces).Where(f => f != face).Distinct().ToList();
        }
        internal int Index { get { return body.MasterFaces.IndexOf(this); } }
        public ICollection<IDesignEdge> Edges { get { return body.MasterEdges.Where(e => face.Edges.Contains(e.Shape)).Cast<IDesignEdge>().ToList(); } }
        public Color? GetColor(IAppearanceContext context) { return color; }
        public void SetColor(IAppearanceContext context, Color? value) { color = value; }
        public override void Delete() { }
    }

    public class DesignFaceGeneral : DocObject, IDesignFace
    {
        readonly DesignFace master;
        internal DesignFaceGeneral(DesignFace master) { this.master = master; }
        IDesignBody Body { get { return (IDesignBody)Occurrences.Of(master.Parent, Path); } }
        internal override IDocObject ParentObject { get { return Body; } }
        public new IDesignBody Parent { get { return Body; } }
        internal override DocObject MasterObject { get { return master; } }
        public DesignFace Master { get { return master; } }
        public Face Shape { get { return Body.Shape.Faces.ElementAt(master.Index); } }
        ITrimmedSurface IHasTrimmedSurface.Shape { get { return Shape; } }
        public ICollection<IDesignFace> AdjacentFaces { get { return DesignFace.Adjacent(this); } }
        public ICollection<IDesignEdge> Edges { get { return master.Edges.Select(e => (IDesignEdge)Occurrences.Of((DesignEdge)e, Path)).ToList(); } }
        public Color? GetColor(IAppearanceContext context) { return master.GetColor(context); }
        public void SetColor(IAppearanceContext context, Color? color) { master.SetColor(context, color); }
        public override void Delete() { }
    }

    public interface IHasTrimmedCurve { ITrimmedCurve Shape { get; } }

    public interface IDesignEdge : IDocObject, IHasTrimmedCurve
    {
        new Edge Shape { get; }
        DesignEdge Master { get; }
        new IDesignBody Parent { get; }
        ICollection<IDesignFace> Faces { get; }
    }

    public class DesignEdge : DocObject, IDesignEdge
    {
        readonly DesignBody body;
        readonly Edge edge;
        internal DesignEdge(DesignBody body, Edge edge) { this.body = body; this.edge = edge; }
        internal override IDocObject ParentObject { get { return body; } }
        public new DesignBody Parent { get { return body; } }
        IDesignBody IDesignEdge.Parent { get { return body; } }
        internal override DocObject MasterObject { get { return this; } }
        public DesignEdge Master { get { return this; } }
        public Edge Shape { get { return edge; } }
        ITrimmedCurve IHasTrimmedCurve.Shape { get { return edge; } }
        internal int Index { get { return body.MasterEdges.IndexOf(this); } }
        public ICollection<IDesignFace> Faces { get { return body.MasterFaces.Where(f => edge.Faces.Contains(f.Shape)).Cast<IDesignFace>().ToList(); } }
        public override void Delete() { }
    }

    public class DesignEdgeGeneral : DocObject, IDesignEdge
    {
        readonly DesignEdge master;
        internal DesignEdgeGeneral(DesignEdge master) { this.master = master; }
        IDesignBody Body { get { return (IDesignBody)Occurrences.Of(master.Parent, Path); } }
        internal override IDocObject ParentObject { get { return Body; } }
        public new IDesignBody Parent { get { return Body; } }
        internal override DocObject MasterObject { get { return master; } }
        public DesignEdge Master { get { return master; } }
        public Edge Shape { get { return Body.Shape.Edges.ElementAt(master.Index); } }
        ITrimmedCurve IHasTrimmedCurve.Shape { get { return Shape; } }
        public ICollection<IDesignFace> Faces { get { return master.Faces.Select(f => (IDesignFace)Occurrences.Of((DesignFace)f, Path)).ToList(); } }
        public override void Delete() { }
    }

    public interface IDesignCurve : IDocObject
    {
        DesignCurve Master { get; }
        ITrimmedCurve Shape { get; set; }
        Layer Layer { get; set; }
    }

    public class DesignCurve : DocObject, IDesignCurve, ILayered
    {
        Part parent;
        public static DesignCurve Create(IPart parent, ITrimmedCurve shape)
        {
            // Like DesignBody.Create, this adds the curve to the part without checking for a write
            // block, which SpaceClaim requires for any change to a document.
            var c = new DesignCurve { parent = parent.Master, Shape = shape, Layer = parent.Document.DefaultLayer };
            c.parent.children.Add(c);
            return c;
        }
        internal override IDocObject ParentObject { get { return parent; } }
        public new Part Parent { get { return parent; } }
        internal override DocObject MasterObject { get { return this; } }
        public DesignCurve Master { get { return this; } }
        public ITrimmedCurve Shape { get; set; }
        public Layer Layer { get; set; }
        public string Name { get; set; }
        internal override void OnDelete() { base.OnDelete(); parent.children.Remove(this); }
    }

    public class DesignCurveGeneral : DocObject, IDesignCurve
    {
        readonly DesignCurve master;
        internal DesignCurveGeneral(DesignCurve master) { this.master = master; }
        internal override IDocObject ParentObject { get { return Occurrences.Of(master.Parent, Path); } }
        internal override DocObject MasterObject { get { return master; } }
        public DesignCurve Master { get { return master; } }
        public ITrimmedCurve Shape
        {
            get { return master.Shape.CreateTransformedCopy(Occurrences.WorldOf(Path)); }
            set { master.Shape = value.CreateTransformedCopy(Occurrences.WorldOf(Path).Inverse); }
        }
        public Layer Layer { get { return master.Layer; } set { master.Layer = value; } }
    }

    public class CustomPartProperty
    {
        IDictionary<string, CustomPartProperty> owner;
        /// <summary>
        /// Replaces any property of the same name and needs no write block in this stub, unlike
        /// SpaceClaim, where changing a document outside a write block throws.
        /// </summary>
        public static CustomPartProperty Create(Part part, string name, object value)
        {
            var p = new CustomPartProperty { Name = name, Value = value, owner = part.CustomProperties };
            part.CustomProperties[name] = p;
            return p;
        }
        public string Name { get; private set; }
        public object Value { get; set; }
        public void Delete() { owner.Remove(Name); }
        public override string ToString() { return Convert.ToString(Value); }
    }

    public class CustomProperty
    {
        IDictionary<string, CustomProperty> owner;
        public static CustomProperty Create(Document doc, string name, object value)
        {
            var p = new CustomProperty { Name = name, Value = value, owner = doc.CustomProperties };
            doc.CustomProperties[name] = p;
            return p;
        }
        public string Name { get; private set; }
        public object Value { get; set; }
        public void Delete() { owner.Remove(Name); }
    }
}
