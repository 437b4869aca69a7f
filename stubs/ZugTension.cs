// Stand-in for Zug.Tension (the maker's calculation of the anchor tension forces under N, Mx, My).
// Own small replacement: rigid plate, strains linear over the plate (plane e0 + kx*x + ky*y), anchors
// E_s*A_s taking tension only, the concrete under the plate outline E_c taking compression only; the
// plane of strain is iterated until N, Mx and My are in equilibrium. With a stand-off mounting
// without grout (abstandsmontage 1 or 2) the plate does not bear on the concrete and the anchors
// take compression too. Units: mm, kN, kNm, N/mm². N is tension-positive and acts at lastPunkt,
// Mx and My are taken about that point (Mx = sum y*F, My = -sum x*F). Password and text output unused.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Stubs;

namespace Zug
{
    public class Tension
    {
        /// <summary>a1 success, a2 error text, a3/a4 neutral line a3*x + a4*y + 1 = 0, a5/a6 tension/compression
        /// present, a7 anchor forces, a8 their maximum, a9 sum of tensions, a10 centre of tensions,
        /// a11 largest concrete strain [‰], a12 its stress, a13 its point, a14 compression force, a15 its centre.</summary>
        public bool a1, a5, a6;
        public string a2;
        public double a3, a4, a8, a9, a11, a12, a14;
        public double[] a7, a10, a13, a15;

        private Point[] umriss, anker;
        private double[] flaeche;
        private double nzd, mxd, myd, eBeton, eStahl;
        private Point last;
        private bool ankerDruck;

        // Coarse pitch of metric threads M6..M48 for the stress area A_s = pi/4 (d - 0.9382 P)².
        private static readonly int[] gewindeD = { 6, 8, 10, 12, 14, 16, 18, 20, 22, 24, 27, 30, 33, 36, 39, 42, 45, 48 };
        private static readonly double[] steigung = { 1, 1.25, 1.5, 1.75, 2, 2, 2.5, 2.5, 2.5, 3, 3, 3.5, 3.5, 4, 4, 4.5, 4.5, 5 };

        /// <summary>Plate given by a shape code and sizes: no outline corners are known here, so no concrete
        /// contact area is taken (the callers use this only when the plate has no corners).</summary>
        public void GetParameter_1(int plattenForm, double x, double y, int seiten, Point[] duebel, int gewinde,
            double nzd, double mxd, double myd, Point lastPunkt, double eModulBeton, double eModulStahl, int abstandsmontage,
            int passwort, bool textAusgabe, int duebelTyp, double bohrDurchmesser, int xDis, int yDis)
            => GetParameter_2(new Point[0], duebel, gewinde, nzd, mxd, myd, lastPunkt, eModulBeton, eModulStahl,
                abstandsmontage, passwort, textAusgabe, duebelTyp, bohrDurchmesser, xDis, yDis);

        /// <summary>Plate contact outline given by its corners. duebelTyp 2 rebar (d = gewinde), 3 screw (core d = bohrDurchmesser), else threaded rod.</summary>
        public void GetParameter_2(Point[] eckpunkte, Point[] duebel, int gewinde, double nzd, double mxd, double myd,
            Point lastPunkt, double eModulBeton, double eModulStahl, int abstandsmontage, int passwort, bool textAusgabe,
            int duebelTyp, double bohrDurchmesser, int xDis, int yDis)
        {
            umriss = eckpunkte;
            anker = duebel;
            int i = Array.IndexOf(gewindeD, gewinde);
            double d = duebelTyp == 3 ? bohrDurchmesser : duebelTyp == 2 || i < 0 ? gewinde : gewinde - 0.9382 * steigung[i];
            flaeche = Enumerable.Repeat(Math.PI / 4 * d * d, anker.Length).ToArray();
            this.nzd = nzd; this.mxd = mxd; this.myd = myd;
            last = lastPunkt; eBeton = eModulBeton; eStahl = eModulStahl;
            ankerDruck = abstandsmontage == 1 || abstandsmontage == 2;
        }

        public void GetTension()
        {
            double n = nzd * 1e3;
            var last3 = new[] { n, -myd * 1e6 + last.X * n, mxd * 1e6 + last.Y * n };
            double[] u = null;
            for (int it = 0; it < 500; it++)
            {
                var uNeu = Gleichungen.Loese(Steifigkeit(u), last3);
                if (it > 100) for (int k = 0; k < 3; k++) uNeu[k] = (u[k] + uNeu[k]) / 2;
                bool fertig = u != null && Enumerable.Range(0, 3).All(k => Math.Abs(uNeu[k] - u[k]) <= 1e-15 + 1e-9 * Math.Abs(uNeu[k]));
                u = uNeu;
                if (fertig) break;
            }
            Ergebnisse(u, last3);
        }

        private double Dehnung(double[] u, Point p) => u[0] + u[1] * p.X + u[2] * p.Y;
        private bool Aktiv(double[] u, Point p) => u == null || ankerDruck || Dehnung(u, p) > 0;

