// Stand-in of the CAD host's modeler (namespace SpaceClaim.Api.V22.Modeler). Bodies are extrusions of planar profiles
// of lines and arcs: their faces, edges, areas, volume, bounding boxes, separations and tangency are computed for real.
// Booleans, thickening of curved faces and other heavy modelling are plain: they keep the target's shape as it is.
using System;
using System.Collections.Generic;
using System.Linq;
using SpaceClaim.Api.V22.Geometry;

namespace SpaceClaim.Api.V22.Geometry
{
    /// <summary>One segment of a profile in its plane: a line from (X0,Y0) to (X1,Y1), or an arc of centre (Cx,Cy).</summary>
    public class Seg2
    {
        public bool IsArc;
        public double X0, Y0, X1, Y1, Cx, Cy, R, A0, Sweep;
        public static Seg2 Line(double x0, double y0, double x1, double y1) { return new Seg2 { X0 = x0, Y0 = y0, X1 = x1, Y1 = y1 }; }
        /// <summary>Arc from angle a0 turning by sweep (positive: anticlockwise); 2π makes a full circle.</summary>
        public static Seg2 Arc(double cx, double cy, double r, double a0, double sweep)
        {
            return new Seg2
            {
                IsArc = true, Cx = cx, Cy = cy, R = r, A0 = a0, Sweep = sweep,
                X0 = cx + r * Math.Cos(a0), Y0 = cy + r * Math.Sin(a0),
                X1 = cx + r * Math.Cos(a0 + sweep), Y1 = cy + r * Math.Sin(a0 + sweep)
            };
        }
        public bool IsFullCircle { get { return IsArc && Math.Abs(Math.Abs(Sweep) - 2 * Math.PI) < 1e-9; } }
        public Seg2 Reversed { get { return IsArc ? Arc(Cx, Cy, R, A0 + Sweep, -Sweep) : Line(X1, Y1, X0, Y0); } }
        public double Length { get { return IsArc ? R * Math.Abs(Sweep) : Math.Sqrt((X1 - X0) * (X1 - X0) + (Y1 - Y0) * (Y1 - Y0)); } }
        public double AreaTerm
        {
            get
            {
                if (!IsArc) return 0.5 * (X0 * Y1 - X1 * Y0);
                double a1 = A0 + Sweep;
                return 0.5 * (R * (Cx * (Math.Sin(a1) - Math.Sin(A0)) - Cy * (Math.Cos(a1) - Math.Cos(A0))) + R * R * Sweep);
            }
        }
        public double[] PointAt(double s)
        {
            if (!IsArc) return new[] { X0 + (X1 - X0) * s, Y0 + (Y1 - Y0) * s };
            double a = A0 + Sweep * s;
            return new[] { Cx + R * Math.Cos(a), Cy + R * Math.Sin(a) };
        }
        public double[] TangentAt(double s)
        {
            if (!IsArc) { double l = Length; return new[] { (X1 - X0) / l, (Y1 - Y0) / l }; }
            double a = A0 + Sweep * s, sg = Math.Sign(Sweep);
            return new[] { -sg * Math.Sin(a), sg * Math.Cos(a) };
        }
        public IEnumerable<double[]> Samples(int n)
        {
            int count = IsArc ? n : 1;
            for (int i = 0; i <= count; i++) yield return PointAt((double)i / count);
        }
    }

