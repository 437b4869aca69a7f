/*
 * Pairs an integer site number with a coordinate that the constructor allocates, so coord is
 * non-null right after construction.
 */
namespace SharedLib.Backend
{
    public class Site
    {
        public PointV coord;
        public int sitenbr;

        public Site()
        {
            coord = new PointV();
        }

    }
}
