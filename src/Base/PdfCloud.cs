/*
 * Draws a polygon annotation as a cloud, an outline of arcs through the polygon points, by way of
 * the inherited AnnotationPath. It passes the path's arc and line drawing events through, so
 * outside handlers can change each piece as it is drawn. It also has geometry helpers: the angle
 * at a vertex between two segments, and a choice of the largest polygon, by GetShoelaceArea, from
 * lists of PointNode. That choice returns the source index of the first node that is not an
 * intersection. CloudPointInfo is a plain record of the angles of each arc at an intersection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PdfEditor.Base
{
    /// <summary>
    /// PDF中的云形标记
    /// </summary>
    [Serializable]
    public class PdfCloud : PdfPolygon
    {
        public PdfCloud()
        {
        }

        #region 绘图方面的成员
        // 为了绘制的美观，故在PdfAnnotation这层的OnDraw中，就不调用到其基层的OnDraw方法

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="g"></param>
        protected override void OnDraw(Graphics g)
        {
            // Every arc and line is drawn by AnnotationPath, so handlers attached through DrawArc
            // and DrawLine see each piece.
            AnnotationPath.DrawCloud(g, PolygonPoints);
        }

        /// <summary>
        /// 圆弧路径
        /// </summary>
        public PolygonAnnotationPath CloudAnnotationPath
        {
            get { return AnnotationPath; }
        }

        /// <summary>
        /// 得到两条线的夹角
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <param name="pt3"></param>
        /// <returns></returns>
        public float GetAngleOfTwoLines(PointF pt1, PointF pt2, PointF pt3)
        {
            // Builds vectors from the vertex pt2 to pt1 and to pt3, then takes acos of their dot
            // product over the product of their lengths, giving radians. Example: pt1 (1,0), pt2
            // (0,0), pt3 (0,1) gives dot 0, so the result is acos(0) ≈ 1.5708. If pt1 or pt3
            // equals pt2, the divisor is zero and the result is NaN.
            float x1 = pt1.X - pt2.X;
            float y1 = pt1.Y - pt2.Y;

            float x2 = pt3.X - pt2.X;
            float y2 = pt3.Y - pt2.Y;

            double cosSita = (x1 * x2 + y1 * y2) / (Math.Sqrt(x1 * x1 + y1 * y1) * Math.Sqrt(x2 * x2 + y2 * y2));

            double acos = Math.Acos(cosSita); //0~PI
            return (float)acos;
        }

        /// <summary>
        /// 选出具有最大面积的多边形的起点索引
        /// </summary>
        /// <param name="polygons"></param>
        /// <returns></returns>
        public int GetSrcIndexFormMaxArea(List<List<PointNode>> polygons)
        {
            // Only a strictly larger positive area wins, so ties keep the earlier polygon. If no
            // polygon has a positive area, or the list is empty, 0 is returned.
            int index = 0;
            double maxArea = 0;
            double area = 0;

            List<PointF> polygonPts;
            foreach (List<PointNode> pts in polygons)
            {
                polygonPts = new List<PointF>();
                foreach (PointNode pn in pts)
                {
                    polygonPts.Add(pn.Location);
                }
                area = GetShoelaceArea(polygonPts);
                if (area > maxArea)
                {
                    maxArea = area;
                    // Takes the SrcIndex of the first node that is not an intersection. If every
                    // node is an intersection, index keeps the value from the last winner.
                    foreach (PointNode pn in pts)
                    {
                        if (!pn.IsIntersectPoint)
                        {
                            index = pn.SrcIndex;
                            break;
                        }
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// 选出具有最大面积的多边形
        /// </summary>
        /// <param name="polygons"></param>
        /// <returns></returns>
        public PdfPolygon GetMaxAreaPolygon(List<List<PointNode>> polygons, ref int srcIndex)
        {
            PdfPolygon poly = new PdfPolygon();

            // If no polygon has a positive area, srcIndex stays 0 and the new poly is returned
            // unchanged.
            srcIndex = 0;//起点索引

            double maxArea = 0;
            double area = 0;

            List<PointF> polygonPts;
            foreach (List<PointNode> pts in polygons)
            {
                polygonPts = new List<PointF>();
                
                int srcIndexOfThis = 0;
                bool QuitLoop = false;
                // Shows whether one or more intersection nodes come before the first original
                // node. Example: nodes [intersection, original SrcIndex 5, …] give 4, while
                // [original 5, …] gives 5.
                bool intersectSide = false;
                foreach (PointNode pn in pts)
                {
                    if (!QuitLoop)
                    {
                        if (!pn.IsIntersectPoint)
                        {
                            QuitLoop = true;
                            if (intersectSide)
                            {
                                //表明第0和最后1个才是原来路径的起点和闭合点
                                //这个多边形的路径起点和终点为-1
                                srcIndexOfThis = pn.SrcIndex - 1;
                            }
                            else
                            {
                                srcIndexOfThis = pn.SrcIndex;
                            }
                        }
                        else
                        {
                            intersectSide = true;
                        }
                    }

                    // Every node location is collected; QuitLoop only stops the index search, not
                    // the point collection.
                    polygonPts.Add(pn.Location);
                }

                area = GetShoelaceArea(polygonPts);

                if (area > maxArea)
                {
                    maxArea = area;
                    // The earlier winner's points are cleared first so they are not mixed with the
                    // new, larger polygon's points.
                    poly.PolygonPoints.Clear();
                    poly.PolygonPoints.AddRange(polygonPts.ToArray());
                    srcIndex = srcIndexOfThis;
                }
            }

            return poly;
        }
        #endregion 绘图方面的成员

        #region events
        /// <summary>
        /// 圆弧的绘制事件，外界好进行修改
        /// </summary>
        public event DrawArcEventHandle DrawArc
        {
            //使用多点接收
            add { AnnotationPath.DrawArc += value; }
            // Handlers are stored on AnnotationPath, not on this object, so they go with the path
            // instance that AnnotationPath returns at the time of the add or remove.
            remove { AnnotationPath.DrawArc -= value; }
        }

        /// <summary>
        /// 直线的绘制事件，外界好进行修改
        /// </summary>
        public event DrawLineEventHandle DrawLine
        {
            //使用多点接收
            add { AnnotationPath.DrawLine += value; }
            // As with DrawArc, line handlers are added to and removed from AnnotationPath.
            remove { AnnotationPath.DrawLine -= value; }
        }
        #endregion events
    }

    /// <summary>
    /// 记录绘制云形状轮廓是与交点相交的那一半圆的之前的角度和离开交点相交那一半圆后的角度偏移量
    /// 直接对云形上的点进行修改
    /// </summary>
    public class CloudPointInfo
    {
        /// <summary>
        /// 圆弧是否经过这个交点
        /// </summary>
        public bool UnLine;//云形如果是1条线，是否有圆弧与其相交

        public int Singn;//-1，就把角度@---@轮到360-@

        public float StartAngle;    //圆弧从这个交点开始的角度@《@@@》@
        public float StartAngleOfCoordinate;//直接赋值绘图区角度（在坐标系统中）

        public float MidStartAngle;//起始角度《|《---》|》 中间起始伸出角度

        public float SweepAngle;//圆弧在这个交点经过的角度

        public float EndAngle;     //离开交点开始的角度《@@@@》
        public float EndAngleOfCoordinate;//直接赋值绘图区角度（在坐标系统中）

        public float OffsetAngle; //走到终点后的偏移角度，用于修正角度《》@《~~~》@
    }
}
