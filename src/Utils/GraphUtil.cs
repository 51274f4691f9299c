using System;
using System.Drawing;

namespace PdfEditor.Utils
{
    /// <summary>
    /// Plane geometry of the annotation and selection code, in screen coordinates (y grows downward).
    /// </summary>
    public static class GraphUtil
    {
        /// <summary>The rectangle spanned by two opposite corners given in any order.</summary>
        public static Rectangle DoublePoint2Rect(Point a, Point b)
        {
            return Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
        }

        public static RectangleF DoublePoint2Rect(PointF a, PointF b)
        {
            return RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
        }

        public static double Angle2Radian(double angle)
        {
            return angle * Math.PI / 180.0;
        }

        public static float Radian2Angle(double radian)
        {
            return (float)(radian * 180.0 / Math.PI);
        }

        public static float DistancePointToPoint(PointF a, PointF b)
        {
            return (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        /// <summary>Distance from p to the segment a-b.</summary>
        public static double DistancePointToSegment(PointF p, PointF a, PointF b)
        {
            float dx = b.X - a.X;
            float dy = b.Y - a.Y;
            float lengthSquared = dx * dx + dy * dy;
            if (lengthSquared == 0)
            {
                return DistancePointToPoint(p, a);
            }
            float t = Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / lengthSquared));
            return DistancePointToPoint(p, new PointF(a.X + t * dx, a.Y + t * dy));
        }

        /// <summary>Distance from p to the segment a-b.</summary>
        public static float Dot2LineDistance(PointF p, PointF a, PointF b)
        {
            return (float)DistancePointToSegment(p, a, b);
        }

        /// <summary>p lies on the segment a-b within allowError.</summary>
        public static bool PointOnLine(PointF p, PointF a, PointF b, float allowError)
        {
            return DistancePointToSegment(p, a, b) <= allowError;
        }

        /// <summary>z of the cross product a x b (twice the signed area of the triangle 0, a, b).</summary>
        public static float Cross(PointF a, PointF b)
        {
            return a.X * b.Y - a.Y * b.X;
        }

        /// <summary>The segments a1-a2 and b1-b2 cross each other (touching ends do not count).</summary>
        public static bool IsIntersect(PointF a1, PointF a2, PointF b1, PointF b2)
        {
            return Turn(b1, b2, a1) * Turn(b1, b2, a2) < 0 && Turn(a1, a2, b1) * Turn(a1, a2, b2) < 0;
        }

        /// <summary>Where the lines through a1-a2 and b1-b2 meet (a1 when they are parallel).</summary>
        public static PointF GetPointOfIntersection(PointF a1, PointF a2, PointF b1, PointF b2)
        {
            float denominator = Cross(Sub(a2, a1), Sub(b2, b1));
            if (denominator == 0)
            {
                return a1;
            }
            float t = Cross(Sub(b1, a1), Sub(b2, b1)) / denominator;
            return new PointF(a1.X + t * (a2.X - a1.X), a1.Y + t * (a2.Y - a1.Y));
        }

        /// <summary>Both lines join the same two points.</summary>
        public static bool IsSameLine(Line a, Line b)
        {
            return (a.pt1 == b.pt1 && a.pt2 == b.pt2) || (a.pt1 == b.pt2 && a.pt2 == b.pt1);
        }

        /// <summary>The path prev-cur-next turns clockwise at cur; area is the area of that triangle.</summary>
        public static bool IsBulge(PointF prev, PointF cur, PointF next, ref float area)
        {
            float turn = Turn(prev, cur, next);
            area = Math.Abs(turn) / 2;
            return turn > 0;
        }

        /// <summary>The path a-b-c turns clockwise on the screen.</summary>
        public static bool IsDeasil(PointF a, PointF b, PointF c)
        {
            return Turn(a, b, c) > 0;
        }

        public static PointF GetMidpoint(PointF a, PointF b)
        {
            return new PointF((a.X + b.X) / 2, (a.Y + b.Y) / 2);
        }

        /// <summary>Middle of the line a-b.</summary>
        public static PointF MidleLine(PointF a, PointF b)
        {
            return GetMidpoint(a, b);
        }

        public static Point PointSub(Point a, Point b)
        {
            return new Point(a.X - b.X, a.Y - b.Y);
        }

        public static Point CenterRect(Rectangle r)
        {
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        /// <summary>Position and size of r times zoom.</summary>
        public static Rectangle ZoomRect(Rectangle r, float zoom)
        {
            return Rectangle.Round(new RectangleF(r.X * zoom, r.Y * zoom, r.Width * zoom, r.Height * zoom));
        }

        public static PointF[] ZoomPoints(this PointF[] points, float zoom)
        {
            return Array.ConvertAll(points, p => new PointF(p.X * zoom, p.Y * zoom));
        }

        public static Point RectLeftTop(this Rectangle r) { return new Point(r.Left, r.Top); }
        public static Point RectRightTop(this Rectangle r) { return new Point(r.Right, r.Top); }
        public static Point RectLeftBottom(this Rectangle r) { return new Point(r.Left, r.Bottom); }
        public static Point RectRightBottom(this Rectangle r) { return new Point(r.Right, r.Bottom); }
        public static Point RectMidLeft(this Rectangle r) { return new Point(r.Left, r.Top + r.Height / 2); }
        public static Point RectMidRight(this Rectangle r) { return new Point(r.Right, r.Top + r.Height / 2); }
        public static Point RectMidTop(this Rectangle r) { return new Point(r.Left + r.Width / 2, r.Top); }
        public static Point RectMidBottom(this Rectangle r) { return new Point(r.Left + r.Width / 2, r.Bottom); }
        public static PointF RectLeftTop(this RectangleF r) { return new PointF(r.Left, r.Top); }
        public static PointF RectRightTop(this RectangleF r) { return new PointF(r.Right, r.Top); }

        /// <summary>z of (b - a) x (c - b): positive when a-b-c turns clockwise on the screen.</summary>
        private static float Turn(PointF a, PointF b, PointF c)
        {
            return Cross(Sub(b, a), Sub(c, b));
        }

        private static PointF Sub(PointF a, PointF b)
        {
            return new PointF(a.X - b.X, a.Y - b.Y);
        }
    }
}
