/*
 * Tests RotatingCalipers2 on two point sets. For a diamond with a centre point,
 * getAllBoundingRectangles should give exactly two rectangles: the upright box first, then the
 * diamond itself. For a tilted rectangle with interior points, getMinimumBoundingRectangle should
 * return that rectangle with area 10, and null for a single point.
 */
using System.Collections.Generic;
using FortAnalysis;
using Xunit;

namespace FortAnalysis.Tests
{
    public class RotatingCalipersTests
    {
        /// <summary>
        /// Corners are compared in order, each coordinate to nine decimals, so a rectangle with the
        /// same corners starting elsewhere fails.
        /// </summary>
        private static void AssertCorners(double[,] expected, Vector2[] rectangle)
        {
            Assert.Equal(4, rectangle.Length);
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal(expected[i, 0], rectangle[i].X, 9);
                Assert.Equal(expected[i, 1], rectangle[i].Y, 9);
            }
        }

        [Fact]
        public void getAllBoundingRectangles_GivesTheUprightBoxThenTheDiamond()
        {
            List<Vector2> points = new List<Vector2>
            {
                new Vector2(0, 2), new Vector2(2, 0), new Vector2(4, 2), new Vector2(2, 4), new Vector2(2, 2)
            };

            List<Vector2[]> rectangles = RotatingCalipers2.getAllBoundingRectangles(points);

            // The upright box is 4 x 4 with area 16. The diamond has sides of sqrt(8), so its area
            // is 8.
            Assert.Equal(2, rectangles.Count);
            AssertCorners(new double[,] { { 4, 0 }, { 4, 4 }, { 0, 4 }, { 0, 0 } }, rectangles[0]);
            AssertCorners(new double[,] { { 4, 2 }, { 2, 4 }, { 0, 2 }, { 2, 0 } }, rectangles[1]);
        }

        [Fact]
        public void getMinimumBoundingRectangle_FindsTheTiltedRectangleOfArea10()
        {
            List<Vector2> points = new List<Vector2>
            {
                new Vector2(0, 0), new Vector2(4, 2), new Vector2(3, 4), new Vector2(-1, 2), new Vector2(1, 1), new Vector2(2, 2)
            };

            Vector2[] minimum = RotatingCalipers2.getMinimumBoundingRectangle(points);

            AssertCorners(new double[,] { { 4, 2 }, { 3, 4 }, { -1, 2 }, { 0, 0 } }, minimum);
            // Sides sqrt(20) and sqrt(5) give an area of 10.
            Assert.Equal(10, RotatingCalipers2.getArea(minimum), 9);
            Assert.Null(RotatingCalipers2.getMinimumBoundingRectangle(new List<Vector2> { new Vector2(1, 1) }));
        }
    }
}
