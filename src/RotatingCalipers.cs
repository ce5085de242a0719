using System;
using System.Collections.Generic;
using System.Linq;

namespace FortAnalysis
{
    public class Vector2
    {
        public double X { get;  set; }
        public double Y { get;  set; }
        public Vector2()
        {
        }
        public Vector2(double x, double y)
        {
            X = x;
            Y = y;
        }

    }
    public class RotatingCalipers2
    {
        /// <summary>
        /// Multiplies the lengths of edges 0-1 and 1-2, so corners 0, 1 and 2 must be consecutive.
        /// For example, (0,0), (4,0), (4,3) gives 4 * 3 = 12.
        /// </summary>
        public static double getArea(Vector2[] rectangle)
        {
            double a1 = rectangle[0].X - rectangle[1].X;
            double b1 = rectangle[0].Y - rectangle[1].Y;
            double a2 = rectangle[1].X - rectangle[2].X;
            double b2 = rectangle[1].Y - rectangle[2].Y;

            double side1 = Math.Sqrt(a1 * a1 + b1 * b1);
            double side2 = Math.Sqrt(a2 * a2 + b2 * b2);

            return side1 * side2;
        }

        /// <summary>
        /// Since the four calipers stay 90 degrees apart, a quarter turn covers every orientation.
        /// Each step adds one rectangle with corners in the order UP/RIGHT, LEFT/UP, DOWN/LEFT,
        /// RIGHT/DOWN.
        /// </summary>
        public static List<Vector2[]> getAllBoundingRectangles(ICollection<Vector2> points) //uses a Graham scan to find the convex hull before doing the O(n) algorithm. This process as a whole is O(nlogn)
        {
            List<Vector2[]> boundingRectangles = new List<Vector2[]>();
            List<Vector2> convexHull = GrahamScan.FindConvexHull(points.ToList());
            if (convexHull == null) //fewer than two points have no hull, so no rectangle
                return boundingRectangles;

            // The repeated first point makes the closing edge reachable as the last index pair.
            // getIndex stops before this copy, so it is never picked as a start vertex.
            convexHull.Add(convexHull[0]); //close the polygon

            // The start angles 90, 180, 270 and 0 are the right, top, left and bottom sides of the
            // axis-aligned box. Each caliper starts on the hull point extreme in that direction.
            Caliper UP = new Caliper(convexHull, getIndex(convexHull, Corner.UPPER_RIGHT), 90); //these four calipers represent the four corners of the bounding rectangle. 
                                                                                                //In addition, the actual coordinates of the respective corner will be the indexed point in the calipers.
                                                                                                //So, for the Upper_Right caliper, we can find the upper right corner of the rectangle at convexHull[index],
                                                                                                //And at a rotation of 90 degrees counter-clockwise from that caliper, we will encounter the UPPER_LEFT corner.
            Caliper LEFT = new Caliper(convexHull, getIndex(convexHull, Corner.UPPER_LEFT), 180);
            Caliper DOWN = new Caliper(convexHull, getIndex(convexHull, Corner.LOWER_LEFT), 270);
            Caliper RIGHT = new Caliper(convexHull, getIndex(convexHull, Corner.LOWER_RIGHT), 0);
            // RIGHT starts at 0 and only grows by theta, so its angle is the total rotation so
            // far.
            while (RIGHT.currentAngle < 90) //the current angle of the right caliper denotes how far the calipers have rotated. This method stops once the rectangle really has been rotated 90 degrees.
            {
                boundingRectangles.Add(new Vector2[] { RIGHT.getIntersection(UP), UP.getIntersection(LEFT), LEFT.getIntersection(DOWN), DOWN.getIntersection(RIGHT) }); //calculate the current intersects. this can be optimized for efficiency by only recalculating the changed intersects from the starting position in the loop.
                // Rotating by the smallest gap keeps every caliper on a hull vertex. Each
                // rectangle then has one side flush with a hull edge.
                double theta = getSmallestTheta(UP, LEFT, DOWN, RIGHT); //find the most optimal angle to rotate the calipers by (we could just rotate by 1 degree but that would be less efficient)
                UP.rotateBy(theta); //rotate all calipers by the optimal angle
                LEFT.rotateBy(theta);
                DOWN.rotateBy(theta);
                RIGHT.rotateBy(theta);
            }
            return boundingRectangles;
        }

        /// <summary>
        /// Returns null when no rectangle was produced. On equal areas the first rectangle found is
        /// kept.
        /// </summary>
        public static Vector2[] getMinimumBoundingRectangle(ICollection<Vector2> points) //this is literally just finding the min in the list of possible rectangles
        {
            List<Vector2[]> allBoundingRectangles = getAllBoundingRectangles(points);
            Vector2[] minimum = null;
            double min = Double.MaxValue;
            foreach (Vector2[] rectangle in allBoundingRectangles)
            {
                double area = getArea(rectangle);
                if (minimum == null || area < min)
                {
                    minimum = rectangle;
                    min = area;
                }
            }
            return minimum;
        }

        /// <summary>
        /// On ties the earlier argument wins. The value is not a problem for the others, because
        /// rotateBy advances every caliper whose own gap equals it.
        /// </summary>
        private static double getSmallestTheta(Caliper I, Caliper J, Caliper K, Caliper L) //this finds the minimum amount of degrees the calipers have to rotate before a new vertex is encountered by any calipers
        {
            double i = I.getDeltaAngleNextPoint();
            double j = J.getDeltaAngleNextPoint();
            double k = K.getDeltaAngleNextPoint();
            double l = L.getDeltaAngleNextPoint();

            if (i <= j && i <= k && i <= l)
                return i;
            else if (j <= k && j <= l)
                return j;
            else if (k <= l)
                return k;
            else
                return l;
        }

