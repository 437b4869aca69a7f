using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Duebel = SharedLib.Models.Duebel;

namespace SharedLib.Backend
{
    public static class GeometryHelper
    {


        /// <summary>
        /// Returns where a line perpendicular to p1-&gt;p2 crosses the edges of bounds, or null.
        /// The line sits at a load-weighted point between the anchors, not the midpoint.
        /// </summary>
        public static (System.Numerics.Vector2, System.Numerics.Vector2)? GetWeightedPerpendicularIntersections(WeightedPoint p1, WeightedPoint p2, RectangleF bounds, double ccrn)
        {
            if (p1.Load + p2.Load == 0)
                return null;
            System.Numerics.Vector2 diff = p2.Position - p1.Position;

            float len = diff.Length();

            // loadBalance is the smaller load ratio raised to 0.75, so it lies in 0..1 for
            // non-negative loads. With loads 10 and 40, the ratio is 0.25 and loadBalance is about
            // 0.354. Equal loads give loadBalance 1, which keeps the line at the midpoint.
            double loadBalance = Math.Pow(Math.Min(1,Math.Min(p1.Load/p2.Load,p2.Load/p1.Load)),0.75);


            float normalatPos = 0;
            if (p1.Load > p2.Load)
            {
                // With the heavier load at p1, the line moves away from p1 towards distance ccrn,
                // and it never goes past ccrn. The division by len turns the distance into a
                // fraction of diff. For example, with len 100, ccrn 80 and loadBalance 0.354, the
                // distance is 50 + 0.646 * 30 = 69.4, which gives 0.694.
                normalatPos = Math.Min((float)ccrn, 0.5f * len + (1-(float)loadBalance) * ((float)ccrn - 0.5f * len))/len;
            }
            else {
                // With the heavier load at p2, the line moves towards p1 by the same amount,
                // clamped at p1 itself (fraction 0). Equal loads also take this branch and stay at
                // 0.5 * len.
                normalatPos = Math.Max(0,0.5f * len - (1 - (float)loadBalance) * ((float)ccrn - 0.5f * len))/len;
            }

            Console.WriteLine((diff * normalatPos).ToString());


            // Apply weighted distance
            var weightedMid = p1.Position + diff * normalatPos;

            // Perpendicular direction
            var perp = new System.Numerics.Vector2(-diff.Y, diff.X);
            perp = System.Numerics.Vector2.Normalize(perp); // Normalize to unit vector

            // If the weighted point lies outside bounds, the result is null even if the line would
            // still cross the rectangle.
            if (bounds.Contains(weightedMid.X, weightedMid.Y))
            {

                // The perpendicular is stretched to a segment 20000 long so that it reaches across
                // bounds of ordinary size. The segment tests below only find crossings that lie
                // within this length.
                var pPerp = weightedMid - perp * 10000f;
                var pPrim = weightedMid + perp * 10000f;

                var rectP1 = new System.Numerics.Vector2(bounds.Left, bounds.Top);
                var rectP2 = new System.Numerics.Vector2(bounds.Right, bounds.Top);
                var rectP3 = new System.Numerics.Vector2(bounds.Right, bounds.Bottom);
                var rectP4 = new System.Numerics.Vector2(bounds.Left, bounds.Bottom);

                var intersections = new List<System.Numerics.Vector2>();

                // Check intersections with all four rectangle edges:
                TryAddIntersection(pPerp, pPrim, rectP1, rectP2, intersections);
                TryAddIntersection(pPerp, pPrim, rectP2, rectP3, intersections);
                TryAddIntersection(pPerp, pPrim, rectP3, rectP4, intersections);
                TryAddIntersection(pPerp, pPrim, rectP4, rectP1, intersections);

                // Any count other than two gives null. This happens when the line passes exactly
                // through a corner, which yields one crossing for each of the two edges that meet
                // there and can add up to three or four.
                if (intersections.Count == 2)
                    return (intersections[0], intersections[1]);

            }
            return null;
        }


        /// <summary>
        /// Adds intersection point if lines segments (p1->p2) and (q1->q2) intersect.
        /// </summary>
        private static void TryAddIntersection(System.Numerics.Vector2 p1, System.Numerics.Vector2 p2, System.Numerics.Vector2 q1, System.Numerics.Vector2 q2, List<System.Numerics.Vector2> results)
        {
            if (LineSegmentsIntersect(p1, p2, q1, q2, out var intersection))
            {
                results.Add(intersection);
            }
        }



