/*
 * Displays and edits a freehand ink PDF annotation inside a resizable container control. Assigning
 * the annotation stores it in the base class and hooks its path's VectorChanged event, so later
 * path edits resize the container to fit. When the container bounds change, OnBoundChanged moves
 * the ink if the size is unchanged, or scales it around a corner that stayed put. It then
 * recomputes the annotation rectangle from the stroked path and raises the annotation-changed
 * event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using PdfEditor.Utils;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using nsPDFEditor_CLR;
using PdfEditor.Base;
using PdfEditor.BLL;
using PdfEditor.Controls.GraphicCtrls;

namespace PdfEditor.Controls.AnnotationCtrls
{
    /// <summary>
    /// 墨迹注释控件
    /// </summary>
    public class PdfInkCtrl : PdfAnnotation
    {
        private System.ComponentModel.IContainer components;

        public PdfInkCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// PDF墨迹注释（重写基类属性）
        /// </summary>
        public override Annotation Annotation
        {
            get
            {
                return this.InkAnnotation;
            }
            set
            {
                // Callers must pass an InkAnnotation; any other Annotation type makes this
                // explicit cast throw InvalidCastException.
                this.InkAnnotation = (InkAnnotation)value;
            }
        }

        /// <summary>
        /// PDF墨迹注释（强类型）
        /// </summary>
        public virtual InkAnnotation InkAnnotation
        {
            get
            {
                // The as cast yields null when the base holds a non-ink annotation or none at all,
                // which is why callers test for null.
                return base.Annotation as InkAnnotation;
            }
            set
            {
                base.Annotation = value;
                // Subscribing here routes every later path edit to InkPath_VectorChanged, which
                // keeps ContentBounds matched to the annotation rectangle.
                this.InkAnnotation.InkPath.VectorChanged += new EventHandler(InkPath_VectorChanged);
            }
        }

        /// <summary>
        /// 是否可被鼠标拖动
        /// </summary>
        /// <param name="mouseLocation"></param>
        /// <returns></returns>
        protected override bool GetIsCanDrag(Point mouseLocation)
        {
            // Vertex handles take priority: a press on a handle returns false so it is treated as
            // a resize, not a move.
            foreach (PdfVertex v in this.vertexList)
            {
                if (v.VertexRect.Contains(mouseLocation))
                    return false;
            }

            return this.ContentRect.Contains(mouseLocation);
        }

        /// <summary>
        /// 图元平移监听
        /// </summary>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        protected override void OnGraphicOffset(float dx, float dy)
        {
            base.OnGraphicOffset(dx, dy);
        }

        /// <summary>
        /// 绘制注释最柢层
        /// </summary>
        /// <param name="g"></param>
        protected override void OnDrawAnnotation(Graphics g)
        {
            base.OnDrawAnnotation(g);
            // Drawn after the base layer so the light blue outline of the annotation rectangle
            // sits on top.
            if (Annotation != null)
                g.DrawRectangle(Pens.LightSkyBlue, Rectangle.Ceiling(Annotation.Rect));
        }

        /// <summary>
        /// 容器边框变化监听
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBoundChanged(EventArgs e)
        {
            if (this.InkAnnotation != null)
            {
                Rectangle boundRect = this.ContentBounds;
                Rectangle inkRect = Rectangle.Ceiling(this.InkAnnotation.Rect);

                // Pixel slack for deciding which corner stayed fixed while the user resized with a
                // handle.
                int distanceTolerance = 3; //容差

                // An equal size means a plain move, so the ink is shifted by the difference
                // between the two top-left corners and no scaling is done.
                if (boundRect.Size == inkRect.Size)
                {
                    //只移动，则不计算相对位置
                    Point start = GraphUtil.RectLeftTop(boundRect);
                    Point end = GraphUtil.RectLeftTop(inkRect);
                    Point distance = GraphUtil.PointSub(start, end);

                    InkAnnotation.Offset(distance.X, distance.Y);
                }
                //计算缩放
                else if (GraphUtil.DistancePointToPoint(GraphUtil.RectLeftTop(inkRect), GraphUtil.RectLeftTop(boundRect)) < distanceTolerance)
                {
                    // Corners are tested in the order top-left, bottom-left, top-right,
                    // bottom-right, and the first match wins. Example: ink 100x50 and bounds
                    // 150x50 with the same top-left corner give a scale of 1.5 by 1.0 anchored
                    // there. If no corner lies within tolerance, the ink is neither moved nor
                    // scaled.
                    InkAnnotation.Scale((float)boundRect.Width / (float)inkRect.Width, (float)boundRect.Height / (float)inkRect.Height, GraphUtil.RectLeftTop(inkRect));
                }
                else if (GraphUtil.DistancePointToPoint(GraphUtil.RectLeftBottom(inkRect), GraphUtil.RectLeftBottom(boundRect)) < distanceTolerance)
                {
                    InkAnnotation.Scale((float)boundRect.Width / (float)inkRect.Width, (float)boundRect.Height / (float)inkRect.Height, GraphUtil.RectLeftBottom(inkRect));
                }
                else if (GraphUtil.DistancePointToPoint(GraphUtil.RectRightTop(inkRect), GraphUtil.RectRightTop(boundRect)) < distanceTolerance)
                {
                    InkAnnotation.Scale((float)boundRect.Width / (float)inkRect.Width, (float)boundRect.Height / (float)inkRect.Height, GraphUtil.RectRightTop(inkRect));
                }
                else if (GraphUtil.DistancePointToPoint(GraphUtil.RectRightBottom(inkRect), GraphUtil.RectRightBottom(boundRect)) < distanceTolerance)
                {
                    InkAnnotation.Scale((float)boundRect.Width / (float)inkRect.Width, (float)boundRect.Height / (float)inkRect.Height, GraphUtil.RectRightBottom(inkRect));
                }

                InkAnnotation.ParentPage.Document.GetAnnotations();
                List<List<PointF>> arcList = InkAnnotation.InkPath.Arcs;
                // ConvertInkList takes an array with one point list per stroke.
                List<PointF>[] arcs = arcList.ToArray();

                GraphicsPath gp = ClrAnnotations.ConvertInkList(arcs);
                // With fewer than two path points, the rectangle, the bounds and the change event
                // are all left untouched.
                if (gp.PointCount > 1)
                {
                    using (Pen pen = new Pen(Color.Red, (float)AppSetting.Insance.InkDefProperty.BorderStyleWidth))
                    {
                        // GetBounds with a pen widens the box by the stroke width taken from the
                        // default ink settings. The identity matrix applies no transform, and the
                        // pen colour has no effect.
                        InkAnnotation.Rect = gp.GetBounds(new Matrix(), pen);
                    }

                    ContentBounds = Rectangle.Ceiling(InkAnnotation.Rect);
                    // Notifies listeners only after the rectangle and the bounds agree again.
                    OnAnnotationChanged(new AnnotEventArgs(Annotation));
                }
            }
        }

        private void InkPath_VectorChanged(object sender, EventArgs e)
        {
            // Ceiling rounds the float rectangle outward so the container fully covers the ink.
            this.ContentBounds = Rectangle.Ceiling(this.InkAnnotation.Rect);
            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
