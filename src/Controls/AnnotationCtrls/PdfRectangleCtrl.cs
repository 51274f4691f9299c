/*
 * Hosts a RectangleAnnotation in the PdfAnnotation base control, storing it in the base Annotation
 * slot and reading it back by cast. Whether a mouse press can drag the control depends on the
 * fill: a transparent inner color defers to the base test, while a filled rectangle is hit-tested
 * here. Each move raises AnnotationChanged, and drawing adds a light sky blue outline of the
 * annotation's bounds.
 */
using System;
using PdfEditor.Base;
using PdfEditor.Controls.GraphicCtrls;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace PdfEditor.Controls.AnnotationCtrls
{
    /// <summary>
    /// 矩形标注控件
    /// </summary>
    public class PdfRectangleCtrl : PdfAnnotation
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 矩形标注控件构造函数
        /// </summary>
        public PdfRectangleCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 矩形标注对象
        /// </summary>
        public override PdfEditor.Base.Annotation Annotation
        {
            get
            {
                return RectangleAnnotation;
            }
            set
            {
                // The cast throws InvalidCastException if the value is some other Annotation type.
                RectangleAnnotation = (PdfEditor.Base.RectangleAnnotation)value;
            }
        }

        /// <summary>
        /// 矩形标注对象
        /// </summary>
        [XmlIgnore]
        public virtual PdfEditor.Base.RectangleAnnotation RectangleAnnotation
        {
            // Fails the same way if base.Annotation holds some other annotation type.
            get { return (PdfEditor.Base.RectangleAnnotation)base.Annotation; }
            set { base.Annotation = value; }
        }

        /// <summary>
        /// 检测鼠标是否按在该控件上，
        /// true：覆盖前面的控件处理
        /// false：继续执行下一个控件
        /// </summary>
        /// <param name="mouseLocation"></param>
        /// <returns></returns>
        protected override bool GetIsCanDrag(Point mouseLocation)
        {
            // Compares ARGB values rather than Color objects, so only a fully transparent white
            // fill counts as unfilled.
            if (RectangleAnnotation.InnerColor.ToArgb() == Color.Transparent.ToArgb())
            {
                return base.GetIsCanDrag(mouseLocation);
            }
            else
            {
                // A press on a vertex handle returns false so that, per the summary above,
                // handling passes on instead of dragging the body.
                foreach (PdfVertex item in this.vertexList)
                {
                    if (item.VertexRect.Contains(mouseLocation))
                        return false;
                }
                // For a filled rectangle, any point inside ContentRect claims the drag, not just
                // the border.
                if (this.ContentRect.Contains(mouseLocation))
                    return true;
                return false;
            }
        }

        /// <summary>
        /// 移动并触发事件AnnotationChanged(e);
        /// </summary>
        /// <param name="e">鼠标事件</param>
        protected override void OnMovedGraphic(MouseEventArgs e)
        {
            base.OnMovedGraphic(e);

            // Raised only after the base move handling has finished.
            this.OnAnnotationChanged(new AnnotEventArgs(this.Annotation));
        }

        /// <summary>
        /// 矩形标注绘制
        /// </summary>
        /// <param name="g">绘制目标</param>
        protected override void OnDrawAnnotation(Graphics g)
        {
            base.OnDrawAnnotation(g);
            //绘制标注区域
            if (Annotation != null)
            {
                // Rectangle.Ceiling rounds each value up, so Rect (10.2, 5.7, 30.1, 20.0) is drawn
                // as (11, 6, 31, 20).
                g.DrawRectangle(Pens.LightSkyBlue, Rectangle.Ceiling(Annotation.Rect));
            }
        }

        /// <summary>
        /// 释放对象
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PdfRectangleCtrl
            // 
            this.Name = "PdfRectangleCtrl";
        }
    }
}
