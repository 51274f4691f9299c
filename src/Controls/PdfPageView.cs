/*
 * Paints the live preview of a shape annotation while it is being drawn on a PDF page, plus
 * floating notes for annotations and URI links, and runs commands over the annotation controls on
 * the page. DrawAnnotations picks a shape drawer from PageStatus.AnnotationStatus. Each drawer
 * reads the point fields in this class (endpoints, polygon and cloud vertices, a trailing pointer
 * point) and styles its pen from the defaults in AppSetting.Insance. The cloud preview is built by
 * a PdfCloud whose DrawArc callbacks add arcs to currentPath, which is then stroked. The public
 * commands walk the hosted annotation controls to delete them, open their popups, save their
 * properties as defaults, or find a popup control. OnAnnotFinished raises AnnotFinish and then
 * selects the finished annotation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using WUL.Ctrls;
using WUL.Forms;
using PdfEditor.Base;
using PdfEditor.BLL;
using PdfEditor.Controls.AnnotationCtrls;
using PdfEditor.Forms;
using PdfEditor.Utils;
using nsPDFEditor_CLR;

namespace PdfEditor.Controls
{
    public partial class PdfPageView : GUserControl
    {
        #region const define

        private const Int32 ShortUrlMaxLen = 69;

        private const String InsertTextInitValue = "New Text";

        private const Int32 CaretWidth = 3;

        #endregion

        #region storage variable for draw annotation

        /// <summary>
        /// First endpoint of the line being drawn; DrawLine strokes from here to linePoint2 once
        /// the status reaches SelectedLinePoint1.
        /// </summary>
        private Point linePoint1;

        /// <summary>
        /// Second endpoint of the line preview, read on each paint while the status is
        /// SelectingLinePoint2 or EndSelectedLinePoint.
        /// </summary>
        private Point linePoint2;

        /// <summary>
        /// One corner of the rectangle preview; DrawRect turns it and rectPoint2 into a Rectangle
        /// with GraphUtil.DoublePoint2Rect, so either corner may come first.
        /// </summary>
        private Point rectPoint1;

        private Point rectPoint2;

        /// <summary>
        /// Corner points of the ellipse preview; like the rectangle, they pass through
        /// GraphUtil.DoublePoint2Rect and the ellipse is drawn inside the resulting Rectangle.
        /// </summary>
        private Point ellipesPoint1;
        private Point ellipesPoint2;

        /// <summary>
        /// Trailing point for the polygon and polyline preview; DrawPolygon draws a segment from
        /// the last fixed vertex to it, but only while it is at least SmartDistance away.
        /// </summary>
        private PointF polygonTempPoint;

        private Point arrowPoint1;

        private Point arrowPoint2;

        /// <summary>
        /// Trailing point for the cloud preview; DrawCurrentCloud adds it as the last vertex unless
        /// it is (0,0), which PointF.IsEmpty treats as empty.
        /// </summary>
        private PointF cloudTempPoint;

        private List<PointF> pencilArcPoints;

        private GraphicsPath pencilPath;

        #endregion

        #region fields

        private EditRect8s linkEditRects;

        private EditRect8s mouseOverLinkEditRects;

        private System.ComponentModel.IContainer components;

        private ContextMenuStrip cmsDraf;

        private ToolStripMenuItem tsmiFinish;

        private ToolStripMenuItem tsmiCancel;

        #endregion

        #region 

        /// <summary>
        /// Path that holds the arcs of the cloud preview; DrawCurrentCloud replaces it on each
        /// call, and cloud_DrawArc adds arcs to it while the cloud draws.
        /// </summary>
        private GraphicsPath currentPath;

        #endregion

        #region Prop

        /// <summary>
        /// Passes through to PageStatus.AnnotationStatus, so the drawers here and the page status
        /// always read and write one shared value.
        /// </summary>
        public AnnotationEditStatus AnnotationStatus
        {
            get
            {
                return PageStatus.AnnotationStatus;
            }
            set
            {
                PageStatus.AnnotationStatus = value;
            }
        }

        /// <summary>
        /// Minimum distance from the last polygon vertex before DrawPolygon draws the trailing
        /// segment; read from AutoCloseDistance on each access, so a settings change takes effect
        /// on the next paint.
        /// </summary>
        public Single SmartDistance
        {
            get
            {
                return AppSetting.Insance.AutoCloseDistance;
            }
        }

        public Int32 CloudRadius
        {
            get
            {
                return AppSetting.Insance.CloudRadius;
            }
        }

        public Single CloudAngle
        {
            get
            {
                return AppSetting.Insance.CloudAngle;
            }
        }

        public Single EraseRadius
        {
            get
            {
                return AppSetting.Insance.EraserRadius;
            }
        }

        public Single EraseDistance
        {
            get
            {
                return AppSetting.Insance.EraserRadius;
            }
        }

        public Keys DrawAdditionalKey
        {
            get
            {
                return AppSetting.Insance.DrawAdditionalKey;
            }
        }

        /// <summary>
        /// Casts the configured Keys value to Int32 for IsControlKeyDown; the key is looked up in
        /// AppSetting.Insance again on every read.
        /// </summary>
        public Boolean IsAdditionalKeyDown
        {
            get
            {
                return IsControlKeyDown((Int32)DrawAdditionalKey);
            }
        }

        public Size TextBoxDefSize
        {
            get
            {
                return AppSetting.Insance.TextBoxDefSize;
            }
        }

        public Size DefAnnotPopSize
        {
            get
            {
                return AppSetting.Insance.DefAnnotPopSize;
            }
        }

        public GeneralAnnotProperty CloudDefProperty
        {
            get
            {
                return AppSetting.Insance.CloudDefProperty;
            }
        }

        public GeneralAnnotProperty PolygonDefProperty
        {
            get
            {
                return AppSetting.Insance.PolygonDefProperty;
            }
        }

        /// <summary>
        /// The rectangle preview takes its style from the Square defaults in AppSetting.
        /// </summary>
        public GeneralAnnotProperty RectAnnotDefProperty
        {
            get
            {
                return AppSetting.Insance.SquareDefProperty;
            }
        }

        /// <summary>
        /// The ellipse preview takes its style from the Circle defaults in AppSetting.
        /// </summary>
        public GeneralAnnotProperty EllipesDefProperty
        {
            get
            {
                return AppSetting.Insance.CircleDefProperty;
            }
        }

        public GeneralAnnotProperty FreeTextDefProperty
        {
            get
            {
                return AppSetting.Insance.FreeTextDefProperty;
            }
        }

        public LineAnnotProperty LineDefProperty
        {
            get
            {
                return AppSetting.Insance.LineDefProperty;
            }
        }

        public LineAnnotProperty ArrowDefProperty
        {
            get
            {
                return AppSetting.Insance.ArrowDefProperty;
            }
        }

        public LineAnnotProperty PolylineDefProperty
        {
            get
            {
                return AppSetting.Insance.PolylineDefProperty;
            }
        }

        public InkAnnotProperty InkDefProperty
        {
            get
            {
                return AppSetting.Insance.InkDefProperty;
            }
        }

        public TextAnnotProperty TextAnnotDefProperty
        {
            get
            {
                return AppSetting.Insance.TextAnnotDefProperty;
            }
        }

        public TextAnnotProperty HighlightDefProperty
        {
            get
            {
                return AppSetting.Insance.HighlightDefProperty;
            }
        }

        public TextAnnotProperty StrikeOutDefProperty
        {
            get
            {
                return AppSetting.Insance.StrikeOutDefProperty;
            }
        }

        public TextAnnotProperty UnderlineDefProperty
        {
            get
            {
                return AppSetting.Insance.UnderlineDefProperty;
            }
        }

        #endregion

        #region event

        /// <summary>
        /// AnnotFinish event
        /// </summary>
        public event EventHandler<AnnotFinishArgs> AnnotFinish;

        #endregion

        /// <summary>
        /// Sets the properties of the current annotations as default.
        /// </summary>
        public void SetCurrentAnnotPropertyAsDefault()
        {
            // Checks GControls for any entries, then walks Controls and passes the Annotation of
            // each PdfAnnotation to AnnotPropertyForm.SetAnnotPropertyAsDefault, one call per
            // annotation in control order.
            if (this.GControls.Count != 0)
            {
                foreach (GControl control in this.Controls)
                {
                    if (control is AnnotationCtrls.PdfAnnotation)
                    {
                        PdfEditor.Forms.AnnotPropertyForm.SetAnnotPropertyAsDefault(((PdfEditor.Controls.AnnotationCtrls.PdfAnnotation)control).Annotation);
                    }
                }
            }
        }

        /// <summary>
        /// Insert Note to Text
        /// </summary>
        public bool InsertNoteToText()
        {
            bool isInsert = false;

            // Works only when text is selected and selectedTextRegns has at least one region;
            // otherwise nothing changes and the method returns false.
            if (isSelectedText && selectedTextRegns != null && selectedTextRegns.Count > 0)
            {
                // The current tool is saved and switched to AnnotationEdit for the
                // OnEndHighlightText call, then restored, so the caller's tool is the same after
                // the method returns.
                PdfEditor.BLL.ToolType tooltype = this.PageStatus.ToolType;
                this.PageStatus.ToolType = PdfEditor.BLL.ToolType.AnnotationEdit;

                // The highlight is built from the selected text with no mouse event; a non-null
                // result means a highlight control was created, so its popup is shown and true is
                // returned.
                PdfHighlightCtrl highlightCtrl = OnEndHighlightText(null);
                if (highlightCtrl != null)
                {
                    highlightCtrl.PopupAnnotCtrl.Visible = true;
                    isInsert = true;
                }
                this.PageStatus.ToolType = tooltype;
            }
            return isInsert;
        }

        /// <summary>
        /// DeleteCurrentAnnots
        /// </summary>
        public bool DeleteCurrentAnnots()
        {
            // Starts false, so a page with no entries in GControls reports false; otherwise it
            // starts true and is ANDed with each DeleteAnnot result, so one failed delete makes
            // the whole result false.
            bool allRet = false;

            if (this.GControls.Count != 0)
            {
                allRet = true;
                foreach (GControl control in this.Controls)
                {
                    if (control is AnnotationCtrls.PdfAnnotation)
                    {
                        allRet &= this.LibAnnotationMgr.DeleteAnnot(((AnnotationCtrls.PdfAnnotation)control).Annotation);
                    }
                }
                // GControls is cleared and the selection reset even when a delete failed, so after
                // the call nothing stays selected.
                this.GControls.Clear();
                this.CurrentSelectObj = SelectObject.Empty;
            }

            return allRet;
        }

        /// <summary>
        /// OpenCurrentAnnotPopUps
        /// </summary>
        public void OpenCurrentAnnotPopUps()
        {
            // Shows the popup of each PdfAnnotation among Controls that has one and sets its
            // PopType to DoubleClick; annotations without a popup control are skipped.
            if (this.GControls.Count != 0)
            {
                foreach (GControl control in this.Controls)
                {
                    if (control is AnnotationCtrls.PdfAnnotation)
                    {
                        PdfAnnotation pdfAnnot = (AnnotationCtrls.PdfAnnotation)control;
                        if (pdfAnnot.PopupAnnotCtrl != null)
                        {
                            pdfAnnot.PopupAnnotCtrl.Visible = true;
                            pdfAnnot.PopupAnnotCtrl.PopType = AnnotationCtrls.PopType.DoubleClick;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the popup control of a popup annotation.
        /// </summary>
        /// <param name="popAnnot">popup annotation</param>
        /// <returns>PdfPopupAnnotCtrl</returns>
        public PdfPopupAnnotCtrl GetPopupCtrl(PopupAnnotation popAnnot)
        {
            // Linear scan of GControls that returns the first PdfPopupAnnotCtrl whose
            // PopupAnnotation Equals popAnnot, or null if none matches or the list is empty.
            if (this.GControls.Count > 0)
            {
                foreach (GControl control in this.GControls)
                {
                    PdfPopupAnnotCtrl popupCtrl = control as PdfPopupAnnotCtrl;
                    if (popupCtrl != null && popupCtrl.PopupAnnotation.Equals(popAnnot))
                    {
                        return popupCtrl;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Occur when annotation draw finished.
        /// </summary>
        /// <param name="e">AnnotFinishArgs</param>
        protected virtual void OnAnnotFinished(AnnotFinishArgs e)
        {
            // The handler is copied to a local before the null check, so an unsubscribe between
            // the check and the call cannot leave a null delegate to invoke.
            EventHandler<AnnotFinishArgs> eventHandle = AnnotFinish;
            if (eventHandle != null)
            {
                eventHandle(this, e);
            }

            // Selection changes after the handlers run, so AnnotFinish subscribers still see the
            // previous CurrentSelectObj.
            CurrentSelectObj = new SelectObject(e.Annotation);
        }

        /// <summary>
        /// Draws the Annotation note.
        /// </summary>
        /// <param name="e">SkinPaintEventArgs.</param>
        private void DrawAnnotationNote(SkinPaintEventArgs e)
        {
            // Draws only when the note has an annotation and both a positive width and a positive
            // content height; an empty note draws nothing.
            if (annotationNote != null && annotationNote.Annotation != null
                && annotationNote.Width > 0 && annotationNote.ContentHeight > 0)
            {
                // When the note sticks out of the client area it is moved back one edge at a time,
                // with Rect read again after each move because every move changes it.
                Boolean isIn = base.ClientRectangle.Contains(annotationNote.Rect);
                if (isIn == false)
                {
                    Rectangle rect = annotationNote.Rect;
                    if (rect.Left < base.ClientRectangle.Left)
                    {
                        annotationNote.Location = new Point(1, annotationNote.Location.Y);
                    }

                    rect = annotationNote.Rect;
                    // The right-edge check runs after the left one, so a note wider than the
                    // client area ends up aligned to the right; with client width 400 and note
                    // width 120 at X 350, Right 470 gives X = 400 - 120 - 1 = 279.
                    if (rect.Right > base.ClientRectangle.Right)
                    {
                        annotationNote.Location = new Point(base.ClientRectangle.Width - annotationNote.Width - 1, annotationNote.Location.Y);
                    }

                    rect = annotationNote.Rect;
                    if (rect.Top < base.ClientRectangle.Top)
                    {
                        annotationNote.Location = new Point(annotationNote.Location.X, 1);
                    }

                    rect = annotationNote.Rect;
                    if (rect.Bottom > base.ClientRectangle.Bottom)
                    {
                        // The bottom fix uses Rect.Height, where the horizontal fix uses Width,
                        // and keeps a one-pixel gap above the client bottom.
                        annotationNote.Location = new Point(annotationNote.Location.X, base.ClientRectangle.Bottom - annotationNote.Rect.Height - 1);
                    }
                }
                // The fill uses the annotation's alpha plus 10 (at most 255), so the note is a bit
                // more opaque than the annotation.
                using (Brush brush = new SolidBrush(Color.FromArgb(Math.Min(255, annotationNote.Annotation.Alpha + 10), annotationNote.Annotation.Color)))
                {
                    e.Graphics.FillRectangle(brush, annotationNote.Rect);
                }

                // The layout stacks author text at Location, a separator halfway through the
                // spacing gap, then content below AuthorHeight plus SpacingHeighgt, clipped to
                // Width by ContentHeight.
                e.Graphics.DrawString(annotationNote.Author, annotationNote.AuthorFont, Brushes.Black, annotationNote.Location);
                e.Graphics.DrawLine(Pens.LightBlue,
                    new Point(annotationNote.Location.X, annotationNote.Location.Y + annotationNote.AuthorHeight + annotationNote.SpacingHeighgt / 2),
                    new Point(annotationNote.Rect.Right, annotationNote.Location.Y + annotationNote.AuthorHeight + annotationNote.SpacingHeighgt / 2));
                e.Graphics.DrawString(annotationNote.Content, annotationNote.ContentFont, Brushes.Black,
                    new Rectangle(annotationNote.Location.X, annotationNote.Location.Y + annotationNote.AuthorHeight + annotationNote.SpacingHeighgt,
                    annotationNote.Width, annotationNote.ContentHeight));
                // The border is drawn last so it stays visible over the filled background.
                e.Graphics.DrawRectangle(Pens.LightBlue, annotationNote.Rect);
            }
        }

        /// <summary>
        /// Draws the link note.
        /// </summary>
        /// <param name="e">SkinPaintEventArgs.</param>
        private void DrawLinkNote(SkinPaintEventArgs e)
        {
            // Only URI links get a note; other link types and a missing note or link draw nothing.
            if (linkNote != null && linkNote.Link != null &&
                linkNote.Link.LinkType == LinkType.URI)
            {
                // A zero-width or zero-height note size skips drawing, including the edge clamping
                // below.
                if (linkNote.NoteSize.Width > 0 && linkNote.NoteSize.Height > 0)
                {
                    Boolean isIn = base.ClientRectangle.Contains(linkNote.Rect);
                    if (isIn == false)
                    {
                        Rectangle rect = linkNote.Rect;
                        if (rect.Left < base.ClientRectangle.Left)
                        {
                            linkNote.Location = new Point(1, linkNote.Location.Y);
                        }

                        rect = linkNote.Rect;
                        if (rect.Right > base.ClientRectangle.Right)
                        {
                            // Clamping mirrors the annotation note but uses NoteSize for both
                            // axes; each Rect is read again after the previous move.
                            linkNote.Location = new Point(base.ClientRectangle.Width - linkNote.NoteSize.Width - 1, linkNote.Location.Y);
                        }

                        rect = linkNote.Rect;
                        if (rect.Top < base.ClientRectangle.Top)
                        {
                            linkNote.Location = new Point(linkNote.Location.X, 1);
                        }

                        rect = linkNote.Rect;
                        if (rect.Bottom > base.ClientRectangle.Bottom)
                        {
                            linkNote.Location = new Point(linkNote.Location.X, base.ClientRectangle.Bottom - linkNote.NoteSize.Height - 1);
                        }
                    }

                    // The background and border use a rectangle one pixel larger on each side than
                    // the text rectangle, so the border does not overlap the text drawn into
                    // linkNote.Rect.
                    Rectangle noteRect = linkNote.Rect;
                    noteRect.Inflate(1, 1);

                    // Colors are compared by ToArgb because Color equality also compares the
                    // named-color state, so a transparent color built from values would not equal
                    // Color.Transparent.
                    if (linkNote.BackColor.ToArgb() != Color.Transparent.ToArgb())
                    {
                        using (Brush brush = new SolidBrush(linkNote.BackColor))
                        {
                            e.Graphics.FillRectangle(brush, noteRect);
                        }
                    }

                    e.Graphics.DrawString(linkNote.Text, linkNote.NoteFont, Brushes.Black, linkNote.Rect);
                    e.Graphics.DrawRectangle(Pens.Black, noteRect);
                }
            }
        }

        /// <summary>
        /// DrawAnnotations.
        /// </summary>
        /// <param name="e">SkinPaintEventArgs.</param>
        private void DrawAnnotations(WUL.Forms.SkinPaintEventArgs e)
        {
            // Each group of statuses goes to the drawer that handles exactly those statuses, so a
            // drawer's own default branch is not reached from here.
            switch (this.PageStatus.AnnotationStatus)
            {
                case AnnotationEditStatus.BeginSelectLinePoint:
                case AnnotationEditStatus.SelectingLinePoint1:
                case AnnotationEditStatus.SelectedLinePoint1:
                case AnnotationEditStatus.SelectingLinePoint2:
                case AnnotationEditStatus.EndSelectedLinePoint:
                    this.DrawLine(e);
                    break;
                case AnnotationEditStatus.BeginSelectArrowPoint:
                case AnnotationEditStatus.SelectingArrowPoint1:
                case AnnotationEditStatus.SelectedArrowPoint1:
                case AnnotationEditStatus.SelectingArrowPoint2:
                case AnnotationEditStatus.EndSelectedArrowPoint:
                    this.DrawArrow(e);
                    break;
                case AnnotationEditStatus.BeginSelectRectPoint:
                case AnnotationEditStatus.SelectingRectPoint1:
                case AnnotationEditStatus.SelectedRectPoint1:
                case AnnotationEditStatus.SelectingRectPoint2:
                case AnnotationEditStatus.EndSelectedRectPoint:
                    this.DrawRect(e);
                    break;
                case AnnotationEditStatus.BeginSelectEllipesPoint:
                case AnnotationEditStatus.SelectingEllipesPoint1:
                case AnnotationEditStatus.SelectedEllipesPoint1:
                case AnnotationEditStatus.SelectingEllipesPoint2:
                case AnnotationEditStatus.EndSelectedEllipesPoint:
                    this.DrawEllipes(e);
                    break;
                case AnnotationEditStatus.BeginSelectPolygonPoint:
                case AnnotationEditStatus.SelectingPolygonPoint:
                case AnnotationEditStatus.SelectedPolygonPoint:
                case AnnotationEditStatus.EndSelectedPolygonPoint:
                case AnnotationEditStatus.CancelSelectPolygonPoint:
                case AnnotationEditStatus.BeginSelectPolygonLinePoint:
                case AnnotationEditStatus.SelectingPolygonLinePoint:
                case AnnotationEditStatus.SelectedPolygonLinePoint:
                case AnnotationEditStatus.EndSelectedPolygonLinePoint:
                case AnnotationEditStatus.CancelSelectPolygonLinePoint:
                    this.DrawPolygon(e);
                    break;
                case AnnotationEditStatus.BeginSelectCloudPoint:
                case AnnotationEditStatus.SelectingCloudPoint:
                case AnnotationEditStatus.SelectedCloudPoint:
                case AnnotationEditStatus.EndSelectedCloudPoint:
                case AnnotationEditStatus.CancelSelectCloudPoint:
                    this.DrawCloud(e);
                    break;
                case AnnotationEditStatus.BeginDrawWithPencil:
                case AnnotationEditStatus.DrawingArc:
                case AnnotationEditStatus.DrawedArc:
                case AnnotationEditStatus.DrawedWithPencil:
                    this.DrawPencilArcs(e);
                    break;
                case AnnotationEditStatus.BeginSelectUnderlineText:
                case AnnotationEditStatus.SelectingUnderlineText:
                case AnnotationEditStatus.EndSelectedUnderlineText:
                case AnnotationEditStatus.BeginSelectStrikeoutText:
                case AnnotationEditStatus.SelectingStrikeoutText:
                case AnnotationEditStatus.EndSelectedStrikeoutText:
                case AnnotationEditStatus.BeginSelectHighlightText:
                case AnnotationEditStatus.SelectingHighlightText:
                case AnnotationEditStatus.EndSelectedHighlightText:
                case AnnotationEditStatus.BeginSelectBubblePosition:
                case AnnotationEditStatus.SelectingBubblePosition:
                case AnnotationEditStatus.EndSelectedBubbelPosition:
                case AnnotationEditStatus.BeginSelectFreeTextPoint:
                case AnnotationEditStatus.SelectingFreeTextPoint1:
                case AnnotationEditStatus.SelectedFreeTextPoint1:
                case AnnotationEditStatus.SelectingFreeTextPoint2:
                case AnnotationEditStatus.EndSelectedFreeTextPoint:
                // These statuses are accepted here but draw no preview; any status not listed
                // throws ArgumentOutOfRangeException, so a newly added status must be placed in a
                // case before it is used.
                case AnnotationEditStatus.Erasing:
                case AnnotationEditStatus.InitStatus:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("AnnotationStatus");
            }
        }

        /// <summary>
        /// DrawLine
        /// </summary>
        /// <param name="e">SkinPaintEventArgs</param>
        private void DrawLine(SkinPaintEventArgs e)
        {
            // Nothing is drawn until the first point is fixed; from SelectedLinePoint1 on, the
            // segment is drawn with the line default color and border width.
            switch (this.AnnotationStatus)
            {
                case AnnotationEditStatus.BeginSelectLinePoint:
                case AnnotationEditStatus.SelectingLinePoint1:
                    break;
                case AnnotationEditStatus.SelectedLinePoint1:
                case AnnotationEditStatus.SelectingLinePoint2:
                case AnnotationEditStatus.EndSelectedLinePoint:
                    LineAnnotProperty lineDefProperty = this.LineDefProperty;
                    using (Pen pen = new Pen(lineDefProperty.Color, (Single)lineDefProperty.BorderStyleWidth))
                    {
                        e.Graphics.DrawLine(pen, this.linePoint1, this.linePoint2);
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException("AnnotationStatus");
            }
        }

        /// <summary>
        /// DrawRect
        /// </summary>
        /// <param name="e">SkinPaintEventArgs</param>
        private void DrawRect(SkinPaintEventArgs e)
        {
            switch (this.AnnotationStatus)
            {
                case AnnotationEditStatus.BeginSelectRectPoint:
                case AnnotationEditStatus.SelectingRectPoint1:
                    break;
                case AnnotationEditStatus.SelectedRectPoint1:
                case AnnotationEditStatus.SelectingRectPoint2:
                case AnnotationEditStatus.EndSelectedRectPoint:
                    // The outline is drawn first and the inner fill afterwards, so the fill covers
                    // the inner half of the pen stroke; a transparent InnerColor leaves the
                    // rectangle hollow.
                    Rectangle rect = GraphUtil.DoublePoint2Rect(this.rectPoint1, this.rectPoint2);

                    using (Pen pen = new Pen(RectAnnotDefProperty.Color, (Single)RectAnnotDefProperty.BorderStyleWidth))
                    {
                        e.Graphics.DrawRectangle(pen, rect);
                    }

                    if (RectAnnotDefProperty.InnerColor.ToArgb() != Color.Transparent.ToArgb())
                    {
                        using (Brush brush = new SolidBrush(RectAnnotDefProperty.InnerColor))
                        {
                            e.Graphics.FillRectangle(brush, rect);
                        }
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException("AnnotationStatus");
            }
        }

        /// <summary>
        /// DrawEllipes
        /// </summary>
        /// <param name="e">SkinPaintEventArgs</param>
        private void DrawEllipes(SkinPaintEventArgs e)
        {
            switch (this.AnnotationStatus)
            {
                case AnnotationEditStatus.BeginSelectEllipesPoint:
                case AnnotationEditStatus.SelectingEllipesPoint1:
                    break;
                case AnnotationEditStatus.SelectedEllipesPoint1:
                case AnnotationEditStatus.SelectingEllipesPoint2:
                case AnnotationEditStatus.EndSelectedEllipesPoint:
                    // Same order as DrawRect: ellipse outline, then an optional fill inside the
                    // same bounding Rectangle.
                    Rectangle rect = GraphUtil.DoublePoint2Rect(this.ellipesPoint1, this.ellipesPoint2);

                    using (Pen pen = new Pen(EllipesDefProperty.Color, (Single)EllipesDefProperty.BorderStyleWidth))
                    {
                        e.Graphics.DrawEllipse(pen, rect);
                    }

                    if (EllipesDefProperty.InnerColor.ToArgb() != Color.Transparent.ToArgb())
                    {
                        using (Brush brush = new SolidBrush(EllipesDefProperty.InnerColor))
                        {
                            e.Graphics.FillEllipse(brush, rect);
                        }
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException("AnnotationStatus");
            }
        }

        /// <summary>
        /// DrawPolygon
        /// </summary>
        /// <param name="e">SkinPaintEventArgs</param>
        private void DrawPolygon(SkinPaintEventArgs e)
        {
            switch (this.AnnotationStatus)
            {
                // Start and cancel statuses draw nothing, so a cancelled polygon or polyline
                // disappears on the next paint.
                case AnnotationEditStatus.BeginSelectPolygonPoint:
                case AnnotationEditStatus.CancelSelectPolygonPoint:
                case AnnotationEditStatus.BeginSelectPolygonLinePoint:
                case AnnotationEditStatus.CancelSelectPolygonLinePoint:
                    break;
                case AnnotationEditStatus.SelectingPolygonPoint:
                case AnnotationEditStatus.SelectedPolygonPoint:
                    GeneralAnnotProperty polyDefProperty = this.PolygonDefProperty;
                    using (Pen pen = new Pen(polyDefProperty.Color, (Single)polyDefProperty.BorderStyleWidth))
                    {
                        // Fixed vertices are drawn as an open polyline only when there are at
                        // least two, since DrawLines needs two points.
                        if (polygonPoints != null && polygonPoints.Count > 1)
                        {
                            e.Graphics.DrawLines(pen, polygonPoints.ToArray());
                        }

                        // Trailing segment example: with SmartDistance 5 and last vertex (10,10),
                        // a pointer at (13,14) is 5 away and is drawn, while (12,12) is about 2.83
                        // away and is not.
                        if (polygonPoints != null && polygonPoints.Count > 0 &&
                            GraphUtil.DistancePointToPoint(polygonPoints[polygonPoints.Count - 1], this.polygonTempPoint) >= SmartDistance)
                        {
                            e.Graphics.DrawLine(pen, polygonPoints[polygonPoints.Count - 1], this.polygonTempPoint);
                        }
                    }
                    break;
                // Polyline statuses repeat the polygon preview but take their pen from
                // PolylineDefProperty rather than PolygonDefProperty.
                case AnnotationEditStatus.SelectingPolygonLinePoint:
                case AnnotationEditStatus.SelectedPolygonLinePoint:
                    LineAnnotProperty lineDefProperty = this.PolylineDefProperty;
                    using (Pen pen = new Pen(lineDefProperty.Color, (Single)lineDefProperty.BorderStyleWidth))
                    {
                        if (polygonPoints != null && polygonPoints.Count > 1)
                        {
                            e.Graphics.DrawLines(pen, polygonPoints.ToArray());
                        }

                        if (polygonPoints != null && polygonPoints.Count > 0 &&
                            GraphUtil.DistancePointToPoint(polygonPoints[polygonPoints.Count - 1], this.polygonTempPoint) >= SmartDistance)
                        {
                            e.Graphics.DrawLine(pen, polygonPoints[polygonPoints.Count - 1], this.polygonTempPoint);
                        }
                    }
                    break;
                // In the end statuses only the fixed vertices are drawn, with no trailing segment;
                // with fewer than two vertices nothing is drawn.
                case AnnotationEditStatus.EndSelectedPolygonPoint:
                    if (polygonPoints == null || polygonPoints.Count <= 1)
                    {
                        break;
                    }

                    GeneralAnnotProperty polygonDefProperty = this.PolygonDefProperty;
                    using (Pen pen = new Pen(polygonDefProperty.Color, (Single)polygonDefProperty.BorderStyleWidth))
                    {
                        e.Graphics.DrawLines(pen, polygonPoints.ToArray());
                    }
                    break;
                case AnnotationEditStatus.EndSelectedPolygonLinePoint:
                    if (polygonPoints == null || polygonPoints.Count <= 1)
                    {
                        break;
                    }

                    LineAnnotProperty polylineDefProperty = this.PolylineDefProperty;
                    using (Pen pen = new Pen(polylineDefProperty.Color, (Single)polylineDefProperty.BorderStyleWidth))
                    {
                        e.Graphics.DrawLines(pen, polygonPoints.ToArray());
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException("AnnotationStatus");
            }
        }

        /// <summary>
        /// DrawCloud
        /// </summary>
        /// <param name="e">SkinPaintEventArgs</param>
        private void DrawCloud(SkinPaintEventArgs e)
        {
            switch (this.AnnotationStatus)
            {
                case AnnotationEditStatus.BeginSelectCloudPoint:
                case AnnotationEditStatus.CancelSelectCloudPoint:
                    break;
                case AnnotationEditStatus.SelectingCloudPoint:
                case AnnotationEditStatus.SelectedCloudPoint:
                case AnnotationEditStatus.EndSelectedCloudPoint:
                    // Skips drawing when the only vertex is the trailing point itself, which would
                    // give a cloud of zero length.
                    if (cloudPoints != null && cloudPoints.Count > 0 &&
                       !(cloudPoints.Count == 1 && cloudPoints[0] == this.cloudTempPoint))
                    {
                        DrawCurrentCloud(e, this.cloudTempPoint);
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException("AnnotationStatus");
            }
        }

        /// <summary>
        /// DrawCurrentCloud
        /// </summary>
        /// <param name="e">SkinPaintEventArgs</param>
        /// <param name="tempPoint">tempPoint</param>
        private void DrawCurrentCloud(SkinPaintEventArgs e, PointF tempPoint)
        {
            // A new path and a new PdfCloud are made on each paint, so arcs from earlier paints do
            // not build up and the handlers are attached once per cloud.
            this.currentPath = new GraphicsPath();
            PdfCloud cloud = new PdfCloud();
            cloud.PolygonPoints.Clear();
            foreach (PointF pt in cloudPoints)
            {
                cloud.PolygonPoints.Add(pt);
            }
            // A trailing point at exactly (0,0) counts as empty and is not added, so the preview
            // then ends at the last fixed vertex.
            if (!tempPoint.IsEmpty)
            {
                cloud.PolygonPoints.Add(tempPoint);
            }

            // At least two vertices are needed; with one vertex no arcs are produced and
            // currentPath stays empty and is not stroked.
            if (cloud.PolygonPoints.Count > 1)
            {
                cloud.CloudAnnotationPath.CloseCloudPath = false;
                cloud.DrawArc += new DrawArcEventHandle(cloud_DrawArc);
                cloud.DrawLine += new DrawLineEventHandle(cloud_DrawLine);
                // cloud.Draw raises DrawArc for each arc, and cloud_DrawArc adds it to
                // currentPath, so the path must exist before this call and is complete when it
                // returns.
                cloud.Draw(e.Graphics);
                // Pen width is the cloud border width divided by (Zoom - 0.05); with width 2 and
                // Zoom 1.05 it is 2, and with Zoom 2.05 it is 1.
                using (Pen pen = new Pen(AppSetting.Insance.CloudDefProperty.Color,
                    (Single)(AppSetting.Insance.CloudDefProperty.BorderStyleWidth / (this.EditorProj.Zoom - 0.05f))))
                {
                    e.Graphics.DrawPath(pen, this.currentPath);
                }
            }
        }

        /// <summary>
        /// cloud_DrawLine functions.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">DrawLineEventsArgs value.</param>
        private void cloud_DrawLine(object sender, DrawLineEventsArgs e)
        {

        }

        /// <summary>
        /// cloud_DrawArc
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">DrawArcEventsArgs</param>
        private void cloud_DrawArc(object sender, DrawArcEventsArgs e)
        {
            // Each arc reported by the cloud is appended to currentPath with the bounds and angles
            // it gives; DrawCurrentCloud strokes the whole path once drawing ends.
            this.currentPath.AddArc(e.Bounds, e.StartAngle, e.SweepAngle);
        }

        #region properties
        bool isSelected = false;

        nsPDFEditor_CLR.ClrRenderBitmap renderBitmap = null;

        private System.Drawing.Image pageImage;
        private EditorProj editorProj;

        private bool isMouseDown = false;
        private bool isSelectedText = false;

        private bool isMouseOnAnnot = false;
        private bool isMouseOnLink = false;
        private bool isMouseDownOnImage = false;

        Bitmap caretBitmap = null;


        /// <summary>
        /// Kind of element under the last mouse press; starts as None until a press records one.
        /// </summary>
        MouseDownElementType currMouseDownElementType = MouseDownElementType.None;
        PdfEditor.Base.Element mouseDownElement = null;
        PdfEditor.Base.Element currentObjEditElement = null;

        private PdfEditor.Base.TextLayout currentTextlayout;
        private PdfEditor.Base.TextElement currentEditTextElement = null;
        private EventHandler<TextLayoutArgs> textLayoutSelectionChangeEvent;
        private EventHandler<FontInfoArgs> FillFormTextInfoOnTextElementSelectionChangeEvent;
        /// <summary>
        /// Holds AnnotationStatus and ToolType, which the annotation properties and
        /// InsertNoteToText read and change through PageStatus.
        /// </summary>
        PageStatus pageStatus;
        PageOrientation pageOrientation;

        internal int cachedIndex;

        System.Drawing.Size pageSize;

        PdfEditor.Base.LibPdfPage libPdfPage;

        #endregion

        bool needGetImage;
        private EventHandler onControlPointChangeEvent;
    }
}
