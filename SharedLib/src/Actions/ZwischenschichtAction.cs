/*
 * Updates the intermediate-layer data when the spacer-mounting input changes. Execute sets a
 * default distance, recomputes the corner points of the layer under the anchor plate and derives
 * A3_wert from the mounting choice. The layer corners come from the plate outline and the
 * concrete-edge rectangle. For some plate ids each corner is clamped; for all others the plate
 * edges are walked, edge/rectangle crossings and the rectangle corners inside the plate are
 * collected, and the points are sorted by angle. ContainsPoint2D is the point-in-polygon test used
 * by that clipping, while findeX and findeY intersect a segment's line with a horizontal or
 * vertical line.
 */
using SharedLib.Backend;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;


namespace SharedLib.Actions
{
    public class ZwischenschichtAction : ICommand
    {
        /// <summary>
        /// Shared by all instances; the constructor and Execute refresh them from sharedMainWindow,
        /// and berechneLayerEckpunkte relies on ivm having been set before it runs.
        /// </summary>
        private static MainViewModel mvm;
        private static InputViewModel ivm;

#pragma warning disable CS0067 // Das Ereignis wird niemals verwendet.
        public event EventHandler CanExecuteChanged;
#pragma warning restore CS0067 // Das Ereignis wird niemals verwendet.
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public ZwischenschichtAction()
        {
            // Without a main view model, the cached fields keep whatever they held.
            if (sharedMainWindow.mainViewModel == null) { return;  };
            mvm = sharedMainWindow.mainViewModel;
            ivm = sharedMainWindow.mainViewModel.InputViewModel;

        }
        public void Execute(object parameter)
        {
            mvm = sharedMainWindow.mainViewModel;
            ivm = mvm.InputViewModel;
            // With any mounting other than id 0, a distance of 0 is replaced by 3.
            if (sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID != 0)
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.AbstandEText.Equals(0d))
                {
                    sharedMainWindow.mainViewModel.InputViewModel.AbstandEText = 3;
                }
            }
            ivm.SelectedAnkerPlatte.LayerEckpunkte = berechneLayerEckpunkte();

