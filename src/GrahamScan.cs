using System;
using System.Collections.Generic;

namespace FortAnalysis
{
// GrahamScan.cs
// Another main member of the Convex Hull class of algorithms
//
// Each such algorithm constructs a path around the outside hull of a list of input points.
//
//Code references the book:
//Handbook Of Discrete and Computational Geometry (2003)
    public abstract class GrahamScan
    {
        #region Class Variables

        //Internal structures used for calculations
        private class GrahamPointData : IComparable
        {
            public double X;
            public double Y;
            /// <summary>
            /// K is the slope from P0, and Distance is the squared distance from P0.
            /// </summary>
            public double K;
            public double Distance;

            public GrahamPointData(Vector2 point)
            {
                X = point.X;
                Y = point.Y;
                K = 0.0;
                Distance = 0.0;
            }

            public void fromVector2(Vector2 point)
            {
                X = point.X;
                Y = point.Y;
            }

            /// <summary>
            /// Sorts by ascending slope from P0. For equal slopes the farther point comes first, so
            /// the nearer points on that ray follow and get dropped in the scan.
            /// </summary>
            public int CompareTo(Object obj)
            {
                GrahamPointData point2 = (GrahamPointData)obj;
                if (K < point2.K)
                    return -1;

                if (K > point2.K)
                    return 1;

                // K must be equal, check the distance
                if (Distance > point2.Distance)
                    return -1;

                if (Distance < point2.Distance)
                    return 1;

                return 0;
            }

            public Vector2 ToVector2()
            {
                return new Vector2(X, Y);
            }
        }
        #endregion

        #region Class Methods
        /// <summary>
        /// Returns null for null input or fewer than two points. Otherwise the hull starts at P0
        /// and is not closed.
        /// </summary>
        public static List<Vector2> FindConvexHull(IEnumerable<Vector2> lPoints)
        {
            //Basic validation
            if (lPoints == null) return null;

            // Convert to GrahamPoint
            List<GrahamPointData> InternalPointList = new List<GrahamPointData>();

            foreach (var point in lPoints)
            {
                InternalPointList.Add(new GrahamPointData(point));
            }


            // To cover microscopic cases
            if (InternalPointList.Count <= 1) return null;

            // Find the P0 point, the one with the smallest x coordinate and remove it from the list
            int indexP0 = 0;
            // P0 is leftmost, lowest on ties, so every other point has deltaX >= 0. Slope then
            // orders them by angle around P0, from straight down to straight up.
            GrahamPointData P0 = InternalPointList[0];

            for (int i = 1, iCount = InternalPointList.Count; i < iCount; i++)
            {
                if (InternalPointList[i].X < P0.X || (InternalPointList[i].X == P0.X && InternalPointList[i].Y < P0.Y))
                {
                    P0 = InternalPointList[i];
                    indexP0 = i;
                }
            }

            // Remove the 'minimum' point from the list
            InternalPointList.RemoveAt(indexP0);

            // Calculate the distance from P0 to each remaining point
            for (int i = 0, iCount = InternalPointList.Count; i < iCount; i++)
            {
                double deltaX = InternalPointList[i].X - P0.X;
                double deltaY = InternalPointList[i].Y - P0.Y;

                // The squared distance is only compared, so no square root is needed.
                InternalPointList[i].Distance = deltaX * deltaX + deltaY * deltaY;
                // Points directly above P0 get +infinity and sort last. Duplicates of P0 also land
                // here with Distance 0.
                InternalPointList[i].K = deltaX == 0 ? double.PositiveInfinity : deltaY / deltaX; // delta X == 0 would divide by zero, so handle it explicitly
            }


            // Sort the remaining points by value of K 
            //   where K = the ratio of the delta Y and delta X  (P0                  to Point(n))
            // Use IComparable  
            InternalPointList.Sort();

            // Push the first 2 into a stack and process the rest
            List<GrahamPointData> gScanStack = new List<GrahamPointData>() { P0, InternalPointList[0] };

            // The first sorted point, with the lowest slope and farthest on a tie, is the second
            // hull vertex.
            InternalPointList.RemoveAt(0);

            // Stack uses 'peek' which means the last item on the stack [List]
            GrahamPointData p1 = gScanStack[0];
            GrahamPointData p2 = gScanStack[1];

            // Iterate through the remaining points and remove the concave ones
            while (InternalPointList.Count != 0)
            {
                // Pick off the top Point
                GrahamPointData p3 = InternalPointList[0];

                // As per the algorithm pop it off
                if (p3.K == p2.K || p3.Distance == 0.0)
                {
                    // A slope equal to p2's means the point is on the same ray from P0 and nearer,
                    // so it is discarded. Distance 0 is a copy of P0.
                    InternalPointList.RemoveAt(0);
                }
                else
                {
                    // Check to see if this new Point contributes to a convex
                    if ((p3.X - p1.X) * (p2.Y - p3.Y) - (p2.X - p3.X) * (p3.Y - p1.Y) < 0)
                    {
                        // It does, p3 goes to the stack
                        InternalPointList.RemoveAt(0);
                        gScanStack.Add(p3);
                        p1 = p2;
                        p2 = p3;
                    }
                    else
                    {
                        // Not the case, p2 is removed because it creates a [local] concave, p1 & p3 now pushed into the stack
                        gScanStack.RemoveAt(gScanStack.Count - 1);
                        // p3 stays at the front of the list and is retested against the new top
                        // two points.
                        p2 = p1;
                        p1 = gScanStack[gScanStack.Count - 2];
                    }
                }
            }


            // Return results in the same format as previous
            List<Vector2> lConvexHull = new List<Vector2>();

            // Give back the Vector2 list
            foreach (GrahamPointData convexPoint in gScanStack)
            {
                lConvexHull.Add(convexPoint.ToVector2());
            }

            return lConvexHull;
        }
        #endregion
    }
}
