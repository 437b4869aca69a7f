using SharedLib.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SharedLib.Backend.Editoren.Editor2D
{
    /// <summary>
    /// Builds the WPF shapes for the anchor plate in the 2D editor; mx and my hold the canvas
    /// centre of the last call to the private getRect overload.
    /// </summary>
    public class Ankerplatten2D
    {
        public double mx, my;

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

            var bezugsPunktX = bezugsPunkt.X;
            var bezugsPunktY = bezugsPunkt.Y;

            Rectangle rect = new Rectangle();
            // Needs at least four points in the order p1..p4; fewer points throw from ElementAt.
            // The first corner is read but not used in the size.
            Point firstCorner = points.First().getPoint(); // p1
            Point secondCorner = points.ElementAt(1).getPoint(); // p2
            Point thirdCorner = points.ElementAt(2).getPoint(); // p3
            Point forthCorner = points.ElementAt(3).getPoint(); // p4


            // Width is the distance from the fourth corner's X to the second corner's X, assuming
            // they lie on opposite sides of the origin; e.g. corners at X -100 and 150 give 250
            // mm, and at scale 0.5 a 125 px wide rectangle.
            var widthMM = (Math.Abs(forthCorner.X) + Math.Abs(secondCorner.X));
            var heightMM = Math.Abs(thirdCorner.Y) + Math.Abs(forthCorner.Y);
            var width = widthMM * scale;
            var height = heightMM * scale;
            
            rect.Width = width;
            rect.Height = height;

            var smallestXProperties = Math.Abs(Point2DUtils.getSmallestX(points) * scale);
            var smallestYProperties = Math.Abs(Point2DUtils.getSmallestY(points) * scale);

            // Left edge sits |p4.X| * scale to the left of the reference point, so the origin of
            // the plate lands on bezugsPunkt; e.g. p4.X = -100, scale 0.5, reference X 400 gives
            // Left 350.
            rect.SetValue(Canvas.LeftProperty, (bezugsPunktX - Math.Abs(forthCorner.X) * scale));
            rect.SetValue(Canvas.TopProperty, (bezugsPunktY - Math.Abs(thirdCorner.Y) * scale));

            // With equal hash codes for line and fill colour no stroke brush is set, so only the
            // fill is drawn.
            if (lineColor.GetHashCode() != fillColor.GetHashCode())
            {
                rect.Stroke = new SolidColorBrush(lineColor);
            }

            rect.StrokeThickness = 1;
            rect.Fill = new SolidColorBrush(fillColor);
            rect.Opacity = opacity;

            return rect;
        }
        /// <summary>
        /// Same sizing as the public overload, but the origin is placed at the canvas centre and
        /// that centre is stored in mx and my.
        /// </summary>
        private Rectangle getRect(List<Point2D> points, double cx, double cy, double scale)
        {
            mx = cx / 2;
            my = cy / 2;


            Rectangle rect = new Rectangle();
            Point firstCorner = points.First().getPoint(); // p1
            Point secondCorner = points.ElementAt(1).getPoint(); // p2
            Point thirdCorner = points.ElementAt(2).getPoint(); // p3
            Point forthCorner = points.ElementAt(3).getPoint(); // p4

            var width = (Math.Abs(forthCorner.X) + Math.Abs(secondCorner.X)) * scale;
            var height = (Math.Abs(thirdCorner.Y) + Math.Abs(forthCorner.Y)) * scale;
            rect.Width = width;
            rect.Height = height;


            rect.SetValue(Canvas.LeftProperty, (mx - Math.Abs(forthCorner.X) * scale));
            rect.SetValue(Canvas.TopProperty, (my - Math.Abs(thirdCorner.Y) * scale));

            return rect;
        }

        /// <summary>
        /// Erstellt das 2D-Bild.
        /// </summary>
        /// <param name="points">Die Punktliste (hier sind die Punkte gebündelt als Ankerplatten)</param>
        /// <param name="lineColor">Die Farbe der Umrandung</param>
        /// <param name="fillColor">Die Hintergrundfarbe</param>
        /// <param name="cx">Breite der Canvasenthaltenen Grid-Canvas</param>
        /// <param name="cy">Höhe der Canvas enthaltenen Grid-Canvas</param>
        /// <param name="scale">Verkleinerung des Maßstabs</param> 
        /// <param name="opacity">Transparenz von 0.0 bis 1.0</param> 
        /// <returns>Ein Polygon mit den gewünschten Parametern</returns>	
        public static Polygon getPolygon(List<Point2D> points, Color lineColor, Color fillColor, double cx, double cy, double scale, double opacity = 1)
        {
            double mx = cx / 2;
            double my = cy / 2;

            Polygon p = new Polygon();

            p.Stroke = new SolidColorBrush(lineColor);
            p.Fill = new SolidColorBrush(fillColor);

            PointCollection polygonPoints = new PointCollection();
            foreach (Point2D point in points)
            {
                // Each point is scaled and moved so that the model origin lands on the canvas
                // centre; e.g. canvas 800 wide, X 100, scale 0.5 gives 450.
                polygonPoints.Add(new System.Windows.Point(point.X * scale + mx, point.Y * scale + my));
            }

            p.Points = polygonPoints;
            p.Opacity = opacity;

            return p;
        }
    }
}