    public class Profile
    {
        internal List<List<Seg2>> Loops = new List<List<Seg2>>();
        public Plane Plane { get; protected set; }
        protected Profile(Plane plane) { Plane = plane; }
        /// <summary>The profile's loops as curves in space.</summary>
        public ICollection<ITrimmedCurve> Boundary
        {
            get
            {
                var f = Plane.Frame;
                Func<double, double, Point> p = (x, y) => f.Origin + f.DirX * x + f.DirY * y;
                return Loops.SelectMany(l => l).Select(s => s.IsArc
                    ? (ITrimmedCurve)CurveSegment.Create(Circle.Create(Frame.Create(p(s.Cx, s.Cy), f.DirX, f.DirY), s.R), Interval.Create(Math.Min(s.A0, s.A0 + s.Sweep), Math.Max(s.A0, s.A0 + s.Sweep)))
                    : CurveSegment.Create(p(s.X0, s.Y0), p(s.X1, s.Y1))).ToList();
            }
        }
        public Profile CreateTransformedCopy(Matrix trans)
        {
            var copy = (Profile)MemberwiseClone();
            copy.Plane = (Plane)Plane.CreateTransformedCopy(trans);
            return copy;
        }
        public Profile(Plane plane, IList<ITrimmedCurve> curves) : this(plane)
        {
            var segs = curves.Select(c => ToSeg2(plane.Frame, c)).ToList();
            while (segs.Count > 0)
            {
                var loop = new List<Seg2> { segs[0] };
                segs.RemoveAt(0);
                while (!Near(loop[loop.Count - 1].X1, loop[loop.Count - 1].Y1, loop[0].X0, loop[0].Y0))
                {
                    var last = loop[loop.Count - 1];
                    int i = segs.FindIndex(s => Near(s.X0, s.Y0, last.X1, last.Y1) || Near(s.X1, s.Y1, last.X1, last.Y1));
                    if (i < 0) break;
                    var next = segs[i];
                    segs.RemoveAt(i);
                    loop.Add(Near(next.X0, next.Y0, last.X1, last.Y1) ? next : next.Reversed);
                }
                Loops.Add(loop);
            }
            Orient(Loops);
        }

        static bool Near(double x0, double y0, double x1, double y1) { return Math.Abs(x0 - x1) < 1e-8 && Math.Abs(y0 - y1) < 1e-8; }

        internal static Seg2 ToSeg2(Frame f, ITrimmedCurve c)
        {
            Func<Point, double[]> local = p => new[] { Vector.Dot(p - f.Origin, f.DirX.UnitVector), Vector.Dot(p - f.Origin, f.DirY.UnitVector) };
            var circle = c.Geometry as Circle;
            if (circle == null)
            {
                var a = local(c.StartPoint); var b = local(c.EndPoint);
                return Seg2.Line(a[0], a[1], b[0], b[1]);
            }
            var o = local(circle.Frame.Origin);
            double offset = Math.Atan2(circle.Frame.DirX * f.DirY, circle.Frame.DirX * f.DirX);
            double sign = circle.Frame.DirZ * f.DirZ < 0 ? -1 : 1;
            return Seg2.Arc(o[0], o[1], circle.Radius, offset + sign * c.Bounds.Start, sign * c.Bounds.Span);
        }

        /// <summary>Outer loops anticlockwise, holes clockwise, the largest first, so that material lies left of travel.</summary>
        internal static void Orient(List<List<Seg2>> loops)
        {
            loops.Sort((a, b) => Math.Abs(SignedArea(b)).CompareTo(Math.Abs(SignedArea(a))));
            for (int i = 0; i < loops.Count; i++)
            {
                bool hole = loops.Where((l, j) => j != i && Math.Abs(SignedArea(l)) > Math.Abs(SignedArea(loops[i])) && Contains(l, loops[i][0].PointAt(0.5))).Count() % 2 == 1;
                if ((SignedArea(loops[i]) > 0) == hole)
                {
                    loops[i].Reverse();
                    for (int k = 0; k < loops[i].Count; k++) loops[i][k] = loops[i][k].Reversed;
                }
            }
        }

        internal static double SignedArea(List<Seg2> loop) { return loop.Sum(s => s.AreaTerm); }

        internal static bool Contains(List<Seg2> loop, double[] p)
        {
            var pts = loop.SelectMany(s => s.Samples(256)).ToList();
            bool inside = false;
            for (int i = 0, j = pts.Count - 1; i < pts.Count; j = i++)
                if ((pts[i][1] > p[1]) != (pts[j][1] > p[1]) && p[0] < (pts[j][0] - pts[i][0]) * (p[1] - pts[i][1]) / (pts[j][1] - pts[i][1]) + pts[i][0])
                    inside = !inside;
            return inside;
        }
    }

