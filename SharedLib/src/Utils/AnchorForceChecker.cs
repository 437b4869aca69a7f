using System;
using System.Collections.Generic;
using System.Linq;
using SharedLib.Calculation; // für CalcZuglasten.saveDetails

namespace SharedLib.Utils
{
    /// <summary>
    /// Klasse zur Prüfung, ob ausschließlich zentrische Kräfte bei Ankern vorliegen.
    /// Dies geschieht durch Überprüfung, ob die Ankergruppe in einer Ebene oder auf einer Linie liegt.
    /// Abweichungen von bis zu 15% sind zulässig (relativeDeviation).
    /// </summary>
    public abstract class AnchorForceChecker
    {
        public struct Vector3
        {
            public double X, Y, Z;
            public Vector3(double x, double y, double z)
            {
                X = x; Y = y; Z = z;
            }

            public static Vector3 operator -(Vector3 a, Vector3 b) =>
                new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

            public static Vector3 Cross(Vector3 a, Vector3 b) =>
                new Vector3(
                    a.Y * b.Z - a.Z * b.Y,
                    a.Z * b.X - a.X * b.Z,
                    a.X * b.Y - a.Y * b.X);

            public static double Dot(Vector3 a, Vector3 b) =>
                a.X * b.X + a.Y * b.Y + a.Z * b.Z;

            public double Magnitude() => Math.Sqrt(X * X + Y * Y + Z * Z);

            public override string ToString() => $"({X}, {Y}, {Z})";
        }

        /// <summary>
        /// Prüft, ob ein Punkt auf einer durch p1 & direction gegebenen Gerade liegt,
        /// mit einer relativen Abweichung von relativeDeviation.
        /// </summary>
        public static bool IsPointOnLine(Vector3 point, Vector3 p1, Vector3 direction, double relativeDeviation)
        {
            // Perpendicular distance from point to the line; dividing once more by the direction
            // length below makes the test relative to that length.
            double distance = Vector3.Cross(point - p1, direction).Magnitude() / direction.Magnitude();
            // Example: direction length 10, distance 1 gives 0.1, which passes a relativeDeviation
            // of 0.15.
            double relativeDistance = distance / direction.Magnitude();
            return relativeDistance <= relativeDeviation;
        }

        /// <summary>
        /// Prüft, ob ein Punkt in einer durch p1 & normal (Normalenvektor) gegebenen Ebene liegt,
        /// mit einem Abstand kleiner als tolerance.
        /// </summary>
        public static bool IsPointInPlane(Vector3 point, Vector3 p1, Vector3 normal, double tolerance)
        {
            // Signed distance to the plane, so Abs is taken before comparing; a zero normal
            // divides by zero and yields NaN, which fails the test.
            double distance = Vector3.Dot(normal, point - p1) / normal.Magnitude();
            return Math.Abs(distance) < tolerance;
        }

        /// <summary>
        /// Prüft, ob alle Anker (X/Y) auf einer einzigen Gerade liegen.
        /// </summary>
        private static bool ArePointsCollinear(IList<(int Id, double X, double Y, double Z)> pts, double relTol = 1e-2)
        {
            // Two or fewer points always lie on a line.
            if (pts.Count < 3)
                return true;

            // Wähle das am weitesten entfernte Punktepaar für robuste Geradenparameter
            int bestA = 0, bestB = 1;
            // Uses the farthest pair as the reference line so that close-together points do not
            // tilt the direction through rounding.
            double bestDist2 = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                for (int j = i + 1; j < pts.Count; j++)
                {
                    double dx = pts[j].X - pts[i].X;
                    double dy = pts[j].Y - pts[i].Y;
                    double d2 = dx * dx + dy * dy;
                    if (d2 > bestDist2)
                    {
                        bestDist2 = d2;
                        bestA = i;
                        bestB = j;
                    }
                }
            }

            double x0 = pts[bestA].X, y0 = pts[bestA].Y;
            double dxAB = pts[bestB].X - x0, dyAB = pts[bestB].Y - y0;
            double lenAB = Math.Sqrt(dxAB * dxAB + dyAB * dyAB);
            // Floors the length so that all-coincident points cannot cause a division by zero; the
            // tolerance then becomes nearly zero.
            double maxLen = Math.Max(1e-12, lenAB);
            // Tolerance scales with the spread of the group, e.g. 1e-2 times a length of 500
            // allows 5 units of perpendicular offset.
            double dTol = relTol * maxLen;

