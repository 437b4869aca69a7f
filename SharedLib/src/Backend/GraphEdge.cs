/*
 * Plain data record for a line segment: two endpoint coordinate pairs plus two integer site
 * numbers.
 */
namespace SharedLib.Backend
{
    public class GraphEdge
    {
        public double x1;
        public double y1;

        public double x2;
        public double y2;

        public int site1;
        public int site2;
        public GraphEdge() { }

    }
}