        /// <summary>Stiffness of the parts active under the plane u (u == null: all anchors and the whole outline).</summary>
        private double[,] Steifigkeit(double[] u)
        {
            var k = new double[3, 3];
            for (int i = 0; i < anker.Length; i++)
            {
                if (!Aktiv(u, anker[i])) continue;
                var v = new[] { 1, anker[i].X, anker[i].Y };
                for (int r = 0; r < 3; r++) for (int s = 0; s < 3; s++) k[r, s] += eStahl * flaeche[i] * v[r] * v[s];
            }
            var m = Momente(Druckzone(u));
            var km = new[,] { { m[0], m[1], m[2] }, { m[1], m[3], m[4] }, { m[2], m[4], m[5] } };
            for (int r = 0; r < 3; r++) for (int s = 0; s < 3; s++) k[r, s] += eBeton * km[r, s];
            return k;
        }

        /// <summary>Part of the outline where the strain is negative (u == null: the whole outline).</summary>
        private List<Point> Druckzone(double[] u)
        {
            var zone = new List<Point>();
            if (ankerDruck || umriss.Length < 3) return zone;
            if (u == null) return umriss.ToList();
            for (int i = 0; i < umriss.Length; i++)
            {
                Point a = umriss[i], b = umriss[(i + 1) % umriss.Length];
                double fa = Dehnung(u, a), fb = Dehnung(u, b);
                if (fa < 0) zone.Add(a);
                if ((fa < 0) != (fb < 0)) zone.Add(a + (b - a) * (fa / (fa - fb)));
            }
            return zone;
        }

        /// <summary>Area integrals of a polygon: A, ∫x, ∫y, ∫x², ∫xy, ∫y².</summary>
        private static double[] Momente(List<Point> p)
        {
            var m = new double[6];
            for (int i = 0; i < p.Count; i++)
            {
                double x0 = p[i].X, y0 = p[i].Y, x1 = p[(i + 1) % p.Count].X, y1 = p[(i + 1) % p.Count].Y, c = x0 * y1 - x1 * y0;
                m[0] += c / 2;
                m[1] += (x0 + x1) * c / 6;
                m[2] += (y0 + y1) * c / 6;
                m[3] += (x0 * x0 + x0 * x1 + x1 * x1) * c / 12;
                m[4] += (x0 * y1 + 2 * x0 * y0 + 2 * x1 * y1 + x1 * y0) * c / 24;
                m[5] += (y0 * y0 + y0 * y1 + y1 * y1) * c / 12;
            }
            return m[0] < 0 ? m.Select(w => -w).ToArray() : m;
        }

        private void Ergebnisse(double[] u, double[] last3)
        {
            a7 = anker.Select((p, i) => Aktiv(u, p) ? eStahl * flaeche[i] * Dehnung(u, p) / 1e3 : 0).ToArray();
            a8 = a7.Length > 0 ? a7.Max() : 0;
            a9 = a7.Where(f => f > 0).Sum();
            a5 = a9 > 0;
            a10 = a5 ? new[] { anker.Select((p, i) => Math.Max(0, a7[i]) * p.X).Sum() / a9, anker.Select((p, i) => Math.Max(0, a7[i]) * p.Y).Sum() / a9 } : new double[2];

            var zone = Druckzone(u);
            var m = Momente(zone);
            double druck = -eBeton * (u[0] * m[0] + u[1] * m[1] + u[2] * m[2]);
            a14 = druck / 1e3;
            a6 = druck > 0;
            a15 = a6 ? new[] { -eBeton * (u[0] * m[1] + u[1] * m[3] + u[2] * m[4]) / druck, -eBeton * (u[0] * m[2] + u[1] * m[4] + u[2] * m[5]) / druck } : new double[2];
            a13 = new double[2];
            a11 = 0;
            foreach (var p in zone.Where(p => -Dehnung(u, p) * 1e3 > a11)) { a11 = -Dehnung(u, p) * 1e3; a13 = new[] { p.X, p.Y }; }
            a12 = eBeton * a11 / 1e3;
            a3 = u[0] != 0 ? u[1] / u[0] : 0;
            a4 = u[0] != 0 ? u[2] / u[0] : 0;

            // Equilibrium of the result: the load must be carried by the anchors and the compression zone.
            double kraft = anker.Select((p, i) => a7[i]).Sum() - a14;
            double mx = anker.Select((p, i) => a7[i] * p.Y).Sum() - a14 * a15[1], my = anker.Select((p, i) => a7[i] * p.X).Sum() - a14 * a15[0];
            double laenge = Math.Max(1, anker.Concat(umriss).Select(p => Math.Max(Math.Abs(p.X), Math.Abs(p.Y))).DefaultIfEmpty(0).Max());
            double toleranz = 1e-6 * (Math.Abs(last3[0]) + (Math.Abs(last3[1]) + Math.Abs(last3[2])) / laenge) / 1e3 + 1e-9;
            a1 = Math.Abs(kraft - last3[0] / 1e3) <= toleranz && Math.Abs(my - last3[1] / 1e3) <= toleranz * laenge
                && Math.Abs(mx - last3[2] / 1e3) <= toleranz * laenge;
            a2 = a1 ? null : "Die Lasten können von den Ankern und der Druckzone unter der Platte nicht aufgenommen werden.";
        }
    }
}