            // Alle Punkte gegen die Gerade prüfen
            foreach (var p in pts)
            {
                double dxP = p.X - x0, dyP = p.Y - y0;
                // 2D cross product magnitude equals the parallelogram area; dividing by |AB| gives
                // the perpendicular distance.
                double cross = Math.Abs(dxP * dyAB - dyP * dxAB); // |d × (P−P0)|
                double dist = cross / Math.Max(1e-12, lenAB);     // Lotdistanz
                if (dist > dTol) return false;
            }
            return true;
        }

        /// <summary>
        /// Prüft Geradenlage und gibt je Helieon die relative Abweichung zurück (|z_fit − z_real| / |z_real|)
        /// über die 2D-Geradengleichung (z = m*(x−x0) + b).
        /// </summary>
        private static (bool ok, List<(int Id, double X, double Y, double Z, double Deviation)>) 
            CheckCollinearityWithDeviations(IList<(int Id, double X, double Y, double Z)> pts, double tolerance, double zeroEps = 1e-9)
        {
            var result = new List<(int, double, double, double, double)>();
            bool allOk = true;
            string log = "";
            // A null list returns a null deviation list, while fewer than three points return
            // deviations of 0.
            if (pts == null || pts.Count < 3)
            {
                // Mit <3 Pkten: Geradheit trivial erfüllt, Abweichung 0
                return (true, pts?.Select(p => (p.Id, p.X, p.Y, p.Z, 0.0)).ToList());
            }

            // For each point P, every line through two other points is tried, and the worst
            // relative z-deviation is kept.
            for (int k = pts.Count, i = 0; i < k; i++)
            {
                
                var P = pts[i];
                double bestRelDev = 0.0;

                for (int a = 0; a < k-1; a++)
                {
                    if (a == i) continue;
                    for (int b = a + 1; b < k; b++)
                    {
                        if (b == i) continue;

                        // Bezugsgerade A–B im 2D
                        var A = pts[a]; var B = pts[b];
                        double dx = B.X - A.X;
                        double dy = B.Y - A.Y;
                        double denom = dx * dx + dy * dy;
                        // Skips coincident XY pairs, which would give no direction and divide by
                        // zero.
                        if (denom < 1e-24) continue; // A,B identisch

                        double len = Math.Sqrt(denom);
                        double ux = dx / len, uy = dy / len;     // Linienrichtung
                        // Z is treated as linear along the XY line, so P's expected z follows from
                        // its projection t.
                        double slopeZ = (B.Z - A.Z) / len;       // z-Änderung pro Längeneinheit
                        
                        double vx = P.X - A.X, vy = P.Y - A.Y;
                        double t = vx * ux + vy * uy;            // Projektion von P auf AB
                        double lineZ = A.Z + slopeZ * t;
                        double zot = P.Z;
                        // Points with z close to zero are skipped because a relative deviation is
                        // undefined there, so such a point keeps deviation 0 and passes.
                        if ( Math.Abs(zot) < zeroEps)
                        {
                            continue;
                        }
                        // relative Abweichung (0..1) — kann auch >1 sein
                        double relDev = Math.Abs(lineZ - zot) / Math.Abs(zot);
                        if (relDev > bestRelDev) bestRelDev = relDev;
                        log += $"Linie durch {pts[a].Id}, {pts[b].Id}; Punkt {P.Id}: z={zot:0.###}; erwartet={lineZ:0.###}; relAbw={relDev:0.###}\n";

                    }
                }

                if (bestRelDev > tolerance) allOk = false;
                result.Add((P.Id, P.X, P.Y, P.Z, bestRelDev));
            }
            // The detail log file name carries the selected load combination, so each combination
            // gets its own file.
            string dateiname = "_LF" + sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.KombiName + "_Linien.txt";
            CalcZuglasten.saveDetails(log, dateiname);
            return (allOk, result);
        }

