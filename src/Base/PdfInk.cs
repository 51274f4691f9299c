/*
 * Keeps a freehand ink mark as a list of strokes, each a polyline of PointF, and draws, erases,
 * scales and moves it. Erase sends each stroke through EraseArc, which walks it segment by segment
 * against a circular eraser using IsPointInCircle, DistancePoint2Segment and
 * IntersectionSegment2Circle, and cuts the stroke at the circle crossings into separate pieces.
 * Erase, Scale and Offset each build a fresh set of strokes, hand it to the Arcs setter, and then
 * raise VectorChanged. The static geometry helpers are public and keep no state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

namespace PdfEditor.Base {
    public class PdfInk {
        /// <summary>
        /// This field is never reassigned, so the getter always hands out this same list object.
        /// Callers who edit it directly change the ink without raising VectorChanged.
        /// </summary>
        private List<List<PointF>> innerArcs = new List<List<PointF>>();
        public List<List<PointF>> Arcs {
            get { return innerArcs; }
            set {
                // Passing back the list the getter returned skips CopyList, so the internal list
                // is never given to it as both arguments.
                if (value != innerArcs) {
                    Utils.CommonTools.CopyList(innerArcs, value);
                }
            }
        }

        public PdfInk() {
        }

        public PdfInk(List<List<PointF>> arcPts) {
            // Goes through the setter, so arcPts is given to CopyList rather than stored as the
            // field.
            Arcs = arcPts;
        }

        private EventHandler vectorChanged;

        /// <summary>
        /// Raised by Erase, Scale and Offset once they have replaced the strokes; neither the Arcs
        /// setter nor the constructors raise it.
        /// </summary>
        public event EventHandler VectorChanged {
            add { vectorChanged += value; }
            remove { vectorChanged -= value; }
        }

        /// <summary>
        /// DrawLines is given each stroke as it is. A stroke with fewer than two points is skipped,
        /// since DrawLines does not accept it.
        /// </summary>
        public void Draw(Graphics g, Pen pen) {
            foreach (List<PointF> arc in innerArcs) {
                if (arc.Count > 1) g.DrawLines(pen, arc.ToArray());
            }
        }

        public void Erase(PointF erasePoint, float eraseRadius) {
            // The surviving pieces are gathered in a separate list and assigned only after the
            // loop, so the list being enumerated is not changed during the loop.
            List<List<PointF>> all = new List<List<PointF>>();
            List<List<PointF>> newArcs = null;
            foreach (List<PointF> arc in Arcs) {
                newArcs = EraseArc(arc, erasePoint, eraseRadius);
                if (newArcs != null && newArcs.Count > 0) {
                    foreach (List<PointF> pureArc in newArcs) {
                        // EraseArc can return empty or one-point pieces, for example a single
                        // empty piece when the whole stroke lies inside the eraser; these are
                        // dropped here.
                        if (pureArc != null && pureArc.Count > 1) {
                            all.Add(pureArc);
                        }
                    }
                }
            }
            if (Arcs != all) {
                Arcs = all;
                OnVectorChanged(EventArgs.Empty);
            }
        }

        public void Scale(float scaleX, float scaleY, PointF fixPoint) {
            List<List<PointF>> all = new List<List<PointF>>();
            List<PointF> arc;
            foreach (List<PointF> oldArc in Arcs) {
                // Null and empty strokes are dropped, but one-point strokes are kept, unlike in
                // Erase.
                if (oldArc != null && oldArc.Count > 0) {
                    arc = new List<PointF>();
                    foreach (PointF pt in oldArc) {
                        // Each point keeps its offset from fixPoint, scaled per axis: with
                        // fixPoint (10,10), point (20,30), scaleX 2 and scaleY 0.5, the result is
                        // (30,20).
                        arc.Add(new PointF(fixPoint.X + (pt.X - fixPoint.X) * scaleX,
                            fixPoint.Y + (pt.Y - fixPoint.Y) * scaleY));
                    }
                    all.Add(arc);
                }
            }
            Arcs = all;
            OnVectorChanged(EventArgs.Empty);
        }

        public void Offset(float x, float y) {
            List<List<PointF>> all = new List<List<PointF>>();
            List<PointF> arc;
            foreach (List<PointF> oldArc in Arcs) {
                if (oldArc != null && oldArc.Count > 0) {
                    arc = new List<PointF>();
                    foreach (PointF pt in oldArc) {
                        arc.Add(new PointF(pt.X + x, pt.Y + y));
                    }
                    all.Add(arc);
                }
            }
            Arcs = all;
            OnVectorChanged(EventArgs.Empty);
        }

        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < innerArcs.Count; i++) {
                // Each stroke becomes one CRLF-terminated line: its index, then its points with no
                // separator between them.
                sb.Append(string.Format("Arc({0}):", i));
                for (int j = 0; j < innerArcs[i].Count; j++) {
                    sb.Append(innerArcs[i][j].ToString());
                }
                sb.Append("\r\n");
            }
            return sb.ToString();
        }

        protected virtual void OnVectorChanged(EventArgs e) {
            if (vectorChanged != null) vectorChanged(this, e);
        }

        public static double DistancePoint2Point(PointF pt1, PointF pt2) {
            float length_x = pt1.X - pt2.X;
            float length_y = pt1.Y - pt2.Y;
            // The differences are float and the square root is taken in double; (0,0) to (3,4)
            // gives 5.
            return Math.Sqrt(length_x * length_x + length_y * length_y);
        }

        public static double DistancePoint2Segment(PointF pt, PointF segPt1, PointF segPt2) {
            return Utils.GraphUtil.DistancePointToSegment(pt, segPt1, segPt2);
        }

        public static double Quad(double x) {
            return x * x;
        }

        public static double Sqrt(double x) {
            return Math.Sqrt(x);
        }

        /// <summary>
        /// 判断点是否在圆内(圆上算做在内)
        /// </summary>
        public static bool IsPointInCircle(PointF pt, PointF circleCenter, float circleRadius) {
            double distance = DistancePoint2Point(pt, circleCenter);
            return distance <= circleRadius;
        }

        /// <summary>
        /// Returns null when the infinite line misses the circle, an empty array when it meets the
        /// circle but no meeting point lies on the segment, and otherwise one or two points. When
        /// two are returned, the first has the larger x, or in the vertical case the larger y.
        /// </summary>
        public static PointF[] IntersectionSegment2Circle(PointF linePt1, PointF linePt2,
            PointF cirleCenter, float circleRadius) {
            float point1_x = linePt1.X, point1_y = linePt1.Y, point2_x = linePt2.X, point2_y = linePt2.Y;
            float circleCenter_x = cirleCenter.X, circleCenter_y = cirleCenter.Y, radius = circleRadius;
            float min_Y = Math.Min(point1_y, point2_y), max_Y = Math.Max(point1_y, point2_y);
            float min_X = Math.Min(point1_x, point2_x), max_X = Math.Max(point1_x, point2_x);
            float root1_x = 0, root2_x = 0, root1_y = 0, root2_y = 0;
            bool intersection1 = false, intersection2 = false;
            // 直线是竖直的
            if (point1_x == point2_x) {
                root1_x = root2_x = point1_x;
                // For a vertical line x is fixed, so the half chord length squared is r² − (x −
                // cx)².
                double h2 = Quad(radius) - Quad(point1_x - circleCenter_x);
                if (h2 < 0) return null;
                h2 = Sqrt(h2);
                root1_y = (float)(circleCenter_y + h2);
                root2_y = (float)(circleCenter_y - h2);
            } // 直线是横竖或者倾斜
            else {
                float k = (point2_y - point1_y) / (point2_x - point1_x); //方程直线的斜率和截距
                float b = point1_y - k * point1_x;
                float b2 = b - circleCenter_y;
                // Substituting y = kx + b into (x − cx)² + (y − cy)² = r² gives (k²+1)x² + (2k(b −
                // cy) − 2cx)x + cx² + (b − cy)² − r² = 0. Segment (0,0)-(10,0) with center (5,0)
                // and r 2 gives a=1, b=−10, c=21, a discriminant of 16, and roots x=7 and x=3.
                double para_a = Quad(k) + 1;
                double para_b = 2 * k * b2 - 2 * circleCenter_x;
                double para_c = Quad(circleCenter_x) + Quad(b2) - Quad(radius);
                double det_d = Quad(para_b) - 4 * para_a * para_c; //配方法解一元二次方程 
                if (det_d < 0) return null;
                det_d = Sqrt(det_d);
                root1_x = (float)((-para_b + det_d) / (2 * para_a));
                root2_x = (float)((-para_b - det_d) / (2 * para_a));
                root1_y = point1_y + k * (root1_x - point1_x);
                root2_y = point1_y + k * (root2_x - point1_x);
            }
            // A point of the line counts as on the segment only if it lies in the segment's
            // bounding box. A tangent line gives two equal roots, and both are kept.
            intersection1 = root1_x >= min_X && root1_x <= max_X && root1_y >= min_Y && root1_y <= max_Y;
            intersection2 = root2_x >= min_X && root2_x <= max_X && root2_y >= min_Y && root2_y <= max_Y;
            if (intersection1 && intersection2) {
                return new PointF[] { new PointF(root1_x, root1_y), new PointF(root2_x, root2_y) };
            }
            else if (intersection1) {
                return new PointF[] { new PointF(root1_x, root1_y) };
            }
            else if (intersection2) {
                return new PointF[] { new PointF(root2_x, root2_y) };
            }
            else {
                return new PointF[0];
            }
        }

        /// <summary>
        /// Returns null for a null or empty stroke. Otherwise it returns the pieces of the stroke
        /// that lie outside the circle, in stroke order; each piece that enters or leaves the
        /// circle ends or starts at the crossing point.
        /// </summary>
        public static List<List<PointF>> EraseArc(List<PointF> arc,
            PointF erasePoint, float eraseRadius) {
            if (arc == null || arc.Count == 0) return null;
            List<List<PointF>> resultArc = new List<List<PointF>>();
            List<PointF> pureArc = new List<PointF>();
            resultArc.Add(pureArc);
            bool isPt1InEraseRegion = IsPointInCircle(arc[0], erasePoint, eraseRadius);
            bool isPt2InEraseRegion = false;
            if (!isPt1InEraseRegion) {
                pureArc.Add(arc[0]);
            }
            for (int i = 1; i < arc.Count; i++) {
                // Repeated points are skipped, so no zero-length segment reaches the intersection
                // code. Leaving the inside flag untouched here is harmless because the point
                // equals the previous one.
                if (arc[i] == arc[i - 1]) continue;
                isPt2InEraseRegion = IsPointInCircle(arc[i], erasePoint, eraseRadius);
                if (isPt1InEraseRegion && isPt2InEraseRegion) {
                }
                else if (isPt1InEraseRegion && !isPt2InEraseRegion) {
                    // Leaving the circle: the crossing point starts the piece begun when the
                    // stroke entered, or the first piece if the stroke starts inside.
                    PointF[] interPts = IntersectionSegment2Circle(arc[i - 1], arc[i], erasePoint, eraseRadius);
                    if (interPts != null && interPts.Length > 0) {
                        pureArc.AddRange(interPts);
                    }
                    pureArc.Add(arc[i]);
                }
                else if (!isPt1InEraseRegion && isPt2InEraseRegion) {
                    // Entering the circle: the crossing closes the current piece, and an empty
                    // piece waits for the point where the stroke leaves.
                    PointF[] interPts = IntersectionSegment2Circle(arc[i - 1], arc[i], erasePoint, eraseRadius);
                    if (interPts != null && interPts.Length > 0) {
                        pureArc.AddRange(interPts);
                    }
                    pureArc = new List<PointF>();
                    resultArc.Add(pureArc);
                }
                else {
                    // Both ends lie outside the circle; if the segment stays at least one radius
                    // from the centre, it does not pass through the circle.
                    if (DistancePoint2Segment(erasePoint, arc[i - 1], arc[i]) >= eraseRadius) {
                        pureArc.Add(arc[i]);
                    }
                    else {
                        PointF[] interPts = IntersectionSegment2Circle(arc[i - 1], arc[i], erasePoint, eraseRadius);
                        if (interPts == null) {

                        }
                        else if (interPts.Length == 0) {
                            pureArc.Add(arc[i]);
                        }
                        else if (interPts.Length == 2) {
                            // The crossing nearer the previous point closes the current piece, and
                            // the farther one starts a new piece. For (0,0)-(10,0) and the eraser
                            // at (5,0) with r 2, the pieces become [.., (0,0), (3,0)] and [(7,0),
                            // (10,0)].
                            if (DistancePoint2Point(arc[i - 1], interPts[0]) < DistancePoint2Point(arc[i - 1], interPts[1])) {
                                pureArc.Add(interPts[0]);
                                pureArc = new List<PointF>();
                                pureArc.Add(interPts[1]);
                                pureArc.Add(arc[i]);
                                resultArc.Add(pureArc);
                            }
                            else {
                                pureArc.Add(interPts[1]);
                                pureArc = new List<PointF>();
                                pureArc.Add(interPts[0]);
                                pureArc.Add(arc[i]);
                                resultArc.Add(pureArc);
                            }
                        }
                    }
                }
                // The current point's state becomes the previous point's state for the next
                // segment, so each point is tested against the circle once.
                isPt1InEraseRegion = isPt2InEraseRegion;
            }
            return resultArc;
        }


    }
}