    public class RectangleProfile : Profile
    {
        public RectangleProfile(Plane plane, double width, double height, PointUV center) : base(plane)
        {
            double x0 = center.U - width / 2, x1 = center.U + width / 2, y0 = center.V - height / 2, y1 = center.V + height / 2;
            Loops.Add(new List<Seg2> { Seg2.Line(x0, y0, x1, y0), Seg2.Line(x1, y0, x1, y1), Seg2.Line(x1, y1, x0, y1), Seg2.Line(x0, y1, x0, y0) });
        }
        public RectangleProfile(Plane plane, double width, double height) : this(plane, width, height, PointUV.Origin) { }
        public RectangleProfile(Plane plane, double width, double height, PointUV center, double angle)
            : this(Plane.Create(Frame.Create(plane.Frame.Origin, (plane.Frame.DirX * Math.Cos(angle) + plane.Frame.DirY * Math.Sin(angle)).Direction, (plane.Frame.DirY * Math.Cos(angle) - plane.Frame.DirX * Math.Sin(angle)).Direction)),
                   width, height, PointUV.Create(center.U * Math.Cos(angle) + center.V * Math.Sin(angle), center.V * Math.Cos(angle) - center.U * Math.Sin(angle))) { }
    }

    public class CircleProfile : Profile
    {
        public CircleProfile(Plane plane, double radius, PointUV center, double angle) : base(plane)
        {
            Loops.Add(new List<Seg2> { Seg2.Arc(center.U, center.V, radius, angle, 2 * Math.PI) });
        }
    }

    public class StarProfile : Profile
    {
        public StarProfile(Plane plane, int points, double innerRadius, double outerRadius, PointUV center, double angle) : base(plane)
        {
            var loop = new List<Seg2>();
            for (int i = 0; i < 2 * points; i++)
            {
                double r0 = i % 2 == 0 ? outerRadius : innerRadius, r1 = i % 2 == 0 ? innerRadius : outerRadius;
                double a0 = angle + Math.PI * i / points, a1 = angle + Math.PI * (i + 1) / points;
                loop.Add(Seg2.Line(center.U + r0 * Math.Cos(a0), center.V + r0 * Math.Sin(a0), center.U + r1 * Math.Cos(a1), center.V + r1 * Math.Sin(a1)));
            }
            Loops.Add(loop);
        }
    }
}

namespace SpaceClaim.Api.V22.Modeler
{
    public class Body
    {
        // the extrusion: profile loops in the plane (Origin, DirX, DirY), swept by Length along DirZ
        internal Frame Frame;
        internal double Length;
        internal List<List<Seg2>> Loops = new List<List<Seg2>>();
        internal bool IsSurface;
        List<Face> faces;
        List<Edge> edges;

        public static Body ExtrudeProfile(Profile profile, double distance)
        {
            var f = profile.Plane.Frame;
            if (distance < 0) f = Frame.Create(f.Origin + f.DirZ * distance, f.DirX, f.DirY);
            return new Body { Frame = f, Length = Math.Abs(distance), Loops = profile.Loops.Select(l => l.ToList()).ToList() };
        }

        /// <summary>A sheet body of one face: the surface trimmed to the box in its parameters (plain for cylinders: its patch).</summary>
        public static Body CreateSurfaceBody(Surface surface, BoxUV box)
        {
            var plane = surface as Plane;
            var cylinder = surface as Cylinder;
            if (plane != null)
            {
                var f = plane.Frame;
                var loop = new List<Seg2> { Seg2.Line(box.RangeU.Start, box.RangeV.Start, box.RangeU.End, box.RangeV.Start),
                    Seg2.Line(box.RangeU.End, box.RangeV.Start, box.RangeU.End, box.RangeV.End), Seg2.Line(box.RangeU.End, box.RangeV.End, box.RangeU.Start, box.RangeV.End),
                    Seg2.Line(box.RangeU.Start, box.RangeV.End, box.RangeU.Start, box.RangeV.Start) };
                return new Body { Frame = f, Length = 0, Loops = { loop }, IsSurface = true };
            }
            var cf = cylinder.Frame;
            return new Body
            {
                Frame = Frame.Create(cf.Origin + cf.DirZ * box.RangeV.Start, cf.DirX, cf.DirY),
                Length = box.RangeV.Span,
                Loops = { new List<Seg2> { Seg2.Arc(0, 0, cylinder.Radius, box.RangeU.Start, box.RangeU.Span) } },
                IsSurface = true
            };
        }

