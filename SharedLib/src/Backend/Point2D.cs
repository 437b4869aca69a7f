using System.Windows;

namespace SharedLib.Backend
{
    /// <summary>
    /// Punkt in der Ebene (X, Y), z.B. Eckpunkt einer Ankerplatte oder Position eines Dübels in der Draufsicht.
    /// </summary>
    public class Point2D
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Point2D() { }

        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public Point getPoint()
        {
            return new Point(X, Y);
        }
    }
}
