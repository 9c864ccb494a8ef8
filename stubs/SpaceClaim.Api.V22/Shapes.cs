// Stand-in of the CAD host's curves, surfaces, trimmed curves and profiles (namespace SpaceClaim.Api.V22.Geometry),
// computed for real. Plane, Cylinder, Line and Circle keep the plain type name the add-in compares with.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SpaceClaim.Api.V22.Geometry
{
    /// <summary>
    /// Lines, circles, planes and cylinders evaluate, project points and transform from their own
    /// origin and frame with closed formulas; circle and cylinder angles come from atan2 against
    /// the frame's X and Y axes. CurveSegment trims a curve to a parameter interval. It evaluates
    /// the curve at that interval to get its end points, bounding box and sample points, and it
    /// measures an arc's length as span times radius. Reversing a line segment swaps its end
    /// points, while reversing an arc flips the frame's Y axis and negates the interval. A
    /// segment's distance to a face is delegated to the face, and its distance to another segment
    /// is the least distance between their sample points.
    /// </summary>
    public class CurveEvaluation
    {
        public Point Point { get; internal set; }
        public double Param { get; internal set; }
        public Direction Tangent { get; internal set; }
    }

    public class SurfaceEvaluation
    {
        public Point Point { get; internal set; }
        public Direction Normal { get; internal set; }
        public PointUV Param { get; internal set; }
    }

    public abstract class Curve
    {
        public abstract CurveEvaluation Evaluate(double param);
        public abstract CurveEvaluation ProjectPoint(Point point);
        public abstract Curve CreateTransformedCopy(Matrix trans);
    }

    public class Line : Curve
    {
        public Point Origin { get; private set; }
        public Direction Direction { get; private set; }
        public static Line Create(Point origin, Direction direction) { return new Line { Origin = origin, Direction = direction }; }
        public static Line CreateThroughPoints(Point a, Point b) { return Create(a, (b - a).Direction); }
        public override CurveEvaluation Evaluate(double t) { return new CurveEvaluation { Point = Origin + Direction * t, Param = t, Tangent = Direction }; }
        public override CurveEvaluation ProjectPoint(Point p) { return Evaluate(Vector.Dot(p - Origin, Direction.UnitVector)); }
        public override Curve CreateTransformedCopy(Matrix m) { return Create(m * Origin, m * Direction); }
    }

    public class Circle : Curve
    {
        public Frame Frame { get; private set; }
        public double Radius { get; private set; }
        public Line Axis { get { return Line.Create(Frame.Origin, Frame.DirZ); } }
        public static Circle Create(Frame frame, double radius) { return new Circle { Frame = frame, Radius = radius }; }
        public override CurveEvaluation Evaluate(double t)
        {
            var f = Frame;
            return new CurveEvaluation
            {
                Point = f.Origin + (f.DirX * Math.Cos(t) + f.DirY * Math.Sin(t)) * Radius,
                Param = t,
                Tangent = (f.DirY * Math.Cos(t) - f.DirX * Math.Sin(t)).Direction
            };
        }
        public override CurveEvaluation ProjectPoint(Point p)
        {
            Vector v = p - Frame.Origin;
            double t = Math.Atan2(Vector.Dot(v, Frame.DirY.UnitVector), Vector.Dot(v, Frame.DirX.UnitVector));
            return Evaluate(t < 0 ? t + 2 * Math.PI : t);
        }
        public override Curve CreateTransformedCopy(Matrix m) { return Create(m * Frame, Radius); }
    }

    public abstract class Surface
    {
        public abstract SurfaceEvaluation Evaluate(PointUV param);
        public abstract SurfaceEvaluation ProjectPoint(Point point);
        public abstract Surface CreateTransformedCopy(Matrix trans);
    }

    public class Plane : Surface
    {
        public Frame Frame { get; private set; }
        public static Plane Create(Frame frame) { return new Plane { Frame = frame }; }
        public static Plane PlaneXY { get { return Create(Frame.World); } }
        public override SurfaceEvaluation Evaluate(PointUV uv)
        {
            return new SurfaceEvaluation { Point = Frame.Origin + Frame.DirX * uv.U + Frame.DirY * uv.V, Normal = Frame.DirZ, Param = uv };
        }
        public override SurfaceEvaluation ProjectPoint(Point p)
        {
            Vector v = p - Frame.Origin;
            return Evaluate(PointUV.Create(Vector.Dot(v, Frame.DirX.UnitVector), Vector.Dot(v, Frame.DirY.UnitVector)));
        }
        public override Surface CreateTransformedCopy(Matrix m) { return Create(m * Frame); }
        public bool TryIntersectLine(Line line, out Point point)
        {
            double den = line.Direction * Frame.DirZ;
            point = Point.Origin;
            if (Math.Abs(den) < 1e-12) return false;
            double t = Vector.Dot(Frame.Origin - line.Origin, Frame.DirZ.UnitVector) / den;
            point = line.Origin + line.Direction * t;
            return true;
        }
    }

    public class Cylinder : Surface
    {
        public Frame Frame { get; private set; }
        public double Radius { get; private set; }
        public Line Axis { get { return Line.Create(Frame.Origin, Frame.DirZ); } }
        public static Cylinder Create(Frame frame, double radius) { return new Cylinder { Frame = frame, Radius = radius }; }
        /// <summary>u is the angle about the axis from DirX, v the height along it; the normal points away from the axis.</summary>
        public override SurfaceEvaluation Evaluate(PointUV uv)
        {
            Vector radial = Frame.DirX * Math.Cos(uv.U) + Frame.DirY * Math.Sin(uv.U);
            return new SurfaceEvaluation { Point = Frame.Origin + radial * Radius + Frame.DirZ * uv.V, Normal = radial.Direction, Param = uv };
        }
        public override SurfaceEvaluation ProjectPoint(Point p)
        {
            Vector v = p - Frame.Origin;
            double u = Math.Atan2(Vector.Dot(v, Frame.DirY.UnitVector), Vector.Dot(v, Frame.DirX.UnitVector));
            return Evaluate(PointUV.Create(u, Vector.Dot(v, Frame.DirZ.UnitVector)));
        }
        public override Surface CreateTransformedCopy(Matrix m) { return Create(m * Frame, Radius); }
    }

    public interface IShape
    {
        T GetGeometry<T>() where T : class;
        bool IsReversed { get; }
    }
    public interface IBounded { Box GetBoundingBox(Matrix trans); }
    public interface ICurveShape : IShape { Curve Geometry { get; } }
    public interface ITrimmedGeometry : IShape { }
    public interface IHasArea { double Area { get; } }
    public interface ISurfaceShape : IShape { Surface Geometry { get; } }
    public interface ITrimmedSurface : ITrimmedGeometry, ISurfaceShape, IHasArea
    {
        BoxUV BoxUV { get; }
        SurfaceEvaluation ProjectPoint(Point point);
        Modeler.Separation GetClosestSeparation(ITrimmedGeometry other);
    }

    public enum LocationPoint { TopLeft, TopMiddle, TopCenter, TopRight, MidLeft, Middle, MidCenter, Center, MidRight, BotLeft, BotMiddle, BotCenter, BottomCenter, BotRight }

    public interface ITrimmedCurve : ITrimmedGeometry, ICurveShape, IBounded
    {
        Interval Bounds { get; }
        Point StartPoint { get; }
        Point EndPoint { get; }
        double Length { get; }
        ITrimmedCurve CreateTransformedCopy(Matrix trans);
        CurveEvaluation ProjectPoint(Point point);
        Modeler.Separation GetClosestSeparation(ITrimmedGeometry other);
    }

    public class CurveSegment : ITrimmedCurve
    {
        public Curve Geometry { get; private set; }
        public Interval Bounds { get; private set; }
        public static CurveSegment Create(Curve curve, Interval bounds) { return new CurveSegment { Geometry = curve, Bounds = bounds }; }
        public static CurveSegment Create(Curve curve, Interval bounds, bool reversed) { return reversed ? Create(curve, bounds).CreateReversedCopy() : Create(curve, bounds); }
        public static CurveSegment Create(Circle circle) { return Create(circle, Interval.Create(0, 2 * Math.PI)); }
        public static CurveSegment Create(Point start, Point end)
        {
            return Create(Line.CreateThroughPoints(start, end), Interval.Create(0, (end - start).Magnitude));
        }
        public Point StartPoint { get { return Geometry.Evaluate(Bounds.Start).Point; } }
        public Point EndPoint { get { return Geometry.Evaluate(Bounds.End).Point; } }
        public double Length
        {
            get
            {
                var circle = Geometry as Circle;
                return Math.Abs(Bounds.Span) * (circle != null ? circle.Radius : 1);
            }
        }
        public T GetGeometry<T>() where T : class { return Geometry as T; }
        public bool IsReversed { get { return false; } }
        /// <summary>Box of the end points and, for arcs, of the points along the arc.</summary>
        public Box GetBoundingBox(Matrix trans)
        {
            int n = Geometry is Circle ? 720 : 1;
            return Box.Create(Enumerable.Range(0, n + 1).Select(i => trans * Geometry.Evaluate(Bounds.Start + Bounds.Span * i / n).Point));
        }
        public ITrimmedCurve CreateTransformedCopy(Matrix trans) { return Create(Geometry.CreateTransformedCopy(trans), Bounds); }
        public CurveSegment CreateReversedCopy() { return Geometry is Line ? Create(EndPoint, StartPoint) : ReversedArc(); }
        CurveSegment ReversedArc()
        {
            var c = (Circle)Geometry;
            var f = c.Frame;
            var flipped = Circle.Create(Frame.Create(f.Origin, f.DirX, -f.DirY), c.Radius);
            return Create(flipped, Interval.Create(-Bounds.End, -Bounds.Start));
        }
        public CurveEvaluation ProjectPoint(Point p) { return Geometry.ProjectPoint(p); }
        internal IEnumerable<Point> Samples()
        {
            int n = Geometry is Circle ? 360 : 100;
            return Enumerable.Range(0, n + 1).Select(i => Geometry.Evaluate(Bounds.Start + Bounds.Span * i / n).Point);
        }
        /// <summary>Least distance to a face (exact as the face measures it) or to another curve (over points along both).</summary>
        public Modeler.Separation GetClosestSeparation(ITrimmedGeometry other)
        {
            var face = other as Modeler.Face;
            if (face != null) return face.GetClosestSeparation(this);
            var curve = (CurveSegment)(other is Modeler.Edge ? ((Modeler.Edge)other).Shape : other);
            var pts = curve.Samples().ToList();
            return new Modeler.Separation { Distance = Samples().Min(p => pts.Min(q => (p - q).Magnitude)) };
        }
    }
}
