// Helper of the stand-ins Zug.Tension and Quer.Shear (own code): solves their 3x3 equilibrium systems.
namespace Stubs
{
    internal static class Gleichungen
    {
        /// <summary>Gauss-Jordan with pivot search; an unknown without a usable pivot (singular system) is set to 0.
        /// The callers check the equilibrium of the result themselves.</summary>
        internal static double[] Loese(double[,] k, double[] r)
        {
            int n = r.Length, zeile = 0;
            var a = (double[,])k.Clone();
            var b = (double[])r.Clone();
            var x = new double[n];
            var pivotZeile = new int[n];
            for (int s = 0; s < n; s++) pivotZeile[s] = -1;
            double groesste = 0;
            foreach (double w in a) groesste = System.Math.Max(groesste, System.Math.Abs(w));
            for (int s = 0; s < n && zeile < n; s++)
            {
                int p = zeile;
                for (int i = zeile + 1; i < n; i++)
                    if (System.Math.Abs(a[i, s]) > System.Math.Abs(a[p, s])) p = i;
                if (System.Math.Abs(a[p, s]) <= 1e-12 * groesste) continue;
                for (int j = 0; j < n; j++) { double t = a[p, j]; a[p, j] = a[zeile, j]; a[zeile, j] = t; }
                double tb = b[p]; b[p] = b[zeile]; b[zeile] = tb;
                for (int i = 0; i < n; i++)
                {
                    if (i == zeile || a[i, s] == 0) continue;
                    double f = a[i, s] / a[zeile, s];
                    for (int j = 0; j < n; j++) a[i, j] -= f * a[zeile, j];
                    b[i] -= f * b[zeile];
                }
                pivotZeile[s] = zeile++;
            }
            for (int s = 0; s < n; s++)
                if (pivotZeile[s] >= 0) x[s] = b[pivotZeile[s]] / a[pivotZeile[s], s];
            return x;
        }
    }
}
