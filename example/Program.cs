/*
 * Builds six points forming a tilted rectangle with two points inside it. It prints their convex
 * hull, every bounding rectangle from RotatingCalipers2 with its area, and the smallest of them.
 * It then splits two squares that share an edge using three points and prints each resulting
 * polygon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FortAnalysis;
using NetTopologySuite.Geometries;

// A tilted 4 x 2 rectangle, (0,0) (4,2) (3,4) (-1,2), with two points inside.
List<Vector2> points = new List<Vector2>
{
    new Vector2(0, 0), new Vector2(4, 2), new Vector2(3, 4), new Vector2(-1, 2), new Vector2(1, 1), new Vector2(2, 2)
};

// The 0.## format rounds to at most two decimals, so a corner computed as 3.9999999 prints as 4.
string Show(IEnumerable<Vector2> corners) => string.Join(" ", corners.Select(p => $"({p.X:0.##}, {p.Y:0.##})"));

Console.WriteLine("Convex hull: " + Show(GrahamScan.FindConvexHull(points)));

foreach (Vector2[] rectangle in RotatingCalipers2.getAllBoundingRectangles(points))
    Console.WriteLine($"Bounding rectangle: {Show(rectangle)} area {RotatingCalipers2.getArea(rectangle):0.##}");

// The corners have sides of length sqrt(20) and sqrt(5), so the expected area is 10.
Vector2[] minimum = RotatingCalipers2.getMinimumBoundingRectangle(points);
Console.WriteLine($"Minimum rectangle: {Show(minimum)} area {RotatingCalipers2.getArea(minimum):0.##}");

List<List<Coordinate>> polygons = new List<List<Coordinate>>
{
    new List<Coordinate> { new Coordinate(0, 0), new Coordinate(2, 0), new Coordinate(2, 2), new Coordinate(0, 2) },
    new List<Coordinate> { new Coordinate(2, 0), new Coordinate(4, 0), new Coordinate(4, 2), new Coordinate(2, 2) }
};
// (2,1) lies on the edge x = 2 that both squares share, so it can appear in both output polygons.
List<Coordinate> splitPoints = new List<Coordinate> { new Coordinate(1, 1), new Coordinate(2, 1), new Coordinate(3, 1) };
foreach (List<Coordinate> polygon in PolygonSplit.SplitPolygons(polygons, splitPoints))
    Console.WriteLine("Split polygon: " + string.Join(" ", polygon.Select(c => $"({c.X:0.##}, {c.Y:0.##})")));