        public Body Copy()
        {
            return new Body { Frame = Frame, Length = Length, Loops = Loops.Select(l => l.ToList()).ToList(), IsSurface = IsSurface };
        }

        public void Transform(Matrix trans)
        {
            Frame = trans * Frame;
            faces = null;
            edges = null;
        }

        internal Point To3D(double x, double y, double z) { return Frame.Origin + Frame.DirX * x + Frame.DirY * y + Frame.DirZ * z; }
        internal double[] To2D(Point p)
        {
            Vector v = p - Frame.Origin;
            return new[] { Vector.Dot(v, Frame.DirX.UnitVector), Vector.Dot(v, Frame.DirY.UnitVector), Vector.Dot(v, Frame.DirZ.UnitVector) };
        }

        public ICollection<Face> Faces { get { Build(); return faces; } }
        public ICollection<Edge> Edges { get { Build(); return edges; } }
        public double Volume { get { return IsSurface ? 0 : Math.Abs(Loops.Sum(Profile.SignedArea)) * Length; } }
        public bool IsClosed { get { return !IsSurface; } }
        public bool IsManifold { get { return true; } }
        public int PieceCount { get { return Loops.Count(l => Profile.SignedArea(l) > 0 || IsSurface) + extraPieces; } }

        void Build()
        {
            if (faces != null) return;
            faces = new List<Face>();
            edges = new List<Edge>();
            Face bottom = null, top = null;
            if (Length > 0 && !IsSurface || IsSurface && Length == 0)
            {
                bottom = new Face(this, Plane.Create(Frame), Length > 0 ? -1 : 0) { IsReversed = Length > 0 };
                if (Length > 0) top = new Face(this, Plane.Create(Frame.Create(Frame.Origin + Frame.DirZ * Length, Frame.DirX, Frame.DirY)), 1);
            }
            var laterals = new List<Face>();
            foreach (var loop in Loops)
            {
                var loopFaces = new List<Face>();
                if (Length > 0)
                    foreach (var s in loop)
                    {
                        var face = new Face(this, LateralSurface(s), 2) { Seg = s };
                        face.IsReversed = s.IsArc && s.Sweep < 0;
                        loopFaces.Add(face);
                        laterals.Add(face);
                    }
                // cap edges
                for (int i = 0; i < loop.Count; i++)
                    foreach (var cap in new[] { bottom, top })
                    {
                        if (cap == null) continue;
                        double z = cap == top ? Length : 0;
                        var e = new Edge(this, CapCurve(loop[i], z)) { Seg = loop[i] };
                        e.AddFace(cap);
                        if (loopFaces.Count > 0) e.AddFace(loopFaces[i]);
                    }
                // longitudinal edges, one per vertex
                if (Length > 0 && !(loop.Count == 1 && loop[0].IsFullCircle))
                    for (int i = 0; i < loop.Count; i++)
                    {
                        var prev = loop[(i + loop.Count - 1) % loop.Count];
                        var s = loop[i];
                        var p = To3D(s.X0, s.Y0, 0);
                        var e = new Edge(this, CurveSegment.Create(Line.Create(p, Frame.DirZ), Interval.Create(0, Length)));
                        e.AddFace(loopFaces[(i + loop.Count - 1) % loop.Count]);
                        e.AddFace(loopFaces[i]);
                        var t0 = prev.TangentAt(1); var t1 = s.TangentAt(0);
                        e.IsSmooth = Math.Abs(t0[0] * t1[1] - t0[1] * t1[0]) < 1e-7 && t0[0] * t1[0] + t0[1] * t1[1] > 0;
                    }
            }
            faces.AddRange(laterals);
            if (bottom != null) faces.Add(bottom);
            if (top != null) faces.Add(top);
        }

