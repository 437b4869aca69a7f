/*
 * Mutable pair of double coordinates, where setPoint assigns both components in one call.
 */
namespace SharedLib.Backend
{
    public class PointV
    {
        public double x;
        public double y;
        public PointV() { }

        public void setPoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
