// Stand-in of the outside helper library the add-in calls (namespace SpaceClaim.AddInLibrary).
using System;
using SpaceClaim.Api.V22.Geometry;

namespace SpaceClaim.AddInLibrary
{
    public static class AddInHelper
    {
        // The angle in radians, from 0 to pi, between two directions.
        public static double AngleBetween(Direction a, Direction b)
        {
            double cx = a.Y * b.Z - a.Z * b.Y;
            double cy = a.Z * b.X - a.X * b.Z;
            double cz = a.X * b.Y - a.Y * b.X;
            double cross = Math.Sqrt(cx * cx + cy * cy + cz * cz);
            double dot = a.X * b.X + a.Y * b.Y + a.Z * b.Z;
            return Math.Atan2(cross, dot);
        }
    }
}
