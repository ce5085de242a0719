/*
 * Merges a shared set of points into each polygon: a point lying inside a polygon or on one of its
 * edges joins that polygon's vertex list, which is then reordered by angle around the first point
 * of the set. Containment comes from an even-odd ray cast to the right, preceded by an edge check
 * that compares summed distances. A determinant formula gives where two lines through polygon
 * edges meet.
 */
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FortAnalysis
{
    public class PolygonSplit
    {
        private static List<Tuple<double, double>> FindIntersectionPoints(List<Tuple<double, double>> coordinates)
        {
            List<Tuple<double, double>> intersectionPoints = new List<Tuple<double, double>>();

            for (int i = 0; i < coordinates.Count; i++)
            {
                Tuple<double, double> p1 = coordinates[i];
                Tuple<double, double> p2 = coordinates[(i + 1) % coordinates.Count];

                for (int j = i + 2; j < coordinates.Count + i - 1; j++)
                {
                    Tuple<double, double> p3 = coordinates[j % coordinates.Count];
                    Tuple<double, double> p4 = coordinates[(j + 1) % coordinates.Count];

                    Tuple<double, double> intersection = FindIntersection(p1, p2, p3, p4);

                    if (intersection != null)
                    {
                        intersectionPoints.Add(intersection);
                    }
                }
            }
            return intersectionPoints;
        }

        private static Tuple<double, double> FindIntersection(Tuple<double, double> p1, Tuple<double, double> p2, Tuple<double, double> p3, Tuple<double, double> p4)
        {
            double x1 = p1.Item1, y1 = p1.Item2;
            double x2 = p2.Item1, y2 = p2.Item2;
            double x3 = p3.Item1, y3 = p3.Item2;
            double x4 = p4.Item1, y4 = p4.Item2;

            // The denominator is the cross product of the two line directions; near zero the lines
            // are parallel or identical and have no single crossing.
            double denominator = (x1 - x2) * (y3 - y4) - (y1 - y2) * (x3 - x4);

            if (Math.Abs(denominator) < double.Epsilon)
                return null;

            // These give where the infinite lines meet, not only the segments: for (0,0)-(2,2) and
            // (0,2)-(2,0) the denominator is -8 and both numerators are -8, giving (1,1).
            double x = ((x1 * y2 - y1 * x2) * (x3 - x4) - (x1 - x2) * (x3 * y4 - y3 * x4)) / denominator;
            double y = ((x1 * y2 - y1 * x2) * (y3 - y4) - (y1 - y2) * (x3 * y4 - y3 * x4)) / denominator;

            return new Tuple<double, double>(x, y);
        }

        public static List<List<Coordinate>> SplitPolygons(List<List<Coordinate>> polygons, List<Coordinate> intersectionPoints)
        {
            List<List<Coordinate>> splitPolygons = new List<List<Coordinate>>();

            foreach (List<Coordinate> polygon in polygons)
            {
                // The copy leaves the caller's polygon unchanged, so IsInsidePolygon tests against
                // the original vertices only.
                List<Coordinate> newPolygon = new List<Coordinate>(polygon);

                foreach (Coordinate point in intersectionPoints)
                {
                    if (IsInsidePolygon(point, polygon))
                    {
                        newPolygon.Add(point);
                    }
                }

                // Sorts by Atan2 angle in (-π, π] around the first intersection point; if that
                // list is empty, indexing it throws once ToList runs.
                newPolygon = newPolygon.OrderBy(p => Math.Atan2(p.Y - intersectionPoints[0].Y, p.X - intersectionPoints[0].X)).ToList();
                splitPolygons.Add(newPolygon);
            }

            return splitPolygons;
        }


        private static bool IsInsidePolygon(Coordinate point, List<Coordinate> polygon)
        {
            int count = 0;
            int n = polygon.Count;

            for (int i = 0; i < n; i++)
            {
                Coordinate p1 = polygon[i];
                Coordinate p2 = polygon[(i + 1) % n];

                // A point on any edge counts as inside, whatever the crossing count would be.
                if (IsPointOnSegment(point, p1, p2))
                    return true;

                // The half-open range (minY, maxY] counts a vertex shared by two edges once, and
                // skipping horizontal edges keeps the next division from dividing by zero.
                if (point.Y > Math.Min(p1.Y, p2.Y) && point.Y <= Math.Max(p1.Y, p2.Y) && point.X <= Math.Max(p1.X, p2.X) && p1.Y != p2.Y)
                {
                    // For square (0,0),(2,0),(2,2),(0,2) and point (1,1), only the edge at X=2
                    // crosses the ray, so the count is 1.
                    double xinters = (point.Y - p1.Y) * (p2.X - p1.X) / (p2.Y - p1.Y) + p1.X;
                    if (p1.X == p2.X || point.X <= xinters)
                    {
                        count++;
                    }
                }
            }

            // An odd number of crossings means inside.
            return count % 2 == 1;
        }

        private static bool IsPointOnSegment(Coordinate point, Coordinate p1, Coordinate p2)
        {
            // The tolerance grows with the edge's length, so rounding in the square roots still
            // counts as on the edge.
            return Math.Abs(Distance(point, p1) + Distance(point, p2) - Distance(p1, p2)) <= 1e-12 * Distance(p1, p2);
        }

        private static double Distance(Coordinate p1, Coordinate p2)
        {
            double dx = p1.X - p2.X;
            double dy = p1.Y - p2.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
