/*
 * Keeps the per-page view state of a PDF page control and implements its selection and clipboard
 * commands, each chosen by PageStatus.ToolType. Copy gathers the current selection into a list and
 * stores it in PdfClipboard.ClipboardObjs. That selection can be text, elements wrapped as
 * CopyElements, annotations, link annotations or an image. CanPaste and Paste read the same list
 * back and act only on objects that fit the active tool, so the two follow matching branches.
 * SelectAll, Delete and ClearSelection share fields such as currentObjEditRects, linkEditRects,
 * selectedTextRegns and CurrentTextlayout. The temporary text and object edit handlers either stay
 * in their mode or switch ToolType and pass the same event to the other mode's handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using WUL.Ctrls;

using nsPDFEditor_CLR;

using PdfEditor.Base;
using PdfEditor.BLL;
using PdfEditor.Controls.AnnotationCtrls;
using PdfEditor.Properties;
using PdfEditor.Utils;

namespace PdfEditor.Controls
{
    /// <summary>
    /// Pdf, 每页视图.
    /// </summary>
    public partial class PdfPageView : GUserControl
    {
        #region 内部成员
        /// <summary>
        /// Points gathered while drawing a polygon or cloud shape; unlike pencilArcs,
        /// ClearSelection leaves these two lists as they are.
        /// </summary>
        private List2<PointF> polygonPoints = new List2<PointF>();
        private List2<PointF> cloudPoints = new List2<PointF>();
        /// <summary>
        /// Each inner list holds the points of one pencil stroke; ClearSelection empties all
        /// strokes at once.
        /// </summary>
        private List<List<PointF>> pencilArcs = new List<List<PointF>>();
        /// <summary>
        /// Corner pairs for shapes drawn by dragging; Point.Empty marks a corner that has not been
        /// set yet, and Paste resets both link corners to Empty after placing a link.
        /// </summary>
        private Point markupTextPoint1 = Point.Empty;
        private Point markupTextPoint2 = Point.Empty;
        private Point linkPoint1 = Point.Empty;
        private Point linkPoint2 = Point.Empty;
        private Point freeTextPoint1 = Point.Empty;
        private Point freeTextPoint2 = Point.Empty;
        private Color DefLinkColor = Color.LightGray;

        /// <summary>
        /// Selected-text highlight: blue with alpha 100 of 255, about 39% opaque, so the page text
        /// stays visible under it.
        /// </summary>
        private Color hightLightColor         = Color.FromArgb(100, Color.Blue);
        /// <summary>
        /// Regions painted as the current text selection; ResetHighlightRegns rebuilds them from a
        /// layout and ClearSelection empties them.
        /// </summary>
        private List<Regn> selectedTextRegns  = new List<Regn>();        
        /// <summary>
        /// Text of the last selection; SelectAll and Copy write it, and ClearSelection resets it to
        /// an empty string.
        /// </summary>
        private string selectedText           = string.Empty;

        private Point lastEffectivePt         = Point.Empty;
        /// <summary>
        /// Paste in ObjEdit passes this point to CopyElements.ToElements; Point.Empty means no
        /// release point is recorded, and ClearSelection sets it back to Empty.
        /// </summary>
        private Point lastMouseUpPoint        = Point.Empty;

        private List<FontInfo> currentElementFonts = new List<FontInfo>();

        private Point mouseDownPt              = Point.Empty;

        private Keys multiSelectKey            = Keys.ControlKey;
        /// <summary>
        /// Holds one EditRect per selected element in ObjEdit, each tagged with its Element;
        /// Delete, Paste and the temporary object edit mouse-down all read or rebuild it.
        /// </summary>
        private EditRects currentObjEditRects  = new EditRects();

        /// <summary>
        /// Guards the swap and disposal of pageImage in the PageImage setter.
        /// </summary>
        private object lockPageImage = new object();

        /// <summary>
        /// ClearSelection detaches this note from its annotation by setting Annotation to null.
        /// </summary>
        private AnnotationNote annotationNote = new AnnotationNote();
        private LinkNote linkNote = new LinkNote();

        private Color imageObjBorderColor = Color.FromArgb(77, 97, 109);
        private Size  CandidateWindows    = new Size(30, 30);
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageSize">页面尺寸</param>
        public PdfPageView(Size pageSize)
        {
            // Designer setup runs first, so the fields assigned below are not overwritten by it.
            InitializeComponent();
            this.pageSize = pageSize;

            ImeMode = ImeMode.On; // 接收输入法信息

            // Two independent handle sets: linkEditRects for the selected link and
            // mouseOverLinkEditRects for the link under the mouse, each with its own commit
            // handler and a black arrow move cursor.
            linkEditRects = new EditRect8s(this);
            mouseOverLinkEditRects = new EditRect8s(this);
            linkEditRects.MoveCursor = CursorTools.BlackArrow;
            linkEditRects.RectsChangeCommitted += new EventHandler(linkEditRects_RectsChangeCommitted);
            mouseOverLinkEditRects.MoveCursor = CursorTools.BlackArrow;
            mouseOverLinkEditRects.RectsChangeCommitted += new EventHandler(mouseOverLinkEditRects_RectsChangeCommitted);
        }
        #endregion

        #region 公共属性
        /// <summary>
        /// 当前鼠标按下的元素类型
        /// </summary>
        public MouseDownElementType CurrMouseDownElementType
        {
            get { return currMouseDownElementType; }
            private set { currMouseDownElementType = value; }
        }
        /// <summary>
        /// 页面模型
        /// </summary>
        public LibPdfPage LibPdfPage
        {
            get { return this.libPdfPage; }
            set
            {
                // Subscribes to the new page's notifications only when a different page is
                // assigned, so reassigning the same page adds no duplicate handlers; a null value
                // would fail at the subscription line.
                if (value != this.libPdfPage)
                {
                    this.libPdfPage = value;
                    this.libPdfPage.Notify.EditContentEvented += new PDFNotifyEventHandler<ContentChangedEventArgs>(libPdfPageNotify_EditContentEvented);
                    this.libPdfPage.Notify.OnNotifyEvent += new PDFNotifyEventHandler(libPdfPageNotify_OnNotifyEvent);
                }
            }
        }
        /// <summary>
        /// 页面状态
        /// </summary>
        public PageStatus PageStatus
        {
            get { return pageStatus; }
            set
            {
                // Subscribes to PageStatusChanged once per distinct status object; assigning the
                // same instance again adds no extra handler.
                if (value != this.pageStatus)
                {
                    this.pageStatus = value;
                    this.pageStatus.PageStatusChanged += new EventHandler<PageStatus.PageStatusChangedArgs>(pageStatus_PageStatusChanged);
                }
            }
        }
        /// <summary>
        /// 项目类
        /// </summary>
        public EditorProj EditorProj
        {
            get { return editorProj; }
            set
            {
                // The ZoomChanged handler is attached whenever a different project is assigned;
                // the new value must not be null.
                if (value != editorProj)
                {
                    editorProj = value;
                    editorProj.ZoomChanged += new EventHandler<ZoomChangeArgs>(editorProj_ZoomChanged);
                }
            }
        }
        /// <summary>
        /// Pdf类
        /// </summary>
        public PdfDocument PdfDocument { get { return EditorProj.Document; } }
        /// <summary>
        /// 当前页面所在文档的批注管理类
        /// </summary>
        public LibAnnotationMgr LibAnnotationMgr { get { return PdfDocument.AnnotationMgr; } }       

        /// <summary>
        /// 获取当前所在页的全部注释信息
        /// </summary>
        public List<Annotation> AnnotsInPage
        {
            get 
            {
                // Returns null, not an empty list, when there is no page, the page number is 0, or
                // the document has no annotation manager, so callers must check for null.
                if (this.LibPdfPage != null && this.LibPdfPage.PageNumber != 0 && this.LibAnnotationMgr != null)
                {
                    return this.LibAnnotationMgr.GetAnnotsList(this.LibPdfPage);
                }
                return null;
            }
        }
        /// <summary>
        /// 页码
        /// </summary>
        public int PageNum { get { return this.LibPdfPage.PageNumber; } }
        /// <summary>
        /// 页面图片
        /// </summary>
        public Image PageImage
        {
            get { return pageImage; }
            private set
            {
                // Skipping an assignment of the same instance matters here: otherwise the current
                // image would be disposed while it was still in use.
                if (pageImage != value)
                {
                    Image bmp;
                    // The swap and the disposal of the old image happen together under
                    // lockPageImage.
                    lock (lockPageImage)
                    {
                        bmp = pageImage;
                        pageImage = value;

                        if (bmp != null)
                        {
                            bmp.Dispose();
                        }
                    }//lock

                    // The setter can be called off the UI thread; Invoke marshals the repaint
                    // request and blocks until the UI thread has run it.
                    if (this.InvokeRequired)
                    {
                        MethodInvoker mi = new MethodInvoker(() => { this.Invalidate(); });
                        this.Invoke(mi);
                    }
                    else
                    {
                        this.Invalidate();
                    }
                }//if
            }
        }
        /// <summary>
        /// 注释icon图标
        /// </summary>
        public Image AnnotIcon
        {
            get
            {
                return Resources.AnnotNote;
            }
        }
        /// <summary>
        /// 需要重新获取Bitmap？
        /// </summary>
        public bool NeedGetImage
        {
            get { return this.needGetImage; }
            set { this.needGetImage = value; }
        }
        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool Selected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    // Reads the parent's SelectIndex before marking this page, then deselects that
                    // item, so only one page stays selected; Parent must be a PdfListView or the
                    // cast throws.
                    if (value)
                    {
                        int index = ((PdfListView)this.Parent).SelectIndex;
                        isSelected = value;
                        this.Invalidate();

                        if (index >= 0)
                        {
                            ((PdfListView)this.Parent).Items[index].Selected = false;
                        }
                    }
                    else
                    {
                        // Deselecting removes all child controls hosted on the page before
                        // repainting.
                        this.Controls.Clear();
                        isSelected = value;
                        this.Invalidate();
                    }
                }
            }
        }
        /// <summary>
        /// 多选线的key
        /// </summary>
        public Keys MultiSelectKey
        {
            get { return multiSelectKey; }
            set { multiSelectKey = value; }
        }
        /// <summary>
        /// 可视矩形区域
        /// </summary>
        [Browsable(false)]
        public Rectangle ViewRectangle
        {
            get 
            {
                // In single and double page modes, a page shorter than the list's padded client
                // area gets a view rectangle stretched to the client height and centred on the
                // page. Example: top 100, height 400, client height 600 gives top 100 - 200/2 = 0
                // and height 600. Other modes, taller pages, or no parent list return Bounds.
                PdfListView listView = this.ListView;
                if (listView != null)
                {
                    Rectangle rect = listView.PaddingClientRectangle;
                    Rectangle bounds = this.Bounds;

                    switch (listView.PageViewMode)
                    {
                        case PageViewMode.DoublePage:
                        case PageViewMode.SinglePage:
                            {
                                if (bounds.Height < rect.Height)
                                {
                                    return new Rectangle(bounds.Left, bounds.Top - (rect.Height - bounds.Height) / 2,
                                        bounds.Width, rect.Height);
                                }
                                break;
                            }
                    }
                }//if listView
                return this.Bounds;
            }
        }
        /// <summary>
        /// 页面尺寸
        /// </summary>
        [Category("Appearance")]
        public Size PageSize
        {
            get { return pageSize; }
            set
            {
                // A relayout is requested only when the size actually changes.
                if (value != this.pageSize)
                {
                    this.pageSize = value;
                    this.RequestReLayout(this);
                }
            }
        }
        /// <summary>
        /// 页面方向
        /// </summary>
        [Category("Appearance")]
        public PageOrientation PageOrientation
        {
            get { return pageOrientation; }
            set
            {
                if (value != this.pageOrientation)
                {
                    this.pageOrientation = value;
                    this.RequestReLayout(this);
                }
            }
        }
        /// <summary>
        /// 所在列表
        /// </summary>
        [Browsable(false)]
        public PdfListView ListView
        {
            get { return (PdfListView)this.Parent; }
        }
        /// <summary>
        /// 索引
        /// </summary>
        [Browsable(false)]
        public int Index
        {
            get
            {
                PdfListView listView = this.ListView;
                // Returns -1 when the page is not inside a PdfListView.
                if (listView != null) return listView.Items.IndexOf(this);
                return -1;
            }
        }
        /// <summary>
        /// 图像边框颜色
        /// </summary>
        public Color ImageObjBorderColor
        {
            get { return imageObjBorderColor; }
            set { imageObjBorderColor = value; }
        }
        /// <summary>
        /// 当前正在编辑的内容对象
        /// </summary>
        public Element CurrentObjEditElement
        {
            get
            {
                return currentObjEditElement;
            }
            private set
            {
                // The outgoing element is unlocked and the incoming one locked, so this property
                // keeps Locked set only on the element it currently holds.
                if (value != currentObjEditElement)
                {
                    if (currentObjEditElement != null)
                    {
                        currentObjEditElement.Locked = false;
                    }

                    currentObjEditElement = value;

                    if (currentObjEditElement != null)
                    {
                        currentObjEditElement.Locked = true;
                    }
                }
            }
        }
        /// <summary>
        /// 鼠标按下的元素对象
        /// </summary>
        public Element MouseDownElement
        {
            get
            {
                return mouseDownElement;
            }
            private set
            {
                // Same locking hand-off as CurrentObjEditElement; one element may be held by both
                // properties at once.
                if (value != mouseDownElement)
                {
                    if (mouseDownElement != null)
                    {
                        mouseDownElement.Locked = false;
                    }

                    mouseDownElement = value;

                    if (mouseDownElement != null)
                    {
                        mouseDownElement.Locked = true;
                    }
                }
            }
        }
        /// <summary>
        /// 是否正在编辑文本文本框
        /// </summary>
        public bool IsCurrentFreeTextEditing
        {
            get
            {
                // True only when the focused control is a PdfFreeTextCtrl in text-edit mode; any
                // other focus, or none, gives false.
                GControl focusCtrl = this.FocusedControl;
                if (focusCtrl != null && focusCtrl is PdfFreeTextCtrl)
                {
                    return ((PdfFreeTextCtrl)focusCtrl).EditMode == FreeTextEditMode.TextEdit;
                }
                return false;
            }
        }
        #endregion

        #region Event handler
        /// <summary>
        /// Bitmap被更新事件
        /// </summary>
        public event EventHandler PageChanged
        {
            // Handlers added to PageChanged are stored in the onControlPointChangeEvent delegate
            // field.
            add { onControlPointChangeEvent += value; }
            remove { onControlPointChangeEvent -= value; }
        }
        #endregion

        #region 公开方法
        #region SetPageImage(设置页面图片)
        /// <summary>
        /// 设置页面图片
        /// </summary>
        /// <param name="imgObj">页面图片Image对象</param>
        public void SetPageImage(ClrRenderBitmap imgObj)
        {
            // The bitmap is stored even when null; a null leaves PageImage unchanged, while a
            // non-null one hands its Bitmap to PageImage, which disposes the previous image.
            renderBitmap = imgObj;
            if (renderBitmap != null)
            {
                PageImage = renderBitmap.Bitmap;
            }
        }
        #endregion

        #region GetPageViewSize(获取PageView区域尺寸)
        /// <summary>
        /// 获取PageView区域尺寸
        /// </summary>
        /// <param name="zoom">缩放倍数</param>
        /// <returns>区域尺寸</returns>
        public Size GetPageViewSize(double zoom)
        {
            // Each side is scaled and rounded on its own, then swapped for a quarter-turned page.
            // Example: 600x800 at zoom 1.5 gives 900x1200, or 1200x900 for Left or Right.
            Size size     = PageSize;
            int  width    = (int)Math.Round(size.Width * zoom);
            int  height   = (int)Math.Round(size.Height * zoom);

            switch (pageOrientation)
            {
                case PageOrientation.Normal:
                    {
                        return new Size(width, height);
                    }
                case PageOrientation.Right:
                case PageOrientation.Left:
                    {
                        return new Size(height, width);
                    }
            }
            return new Size(width, height);
        }
        #endregion

        /// <summary>
        /// 返回方向修正后的页面尺寸
        /// </summary>
        /// <returns></returns>
        public Size GetPageRotationSize()
        {
            // Size is a struct, so this works on a copy and leaves pageSize unchanged; width and
            // height are swapped for Left and Right orientation.
            Size size = this.pageSize;
            switch (this.pageOrientation)
            {
                case PageOrientation.Right:
                case PageOrientation.Left:
                    {
                        size.Width = this.pageSize.Height;
                        size.Height = this.pageSize.Width;
                        break;
                    }
            }
            return size;
        }

        #region ReGetImage(重新获取页面图片)
        /// <summary>
        /// 重新获取页面图片
        /// </summary>
        public void ReGetImage()
        {
            // Only raises the page-changed notification through OnPageChanged; fetching a new
            // image is left to whoever handles it.
            OnPageChanged(EventArgs.Empty);
        }
        #endregion       

        #region SelectAll(全选)
        /// <summary>
        /// 全选
        /// </summary>
        public void SelectAll()
        {
            // The list view selection is cleared first, so select-all on this page does not
            // combine with a selection on other pages.
            ClearListViewSelection();

            switch (this.PageStatus.ToolType)
            {
                case ToolType.TextEdit:
                case ToolType.TemporaryTextEdit:
                    {
                        TextLayout layout = this.CurrentTextlayout;
                        if (layout != null)
                        {
                            // A layout that reports nothing selected, or a missing layout, leaves
                            // the selection object empty instead of holding stale text.
                            if (layout.SelectAll())
                            {
                                ResetHighlightRegns(layout);
                                selectedText = layout.GetSelectedString();
                                CurrentSelectObj = new SelectObject(selectedText);
                            }
                            else
                            {
                                CurrentSelectObj = SelectObject.Empty;
                            }
                        }
                        else
                        {
                            CurrentSelectObj = SelectObject.Empty;
                        }

                        break;
                    }
                case ToolType.Read:
                    {
                        // Earlier selection state is cleared before all texts are selected, so the
                        // result holds only page text.
                        ClearSelection();
                        SelectAllTexts();
                        break;
                    }
                case ToolType.ObjEdit:
                    {
                        SelectAllElements();
                        break;
                    }
            }
        }
        #endregion

        #region Delete(删除)
        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            // When a popup annotation control has focus, Delete returns at once and changes
            // nothing, not even the selection object.
            GControl gcontrol = this.FocusedControl;

            //当前状态是FreeOne编辑状态就不走那一段了！
            if (gcontrol != null && FocusedControl.GetType() == typeof(PdfPopupAnnotCtrl)) { return; }

            //Annotation Edit Status
            if (this.GControls.Count > 0)
            {
                // Each hosted annotation is deleted only when the project allows commenting, but
                // the annotation controls are removed either way.
                for (int i = 0; i < this.GControls.Count; i++)
                {
                    GControl ctrl = this.GControls[i];
                    if (ctrl is PdfAnnotation && this.EditorProj.PermissionInstance.IsCommenting)
                    {
                        DeleteAnnotCtrl(((PdfAnnotation)ctrl).Annotation);
                    }
                }

                ClearAnnotControls();
            }

            //ObjEdit状态
            if (this.PageStatus.ToolType == ToolType.ObjEdit)
            {
                // With more than one edit rectangle, every tagged element is deleted and the
                // selection cleared; with one or none, only CurrentObjEditElement is deleted and
                // its rectangles cleared.
                if (this.currentObjEditRects != null && this.currentObjEditRects.Count > 1)
                {
                    List<Element> elements = this.currentObjEditRects.GetTags<Element>();
                    this.LibPdfPage.DeleteElements(elements);
                    ClearSelection();
                }
                else if (this.CurrentObjEditElement != null)
                {
                    this.LibPdfPage.DeleteElement(this.CurrentObjEditElement);
                    this.CurrentObjEditElement = null;
                    ClearCurrentObjEditRects();
                    OnPageChanged(EventArgs.Empty);
                }
            }
            else if (this.PageStatus.ToolType == ToolType.TextEdit
                    || this.PageStatus.ToolType == ToolType.TemporaryTextEdit)
            {
                TextLayout layout = this.CurrentTextlayout;
                // Runs only when text is selected; a BackSpace-style delete then removes the
                // selection, and the highlight and caret are rebuilt from the layout.
                if (layout != null && !string.IsNullOrEmpty(layout.GetSelectedString()))
                {
                    layout.DeleteAChar(DeleteCharType.BackSpace);
                    ResetHighlightRegns(layout);
                    ResetCaretPos(layout);
                    OnPageChanged(EventArgs.Empty);
                }
            }
            else if (this.PageStatus.ToolType == ToolType.LinkEdit
                    && linkEditRects.Count > 0)
            {
                List<LinkAnnotation> lstLink = linkEditRects.GetTags<LinkAnnotation>();
                // A link is deleted only when exactly one is selected; with several selected,
                // nothing is removed.
                if (lstLink != null && lstLink.Count == 1)
                {
                    linkEditRects.Clear();
                    this.LibPdfPage.DeleteAnnotation(lstLink[0]);
                    OnPageChanged(EventArgs.Empty);
                }
            }

            // Reached by every path except the early return for a focused popup.
            CurrentSelectObj = SelectObject.Empty;
        }
        #endregion

        #region Copy(复制)
        /// <summary>
        /// 复制
        /// </summary>
        public void Copy()
        {
            // A fresh list is filled and assigned to the clipboard at the end even when empty, so
            // copying with nothing selected clears the clipboard.
            List<object> objs = new List<object>();
            TextLayout layout = this.CurrentTextlayout;

            if (this.PageStatus.ToolType == ToolType.TextEdit
                    || this.PageStatus.ToolType == ToolType.TemporaryTextEdit)
            {
                if (layout != null)
                {
                    selectedText = layout.GetSelectedString();
                    objs.Add(selectedText);
                }
            }
            else if (this.PageStatus.ToolType == ToolType.ObjEdit)
            {
                // Only CurrentObjEditElement is wrapped, so when several elements are selected
                // just that one goes to the clipboard.
                if (this.CurrentObjEditElement != null)
                {
                    List<Element> elements = new List<Element>();
                    elements.Add(this.CurrentObjEditElement);
                    CopyElements ce = CopyElements.FromElements(this.LibPdfPage, elements);

                    objs.Add(ce);
                }
            }
            else
            {
                if (this.PageStatus.ToolType == ToolType.Read)
                {
                    TextReader tr = TextReader;
                    GControl gcontrol = this.FocusedControl;

                    // A focused popup annotation returns early and leaves the clipboard as it was.
                    if (gcontrol != null && gcontrol.GetType() == typeof(PdfPopupAnnotCtrl))
                    {
                        return;
                    }                   

                    // Priority in Read mode: hosted annotation controls first (tested by the first
                    // control), then an image under the last mouse-down, then the reader's
                    // selected text.
                    if (this.GControls.Count != 0 && this.GControls[0] is PdfAnnotation)
                    {
                        foreach (GControl ctrl in this.GControls)
                        {
                            if (ctrl is PdfAnnotation)
                            {
                                Annotation annot = ((PdfAnnotation)ctrl).Annotation;
                                objs.Add(annot);
                            }
                        }
                    }
                    else if (this.MouseDownElement != null && this.MouseDownElement.ElementType == ElementType.Image)
                    {
                        // The clipboard holds the Image object itself; Paste and CanPaste have no
                        // branch for images, so it cannot be pasted onto a page.
                        objs.Add(((ImageElement)this.MouseDownElement).Image);                       
                    }
                    else
                    {
                        if (tr != null)
                        {
                            selectedText = tr.GetSelectedString();
                            objs.Add(selectedText);
                        }
                    }
                }
                else if (this.PageStatus.ToolType == ToolType.Hand)
                {
                    GControl gcontrol = this.FocusedControl;
                    if (this.FocusedControl != null && this.FocusedControl.GetType() == typeof(PdfPopupAnnotCtrl))
                    {
                        return;
                    }

                    if (this.GControls.Count != 0 && this.GControls[0] is PdfAnnotation)
                    {
                        foreach (GControl ctrl in this.GControls)
                        {
                            if (ctrl is PdfAnnotation)
                            {
                                Annotation annot = ((PdfAnnotation)ctrl).Annotation;
                                objs.Add(annot);
                            } 
                        }
                    }
                    
                }
                else if (this.PageStatus.ToolType == ToolType.LinkEdit)
                {
                    // Copies every selected link, skipping rectangles whose tag is null.
                    List<LinkAnnotation> lstLink = linkEditRects.GetTags<LinkAnnotation>();
                    if (lstLink != null && lstLink.Count > 0)
                    {
                        foreach (LinkAnnotation link in lstLink)
                        {
                            if (link != null)
                            {
                                objs.Add(link);
                            }
                        }
                    }
                }
            }
            PdfClipboard.ClipboardObjs = objs;
        }
        #endregion

        #region Paste(粘贴)
        /// <summary>
        /// 粘贴
        /// </summary>
        public void Paste()
        {
            // Each clipboard object is handled in order against the current tool; objects that fit
            // no branch are skipped.
            TextLayout layout             = this.CurrentTextlayout;
            List<object> objs             = PdfClipboard.ClipboardObjs;
            if (objs == null || objs.Count == 0)
            {
                return;
            }            

            foreach (object o in objs)
            {
                if (this.PageStatus.ToolType == ToolType.LinkEdit && o is LinkAnnotation)
                {
                    LinkAnnotation annot = (LinkAnnotation)o;

                    // The rectangle is saved and written back after the page is attached and the
                    // annotation added, so the pasted link keeps the copied rectangle.
                    RectangleF srcRect = annot.Rect;

                    annot.ParentPage = this.LibPdfPage.ClrPage;
                    this.LibPdfPage.AddAnnotation(annot);

                    annot.Rect = srcRect;

                    // The handle set is cleared for each link, so after pasting several links only
                    // the last stays selected.
                    this.linkEditRects.Clear();

                    EditRect8 er = new EditRect8();
                    er.Tag = annot;
                    er.Rect = Rectangle.Ceiling(annot.Rect);
                    this.linkEditRects.Add(er);
                    
                    this.CurrentSelectObj = new SelectObject(annot);
                    this.CurrMouseDownElementType = MouseDownElementType.Link;
                    this.PageStatus.LinkEditStatus = LinkEditStatus.BeginSelectLinkPoint1;

                    this.linkPoint1 = this.linkPoint2 = Point.Empty;
                }
                else if (this.PageStatus.ToolType == ToolType.Read || this.PageStatus.ToolType == ToolType.Hand)
                {
                    if (o is Annotation)
                    {
                        Annotation curr = o as Annotation;

                        //链接批注只能在EditTools里面粘贴！
                        if (curr.AnnotType != AnnotationType.Link)
                        {
                            // The annotation is bound to this document's ClrConvertTools and to
                            // this page before it is added.
                            curr.ClrConvertTools = PdfDocument.ClrConvertTools;
                            curr.ParentPage = this.LibPdfPage.ClrPage;
                            this.LibPdfPage.AddAnnotation(curr);

                            // Hosted controls are replaced by a single control for the pasted
                            // annotation, so with several pasted annotations the last stays
                            // selected.
                            ClearAnnotControls();
                            this.GControls.Add(PdfAnnotation.FromAnnotation(curr));

                            OnPageChanged(EventArgs.Empty);
                        }
                    }
                    else if (o is string)
                    {
                        GControl focusCtrl = this.FocusedControl;
                        // In Read and Hand modes text is pasted only into a focused free-text
                        // control; otherwise it is ignored.
                        if (focusCtrl is PdfFreeTextCtrl)
                        {
                            ((PdfFreeTextCtrl)focusCtrl).FreeTextLayout.InsertChars((string)o);
                        }
                    }
                }
                else
                {
                    // Text needs both a current layout and a text-edit tool; in any other tool it
                    // is ignored.
                    if (o is string && layout != null)
                    {
                        if (this.PageStatus.ToolType == ToolType.TextEdit
                            || this.PageStatus.ToolType == ToolType.TemporaryTextEdit)
                        {
                            layout.InsertChars((string)o);
                        }
                    }
                    else if (o is CopyElements && this.PageStatus.ToolType == ToolType.ObjEdit)
                    {
                        // The bool flag tells ToElements whether lastMouseUpPoint holds a real
                        // release point or is Empty.
                        List<Element> pastedElements = ((CopyElements)o).ToElements(this.LibPdfPage, lastMouseUpPoint != Point.Empty, lastMouseUpPoint);
                        if (pastedElements != null && pastedElements.Count > 0)
                        {
                            // The first pasted element becomes current, and every pasted element
                            // gets its own edit rectangle. Committing a change on any rectangle
                            // applies it through OnElementsRectChanged over the whole set and
                            // raises a page change.
                            CurrentObjEditElement = pastedElements[0];
                            this.CurrentSelectObj = new SelectObject(CurrentObjEditElement);
                            this.currentObjEditRects.Clear();
                            foreach (Element ent in pastedElements)
                            {
                                EditRect er = new EditRect(this, Rectangle.Ceiling(ent.Rect));
                                er.Tag = ent;
                                er.RectChangeCommitted += ( sender, e )=>
                                {
                                    OnElementsRectChanged(currentObjEditRects, (EditRect)sender);
                                    OnPageChanged(EventArgs.Empty);
                                };
                                this.currentObjEditRects.Add(er);
                            }
                            OnPageChanged(EventArgs.Empty);
                        }
                    }
                }
            }
        }
        #endregion

        #region CanPaste(获取是否可以粘贴)
        /// <summary>
        /// 是否可以粘贴
        /// </summary>
        /// <returns> true 可以 false 不可以 </returns>
        public bool CanPaste()
        {
            // Follows Paste's branches and returns true at the first non-null object that Paste
            // would act on in the current tool; an empty or missing clipboard gives false.
            List<object> objs = PdfClipboard.ClipboardObjs;

            TextLayout layout = this.CurrentTextlayout;
            GControl gcontrol = this.FocusedControl;

            if (objs == null || objs.Count == 0)
            {
                return false;
            }

            foreach (object o in objs)
            {
                if (o == null)
                {
                    continue;
                }

                //粘贴链接批注只能在EditTools里面！
                if (this.PageStatus.ToolType == ToolType.LinkEdit && o is LinkAnnotation)
                {
                    return true;
                }
                //粘贴批注只能在非EditTools里面！
                Annotation clip = o as Annotation;
                if ( clip is Annotation && clip.AnnotType != AnnotationType.Link &&
                       ( this.PageStatus.ToolType == ToolType.Read || this.PageStatus.ToolType == ToolType.Hand) )
                {
                    return true;
                }
                //粘贴文本时为文本框！
                if (o is string && (this.PageStatus.ToolType == ToolType.Read || this.PageStatus.ToolType == ToolType.Hand)
                       &&gcontrol != null && gcontrol.GetType() == typeof(PdfFreeTextCtrl))
                {
                    // Returns at once for text with a focused free-text control, so later
                    // clipboard objects are not checked.
                    return ((PdfFreeTextCtrl)gcontrol).FreeTextLayout != null;
                }

                if (o is string && layout != null)
                {
                    if (this.PageStatus.ToolType == ToolType.TextEdit
                        || this.PageStatus.ToolType == ToolType.TemporaryTextEdit)
                    {
                        return true;
                    }
                }

                //元素拷贝
                if (o is CopyElements && this.PageStatus.ToolType == ToolType.ObjEdit)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region CanSelectAll(获取是否可以全选)
        /// <summary>
        /// 是否可以全选
        /// </summary>
        /// <returns> true 可以    false 不可以 </returns>
        public bool CanSelectAll()
        {
            // A missing or released page can never be select-all'd.
            if (this.LibPdfPage == null || this.LibPdfPage.Released)
            {
                return false;
            }

            switch (this.PageStatus.ToolType)
            {
                case ToolType.AnnotationEdit:
                    {
                        List<Annotation> annots = this.LibPdfPage.GetAnnotationList();
                        return annots != null && annots.Count > 0;
                    }
                case ToolType.TextEdit:
                case ToolType.TemporaryTextEdit:
                    {
                        return this.CurrentTextlayout != null;
                    }
                case ToolType.Read:
                    {
                        return this.TextReader != null;
                    }
                case ToolType.Hand:
                    {
                        // Hand mode never offers select-all.
                        return false;
                    }
                case ToolType.ObjEdit:
                    {
                        List<Element> elements = this.LibPdfPage.GetContent();
                        return (elements != null && elements.Count > 0);
                    }
                case ToolType.LinkEdit:
                    {
                        List<Annotation> annots = this.LibPdfPage.GetAnnotationList();
                        if (annots != null && annots.Count > 0)
                        {
                            // True as soon as one link annotation exists; other annotation types
                            // do not count.
                            foreach (Annotation a in annots)
                            {
                                if (a.AnnotType == AnnotationType.Link)
                                {
                                    return true;
                                }
                            }
                        }
                        return false;
                    }
            }
            return false;
        }
        #endregion
        #region ClearSelection(清除选择信息)
        /// <summary>
        /// 清除选择信息
        /// </summary>
        public void ClearSelection()
        {
            // Resets every selection field: annotation controls, caret, mouse-down state, edit
            // rectangles, text highlights, link handles, pencil strokes and hover flags.
            this.ClearAnnotControls();

            GCaretControl caret = this.CaretControl;
            if (caret != null)
            {
                caret.Hide();
            }

            isMouseDown = false;
            mouseDownPt = Point.Empty;

            currentObjEditRects.Clear();
            currMouseDownElementType = MouseDownElementType.Null;
            this.MouseDownElement = null;
            this.CurrentObjEditElement = null;

            annotationNote.Annotation = null;

            isSelectedText = false;
            selectedTextRegns.Clear();
            linkEditRects.Clear();

            pencilArcs.Clear();
            
            isMouseOnAnnot = false;
            isMouseOnLink = false;
            selectedText = string.Empty;

            this.CurrentTextlayout = null;
            this.lastMouseUpPoint = Point.Empty;

            // The selection object is reset last, after everything it describes has been cleared.
            CurrentSelectObj = SelectObject.Empty;
        }
        #endregion
        #endregion

        #region 临时文本编辑状态
        /// <summary>
        /// 临时文本编辑状态下鼠标按下
        /// </summary>
        private void OnMouseDownTemporaryTextEdit(MouseEventArgs e)
        {
            // A click inside the active layout keeps temporary text editing: the left button moves
            // the selection and caret, and any button refreshes the font info and selection
            // object.
            TextLayout layout = this.CurrentTextlayout;
            if (layout != null && layout.GetRect().Contains(e.Location))
            {
                if (e.Button == MouseButtons.Left)
                {
                    layout.Select(e.Location);
                    ResetHighlightRegns(layout);
                    ResetCaretPos(layout);
                }
                CurrentElementFonts = layout.GetFontInfo();
                CurrentSelectObj = new SelectObject(layout.GetSelectedString());
                return;
            }

            // A click outside hides the caret, switches to ObjEdit and handles the same click as
            // an ObjEdit mouse-down, so one click both leaves text editing and selects an object.
            HideCaret();
            this.PageStatus.ToolType = ToolType.ObjEdit;
            OnMouseDownObjEdit(e);
        }

        /// <summary>
        /// 临时文本编辑状态下鼠标弹起
        /// </summary>
        private void OnMouseUpTemporaryTextEdit(MouseEventArgs e)
        {
        }

        /// <summary>
        /// 临时文本编辑状态下鼠标移动
        /// </summary>
        private void OnMouseMoveTemporaryTextEdit(MouseEventArgs e)
        {
            OnMouseMoveTextEdit(e);
        }

        /// <summary>
        /// 临时文本编辑状态下双击
        /// </summary>
        private void OnDoubleClickTemporaryTextEdit(EventArgs e)
        {
            // The cast requires the caller to pass MouseEventArgs; any other EventArgs throws
            // here.
            Point pt = ((MouseEventArgs)e).Location;
            TextLayout layout = null;
            this.CurrentTextlayout = null;

            // The element under the point becomes current; only a text element is opened as an
            // editable layout, with the caret at the click and an I-beam cursor.
            CurrentObjEditElement = MouseDownFetchContentAtPoint(pt);
            if (CurrentObjEditElement != null && CurrentObjEditElement.ElementType == ElementType.Text)
            {
                layout = this.CurrentTextlayout = this.LibPdfPage.ModifyTextBlock((TextElement)CurrentObjEditElement);
                if (layout != null)
                {
                    layout.Select(pt);
                    ResetCaretPos(layout);
                    ((GControl)this).Cursor = Cursors.IBeam;
                }
            }
        }

        /// <summary>
        /// 临时文本编辑状态下按键按下
        /// </summary>
        private void OnKeyDownTemporaryTextEdit(KeyEventArgs e)
        {
            // Escape only switches the tool back to ObjEdit; the current layout is not cleared
            // here.
            if (e.KeyCode == Keys.Escape)
            {
                this.PageStatus.ToolType = ToolType.ObjEdit;
            }
        }

        /// <summary>
        /// 临时文本编辑状态下按键弹起
        /// </summary>
        private void OnKeyUpTemporaryTextEdit(KeyEventArgs e)
        {
        }

        /// <summary>
        /// 临时文本编辑状态下预处理按键
        /// </summary>
        private void OnPreviewKeyDownTemporaryTextEdit(PreviewKeyDownEventArgs e)
        {
            OnPreviewKeyDownTextEdit(e);
        }

        /// <summary>
        /// 临时文本编辑状态下字符输入
        /// </summary>
        private void OnKeyPressTemporaryTextEdit(KeyPressEventArgs e)
        {
            OnKeyPressTextEdit(e);
        }
        #endregion

        #region 临时对象编辑状态
        /// <summary>
        /// 临时对象编辑状态下鼠标按下
        /// </summary>
        private void OnMouseDownTemporaryObjEdit(MouseEventArgs e)
        {
            // A click on an existing edit rectangle keeps temporary object editing and records a
            // Text mouse-down type.
            if (currentObjEditRects != null && currentObjEditRects.Count > 0 && currentObjEditRects.PointEnable(e.Location))
            {
                CurrMouseDownElementType = MouseDownElementType.Text;
                return;
            }

            // Otherwise the rectangles are cleared, the tool switches to TextEdit, and the same
            // click is handled as a text-edit mouse-down.
            currentObjEditRects.Clear();
            this.PageStatus.ToolType = ToolType.TextEdit;
            OnMouseDownTextEdit(e);
        }

        /// <summary>
        /// 临时对象编辑状态下鼠标弹起
        /// </summary>
        private void OnMouseUpTemporaryObjEdit(MouseEventArgs e)
        {
        }

        /// <summary>
        /// 临时对象编辑状态下鼠标移动
        /// </summary>
        private void OnMouseMoveTemporaryObjEdit(MouseEventArgs e)
        {
        }
        #endregion
    }
}
