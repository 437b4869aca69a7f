using System.Collections.Generic;
using SharedLib.Backend;

namespace SharedLib.Utils
{
    /// <summary>
    /// Provides utility methods for working with 2D points.
    /// </summary>
    public abstract class Point2DUtils
    {
        /// <summary>
        /// Determines the smallest X coordinate among a collection of 2D points.
        /// </summary>
        /// <param name="points">A list of 2D points.</param>
        /// <returns>The smallest X coordinate among the points in the collection.</returns>
        public static double getSmallestX(List<Point2D> points)
        {
            // An empty or null list returns 0, which cannot be told apart from a real minimum of
            // 0.
            if (points == null || points.Count == 0)
                return 0;
            double smallest = points[0].getPoint().X;
            if (points.Count > 1)
            {
                for (int i = 1; i < points.Count; i++)
                {
                    if (points[i].getPoint().X < smallest)
                    {
                        smallest = points[i].getPoint().X;
                    }
                }
            }

            return smallest;
        }

        /// <summary>
        /// Determines the smallest Y coordinate among a collection of 2D points.
        /// </summary>
        /// <param name="points">A list of 2D points.</param>
        /// <returns>The smallest Y coordinate among the points in the collection.</returns>
        public static double getSmallestY(List<Point2D> points)
        {
            if (points == null || points.Count == 0)
                return 0;
            double smallest = points[0].getPoint().Y;
            if (points.Count > 1)
            {
                for (int i = 1; i < points.Count; i++)
                {
                    if (points[i].getPoint().Y < smallest)
                    {
                        smallest = points[i].getPoint().Y;
                    }
                }
            }

            return smallest;
        }
    }
}
