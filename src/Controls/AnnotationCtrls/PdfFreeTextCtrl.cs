using System;
using System.Drawing;
using System.Windows.Forms;
using PdfEditor.Base;

namespace PdfEditor.Controls.AnnotationCtrls
{
    /// <summary>
    /// 文本框标注控件: moved and resized as an object; in TextEdit mode (double click, or right
    /// after drawing) the keys type into the box's text layout.
    /// </summary>
    public class PdfFreeTextCtrl : PdfAnnotation
    {
        private FreeTextEditMode editMode = FreeTextEditMode.Normal;
        private FreeTextLayout freeTextLayout;

        public override Annotation Annotation
        {
            get
            {
                return this.FreeTextAnnotation;
            }
            set
            {
                this.FreeTextAnnotation = (FreeTextAnnotation)value;
            }
        }

        public virtual FreeTextAnnotation FreeTextAnnotation
        {
            get
            {
                return (FreeTextAnnotation)base.Annotation;
            }
            set
            {
                base.Annotation = value;
            }
        }

        /// <summary>
        /// TextEdit takes the keyboard focus and stops moving by mouse; leaving it allows moving
        /// again.
        /// </summary>
        public FreeTextEditMode EditMode
        {
            get
            {
                return this.editMode;
            }
            set
            {
                if (value != this.editMode)
                {
                    this.editMode = value;
                    this.CanMove = value != FreeTextEditMode.TextEdit;
                    if (value == FreeTextEditMode.TextEdit)
                    {
                        this.Focus();
                    }
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// The text layout of the box, got from the page's annotation manager once the control is
        /// on a page view; null before that.
        /// </summary>
        public FreeTextLayout FreeTextLayout
        {
            get
            {
                PdfPageView pageView = this.Parent as PdfPageView;
                if (this.freeTextLayout == null && pageView != null)
                {
                    this.freeTextLayout = pageView.LibAnnotationMgr.GetFreeTextLayout(this.FreeTextAnnotation, (int)this.FreeTextAnnotation.ParentPage.PageNumber);
                }
                return this.freeTextLayout;
            }
        }

        /// <summary>
        /// Selects the whole text, so what is typed next replaces it.
        /// </summary>
        public void SelectAllText()
        {
            if (this.FreeTextLayout != null)
            {
                this.FreeTextLayout.SelectAll();
            }
        }

        protected override void OnMovedGraphic(MouseEventArgs e)
        {
            base.OnMovedGraphic(e);
            this.OnAnnotationChanged(new AnnotEventArgs(this.Annotation));
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            this.EditMode = FreeTextEditMode.TextEdit;
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.EditMode = FreeTextEditMode.Normal;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                this.EditMode = FreeTextEditMode.Normal;
            }
        }

        /// <summary>
        /// Each typed character (Backspace deletes, Enter breaks the line) goes into the layout
        /// and is stored at once, so the page shows the text as it is typed.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (this.editMode != FreeTextEditMode.TextEdit || this.FreeTextLayout == null)
            {
                return;
            }
            if (e.KeyChar == '\b')
            {
                this.FreeTextLayout.DeleteAChar(DeleteCharType.BackSpace);
            }
            else if (!char.IsControl(e.KeyChar) || e.KeyChar == '\r')
            {
                this.FreeTextLayout.InsertChars(e.KeyChar.ToString());
            }
            else
            {
                return;
            }
            e.Handled = true;
            this.OnAnnotationChanged(new AnnotEventArgs(this.Annotation));
        }

        protected override void OnDrawAnnotation(Graphics g)
        {
            base.OnDrawAnnotation(g);
            using (Pen pen = new Pen(Color.LightSkyBlue))
            {
                // A dashed frame tells that keys go into the text.
                if (this.editMode == FreeTextEditMode.TextEdit)
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                }
                this.DrawSelectedFrame(g, pen);
            }
        }
    }
}