        protected class Caliper
        {
            private List<Vector2> convexHull;
            private int pointIndex;
            public double currentAngle;
            /// <summary>
            /// Tolerance in degrees for treating a caliper as horizontal or vertical, where the
            /// tangent is 0 or unbounded.
            /// </summary>
            private static double SIGMA = 0.00000001;
            public Caliper(List<Vector2> convexHull, int pointIndex, double currentAngle)
            {
                this.convexHull = convexHull;
                this.pointIndex = pointIndex;
                this.currentAngle = currentAngle;
            }

            /// <summary>
            /// Result is in [0, 360). For example, an edge from (0,0) to (0,-1) gives -90, which
            /// becomes 270.
            /// </summary>
            private double getAngleNextPoint() //get the angle of the edge to the next hull point relative to the horizontal in degrees
            {
                Vector2 point = convexHull[pointIndex];
                Vector2 nextPoint = convexHull[(pointIndex + 1) % convexHull.Count];
                double deltaX = nextPoint.X - point.X;
                double angle = Math.Atan2(nextPoint.Y - point.Y, deltaX) * 180 / Math.PI;

                if (angle >= 0)
                {
                    return angle;
                }
                return 360 + angle;


            }


            /// <summary>
            /// Intercept b of y = m*x + b through this caliper's current hull point.
            /// </summary>
            private double getConstant()
            {
                Vector2 point = convexHull[pointIndex];
                return point.Y - getSlope() * point.X;
            }

            public double getDeltaAngleNextPoint()
            {

                double angleNextPoint = getAngleNextPoint();
                // For example, a hull edge at 100 degrees and a caliper at 90 leave 10 degrees to
                // rotate.
                angleNextPoint = angleNextPoint < 0 ? 360 + angleNextPoint - currentAngle : angleNextPoint - currentAngle; //this line toggles the absolute angle of the caliper to be relative to the caliper
                if (angleNextPoint >= 0)
                    return angleNextPoint;
                // A negative gap becomes 360, so this caliper is not chosen as the smallest.
                return 360;
            }

            /// <summary>
            /// Neighbouring calipers are 90 degrees apart, so when one is vertical the other is
            /// horizontal. The special cases use that to avoid tan(90).
            /// </summary>
            public Vector2 getIntersection(Caliper that)
            {
                double intersectX;
                if (isVertical())
                    intersectX = convexHull[pointIndex].X;
                else if (isHorizontal())
                    intersectX = that.convexHull[that.pointIndex].X;
                else
                    intersectX = (that.getConstant() - getConstant()) / (getSlope() - that.getSlope());

                double intersectY;
                if (isVertical())
                    intersectY = that.getConstant();
                else if (isHorizontal())
                    intersectY = getConstant();
                else
                    intersectY = getSlope() * intersectX + getConstant();
                return new Vector2(intersectX, intersectY);
            }

            private double getSlope()
            {
                // Converts degrees to radians for Math.Tan.
                return Math.Tan(currentAngle * Math.PI / 180.0D);
            }

            private bool isHorizontal()
            {
                return Math.Abs(currentAngle - 0) < SIGMA || Math.Abs(currentAngle - 180) < SIGMA;
            }

            private bool isVertical()
            {
                return Math.Abs(currentAngle - 90) < SIGMA || Math.Abs(currentAngle - 270) < SIGMA;
            }

            public void rotateBy(double angle)
            {

                // Exact equality holds because theta came from this same call on this same caliper
                // state.
                if (getDeltaAngleNextPoint() == angle) //if we are incrementing by the minimum angle possible for the pair of calipers then increment the index
                    pointIndex = pointIndex + 1;
                // Keeps the angle in [0, 360) so the horizontal and vertical tests match.
                currentAngle = (currentAngle + angle) % 360;
            }
        }

        protected enum Corner { UPPER_RIGHT, UPPER_LEFT, LOWER_LEFT, LOWER_RIGHT }; //used to represent the four corners of the bounding rectangle

        /// <summary>
        /// Picks the extreme point for a corner, breaking ties on the other axis. UPPER_RIGHT means
        /// largest X, then largest Y.
        /// </summary>
        protected static int getIndex(List<Vector2> convexHull, Corner corner)
        {
            int currentIndex = 0;
            Vector2 currentPoint = convexHull[currentIndex];
            for (int i = 1; i < convexHull.Count - 1; i++)
            {
                Vector2 point = convexHull[i];
                bool assigned = false;
                switch (corner)
                {
                    case Corner.UPPER_RIGHT:
                        assigned = point.X > currentPoint.X || (point.X == currentPoint.X && point.Y > currentPoint.Y);
                        break;
                    case Corner.UPPER_LEFT:
                        assigned = point.Y > currentPoint.Y || (point.Y == currentPoint.Y && point.X < currentPoint.X);
                        break;
                    case Corner.LOWER_LEFT:
                        assigned = point.X < currentPoint.X || (point.X == currentPoint.X && point.Y < currentPoint.Y);
                        break;
                    case Corner.LOWER_RIGHT:
                        assigned = point.Y < currentPoint.Y || (point.Y == currentPoint.Y && point.X > currentPoint.X);
                        break;
                    default:
                        break;
                }
                if (assigned)
                {
                    currentIndex = i;
                    currentPoint = point;
                }
            }
            return currentIndex;
        }
    }
}
