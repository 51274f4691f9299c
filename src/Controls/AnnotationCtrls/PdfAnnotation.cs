using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PdfEditor.Base;
using PdfEditor.Controls.GraphicCtrls;

namespace PdfEditor.Controls.AnnotationCtrls
{
    /// <summary>
    /// Control laid over a page for one selected annotation: its bounds are the annotation's
    /// rectangle (page view coordinates), it is moved and resized on release, and it reports each
    /// change with AnnotationChanged so the page stores it. The page itself renders the
    /// annotation; the controls draw the selection.
    /// </summary>
    public class PdfAnnotation : PdfGraphicsCtrl
    {
        private Annotation annotation;
        private PdfPopupAnnotCtrl popupAnnotCtrl;

        public PdfAnnotation()
        {
            this.RealTimeMove = false;
            // Transparent, so the rendered page shows through around the drawn selection.
            this.SetStyle(ControlStyles.Opaque, false);
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// 获取或设置，这个控件关联的 Annotation; setting it places the control on its rectangle
        /// </summary>
        public virtual Annotation Annotation
        {
            get
            {
                return this.annotation;
            }
            set
            {
                this.annotation = value;
                if (value != null)
                {
                    this.ContentBounds = Rectangle.Ceiling(value.Rect);
                }
            }
        }

        /// <summary>
        /// The pop-up note of a markup annotation, made when the control is put on a page view;
        /// null for annotations without one.
        /// </summary>
        public PdfPopupAnnotCtrl PopupAnnotCtrl
        {
            get
            {
                return this.popupAnnotCtrl;
            }
        }

        /// <summary>
        /// Distance in pixels from a thin shape within which the mouse still takes it.
        /// </summary>
        protected int DistanceCanMove
        {
            get
            {
                return 5;
            }
        }

        public event EventHandler<AnnotEventArgs> AnnotationChanged;

        public event EventHandler<AnnotEventArgs> DeleteButtonClicked;

        /// <summary>
        /// Makes the control that matches the annotation's type; types without their own control
        /// get a plain PdfAnnotation, which can still be moved, resized and deleted.
        /// </summary>
        public static PdfAnnotation FromAnnotation(Annotation annot)
        {
            PdfAnnotation ctrl;
            switch (annot.AnnotType)
            {
                case AnnotationType.Text:
                    ctrl = new PdfBubbleCtrl();
                    break;
                case AnnotationType.FreeText:
                    ctrl = new PdfFreeTextCtrl();
                    break;
                case AnnotationType.Line:
                    ctrl = new PdfLineCtrl();
                    break;
                case AnnotationType.Square:
                    ctrl = new PdfRectangleCtrl();
                    break;
                case AnnotationType.Circle:
                    ctrl = new PdfEllipesCtrl();
                    break;
                case AnnotationType.Polygon:
                case AnnotationType.PolyLine:
                    ctrl = new PdfPolygonCtrl();
                    break;
                case AnnotationType.Highlight:
                    ctrl = new PdfHighlightCtrl();
                    break;
                case AnnotationType.Underline:
                    ctrl = new PdfUnderlineCtrl();
                    break;
                case AnnotationType.StrikeOut:
                    ctrl = new PdfStrikethroughCtrl();
                    break;
                case AnnotationType.Ink:
                    ctrl = new PdfInkCtrl();
                    break;
                case AnnotationType.Link:
                    ctrl = new PdfLinkCtrl();
                    break;
                default:
                    ctrl = new PdfAnnotation();
                    break;
            }
            ctrl.Annotation = annot;
            return ctrl;
        }

        protected virtual void OnAnnotationChanged(AnnotEventArgs e)
        {
            EventHandler<AnnotEventArgs> handler = this.AnnotationChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnDeleteButtonClicked(AnnotEventArgs e)
        {
            EventHandler<AnnotEventArgs> handler = this.DeleteButtonClicked;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Called whenever the control's position or size changes.
        /// </summary>
        protected virtual void OnBoundChanged(EventArgs e)
        {
        }

        /// <summary>
        /// Draws over the annotation; g works in page view coordinates, like Annotation.Rect.
        /// </summary>
        protected virtual void OnDrawAnnotation(Graphics g)
        {
        }

        /// <summary>
        /// Outlines the control's content, for kinds without grips to show the selection.
        /// </summary>
        protected void DrawSelectedFrame(Graphics g, Pen pen)
        {
            Rectangle rect = this.ContentBounds;
            rect.Width -= 1;
            rect.Height -= 1;
            g.DrawRectangle(pen, rect);
        }

        protected override void DrawContent(Graphics g)
        {
            base.DrawContent(g);
            GraphicsState state = g.Save();
            g.TranslateTransform(-this.Left, -this.Top);
            this.OnDrawAnnotation(g);
            g.Restore(state);
        }

        /// <summary>
        /// Moves the annotation, then puts the control on its new rectangle (ink has already
        /// followed its strokes, so it is not moved twice).
        /// </summary>
        protected override void OnGraphicOffset(float dx, float dy)
        {
            MarkupAnnotation markup = this.Annotation as MarkupAnnotation;
            if (markup == null)
            {
                base.OnGraphicOffset(dx, dy);
                return;
            }
            markup.Offset((int)dx, (int)dy);
            this.ContentBounds = Rectangle.Ceiling(markup.Rect);
        }

        /// <summary>
        /// After a resize by a grip the annotation takes the new rectangle, unless a subclass has
        /// already made them agree (ink rescales its strokes itself).
        /// </summary>
        protected override void DefaultVertex_EndDrag(object sender, VertexDragEventArgs e)
        {
            base.DefaultVertex_EndDrag(sender, e);
            if (this.Annotation != null && Rectangle.Ceiling(this.Annotation.Rect) != this.ContentBounds)
            {
                this.Annotation.Rect = this.ContentBounds;
                this.OnAnnotationChanged(new AnnotEventArgs(this.Annotation));
            }
        }

        protected override void OnCanMoveChanged(EventArgs e)
        {
            base.OnCanMoveChanged(e);
            this.Cursor = this.CanMove ? Cursors.SizeAll : Cursors.Default;
        }

        /// <summary>
        /// OnBoundChanged runs once a change of Bounds, Location or Size is complete. Mono later
        /// reports the window system's echoes of earlier bounds as size/location changes too;
        /// those are not passed on, or an intermediate state would be applied again.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            Rectangle oldBounds = this.Bounds;
            base.SetBoundsCore(x, y, width, height, specified);
            if (this.Bounds != oldBounds)
            {
                this.OnBoundChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Once on a page view, a markup annotation with a pop-up gets its pop-up control there
        /// (hidden until opened); a pop-up left open on the page for the same note is reused.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            PdfPageView pageView = this.Parent as PdfPageView;
            MarkupAnnotWithPopup markup = this.Annotation as MarkupAnnotWithPopup;
            if (pageView != null && markup != null && markup.PopupAnnot != null && this.popupAnnotCtrl == null)
            {
                this.popupAnnotCtrl = pageView.GetPopupCtrl(markup.PopupAnnot);
                if (this.popupAnnotCtrl == null)
                {
                    this.popupAnnotCtrl = new PdfPopupAnnotCtrl(this);
                    if (!markup.PopupAnnot.Rect.IsEmpty)
                    {
                        this.popupAnnotCtrl.Bounds = Rectangle.Ceiling(markup.PopupAnnot.Rect);
                    }
                    this.popupAnnotCtrl.DeleteButtonClicked += (sender, e2) => this.OnDeleteButtonClicked(new AnnotEventArgs(this.Annotation));
                    this.popupAnnotCtrl.PopAnnotChanged += (sender, e2) => this.OnAnnotationChanged(new AnnotEventArgs(this.Annotation));
                    pageView.GControls.Add(this.popupAnnotCtrl);
                }
            }
        }

        /// <summary>
        /// A double click opens the pop-up note, which then stays open.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (this.popupAnnotCtrl != null)
            {
                this.popupAnnotCtrl.Visible = true;
                this.popupAnnotCtrl.PopType = PopType.DoubleClick;
            }
        }
    }
}
