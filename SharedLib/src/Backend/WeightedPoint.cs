/*
 * Couples a single-precision 2D position with a double-precision load value.
 */
using System.Numerics;

namespace SharedLib.Backend
{
    public class WeightedPoint
    {
        public Vector2 Position { get; set; }
        public double Load { get; set; }

        public WeightedPoint(float x, float y, double load)
        {
            Position = new Vector2(x, y);
            Load = load;
        }
    }
}
