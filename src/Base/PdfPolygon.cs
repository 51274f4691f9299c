/*
 * Models a polygon outline as an observable list of float points and keeps an integer bounding
 * rectangle in step with it. The constructor and the PolygonPoints setter attach a ListChanged
 * handler that calls ReCalcRect, and Offset calls it directly. The geometry queries (containment,
 * on-edge tests, area, self-intersection) all read the same list and treat the last point as
 * joined back to the first. GetSimplePolygons splits a self-crossing outline into closed rings: it
 * inserts crossing nodes after the edge they lie on, then cuts out each loop between two visits of
 * the same crossing. Low-level line tests come from GraphUtil.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using PdfEditor.Utils;

namespace PdfEditor.Base
{
    [Serializable]
    public class PdfPolygon
    {
        /// <summary>
        /// Backing list. Its ListChanged event is the hook that keeps Rect current, so any
        /// replacement list must go through the PolygonPoints setter.
        /// </summary>
        private List2<PointF> polygonPoints = new List2<PointF>();

        public PdfPolygon()
        {
            polygonPoints.ListChanged += new EventHandler<EventArgs>(polygonPoints_ListChanged);
            AnnotationPath = new PolygonAnnotationPath();
        }

        #region public properties

        public List2<PointF> PolygonPoints
        {
            get { return polygonPoints; }
            set
            {
                // Detaches the handler from the outgoing list, so later edits to that list no
                // longer change this polygon's Rect.
                if (polygonPoints != null)
                    polygonPoints.ListChanged -= new EventHandler<EventArgs>(polygonPoints_ListChanged);
                polygonPoints = value;
                // The new list gets the same handler, and Rect is recomputed from it.
                polygonPoints.ListChanged += new EventHandler<EventArgs>(polygonPoints_ListChanged);
                ReCalcRect();
            }
        }

        //对象实际占用的区域
        public List<List<PointNode>> SimplePolygons
        {
            get
            {
                // Recomputed on every read, including the self-intersection test, so cache the
                // result if it is read in a loop.
                return GetSimplePolygons(this);
            }
        }

        /// <summary>
        /// Bounding box of the points. It is set only by ReCalcRect and is Rectangle.Empty when
        /// there are no points.
        /// </summary>
        public Rectangle Rect
        {
            get;
            protected set;
        }

        protected PolygonAnnotationPath AnnotationPath
        {
            get;
            set;
        }

        #endregion

         #region public functions

        public void Draw(Graphics g)
        {
            OnDraw(g);
        }

        /// <summary>
        /// Scans every point for the extremes, then truncates each to int, so the box can be
        /// smaller than the true extent. Points (1.7, 2) and (4.9, 6) give X=1, Y=2, Width=3,
        /// Height=4.
        /// </summary>
        public void ReCalcRect()
        {
            if (polygonPoints == null || polygonPoints.Count == 0)
            {
                Rect = Rectangle.Empty;
                return;
            }

            float minX, maxX, minY, maxY;
            minX = polygonPoints[0].X;
            maxX = polygonPoints[0].X;
            minY = polygonPoints[0].Y;
            maxY = polygonPoints[0].Y;

            foreach (PointF pt in polygonPoints)
            {
                if (pt.X < minX)
                    minX = pt.X;
                if (pt.X > maxX)
                    maxX = pt.X;
                if (pt.Y < minY)
                    minY = pt.Y;
                if (pt.Y > maxY)
                    maxY = pt.Y;
            }

            Rect = Rectangle.FromLTRB((int)minX, (int)minY, (int)maxX, (int)maxY);
        }

        /// <summary>
        /// Closes the outline by appending a copy of the first point when the last one differs. A
        /// single point, or a list that is already closed, is left alone. Two distinct points
        /// become three and then report Flushed.
        /// </summary>
        public void Flush()
        {
            //如果首尾坐标相等，则说明多边形已经闭合
            if (polygonPoints.Count > 1 && polygonPoints[0] != polygonPoints[polygonPoints.Count - 1])
                polygonPoints.Add(polygonPoints[0]);
        }

        /// <summary>
        /// PointF is a struct, so each point is copied, shifted and written back through the
        /// indexer. ReCalcRect is then called directly so that Rect follows the move.
        /// </summary>
        public void Offset(int x, int y)
        {
            PointF pt = PointF.Empty;
            for (int i = 0; i < polygonPoints.Count; ++i)
            {
                pt = polygonPoints[i];
                pt.X += x;
                pt.Y += y;
                polygonPoints[i] = pt;
            }

            ReCalcRect();
        }

        public bool PointInPolygon(PointF pt)
        {
            return PointInPolygon(pt, polygonPoints);
        }

        public bool PointOnPolygon(PointF pt)
        {
            return PointOnPolygon(pt, 0);
        }

        /// <summary>
        /// Tests each edge, including the closing edge from the last point back to index 0 through
        /// the modulo. allowError is passed to GraphUtil.PointOnLine as its tolerance; the
        /// one-argument overload uses 0.
        /// </summary>
        public bool PointOnPolygon(PointF pt, float allowError)
        {
            for (int i = 0; i < polygonPoints.Count; ++i)
            {
                if (GraphUtil.PointOnLine(pt, polygonPoints[i], polygonPoints[(i + 1) % polygonPoints.Count], allowError))
                    return true;
            }

            return false;
        }

        #endregion

        #region public Properties

        /// <summary>
        /// Uses GetShoelaceArea rather than the ear-clipping GetPolygonArea, so the point list is
        /// not modified.
        /// </summary>
        public double PolygonArea
        {
            get
            {
                return GetShoelaceArea(polygonPoints);
            }
        }

        /// <summary>
        /// Works on a fresh array copy of the points, made on each read.
        /// </summary>
        public bool IsIntersectSelf
        {
            get
            {
                return IsIntersectSelfPolygon(polygonPoints.ToArray());
            }
        }

        /// <summary>
        /// 判断闭合多边形
        /// </summary>
        public bool Flushed
        {
            get
            {
                return (polygonPoints.Count > 2 && polygonPoints[0] == polygonPoints[polygonPoints.Count - 1]);
            }
        }

        #endregion

        #region static public functions

        //如果本身是一个相交的多边形，则通过该函数分离成几个单一的多边形
        public static List<List<PointNode>> GetSimplePolygons(PdfPolygon polygon)
        {
            List<List<PointNode>> ret = new List<List<PointNode>>();
            List<PointNode> pts = new List<PointNode>();

            // Every original vertex becomes a node tagged with its index in PolygonPoints.
            for (int i = 0; i < polygon.PolygonPoints.Count; ++i)
            {
                pts.Add(new PointNode() { Location = polygon.PolygonPoints[i], SrcIndex = i });
            }

            // A simple outline is returned as a single ring of its vertex nodes, without a repeat
            // of the first node at the end.
            if (polygon.IsIntersectSelf)
            {
                List<PointNode> iPts = new List<PointNode>();

                // For edge j (from vertex j to j+1), the n-3 edges starting at j+2 are exactly the
                // non-adjacent ones. Each crossing pair is therefore found twice, once from each
                // edge, with L1 and L2 swapped.
                for (int n = polygon.PolygonPoints.Count, j = 0; j < n; ++j)
                {
                    iPts.Clear();
                    int m = n - 3;
                    int k = j + 2;
                    for (; m > 0; --m)
                    {
                        PointF ptA = polygon.PolygonPoints[k % n];
                        PointF ptB = polygon.PolygonPoints[(k + 1) % n];
                        PointF pt;
                        if (GraphUtil.IsIntersect(polygon.PolygonPoints[j], polygon.PolygonPoints[(j + 1) % n], ptA, ptB))
                        {
                            pt = GraphUtil.GetPointOfIntersection(polygon.PolygonPoints[j], polygon.PolygonPoints[(j + 1) % n], ptA, ptB);

                            PointNode node = new PointNode();
                            node.IsIntersectPoint = true;
                            node.Location = pt;
                            Line l1 = new Line() { pt1 = polygon.PolygonPoints[j], pt2 = polygon.PolygonPoints[(j + 1) % n] };
                            Line l2 = new Line();
                            l2.pt1 = ptA;
                            l2.pt2 = ptB;
                            node.L1 = l1;
                            node.L2 = l2;
                            // Len is the distance from vertex j along edge j. It orders several
                            // crossings that fall on the same edge.
                            node.Len = Math.Sqrt((pt.X - polygon.PolygonPoints[j].X) * (pt.X - polygon.PolygonPoints[j].X) + (pt.Y - polygon.PolygonPoints[j].Y) * (pt.Y - polygon.PolygonPoints[j].Y));
                            bool bIns = false;

                            int ind;
                            // Insertion sort keeps iPts in ascending Len, so crossings nearer
                            // vertex j come first.
                            for (ind = 0; ind < iPts.Count; ++ind)
                            {
                                if (node.Len <= iPts[ind].Len)
                                {
                                    iPts.Insert(ind, node);
                                    bIns = true;
                                    break;
                                }
                            }

                            if (!bIns)
                            {
                                iPts.Add(node);
                            }
                        }
                        ++k;
                    }

                    if (iPts.Count > 0)
                    {
                        int x = iPts.Count - 1;
                        // Vertex j+1 has moved right by the number of nodes already inserted
                        // (pts.Count minus n), so y is its current index. Inserting from the last
                        // node back to the first at y leaves the nodes in ascending Len order just
                        // before that vertex.
                        int y = j + 1 + pts.Count - polygon.PolygonPoints.Count;
                        if (y < pts.Count)
                        {
                            for (; x >= 0; --x)
                            {
                                pts.Insert(y, iPts[x]);
                            }
                        }
                        else
                        {
                            // The closing edge has no following vertex inside the list, so its
                            // crossings are appended to the end instead.
                            for (; x >= 0; --x)
                            {
                                pts.Add(iPts[x]);
                            }
                        }
                    }
                }

                // Example: for A(0,0), B(2,2), C(2,0), D(0,2), if GraphUtil reports AB and CD
                // crossing at X, the first pass gives A, X, B, C, X', D. The loop below then
                // yields the ring X, B, C, X' and the remainder A, X', D, A.
                List<PointNode> tmpPts = new List<PointNode>();

                // Walks the expanded outline. When a crossing repeats an earlier crossing still
                // held in tmpPts, everything from that earlier node onward is moved out as one
                // loop and closed with the current node. The current node stays in tmpPts as the
                // junction.
                for (int i = 0; i < pts.Count; ++i)
                {
                    PointNode n = pts[i];
                    if (n.IsIntersectPoint)
                    {
                        for (int j = 0, cnt = tmpPts.Count; j < cnt; ++j)
                        {
                            PointNode n1 = tmpPts[j];
                            if (n1.IsIntersectPoint && IsSamePointNode(n1, n))
                            {
                                List<PointNode> t = new List<PointNode>();
                                // cnt shrinks as each element at index m is moved out, so the loop
                                // runs until the tail from j is empty. The shrunken cnt also ends
                                // the outer search.
                                for (int m = j; m < cnt; --cnt)
                                {
                                    t.Add(tmpPts[m]); tmpPts.RemoveAt(m);
                                }

                                t.Add(n);
                                ret.Add(t);
                            }
                        }
                    }
                    tmpPts.Add(n);
                }
                // The nodes that remain are closed by repeating their first node and added as the
                // last ring.
                tmpPts.Add(tmpPts[0]);
                ret.Add(tmpPts);
            }
            else
            {
                ret.Add(pts);
            }

            return ret;
        }



        #region protected functions

        /// <summary>
        /// DrawLines draws an open polyline, so the last point joins the first only after Flush.
        /// Fewer than two points draw nothing, because DrawLines needs at least two. Draw forwards
        /// here, so overrides replace the drawing.
        /// </summary>
        protected virtual void OnDraw(Graphics g)
        {
            Pen pen = Pens.Red;
            if (PolygonPoints.Count < 2)
                return;
            g.DrawLines(pen, PolygonPoints.ToArray());
        }

        #endregion

        #region private functions

        /// <summary>
        /// Two crossing nodes match when they lie on the same pair of edges, in either order. This
        /// is how the two reports of one crossing, one from each edge's pass, are paired. Vertex
        /// nodes have null lines and never match.
        /// </summary>
        private static bool IsSamePointNode(PointNode n1, PointNode n2)
        {
            return n1.L1 != null && n1.L2 != null && n2.L1 != null && n2.L2 != null &&
                ((GraphUtil.IsSameLine(n1.L1, n2.L1) && GraphUtil.IsSameLine(n1.L2, n2.L2)) ||
                                (GraphUtil.IsSameLine(n1.L2, n2.L1) && GraphUtil.IsSameLine(n1.L1, n2.L2)));
        }


        /// <summary>
        /// Keeps Rect in step with every change event raised by the list.
        /// </summary>
        private void polygonPoints_ListChanged(object sender, EventArgs e)
        {
            ReCalcRect();
        }

        //判断多边形是否是自相交的
        public static bool IsIntersectSelfPolygon(PointF[] polygon)
        {
            // Compares each edge with its n-3 non-adjacent edges, including the closing edge. With
            // three or fewer points m starts at 0 or below, so no pair is tested and the result is
            // false.
            int n = polygon.Length;
            int m = 0;
            for (int i = 0; i < n; ++i)
            {
                m = n - 3;
                int k = i + 2;
                for (; m > 0; --m)
                {
                    if (GraphUtil.IsIntersect(polygon[i], polygon[(i + 1) % n], polygon[k % n], polygon[(k + 1) % n]))
                        return true;

                    ++k;
                }
            }

            return false;
        }

        //判断一个点是否在多边形内部
        public static bool PointInPolygon(PointF pt, List<PointF> polygon)
        {
            // Ray casting: counts edges whose crossing with the horizontal line through pt lies
            // strictly to its right, and an odd count means inside. Example: for the square (0,0),
            // (10,0), (10,10), (0,10) and pt (5,5), only the edge at x=10 counts, so c=1 and the
            // point is inside.
            if (polygon == null)
                return false;

            int i, j;
            int c = 0;
            int n = polygon.Count;
            // Fewer than three points enclose no area, so the answer is false.
            if (n < 3)
                return false;

            for (i = 0; i < n; i++)
            {
                j = (i + 1) % n;
                PointF ptA = polygon[i];     //当前点
                PointF ptB = polygon[j];     //下一个点
                // Horizontal edges are skipped. Their crossing is undefined, and the division
                // below would have a zero denominator.
                if (ptA.Y == ptB.Y)
                    continue;

                if (pt.Y < Math.Min(ptA.Y, ptB.Y))
                    continue;

                if (pt.Y > Math.Max(ptA.Y, ptB.Y))
                    continue;

                // The x where this edge meets the horizontal line through pt, computed in double.
                double x = (double)(pt.Y - ptA.Y) * (double)(ptB.X - ptA.X) / (ptB.Y - ptA.Y) + ptA.X;
                if (x > pt.X)
                    ++c;
            }

            return (c % 2 == 1);
        }



        /// <summary>
        /// Ear clipping. It repeatedly finds a vertex that GraphUtil.IsBulge accepts, adds the area
        /// that call reports through ar, and removes that vertex from the list passed in, so the
        /// caller's list is consumed. It stops at two points, or when no vertex qualifies, and then
        /// returns the area found so far.
        /// </summary>
        public static double GetPolygonArea(List<PointF> polygon)
        {
            double area = 0;
            float ar = 0;
            while (polygon.Count > 2)
            {
                bool clipped = false;
                for (int n = polygon.Count, i = 0; i < n; ++i)
                {
                    if (GraphUtil.IsBulge(polygon[(i - 1 + n) % n], polygon[i], polygon[(i + 1) % n], ref ar))
                    {
                        area += ar;
                        polygon.RemoveAt(i);
                        clipped = true;
                        break;
                    }
                }
                if (!clipped)
                    break;
            }

            return area;
        }

        /// <summary>
        /// Sums GraphUtil.Cross over every edge, including the wrap from the last point back to the
        /// first. It then halves the absolute total, so the sign of the sum does not matter. Fewer
        /// than two points give 0.
        /// </summary>
        public static float GetShoelaceArea(List<PointF> polygon)
        {
            float area = 0;
            int n = polygon.Count;
            if (n < 2)
                return 0;

            for (int i = 0; i < n; ++i)
            {
                area += GraphUtil.Cross(polygon[i], polygon[(i + 1) % n]);
            }

            return Math.Abs(area) / 2;
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// A point on the expanded outline built by GetSimplePolygons. It is either an original vertex
    /// (SrcIndex set, lines null) or a crossing (IsIntersectPoint, Len and both edges set).
    /// </summary>
    public class PointNode
    {
        public PointF Location;
        /// <summary>
        /// Distance from the start vertex of L1 to a crossing; left at 0 for vertices.
        /// </summary>
        public double Len;
        public bool IsIntersectPoint;
        public int SrcIndex;
        /// <summary>
        /// L1 is the edge being scanned when the crossing was found, and L2 is the edge it met.
        /// </summary>
        public Line L1;
        public Line L2;
    }
}