        Surface LateralSurface(Seg2 s)
        {
            if (s.IsArc) return Cylinder.Create(Frame.Create(To3D(s.Cx, s.Cy, 0), Frame.DirX, Frame.DirY), s.R);
            var t = s.TangentAt(0);
            Direction dirX = (Frame.DirX * t[0] + Frame.DirY * t[1]).Direction;
            Direction normal = (Frame.DirX * t[1] - Frame.DirY * t[0]).Direction;
            return Plane.Create(Frame.Create(To3D(s.X0, s.Y0, 0), dirX, Direction.Cross(normal, dirX)));
        }

        internal ITrimmedCurve CapCurve(Seg2 s, double z)
        {
            if (!s.IsArc) return CurveSegment.Create(To3D(s.X0, s.Y0, z), To3D(s.X1, s.Y1, z));
            var circle = Circle.Create(Frame.Create(To3D(s.Cx, s.Cy, z), Frame.DirX, Frame.DirY), s.R);
            double a0 = Math.Min(s.A0, s.A0 + s.Sweep);
            return CurveSegment.Create(circle, Interval.Create(a0, a0 + Math.Abs(s.Sweep)));
        }

        internal void Register(Edge e) { edges.Add(e); }

        /// <summary>Tight box of the body's points mapped by trans: line ends plus the arcs' extreme points.</summary>
        public Box GetBoundingBox(Matrix trans, bool tight = true)
        {
            var pts = new List<Point>();
            foreach (double z in new[] { 0.0, Length })
                foreach (var s in Loops.SelectMany(l => l))
                {
                    pts.Add(trans * To3D(s.X0, s.Y0, z));
                    pts.Add(trans * To3D(s.X1, s.Y1, z));
                    if (!s.IsArc) continue;
                    Vector u = trans * Frame.DirX.UnitVector, v = trans * Frame.DirY.UnitVector;
                    Point c = trans * To3D(s.Cx, s.Cy, z);
                    foreach (var k in new[] { 0, 1, 2 })
                    {
                        double uk = k == 0 ? u.X : k == 1 ? u.Y : u.Z, vk = k == 0 ? v.X : k == 1 ? v.Y : v.Z;
                        double a = Math.Atan2(vk, uk);
                        foreach (double ang in new[] { a, a + Math.PI })
                            if (InArc(s, ang)) pts.Add(c + (u * Math.Cos(ang) + v * Math.Sin(ang)) * s.R);
                    }
                }
            return Box.Create(pts);
        }

        internal static bool InArc(Seg2 s, double angle)
        {
            if (s.IsFullCircle) return true;
            double lo = Math.Min(s.A0, s.A0 + s.Sweep), span = Math.Abs(s.Sweep);
            double d = (angle - lo) % (2 * Math.PI);
            if (d < 0) d += 2 * Math.PI;
            return d <= span + 1e-12;
        }

        // Booleans and other heavy work are the host's: here they keep the target as it is.
        public void Subtract(ICollection<Body> tools) { }
        public void Subtract(Body tool) { }
        public void Unite(ICollection<Body> tools) { }
        public void Unite(Body tool) { }
        public void Intersect(ICollection<Body> tools) { }
        public void Intersect(Body tool) { }
        /// <summary>Union check: the pieces that coincide with this body merge into it; others stay as separate pieces.</summary>
        public void Fuse(ICollection<Body> tools, bool mergeFaces)
        {
            foreach (var t in tools)
                if (!SameShape(t)) extraPieces++;
        }
        int extraPieces;

        internal bool SameShape(Body other)
        {
            var a = GetBoundingBox(Matrix.Identity); var b = other.GetBoundingBox(Matrix.Identity);
            return (a.MinCorner - b.MinCorner).Magnitude < 1e-6 && (a.MaxCorner - b.MaxCorner).Magnitude < 1e-6
                && Math.Abs(Volume - other.Volume) < 1e-9 && Faces.Count == other.Faces.Count;
        }

        public ICollection<Body> SeparatePieces()
        {
            if (Loops.Count <= 1) return new List<Body> { this };
            var outer = Loops.Where(l => Profile.SignedArea(l) > 0).ToList();
            return outer.Select(o => new Body
            {
                Frame = Frame, Length = Length, IsSurface = IsSurface,
                Loops = new[] { o }.Concat(Loops.Where(h => Profile.SignedArea(h) < 0 && Profile.Contains(o, h[0].PointAt(0.5)))).ToList()
            }).ToList();
        }

