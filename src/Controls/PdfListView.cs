/*
 * Places one PdfPageView per document page inside an auto-scrolling control and drives them from
 * shared state: the zoom and fit mode, the page layout, the project's current page index and the
 * scroll offset. Layout runs through OnLayout into LayoutPages, which computes the rows, the
 * content size and the page bounds. Scrolling, navigation and EndUpdate end in GetNeedRenderPages,
 * which requests images for the visible pages and picks the current page from what is in view.
 * Rendered images arrive in a callback that hands each one over under a lock on the requested-dpi
 * table, then resumes requesting through BeginInvoke. The hand and crop tools are run from the
 * mouse events of the page views.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WUL.Ctrls;
using WUL.Forms;
using PdfEditor.Base;
using PdfEditor.BLL;
using PdfEditor.Controls.Search;
using PdfEditor.Utils;

namespace PdfEditor.Controls
{
    /// <summary>
    /// The scrolling list of page views of the open document. It lays the pages out in the page
    /// layout (single, continuous, facing, facing continuous) at the zoom or the fit mode, keeps
    /// EditorProj.CurPageIndex and the scroll position in step, asks the document for the images
    /// of the visible pages, and forwards the events of its pages.
    /// </summary>
    [ToolboxItem(true)]
    public class PdfListView : GUserControl
    {
        #region fields
        /// <summary>
        /// Page views in document order. The index in this list is the page index used by
        /// CurPageIndex, GetRows and the layout.
        /// </summary>
        private List<PdfPageView> items = new List<PdfPageView>();
        private PageStatus pageStatus = new PageStatus();
        private EditorProj editorProj;
        private PageViewMode pageViewMode = PageViewMode.SinglePageContinue;
        private PageSizeMode pageSizeMode = PageSizeMode.ActualSize;
        /// <summary>
        /// 1.0 is actual size. SetZoom derives the project zoom from it.
        /// </summary>
        private double zoom = 1.0;
        /// <summary>
        /// Gap between pages: 8 pixels between the pages of a row, 12 between rows.
        /// </summary>
        private Size iconSpacing = new Size(8, 12);
        private Size scrollBarSize = new Size(15, 15);
        /// <summary>
        /// Nesting depth of BeginUpdate. Layout and render requests wait while it is above zero.
        /// </summary>
        private int updateCount = 0;
        /// <summary>
        /// Guards LayoutPages against re-entry from layout raised while it sets bounds and scroll
        /// sizes.
        /// </summary>
        private bool inLayout = false;
        // Set while the list itself moves the current page, so the change is not scrolled to
        // again.
        private bool internalPageChange = false;

        // Render requests go through one notify object per document; the dpi of each request is
        // kept so an image rendered for an older zoom is asked for again.
        private PdfDocument renderDoc;
        private RenderPageNotify renderNotify;
        /// <summary>
        /// Written when requests are made and read in the render callback, so every use takes a
        /// lock on it.
        /// </summary>
        private Dictionary<PdfPageView, float> requestedDpi = new Dictionary<PdfPageView, float>();
        private Dictionary<LibPdfPage, SearchPointF[]> searchResultHighlightRects;

        // Hand tool
        private bool handDragging = false;
        /// <summary>
        /// Screen position of the press and the scroll offset at that moment. The drag scrolls by
        /// the mouse's movement relative to them.
        /// </summary>
        private Point handStartPt = Point.Empty;
        private Point handStartScroll = Point.Empty;

        // Crop tool
        private PdfPageView cropPage;
        /// <summary>
        /// Held in the crop page's client pixels and clipped to that page.
        /// </summary>
        private Rectangle cropRect = Rectangle.Empty;
        private Point cropStartPt = Point.Empty;
        private bool cropDragging = false;

        /// <summary>
        /// Index of the first page visible at the top of the list; -1 while none is shown.
        /// </summary>
        public int topIndex = -1;
        #endregion

        public PdfListView()
        {
            this.AutoScroll = true;
            // The same PageStatus is handed to every page view in UpdateControls, so a tool change
            // reaches the list through this event.
            this.pageStatus.PageStatusChanged += new EventHandler<PageStatus.PageStatusChangedArgs>(this.pageStatus_PageStatusChanged);
        }

        #region Events
        public event EventHandler PageSizeChanged;
        public event EventHandler<FontInfoArgs> CurrentElementFontChanged;
        public event EventHandler<AnnotFinishArgs> AnnotFinish;
        /// <summary>
        /// A page view asks for its image again; the sender is the page view.
        /// </summary>
        public event EventHandler ListViewItemChanged;
        #endregion

        #region Properties
        public List<PdfPageView> Items
        {
            get { return this.items; }
        }

        public PageStatus PageStatus
        {
            get { return this.pageStatus; }
        }

        public EditorProj EditorProj
        {
            get { return this.editorProj; }
            set
            {
                // Setting the same project again keeps a single subscription. Switching projects
                // moves the handler from the old project to the new one.
                if (value != this.editorProj)
                {
                    if (this.editorProj != null)
                    {
                        this.editorProj.CurrentPageIndexChanged -= new EventHandler(this.editorProj_CurrentPageIndexChanged);
                    }
                    this.editorProj = value;
                    if (this.editorProj != null)
                    {
                        this.editorProj.CurrentPageIndexChanged += new EventHandler(this.editorProj_CurrentPageIndexChanged);
                    }
                }
            }
        }

        /// <summary>
        /// The search hits to highlight, by page; setting them repaints the pages in view.
        /// </summary>
        public Dictionary<LibPdfPage, SearchPointF[]> SearchResultHighlightRects
        {
            get { return this.searchResultHighlightRects; }
            // Invalidate(true) also repaints the child page views.
            set { this.searchResultHighlightRects = value; this.Invalidate(true); }
        }

        public Size IconSpacing
        {
            get { return this.iconSpacing; }
            set { this.iconSpacing = value; this.PerformLayout(); }
        }

        /// <summary>
        /// Room kept for a scroll bar when a fit zoom is computed.
        /// </summary>
        public Size ScrollBarSize
        {
            get { return this.scrollBarSize; }
            set { this.scrollBarSize = value; }
        }

        public PageViewMode PageViewMode
        {
            get { return this.pageViewMode; }
            set
            {
                // After a layout change, the current page is scrolled to its top.
                if (value != this.pageViewMode)
                {
                    this.pageViewMode = value;
                    this.PerformLayout();
                    this.ScrollToPage(this.CurrentIndex, Point.Empty);
                }
            }
        }

        public PageSizeMode PageSizeMode
        {
            get { return this.pageSizeMode; }
            set
            {
                // ActualSize goes to 100 %, the fit modes compute their zoom, and ZoomSize keeps
                // the present zoom. In every case all images are requested again.
                this.pageSizeMode = value;
                if (value == PageSizeMode.ActualSize)
                {
                    this.SetZoom(1.0);
                }
                else if (value != PageSizeMode.ZoomSize)
                {
                    this.SetZoom(this.GetFitZoom());
                }
                this.FreshAllPageImage();
            }
        }

        /// <summary>
        /// Zoom of the pages, 1.0 = 100 %. Setting a zoom other than the shown one leaves the fit
        /// modes.
        /// </summary>
        public double Zoom
        {
            get { return this.zoom; }
            set
            {
                // The zoom slider writes back the shown percentage; that keeps a fit mode.
                if (Math.Abs(value - this.zoom) < 0.005)
                {
                    return;
                }
                this.pageSizeMode = PageSizeMode.ZoomSize;
                this.SetZoom(value);
            }
        }

        private int CurrentIndex
        {
            // Returns -1 without a project, which the navigation methods treat as no page.
            get { return this.editorProj == null ? -1 : this.editorProj.CurPageIndex; }
        }

        public PdfPageView CurrentPage
        {
            get
            {
                int index = this.CurrentIndex;
                // An index outside the views, including -1, gives null.
                return index >= 0 && index < this.items.Count ? this.items[index] : null;
            }
        }

        /// <summary>
        /// Index of the selected page view, -1 when none is selected.
        /// </summary>
        public int SelectIndex
        {
            get
            {
                for (int i = 0; i < this.items.Count; i++)
                {
                    if (this.items[i].Selected)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        public Rectangle PaddingClientRectangle
        {
            get
            {
                Rectangle r = this.ClientRectangle;
                // The client area minus Padding, e.g. 800 x 600 with padding 10 on each side gives
                // (10, 10, 780, 580).
                return new Rectangle(r.Left + this.Padding.Left, r.Top + this.Padding.Top,
                    r.Width - this.Padding.Horizontal, r.Height - this.Padding.Vertical);
            }
        }

        /// <summary>
        /// The page views take the focus when clicked; the list counts as focused then too.
        /// </summary>
        public new bool Focused
        {
            get { return this.ContainsFocus; }
        }

        private bool IsSinglePageMode
        {
            // Single here means one screen at a time: SinglePage and DoublePage show only the
            // current row, while the continuous layouts show every row.
            get { return this.pageViewMode == PageViewMode.SinglePage || this.pageViewMode == PageViewMode.DoublePage; }
        }

        private bool IsDoublePageMode
        {
            get { return this.pageViewMode == PageViewMode.DoublePage || this.pageViewMode == PageViewMode.DoublePageContinue; }
        }
        #endregion

        #region Page controls
        /// <summary>
        /// Rebuilds the page views from the pages of the open document.
        /// </summary>
        public void UpdateControls()
        {
            // Old views are released even when there is no loaded document, leaving the list
            // empty.
            this.ReleaseAllPageControls();
            if (this.editorProj == null || this.editorProj.Document == null || !this.editorProj.Loaded)
            {
                return;
            }
            // BeginUpdate holds layout and rendering until all views are added. EndUpdate then
            // lays out once and requests images.
            this.BeginUpdate();
            foreach (LibPdfPage page in this.editorProj.Document.Pages)
            {
                PdfPageView item = new PdfPageView(page.PageSize);
                item.EditorProj = this.editorProj;
                item.PageStatus = this.pageStatus;
                item.LibPdfPage = page;
                item.NeedGetImage = true;
                item.cachedIndex = this.items.Count;
                // The cursor follows the tool in force. pageStatus_PageStatusChanged updates it on
                // later changes.
                item.Cursor = ToolCursor(this.pageStatus.ToolType);
                item.PageChanged += new EventHandler(this.item_PageChanged);
                item.AnnotFinish += new EventHandler<AnnotFinishArgs>(this.item_AnnotFinish);
                item.CurrentElementFontsChanged += new EventHandler<FontInfoArgs>(this.item_CurrentElementFontsChanged);
                item.MouseDown += new MouseEventHandler(this.item_MouseDown);
                item.MouseMove += new MouseEventHandler(this.item_MouseMove);
                item.MouseUp += new MouseEventHandler(this.item_MouseUp);
                ((GControl)item).Paint += new SkinPaintEventHandler(this.item_Paint);
                this.items.Add(item);
                this.GControls.Add(item);
            }
            this.EndUpdate();
            this.ScrollToPage(this.CurrentIndex, Point.Empty);
        }

        /// <summary>
        /// Removes and frees every page view.
        /// </summary>
        public void ReleaseAllPageControls()
        {
            // The crop state and topIndex refer to views about to be disposed, so they are reset
            // first.
            this.cropPage = null;
            this.cropRect = Rectangle.Empty;
            this.topIndex = -1;
            // The list is emptied before the views are disposed, so a render callback that copies
            // the items no longer finds them.
            PdfPageView[] views = this.items.ToArray();
            this.items.Clear();
            lock (this.requestedDpi)
            {
                this.requestedDpi.Clear();
            }
            foreach (PdfPageView item in views)
            {
                this.GControls.Remove(item);
                item.Dispose();
            }
        }

        public void BeginUpdate()
        {
            this.updateCount++;
            this.SuspendLayout();
        }

        public void EndUpdate()
        {
            // Extra EndUpdate calls are tolerated: the count never goes below zero.
            if (this.updateCount > 0)
            {
                this.updateCount--;
            }
            this.ResumeLayout(false);
            // Only the outermost EndUpdate lays out and requests images.
            if (this.updateCount == 0)
            {
                this.PerformLayout();
                this.GetNeedRenderPages();
            }
        }

        public void ClearSelection()
        {
            // No view equals null, so every page's selection is cleared.
            this.ClearSelection(null);
        }

        /// <summary>
        /// Clears the selection of every page except the given one.
        /// </summary>
        public void ClearSelection(PdfPageView except)
        {
            foreach (PdfPageView item in this.items)
            {
                if (item != except)
                {
                    item.ClearSelection();
                }
            }
        }

        public bool GetPasteEnable()
        {
            PdfPageView page = this.CurrentPage;
            return page != null && page.CanPaste();
        }
        #endregion

        #region Navigation
        public void GotoPage(int index)
        {
            this.GotoPage(index, Point.Empty);
        }

        /// <summary>
        /// Makes the page current and scrolls to it; pos is the point of the page (view pixels)
        /// that comes to the top of the list.
        /// </summary>
        public void GotoPage(int index, Point pos)
        {
            // Indexes out of range, including -1, are ignored.
            if (index < 0 || index >= this.items.Count)
            {
                return;
            }
            // internalPageChange makes editorProj_CurrentPageIndexChanged skip its own scroll,
            // since ScrollToPage below scrolls with the given offset.
            this.internalPageChange = true;
            this.editorProj.CurPageIndex = index;
            this.internalPageChange = false;
            this.ScrollToPage(index, pos);
        }

        /// <summary>
        /// Goes to a point given in page units at zoom 1 (a search hit), which comes to the upper
        /// third of the list.
        /// </summary>
        public void LocateToPage(int pageIndex, PointF pos)
        {
            // The point is scaled by the project zoom and raised by a third of the list height,
            // e.g. y 300 at zoom 1.5 in a 600-high list gives 450 - 200 = 250 pixels below the
            // page top.
            int y = (int)(pos.Y * this.editorProj.Zoom) - this.ClientSize.Height / 3;
            this.GotoPage(pageIndex, new Point(0, y));
        }

        public void GotoPrev()
        {
            // In the facing layouts one step is a pair. A result below zero is ignored by
            // GotoPage.
            this.GotoPage(this.CurrentIndex - (this.IsDoublePageMode ? 2 : 1));
        }

        public void GotoNext()
        {
            int index = this.CurrentIndex + (this.IsDoublePageMode ? 2 : 1);
            // The index is clamped to the last page, so on the last page or pair the page stays
            // put.
            this.GotoPage(Math.Min(index, this.items.Count - 1));
        }

        public void ScrollToTop()
        {
            this.SetScrollPosition(new Point(this.HorizontalScroll.Value, 0));
        }

        public void ScrollToBottom()
        {
            this.SetScrollPosition(new Point(this.HorizontalScroll.Value, this.VerticalScroll.Maximum));
        }

        private void ScrollToPage(int index, Point pos)
        {
            if (index < 0 || index >= this.items.Count)
            {
                return;
            }
            // In the one-screen layouts only the current row is placed, so layout runs first to
            // give the target page its bounds.
            if (this.IsSinglePageMode)
            {
                this.PerformLayout();
            }
            PdfPageView item = this.items[index];
            // item.Top is relative to the current scroll offset. Adding VerticalScroll.Value gives
            // its place in the whole content, e.g. Top 40 at offset 1000 gives 1040.
            int top = item.Top + this.VerticalScroll.Value;
            // The top padding is subtracted so the page top lands at the padding; pos.Y then moves
            // further into the page.
            this.SetScrollPosition(new Point(this.HorizontalScroll.Value, top - this.Padding.Top + pos.Y));
        }

        private void SetScrollPosition(Point pt)
        {
            this.AutoScrollPosition = pt;
            // Every programmatic scroll requests the images that came into view.
            this.GetNeedRenderPages();
        }

        private void editorProj_CurrentPageIndexChanged(object sender, EventArgs e)
        {
            // Page changes made elsewhere (outline, thumbnails, page box) scroll here; changes
            // made by this list do not.
            if (!this.internalPageChange)
            {
                this.ScrollToPage(this.CurrentIndex, Point.Empty);
            }
        }

        /// <summary>
        /// In the continuous layouts the page showing most becomes the current page.
        /// </summary>
        private void UpdateCurrentPageFromScroll()
        {
            // The one-screen layouts take their current page from navigation only.
            if (this.IsSinglePageMode || this.editorProj == null)
            {
                return;
            }
            Rectangle client = this.ClientRectangle;
            int best = -1;
            int bestHeight = 0;
            for (int i = 0; i < this.items.Count; i++)
            {
                // The page with the tallest visible part wins. Ties go to the earlier page,
                // because the comparison is strict.
                Rectangle r = Rectangle.Intersect(this.items[i].Bounds, client);
                if (r.Height > bestHeight)
                {
                    best = i;
                    bestHeight = r.Height;
                }
            }
            // In the facing layouts both pages of a pair share a top and usually tie. When the
            // left page of the current pair wins, the current page is left alone so a current
            // right page stays current.
            if (best >= 0 && best != this.CurrentIndex
                && !(this.IsDoublePageMode && best == this.CurrentIndex - 1 && this.items[best].Top == this.items[this.CurrentIndex].Top))
            {
                this.internalPageChange = true;
                this.editorProj.CurPageIndex = best;
                this.internalPageChange = false;
            }
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            this.GetNeedRenderPages();
        }

        /// <summary>
        /// The wheel scrolls the list; in the one-screen layouts it turns the page at the ends.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            Point pos = new Point(this.HorizontalScroll.Value, this.VerticalScroll.Value);
            // Largest offset the bar reaches: Maximum - LargeChange + 1, e.g. 2000 and 600 give
            // 1401.
            int maxY = Math.Max(0, this.VerticalScroll.Maximum - this.VerticalScroll.LargeChange + 1);
            // At the bottom of a one-screen layout, a downward wheel turns to the next page. At
            // the top, an upward wheel turns back and lands at the bottom of the previous page.
            if (this.IsSinglePageMode && e.Delta < 0 && pos.Y >= maxY)
            {
                this.GotoNext();
                return;
            }
            if (this.IsSinglePageMode && e.Delta > 0 && pos.Y <= 0 && this.CurrentIndex > 0)
            {
                this.GotoPrev();
                this.ScrollToBottom();
                return;
            }
            // One notch is a delta of 120. With 3 scroll lines it moves 3 x 40 = 120 pixels, and a
            // downward (negative) delta increases the offset.
            this.AutoScrollPosition = new Point(pos.X, pos.Y - e.Delta * SystemInformation.MouseWheelScrollLines * 40 / 120);
            // OnScroll is raised here so that GetNeedRenderPages runs after the wheel move.
            this.OnScroll(new ScrollEventArgs(ScrollEventType.ThumbPosition, pos.Y, this.VerticalScroll.Value, ScrollOrientation.VerticalScroll));
        }
        #endregion

        #region Zoom and layout
        private void SetZoom(double value)
        {
            // The comparison is exact, so a repeated value causes no layout, no scroll and no
            // PageSizeChanged.
            if (value == this.zoom)
            {
                return;
            }
            // The current page stays in view at the same place of the page.
            PdfPageView page = this.CurrentPage;
            // Fraction of the current page scrolled above the top padding, e.g. Top -300, padding
            // 10 and height 1000 give 0.31. After the zoom, the same fraction of the new height is
            // scrolled to. Math.Max guards against a zero height.
            double part = page == null ? 0 : (double)(this.Padding.Top - page.Top) / Math.Max(1, page.Height);
            this.zoom = value;
            if (this.editorProj != null)
            {
                // Page coordinates follow the view: pixels per PDF point.
                this.editorProj.Zoom = (float)(value * LibPdfPage.DefaultDpi / 72.0);
            }
            this.PerformLayout();
            if (page != null)
            {
                this.ScrollToPage(this.CurrentIndex, new Point(0, (int)(part * page.Height)));
            }
            // Raised only when the zoom really changed.
            if (this.PageSizeChanged != null)
            {
                this.PageSizeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Zoom that fits the current page (or pair) into the list for the fit modes.
        /// </summary>
        private double GetFitZoom()
        {
            Size page;
            PdfPageView current = this.CurrentPage;
            if (current != null)
            {
                // The page's view size at 100 %.
                page = current.GetPageViewSize(1.0);
            }
            else if (this.editorProj != null && this.editorProj.Document != null && this.editorProj.Loaded
                     && this.CurrentIndex >= 0 && this.CurrentIndex < this.editorProj.Document.Pages.Count)
            {
                page = this.editorProj.Document.Pages[this.CurrentIndex].PageSize;
            }
            else
            {
                // Without a page, the current zoom is kept, so the fit mode changes nothing.
                return this.zoom;
            }
            if (this.IsDoublePageMode)
            {
                // Facing layouts fit two page widths plus the gap between them.
                page.Width = page.Width * 2 + this.iconSpacing.Width;
            }
            // Room for a vertical scroll bar is always kept. The continuous layouts also give up
            // one row gap of height.
            double width = this.Width - this.Padding.Horizontal - this.scrollBarSize.Width;
            double height = this.Height - this.Padding.Vertical - (this.IsSinglePageMode ? 0 : this.iconSpacing.Height);
            // For example, 780 pixels for a 612-wide page gives 1.2745, which is rounded to 1.27
            // below.
            double zoomW = width / Math.Max(1, page.Width);
            double zoomH = height / Math.Max(1, page.Height);
            // FitWidth uses the width ratio, FitHeigh the height ratio, and any other fit mode the
            // smaller of the two, so the whole page shows.
            double fit = this.pageSizeMode == PageSizeMode.FitWidth ? zoomW
                : this.pageSizeMode == PageSizeMode.FitHeigh ? zoomH : Math.Min(zoomW, zoomH);
            // The zoom slider goes from 10 % to 600 %.
            return Math.Max(0.1, Math.Min(6.0, Math.Round(fit, 2)));
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Only the fit modes follow the size. ActualSize and ZoomSize keep their zoom when the
            // list is resized.
            if (this.pageSizeMode != PageSizeMode.ZoomSize && this.pageSizeMode != PageSizeMode.ActualSize)
            {
                double fit = this.GetFitZoom();
                if (fit != this.zoom)
                {
                    this.SetZoom(fit);
                    this.FreshAllPageImage();
                }
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // Skipped while an update is open or a layout is already running. base.OnLayout always
            // runs.
            if (this.updateCount == 0 && !this.inLayout)
            {
                this.inLayout = true;
                this.LayoutPages();
                this.inLayout = false;
            }
            base.OnLayout(e);
        }

        /// <summary>
        /// The rows of the layout: one page each, or pairs in the facing layouts. With an odd
        /// page count the first page stands alone and the pairs start at odd indexes.
        /// </summary>
        private List<int[]> GetRows()
        {
            List<int[]> rows = new List<int[]>();
            int count = this.items.Count;
            int i = 0;
            // For example, 5 pages give [0], [1,2], [3,4], and 4 pages give [0,1], [2,3]. Outside
            // the facing layouts, each page is its own row.
            if (this.IsDoublePageMode && count % 2 == 1)
            {
                rows.Add(new int[] { 0 });
                i = 1;
            }
            for (; i < count; i++)
            {
                if (this.IsDoublePageMode && i + 1 < count)
                {
                    rows.Add(new int[] { i, i + 1 });
                    i++;
                }
                else
                {
                    rows.Add(new int[] { i });
                }
            }
            return rows;
        }

        private void LayoutPages()
        {
            List<int[]> rows = this.GetRows();
            int current = this.CurrentIndex;
            int contentWidth = 0;
            // The widest row sets the content width. A row's width is its pages plus the gaps
            // between them.
            foreach (int[] row in rows)
            {
                int w = 0;
                foreach (int index in row)
                {
                    w += this.items[index].GetPageViewSize(this.zoom).Width + this.iconSpacing.Width;
                }
                contentWidth = Math.Max(contentWidth, w - this.iconSpacing.Width);
            }
            // Rows are centred in the wider of the content and the client area less the padding.
            int areaWidth = Math.Max(contentWidth, this.ClientSize.Width - this.Padding.Horizontal);

            // First the place of every page in the whole content, then the content size.
            Rectangle[] bounds = new Rectangle[this.items.Count];
            int y = this.Padding.Top;
            foreach (int[] row in rows)
            {
                // In the one-screen layouts only the row holding the current page is visible. The
                // other rows are hidden and take no room.
                bool visible = !this.IsSinglePageMode || Array.IndexOf(row, current) >= 0;
                // The width starts one gap below zero, so n pages add n - 1 gaps, e.g. two
                // 500-wide pages give 500 + 8 + 500 = 1008.
                int rowWidth = -this.iconSpacing.Width;
                int rowHeight = 0;
                foreach (int index in row)
                {
                    Size size = this.items[index].GetPageViewSize(this.zoom);
                    rowWidth += size.Width + this.iconSpacing.Width;
                    rowHeight = Math.Max(rowHeight, size.Height);
                    this.items[index].Visible = visible;
                }
                if (!visible)
                {
                    continue;
                }
                if (this.IsSinglePageMode)
                {
                    // One screen at a time: the page is centred vertically when it is shorter.
                    y += Math.Max(0, (this.ClientSize.Height - this.Padding.Vertical - rowHeight) / 2);
                }
                // Centring, e.g. an area of 1200, a row of 1008 and padding 10 give x = 10 + 96 =
                // 106.
                int x = this.Padding.Left + (areaWidth - rowWidth) / 2;
                foreach (int index in row)
                {
                    Size size = this.items[index].GetPageViewSize(this.zoom);
                    // The shorter page of a pair is centred vertically in the row.
                    bounds[index] = new Rectangle(x, y + (rowHeight - size.Height) / 2, size.Width, size.Height);
                    x += size.Width + this.iconSpacing.Width;
                }
                y += rowHeight + this.iconSpacing.Height;
            }
            // The last row's gap is removed and the bottom padding is added.
            Size content = new Size(contentWidth + this.Padding.Horizontal, y - this.iconSpacing.Height + this.Padding.Bottom);
            this.AutoScrollMinSize = content;
            // A scroll offset beyond the new content is pulled back before the pages are placed.
            int maxX = Math.Max(0, content.Width - this.ClientSize.Width);
            int maxY = Math.Max(0, content.Height - this.ClientSize.Height);
            if (this.HorizontalScroll.Value > maxX || this.VerticalScroll.Value > maxY)
            {
                this.AutoScrollPosition = new Point(Math.Min(this.HorizontalScroll.Value, maxX), Math.Min(this.VerticalScroll.Value, maxY));
            }
            // Display position = content position - scroll offset (AutoScrollPosition is not read:
            // Mono adds the padding to it).
            Size scroll = new Size(this.HorizontalScroll.Value, this.VerticalScroll.Value);
            for (int i = 0; i < bounds.Length; i++)
            {
                // Hidden pages keep their old bounds.
                if (this.items[i].Visible)
                {
                    this.items[i].Bounds = new Rectangle(bounds[i].Location - scroll, bounds[i].Size);
                }
            }
        }
        #endregion

        #region Page images
        /// <summary>
        /// Asks the document for the images of the visible pages that need one. The render queue
        /// takes a few tasks at a time; pages it refuses are asked for again after a render.
        /// </summary>
        public void GetNeedRenderPages()
        {
            // topIndex is recomputed on each pass as the first visible page that overlaps the
            // client area.
            this.topIndex = -1;
            if (this.editorProj == null || this.editorProj.Document == null || this.items.Count == 0)
            {
                return;
            }
            PdfDocument doc = this.editorProj.Document;
            // A new document gets a new notify object, and the handler is attached once per notify
            // object.
            if (doc != this.renderDoc)
            {
                this.renderDoc = doc;
                this.renderNotify = new RenderPageNotify(doc.GetPagesRender());
                this.renderNotify.ImageRendered += new PDFRenderEventHandler(this.renderNotify_ImageRendered);
            }
            Rectangle client = this.ClientRectangle;
            float dpi = (float)(LibPdfPage.DefaultDpi * this.zoom);
            for (int i = 0; i < this.items.Count; i++)
            {
                PdfPageView item = this.items[i];
                // Pages hidden or outside the client area are not rendered.
                if (!item.Visible || !item.Bounds.IntersectsWith(client))
                {
                    continue;
                }
                if (this.topIndex == -1)
                {
                    this.topIndex = i;
                }
                if (item.NeedGetImage || item.PageImage == null)
                {
                    // The page size scaled by the zoom and rounded, e.g. 612 x 792 at zoom 1.5
                    // asks for 918 x 1188.
                    Size size = new Size((int)Math.Round(item.PageSize.Width * this.zoom), (int)Math.Round(item.PageSize.Height * this.zoom));
                    lock (this.requestedDpi)
                    {
                        // The dpi is recorded before the request so the callback can compare it
                        // with the zoom in force then.
                        this.requestedDpi[item] = dpi;
                    }
                    // NeedGetImage is cleared only when the document accepts the request. A
                    // refused page stays flagged and is asked for again on the next pass, which
                    // each rendered image triggers.
                    if (doc.GetPageImage(item.LibPdfPage, new Rectangle(Point.Empty, size), dpi, this.renderNotify))
                    {
                        item.NeedGetImage = false;
                    }
                }
            }
            this.UpdateCurrentPageFromScroll();
        }

        /// <summary>
        /// Runs on the render thread: hands the image to its page view.
        /// </summary>
        private void renderNotify_ImageRendered(object sender, PageRenderEventArgs e)
        {
            float dpi = (float)(LibPdfPage.DefaultDpi * this.zoom);
            foreach (PdfPageView item in this.items.ToArray())
            {
                // Disposed views, released pages and other page numbers are skipped. Only the
                // first match gets the image, because of the break below.
                if (item.IsDisposed || item.LibPdfPage.Released || (int)item.LibPdfPage.ClrPage.PageNumber != e.PageNum)
                {
                    continue;
                }
                item.SetPageImage(e.RenderBitmap);
                lock (this.requestedDpi)
                {
                    float requested;
                    // An image rendered at another dpi is still shown but is flagged, so the next
                    // pass asks for one at the current dpi.
                    if (this.requestedDpi.TryGetValue(item, out requested) && requested != dpi)
                    {
                        item.NeedGetImage = true;
                    }
                }
                break;
            }
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // BeginInvoke runs the next request pass on the UI thread. It is skipped once the
                // handle is gone.
                this.BeginInvoke(new MethodInvoker(this.GetNeedRenderPages));
            }
        }

        /// <summary>
        /// Renders every page again (after a zoom change).
        /// </summary>
        public void FreshAllPageImage()
        {
            foreach (PdfPageView item in this.items)
            {
                item.NeedGetImage = true;
            }
            this.GetNeedRenderPages();
        }

        public void UpdatePageImage(LibPdfPage page)
        {
            foreach (PdfPageView item in this.items)
            {
                // Every view of that page is flagged, then the visible ones are requested.
                if (item.LibPdfPage == page)
                {
                    item.NeedGetImage = true;
                }
            }
            this.GetNeedRenderPages();
        }
        #endregion

        #region Fonts of the current element
        public void SetCurrentElementFont(string fontName, FontStyle fontStyle)
        {
            // Each font setter goes to the current page view only, and does nothing when there is
            // none.
            if (this.CurrentPage != null) this.CurrentPage.SetCurrentElementFont(fontName, fontStyle);
        }

        public void SetCurrentElementFontStyle(FontStyle fontStyle)
        {
            if (this.CurrentPage != null) this.CurrentPage.SetCurrentElementFontStyle(fontStyle);
        }

        public void SetCurrentElementFontSize(float fontSize)
        {
            if (this.CurrentPage != null) this.CurrentPage.SetCurrentElementFontSize(fontSize);
        }

        public void SetCurrentElementFontColor(Color fontColor)
        {
            if (this.CurrentPage != null) this.CurrentPage.SetCurrentElementFontColor(fontColor);
        }

        public void SetCurrentElementFontName(string fontName)
        {
            if (this.CurrentPage != null) this.CurrentPage.SetCurrentElementFontName(fontName);
        }
        #endregion

        #region Crop
        /// <summary>
        /// Crops the page to the rectangle drawn with the crop tool and leaves the tool.
        /// </summary>
        public void EnterCropSettings()
        {
            if (this.pageStatus.ToolType != ToolType.PageCrop)
            {
                return;
            }
            PdfPageView page = this.cropPage;
            Rectangle r = this.cropRect;
            if (page != null && r.Width > 0 && r.Height > 0)
            {
                // View pixels to PDF points.
                float z = this.editorProj.Zoom;
                // The four values are the margins cut away from the left, top, right and bottom,
                // e.g. a 100-pixel left margin at project zoom 2 cuts 50.
                if (this.editorProj.Document.CropPage(r.Left / z, r.Top / z, (page.Width - r.Right) / z, (page.Height - r.Bottom) / z,
                                                     (uint)page.PageNum, 1))
                {
                    // After a successful crop, the view takes the new page size and its image is
                    // requested again.
                    page.PageSize = page.LibPdfPage.PageSize;
                    this.UpdatePageImage(page.LibPdfPage);
                }
            }
            // The tool is left even when no rectangle was drawn.
            this.CloseCrop();
        }

        /// <summary>
        /// Drops the crop rectangle and leaves the crop tool.
        /// </summary>
        public void CloseCrop()
        {
            if (this.pageStatus.ToolType != ToolType.PageCrop)
            {
                return;
            }
            this.ClearCropRect();
            // Returns to the tool used before the crop tool.
            this.pageStatus.ToolType = this.pageStatus.OldToolType;
            // Back in the annotation tool, its status (kept) makes the change take effect.
            this.pageStatus.AnnotationStatus = this.pageStatus.AnnotationStatus;
        }

        private void ClearCropRect()
        {
            if (this.cropPage != null)
            {
                // The invalidate erases the shading already drawn on the page.
                this.cropPage.Invalidate();
            }
            this.cropPage = null;
            this.cropRect = Rectangle.Empty;
            this.cropDragging = false;
        }
        #endregion

        #region Page view events
        private static Cursor ToolCursor(ToolType toolType)
        {
            switch (toolType)
            {
                case ToolType.Hand:
                    return CursorTools.HandMouseUpCursor;
                case ToolType.PageCrop:
                    return CursorTools.CropCursor;
                case ToolType.Read:
                case ToolType.TextEdit:
                    return Cursors.IBeam;
            }
            return Cursors.Default;
        }

        private void pageStatus_PageStatusChanged(object sender, PageStatus.PageStatusChangedArgs e)
        {
            // Switching to any other tool drops the crop rectangle.
            if (this.pageStatus.ToolType != ToolType.PageCrop)
            {
                this.ClearCropRect();
            }
            foreach (PdfPageView item in this.items)
            {
                item.Cursor = ToolCursor(this.pageStatus.ToolType);
            }
        }

        private void item_PageChanged(object sender, EventArgs e)
        {
            // Forwarded with the page view as the sender.
            if (this.ListViewItemChanged != null)
            {
                this.ListViewItemChanged(sender, e);
            }
        }

        private void item_AnnotFinish(object sender, AnnotFinishArgs e)
        {
            if (this.AnnotFinish != null)
            {
                this.AnnotFinish(sender, e);
            }
        }

        private void item_CurrentElementFontsChanged(object sender, FontInfoArgs e)
        {
            if (this.CurrentElementFontChanged != null)
            {
                this.CurrentElementFontChanged(sender, e);
            }
        }

        private void item_MouseDown(object sender, MouseEventArgs e)
        {
            PdfPageView item = (PdfPageView)sender;
            // The clicked page becomes the current page without scrolling.
            int index = this.items.IndexOf(item);
            if (index >= 0 && index != this.CurrentIndex)
            {
                this.internalPageChange = true;
                this.editorProj.CurPageIndex = index;
                this.internalPageChange = false;
            }
            // Other buttons still change the current page but start no tool.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (this.pageStatus.ToolType == ToolType.Hand)
            {
                this.handDragging = true;
                // Screen coordinates are used because the page view moves under the mouse while
                // the list scrolls, which would shift client coordinates.
                this.handStartPt = Control.MousePosition;
                this.handStartScroll = new Point(this.HorizontalScroll.Value, this.VerticalScroll.Value);
                item.Cursor = CursorTools.HandMouseDownCursor;
            }
            else if (this.pageStatus.ToolType == ToolType.PageCrop)
            {
                this.ClearCropRect();
                this.cropPage = item;
                this.cropStartPt = e.Location;
                this.cropDragging = true;
            }
        }

        private void item_MouseMove(object sender, MouseEventArgs e)
        {
            PdfPageView item = (PdfPageView)sender;
            if (this.handDragging)
            {
                Point now = Control.MousePosition;
                // The content follows the mouse: dragging 50 pixels down lowers the scroll offset
                // by 50.
                this.AutoScrollPosition = new Point(this.handStartScroll.X - (now.X - this.handStartPt.X), this.handStartScroll.Y - (now.Y - this.handStartPt.Y));
                // OnScroll is raised so the images that came into view are requested.
                this.OnScroll(new ScrollEventArgs(ScrollEventType.ThumbTrack, this.VerticalScroll.Value, ScrollOrientation.VerticalScroll));
            }
            else if (this.cropDragging && item == this.cropPage)
            {
                // The rectangle spanned by the press point and the mouse, clipped to the page so a
                // drag past its edge stops there.
                this.cropRect = Rectangle.Intersect(GraphUtil.DoublePoint2Rect(this.cropStartPt, e.Location), item.ClientRectangle);
                item.Invalidate();
            }
        }

        private void item_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.handDragging)
            {
                this.handDragging = false;
                ((PdfPageView)sender).Cursor = CursorTools.HandMouseUpCursor;
            }
            // The rectangle stays after release until EnterCropSettings or CloseCrop clears it.
            this.cropDragging = false;
        }

        /// <summary>
        /// Draws the crop rectangle over its page, with the part cut away shaded.
        /// </summary>
        private void item_Paint(object sender, SkinPaintEventArgs e)
        {
            // Only the crop page with a non-empty rectangle gets the overlay.
            if (sender != this.cropPage || this.cropRect.IsEmpty)
            {
                return;
            }
            using (Region outside = new Region(this.cropPage.ClientRectangle))
            using (Brush shade = new SolidBrush(Color.FromArgb(96, Color.Black)))
            using (Pen pen = new Pen(Color.Black) { DashStyle = DashStyle.Dash })
            {
                // The shade (black at alpha 96) covers the page except the crop rectangle, which
                // gets a dashed border.
                outside.Exclude(this.cropRect);
                e.Graphics.FillRegion(shade, outside);
                e.Graphics.DrawRectangle(pen, this.cropRect);
            }
        }
        #endregion
    }
}
