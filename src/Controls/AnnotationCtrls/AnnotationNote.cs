/*
 * A small control that shows an annotation's author above its content, sized to fit both texts.
 * Setting PdfAnnotation measures the texts through ResetSize and subscribes to the annotation's
 * ContentChanged so later edits measure it again. OnPaint then draws using the sizes cached in
 * authorSize and contentSize. Text wider than MaxWidth is capped at that width, and its height
 * grows by one measured line per extra width step.
 */
using PdfEditor.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;
using WUL.Forms;

namespace PdfEditor.Controls.AnnotationCtrls
{
    public class AnnotationNote : GUserControl
    {
        PdfAnnotation annoCtrl;

        Size authorSize;
        Size contentSize;

        /// <summary>
        /// Default width cap in pixels; changing it through MaxWidth takes effect only at the next
        /// ResetSize.
        /// </summary>
        int maxWidth = 200;

        public AnnotationNote(PdfAnnotation pdfAnnotation)
        {
            InitializeComponent();
            this.PdfAnnotation = pdfAnnotation;
        }

        public PdfAnnotation PdfAnnotation
        {
            get
            {
                return annoCtrl;
            }
            set
            {
                if (value != annoCtrl)
                {
                    annoCtrl = value;
                    this.ResetSize();
                    // Subscribes on every new annotation set, so content edits re-run ResetSize
                    // and resize the control.
                    annoCtrl.Annotation.ContentChanged += Annotation_ContentChanged;
                }
            }
        }

        //Annotation
        public PdfEditor.Base.MarkupAnnotation Annotation
        {
            get
            {
                if (PdfAnnotation != null)
                {
                    // The cast throws InvalidCastException when the wrapped annotation is not a
                    // MarkupAnnotation.
                    return (PdfEditor.Base.MarkupAnnotation)PdfAnnotation.Annotation;
                }
                return null;
            }
        }

        // 最大宽度
        public int MaxWidth
        {
            get { return maxWidth; }
            set { maxWidth = value; }
        }

        /// <summary>
        /// 文字改变，重设bound
        /// </summary>
        void Annotation_ContentChanged(object sender, EventArgs e)
        {
            ResetSize();
        }

        /// <summary>
        /// 大小不能超过maxWidth,文本高度
        /// </summary>
        /// <param name="size"></param>
        /// <param name="maxWidth"></param>
        /// <returns></returns>
        public static Size With2Height(Size size, int maxWidth)
        {
            // Only a strictly narrower size passes unchanged. Otherwise the width becomes maxWidth
            // and the height is multiplied by the line count: 500x15 with maxWidth 200 gives
            // ceil(500/200)=3 lines, so 200x45; a width equal to maxWidth gives 1 line and keeps
            // its height.
            if (size.Width < maxWidth)
            {
                return size;
            }
            else
            {
                return new Size(maxWidth, size.Height * (int)Math.Ceiling(size.Width * 1.0f / maxWidth));
            }
        }

        //重设自己的大小
        void ResetSize()
        {
            if (Annotation != null)
            {
                authorSize = WUL.Forms.TextRenderer.MeasureText(Annotation.Author, Font);
                contentSize = WUL.Forms.TextRenderer.MeasureText(Annotation.Content, Font);
                authorSize = With2Height(authorSize, MaxWidth);
                contentSize = With2Height(contentSize, MaxWidth);
                // The control is as wide as the wider of the two capped texts.
                Width = authorSize.Width > contentSize.Width ? authorSize.Width : contentSize.Width;
                // The extra 10 pixels are the gap that OnPaint uses for the separator line at
                // authorSize.Height + 5 and the content's start at authorSize.Height + 10.
                Height = authorSize.Height + contentSize.Height + 10;
            }
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(SkinPaintEventArgs e)
        {
            base.OnPaint(e);

            if (Annotation != null)
            {
                e.Graphics.DrawString(Annotation.Author, Font, Brushes.Green, Point.Empty);
                // Drawing into a rectangle of contentSize lets DrawString wrap the content within
                // the capped width computed in ResetSize.
                e.Graphics.DrawString(Annotation.Content, Font, Brushes.Green, new Rectangle(new Point(0, authorSize.Height + 10), contentSize));
                e.Graphics.DrawLine(Pens.Red, new Point(0, authorSize.Height + 5), new Point(Width, authorSize.Height + 5));
                Rectangle rect = ClientRectangle;
                // Shrinking by one pixel keeps the border inside the client area, because
                // DrawRectangle covers width + 1 and height + 1 pixels.
                rect.Inflate(-1, -1);
                e.Graphics.DrawRectangle(Pens.Blue, rect);
            }
        }

        /// <summary>
        /// Visible改变，让其显示在最前面
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                // Raises the note above its sibling controls each time it is shown.
                this.BringToFront();
            }
        }

        /// <summary>
        /// Resource Release
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        // 设计器用到的变量
        private IContainer components = null;

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AnnotationNote
            // 
            this.Name = "AnnotationNote";
        }

        #endregion
    }
}
