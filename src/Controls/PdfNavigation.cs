/*
 * Builds a pane from a narrow tab strip and a content panel that holds four lists, one per
 * NavigationTabType; each list sits at the tab's integer value in the arrays. A tab click goes
 * through SetNavVisible and ShowNavigation to SelectTab, which shows the matching list, and to
 * SetMainVisible, which widens or narrows the control and raises MainVisibleChanged.
 * UpdateControls fills the lists from the loaded EditorProj document and follows its bookmark and
 * annotation events. Thumbnails are requested only for rows in view and arrive through a render
 * callback that hands them to the UI thread. Selecting a row moves the PdfListView to its page,
 * while the context menus and Copy, Delete and InsertBookmark act on the selected rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using nsPDFEditor_CLR;
using PdfEditor.Base;
using PdfEditor.BLL;
using PdfEditor.Controls.Search;
using PdfEditor.Forms;
using WUL.Ctrls;
using WUL.Localization;

namespace PdfEditor.Controls
{
    /// <summary>
    /// Navigation pane beside the page list: a strip of tab buttons and, when opened, the page
    /// thumbnails (their selection is what the page commands act on), the bookmarks, the search
    /// results or the annotations of the document.
    /// </summary>
    [ToolboxItem(true)]
    public class PdfNavigation : GUserControl
    {
        #region fields
        /// <summary>
        /// Width of the tab strip, and so of the whole control while the content panel is closed;
        /// the tab buttons are 4 pixels narrower.
        /// </summary>
        const int TabWidth = 28;

        private GPanel pnlTabs;
        private GPanel pnlMain;
        private GLabel lblTitle;
        private GPanel pnlSearch;
        private GEdit txtSearch;
        private GButton btnSearch;
        private GEdit edtRename;
        /// <summary>
        /// Both arrays pair index i with (NavigationTabType)i and with tabTitles[i], so the order
        /// Thumbnail, Bookmark, Search, Annotation must match across all three.
        /// </summary>
        private GButton[] tabButtons = new GButton[4];
        private GCustomListBox[] lists = new GCustomListBox[4];
        private string[] tabTitles;
        private ContextMenuStrip cmsBookmark;
        private ContextMenuStrip cmsThumbnail;

        /// <summary>
        /// Kept while the panel is closed, so reopening the pane returns to the last tab.
        /// </summary>
        private NavigationTabType currentTab = NavigationTabType.Thumbnail;
        private bool mainShown = false;
        // Set while the thumbnail selection follows the current page, so it does not go to it.
        private bool followingPage = false;
        /// <summary>
        /// Width of the content panel that is restored when it opens; OnSizeChanged records the
        /// latest width while the panel is open.
        /// </summary>
        private int mainWidth = 200;
        /// <summary>
        /// Thumbnail width is this value times 20, so the default of 5 gives images 100 pixels
        /// wide.
        /// </summary>
        private int thumbnailScale = 5;
        private EditorProj editorProj;
        private PdfListView pdfListView;
        /// <summary>
        /// The document that thumbNotify was made for; GetNeedThumbnails builds a new notifier when
        /// the document changes.
        /// </summary>
        private PdfDocument thumbDoc;
        private RenderPageNotify thumbNotify;
        #endregion

        public PdfNavigation()
        {
            this.tabTitles = new string[] {
                ML.GetText("Nav_Thumbnail", "Pages"), ML.GetText("Nav_Bookmark", "Bookmarks"),
                ML.GetText("Nav_Search", "Search"), ML.GetText("Nav_Annotation", "Annotations") };
            string[] glyphs = new string[] { "NavThumbnailGlyph", "NavBookmarkGlyph", "NavSearchGlyph", "NavAnnotationGlyph" };

            this.pnlTabs = new GPanel() { Dock = DockStyle.Left, Width = TabWidth, Name = "pnlTabs" };
            this.pnlMain = new GPanel() { Dock = DockStyle.Fill, Visible = false, Name = "pnlMain" };
            this.lblTitle = new GLabel() { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft };
            this.lblTitle.Font = new Font(this.Font, FontStyle.Bold);
            // Each tab gets a button, placed 28 pixels below the previous one in the strip, and a
            // hidden list that fills the content panel; all lists share one selection handler.
            for (int i = 0; i < 4; i++)
            {
                // Copied into a loop-local variable so that each click handler captures its own
                // tab rather than the shared counter.
                NavigationTabType tab = (NavigationTabType)i;
                this.tabButtons[i] = new GButton() { Location = new Point(2, 4 + i * 28), Size = new Size(TabWidth - 4, 26),
                    GlyphSkin = glyphs[i], Text = this.tabTitles[i].Substring(0, 1), ToolTip = this.tabTitles[i] };
                // Passing false makes a click toggle: it opens this tab, or closes the pane when
                // this tab is already open.
                this.tabButtons[i].Click += delegate { this.SetNavVisible(false, tab); };
                this.pnlTabs.GControls.Add(this.tabButtons[i]);
                this.lists[i] = new GCustomListBox() { Dock = DockStyle.Fill, Visible = false, BackColor = SystemColors.Window };
                this.lists[i].SelectItem += new GCustomLisSelectItemHandler(this.list_SelectItem);
            }
            // Only the thumbnail list allows several selected rows, and the page commands read
            // that selection.
            this.lists[(int)NavigationTabType.Thumbnail].SelectionMode = SelectionMode.MultiExtended;
            // Scrolling or resizing can bring rows into view that still need a thumbnail.
            this.lists[(int)NavigationTabType.Thumbnail].Scroll += delegate { this.GetNeedThumbnails(); };
            this.lists[(int)NavigationTabType.Thumbnail].Resize += delegate { this.GetNeedThumbnails(); };

            this.txtSearch = new GEdit() { Dock = DockStyle.Fill };
            this.txtSearch.KeyDown += delegate(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) this.SearchAll(); };
            this.btnSearch = new GButton() { Dock = DockStyle.Right, Width = 56, Text = ML.GetText("Nav_SearchButton", "Search") };
            this.btnSearch.Click += delegate { this.SearchAll(); };
            this.pnlSearch = new GPanel() { Dock = DockStyle.Top, Height = 24, Visible = false };
            this.pnlSearch.GControls.Add(this.txtSearch);
            this.pnlSearch.GControls.Add(this.btnSearch);

            // A single edit box is laid over a bookmark row while that row is renamed.
            this.edtRename = new GEdit() { Visible = false };
            this.edtRename.KeyDown += new KeyEventHandler(this.edtRename_KeyDown);
            // Leaving the box commits the new name, just as Enter does.
            this.edtRename.LostFocus += delegate { this.EndRename(true); };

            this.cmsBookmark = new ContextMenuStrip();
            this.cmsBookmark.Items.Add(ML.GetText("Nav_BookmarkRename", "Rename"), null, delegate { this.BeginRename(); });
            this.cmsBookmark.Items.Add(ML.GetText("Nav_BookmarkDelete", "Delete"), null, delegate { this.DeleteBookmark(); });
            this.cmsThumbnail = new ContextMenuStrip();
            // The thumbnail menu acts on the current selection: print and extract take 1-based
            // page numbers, while delete takes 0-based indexes.
            this.cmsThumbnail.Items.Add(ML.GetText("Nav_PagesPrint", "Print Pages"), null, delegate { this.EditorForm.PrintPages(this.GetlSelectedPageNums()); });
            this.cmsThumbnail.Items.Add(ML.GetText("Nav_PagesExtract", "Extract Pages"), null, delegate { this.EditorForm.ExtractPages(this.GetlSelectedPageNums()); });
            this.cmsThumbnail.Items.Add(ML.GetText("Nav_PagesDelete", "Delete Pages"), null, delegate { this.EditorForm.DeletePagesDialog(this.GetSelectedPagesIndex()); });

            this.pnlMain.GControls.Add(this.lblTitle);
            this.pnlMain.GControls.Add(this.pnlSearch);
            foreach (GCustomListBox list in this.lists)
            {
                this.pnlMain.GControls.Add(list);
            }
            // The rename box is a child of the bookmark list, so the row bounds copied in
            // BeginRename place it over the row.
            this.lists[(int)NavigationTabType.Bookmark].Controls.Add(this.edtRename);
            this.GControls.Add(this.pnlMain);
            this.GControls.Add(this.pnlTabs);
            this.Name = "PdfNavigation";
        }

        #region Properties and events
        /// <summary>
        /// The content panel was shown or hidden; the sender is that panel.
        /// </summary>
        public event EventHandler MainVisibleChanged;

        /// <summary>
        /// Size of the thumbnails: their width is 20 pixels per step.
        /// </summary>
        public int ThumbnailScale
        {
            get { return this.thumbnailScale; }
            // Only rows built by the next UpdateControls and thumbnails requested after the change
            // use the new value.
            set { this.thumbnailScale = value; }
        }

        public EditorProj EditorProj
        {
            get { return this.editorProj; }
            set
            {
                this.editorProj = value;
                // Page changes let a single selected thumbnail follow the current page.
                this.editorProj.CurrentPageIndexChanged += new EventHandler(this.editorProj_CurrentPageIndexChanged);
            }
        }

        public PdfListView PdfListView
        {
            get { return this.pdfListView; }
            set
            {
                this.pdfListView = value;
            }
        }

        /// <summary>
        /// Focus inside the pane (on a tab button after a click on a row) counts as the pane's.
        /// </summary>
        public new bool Focused
        {
            get { return this.ContainsFocus; }
        }

        private GCustomListBox Thumbnails
        {
            get { return this.lists[(int)NavigationTabType.Thumbnail]; }
        }

        private GCustomListBox Bookmarks
        {
            get { return this.lists[(int)NavigationTabType.Bookmark]; }
        }

        private EditorForm EditorForm
        {
            // The form that hosts the pane, or null when that form is not an EditorForm.
            get { return this.FindForm() as EditorForm; }
        }

        private bool Loaded
        {
            // All three conditions must hold before any list reads the document.
            get { return this.editorProj != null && this.editorProj.Loaded && this.editorProj.Document != null; }
        }
        #endregion

        #region Showing the pane
        /// <summary>
        /// Opens the pane on the tab, or closes it.
        /// </summary>
        public void ShowNavigation(NavigationTabType tab, bool show)
        {
            // The tab is chosen before the panel is shown, so SetMainVisible already sees the new
            // tab when it decides whether to fetch thumbnails.
            if (show)
            {
                this.SelectTab(tab);
            }
            this.SetMainVisible(show);
        }

        /// <summary>
        /// With visible true the whole pane is opened or closed on its tab; otherwise the tab is
        /// opened, or the pane closed when that tab is already open.
        /// </summary>
        public void SetNavVisible(bool visible, NavigationTabType tab)
        {
            // Example: the pane is closed and Bookmark is clicked; mainShown is false, so
            // ShowNavigation(Bookmark, true) opens it. A second click finds it shown on the same
            // tab, so the else branch closes it on currentTab. With visible true, the else branch
            // always runs and toggles the pane.
            if (!visible && (!this.mainShown || this.currentTab != tab))
            {
                this.ShowNavigation(tab, true);
            }
            else
            {
                this.ShowNavigation(this.currentTab, !this.mainShown);
            }
        }

        /// <summary>
        /// Opens the pane on the page thumbnails.
        /// </summary>
        public void ShowDefaultNav()
        {
            this.ShowNavigation(NavigationTabType.Thumbnail, true);
        }

        private void SelectTab(NavigationTabType tab)
        {
            this.currentTab = tab;
            for (int i = 0; i < 4; i++)
            {
                this.tabButtons[i].Checked = i == (int)tab;
                // Only the chosen tab's list is visible; the others keep their rows.
                this.lists[i].Visible = i == (int)tab;
            }
            this.pnlSearch.Visible = tab == NavigationTabType.Search;
            this.lblTitle.Text = this.tabTitles[(int)tab];
            // Annotations are reloaded on each visit, because otherwise the list is refreshed only
            // when the document reports a change while this tab is current, or by UpdateControls.
            if (tab == NavigationTabType.Annotation)
            {
                this.LoadAnnotations();
            }
            else if (tab == NavigationTabType.Thumbnail)
            {
                this.GetNeedThumbnails();
            }
        }

        private void SetMainVisible(bool visible)
        {
            this.mainShown = visible;
            this.pnlMain.Visible = visible;
            // The control's width carries the panel: 28 plus mainWidth while open (228 with the
            // default 200), and 28 alone while closed.
            this.Width = visible ? TabWidth + this.mainWidth : TabWidth;
            if (!visible)
            {
                // Closing the pane unchecks every button, but currentTab stays as it was.
                foreach (GButton btn in this.tabButtons)
                {
                    btn.Checked = false;
                }
            }
            if (this.MainVisibleChanged != null)
            {
                this.MainVisibleChanged(this.pnlMain, EventArgs.Empty);
            }
            // Thumbnails load only while their list can be seen, so opening on that tab requests
            // the rows in view.
            if (visible && this.currentTab == NavigationTabType.Thumbnail)
            {
                this.GetNeedThumbnails();
            }
        }

        /// <summary>
        /// The content panel shows only while the pane shows, so its listeners hear of that too.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.MainVisibleChanged != null)
            {
                // Raised with the content panel as sender, the same as in SetMainVisible.
                this.MainVisibleChanged(this.pnlMain, EventArgs.Empty);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The splitter beside the pane sets its width.
            if (this.mainShown && this.Width > TabWidth)
            {
                // Only widths taken while the panel is open are recorded, so shrinking to TabWidth
                // on close does not overwrite the saved panel width.
                this.mainWidth = this.Width - TabWidth;
            }
        }
        #endregion

        #region Contents
        /// <summary>
        /// Rebuilds the thumbnails, bookmarks and annotations of the open document.
        /// </summary>
        public void UpdateControls()
        {
            // The lists are cleared first, so a document that is not loaded leaves every list
            // empty.
            this.ReleaseAllPages();
            if (!this.Loaded)
            {
                return;
            }
            // The annotation and bookmark lists follow the document's reports of their changes.
            this.editorProj.Document.AnnotationMgr.AnnotationEvented -= this.AnnotationMgr_AnnotationEvented;
            // Each removal before an addition keeps repeated calls from attaching the same handler
            // twice.
            this.editorProj.Document.AnnotationMgr.AnnotationEvented += this.AnnotationMgr_AnnotationEvented;
            this.editorProj.Document.BookmarkMgr.BookmarkEvented -= this.BookmarkMgr_BookmarkEvented;
            this.editorProj.Document.BookmarkMgr.BookmarkEvented += this.BookmarkMgr_BookmarkEvented;
            int width = this.thumbnailScale * 20;
            this.Thumbnails.BeginUpdate();
            foreach (LibPdfPage page in this.editorProj.Document.Pages)
            {
                NavigationItem item = new NavigationItem(page, string.Format("{0}", page.PageNumber), true);
                Size size = page.PageSize;
                // The row keeps the page's aspect ratio at the thumbnail width, plus 24 for the
                // number label. For example, a 600x800 page at width 100 gives 100*800/600 = 133
                // in integer division, so the row is 157 high. Math.Max prevents division by a
                // zero page width.
                item.Height = width * size.Height / Math.Max(1, size.Width) + 24;
                item.ContextMenuStrip = this.cmsThumbnail;
                this.Thumbnails.Items.Add(item);
            }
            this.Thumbnails.EndUpdate();
            this.LoadBookmarks();
            this.LoadAnnotations();
            // Only the rows now in view are requested; the rest wait for a scroll or resize.
            this.GetNeedThumbnails();
        }

        /// <summary>
        /// Empties every list of the pane.
        /// </summary>
        public void ReleaseAllPages()
        {
            foreach (GCustomListBox list in this.lists)
            {
                list.BeginUpdate();
                // Rows are taken from the front until none remain, and each row is disposed after
                // it leaves the list.
                while (list.Items.Count > 0)
                {
                    GCustomListItem item = list.Items[0];
                    list.Items.RemoveAt(0);
                    item.Dispose();
                }
                list.EndUpdate();
            }
        }

        private void AnnotationMgr_AnnotationEvented(object sender, PdfEventArgs e)
        {
            if (this.currentTab == NavigationTabType.Annotation)
            {
                this.LoadAnnotations();
            }
        }

        private void BookmarkMgr_BookmarkEvented(object sender, PdfEventArgs e)
        {
            // Bookmark changes always rebuild the list, whichever tab is shown.
            this.LoadBookmarks();
        }

        private void LoadBookmarks()
        {
            this.Bookmarks.BeginUpdate();
            while (this.Bookmarks.Items.Count > 0)
            {
                this.Bookmarks.Items.RemoveAt(0);
            }
            if (this.Loaded)
            {
                LibBookmarkMgr mgr = this.editorProj.Document.BookmarkMgr;
                // The tree is added depth-first, so the list shows every bookmark directly after
                // its parent and before the parent's next sibling.
                for (uint i = 0; i < mgr.ChildCount; i++)
                {
                    this.AddBookmarkRows(mgr.GetChild(i), 0);
                }
            }
            this.Bookmarks.EndUpdate();
        }

        /// <summary>
        /// A bookmark and its children, indented by their depth.
        /// </summary>
        private void AddBookmarkRows(ClrIBookmark bookmark, int depth)
        {
            NavigationItem item = new NavigationItem(bookmark, bookmark.GetTitle(), false);
            // Indentation is 12 pixels per level over a base of 4, so depth 0 gets 4 and depth 2
            // gets 28; InsertBookmark relies on 4 marking a top-level row.
            item.Padding = new Padding(4 + depth * 12, 0, 0, 0);
            item.ContextMenuStrip = this.cmsBookmark;
            this.Bookmarks.Items.Add(item);
            for (uint i = 0; i < bookmark.GetChildCount(); i++)
            {
                this.AddBookmarkRows(bookmark.GetChild(i), depth + 1);
            }
        }

        private void LoadAnnotations()
        {
            GCustomListBox list = this.lists[(int)NavigationTabType.Annotation];
            list.BeginUpdate();
            while (list.Items.Count > 0)
            {
                list.Items.RemoveAt(0);
            }
            if (this.Loaded)
            {
                foreach (LibPdfPage page in this.editorProj.Document.Pages)
                {
                    List<Annotation> annots = this.editorProj.Document.AnnotationMgr.GetAnnotsList(page);
                    // A null list from the manager counts as a page with no annotations.
                    foreach (Annotation annot in annots ?? new List<Annotation>())
                    {
                        // Link and popup annotations get no row.
                        if (annot.AnnotType == AnnotationType.Link || annot.AnnotType == AnnotationType.Popup)
                        {
                            continue;
                        }
                        // Each row shows the page number, the name of the annotation type and the
                        // annotation's content.
                        string text = string.Format("{0} {1} - {2}: {3}", ML.GetText("Nav_Page", "Page"), page.PageNumber, annot.AnnotType, annot.Content);
                        // The page and annotation pair is what Delete and list_SelectItem read
                        // back from the row.
                        list.Items.Add(new NavigationItem(new KeyValuePair<LibPdfPage, Annotation>(page, annot), text, false));
                    }
                }
            }
            list.EndUpdate();
        }

        /// <summary>
        /// Searches the whole document for the text of the search box and lists every hit.
        /// </summary>
        private void SearchAll()
        {
            GCustomListBox list = this.lists[(int)NavigationTabType.Search];
            list.BeginUpdate();
            while (list.Items.Count > 0)
            {
                list.Items.RemoveAt(0);
            }
            // A blank query skips the search, and the list then shows only the title row with a
            // count of 0.
            string text = this.txtSearch.Text.Trim();
            List<GCustomListItem> rows = new List<GCustomListItem>();
            if (this.Loaded && text.Length > 0)
            {
                PdfDocument doc = this.editorProj.Document;
                // Case sensitivity follows the MatchCase setting of the general configuration.
                ClrSearchResult result = doc.GetSearchList(text, Config.Instance.general.MatchCase
                    ? ClrSearchCharType.ClrSchCharSensitive : ClrSearchCharType.ClrSchCharInsensitive, 1);
                LibPDFNotify notify = new LibPDFNotify();
                // Each step searches one page, from the first page on.
                for (int i = 0; result != null && i < doc.Pages.Count; i++)
                {
                    // The hits found in each step are attributed to doc.Pages[i], the page of that
                    // step.
                    result.NextPage(notify);
                    foreach (ClrSearchData data in result.GetData())
                    {
                        // The row spans the hit's text from its first to its last character;
                        // Math.Max keeps the end at 0 for empty text.
                        SearchListItem item = new SearchListItem(doc.Pages[i], data.Text, 0, Math.Max(0, data.Text.Length - 1));
                        // The hit's rectangles are kept on the row so that a click can locate and
                        // highlight it.
                        item.TxtRects.AddRange(DocSearch.ClrRegListToSearchPoint(data.Rect));
                        rows.Add(item);
                    }
                }
            }
            // The title row with the hit count comes first, followed by the hits in page order.
            list.Items.Add(new SearchListTitleItem(rows.Count));
            list.Items.AddRange(rows.ToArray());
            list.EndUpdate();
        }
        #endregion

        #region Thumbnails
        /// <summary>
        /// Asks the document for the thumbnails of the rows in view that have none.
        /// </summary>
        private void GetNeedThumbnails()
        {
            // Nothing is requested unless a document is loaded and the thumbnail list is on
            // screen.
            if (!this.Loaded || !this.mainShown || this.currentTab != NavigationTabType.Thumbnail)
            {
                return;
            }
            PdfDocument doc = this.editorProj.Document;
            if (doc != this.thumbDoc)
            {
                // A new document gets a new notifier built on its page renderer, and the
                // ImageRendered handler is attached to that notifier.
                this.thumbDoc = doc;
                this.thumbNotify = new RenderPageNotify(doc.GetPagesRender());
                this.thumbNotify.ImageRendered += new PDFRenderEventHandler(this.thumbNotify_ImageRendered);
            }
            int width = this.thumbnailScale * 20;
            Rectangle client = this.Thumbnails.ClientRectangle;
            foreach (GCustomListItem row in this.Thumbnails.Items)
            {
                NavigationItem item = (NavigationItem)row;
                // Rows already requested and rows outside the list's client area are skipped.
                // NeedImage false means the thumbnail was requested, not that it has arrived.
                if (!item.NeedImage || !item.Bounds.IntersectsWith(client))
                {
                    continue;
                }
                LibPdfPage page = (LibPdfPage)item.Data;
                Size size = page.PageSize;
                // The default DPI is scaled by the thumbnail width over the page width; a page 500
                // wide at width 100 renders at one fifth of DefaultDpi.
                float dpi = LibPdfPage.DefaultDpi * (float)width / Math.Max(1, size.Width);
                // When a request is not accepted, NeedImage stays true, and the row is tried again
                // on the next scroll, resize or delivered image.
                if (doc.GetPageThumbnail(page, new Rectangle(0, 0, width, width * size.Height / Math.Max(1, size.Width)), dpi, this.thumbNotify))
                {
                    item.NeedImage = false;
                }
            }
        }

        /// <summary>
        /// Runs on the render thread: the image goes to its row on the UI thread.
        /// </summary>
        private void thumbNotify_ImageRendered(object sender, PageRenderEventArgs e)
        {
            // A render that finishes after the control has lost its handle or been disposed is
            // dropped, since BeginInvoke would need the handle.
            if (!this.IsHandleCreated || this.IsDisposed)
            {
                return;
            }
            // The bitmap is read on the render thread and then passed into the UI-thread delegate.
            Bitmap bitmap = e.RenderBitmap.Bitmap;
            this.BeginInvoke(new MethodInvoker(delegate
            {
                foreach (GCustomListItem row in this.Thumbnails.Items)
                {
                    NavigationItem item = (NavigationItem)row;
                    LibPdfPage page = (LibPdfPage)item.Data;
                    // Rows are matched by page number, skipping released pages; only the first
                    // match receives the image.
                    if (!page.Released && (int)page.ClrPage.PageNumber == e.PageNum)
                    {
                        item.SetImage(bitmap);
                        break;
                    }
                }
                // Each delivery rechecks the rows in view, so rows whose request was not accepted
                // earlier are asked for again.
                this.GetNeedThumbnails();
            }));
        }

        public void UpdatePageThumbnail(LibPdfPage page)
        {
            foreach (GCustomListItem row in this.Thumbnails.Items)
            {
                NavigationItem item = (NavigationItem)row;
                if (item.Data == page)
                {
                    // The row keeps its old image until the new one arrives and SetImage replaces
                    // it.
                    item.NeedImage = true;
                }
            }
            this.GetNeedThumbnails();
        }

        /// <summary>
        /// A single selected thumbnail follows the current page; a selection of several stays.
        /// </summary>
        private void editorProj_CurrentPageIndexChanged(object sender, EventArgs e)
        {
            int index = this.editorProj.CurPageIndex;
            // A selection of several pages is left alone, so the page commands keep acting on it.
            if (this.Thumbnails.SelectedItems.Count <= 1 && index >= 0 && index < this.Thumbnails.Items.Count)
            {
                // The flag makes list_SelectItem return early, so setting the selection here does
                // not go to the page again or move the focus.
                this.followingPage = true;
                this.Thumbnails.SelectedItem = this.Thumbnails.Items[index];
                this.followingPage = false;
                // Scrolling can bring unloaded rows into view, so thumbnails are requested
                // afterwards.
                this.Thumbnails.ScrollControlIntoView(this.Thumbnails.Items[index]);
                this.GetNeedThumbnails();
            }
        }

        /// <summary>
        /// 1-based numbers of the pages selected in the thumbnails, in page order.
        /// </summary>
        public List<int> GetlSelectedPageNums()
        {
            List<int> nums = this.GetSelectedPagesIndex();
            for (int i = 0; i < nums.Count; i++)
            {
                // Indexes become page numbers by adding one: a selection of indexes 0 and 2 gives
                // 1 and 3.
                nums[i]++;
            }
            return nums;
        }

        /// <summary>
        /// 0-based indexes of the pages selected in the thumbnails, in page order.
        /// </summary>
        public List<int> GetSelectedPagesIndex()
        {
            List<int> indexes = new List<int>();
            foreach (GCustomListItem item in this.Thumbnails.SelectedItems)
            {
                indexes.Add(item.Index);
            }
            // Sorting gives page order no matter in which order the rows were selected.
            indexes.Sort();
            return indexes;
        }
        #endregion

        #region Commands
        /// <summary>
        /// Copies the text of the selected bookmark, annotation or search hit.
        /// </summary>
        public void Copy()
        {
            NavigationItem item = this.lists[(int)this.currentTab].SelectedItem as NavigationItem;
            // Thumbnail rows are not copied, even when one is selected.
            if (item != null && this.currentTab != NavigationTabType.Thumbnail)
            {
                PdfClipboard.ClipboardObjs = new List<object>() { item.Text };
            }
        }

        /// <summary>
        /// Deletes the selected pages, bookmark or annotation.
        /// </summary>
        public void Delete()
        {
            switch (this.currentTab)
            {
                case NavigationTabType.Thumbnail:
                    this.EditorForm.DeletePagesDialog(this.GetSelectedPagesIndex());
                    break;
                case NavigationTabType.Bookmark:
                    this.DeleteBookmark();
                    break;
                case NavigationTabType.Annotation:
                    NavigationItem item = this.lists[(int)NavigationTabType.Annotation].SelectedItem as NavigationItem;
                    if (item != null)
                    {
                        // Annotation rows hold the page and annotation pair built in
                        // LoadAnnotations.
                        KeyValuePair<LibPdfPage, Annotation> pair = (KeyValuePair<LibPdfPage, Annotation>)item.Data;
                        this.pdfListView.ClearSelection();
                        this.editorProj.Document.AnnotationMgr.DeleteAnnot(pair.Value);
                        // After the deletion, the page image, its thumbnail and the annotation
                        // list are each refreshed so that none of them still shows the annotation.
                        this.pdfListView.UpdatePageImage(pair.Key);
                        this.UpdatePageThumbnail(pair.Key);
                        this.LoadAnnotations();
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds a bookmark to the current page at the end of the top level and selects it.
        /// </summary>
        public void InsertBookmark(string name)
        {
            if (!this.Loaded)
            {
                return;
            }
            LibBookmarkMgr mgr = this.editorProj.Document.BookmarkMgr;
            // With no bookmarks yet, the sibling passed to Add is null; the target page is the
            // current 0-based index plus one.
            ClrIBookmark last = mgr.ChildCount > 0 ? mgr.GetChild(mgr.ChildCount - 1) : null;
            mgr.Add(new ClrBookmarkAttributes(name, (uint)(this.editorProj.CurPageIndex + 1)), null, last);
            this.LoadBookmarks();
            // The new bookmark is the last top-level row (top-level rows are not indented).
            GCustomListItem added = null;
            foreach (GCustomListItem row in this.Bookmarks.Items)
            {
                // The loop keeps the last match, so it ends on the last top-level row.
                if (row.Padding.Left == 4)
                {
                    added = row;
                }
            }
            if (added != null)
            {
                added.Selected = true;
            }
        }

        private void DeleteBookmark()
        {
            NavigationItem item = this.Bookmarks.SelectedItem as NavigationItem;
            if (item != null)
            {
                // The row's data is the bookmark itself, and the list is rebuilt from the manager
                // afterwards.
                this.editorProj.Document.BookmarkMgr.Delete((ClrIBookmark)item.Data);
                this.LoadBookmarks();
            }
        }

        private void BeginRename()
        {
            NavigationItem item = this.Bookmarks.SelectedItem as NavigationItem;
            if (item == null)
            {
                return;
            }
            // The Tag holds the row being renamed until EndRename takes it.
            this.edtRename.Tag = item;
            this.edtRename.Bounds = item.Bounds;
            this.edtRename.Text = item.Text;
            this.edtRename.Visible = true;
            this.edtRename.BringToFront();
            this.edtRename.Focus();
            this.edtRename.SelectAll();
        }

        private void EndRename(bool commit)
        {
            NavigationItem item = this.edtRename.Tag as NavigationItem;
            if (item == null)
            {
                return;
            }
            // The Tag is cleared before the box is hidden, so the LostFocus that hiding can raise
            // finds no row and does nothing.
            this.edtRename.Tag = null;
            this.edtRename.Visible = false;
            string name = this.edtRename.Text.Trim();
            // A blank or unchanged name is dropped; the bookmark keeps its target page, read
            // through GetTarget and passed back unchanged.
            if (commit && name.Length > 0 && name != item.Text)
            {
                ClrIBookmark bookmark = (ClrIBookmark)item.Data;
                LibBookmarkMgr mgr = this.editorProj.Document.BookmarkMgr;
                mgr.Modify(new ClrBookmarkAttributes(name, bookmark.GetTarget(mgr.Bookmarks).PageNum), bookmark);
                this.LoadBookmarks();
            }
        }

        private void edtRename_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                // Enter commits and Escape cancels; Handled keeps the key from going on to other
                // handlers.
                this.EndRename(e.KeyCode == Keys.Enter);
                e.Handled = true;
            }
        }

        /// <summary>
        /// A click on a row goes to its page: a thumbnail, a bookmark's target, an annotation's
        /// page, or a search hit, which is also highlighted.
        /// </summary>
        private void list_SelectItem(object sender, GCustomListSelectItemEventArgs e)
        {
            GCustomListBox list = (GCustomListBox)sender;
            NavigationItem item = list.SelectedItem as NavigationItem;
            // Selections made while following the current page are ignored here.
            if (this.followingPage)
            {
                return;
            }
            // The rows cannot hold the focus; the pane takes it so Copy and Delete act here.
            this.tabButtons[(int)this.currentTab].Focus();
            // Several selected rows, or a missing page view, mean there is no single page to go
            // to.
            if (this.pdfListView == null || list.SelectedItems.Count != 1)
            {
                return;
            }
            if (list == this.Thumbnails)
            {
                // A thumbnail row's index is the 0-based page index.
                this.pdfListView.GotoPage(item.Index);
            }
            else if (list == this.Bookmarks)
            {
                int pageNum = (int)((ClrIBookmark)item.Data).GetTarget(this.editorProj.Document.BookmarkMgr.Bookmarks).PageNum;
                // Bookmark targets are 1-based page numbers.
                this.pdfListView.GotoPage(pageNum - 1);
            }
            else if (item != null)
            {
                this.pdfListView.GotoPage(((KeyValuePair<LibPdfPage, Annotation>)item.Data).Key.PageNumber - 1);
            }
            else
            {
                SearchListItem hit = list.SelectedItem as SearchListItem;
                if (hit != null && hit.TxtRects.Count > 0)
                {
                    // The view goes to the first rectangle of the hit, and the highlight is
                    // replaced by this hit's rectangles alone.
                    this.pdfListView.LocateToPage(hit.PageObj.PageNumber - 1, hit.TxtRects[0].p3);
                    this.pdfListView.SearchResultHighlightRects = new Dictionary<LibPdfPage, SearchPointF[]>() { { hit.PageObj, hit.TxtRects.ToArray() } };
                }
            }
        }
        #endregion

        /// <summary>
        /// A row of the pane: a page thumbnail with its number, or a line of text.
        /// </summary>
        private class NavigationItem : GCustomListItem
        {
            private GImage imgPage;
            private GLabel lblText;

            /// <summary>
            /// Thumbnail rows put a 20-pixel number label under a zoomed image and start out
            /// needing an image; text rows are a single label that fills a 22-pixel row, and
            /// UpdateControls sets the height of thumbnail rows.
            /// </summary>
            public NavigationItem(object data, string text, bool thumbnail)
            {
                this.Data = data;
                this.lblText = new GLabel() { Dock = DockStyle.Fill, Text = text, AutoEllipsis = true };
                this.lblText.TextAlign = thumbnail ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
                this.Height = 22;
                if (thumbnail)
                {
                    this.NeedImage = true;
                    this.lblText.Dock = DockStyle.Bottom;
                    this.lblText.Height = 20;
                    this.imgPage = new GImage() { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Padding = new Padding(2) };
                    this.GControls.Add(this.imgPage);
                }
                this.GControls.Add(this.lblText);
                // The label covers most of the row, so both the label and the row handle the
                // mouse.
                this.lblText.MouseDown += new MouseEventHandler(this.Row_MouseDown);
                this.MouseDown += new MouseEventHandler(this.Row_MouseDown);
            }

            /// <summary>
            /// Holds a LibPdfPage for thumbnails, a ClrIBookmark for bookmarks, or a page and
            /// annotation pair for annotations.
            /// </summary>
            public object Data { get; private set; }

            /// <summary>
            /// True until GetNeedThumbnails has had a request accepted, and set true again by
            /// UpdatePageThumbnail.
            /// </summary>
            public bool NeedImage { get; set; }

            public new string Text
            {
                get { return this.lblText.Text; }
            }

            /// <summary>
            /// Only thumbnail rows have the image control this writes to.
            /// </summary>
            public void SetImage(Image image)
            {
                // The previous image is disposed only after the new one is in place, so the
                // control never holds a disposed image.
                Image old = this.imgPage.Image;
                this.imgPage.Image = image;
                if (old != null)
                {
                    old.Dispose();
                }
            }

            /// <summary>
            /// A right click selects the row its menu then acts on.
            /// </summary>
            private void Row_MouseDown(object sender, MouseEventArgs e)
            {
                // Selecting the row first means the context menu's commands act on the row that
                // was clicked.
                if (e.Button == MouseButtons.Right && !this.Selected)
                {
                    this.Selected = true;
                }
            }
        }
    }
}
