using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SharedLib.Backend;
using SharedLib.Utils;
using Xunit;

namespace AnchorDesign.Tests
{
    public class GeometrieTests
    {
        // Bemessung.getPathFlaecheElast: square of side scrN' around the anchor, ccrN = scrN'/2, neighbour 100 to the right.
        [Theory]
        [InlineData(40, 10, 69.39)]       // the more loaded anchor keeps more: the line moves towards the neighbour
        [InlineData(10, 0, double.NaN)]   // unloaded neighbour: the line reaches the square's edge, nothing is cut
        public void ElasticAreaIsSplitAtTheLoadWeightedPerpendicular(double last1, double last2, double x)
        {
            var schnitt = GeometryHelper.GetWeightedPerpendicularIntersections(
                new WeightedPoint(0, 0, last1), new WeightedPoint(100, 0, last2), new RectangleF(-80, -80, 160, 160), 80);
            if (double.IsNaN(x)) { Assert.Null(schnitt); return; }
            var (a, b) = schnitt.Value;
            Assert.Equal(x, a.X, 2);
            Assert.Equal(x, b.X, 2);
            Assert.Equal(160, Math.Abs(a.Y - b.Y), 3);
        }

        [Theory]
        [InlineData(new[] { 0.0, 100, 0, 100 }, new[] { 0.0, 0, 100, 100 }, 4)]   // square: the diagonal pairs meet only in the centre
        [InlineData(new[] { 0.0, 50, 100 }, new[] { 0.0, 0, 0 }, 2)]              // in a row: no edge between the outer two
        [InlineData(new[] { 0.0, 0.05 }, new[] { 0.0, 0 }, 0)]                     // closer than the minimum distance
        public void VoronoiEdgesSeparateNeighbouringAnchors(double[] x, double[] y, int kanten)
        {
            var edges = new Voronoi(0.1).generateVoronoi(x, y, -200, 300, -200, 300);
            Assert.Equal(kanten, edges.Count);
            foreach (var e in edges)
            {
                foreach (var (px, py) in new[] { (e.x1, e.y1), (e.x2, e.y2) })
                {
                    double Abstand(int i) => Math.Sqrt(Math.Pow(px - x[i], 2) + Math.Pow(py - y[i], 2));
                    Assert.InRange(px, -200, 300);
                    Assert.InRange(py, -200, 300);
                    Assert.Equal(Abstand(e.site1), Abstand(e.site2), 6);
                    Assert.All(Enumerable.Range(0, x.Length), i => Assert.True(Abstand(i) >= Abstand(e.site1) - 1e-6));
                }
            }
        }

        // 2D editor (Ankerplatten2D, Beton2D): the drawing is shifted by the smallest corner coordinates.
        [Fact]
        public void EditorOffsetIsTheSmallestCornerCoordinate()
        {
            var ecken = new List<Point2D> { new Point2D(40, -10), new Point2D(-25, 30), new Point2D(10, -60) };
            Assert.Equal(-25, Point2DUtils.getSmallestX(ecken));
            Assert.Equal(-60, Point2DUtils.getSmallestY(ecken));
            Assert.Equal(0, Point2DUtils.getSmallestX(new List<Point2D>()));
        }
    }
}