        /// <summary>
        /// In the host this splits a body at its non-manifold edges and vertices; this stub always
        /// returns a one-element list holding the body itself, which agrees with IsManifold always
        /// being true here.
        /// </summary>
        public ICollection<Body> SeparateNonManifold() { return new List<Body> { this }; }

        /// <summary>A sheet body of a copy of the given lateral face, or of this body's cap.</summary>
        public Body CopyFaces(ICollection<Face> faces)
        {
            var lateral = faces.FirstOrDefault(f => f.Seg != null);
            if (lateral != null) return new Body { Frame = Frame, Length = Length, Loops = { new List<Seg2> { lateral.Seg } }, IsSurface = true };
            var face = faces.FirstOrDefault(f => f.Geometry is Plane);
            if (face == null) return null;
            return new Body { Frame = face.Body.Frame, Loops = face.Body.Loops.Select(l => l.ToList()).ToList(), IsSurface = true };
        }
        /// <summary>
        /// Both bodies are empty, so the body keeps every face and its shape; in the host
        /// DeleteFaces removes the given faces and heals the gap with the chosen repair, and
        /// OffsetFaces moves the given faces by the distance.
        /// </summary>
        public void DeleteFaces(ICollection<Face> faces, RepairAction repair) { }
        public void OffsetFaces(ICollection<Face> faces, double distance) { }
        public MassProperties MassProperties { get { return new MassProperties(this); } }
    }

    public enum RepairAction { None, GrowSurrounding, GrowFaces }

    public class MassProperties
    {
        readonly Body body;
        internal MassProperties(Body body) { this.body = body; }
        public double Volume { get { return body.Volume; } }
        /// <summary>Centroid of the extrusion: area centroid of the profile, half way along its length.</summary>
        public Point Center
        {
            get
            {
                double a = 0, cx = 0, cy = 0;
                foreach (var s in body.Loops.SelectMany(l => l))
                {
                    var pts = s.Samples(720).ToList();
                    for (int i = 0; i + 1 < pts.Count; i++)
                    {
                        double cross = pts[i][0] * pts[i + 1][1] - pts[i + 1][0] * pts[i][1];
                        a += cross / 2; cx += (pts[i][0] + pts[i + 1][0]) * cross / 6; cy += (pts[i][1] + pts[i + 1][1]) * cross / 6;
                    }
                }
                return a == 0 ? body.To3D(0, 0, body.Length / 2) : body.To3D(cx / a, cy / a, body.Length / 2);
            }
        }
        /// <summary>
        /// In the host these are the principal axes of inertia from the body's mass distribution;
        /// this stub only puts the profile frame's X and Y directions at the centroid, so the axes
        /// keep the extrusion's own orientation whatever the shape.
        /// </summary>
        public Frame PrincipleAxes { get { return Frame.Create(Center, body.Frame.DirX, body.Frame.DirY); } }
    }

    public class Separation
    {
        public double Distance { get; internal set; }
        public Point PointA { get; internal set; }
        public Point PointB { get; internal set; }
    }

    public class Loop
    {
        internal Loop(Face face, List<Edge> edges, bool outer) { Face = face; Edges = edges; IsOuter = outer; }
        public Face Face { get; private set; }
        public IList<Edge> Edges { get; private set; }
        public bool IsOuter { get; private set; }
    }

    public class Face : ITrimmedSurface
    {
        internal Seg2 Seg;            // the profile segment of a lateral face; null for a cap
        internal int Kind;            // -1 bottom cap, 1 top cap, 0 sheet, 2 lateral
        internal List<Edge> edgeList = new List<Edge>();
        internal Face(Body body, Surface surface, int kind) { Body = body; Geometry = surface; Kind = kind; }
        public Body Body { get; private set; }
        public Surface Geometry { get; private set; }
        public bool IsReversed { get; internal set; }
        public ICollection<Edge> Edges { get { Body.Faces.Count(); return edgeList; } }
        public T GetGeometry<T>() where T : class { return Geometry as T; }

