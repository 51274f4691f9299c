using PdfEditor.Base;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace PdfEditor.Controls.AnnotationCtrls
{
    /// <summary>
    /// 重定向标注控件
    /// </summary>
    public class PdfLinkCtrl : PdfAnnotation
    {
        private LinkStatus linkStatus;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 重定向标注控件构造函数
        /// </summary>
        public PdfLinkCtrl()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// 标注对象
        /// </summary>
        public override Annotation Annotation
        {
            get
            {
                return this.LinkAnnotation;
            }
            set
            {
                // The cast throws InvalidCastException for any annotation that is not a
                // LinkAnnotation.
                this.LinkAnnotation = (LinkAnnotation)value;
            }
        }

        /// <summary>
        /// 重定向标注对象
        /// </summary>
        [XmlIgnore]
        public virtual LinkAnnotation LinkAnnotation
        {
            get { return (PdfEditor.Base.LinkAnnotation)base.Annotation; }
            set { base.Annotation = value; }
        }
        /// <summary>
        /// 超链接状态
        /// </summary>
        public LinkStatus LinkStatus
        {
            get
            {
                return this.linkStatus;
            }
            set
            {
                // Assigning the current status does nothing, so repeated sets cause no extra
                // repaint.
                if (value != this.linkStatus)
                {
                    this.linkStatus = value;
                    // Invalidate only queues a repaint; the new status shows on the next paint.
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 绘制超链接选中状态矩形
        /// </summary>
        /// <param name="g"></param>
        /// <param name="penColor"></param>
        /// <param name="dashStyle"></param>
        private void DrawBounds(Graphics g, Color penColor, System.Drawing.Drawing2D.DashStyle dashStyle)
        {
            // The pen is disposed after each call, so every draw creates a new GDI pen.
            using (Pen p = new Pen(penColor, 2))
            {
                p.DashStyle = dashStyle;

                Rectangle r = this.ClientRectangle;
                // The pen is 2 pixels wide and centred on the path, so shrinking by one pixel on
                // each side keeps the whole stroke inside the client area.
                r.Inflate(-1, -1);

                g.DrawRectangle(p, r);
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
            this.components = new System.ComponentModel.Container();
        }
    }
}
