/*
 * Builds WPF shapes for a concrete body in the 2D anchor-group editor and keeps the shared
 * AnkergruppenEditorViewModel in step with them. getRect returns a scaled rectangle placed around
 * a reference point and writes its unscaled size and offsets into that view model. The four border
 * builders (left, top, bottom, right) read a zero point and edge distances from the same view
 * model and return one Polygon stepped along one edge. The polygon is either a coloured zigzag or
 * a dense black line, chosen by the edge's _Unendlich_Change flag and the matching Rand…Checked
 * input. The click handlers only flip those flags, so a click shows up after the caller rebuilds
 * the border polygons. sharedMainWindow.mainViewModel must be set before any method here runs.
 */
using SharedLib.Utils;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SharedLib.Backend.Editoren.Editor2D
{
    /// <summary>
    /// Declared abstract with only static members, so callers use it through its static methods.
    /// </summary>
    public abstract class Beton2D
    {
        /// <summary>
        /// Erstellt das 2D-Bild.
        /// </summary>
        /// <param name="points">Die Punktliste (hier sind die Punkte gebündelt als Ankerplatten)</param>
        /// <param name="lineColor">Die Farbe der Umrandung</param>
        /// <param name="fillColor">Die Hintergrundfarbe</param>
        /// <param name="opacity">Transparenz von 0.0 bis 1.0</param>
        /// <param name="bezugsPunkt">Der Bezugspunkt (wo das Bild im Canvas landen soll, welcher Punkt entspricht dem Nullpunkt)</param>
        /// <param name="scale">Verkleinerung des Maßstabs</param> 
        /// <returns>Ein Rechteck mit den gewünschten Parametern</returns>
        public static Rectangle getRect(List<Point2D> points, Color lineColor, Color fillColor, double opacity, Point bezugsPunkt, double scale)
        {

            // bezugsPunkt is the canvas position that the origin of the point coordinates maps to.
            var bezugsPunktX = bezugsPunkt.X;
            var bezugsPunktY = bezugsPunkt.Y;

            Rectangle rect = new Rectangle();
            // The list needs at least four points in a fixed order: p2 gives the right extent, p3
            // the upper extent and p4 the left and lower extents. First throws on an empty list
            // and ElementAt throws with fewer than four items.
            Point firstCorner = points.First().getPoint(); // p1
            Point secondCorner = points.ElementAt(1).getPoint(); // p2
            Point thirdCorner = points.ElementAt(2).getPoint(); // p3
            Point forthCorner = points.ElementAt(3).getPoint(); // p4


            // Extents are sums of absolute distances from the origin, so the origin is taken to
            // lie between the corners. Example: p2.X = 200, p4 = (-100, 50), p3.Y = -150 gives
            // widthMM 300 and heightMM 200; with scale 0.5 the rectangle is 150 by 100.
            var widthMM = (Math.Abs(forthCorner.X) + Math.Abs(secondCorner.X));
            var heightMM = Math.Abs(thirdCorner.Y) + Math.Abs(forthCorner.Y);
            var width = widthMM * scale;
            var height = heightMM * scale;
            
            rect.Width = width;
            rect.Height = height;

            // Canvas position of the smallest coordinates. Example: smallest X -100, scale 0.5 and
            // bezugsPunktX 400 give 400 - 50 = 350.
            var smallestXProperties = bezugsPunktX - Math.Abs(Point2DUtils.getSmallestX(points) * scale);
            var smallestYProperties = bezugsPunktY - Math.Abs(Point2DUtils.getSmallestY(points) * scale);

            // The rectangle reaches left of the reference point by p4's X distance and up by p3's
            // Y distance. With bezugsPunkt (400, 300), p4.X = -100, p3.Y = -150 and scale 0.5,
            // Left is 350 and Top is 225.
            rect.SetValue(Canvas.LeftProperty, (bezugsPunktX - Math.Abs(forthCorner.X) * scale));
            rect.SetValue(Canvas.TopProperty, (bezugsPunktY - Math.Abs(thirdCorner.Y) * scale));

            // When the two colours give the same hash code, Stroke stays unset and no outline is
            // drawn, even though StrokeThickness is still set below.
            if (lineColor.GetHashCode() != fillColor.GetHashCode())
            {
                rect.Stroke = new SolidColorBrush(lineColor);
            }

            rect.StrokeThickness = 1;
            rect.Fill = new SolidColorBrush(fillColor);
            // Opacity on the element fades fill and outline together.
            rect.Opacity = opacity;

            // Writes the unscaled sizes and the scaled offsets into the shared view model on every
            // call, so the values from the latest call replace earlier ones.
            AnkergruppenEditorViewModel copyViewModel = sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel;
            copyViewModel.Rightwidth = widthMM;
            copyViewModel.Rightheight = heightMM;
            copyViewModel.SmallestXProperties = smallestXProperties;
            copyViewModel.SmallestYProperties = smallestYProperties;

            return rect;
        }

        /// <summary>
        /// Setzt für den Stahlbeton die Canvas-Ränder auf "Beton" um, dh. Für das übergeordnete Programm zeigt ein Beton doch gewisse Eckmaße auf.
        /// Durch Änderung der Eckmaße des Stahlbetons wird der Beton mitgeändert, da der Unendliche Rand immer um ein gewisses Maß überragen muss
        /// </summary>
        /// <param name="points">Die Punkte</param>
        /// <param name="lineColor">Die Farbe der Ränder</param>
        /// <param name="fillColor">Die ausgefüllte Farbe des Beton's</param>
        /// <param name="cx">Die Canvas: canvasRef.ActualWidth</param>
        /// <param name="cy">Die Canvas: canvasRef.ActualHeight</param>
        /// <param name="scale">Die Skalierung</param>
        /// <param name="opacity">Transparenz von 0.0 bis 1.0</param>
        /// <returns>Die Polygonpunkte des Beton's</returns>
        public static Polygon getBetonRaender(List<Point2D> points, Color lineColor, Color fillColor, double cx, double cy, double scale, double opacity = 0.6)
        {
            // All edge distances, the zero point and the flags for this left border come from the
            // shared editor view model.
            var copyViewModel = sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel;
            Polygon p = new Polygon();
            // Lets this polygon take part in mouse hit testing; unlike the other three borders, it
            // gets no click handler here.
            p.IsHitTestVisible = true;

            // Coloured zigzag when Links_Unendlich_Change is set and the left edge is not checked
            // in the input view model; every other case takes the black branch below.
            if (copyViewModel.Links_Unendlich_Change && !sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked)
            {
                Point beginn = new Point();

                // A zero point of (0, 0) counts as unset and falls back to 1500 on both axes. The
                // loops below read only beginn.X.
                if (copyViewModel.NullPunktX == 0 && copyViewModel.NullPunktY == 0)
                {
                    beginn.X = 1500;
                    beginn.Y = 1500;
                }
                else
                {
                    beginn.X = copyViewModel.NullPunktX;
                    beginn.Y = copyViewModel.NullPunktY;
                }

                // Stroke and fill use the caller's colours only in this branch.
                p.StrokeThickness = 5;
                p.Stroke = new SolidColorBrush(lineColor);
                p.Fill = new SolidColorBrush(fillColor);

                PointCollection polygonPoints = new PointCollection();
                // Distance between neighbouring zigzag points along the edge, in canvas units.
                var offsetRechtsUnten = 30;

                // Odd points lie on the edge line and even points are pushed out from it, which
                // forms the teeth.
                bool odd = true;
                if (!sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked)
                {
                    // i runs from beginn.X - RandAbstandOben up to beginn.X - RandAbstandUnten,
                    // both ends included. Example: beginn.X 1500, Oben 500 and Unten 200 give i =
                    // 1000, 1030, …, 1300, which is 11 points. If Unten is larger than Oben, no
                    // points are added.
                    for (double i = beginn.X - copyViewModel.RandAbstandOben; i <= ((copyViewModel.RandAbstandUnten - beginn.X) * -1); i += offsetRechtsUnten)
                    {
                        if (odd)
                        {
                            // The Y expression reduces to i, so odd points are (beginn.X -
                            // RandAbstandLinks, i).
                            polygonPoints.Add(new System.Windows.Point(beginn.X - copyViewModel.RandAbstandLinks, (beginn.X - copyViewModel.RandAbstandLinks + (i - (beginn.X - copyViewModel.RandAbstandLinks))) + 0));
                            
                        }
                        else
                        {
                            // Even points sit 10.5 units further left than the odd points at the
                            // same i.
                            polygonPoints.Add(new System.Windows.Point(beginn.X - copyViewModel.RandAbstandLinks - 10 - 0.5, (beginn.X - copyViewModel.RandAbstandLinks + (i - (beginn.X - copyViewModel.RandAbstandLinks)))));
                        }
                        odd = !odd; // Umschalten zwischen odd und even
                    }
                    
                    // An even count loses its last point, so the point list starts and ends on an
                    // odd point on the edge line. Twelve points become eleven; eleven stay.
                    int count = polygonPoints.Count;

                    if (count > 0 && polygonPoints.Count % 2 == 0)
                    {
                        polygonPoints.RemoveAt(count - 1);
                    }

                    // The inner check repeats a condition of the outer branch, so in this branch
                    // it always holds and the points and opacity are set.
                    p.Points = polygonPoints;
                    p.Opacity = opacity;
                }

            }
            else
            {
                // Black branch: used when the flag is off or the left edge is checked.
                Point beginn = new Point();

                if (copyViewModel.NullPunktX == 0 && copyViewModel.NullPunktY == 0)
                {
                    beginn.X = 1500;
                    beginn.Y = 1500;
                }
                else
                {
                    beginn.X = copyViewModel.NullPunktX;
                    beginn.Y = copyViewModel.NullPunktY;
                }

                p.StrokeThickness = 5;

                // Both brushes are black here, whatever colours the caller passed.
                p.Stroke = new SolidColorBrush(System.Windows.Media.Colors.Black);
                p.Fill = new SolidColorBrush(System.Windows.Media.Colors.Black);

                PointCollection polygonPoints = new PointCollection();
                // A step of 0.1 packs the points so closely that the 5-unit stroke reads as one
                // solid line.
                var offsetRechtsUnten = 0.1;

                bool odd = true;
                // Points are only built when the left edge is checked or Links_Unendlich is set.
                // Otherwise the polygon comes back with no points and its opacity left at the
                // default.
                if (sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked || copyViewModel.Links_Unendlich)
                {
                    // Both ends move 22.5 inwards and the upper bound is exclusive. With beginn.X
                    // 1500, Oben 500 and Unten 200, i runs from 1022.5 to just below 1277.5, about
                    // 2550 points. Repeated adding of 0.1 drifts slightly, so the exact count may
                    // differ by one.
                    for (double i = beginn.X - copyViewModel.RandAbstandOben + 22.5; i < ((copyViewModel.RandAbstandUnten - beginn.X) * -1) - 22.5; i += offsetRechtsUnten)
                    {
                        if (odd)
                        {
                            // Both branches give the same point here, so every point lies on the
                            // vertical line x = beginn.X - RandAbstandLinks.
                            polygonPoints.Add(new System.Windows.Point(beginn.X - copyViewModel.RandAbstandLinks, (beginn.X - copyViewModel.RandAbstandLinks + (i - (beginn.X - copyViewModel.RandAbstandLinks)))));
                        }
                        else
                        {
                            polygonPoints.Add(new System.Windows.Point(beginn.X - copyViewModel.RandAbstandLinks, (beginn.X - copyViewModel.RandAbstandLinks + (i - (beginn.X - copyViewModel.RandAbstandLinks)))));
                        }
                        odd = !odd; // Umschalten zwischen odd und even
                    }

                    // Same parity trim as in the coloured branch: an even count loses its last
                    // point.
                    int count = polygonPoints.Count;

                    if (count > 0 && polygonPoints.Count % 2 == 0)
                    {
                        polygonPoints.RemoveAt(count - 1);
                    }

                    p.Points = polygonPoints;
                    p.Opacity = opacity;
                }
            }

            return p;
        }

        /// <summary>
        /// Setzt für den Stahlbeton die Canvas-Ränder auf "Beton" um, dh. Für das übergeordnete Programm zeigt ein Beton doch gewisse Eckmaße auf.
        /// Durch Änderung der Eckmaße des Stahlbetons wird der Beton mitgeändert, da der Unendliche Rand immer um ein gewisses Maß überragen muss
        /// </summary>
        /// <param name="points">Die Punkte</param>
        /// <param name="lineColor">Die Farbe der Ränder</param>
        /// <param name="fillColor">Die ausgefüllte Farbe des Beton's</param>
        /// <param name="cx">Die Canvas: canvasRef.ActualWidth</param>
        /// <param name="cy">Die Canvas: canvasRef.ActualHeight</param>
        /// <param name="scale">Die Skalierung</param>
        /// <param name="opacity">Transparenz von 0.0 bis 1.0</param>
        /// <returns>Die Polygonpunkte des Beton's</returns>
        public static Polygon getBetonRaenderOben(List<Point2D> points, Color lineColor, Color fillColor, double cx, double cy, double scale, double opacity = 0.6)
        {
            // Top border; it reads the same view model values as the left border but steps along
            // X.
            var copyViewModel = sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel;
            Polygon p = new Polygon();

            // Coloured zigzag when Oben_Unendlich_Change is set and the top edge is not checked;
            // otherwise the black branch.
            if (copyViewModel.Oben_Unendlich_Change && !sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked)
            {
                Point beginn = new Point();

                // (0, 0) counts as unset and falls back to 1500 on both axes, as in the other
                // borders.
                if (copyViewModel.NullPunktX == 0 && copyViewModel.NullPunktY == 0)
                {
                    beginn.X = 1500;
                    beginn.Y = 1500;
                }
                else
                {
                    beginn.X = copyViewModel.NullPunktX;
                    beginn.Y = copyViewModel.NullPunktY;
                }

                // Each call makes a new polygon, so each polygon gets this click handler once.
                p.MouseLeftButtonDown += new MouseButtonEventHandler(PolygonOben_MouseLeftButtonDown);

                p.StrokeThickness = 5;
                p.Stroke = new SolidColorBrush(lineColor);
                p.Fill = new SolidColorBrush(fillColor);

                PointCollection polygonPoints = new PointCollection();
                var offsetObenLinks = 30;

                bool odd = true;

                if (!sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked)
                {
                    // i runs from beginn.X - RandAbstandLinks up to beginn.X - RandAbstandRechts,
                    // both included ("+ -" is a plain minus). Example: beginn.X 1500, Links 300
                    // and Rechts 100 give i = 1200, 1230, …, 1380, which is seven points, an odd
                    // count that the trim keeps.
                    for (double i = (beginn.X - copyViewModel.RandAbstandLinks); i <= (beginn.X + - copyViewModel.RandAbstandRechts); i += offsetObenLinks)
                    {
                        if (odd)
                        {
                            // The X expression reduces to i. Odd points sit at y = beginn.X -
                            // RandAbstandOben, so with beginn.X 1500 and Oben 200 the line runs at
                            // y = 1300.
                            polygonPoints.Add(new System.Windows.Point(beginn.X - copyViewModel.RandAbstandOben + (i - (beginn.X - copyViewModel.RandAbstandOben)), beginn.X - copyViewModel.RandAbstandOben));
                        }
                        else
                        {
                            // Even points sit 10 units higher, at y = 1290 in the same example,
                            // which forms the teeth.
                            polygonPoints.Add(new System.Windows.Point(beginn.X - copyViewModel.RandAbstandOben + (i - (beginn.X - copyViewModel.RandAbstandOben)), beginn.X - copyViewModel.RandAbstandOben - 10));
                        }
                        odd = !odd; // Umschalten zwischen odd und even
                    }

                    // An even count drops its last point so the outline ends on the edge line.
                    int count = polygonPoints.Count;

                    if (count > 0 && polygonPoints.Count % 2 == 0)
                    {
                        polygonPoints.RemoveAt(count - 1);
                    }

                    p.Points = polygonPoints;
                    p.Opacity = opacity;
                }
            }
            else
            {
                Point beginn = new Point();

                if (copyViewModel.NullPunktX == 0 && copyViewModel.NullPunktY == 0)
                {
                    beginn.X = 1500;
                    beginn.Y = 1500;
                }
                else
                {
                    beginn.X = copyViewModel.NullPunktX;
                    beginn.Y = copyViewModel.NullPunktY;
                }

                // The black variant also toggles the top flag when clicked, so a click switches
                // between the two styles on the next rebuild.
                p.MouseLeftButtonDown += new MouseButtonEventHandler(PolygonOben_MouseLeftButtonDown);

                p.StrokeThickness = 5;

                // The caller's colours are ignored in this branch.
                p.Stroke = new SolidColorBrush(System.Windows.Media.Colors.Black);
                p.Fill = new SolidColorBrush(System.Windows.Media.Colors.Black);

                PointCollection polygonPoints = new PointCollection();
                var offsetObenLinks = 0.1;

                bool odd = true;

                // Points are only built when the top edge is checked or Oben_Unendlich is set;
                // otherwise the polygon has no points.
                if (sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked || copyViewModel.Oben_Unendlich)
                {
                    // Same X range as the zigzag, moved inwards by 22.5 at both ends with an
                    // exclusive upper bound, stepped by 0.1.
                    for (double i = beginn.X - copyViewModel.RandAbstandLinks + 22.5; i < beginn.X + - copyViewModel.RandAbstandRechts - 22.5; i += offsetObenLinks)
                    {
                        if (odd)
                        {
                            // Both branches give the same point, so the result is a dense
                            // horizontal line at y = beginn.X - RandAbstandOben.
                            polygonPoints.Add(new System.Windows.Point(beginn.X - copyViewModel.RandAbstandOben + (i - (beginn.X - copyViewModel.RandAbstandOben)), beginn.X - copyViewModel.RandAbstandOben));
                        }
                        else
                        {
                            polygonPoints.Add(new System.Windows.Point(beginn.X - copyViewModel.RandAbstandOben + (i - (beginn.X - copyViewModel.RandAbstandOben)), beginn.X - copyViewModel.RandAbstandOben));
                        }
                        odd = !odd; // Umschalten zwischen odd und even
                    }

                    int count = polygonPoints.Count;

                    if (count > 0 && polygonPoints.Count % 2 == 0)
                    {
                        polygonPoints.RemoveAt(count - 1);
                    }

                    p.Points = polygonPoints;
                    p.Opacity = opacity;
                }
            }

            return p;
        }
        /// <summary>
        /// Toggles Oben_Unendlich_Change. The early return keeps the second check from turning a
        /// just-cleared flag back on. Nothing is redrawn here; the new value takes effect on the
        /// next getBetonRaenderOben call.
        /// </summary>
        private static void PolygonOben_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var copyViewModel = sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel;
            if (copyViewModel.Oben_Unendlich_Change == true)
            {
                copyViewModel.Oben_Unendlich_Change = false;
                return;
            }
            if (copyViewModel.Oben_Unendlich_Change == false)
            {
                copyViewModel.Oben_Unendlich_Change = true;
            }
        }

        /// <summary>
        /// Setzt für den Stahlbeton die Canvas-Ränder auf "Beton" um, dh. Für das übergeordnete Programm zeigt ein Beton doch gewisse Eckmaße auf.
        /// Durch Änderung der Eckmaße des Stahlbetons wird der Beton mitgeändert, da der Unendliche Rand immer um ein gewisses Maß überragen muss
        /// </summary>
        /// <param name="points">Die Punkte</param>
        /// <param name="lineColor">Die Farbe der Ränder</param>
        /// <param name="fillColor">Die ausgefüllte Farbe des Beton's</param>
        /// <param name="cx">Die Canvas: canvasRef.ActualWidth</param>
        /// <param name="cy">Die Canvas: canvasRef.ActualHeight</param>
        /// <param name="scale">Die Skalierung</param>
        /// <param name="opacity">Transparenz von 0.0 bis 1.0</param>
        /// <returns>Die Polygonpunkte des Beton's</returns>
        public static Polygon getBetonRaenderUnten(List<Point2D> points, Color lineColor, Color fillColor, double cx, double cy, double scale, double opacity = 0.6)
        {
            // Bottom border; it mirrors the top border but uses RandAbstandUnten for the line
            // position.
            var copyViewModel = sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel;
            Polygon p = new Polygon();
            
            // Coloured zigzag when Unten_Unendlich_Change is set and the bottom edge is not
            // checked; otherwise the black branch.
            if (copyViewModel.Unten_Unendlich_Change && !sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked)
            {
                Point beginn = new Point();

                if (copyViewModel.NullPunktX == 0 && copyViewModel.NullPunktY == 0)
                {
                    beginn.X = 1500;
                    beginn.Y = 1500;
                }
                else
                {
                    beginn.X = copyViewModel.NullPunktX;
                    beginn.Y = copyViewModel.NullPunktY;
                }

                // The handler attached here toggles the bottom flag, Unten_Unendlich_Change,
                // despite its name.
                p.MouseLeftButtonDown += new MouseButtonEventHandler(PolygonLinks_MouseLeftButtonDown);

                p.StrokeThickness = 5;
                p.Stroke = new SolidColorBrush(lineColor);
                p.Fill = new SolidColorBrush(fillColor);

                PointCollection polygonPoints = new PointCollection();
                var offsetLinksUnten = 30;

                bool odd = true;

                if (!sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked)
                {
                    // Same X range as the top border: beginn.X - RandAbstandLinks to beginn.X -
                    // RandAbstandRechts in steps of 30, both ends included.
                    for (double i = (beginn.X - copyViewModel.RandAbstandLinks); i <= (beginn.X + -copyViewModel.RandAbstandRechts); i += offsetLinksUnten)
                    {
                        if (odd)
                        {
                            // Odd points lie on y = beginn.X - RandAbstandUnten. Example: beginn.X
                            // 1500 and Unten 200 give y = 1300.
                            polygonPoints.Add(new System.Windows.Point(beginn.X - copyViewModel.RandAbstandOben + (i - (beginn.X - copyViewModel.RandAbstandOben)), beginn.X - copyViewModel.RandAbstandUnten));
                        }
                        else
                        {
                            // Even points sit 10 units lower on screen, since canvas Y grows
                            // downward, so the teeth point away from the body.
                            polygonPoints.Add(new System.Windows.Point(beginn.X - copyViewModel.RandAbstandOben + (i - (beginn.X - copyViewModel.RandAbstandOben)), beginn.X - copyViewModel.RandAbstandUnten + 10));
                        }
                        odd = !odd; // Umschalten zwischen odd und even
                    }

                    // An even count loses its last point, so the outline starts and ends on the
                    // edge line.
                    int count = polygonPoints.Count;

                    if (count > 0 && polygonPoints.Count % 2 == 0)
                    {
                        polygonPoints.RemoveAt(count - 1);
                    }

                    p.Points = polygonPoints;
                    p.Opacity = opacity;
                }
            }
            else
            {
                Point beginn = new Point();

                if (copyViewModel.NullPunktX == 0 && copyViewModel.NullPunktY == 0)
                {
                    beginn.X = 1500;
                    beginn.Y = 1500;
                }
                else
                {
                    beginn.X = copyViewModel.NullPunktX;
                    beginn.Y = copyViewModel.NullPunktY;
                }

                p.MouseLeftButtonDown += new MouseButtonEventHandler(PolygonLinks_MouseLeftButtonDown);

                p.StrokeThickness = 5;

                p.Stroke = new SolidColorBrush(System.Windows.Media.Colors.Black);
                p.Fill = new SolidColorBrush(System.Windows.Media.Colors.Black);

                PointCollection polygonPoints = new PointCollection();
                var offsetLinksUnten = 0.1;

                bool odd = true;

                // Points are only built when the bottom edge is checked or Unten_Unendlich is set;
                // otherwise the polygon has no points.
                if (sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked || copyViewModel.Unten_Unendlich)
                {
                    // Range moved inwards by 22.5 at both ends with an exclusive upper bound; the
                    // step of 0.1 makes the stroke look solid.
                    for (double i = beginn.X - copyViewModel.RandAbstandLinks + 22.5; i < beginn.X + - copyViewModel.RandAbstandRechts - 22.5; i += offsetLinksUnten)
                    {
                        if (odd)
                        {
                            // Both branches give the same point, so all points lie on the
                            // horizontal line y = beginn.X - RandAbstandUnten.
                            polygonPoints.Add(new System.Windows.Point(beginn.X - copyViewModel.RandAbstandOben + (i - (beginn.X - copyViewModel.RandAbstandOben)), beginn.X - copyViewModel.RandAbstandUnten));
                        }
                        else
                        {
                            polygonPoints.Add(new System.Windows.Point(beginn.X - copyViewModel.RandAbstandOben + (i - (beginn.X - copyViewModel.RandAbstandOben)), beginn.X - copyViewModel.RandAbstandUnten));
                        }
                        odd = !odd; // Umschalten zwischen odd und even
                    }
                    int count = polygonPoints.Count;

                    if (count > 0 && polygonPoints.Count % 2 == 0)
                    {
                        polygonPoints.RemoveAt(count - 1);
                    }

                    p.Points = polygonPoints;
                    p.Opacity = opacity;
                }
            }

            return p;
        }
        /// <summary>
        /// Toggles Unten_Unendlich_Change for the bottom border. The return stops the second check
        /// from turning it back on, and the change shows after the polygons are rebuilt.
        /// </summary>
        private static void PolygonLinks_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var copyViewModel = sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel;
            if (copyViewModel.Unten_Unendlich_Change == true)
            {
                copyViewModel.Unten_Unendlich_Change = false;
                return;
            }
            if (copyViewModel.Unten_Unendlich_Change == false)
            {
                copyViewModel.Unten_Unendlich_Change = true;
            }
        }

        /// <summary>
        /// Setzt für den Stahlbeton die Canvas-Ränder auf "Beton" um, dh. Für das übergeordnete Programm zeigt ein Beton doch gewisse Eckmaße auf.
        /// Durch Änderung der Eckmaße des Stahlbetons wird der Beton mitgeändert, da der Unendliche Rand immer um ein gewisses Maß überragen muss
        /// </summary>
        /// <param name="points">Die Punkte</param>
        /// <param name="lineColor">Die Farbe der Ränder</param>
        /// <param name="fillColor">Die ausgefüllte Farbe des Beton's</param>
        /// <param name="cx">Die Canvas: canvasRef.ActualWidth</param>
        /// <param name="cy">Die Canvas: canvasRef.ActualHeight</param>
        /// <param name="scale">Die Skalierung</param>
        /// <param name="opacity">Transparenz von 0.0 bis 1.0</param>
        /// <returns>Die Polygonpunkte des Beton's</returns>
        public static Polygon getBetonRaenderRechts(List<Point2D> points, Color lineColor, Color fillColor, double cx, double cy, double scale, double opacity = 0.6)
        {
            // Right border; it steps along Y like the left border.
            var copyViewModel = sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel;
            Polygon p = new Polygon();

            // Coloured zigzag when Rechts_Unendlich_Change is set and the right edge is not
            // checked; otherwise the black branch.
            if (copyViewModel.Rechts_Unendlich_Change && !sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked)
            {
                Point beginn = new Point();

                if (copyViewModel.NullPunktX == 0 && copyViewModel.NullPunktY == 0)
                {
                    beginn.X = 1500;
                    beginn.Y = 1500;
                }
                else
                {
                    beginn.X = copyViewModel.NullPunktX;
                    beginn.Y = copyViewModel.NullPunktY;
                }
                // Clicks on this polygon toggle the right flag via
                // PolygonRechts_MouseLeftButtonDown.
                p.MouseLeftButtonDown += new MouseButtonEventHandler(PolygonRechts_MouseLeftButtonDown);

                p.StrokeThickness = 5;
                p.Stroke = new SolidColorBrush(lineColor);
                p.Fill = new SolidColorBrush(fillColor);

                PointCollection polygonPoints = new PointCollection();
                var offsetRechtsUnten = 30;

                bool odd = true;

                if (!sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked)
                {
                    // Same Y range as the left border: beginn.X - RandAbstandOben to beginn.X -
                    // RandAbstandUnten in steps of 30, both ends included. No points are added
                    // when Unten exceeds Oben.
                    for (double i = beginn.X - copyViewModel.RandAbstandOben; i <= ((copyViewModel.RandAbstandUnten - beginn.X) * -1); i += offsetRechtsUnten)
                    {
                        if (odd)
                        {
                            // The Y expression reduces to i, so odd points are (beginn.X -
                            // RandAbstandRechts, i). Example: beginn.X 1500 and Rechts 100 put the
                            // line at x = 1400.
                            polygonPoints.Add(new System.Windows.Point(beginn.X - copyViewModel.RandAbstandRechts, (beginn.X + copyViewModel.RandAbstandRechts + (i - (beginn.X + copyViewModel.RandAbstandRechts)))));
                        }
                        else
                        {
                            // Even points sit 10 units to the right, at x = 1410 in that example.
                            polygonPoints.Add(new System.Windows.Point(beginn.X - copyViewModel.RandAbstandRechts + 10, (beginn.X + copyViewModel.RandAbstandRechts + (i - (beginn.X + copyViewModel.RandAbstandRechts)))));
                        }
                        odd = !odd; // Umschalten zwischen odd und even
                    }

                    // An even count drops its last point so the zigzag ends on the edge line.
                    int count = polygonPoints.Count;

                    if (count > 0 && polygonPoints.Count % 2 == 0)
                    {
                        polygonPoints.RemoveAt(count - 1);
                    }

                    p.Points = polygonPoints;
                    p.Opacity = opacity;
                }

            }
            else
            {
                Point beginn = new Point();

                if (copyViewModel.NullPunktX == 0 && copyViewModel.NullPunktY == 0)
                {
                    beginn.X = 1500;
                    beginn.Y = 1500;
                }
                else
                {
                    beginn.X = copyViewModel.NullPunktX;
                    beginn.Y = copyViewModel.NullPunktY;
                }

                p.MouseLeftButtonDown += new MouseButtonEventHandler(PolygonRechts_MouseLeftButtonDown);
                
                p.StrokeThickness = 5;

                p.Stroke = new SolidColorBrush(System.Windows.Media.Colors.Black);
                p.Fill = new SolidColorBrush(System.Windows.Media.Colors.Black);

                PointCollection polygonPoints = new PointCollection();
                var offsetRechtsUnten = 0.1;

                bool odd = true;

                // Points are only built when the right edge is checked or Rechts_Unendlich is set;
                // otherwise the polygon has no points.
                if (sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked || copyViewModel.Rechts_Unendlich)
                {
                    // Y range moved inwards by 22.5 at both ends with an exclusive upper bound,
                    // stepped by 0.1.
                    for (double i = beginn.X - copyViewModel.RandAbstandOben + 22.5; i < ((copyViewModel.RandAbstandUnten - beginn.X) * -1) - 22.5; i += offsetRechtsUnten)
                    {
                        if (odd)
                        {
                            // Both branches give the same point, so the result is a dense vertical
                            // line at x = beginn.X - RandAbstandRechts.
                            polygonPoints.Add(new System.Windows.Point(beginn.X - copyViewModel.RandAbstandRechts, (beginn.X + copyViewModel.RandAbstandRechts + (i - (beginn.X + copyViewModel.RandAbstandRechts)))));
                        }
                        else
                        {
                            polygonPoints.Add(new System.Windows.Point(beginn.X - copyViewModel.RandAbstandRechts, (beginn.X + copyViewModel.RandAbstandRechts + (i - (beginn.X + copyViewModel.RandAbstandRechts)))));
                        }
                        odd = !odd; // Umschalten zwischen odd und even
                    }

                    int count = polygonPoints.Count;

                    if (count > 0 && polygonPoints.Count % 2 == 0)
                    {
                        polygonPoints.RemoveAt(count - 1);
                    }

                    p.Points = polygonPoints;
                    p.Opacity = opacity;
                }
            }

            return p;
        }
        /// <summary>
        /// Toggles Rechts_Unendlich_Change for the right border. The early return keeps the second
        /// check from undoing the first, and the new style appears when getBetonRaenderRechts is
        /// next called.
        /// </summary>
        private static void PolygonRechts_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var copyViewModel = sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel;
            if (copyViewModel.Rechts_Unendlich_Change == true)
            {
                copyViewModel.Rechts_Unendlich_Change = false;
                return;
            }
            if (copyViewModel.Rechts_Unendlich_Change == false)
            {
                copyViewModel.Rechts_Unendlich_Change = true;
            }
        }

    }
}
