using SharedLib.Statics;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System;

namespace SharedLib.Backend
{

    /// <summary>
    /// Checks whether a set of points lies in one plane; each force is handled as a point, not as a
    /// direction from the origin.
    /// </summary>
    internal class AnchorForceChecker
    {
        public struct Vector3
        {
            public double X;
            public double Y;
            public double Z;

            public Vector3(double x, double y, double z)
            {
                X = x;
                Y = y;
                Z = z;
            }

            public static Vector3 operator -(Vector3 a, Vector3 b) =>
                new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

            public static Vector3 Cross(Vector3 a, Vector3 b) =>
                new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

            public static double Dot(Vector3 a, Vector3 b) =>
                a.X * b.X + a.Y * b.Y + a.Z * b.Z;

            public override string ToString() => $"({X}, {Y}, {Z})";
        }

        /// <summary>
        /// Needs at least three forces. The first three fix the plane, and every later one is
        /// measured against it. If the first three lie on one line, the normal is zero and every
        /// later force passes.
        /// </summary>
        public static bool AreForcesInPlane(List<Vector3> forces, double tolerance = 1e-6)
        {
            if (forces.Count < 3)
            {
                throw new ArgumentException("At least three forces are required to define a plane.");
            }

            // Calculate two vectors in the plane formed by the first three forces
            var v1 = forces[1] - forces[0];
            // Example: forces (0,0,0), (1,0,0) and (0,1,0) give the normal (0,0,1), so any force
            // with Z beyond the tolerance fails.
            var v2 = forces[2] - forces[0];

            // Cross product to get the normal of the plane
            var normal = Vector3.Cross(v1, v2);

            // Check all other forces
            for (int i = 3; i < forces.Count; i++)
            {
                var v = forces[i] - forces[0];
                // The dot product grows with the length of the normal, so the tolerance is
                // absolute, not a distance; large force values make the test stricter.
                if (Math.Abs(Vector3.Dot(normal, v)) > tolerance)
                {
                    return false; // Force is not in the same plane
                }
            }

            return true; // All forces are in the same plane
        }
    }
}