        /// <summary>
        /// Determines intersection between two 2D line segments p1-p2 and q1-q2.
        /// Returns true if they intersect, false otherwise.
        /// </summary>
        private static bool LineSegmentsIntersect(
            System.Numerics.Vector2 p1, System.Numerics.Vector2 p2,
            System.Numerics.Vector2 q1, System.Numerics.Vector2 q2,
            out System.Numerics.Vector2 intersection)
        {
            intersection = default;
            System.Numerics.Vector2 r = p2 - p1;
            System.Numerics.Vector2 s = q2 - q1;

            float denom = Cross(r, s);

            // Parallel or collinear segments
            if (Math.Abs(denom) < 1e-6f)
            {
                return false;
            }

            // t is the position along p1->p2 and u is the position along q1->q2, each as a
            // fraction from 0 to 1.
            float t = Cross(q1 - p1, s) / denom;
            float u = Cross(q1 - p1, r) / denom;


            // Check if intersection point is within both segments
            if (t >= 0 && t <= 1 && u >= 0 && u <= 1)
            {
                intersection = p1 + t * r;
                return true;
            }

            return false;
        }

        private static float Cross(System.Numerics.Vector2 a, System.Numerics.Vector2 b)
        {
            return a.X * b.Y - a.Y * b.X;
        }



        //--------------------------------------ACHSZÄHLUNG--------------------------------

        /// <summary>
        /// Returns adjacent anchors (neighbors) in grid layout (left, right, up, down).
        /// </summary>
        public static List<Duebel> GetNeighbors(Duebel checkedAnchor, List<Duebel> betongruppe)
        {
            var neighbors = new List<Duebel>();

            // Up means a smaller AchsY. Only exact axis matches count, and the nearest anchor in
            // each direction is chosen however far away it is. The results are always added in the
            // order above, left, right, below.
            var above = betongruppe
                .Where(b => b.Loch.AchsX == checkedAnchor.Loch.AchsX && b.Loch.AchsY < checkedAnchor.Loch.AchsY)
                .OrderByDescending(b => b.Loch.AchsY)
                .FirstOrDefault();
            if (above != null)
                neighbors.Add(above);

            var left = betongruppe
                .Where(b => b.Loch.AchsY == checkedAnchor.Loch.AchsY && b.Loch.AchsX < checkedAnchor.Loch.AchsX)
                .OrderByDescending(b => b.Loch.AchsX)
                .FirstOrDefault();
            if (left != null)
                neighbors.Add(left);

            var right = betongruppe
                .Where(b => b.Loch.AchsY == checkedAnchor.Loch.AchsY && b.Loch.AchsX > checkedAnchor.Loch.AchsX)
                .OrderBy(b => b.Loch.AchsX)
                .FirstOrDefault();
            if (right != null)
                neighbors.Add(right);

            var below = betongruppe
                .Where(b => b.Loch.AchsX == checkedAnchor.Loch.AchsX && b.Loch.AchsY > checkedAnchor.Loch.AchsY)
                .OrderBy(b => b.Loch.AchsY)
                .FirstOrDefault();
            if (below != null)
                neighbors.Add(below);

            return neighbors;
        }


        /// <summary>
        /// Only anchors exactly one axis step away count here. The checks under "get left" and "get
        /// right" match the anchor one step to the right and one step to the left, in that order.
        /// </summary>
        public static List<Duebel> GetNeighbors_orig(Duebel checkedAnchor, List<Duebel> betongruppe)
        {
            List<Duebel> neighborList = new List<Duebel>();
            for (int i = 0; i < betongruppe.Count(); i++)
            {


                if (betongruppe[i] != checkedAnchor)
                {

                    //get left
                    if ((betongruppe[i].Loch.AchsX) - 1 == checkedAnchor.Loch.AchsX
                     && betongruppe[i].Loch.AchsY == checkedAnchor.Loch.AchsY)
                    {
                        neighborList.Add(betongruppe[i]);
                    }
                    //get right
                    if ((betongruppe[i].Loch.AchsX) + 1 == checkedAnchor.Loch.AchsX
                     && betongruppe[i].Loch.AchsY == checkedAnchor.Loch.AchsY)
                    {
                        neighborList.Add(betongruppe[i]);
                    }
                    //get up
                    if ((betongruppe[i].Loch.AchsX) == checkedAnchor.Loch.AchsX
                     && betongruppe[i].Loch.AchsY - 1 == checkedAnchor.Loch.AchsY)
                    {
                        neighborList.Add(betongruppe[i]);
                    }
                    //get down
                    if ((betongruppe[i].Loch.AchsX) == checkedAnchor.Loch.AchsX
                     && betongruppe[i].Loch.AchsY + 1 == checkedAnchor.Loch.AchsY)
                    {
                        neighborList.Add(betongruppe[i]);
                    }
                }
            }
            return neighborList;
        }
    }
}
