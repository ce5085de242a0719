/*
 * Tests PolygonSplit.SplitPolygons. The result has one new list per input polygon, holding its
 * vertices plus each split point inside it or on its boundary, in an exact order. Points outside a
 * polygon are dropped, and the input lists keep their sizes. The second test covers a horizontal
 * ray through a vertex and a point on a sloped edge.
 */
using System.Collections.Generic;
using NetTopologySuite.Geometries;
using FortAnalysis;
using Xunit;

namespace FortAnalysis.Tests
{
    public class PolygonSplitTests
    {
        [Fact]
        public void SplitPolygons_AddsPointsInsideOrOnTheEdgeOrderedByAngleAroundTheFirstPoint()
        {
            List<Coordinate> left = new List<Coordinate> { new Coordinate(0, 0), new Coordinate(2, 0), new Coordinate(2, 2), new Coordinate(0, 2) };
            List<Coordinate> right = new List<Coordinate> { new Coordinate(2, 0), new Coordinate(4, 0), new Coordinate(4, 2), new Coordinate(2, 2) };
            // (2,1) lies on the shared vertical edge, (5,1) outside both squares.
            List<Coordinate> points = new List<Coordinate> { new Coordinate(1, 1), new Coordinate(2, 1), new Coordinate(3, 1), new Coordinate(5, 1) };

            List<List<Coordinate>> split = PolygonSplit.SplitPolygons(new List<List<Coordinate>> { left, right }, points);

            Assert.Equal(2, split.Count);
            // (1,1) goes only to the left square and (3,1) only to the right. (2,1), on the shared
            // edge x = 2, goes to both, and (5,1) goes to neither.
            Assert.Equal(new[] { new Coordinate(0, 0), new Coordinate(2, 0), new Coordinate(1, 1), new Coordinate(2, 1), new Coordinate(2, 2), new Coordinate(0, 2) }, split[0]);
            Assert.Equal(new[] { new Coordinate(2, 0), new Coordinate(4, 0), new Coordinate(2, 1), new Coordinate(3, 1), new Coordinate(4, 2), new Coordinate(2, 2) }, split[1]);
            // The unchanged counts mean SplitPolygons must build new lists rather than insert into
            // its arguments.
            Assert.Equal(4, left.Count);
            Assert.Equal(4, right.Count);
            Assert.Equal(4, points.Count);
        }

        [Fact]
        public void SplitPolygons_CountsAVertexLevelWithThePointOnceAndKeepsPointsOnSlopedEdges()
        {
            // The diamond's vertices (0,2) and (4,2) lie at y = 2, the same height as the inside
            // and outside points. A ray that counted such a vertex twice would swap inside and
            // outside.
            List<Coordinate> diamond = new List<Coordinate> { new Coordinate(2, 0), new Coordinate(4, 2), new Coordinate(2, 4), new Coordinate(0, 2) };
            Coordinate inside = new Coordinate(1, 2);
            Coordinate outside = new Coordinate(-1, 2);
            // On the edge from (2,4) to (0,2); the ray test alone counts it outside.
            Coordinate onEdge = new Coordinate(0.5, 2.5);

            List<Coordinate> result = PolygonSplit.SplitPolygons(new List<List<Coordinate>> { diamond }, new List<Coordinate> { inside, outside, onEdge })[0];

            // Six vertices: the diamond's four corners plus the inside point and the point on the
            // edge.
            Assert.Equal(6, result.Count);
            Assert.Contains(inside, result);
            Assert.Contains(onEdge, result);
            Assert.DoesNotContain(outside, result);
        }
    }
}
