using System;
using System.Collections.Generic;

namespace SharedLib.Backend
{
    /// <summary>
    /// Voronoi-Diagramm einer Punktmenge innerhalb eines Rechtecks. Jede Kante liegt auf der Mittelsenkrechten
    /// zweier Punkte (site1, site2) und umfasst den Teil, auf dem kein anderer Punkt näher liegt.
    /// </summary>
    public class Voronoi
    {
        private readonly double minDistanceBetweenSites;

        /// <summary>
        /// Zwischen Punkten, die näher als minDistanceBetweenSites beieinander liegen, wird keine Kante erzeugt.
        /// </summary>
        public Voronoi(double minDistanceBetweenSites)
        {
            this.minDistanceBetweenSites = minDistanceBetweenSites;
        }

        public List<GraphEdge> generateVoronoi(double[] xValuesIn, double[] yValuesIn, double minX, double maxX, double minY, double maxY)
        {
            List<Site> sites = new List<Site>();
            for (int i = 0; i < xValuesIn.Length; i++)
            {
                Site s = new Site();
                s.coord.setPoint(xValuesIn[i], yValuesIn[i]);
                s.sitenbr = i;
                sites.Add(s);
            }

            List<GraphEdge> edges = new List<GraphEdge>();
            foreach (Site a in sites)
            {
                foreach (Site b in sites)
                {
                    if (b.sitenbr <= a.sitenbr)
                    {
                        continue;
                    }
                    double dx = b.coord.x - a.coord.x, dy = b.coord.y - a.coord.y;
                    if (Math.Sqrt(dx * dx + dy * dy) < minDistanceBetweenSites)
                    {
                        continue;
                    }
                    // Mittelsenkrechte: P(t) = M + t * (-dy, dx)
                    double mx = (a.coord.x + b.coord.x) / 2, my = (a.coord.y + b.coord.y) / 2;
                    double t0 = double.NegativeInfinity, t1 = double.PositiveInfinity;
                    bool leer = !clip(dy, mx - minX, ref t0, ref t1) || !clip(-dy, maxX - mx, ref t0, ref t1)
                             || !clip(-dx, my - minY, ref t0, ref t1) || !clip(dx, maxY - my, ref t0, ref t1);
                    // Halbebene "a näher als c": 2 * P·(c - a) <= |c|² - |a|²
                    foreach (Site c in sites)
                    {
                        if (leer || c == a || c == b)
                        {
                            continue;
                        }
                        double cx = c.coord.x - a.coord.x, cy = c.coord.y - a.coord.y;
                        double rhs = (c.coord.x * c.coord.x + c.coord.y * c.coord.y - a.coord.x * a.coord.x - a.coord.y * a.coord.y) / 2;
                        leer = !clip(-dy * cx + dx * cy, rhs - (mx * cx + my * cy), ref t0, ref t1);
                    }
                    if (leer || t1 - t0 <= 1e-12)
                    {
                        continue;
                    }
                    edges.Add(new GraphEdge
                    {
                        x1 = mx - t0 * dy, y1 = my + t0 * dx,
                        x2 = mx - t1 * dy, y2 = my + t1 * dx,
                        site1 = a.sitenbr, site2 = b.sitenbr
                    });
                }
            }
            return edges;
        }

        /// <summary>
        /// Schränkt [t0, t1] auf die Werte mit p * t &lt;= q ein; false, wenn nichts übrig bleibt.
        /// </summary>
        private static bool clip(double p, double q, ref double t0, ref double t1)
        {
            if (p == 0)
            {
                return q >= 0;
            }
            double t = q / p;
            if (p > 0)
            {
                t1 = Math.Min(t1, t);
            }
            else
            {
                t0 = Math.Max(t0, t);
            }
            return t0 <= t1;
        }
    }
}