            // A3_wert is 0 only for mounting id 3, or for id 1 when the distance is at most half
            // of Av_MGewinde and MoertelFestigkeit is at least 30. For example, Av_MGewinde 12
            // gives a limit of 6, so distance 3 with strength 40 yields 0, while distance 8 yields
            // 1.
            switch (ivm.AbstandsmontageSelectedItem.ID)
            {
                case 1:
                    if (ivm.AbstandEText > mvm.SelectedAnchor.Av_MGewinde/2 || mvm.MoertelFestigkeit < 30)
                    {
                        mvm.A3_wert = 1;
                    }
                    else
                    {
                        mvm.A3_wert = 0;
                    }
                    break;
                case 3:
                    mvm.A3_wert = 0;
                    break;
                default:
                    mvm.A3_wert = 1;
                    break;
            }
        }

        /// <summary>
        /// Returns the layer outline as a list of points; an empty plate outline yields an empty
        /// list.
        /// </summary>
        private List<Point2D> berechneLayerEckpunkte()
        {
            mvm = sharedMainWindow.mainViewModel;
            double x = 0;
            double y = 0;
            List<Point2D> points = new List<Point2D>();

            if (ivm.SelectedAnkerPlatte.PlattenEckpunkte.Count < 1) { 
                return points;
            }

            // For these plate ids each corner is clamped into the concrete-edge rectangle:
            // negative x to -BetonrandXneg, positive x to BetonrandXpos, negative y to
            // -BetonrandYpos and positive y to BetonrandYneg. For example, corner (-200, 50) with
            // BetonrandXneg 150 becomes (-150, 50) when BetonrandYneg is at least 50.
            if (ivm.SelectedAnkerPlatte.Id == 10000 
                || ivm.SelectedAnkerPlatte.Id == 20000 
                || ivm.SelectedAnkerPlatte.Id == 60000)
            {
                foreach (var point in ivm.SelectedAnkerPlatte.PlattenEckpunkte)
                {

                    if (point.X < 0)
                    {
                        x = Math.Max(point.X, -1 * mvm.BetonrandXneg);
                    }
                    else
                    {
                        x = Math.Min(point.X, mvm.BetonrandXpos);
                    }
                    if (point.Y < 0)
                    {
                        y = Math.Max(point.Y, -1 * mvm.BetonrandYpos);
                    }
                    else
                    {
                        y = Math.Min(point.Y, mvm.BetonrandYneg);
                    }
                    points.Add(new Point2D(x,y));
                }
                return points;
            }
            else
            {
                // The rectangle repeats its first corner at the end, because ContainsPoint2D only
                // tests the edges between consecutive list entries.
                List<Point2D> rect = new List<Point2D>
                {
                    new Point2D(-1 * mvm.BetonrandXneg, -1 * mvm.BetonrandYpos),
                    new Point2D(mvm.BetonrandXpos, -1 * mvm.BetonrandYpos),
                    new Point2D(mvm.BetonrandXpos, mvm.BetonrandYneg),
                    new Point2D(-1 * mvm.BetonrandXneg, mvm.BetonrandYneg),
                    new Point2D(-1 * mvm.BetonrandXneg, -1 * mvm.BetonrandYpos)
                };

                // Each edge runs from corner i to i+1, so the last edge of the plate outline is
                // seen only if the outline repeats its first point at the end.
                for (int i = 0; i < ivm.SelectedAnkerPlatte.PlattenEckpunkte.Count - 1; i++)
                {
                    int ib = i + 1;
                    // The end corner is kept when it lies inside the rectangle. If either end lies
                    // outside, the edge's crossings with the four rectangle lines are added, each
                    // only if it lies in both the rectangle and the plate.
                    bool add = true;
                    //Ist der erste Punkt innerhalb des Quadrats?
                    if (!ContainsPoint2D(new Point2D(
                                ivm.SelectedAnkerPlatte.PlattenEckpunkte[i].X, 
                                ivm.SelectedAnkerPlatte.PlattenEckpunkte[i].Y), rect))
                    {
                        add = false;
                    }
                    //Ist der zweite Punkt innerhalb des Quadrats?
                    if (ContainsPoint2D(
                            new Point2D(
                                ivm.SelectedAnkerPlatte.PlattenEckpunkte[i+1].X,
                                ivm.SelectedAnkerPlatte.PlattenEckpunkte[i+1].Y),
                            rect))
                    {
                        points.Add(
                            new Point2D(
                                ivm.SelectedAnkerPlatte.PlattenEckpunkte[i + 1].X, 
                                ivm.SelectedAnkerPlatte.PlattenEckpunkte[i + 1].Y));
                    }
                    else
                    {
                        add = false;
                    }
                    if (!add)
                    {
                        //Schnitt mit y unten
                        double schnitt = findeX(
                            ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], 
                            ivm.SelectedAnkerPlatte.PlattenEckpunkte[ib],
                            -1 * mvm.BetonrandYpos);

                        // NaN marks a segment parallel to that line, and such a crossing is
                        // skipped.
                        if (!double.IsNaN(schnitt) && ContainsPoint2D(new Point2D(schnitt, -1 * mvm.BetonrandYpos), rect) && ContainsPoint2D(new Point2D(schnitt, -1 * mvm.BetonrandYpos), ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                        {
                            points.Add(new Point2D(schnitt, -1 * mvm.BetonrandYpos));
                        }
                        //Schnitt mit y oben
                        schnitt = findeX(
                            ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], 
                            ivm.SelectedAnkerPlatte.PlattenEckpunkte[ib], 
                            mvm.BetonrandYneg);

                        if (!double.IsNaN(schnitt) && ContainsPoint2D(new Point2D(schnitt, mvm.BetonrandYneg), rect) && ContainsPoint2D(new Point2D(schnitt, mvm.BetonrandYneg), ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                        {
                            points.Add(new Point2D(schnitt, mvm.BetonrandYneg));
                        }
                        //Schnitt mit x links
                        schnitt = findeY(
                            ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], 
                            ivm.SelectedAnkerPlatte.PlattenEckpunkte[ib], 
                            -1 * mvm.BetonrandXneg);

                        if (!double.IsNaN(schnitt) && ContainsPoint2D(new Point2D(-1 * mvm.BetonrandXneg, schnitt), rect) && ContainsPoint2D(new Point2D(-1 * mvm.BetonrandXneg, schnitt), ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                        {
                            points.Add(new Point2D(-1 * mvm.BetonrandXneg, schnitt));
                        }
                        //Schnitt mit x rechts
                        schnitt = findeY(
                            ivm.SelectedAnkerPlatte.PlattenEckpunkte[i], 
                            ivm.SelectedAnkerPlatte.PlattenEckpunkte[ib], 
                            mvm.BetonrandXpos);

                        if (!double.IsNaN(schnitt) && ContainsPoint2D(new Point2D(mvm.BetonrandXpos, schnitt), rect) && ContainsPoint2D(new Point2D(mvm.BetonrandXpos, schnitt), ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                        {
                            points.Add(new Point2D(mvm.BetonrandXpos, schnitt));
                        }
                    }
                }
                // Rectangle corners that lie inside the plate become layer corners too.
                foreach (var quad in rect)
                {
                    if (ContainsPoint2D(quad, ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                    {
                        points.Add(quad);
                    }
                }

                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id != 60000)
                {
                    //Geometrischer Schwerpunkt ( Durchschnittswert aller x- bzw. y-Werte) des zu sortierenden Punktfeldes bestimmen
                    Point2D avgPoint = new Point2D(points.Average(t => t.X), points.Average(t => t.Y));

                    //Das Punktfeld nun nach Winkeln bezüglich des Schwerpunkts sortieren
                    points = points.OrderByDescending(p => Math.Atan2(p.X - avgPoint.X, p.Y - avgPoint.Y)).ToList();

                }
                return points;
            }
                    
        }


        /// <summary>
        /// Returns true when the point lies inside the polygon or on its boundary. The counter
        /// starts at -1 and is multiplied by each edge's result: a crossing (-1) flips it, and a
        /// point on an edge (0) fixes it at 0. For example, (0,0) in the closed square from (-1,-1)
        /// to (1,1) meets one crossing, at the right edge, so -1 becomes 1 and the result is true.
        /// A list with fewer than two points returns false.
        /// </summary>
        public bool ContainsPoint2D(Point2D Point2D, List<Point2D> points)
        {
            int Point2DCounter = -1;
            List<Point2D> lpt = new List<Point2D>();
            lpt.AddRange(points);
            
            for (int i = 0; i < lpt.Count - 1; i++)
            {
                Point2DCounter *= ContainsPoint2DInternal(Point2D, lpt[i], lpt[i + 1]);
            }
            return Point2DCounter >= 0;
        }


        
        /// <summary>
        /// Tests edge B-C against a ray from A toward +x: it returns 0 if A lies on the edge, -1 if
        /// the ray crosses it, and 1 otherwise. A horizontal edge only decides whether A is on it.
        /// The endpoints are ordered by y, and an edge counts only for A.Y above its lower end and
        /// at most its upper end, so a shared vertex is counted once. The sign of the determinant
        /// tells which side of the edge A lies on.
        /// </summary>
        int ContainsPoint2DInternal(Point2D A, Point2D B, Point2D C)
        {
            if (dEquals(A.Y, B.Y) && dEquals(A.Y, C.Y))
            {
                if ((((B.X <= A.X) && (A.X <= C.X)) ||
                ((C.X <= A.X) && (A.X <= B.X))))
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            if (B.Y > C.Y)
            {
                Point2D temp = B;
                B = C;
                C = temp;
            }
            if (dEquals(A.Y, B.Y) && dEquals(A.X, B.X))
            {
                return 0;
            }
            if (A.Y <= B.Y || A.Y > C.Y)
            {
                return 1;
            }
            double det = ((B.X - A.X) * (C.Y - A.Y)) - ((B.Y - A.Y) * (C.X - A.X));
            if (dEquals(det, 0))
            {
                return 0;
            }
            else if (det > 0)
            {
                return -1;
            }
            else if (det < 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Returns the y of the line through P1 and P2 at x = AbstX, or NaN for a vertical segment;
        /// the result is not limited to the segment. For example, P1 (0,0), P2 (2,4) and AbstX 1
        /// give slope 2 and y 2.
        /// </summary>
        private static double findeY(Point2D P1, Point2D P2, double AbstX)
        {
            double schnitt;
            if (dEquals(P2.X - P1.X, 0))
            {
                schnitt = double.NaN;
            }
            else
            {
                schnitt = ((P2.Y - P1.Y) / (P2.X - P1.X)) * (AbstX - P1.X) + P1.Y;
            }
            return schnitt;
        }

        /// <summary>
        /// Mirror of findeY: returns the x at y = AbstY, or NaN for a horizontal segment.
        /// </summary>
        private static double findeX(Point2D P1, Point2D P2, double AbstY)
        {
            double schnitt;
            if (dEquals(P2.Y - P1.Y, 0))
            {
                schnitt = double.NaN;
            }
            else
            {
                schnitt = ((P2.X - P1.X) / (P2.Y - P1.Y)) * (AbstY - P1.Y) + P1.X;
            }
            return schnitt;
        }

        /// <summary>
        /// Compares with an absolute tolerance of 1e-11, whatever the size of the values.
        /// </summary>
        static bool dEquals(double d1, double d2)
        {
            return (d1 <= d2 + 1e-11) && (d1 >= d2 - 1e-11);
        }
    }
}
