/*
 * Handles the page view's link-editing, read (text selection) and hand tool modes, plus the
 * context menu's Finish command for multi-point and pencil drawing. Each mode has its own mouse
 * and key handlers, and they share state on the view. Link editing keeps two EditRect8 sets:
 * mouseOverLinkEditRects for the link under the pointer, and linkEditRects for selected links. A
 * mouse-up over the hovered link moves it into the selected set. A drag on empty space moves
 * LinkEditStatus from BeginSelectLinkPoint1 through SelectingLinkPoint2 to EndSelectLinkPoint,
 * then OnEndLink asks LinkForm for a target and adds the annotation. Read mode uses the page's
 * TextReader for the caret, the selection and the selectedTextRegns polygons that DrawHighlight
 * paints.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using PdfEditor.Base;
using PdfEditor.BLL;
using PdfEditor.Utils;
using WUL.Ctrls;
using WUL.Forms;
using PdfEditor.Controls.Search;
using PdfEditor.Forms;
namespace PdfEditor.Controls
{
    public partial class PdfPageView : GUserControl
    {
        #region ContextMenuStrip Events
        /// <summary>
        /// Ends the drawing in progress. Each polygon, polyline or cloud state, whether still
        /// selecting or already selected, is mapped to its matching End state and the end event is
        /// raised. Pencil and arc states commit the stroke, empty pencilPath so the next stroke
        /// starts clean, and restore the tool saved in OldToolType. States that are already ended,
        /// cancelled or only just begun change nothing here, but the view is always repainted.
        /// </summary>
        private void tsmiFinish_Click(object sender, System.EventArgs e)
        {
            switch (AnnotationStatus)
            {
                case AnnotationEditStatus.SelectingPolygonPoint:
                case AnnotationEditStatus.SelectedPolygonPoint:
                    // The status is set before the event is raised, so handlers of the end event
                    // already see the ended state.
                    AnnotationStatus = AnnotationEditStatus.EndSelectedPolygonPoint;
                    this.OnEndPolygon(EventArgs.Empty);
                    break;
                case AnnotationEditStatus.SelectingPolygonLinePoint:
                case AnnotationEditStatus.SelectedPolygonLinePoint:
                    AnnotationStatus = AnnotationEditStatus.EndSelectedPolygonLinePoint;
                    this.OnEndPolygonLine(EventArgs.Empty);
                    break;
                case AnnotationEditStatus.SelectingCloudPoint:
                case AnnotationEditStatus.SelectedCloudPoint:
                    AnnotationStatus = AnnotationEditStatus.EndSelectedCloudPoint;
                    this.OnEndCloud(EventArgs.Empty);
                    break;
                case AnnotationEditStatus.BeginDrawWithPencil:
                case AnnotationEditStatus.DrawingArc:
                case AnnotationEditStatus.DrawedArc:
                    PageStatus.AnnotationStatus = AnnotationEditStatus.DrawedWithPencil;
                    this.OnEndPencil(e);
                    CurrMouseDownElementType = PdfPageView.MouseDownElementType.Annot;
                    if (pencilPath != null)
                    {
                        pencilPath.Reset();
                    }
                    // Switching back to the earlier tool means the pencil mode is left as soon as
                    // the stroke is committed.
                    PageStatus.ToolType = PageStatus.OldToolType;
                    break;
                case AnnotationEditStatus.EndSelectedPolygonPoint:
                    break;
                case AnnotationEditStatus.CancelSelectPolygonPoint:
                    break;
                case AnnotationEditStatus.BeginSelectPolygonLinePoint:
                    break;
                case AnnotationEditStatus.EndSelectedCloudPoint:
                    break;
                case AnnotationEditStatus.CancelSelectCloudPoint:
                    break;
            }
            this.Invalidate(); 
        }

        #endregion
        #region LinkEdit
        /// <summary>
        /// Writes every selected link's edited rectangle back to its annotation and commits each
        /// one with ModifyAnnotation. Rectangles and tags are paired by index, so this relies on
        /// GetTags returning one tag per rectangle in the same order.
        /// </summary>
        private void linkEditRects_RectsChangeCommitted(object sender, EventArgs e)
        {
            List<LinkAnnotation> tags = linkEditRects.GetTags<LinkAnnotation>();
            for (int i = 0; i < linkEditRects.Count; i++)
            {
                tags[i].Rect = linkEditRects[i].Rect; 
                LibPdfPage.ModifyAnnotation(tags[i]);
            }
        }

        /// <summary>
        /// Commits a move or resize of the hovered link, but only when exactly one rectangle and
        /// one tag are present. The committed rectangle then joins the selected set. The hover set
        /// is cleared whether or not anything was committed.
        /// </summary>
        private void mouseOverLinkEditRects_RectsChangeCommitted(object sender, EventArgs e)
        {
            List<LinkAnnotation> tags = mouseOverLinkEditRects.GetTags<LinkAnnotation>();
            if (tags != null && tags.Count == 1
                && mouseOverLinkEditRects.Count == 1)
            {
                tags[0].Rect = mouseOverLinkEditRects[0].Rect;
                LibPdfPage.ModifyAnnotation(tags[0]);
                linkEditRects.Add(mouseOverLinkEditRects[0]);
            }
            mouseOverLinkEditRects.Clear();
        }
        void OnDoubleClickLinkEdit(EventArgs e)
        {
            PopLinkProperty();
        }
        /// <summary>
        /// Opens the link properties dialog only when exactly one link is selected; with zero or
        /// several selected it does nothing. The annotation passed to the form is committed with
        /// ModifyAnnotation only when the dialog returns OK.
        /// </summary>
        public void PopLinkProperty()
        {
            if (linkEditRects.Count == 1)
            {
                LinkAnnotation linkAnnotation = (LinkAnnotation)linkEditRects[0].Tag;
                using (var f = new PdfEditor.Forms.LinkForm(PdfDocument, linkAnnotation))
                {
                    f.StartPosition = FormStartPosition.CenterParent;
                    if (DialogResult.OK == f.ShowDialog(Form.ActiveForm))
                    {
                        LibPdfPage.ModifyAnnotation(linkAnnotation);
                    }
                }
            }
           
        }
        /// <summary>
        /// Hit-tests in a fixed order: the hovered link's edit points, then the hovered rectangle,
        /// then the selected rectangles. Any hit selects a link and returns, so a new link
        /// rectangle is started only on a press that misses them all.
        /// </summary>
        private void OnMouseDownLinkEdit(MouseEventArgs e)
        {
            if (EditRect8s.PointInEditPoints(e.Location, mouseOverLinkEditRects))
            {
                CurrentSelectObj = new SelectObject((LinkAnnotation)mouseOverLinkEditRects[0].Tag);
                CurrMouseDownElementType = MouseDownElementType.Link;
                return;
            }
            if (EditRect8s.PointInEditRect8s(e.Location, mouseOverLinkEditRects))
            {
                CurrentSelectObj = new SelectObject((LinkAnnotation)mouseOverLinkEditRects[0].Tag);
                CurrMouseDownElementType = MouseDownElementType.Link;
                return;
            }
            // The selection object is built from the first selected rectangle's tag.
            if (EditRect8s.PointInEditRect8s(e.Location, linkEditRects))
            {
                CurrentSelectObj = new SelectObject((LinkAnnotation)linkEditRects[0].Tag);
                CurrMouseDownElementType = MouseDownElementType.Link;
                return;
            }

            if (this.PageStatus.LinkEditStatus == LinkEditStatus.BeginSelectLinkPoint1)
            {
                // Both corners start at the press point, so the rectangle has zero size until the
                // pointer moves.
                this.linkPoint1 = this.linkPoint2 = e.Location;
                this.PageStatus.LinkEditStatus = LinkEditStatus.SelectingLinkPoint2;
            }

            this.Invalidate();
        }

        /// <summary>
        /// A release counts as a click on the hovered link when the press point lay inside it. That
        /// link then becomes the only selected link. Otherwise, if a new rectangle is being
        /// dragged, the release either finishes it or abandons it.
        /// </summary>
        private void OnMouseUpLinkEdit(MouseEventArgs e)
        {
            if (mouseOverLinkEditRects.Count != 0)
            {
                if (mouseOverLinkEditRects[0].Rect.Contains(mouseDownPt))
                {
                    linkEditRects.Clear();
                    linkEditRects.Add(mouseOverLinkEditRects[0]);
                    mouseOverLinkEditRects.Clear();
                    CurrentSelectObj = new SelectObject((LinkAnnotation)linkEditRects[0].Tag);
                    CurrMouseDownElementType = MouseDownElementType.Link;
                    return;
                }
            }
          
            if (this.PageStatus.LinkEditStatus == LinkEditStatus.SelectingLinkPoint2)
            {
                // A release at the press point is a plain click with no drag. For example,
                // pressing and releasing at (40,60) resets the corners and creates no link.
                if (e.Location != this.linkPoint1)
                {
                    this.linkPoint2 = e.Location;
                    this.PageStatus.LinkEditStatus = LinkEditStatus.EndSelectLinkPoint;
                    this.OnEndLink(e);
                }
                else
                {
                    this.PageStatus.LinkEditStatus = LinkEditStatus.BeginSelectLinkPoint1;
                    linkPoint1 = linkPoint2 = Point.Empty;
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Selected rectangles take precedence over hover, and an existing hover rectangle is kept
        /// while the pointer stays on it. Otherwise the hover is cleared and rebuilt from the first
        /// link annotation on the page whose rectangle contains the pointer.
        /// </summary>
        private void OnMouseMoveLinkEdit(MouseEventArgs e)
        {
            
            if (EditRect8s.PointInEditRect8s(e.Location, this.linkEditRects))
            {
                mouseOverLinkEditRects.Clear();
                return;
            }

            if (EditRect8s.PointInEditRect8s(e.Location, this.mouseOverLinkEditRects))
            {
                return;
            }

            mouseOverLinkEditRects.Clear();
            if (this.PageStatus.LinkEditStatus == LinkEditStatus.SelectingLinkPoint2)
            {
                // While a new rectangle is being dragged, only the moving corner is updated; this
                // path returns before the Invalidate at the end of the method.
                this.linkPoint2 = e.Location; 
                return;
            }
            List<Annotation> annots = this.AnnotsInPage;
            if (annots != null && annots.Count > 0)
            {
                foreach (Annotation a in annots)
                {
                    if (a != null && a.AnnotType == AnnotationType.Link)
                    {
                        if (a.Rect.Contains(e.Location))
                        {
                            this.CurrMouseDownElementType = MouseDownElementType.Link;
                            LinkAnnotation la = (LinkAnnotation)a;
                            // The hover rectangle is rebuilt only when a different link is
                            // entered, so moving within one link keeps the same EditRect8.
                            if (!mouseOverLinkEditRects.ContainsTag(la))
                            {
                                mouseOverLinkEditRects.Clear();
                                // Rectangle.Ceiling rounds each float field up, so a link
                                // rectangle of (10.2, 5.7, 30.1, 12) becomes (11, 6, 31, 12).
                                EditRect8 er = new EditRect8() { Tag = la, Rect = Rectangle.Ceiling(la.Rect) };
                                mouseOverLinkEditRects.Add(er);
                            }
                            return;
                        }
                    }
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Escape abandons a rectangle drag and returns to waiting for the first corner.
        /// </summary>
        private void OnKeyDownLinkEdit(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.PageStatus.LinkEditStatus = LinkEditStatus.BeginSelectLinkPoint1;
                this.linkPoint1 = this.linkPoint2 = Point.Empty;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The annotation starts as LinkType.Unknown and is added only if the dialog changed its
        /// type, so closing the dialog without choosing a target adds nothing. A created link
        /// becomes the only selected link. In every case the state returns to waiting for the first
        /// corner and both corners are cleared.
        /// </summary>
        private void OnEndLink(MouseEventArgs e)
        {
            LinkAnnotation la = new LinkAnnotation(LinkType.Unknown);
            la.ClrConvertTools = this.LibPdfPage.ClrConvertTools;
            using (var lf = new LinkForm(PdfDocument, la))
            {
                lf.StartPosition = FormStartPosition.CenterParent;
                lf.ShowDialog(Form.ActiveForm);
            }
            if (la.LinkType != LinkType.Unknown)
            {
                la.Color = this.DefLinkColor;
                la.ParentPage = this.LibPdfPage.ClrPage;
                // The annotation rectangle is spanned by the two drag corners.
                la.Rect = GraphUtil.DoublePoint2Rect(linkPoint1, linkPoint2);
                LibPdfPage.AddAnnotation(la);
                this.linkEditRects.Clear();
                EditRect8 er = new EditRect8() { Tag = la, Rect = Rectangle.Ceiling(la.Rect) };
                this.linkEditRects.Add(er);
                CurrentSelectObj = new SelectObject(la);
                CurrMouseDownElementType = MouseDownElementType.Link;
            }
            this.PageStatus.LinkEditStatus = LinkEditStatus.BeginSelectLinkPoint1;
            linkPoint1 = linkPoint2 = Point.Empty;
        }
        /// <summary>
        /// Outlines the drag rectangle and every link on the page in light gray. While a drag has
        /// non-zero size, it also fills that rectangle with light blue at alpha 100 of 255 and
        /// outlines it in light blue.
        /// </summary>
        private void DrawLinkArea(SkinPaintEventArgs e)
        {
            using (Pen linkPen = new Pen(Color.LightGray))
            {
                e.Graphics.DrawRectangle(linkPen, GraphUtil.DoublePoint2Rect(linkPoint1, linkPoint2));
                List<Annotation> annots = this.AnnotsInPage;
                foreach (Annotation a in annots)
                {
                    if (a != null && a.AnnotType == AnnotationType.Link)
                    {
                        e.Graphics.DrawRectangle(linkPen,Rectangle.Ceiling( a.Rect));
                    }
                }
            }
            {
                if (linkPoint1 != linkPoint2
                    && PageStatus.LinkEditStatus == LinkEditStatus.SelectingLinkPoint2)
                {
                    using (Pen enableLinkPen = new Pen(Color.LightBlue))
                    {
                        Rectangle rect = GraphUtil.DoublePoint2Rect(linkPoint1, linkPoint2);
                        using (Brush fb = new SolidBrush(Color.FromArgb(100, Color.LightBlue)))
                        {
                            e.Graphics.FillRectangle(fb, rect);
                        }
                        
                        e.Graphics.DrawRectangle(enableLinkPen, rect);
                    }
                }
            }
        } 
        #endregion
        #region AnnotDefPop
        /// <summary>
        /// Places the popup flush with the client area's right edge, one pixel in, at the
        /// annotation's Y. For example, with a client Right of 475 and a width of 200, X is 274.
        /// </summary>
        private Rectangle GetAnnotDefPopRect(Point annotPt)
        {
            var s = DefAnnotPopSize;
            return new Rectangle(ClientRectangle.Right - s.Width - 1, annotPt.Y, s.Width, s.Height);
        }
        #endregion  
        #region Properties
        Color HightLightColor
        {
            get { return hightLightColor; }
        } 
 
        /// <summary>
        /// Each read of this property calls ReadTextModule again, so handlers store it in a local
        /// and use one reader for a whole sequence of calls.
        /// </summary>
        public TextReader TextReader
        {
            get { return LibPdfPage.ReadTextModule(); }
        }

        /// <summary>
        /// The selection is stored on EditorProj rather than on the view, so every reader of
        /// EditorProj.CurrentSelectObj sees what this view selects.
        /// </summary>
        public SelectObject CurrentSelectObj
        {
            get { return EditorProj.CurrentSelectObj; }
            set { EditorProj.CurrentSelectObj = value; }
        }
        #endregion
        #region Construction
        /// <summary>
        /// The fetch lock on the page and the caret bitmap are released only when disposing with a
        /// components container present.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                if (LibPdfPage != null)
                    LibPdfPage.UnLockFetchElement();
                components.Dispose();
                if (caretBitmap != null)
                {
                    caretBitmap.Dispose();
                    caretBitmap = null;
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmsDraf = new ContextMenuStrip(components);
            this.tsmiFinish = new ToolStripMenuItem();
            this.tsmiCancel = new ToolStripMenuItem();
            //SuspendLayout
            this.cmsDraf.SuspendLayout();
            this.SuspendLayout();

            this.cmsDraf.Items.AddRange(new ToolStripItem[] { this.tsmiFinish, this.tsmiCancel });
            this.cmsDraf.Name = "cmsDraf";
            this.cmsDraf.Size = new System.Drawing.Size(107, 48);
            // 
            // tsmiFinish
            // 
            this.tsmiFinish.Name = "tsmiFinish";
            this.tsmiFinish.Size = new System.Drawing.Size(106, 22);
            this.tsmiFinish.Text = "Finish";
            this.tsmiFinish.Click += new System.EventHandler(this.tsmiFinish_Click);
            // 
            // tsmiCancel
            // 
            this.tsmiCancel.Name = "tsmiCancel";
            this.tsmiCancel.Size = new System.Drawing.Size(106, 22);
            this.tsmiCancel.Text = "Cancel";
            this.tsmiCancel.Click += new System.EventHandler(this.tsmiCancel_Click);
            //
            //this
            //
            this.BackgroundSkin = "PdfPageViewBKG";
            this.Name = "PdfPageView";
            this.Padding = new System.Windows.Forms.Padding(14);
            this.Size = new System.Drawing.Size(475, 514);

            //ResumeLayout
            this.cmsDraf.ResumeLayout(false);
            this.ResumeLayout(false); 
 
        }
        #endregion
        #endregion

        #region TakeSnapshoot 
        /// <summary>
        /// Caret width in pixels, taken from application settings and used by ResetCaretPos.
        /// </summary>
        public int InsertCaretWidth
        {
            get
            {
                return AppSetting.Insance.InsertCaretWidth;
            }
        }

        /// <summary>
        /// Turns the current text selection into a link. It needs an active selection with at least
        /// one region, and it follows the same dialog rule as OnEndLink. The link rectangle bounds
        /// all the regions, and the region list itself is kept in QuardRects. It returns true only
        /// when a link was added. Unlike OnEndLink, it leaves linkEditRects untouched.
        /// </summary>
        public bool CreateLinkOnSelectedText()
        {
            if (isSelectedText && selectedTextRegns != null && selectedTextRegns.Count > 0)
            {
                LinkAnnotation la = new LinkAnnotation(LinkType.Unknown);
                la.ClrConvertTools = this.LibPdfPage.ClrConvertTools;
                using (var lf = new LinkForm(PdfDocument, la))
                {
                    lf.StartPosition = FormStartPosition.CenterParent;
                    lf.ShowDialog(Form.ActiveForm);
                }
                if (la.LinkType != LinkType.Unknown)
                {
                    la.ParentPage = LibPdfPage.ClrPage;
                    la.Rect = Regn.GetRegnsRect(selectedTextRegns.ToArray()); 
                    la.QuardRects = selectedTextRegns;
                    la.Color = this.DefLinkColor;
                    LibPdfPage.AddAnnotation(la);
                    CurrentSelectObj = new SelectObject(la);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Turns the last pressed image into a link whose rectangle equals the image element's
        /// rectangle. It returns false unless the last press landed on an image element and the
        /// dialog chose a link type.
        /// </summary>
        public bool CreateLinkOnSelectImage()
        {
            Element element = MouseDownElement;
            if (CurrMouseDownElementType == MouseDownElementType.Image
                && element != null
                && element.ElementType == ElementType.Image)
            {
                LinkAnnotation la = new LinkAnnotation(LinkType.Unknown);
                la.ClrConvertTools = this.LibPdfPage.ClrConvertTools;
                using (var lf = new LinkForm(this.PdfDocument, la))
                {
                    lf.StartPosition = FormStartPosition.CenterParent;
                    lf.ShowDialog(Form.ActiveForm);
                }
                if (la.LinkType != LinkType.Unknown)
                {
                    la.ParentPage = LibPdfPage.ClrPage;
                    la.Rect = element.Rect;
                    la.Color = DefLinkColor;
                    LibPdfPage.AddAnnotation(la);
                    CurrentSelectObj = new SelectObject(la);
                    return true;
                }
            }
            return false;
        }
  
        #endregion 
        #region PageStatus.ToolType == PdfEditor.BLL.ToolType.Read 

        /// <summary>
        /// Annotations take priority: when one is under the press, the content under it is neither
        /// fetched nor selected, and the view is only repainted. On text, a left press places the
        /// caret and a press with any button publishes the reader's current selection. On an image,
        /// the press arms image dragging, selects the element and clears the text highlight. Empty
        /// space clears both the highlight and the selection.
        /// </summary>
        private void OnMouseDownRead(MouseEventArgs e)
        {
            isSelectedText = false;
            isMouseDownOnImage = false;
            Point pt = e.Location;
            MouseDownElement = null;
            Annotation annot = this.MouseDownFetchAnnotAtPoint(pt);
            if (annot==null)
            {
                MouseDownElement = this.MouseDownFetchContentAtPoint(pt);
                if (MouseDownElement != null)
                {
                    // The branch depends on CurrMouseDownElementType as it stands after
                    // MouseDownFetchContentAtPoint.
                    if (CurrMouseDownElementType == MouseDownElementType.Text)
                    {
                        TextReader textReader = this.TextReader;
                        if (e.Button == System.Windows.Forms.MouseButtons.Left)
                        {
                                bool succeed = textReader.Select(pt);
                                if (succeed)
                                {
                                    this.ResetCaretPos(textReader);
                                }
                        }
                        string selectedString = textReader.GetSelectedString();
                        CurrentSelectObj = new SelectObject(selectedString);
                        // An empty selection string means only a caret is placed, with no text
                        // selected.
                        this.isSelectedText = !string.IsNullOrEmpty(selectedString);
                    }
                    else if (CurrMouseDownElementType == MouseDownElementType.Image)
                    {
                        isMouseDownOnImage = true;
                        CurrMouseDownElementType = MouseDownElementType.Image;
                        CurrentSelectObj = new SelectObject(MouseDownElement);
                        HideCaret();
                        selectedTextRegns.Clear();
                    }
                }
                else
                {
                    this.selectedTextRegns.Clear();
                    CurrentSelectObj = SelectObject.Empty;
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Ends any image drag and restores the parent's cursor, which OnMouseMoveRead changes to
        /// the drag cursor.
        /// </summary>
        private void OnMouseUpRead(MouseEventArgs e)
        {
            isMouseDownOnImage = false;
            if (Parent != null)
            {
                Parent.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// With the button held, either the drag-image cursor is shown or the selection is extended
        /// from the press point to the pointer. Without a button, hover is delegated to
        /// CheckMouseOverAnnot, and the cursor is chosen from the content under the pointer when no
        /// annotation is there.
        /// </summary>
        private void OnMouseMoveRead(MouseEventArgs e)
        {
            if (isMouseDown)
            {
                HideCaret();
                if (isMouseDownOnImage)
                {
                    Parent.Cursor = CursorTools.DragImage;
                    return;
                }
                annotationNote.Annotation = null;
                linkNote.Link = null;
                TextReader textReader = this.TextReader;
                if (textReader != null)
                {
                    List<Regn> newRegn = null;
                    isSelectedText = textReader.Select(this.mouseDownPt, e.Location);
                    lastEffectivePt = e.Location;
                    // New regions replace the old ones only when GetRefRegn succeeds; otherwise
                    // the previous highlight stays on screen.
                    if (textReader.GetRefRegn(ref newRegn))
                    {
                        this.selectedTextRegns = newRegn;
                    }
                    selectedText = textReader.GetSelectedString();
                    CurrentSelectObj = new SelectObject(selectedText);
                    this.Invalidate();
                }
                return;
            }
            else
            {
                Annotation a = this.CheckMouseOverAnnot(e);
                if (a == null)//鼠标是否停留在区域某个位置
                {
                    annotationNote.Annotation = null;
                    linkNote.Link = null;
                    Element element = LibPdfPage.FetchContentAtPoint(e.Location, GetMutilSelect());
                    if (element == null)
                    {
                        this.Cursor = Cursors.Default;
                    }
                    else
                    {
                        // Text shows an I-beam, null and shading elements show the default cursor,
                        // and every other element type shows the cross cursor.
                        switch (element.ElementType)
                        {
                            case ElementType.Text:
                                this.Cursor = Cursors.IBeam;
                                break;
                            case ElementType.Null:
                            case ElementType.Shading:
                                this.Cursor = Cursors.Default;
                                break;
                            default:
                                this.Cursor = CrossCursor;
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A link is followed only when the release point equals the press point, so a selection
        /// drag that ends over a link does not open it.
        /// </summary>
        private void OnClickRead(MouseEventArgs e)
        {
            if (e.Location == mouseDownPt)
            {
                Annotation a = LibPdfPage.FetchAnnotationAtPoint(e.Location, GetMutilSelect());
                if (a != null && a.AnnotType == AnnotationType.Link)
                {
                    LinkAnnotation la = (LinkAnnotation)a;
                    OnClickLink(la);
                }
            }
        }

        /// <summary>
        /// Marks the navigation keys as handled here; the caret itself is moved in
        /// OnPreviewKeyDownRead.
        /// </summary>
        private void OnKeyDownRead(KeyEventArgs e)
        {
            List<Keys> keyss = new List<Keys>() { Keys.Home, Keys.End, Keys.Up, Keys.Down, Keys.Left, Keys.Right };
            if (keyss.Contains(e.KeyCode))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Moves the caret for navigation keys, passing Shift to extend the selection and Control
        /// through to the reader. Only when the move succeeds is the key marked as an input key, so
        /// the control receives it instead of WinForms treating it as focus navigation. With Shift
        /// the caret is hidden and the highlight is rebuilt; without Shift the highlight is cleared
        /// and the caret is shown at its new place.
        /// </summary>
        private void OnPreviewKeyDownRead(PreviewKeyDownEventArgs e)
        {
            bool succeed = false;
            TextReader layout = this.TextReader;
            if (layout != null)
            {
                switch (e.KeyCode)
                {
                    case Keys.Home:
                        succeed = layout.MoveCaret(MoveCaretType.Home, e.Shift, e.Control);
                        break;
                    case Keys.End:
                        succeed = layout.MoveCaret(MoveCaretType.End, e.Shift, e.Control);
                        break;
                    case Keys.Up:
                        succeed = layout.MoveCaret(MoveCaretType.Up, e.Shift, e.Control);
                        break;
                    case Keys.Down:
                        succeed = layout.MoveCaret(MoveCaretType.Down, e.Shift, e.Control);
                        break;
                    case Keys.Left:
                        succeed = layout.MoveCaret(MoveCaretType.Left, e.Shift, e.Control);
                        break;
                    case Keys.Right:
                        succeed = layout.MoveCaret(MoveCaretType.Right, e.Shift, e.Control);
                        break;
                    default:
                        break;
                }
            }
            if (succeed)
            {
                e.IsInputKey = true;
                if (e.Shift)
                {
                    this.HideCaret();
                    this.ResetHighlightRegns(layout);
                }
                else
                {
                    this.selectedTextRegns.Clear();
                    this.ResetCaretPos(layout);
                }
            }
        }

        private void OnKeyUpRead(KeyEventArgs e)
        {
        }

        private void OnKeyPressRead(KeyPressEventArgs e)
        {
        } 

        /// <summary>
        /// Fills each selected region's polygon with the highlight color. The points are drawn as
        /// they are, with no zoom scaling, unlike DrawSearchResult.
        /// </summary>
        private void DrawHighlight(SkinPaintEventArgs e)
        {
            using (Brush HighlightBrush = new SolidBrush(HightLightColor))
            {
                if (selectedTextRegns != null && selectedTextRegns.Count > 0)
                {
                    foreach (Regn regn in selectedTextRegns)
                    {
                        GraphicsPath path = new GraphicsPath();
                        path.AddLines(regn.RegnPoints);
                        e.Graphics.FillPath(HighlightBrush, path);
                    }
                }
            }
        }

        /// <summary>
        /// Draws search hits only when the parent is a PdfListView. It holds the monitor of the
        /// result dictionary while reading it, so code that locks the same object cannot change it
        /// during the loop. The collection is checked again inside the lock, and each hit's points
        /// are scaled by EditorProj.Zoom before filling.
        /// </summary>
        private void DrawSearchResult(SkinPaintEventArgs e)
        {
            PdfListView listView = Parent as PdfListView;
            if (listView != null)
            {
                if (listView.SearchResultHighlightRects != null)
                {
                    SearchPointF[] SearchResultHighlightRects;
                    Dictionary<LibPdfPage, SearchPointF[]> lockedRects = listView.SearchResultHighlightRects;
                    Monitor.Enter(lockedRects);
                    try
                    {
                        if (listView.SearchResultHighlightRects != null 
                            && listView.SearchResultHighlightRects.Count > 0
                            && ((PdfListView)Parent).SearchResultHighlightRects.TryGetValue(LibPdfPage, out SearchResultHighlightRects))
                        {
                            using (Brush HighlightBrush = new SolidBrush(HightLightColor))
                            {
                                foreach (SearchPointF pointfs in SearchResultHighlightRects)
                                {
                                    GraphicsPath path = new GraphicsPath();
                                    path.AddLines(pointfs.ToArray().ZoomPoints(this.EditorProj.Zoom));
                                    e.Graphics.FillPath(HighlightBrush, path);
                                }
                            }
                        } 
                    }
                    finally
                    {
                        Monitor.Exit(lockedRects);
                    }
                }
            }

        }
        #endregion

        #region method

        /// <summary>
        /// Clears the previous selection and hides the caret before anything else, so a failed
        /// select-all, or a call outside the Read tool, leaves nothing selected. When regions
        /// cannot be obtained, the selection object is emptied even though selectedText has been
        /// set.
        /// </summary>
        public virtual void SelectAllTexts()
        {
            selectedText = string.Empty;
            selectedTextRegns.Clear();
            CurrentTextlayout = null;
            TextReader layout = this.TextReader;
            HideCaret();
            if (PageStatus.ToolType == ToolType.Read && layout != null)
            {
                if (layout.SelectAll())
                {
                    selectedText = layout.GetSelectedString();
                    List<Regn> newRegn = null;
                    if (layout.GetRefRegn(ref newRegn))
                    {
                        selectedTextRegns = newRegn;
                        selectedText = layout.GetSelectedString();
                        CurrentSelectObj = new SelectObject(selectedText);
                    }
                    else
                    {
                        CurrentSelectObj = SelectObject.Empty;
                    }
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Rebuilds the caret bitmap only when its size changes. A width or height of zero or less
        /// leaves no bitmap, and then no system caret is created. The bitmap is filled with
        /// YellowGreen, and its handle is passed to the base CreateCaret on every call.
        /// </summary>
        private void CreateCaret(int width, int height)
        {
            if ( this.caretBitmap == null ||  this.caretBitmap.Width != width || this.caretBitmap.Height != height)
            {
                if (this.caretBitmap != null)
                {
                    this.caretBitmap.Dispose();
                    this.caretBitmap = null;
                }
                if (width> 0 && height>0)
                {
                    this.caretBitmap = new Bitmap(width, height);

                    using (Graphics g = Graphics.FromImage(this.caretBitmap))
                    {
                        g.Clear(Color.YellowGreen);
                    }
                }
            }
            if (this.caretBitmap != null)
            {
                base.CreateCaret(this.caretBitmap.GetHbitmap(), this.caretBitmap.Size);
            }
        }

        /// <summary>
        /// The casts truncate, so a width of 2.9 becomes 2, while Point.Ceiling rounds the position
        /// up, so (10.2, 20.5) becomes (11, 21).
        /// </summary>
        private void ResetCaretPos(PointF pt, double caretWidth, float caretHeight)
        {
            CreateCaret((int)caretWidth, (int)caretHeight);
            if (CaretControl != null)
            {
                CaretControl.Position = Point.Ceiling(pt);

                CaretControl.Show();
            }
        }

        /// <summary>
        /// The caret is drawn from the upper of the two end points returned by the reader, with its
        /// height equal to their distance. For example, ends at (100,58) and (100,40) give a top of
        /// (100,40) and a height of 18. Nothing changes if GetCaretPoint fails.
        /// </summary>
        private void ResetCaretPos(TextReader layout)
        {
            PointF stp = PointF.Empty;
            PointF endp = PointF.Empty;
            if (layout.GetCaretPoint(ref stp, ref endp))
            {
                var p = stp.Y < endp.Y ? stp : endp;
                ResetCaretPos(p, this.InsertCaretWidth, (float)GraphUtil.DistancePointToPoint(stp, endp));
                Invalidate();
            }
        }

        private void HideCaret()
        {
            if (CaretControl != null)
            {
                CaretControl.Hide();
            }
        }

        /// <summary>
        /// If GetRefRegn fails, the list stays empty, so no highlight is shown. OnMouseMoveRead, by
        /// contrast, keeps the old regions on failure.
        /// </summary>
        private void ResetHighlightRegns(TextReader layout)
        {
            selectedTextRegns.Clear();
            List<Regn> newRegn = new List<Regn>();
            if (layout.GetRefRegn(ref newRegn))
            {
                selectedTextRegns = newRegn;
            }
            Invalidate();
        }
        #endregion

        #region ToolType==ToolType.Hand
        /// <summary>
        /// Hand mode never keeps a content element from a press; only MouseDownFetchAnnotAtPoint
        /// runs at the point.
        /// </summary>
        private void OnMouseDownHand(MouseEventArgs e)
        {
            Point pt = e.Location;
            this.MouseDownElement = null;
            Annotation annot = MouseDownFetchAnnotAtPoint(pt);
        }

        private void OnMouseMoveHand(MouseEventArgs e)
        {
            CheckMouseOverAnnot(e);
        }
        #endregion
        #region CheckMouseOverAnnot
        /// <summary>
        /// Raises enter and leave events only on transitions, using the isMouseOnLink and
        /// isMouseOnAnnot flags. A link enter takes precedence over a general annotation enter.
        /// Then the note and link popups are updated: a popup for the same annotation moves only
        /// when the pointer reaches its rectangle, so it slides out of the way. A different
        /// annotation replaces it, and the as casts yield null when the type does not match, which
        /// hides that popup. The annotation under the pointer, or null, is returned.
        /// </summary>
        private Annotation CheckMouseOverAnnot(MouseEventArgs e)
        {
            Annotation aer = LibPdfPage.FetchAnnotationAtPoint(e.Location, GetMutilSelect());
            bool isOnNoteOrLink = aer != null;
            bool isOnLinkAppearance = isOnNoteOrLink && aer.AnnotType == AnnotationType.Link;

            if (!isMouseOnLink && isOnLinkAppearance)
            {
                OnMosueOverLink((LinkAnnotation)aer);
            }
            else if (!isMouseOnAnnot)
            {
                if (isOnNoteOrLink)
                    OnMouseOverAnnot(aer);
            }

            if (isMouseOnLink && !isOnLinkAppearance)
            {
                OnMosueLeaveLink(EventArgs.Empty);
            }
            else if (isMouseOnAnnot && !isOnNoteOrLink)
            {
                OnMouseLeaveAnnot(EventArgs.Empty);
            }
            // Only isMouseOnAnnot is updated here; it records whether any annotation, link or not,
            // is under the pointer.
            isMouseOnAnnot = isOnNoteOrLink;
            if (object.Equals(annotationNote.Annotation, aer))
            {
                Rectangle rect = annotationNote.Rect;
                if (rect.Contains(e.Location))
                {
                    // The popup is offset 30 pixels right and down, so a pointer at (100,50)
                    // places it at (130,80).
                    annotationNote.Location = e.Location + new Size(30, 30);
                }
            }
            else
            {
                annotationNote.Annotation = aer as MarkupAnnotWithPopup;
                annotationNote.Location = e.Location + new Size(30, 30);
            }
            if (object.Equals(linkNote.Link, aer))
            {
                Rectangle rect = linkNote.Rect;
                if (rect.Contains(e.Location))
                {
                    linkNote.Location = e.Location + new Size(30, 30);
                }
            }
            else
            {
                linkNote.Link = aer as LinkAnnotation;
                linkNote.Location = e.Location + new Size(30, 30);
            }
            this.Invalidate();
            return aer;
        }
        #endregion
        #region   TransHandTool
        private void OnMouseUpHand(MouseEventArgs e)
        {
        }

        /// <summary>
        /// A link is followed only for a click released at its press point; every other click,
        /// including one that ends on a link after moving, clears the selection.
        /// </summary>
        private void OnClickHand(MouseEventArgs e)
        {
            Annotation annot = LibPdfPage.FetchAnnotationAtPoint(e.Location, GetMutilSelect());
            if (e.Location == mouseDownPt && annot != null && annot.AnnotType == AnnotationType.Link)
            {
                LinkAnnotation link = (LinkAnnotation)annot;
                this.OnClickLink(link);
            }
            else
            {
                CurrentSelectObj = SelectObject.Empty;
            }
        }
        #endregion
    }
}
