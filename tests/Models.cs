// Test helper: builds documents and extruded steel sections through the host stand-in's API, in millimetres.
using System;
using System.Collections.Generic;
using System.Linq;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;

namespace Tube_v25r1.Tests
{
    static class Models
    {
        public static Document NewDocument()
        {
            var doc = Document.Create();
            Window.Create(doc).MakeActive();
            return doc;
        }

        /// <summary>A closed polygon of (x, y, fillet radius) corners, in mm, as curves on the plane.</summary>
        public static List<ITrimmedCurve> Loop(Frame f, params double[][] corners)
        {
            int n = corners.Length;
            Func<double, double, Point> P = (x, y) => f.Origin + f.DirX * (x / 1000) + f.DirY * (y / 1000);
            var ins = new double[n][]; var outs = new double[n][];
            var curves = new List<ITrimmedCurve>();
            for (int i = 0; i < n; i++)
            {
                double[] a = corners[(i + n - 1) % n], p = corners[i], b = corners[(i + 1) % n];
                double r = p.Length > 2 ? p[2] : 0;
                double d1x = p[0] - a[0], d1y = p[1] - a[1], l1 = Math.Sqrt(d1x * d1x + d1y * d1y);
                double d2x = b[0] - p[0], d2y = b[1] - p[1], l2 = Math.Sqrt(d2x * d2x + d2y * d2y);
                d1x /= l1; d1y /= l1; d2x /= l2; d2y /= l2;
                if (r == 0) { ins[i] = outs[i] = new[] { p[0], p[1] }; continue; }
                double alpha = Math.Acos(-(d1x * d2x + d1y * d2y)), tl = r / Math.Tan(alpha / 2);
                ins[i] = new[] { p[0] - d1x * tl, p[1] - d1y * tl };
                outs[i] = new[] { p[0] + d2x * tl, p[1] + d2y * tl };
                double turn = Math.Sign(d1x * d2y - d1y * d2x);
                double cx = ins[i][0] - turn * d1y * r, cy = ins[i][1] + turn * d1x * r;
                double a1 = Math.Atan2(ins[i][1] - cy, ins[i][0] - cx), a2 = Math.Atan2(outs[i][1] - cy, outs[i][0] - cx);
                double sweep = Math.PI - alpha;
                double start = turn > 0 ? a1 : a2;
                var circle = Circle.Create(Frame.Create(P(cx, cy), f.DirX, f.DirY), r / 1000);
                curves.Add(CurveSegment.Create(circle, Interval.Create(start, start + sweep)));
            }
            for (int i = 0; i < n; i++)
                curves.Add(CurveSegment.Create(P(outs[i][0], outs[i][1]), P(ins[(i + 1) % n][0], ins[(i + 1) % n][1])));
            return curves;
        }

        public static double[] C(double x, double y, double r = 0) { return new[] { x, y, r }; }

        static List<ITrimmedCurve> Rect(Frame f, double w, double h, double r)
        {
            return Loop(f, C(-w / 2, -h / 2, r), C(w / 2, -h / 2, r), C(w / 2, h / 2, r), C(-w / 2, h / 2, r));
        }

        static Body Extrude(List<ITrimmedCurve> curves, double length)
        {
            return Body.ExtrudeProfile(new Profile(Plane.PlaneXY, curves), length / 1000);
        }

        /// <summary>Rectangular tube w x h x t, outer corner radius ro, inner ri, along Z.</summary>
        public static Body Tube(double w, double h, double t, double ro, double ri, double length)
        {
            var f = Frame.World;
            return Extrude(Rect(f, w, h, ro).Concat(Rect(f, w - 2 * t, h - 2 * t, ri)).ToList(), length);
        }

        public static Body RoundTube(double d, double t, double length)
        {
            var f = Frame.World;
            var curves = new List<ITrimmedCurve> {
                CurveSegment.Create(Circle.Create(f, d / 2000)),
                CurveSegment.Create(Circle.Create(f, (d - 2 * t) / 2000)) };
            return Extrude(curves, length);
        }

        public static Body Plate(double w, double h, double thickness) { return Extrude(Rect(Frame.World, w, h, 0), thickness); }

        /// <summary>H section (HEA, HEB, IPE): b wide along X, h high along Y, root radius r.</summary>
        public static Body HSection(double h, double b, double tw, double tf, double r, double length)
        {
            double x = b / 2, y = h / 2, w = tw / 2, yi = y - tf;
            return Extrude(Loop(Frame.World, C(-x, -y), C(x, -y), C(x, -yi), C(w, -yi, r), C(w, yi, r), C(x, yi), C(x, y), C(-x, y), C(-x, yi), C(-w, yi, r), C(-w, -yi, r), C(-x, -yi)), length);
        }

        /// <summary>Angle a x b x t with root radius r1 and toe radius r2, heel at the origin.</summary>
        public static Body Angle(double a, double b, double t, double r1, double r2, double length)
        {
            return Extrude(Loop(Frame.World, C(0, 0), C(a, 0), C(a, t, r2), C(t, t, r1), C(t, b, r2), C(0, b)), length);
        }

        /// <summary>Channel (UPN, UPE): web outer face on x = 0, h high along Y, flanges b wide along X, flange thickness tf
        /// halfway along the flange, inner flange faces sloped by slope (UPN 0.08, UPE 0), root radius r1, toe radius r2 (0: sharp).</summary>
        public static Body Channel(double h, double b, double tw, double tf, double r1, double r2, double slope, double length)
        {
            double y = h / 2, k = slope * (b - tw) / 2, root = y - tf - k, tip = y - tf + k;
            return Extrude(Loop(Frame.World, C(0, -y), C(b, -y), C(b, -tip, r2), C(tw, -root, r1), C(tw, root, r1), C(b, tip, r2), C(b, y), C(0, y)), length);
        }

        /// <summary>I section with sloped inner flange faces (IPN): as HSection, flange thickness tf halfway along each half flange,
        /// root radius r1 and toe radius r2.</summary>
        public static Body TaperedI(double h, double b, double tw, double tf, double r1, double r2, double slope, double length)
        {
            double x = b / 2, w = tw / 2, y = h / 2, k = slope * (b - tw) / 4, root = y - tf - k, tip = y - tf + k;
            return Extrude(Loop(Frame.World, C(-x, -y), C(x, -y), C(x, -tip, r2), C(w, -root, r1), C(w, root, r1), C(x, tip, r2), C(x, y), C(-x, y),
                C(-x, tip, r2), C(-w, root, r1), C(-w, -root, r1), C(-x, -tip, r2)), length);
        }

        /// <summary>T section b wide (flange along X, on top) and h high, flange and web t thick, root radius r, web foot at y = 0.</summary>
        public static Body Tee(double b, double h, double t, double r, double length)
        {
            double x = b / 2, w = t / 2, f = h - t;
            return Extrude(Loop(Frame.World, C(-w, 0), C(w, 0), C(w, f, r), C(x, f), C(x, h), C(-x, h), C(-x, f), C(-w, f, r)), length);
        }

        /// <summary>A new part holding the body, placed by a component in the main part; returns the body seen through it.</summary>
        public static IDesignBody InComponent(Document doc, string name, Body body, Vector offset = default(Vector))
        {
            var part = Part.Create(doc, name);
            DesignBody.Create(part, name, body);
            var comp = Component.Create(doc.MainPart, part);
            comp.Placement = Matrix.CreateTranslation(offset);
            return comp.Content.Bodies.First();
        }
    }
}