        /// <summary>
        /// Prüft Planarität (für jede „Leave-One-Out“-Ebene) und gibt je Helieon die relative Abweichung zurück:
        /// für eine Ebene: Ax + By + Cz + D = 0 ⇒ z = -(A/C) x − (B/C) y − D/C (falls C≠0). Abweichung:
        /// |z_fit − z_real| / |z_real|.
        /// </summary>
        public static (bool ok, List<(int Id, double X, double Y, double Z, double Deviation)>)
    CheckPlanarityWithDeviations(IList<(int Id, double X, double Y, double Z)> pts, double tolerance, double zeroEps = 1e-9)
        {
            var result = new List<(int Id, double X, double Y, double Z, double Dev)>();
            string log = "";
            // < 4 Punkte → trivial planar; Abweichung 0
            if (pts == null || pts.Count < 4)
                return (true, pts?.Select(p => (p.Id, p.X, p.Y, p.Z, Dev: 0.0)).ToList()
                               ?? new List<(int, double, double, double, double)>());

            int n = pts.Count;
            bool allOk = true;

            // Leave-one-out: P is compared against every plane through three other points, which
            // costs O(n^4) for n points.
            for (int i = 0; i < n; i++)
            {
                var P = pts[i];
                double bestRelDev = 0.0;

                // Ebenen durch je drei andere Punkte A,B,C (ohne P)
                for (int a = 0; a < n - 2; a++)
                {
                    if (a == i) continue;

                    for (int b = a + 1; b < n - 1; b++)
                    {
                        if (b == i) continue;

                        for (int c = b + 1; c < n; c++)
                        {
                            if (c == i) continue;


                            var A = pts[a]; var B = pts[b]; var C = pts[c];

                            // Ebene durch A, B, C → ax + by + cz + d = 0
                            double v1x = B.X - A.X, v1y = B.Y - A.Y, v1z = B.Z - A.Z;
                            double v2x = C.X - A.X, v2y = C.Y - A.Y, v2z = C.Z - A.Z;

                            double a0 = v1y * v2z - v1z * v2y;
                            double b0 = v1z * v2x - v1x * v2z;
                            double c0 = v1x * v2y - v1y * v2x;
                            // Skips triples that are collinear or whose plane is vertical (c0 ≈
                            // 0), since z cannot be solved from them.
                            if ( Math.Abs(c0) < 1e-20) continue;

                            double d0 = -(a0 * A.X + b0 * A.Y + c0 * A.Z);

                            // Setze den aktuellen Punkt P ein und löse nach z auf: 
                            // a0*P.X + b0*P.Y + c0*P.Z + d0 = 0
                            // → erwartetes z für P:
                            double zFit = -(a0 * P.X + b0 * P.Y + d0) / c0;

                            double zOt = P.Z; // wahres z
                            // Same zero-z rule as for lines: the point is skipped rather than
                            // counted as deviating.
                            if (Math.Abs(zOt) < zeroEps)
                            {
                                continue; 
                            }
                            else
                            {
                                // Relative Abweichung in [0..]
                                double relDev = Math.Abs(zFit - zOt) / Math.Abs(zOt);
                                if (relDev > bestRelDev) bestRelDev = relDev;

                                log += $"Ebene durch {pts[a].Id}, {pts[b].Id}, {pts[c].Id}; Punkt {P.Id}: z={zOt:0.###}; erwartet={zFit:0.###}; relAbw={relDev:0.###}\n";
                            }

                        }
                    }
                }

                if (bestRelDev > tolerance) allOk = false;
                result.Add((P.Id, P.X, P.Y, P.Z, bestRelDev));
            }
            string dateiname = "_LF" + sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.KombiName + "_Ebenen.txt";
            CalcZuglasten.saveDetails(log, dateiname);
            return (allOk, result);
        }

        /// <summary>
        /// True, falls die Ankergruppe auf Linie ODER Ebene liegt (mit Abweichung bis zu relativer Toleranz).
        /// </summary>
        public static bool CheckAnchorsForPlaneOrLine(List<(int Id, double X, double Y, double Z)> anchors, double relativeDeviation = 0.15)
        {
            // Liegen die Anker (X/Y) auf einer Linie, wird die Abweichung entlang der Linie geprüft.
            if (ArePointsCollinear(anchors))
            {
                // Exactly three collinear anchors also mark the group as a standard anchor group
                // on the main view model.
                if (anchors.Count() == 3)
                {
                    sharedMainWindow.mainViewModel.StdAnkergruppe = true;
                }
                // A collinear group is decided by the line test only and never falls back to the
                // plane test.
                var (planeValid, _) = CheckCollinearityWithDeviations(anchors, relativeDeviation);
                if (planeValid)
                {
                    return true; // Gültige Linie innerhalb der Toleranz.
                }
                else
                {
                    return false;
                }
            }

            // Falls nicht alle Punkte auf einer einzigen Gerade liegen → prüfe Ebene
            var (ok, _) = CheckPlanarityWithDeviations(anchors, relativeDeviation);
            if (ok) { return true; }
            return false;
        }
    }
}