        public double Area
        {
            get { return Seg != null ? Seg.Length * Body.Length : Math.Abs(Body.Loops.Sum(Profile.SignedArea)); }
        }

        public ICollection<Loop> Loops
        {
            get
            {
                if (Seg != null) return new List<Loop> { new Loop(this, Edges.ToList(), true) };
                var byLoop = Body.Loops.Select((l, i) => new Loop(this, Edges.Where(e => l.Contains(e.Seg)).ToList(), i == 0));
                return byLoop.ToList();
            }
        }

        public BoxUV BoxUV
        {
            get
            {
                if (Seg == null)
                {
                    var pts = Body.Loops.SelectMany(l => l).SelectMany(s => s.Samples(360)).ToList();
                    return BoxUV.Create(Interval.Create(pts.Min(p => p[0]), pts.Max(p => p[0])), Interval.Create(pts.Min(p => p[1]), pts.Max(p => p[1])));
                }
                if (Seg.IsArc)
                {
                    double lo = Math.Min(Seg.A0, Seg.A0 + Seg.Sweep);
                    return BoxUV.Create(Interval.Create(lo, lo + Math.Abs(Seg.Sweep)), Interval.Create(0, Body.Length));
                }
                var frame = ((Plane)Geometry).Frame;
                double v = Body.Frame.DirZ * frame.DirY;
                return BoxUV.Create(Interval.Create(0, Seg.Length), v > 0 ? Interval.Create(0, Body.Length) : Interval.Create(-Body.Length, 0));
            }
        }

        public SurfaceEvaluation ProjectPoint(Point p) { return Geometry.ProjectPoint(p); }

        /// <summary>Whether a point of this face's surface lies on the bounded face.</summary>
        internal bool ContainsOnSurface(Point p)
        {
            var q = Body.To2D(p);
            if (Seg == null) return Body.Loops.Where(l => Profile.Contains(l, q)).Count() % 2 == 1;
            if (q[2] < -1e-9 || q[2] > Body.Length + 1e-9) return false;
            if (Seg.IsArc) return Body.InArc(Seg, Math.Atan2(q[1] - Seg.Cy, q[0] - Seg.Cx));
            var t = Seg.TangentAt(0);
            double s = (q[0] - Seg.X0) * t[0] + (q[1] - Seg.Y0) * t[1];
            return s >= -1e-9 && s <= Seg.Length + 1e-9;
        }

        internal IEnumerable<Point> BoundarySamples()
        {
            foreach (var e in Edges)
            {
                var c = (CurveSegment)e.Shape;
                int n = c.Geometry is Circle ? 180 : 40;
                for (int i = 0; i <= n; i++) yield return c.Geometry.Evaluate(c.Bounds.Start + c.Bounds.Span * i / n).Point;
            }
        }

        double DistanceTo(Point p)
        {
            var proj = Geometry.ProjectPoint(p);
            if (ContainsOnSurface(proj.Point)) return (p - proj.Point).Magnitude;
            return BoundarySamples().Min(q => (p - q).Magnitude);
        }

        /// <summary>The least distance between the two bounded faces.</summary>
        public Separation GetClosestSeparation(ITrimmedGeometry geometry)
        {
            var other = geometry as Face;
            if (other == null)
            {
                var curve = (ITrimmedCurve)geometry;
                var c = (CurveSegment)(curve is Edge ? ((Edge)curve).Shape : curve);
                int n = c.Geometry is Circle ? 360 : 100;
                return new Separation { Distance = Enumerable.Range(0, n + 1).Min(i => DistanceTo(c.Geometry.Evaluate(c.Bounds.Start + c.Bounds.Span * i / n).Point)) };
            }
            if (other.Body.Frame.Origin == Body.Frame.Origin && Body.Frame.DirZ == other.Body.Frame.DirZ && Seg != null && other.Seg != null
                && Math.Abs(Body.Length - other.Body.Length) < 1e-12 && Body.Frame.DirX == other.Body.Frame.DirX)
                return new Separation { Distance = SegDistance(Seg, other.Seg) };
            double d = Math.Min(BoundarySamples().Min(p => other.DistanceTo(p)), other.BoundarySamples().Min(p => DistanceTo(p)));
            return new Separation { Distance = d };
        }

