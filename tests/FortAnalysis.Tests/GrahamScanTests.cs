/*
 * Checks GrahamScan.FindConvexHull on a 4 x 3 box that also holds interior points, a point on an
 * edge, a repeated corner and a point straight above (0,0). It expects only the four corners, and
 * it expects null for null input and for a single point.
 */
using System.Collections.Generic;
using FortAnalysis;
using Xunit;

namespace FortAnalysis.Tests
{
    public class GrahamScanTests
    {
        [Fact]
        public void FindConvexHull_ReturnsVerticesCounterClockwiseFromLeftmostLowest()
        {
            // Interior points, (2,0) on the edge through P0, a copy of P0 and (0,3) straight above it.
            List<Vector2> points = new List<Vector2>
            {
                new Vector2(0, 0), new Vector2(4, 0), new Vector2(4, 3), new Vector2(0, 3),
                new Vector2(2, 1), new Vector2(2, 0), new Vector2(1, 2), new Vector2(0, 0)
            };

            List<Vector2> hull = GrahamScan.FindConvexHull(points);

            // The hull starts at (0,0), the lowest point, and runs counter-clockwise; (2,0) lies
            // between two corners and is dropped.
            double[,] expected = { { 0, 0 }, { 4, 0 }, { 4, 3 }, { 0, 3 } };
            Assert.Equal(4, hull.Count);
            for (int i = 0; i < 4; i++)
            {
                // The precision argument rounds both values to nine decimals before comparing
                // them, which allows for floating-point error.
                Assert.Equal(expected[i, 0], hull[i].X, 9);
                Assert.Equal(expected[i, 1], hull[i].Y, 9);
            }
        }

        [Fact]
        public void FindConvexHull_ReturnsNullForNullInputAndASinglePoint()
        {
            Assert.Null(GrahamScan.FindConvexHull(null));
            Assert.Null(GrahamScan.FindConvexHull(new List<Vector2> { new Vector2(1, 1) }));
        }
    }
}
