// Stand-in for Quer.Shear (the maker's calculation of the anchor shear forces under Vx, Vy, Mz).
// Own small replacement: a rigid plate moves (ux, uy) and turns about the anchors' centre; each anchor
// takes shear in proportion to its displacement, a slotted hole (langloch[i, 0] along x, [i, 1] along y)
// carries nothing along the slot unless the gap is filled. Vx, Vy act at lastPunkt and Mz is taken about
// it. Units: mm, kN, kNm. Password and text output unused.
using System;
using System.Linq;
using System.Windows;
using Stubs;

namespace Quer
{
    public class Shear
    {
        /// <summary>a2 error text; per anchor a3 resultant, a4 x and a5 y shear force.</summary>
        public string a2;
        public double[] a3, a4, a5;

        private Point[] anker;
        private bool[,] langloch;
        private double vx, vy, mz;
        private Point last;
        private bool spaltVerfuellt;

        public void GetParameter(Point[] duebel, bool[,] langloch, double vx, double vy, double mz, Point lastPunkt,
            bool spaltVerfuellt, int passwort, bool textAusgabe)
        {
            anker = duebel; this.langloch = langloch; this.vx = vx; this.vy = vy; this.mz = mz;
            last = lastPunkt; this.spaltVerfuellt = spaltVerfuellt;
        }

        public bool GetShear()
        {
            int n = anker.Length;
            double xm = n > 0 ? anker.Average(p => p.X) : 0, ym = n > 0 ? anker.Average(p => p.Y) : 0;
            var last3 = new[] { vx, vy, mz * 1e3 + (last.X - xm) * vy - (last.Y - ym) * vx };
            var kx = Enumerable.Range(0, n).Select(i => langloch[i, 0] && !spaltVerfuellt ? 0.0 : 1.0).ToArray();
            var ky = Enumerable.Range(0, n).Select(i => langloch[i, 1] && !spaltVerfuellt ? 0.0 : 1.0).ToArray();
            var k = new double[3, 3];
            for (int i = 0; i < n; i++)
            {
                double dx = anker[i].X - xm, dy = anker[i].Y - ym;
                k[0, 0] += kx[i]; k[0, 2] -= kx[i] * dy;
                k[1, 1] += ky[i]; k[1, 2] += ky[i] * dx;
                k[2, 2] += kx[i] * dy * dy + ky[i] * dx * dx;
            }
            k[2, 0] = k[0, 2]; k[2, 1] = k[1, 2];
            var u = Gleichungen.Loese(k, last3);
            a4 = Enumerable.Range(0, n).Select(i => kx[i] * (u[0] - u[2] * (anker[i].Y - ym))).ToArray();
            a5 = Enumerable.Range(0, n).Select(i => ky[i] * (u[1] + u[2] * (anker[i].X - xm))).ToArray();
            a3 = Enumerable.Range(0, n).Select(i => Math.Sqrt(a4[i] * a4[i] + a5[i] * a5[i])).ToArray();

            // Equilibrium of the result: the anchors must be able to carry Vx, Vy and the torsion.
            double laenge = Math.Max(1, anker.Select(p => Math.Max(Math.Abs(p.X - xm), Math.Abs(p.Y - ym))).DefaultIfEmpty(0).Max());
            double toleranz = 1e-6 * (Math.Abs(vx) + Math.Abs(vy) + Math.Abs(last3[2]) / laenge) + 1e-9;
            double t = Enumerable.Range(0, n).Sum(i => (anker[i].X - xm) * a5[i] - (anker[i].Y - ym) * a4[i]);
            bool erfolg = Math.Abs(a4.Sum() - vx) <= toleranz && Math.Abs(a5.Sum() - vy) <= toleranz && Math.Abs(t - last3[2]) <= toleranz * laenge;
            a2 = erfolg ? null : "Die Querlasten können von den Ankern nicht aufgenommen werden.";
            return erfolg;
        }
    }
}
