// Stand-in of the CAD host's geometry API (namespace SpaceClaim.Api.V22.Geometry): vector math, frames,
// matrices, boxes and the analytic curves and surfaces the add-in uses, computed for real.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SpaceClaim.Api.V22.Geometry
{
    public struct Vector
    {
        public double X, Y, Z;
        public static Vector Create(double x, double y, double z) { return new Vector { X = x, Y = y, Z = z }; }
        public static readonly Vector Zero = new Vector();
        public double Magnitude { get { return Math.Sqrt(X * X + Y * Y + Z * Z); } }
        public Direction Direction { get { return Direction.Create(X, Y, Z); } }
        public static Vector operator +(Vector a, Vector b) { return Create(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector operator -(Vector a, Vector b) { return Create(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Vector operator -(Vector a) { return Create(-a.X, -a.Y, -a.Z); }
        public static Vector operator *(Vector a, double s) { return Create(a.X * s, a.Y * s, a.Z * s); }
        public static Vector operator *(double s, Vector a) { return a * s; }
        public static Vector operator /(Vector a, double s) { return Create(a.X / s, a.Y / s, a.Z / s); }
        public static double Dot(Vector a, Vector b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }
        public static Vector Cross(Vector a, Vector b) { return Create(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X); }
        public static Vector operator %(Vector a, Vector b) { return Cross(a, b); }
        public double this[int i] { get { return i == 0 ? X : i == 1 ? Y : Z; } }
        public static double operator *(Vector a, Vector b) { return Dot(a, b); }
        public override string ToString() { return string.Format("({0}, {1}, {2})", X, Y, Z); }
    }

    public struct Direction
    {
        readonly double x, y, z;
        Direction(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
        public double X { get { return x; } }
        public double Y { get { return y; } }
        public double Z { get { return z; } }
        public static Direction Create(double x, double y, double z)
        {
            double m = Math.Sqrt(x * x + y * y + z * z);
            return m < 1e-15 ? new Direction() : new Direction(x / m, y / m, z / m);
        }
        public static readonly Direction Zero = new Direction();
        public static readonly Direction DirX = new Direction(1, 0, 0);
        public static readonly Direction DirY = new Direction(0, 1, 0);
        public static readonly Direction DirZ = new Direction(0, 0, 1);
        public Vector UnitVector { get { return Vector.Create(x, y, z); } }
        public static Direction operator -(Direction d) { return new Direction(-d.x, -d.y, -d.z); }
        public static Vector operator *(Direction d, double s) { return d.UnitVector * s; }
        public static Vector operator *(double s, Direction d) { return d.UnitVector * s; }
        public static double operator *(Direction a, Direction b) { return Vector.Dot(a.UnitVector, b.UnitVector); }
        public static Direction Cross(Direction a, Direction b) { return Vector.Cross(a.UnitVector, b.UnitVector).Direction; }
        public static Direction operator %(Direction a, Direction b) { return Cross(a, b); }
        public static bool operator ==(Direction a, Direction b) { return a.Equals(b); }
        public static bool operator !=(Direction a, Direction b) { return !a.Equals(b); }
        public bool IsParallel(Direction other) { return Vector.Cross(UnitVector, other.UnitVector).Magnitude < 1e-9; }
        public bool IsPerpendicular(Direction other) { return Math.Abs(this * other) < 1e-9; }
        public Direction ArbitraryPerpendicular
        {
            get { return Math.Abs(x) < 0.9 ? Cross(this, DirX) : Cross(this, DirY); }
        }
        public override bool Equals(object obj)
        {
            if (!(obj is Direction)) return false;
            var o = (Direction)obj;
            return Math.Abs(x - o.x) < 1e-9 && Math.Abs(y - o.y) < 1e-9 && Math.Abs(z - o.z) < 1e-9;
        }
        public override int GetHashCode() { return 0; }
        public override string ToString() { return string.Format("({0}, {1}, {2})", x, y, z); }
    }

    public struct Point
    {
        public double X, Y, Z;
        public static Point Create(double x, double y, double z) { return new Point { X = x, Y = y, Z = z }; }
        public static readonly Point Origin = new Point();
        public Vector Vector { get { return Vector.Create(X, Y, Z); } }
        public double this[int i] { get { return i == 0 ? X : i == 1 ? Y : Z; } }
        public static Point operator +(Point p, Vector v) { return Create(p.X + v.X, p.Y + v.Y, p.Z + v.Z); }
        public static Point operator -(Point p, Vector v) { return Create(p.X - v.X, p.Y - v.Y, p.Z - v.Z); }
        public static Vector operator -(Point a, Point b) { return Vector.Create(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static bool operator ==(Point a, Point b) { return (a - b).Magnitude < 1e-9; }
        public static bool operator !=(Point a, Point b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is Point && this == (Point)obj; }
        public override int GetHashCode() { return 0; }
        public override string ToString() { return string.Format("({0}, {1}, {2})", X, Y, Z); }
    }

    public struct PointUV
    {
        public double U, V;
        public static PointUV Create(double u, double v) { return new PointUV { U = u, V = v }; }
        public static readonly PointUV Origin = new PointUV();
    }

    public struct Interval
    {
        public double Start, End;
        public static Interval Create(double start, double end) { return new Interval { Start = start, End = end }; }
        public double Span { get { return End - Start; } }
    }

    public struct BoxUV
    {
        public Interval RangeU, RangeV;
        public static BoxUV Create(Interval u, Interval v) { return new BoxUV { RangeU = u, RangeV = v }; }
        public PointUV Center { get { return PointUV.Create((RangeU.Start + RangeU.End) / 2, (RangeV.Start + RangeV.End) / 2); } }
    }

    public struct Box
    {
        public Point MinCorner, MaxCorner;
        public bool IsEmpty;
        public static readonly Box Empty = new Box { IsEmpty = true };
        public static Box Create(IEnumerable<Point> points)
        {
            var list = points.ToList();
            if (list.Count == 0) return Empty;
            return new Box
            {
                MinCorner = Point.Create(list.Min(p => p.X), list.Min(p => p.Y), list.Min(p => p.Z)),
                MaxCorner = Point.Create(list.Max(p => p.X), list.Max(p => p.Y), list.Max(p => p.Z))
            };
        }
        public Vector Size { get { return MaxCorner - MinCorner; } }
        public Point Center { get { return MinCorner + Size / 2; } }
    }

    public struct Frame
    {
        public Point Origin;
        public Direction DirX, DirY, DirZ;
        public static Frame Create(Point origin, Direction dirX, Direction dirY)
        {
            return new Frame { Origin = origin, DirX = dirX, DirY = dirY, DirZ = Direction.Cross(dirX, dirY) };
        }
        public static Frame Create(Point origin, Direction dirZ)
        {
            Direction x = dirZ.ArbitraryPerpendicular;
            return Create(origin, x, Direction.Cross(dirZ, x));
        }
        public Line AxisX { get { return Line.Create(Origin, DirX); } }
        public static readonly Frame World = new Frame { DirX = Direction.DirX, DirY = Direction.DirY, DirZ = Direction.DirZ };
        public static Frame operator *(Matrix m, Frame f)
        {
            return Create(m * f.Origin, m * f.DirX, m * f.DirY);
        }
    }

    /// <summary>An affine map: p -> R p + T, with R a 3x3 matrix held row by row.</summary>
    public struct Matrix
    {
        internal double[] R;
        internal Vector T;
        double[] Rot { get { return R ?? new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 }; } }
        public static readonly Matrix Identity = new Matrix();
        public static Matrix CreateTranslation(Vector v) { return new Matrix { T = v }; }
        public static Matrix CreateMapping(Frame f)
        {
            Vector x = f.DirX.UnitVector, y = f.DirY.UnitVector, z = f.DirZ.UnitVector;
            return new Matrix { R = new[] { x.X, y.X, z.X, x.Y, y.Y, z.Y, x.Z, y.Z, z.Z }, T = f.Origin.Vector };
        }
        public static Matrix CreateRotation(Line axis, double angle)
        {
            Vector k = axis.Direction.UnitVector;
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            var r = new[] {
                t * k.X * k.X + c, t * k.X * k.Y - s * k.Z, t * k.X * k.Z + s * k.Y,
                t * k.X * k.Y + s * k.Z, t * k.Y * k.Y + c, t * k.Y * k.Z - s * k.X,
                t * k.X * k.Z - s * k.Y, t * k.Y * k.Z + s * k.X, t * k.Z * k.Z + c };
            var rot = new Matrix { R = r };
            Vector o = axis.Origin.Vector;
            return CreateTranslation(o) * rot * CreateTranslation(-o);
        }
        Vector Apply(Vector v)
        {
            var r = Rot;
            return Vector.Create(r[0] * v.X + r[1] * v.Y + r[2] * v.Z, r[3] * v.X + r[4] * v.Y + r[5] * v.Z, r[6] * v.X + r[7] * v.Y + r[8] * v.Z);
        }
        public static Point operator *(Matrix m, Point p) { return Point.Origin + (m.Apply(p.Vector) + m.T); }
        public static Vector operator *(Matrix m, Vector v) { return m.Apply(v); }
        public static Direction operator *(Matrix m, Direction d) { return m.Apply(d.UnitVector).Direction; }
        public static Matrix operator *(Matrix a, Matrix b)
        {
            var ra = a.Rot; var rb = b.Rot; var r = new double[9];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    r[i * 3 + j] = ra[i * 3] * rb[j] + ra[i * 3 + 1] * rb[3 + j] + ra[i * 3 + 2] * rb[6 + j];
            return new Matrix { R = r, T = a.Apply(b.T) + a.T };
        }
        public Matrix Inverse
        {
            get
            {
                var m = Rot;
                double det = m[0] * (m[4] * m[8] - m[5] * m[7]) - m[1] * (m[3] * m[8] - m[5] * m[6]) + m[2] * (m[3] * m[7] - m[4] * m[6]);
                var r = new[] {
                    (m[4] * m[8] - m[5] * m[7]) / det, (m[2] * m[7] - m[1] * m[8]) / det, (m[1] * m[5] - m[2] * m[4]) / det,
                    (m[5] * m[6] - m[3] * m[8]) / det, (m[0] * m[8] - m[2] * m[6]) / det, (m[2] * m[3] - m[0] * m[5]) / det,
                    (m[3] * m[7] - m[4] * m[6]) / det, (m[1] * m[6] - m[0] * m[7]) / det, (m[0] * m[4] - m[1] * m[3]) / det };
                var inv = new Matrix { R = r };
                inv.T = -inv.Apply(T);
                return inv;
            }
        }
        public static bool operator ==(Matrix a, Matrix b) { return (a * b.Inverse).IsIdentity; }
        public static bool operator !=(Matrix a, Matrix b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is Matrix && this == (Matrix)obj; }
        public override int GetHashCode() { return 0; }
        public bool IsIdentity { get { var r = Rot; return T.Magnitude < 1e-12 && Math.Abs(r[0] - 1) + Math.Abs(r[4] - 1) + Math.Abs(r[8] - 1) + Math.Abs(r[1]) + Math.Abs(r[2]) + Math.Abs(r[3]) + Math.Abs(r[5]) + Math.Abs(r[6]) + Math.Abs(r[7]) < 1e-12; } }
    }
}
