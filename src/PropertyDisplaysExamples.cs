/*
 * Two property-panel entries for design curves whose geometry is a circle: a read-only area and an
 * editable diameter, both formatted and parsed in the active window's units. Curves that are not
 * circles get null, so no value is shown for them.
 */
using System;
using System.Diagnostics;

using SpaceClaim.Api.V22.Geometry;
using SpaceClaim.Api.V22.Modeler;

namespace SpaceClaim.Api.V22.Examples {
    internal class AreaProperty : ReadOnlyPropertyDisplay {
        public AreaProperty() : base("Geometry", "Area") { }

        public override string GetValue(IDocObject obj) {
            Debug.Assert(obj != null);

            IDesignCurve designCurve = obj as IDesignCurve;
            if (designCurve != null) {
                Circle circle = designCurve.Shape.GetGeometry<Circle>();
                if (circle != null) {
                    // The area is π·r², e.g. a radius of 2 gives about 12.566.
                    double area = Math.PI * circle.Radius * circle.Radius;
                    return Window.ActiveWindow.Units.Area.Format(area);
                }
            }

            return null;
        }
    }

    internal class DiameterProperty : SimplePropertyDisplay {
        public DiameterProperty() : base("Geometry", "Diameter") { }

        public override string GetValue(IDocObject obj) {
            Debug.Assert(obj != null);

            IDesignCurve designCurve = obj as IDesignCurve;
            if (designCurve != null) {
                Circle circle = designCurve.Shape.GetGeometry<Circle>();
                if (circle != null) {
                    double diameter = circle.Radius * 2;
                    return Window.ActiveWindow.Units.Length.Format(diameter);
                }
            }

            return null;
        }

        public override bool SetValue(IDocObject obj, string value) {
            Debug.Assert(obj != null);
            Debug.Assert(!string.IsNullOrEmpty(value));

            double diameter;
            // Input is read in the active length units, and an unparseable or non-positive
            // diameter is rejected with false.
            if (!Window.ActiveWindow.Units.Length.TryParse(value, out diameter))
                return false;
            if (!Accuracy.LengthIsPositive(diameter))
                return false;

            IDesignCurve designCurve = (IDesignCurve)obj;
            Circle circle = (Circle)designCurve.Shape.Geometry;
            double radius = diameter / 2;
            // The curve is replaced by a full circle on the same frame with half the diameter as
            // radius, e.g. 10 gives radius 5.
            designCurve.Shape = CurveSegment.Create(Circle.Create(circle.Frame, radius));

            return true;
        }
    }
}