        static double SegDistance(Seg2 a, Seg2 b)
        {
            if (!a.IsArc && !b.IsArc && Cross(a, b)) return 0;
            Func<Seg2, double[], double> toSeg = (s, p) =>
            {
                if (s.IsArc)
                {
                    double ang = Math.Atan2(p[1] - s.Cy, p[0] - s.Cx);
                    if (Body.InArc(s, ang)) return Math.Abs(Math.Sqrt((p[0] - s.Cx) * (p[0] - s.Cx) + (p[1] - s.Cy) * (p[1] - s.Cy)) - s.R);
                    return Math.Min(Dist(p, s.PointAt(0)), Dist(p, s.PointAt(1)));
                }
                double l = s.Length, tx = (s.X1 - s.X0) / l, ty = (s.Y1 - s.Y0) / l;
                double u = Math.Max(0, Math.Min(l, (p[0] - s.X0) * tx + (p[1] - s.Y0) * ty));
                return Dist(p, new[] { s.X0 + tx * u, s.Y0 + ty * u });
            };
            double best = double.MaxValue;
            foreach (var p in a.Samples(2000)) best = Math.Min(best, toSeg(b, p));
            foreach (var p in b.Samples(2000)) best = Math.Min(best, toSeg(a, p));
            return best;
        }

        static double Dist(double[] p, double[] q) { return Math.Sqrt((p[0] - q[0]) * (p[0] - q[0]) + (p[1] - q[1]) * (p[1] - q[1])); }

        static bool Cross(Seg2 a, Seg2 b)
        {
            Func<double, double, double, double, double, double, double> o = (ax, ay, bx, by, cx, cy) => (bx - ax) * (cy - ay) - (by - ay) * (cx - ax);
            double d1 = o(a.X0, a.Y0, a.X1, a.Y1, b.X0, b.Y0), d2 = o(a.X0, a.Y0, a.X1, a.Y1, b.X1, b.Y1);
            double d3 = o(b.X0, b.Y0, b.X1, b.Y1, a.X0, a.Y0), d4 = o(b.X0, b.Y0, b.X1, b.Y1, a.X1, a.Y1);
            return d1 * d2 < 0 && d3 * d4 < 0;
        }

        /// <summary>This face and every face reached from it through smooth edges.</summary>
        public ICollection<Face> GetTangentChain()
        {
            var chain = new List<Face> { this };
            for (int i = 0; i < chain.Count; i++)
                foreach (var e in chain[i].Edges.Where(e => e.IsSmooth))
                    foreach (var f in e.Faces)
                        if (!chain.Contains(f)) chain.Add(f);
            return chain;
        }
    }

    public class Edge : ITrimmedCurve
    {
        internal Seg2 Seg;
        readonly List<Face> faces = new List<Face>();
        internal Edge(Body body, ITrimmedCurve shape) { Body = body; Shape = shape; body.Register(this); }
        internal void AddFace(Face f) { faces.Add(f); f.edgeList.Add(this); }
        public Body Body { get; private set; }
        internal ITrimmedCurve Shape { get; private set; }
        public Curve Geometry { get { return Shape.Geometry; } }
        public Interval Bounds { get { return Shape.Bounds; } }
        public Point StartPoint { get { return Shape.StartPoint; } }
        public Point EndPoint { get { return Shape.EndPoint; } }
        public double Length { get { return Shape.Length; } }
        public bool IsSmooth { get; internal set; }
        public ICollection<Face> Faces { get { return faces; } }
        public T GetGeometry<T>() where T : class { return Shape.Geometry as T; }
        public bool IsReversed { get { return false; } }
        public Box GetBoundingBox(Matrix trans) { return Shape.GetBoundingBox(trans); }
        public ITrimmedCurve CreateTransformedCopy(Matrix trans) { return Shape.CreateTransformedCopy(trans); }
        public CurveEvaluation ProjectPoint(Point p) { return Shape.Geometry.ProjectPoint(p); }
        public Separation GetClosestSeparation(ITrimmedGeometry other) { return Shape.GetClosestSeparation(other); }
    }
}
