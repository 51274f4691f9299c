/*
 * Drives the viewing commands of the main window through its handlers, fields and menu items. It
 * checks the current page index, the zoom and layout state of the page list, the navigation pane,
 * and the window manager. Each test opens a generated PDF and closes every window it opened.
 * Gui.Pump and Gui.Until let deferred UI work finish before a value is read, as search runs
 * asynchronously and some layout settles only after messages are processed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PdfEditor.Controls;
using PdfEditor.Controls.Search;
using PdfEditor.Forms;
using WUL.Ctrls;
using WUL.RibbonCtrls;
using Xunit;

namespace PdfEditor.Tests
{
    /// <summary>Navigation, view history, zoom, layout, search, navigation pane, windows and workspace through the main window.</summary>
    public class ViewJobTests
    {
        /// <summary>
        /// Page i carries the text "page i text", e.g. 5 pages give "page 1 text" to "page 5 text".
        /// </summary>
        static string Pdf(string name, int pages)
        {
            return TestPdf.Make(name, Enumerable.Range(1, pages).Select(i => "page " + i + " text").ToArray());
        }

        static PdfListView List(EditorForm form)
        {
            return Gui.Field<PdfListView>(form, "pdfListView");
        }

        [Fact]
        public void PageButtonsPageBoxGoToAndHandMoveThroughThePages()
        {
            EditorForm form = Gui.Open(Pdf("nav.pdf", 5));
            GEdit box = Gui.Field<GEdit>(form, "txtCurrPage");
            // CurPageIndex is 0-based while the page box shows 1-based numbers, so index 1 shows
            // "2".
            Gui.Click(form, "btnNextPage_Click");
            Assert.Equal(1, form.EditorProj.CurPageIndex);
            Assert.Equal("2", box.Text);
            box.Text = "4";
            // Typing 4 and pressing Enter goes to index 3.
            Gui.Call(form, "txtCurrPage_KeyDown", box, new KeyEventArgs(Keys.Enter));
            Assert.Equal(3, form.EditorProj.CurPageIndex);
            Gui.WithDialogs(() => Gui.Click(form, "MenuItemGotoPage_Click"), dlg =>
            {
                Gui.Field<NumericUpDown>(dlg, "spinPage").Value = 2;
                // Setting DialogResult to OK closes the Go To dialog with page 2, which is index
                // 1.
                dlg.DialogResult = DialogResult.OK;
            });
            Assert.Equal(1, form.EditorProj.CurPageIndex);
            Gui.Click(form, "btnLastPage_Click");
            Assert.Equal("5", box.Text);

            // The hand tool drags the view: the pointer moving up scrolls the list down.
            PdfListView list = List(form);
            Gui.Click(form, "rbHomeHand_Click");
            list.GotoPage(0);
            int before = list.VerticalScroll.Value;
            PdfPageView page = list.Items[0];
            // The screen cursor and the event coordinates both move up by 200 pixels, from 600 to
            // 400 and from 300 to 100, so the list should scroll down by exactly 200.
            Cursor.Position = new Point(600, 600);
            Gui.Call(list, "item_MouseDown", page, new MouseEventArgs(MouseButtons.Left, 1, 100, 300, 0));
            Cursor.Position = new Point(600, 400);
            Gui.Call(list, "item_MouseMove", page, new MouseEventArgs(MouseButtons.Left, 0, 100, 100, 0));
            Gui.Call(list, "item_MouseUp", page, new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
            Assert.Equal(before + 200, list.VerticalScroll.Value);
            Gui.Close(form);
        }

        [Fact]
        public void PreviousAndNextViewGoBackAndForthThroughVisitedPages()
        {
            EditorForm form = Gui.Open(Pdf("history.pdf", 4));
            Gui.Click(form, "btnLastPage_Click");
            // Pumping lets pending messages after the jump run before Previous is pressed.
            Gui.Pump(100);
            Gui.Click(form, "rbViewPrevious_Click");
            Assert.Equal(0, form.EditorProj.CurPageIndex);
            // After going back, a later view exists, so Next is enabled; once Next returns to the
            // end it is disabled again.
            Assert.True(Gui.Field<RibbonButton>(form, "rbViewNext").Enabled);
            Gui.Click(form, "rbViewNext_Click");
            Assert.Equal(3, form.EditorProj.CurPageIndex);
            Assert.False(Gui.Field<RibbonButton>(form, "rbViewNext").Enabled);

            // A page visited after going back replaces the views ahead, so Back returns to where it was left.
            Gui.Click(form, "rbViewPrevious_Click");
            Gui.Click(form, "btnNextPage_Click");
            Gui.Pump(100);
            // Back from index 1 returns to 0, not to 3, because the visit to index 1 dropped the
            // forward view.
            Gui.Click(form, "rbViewPrevious_Click");
            Assert.Equal(0, form.EditorProj.CurPageIndex);
            Gui.Close(form);
        }

        [Fact]
        public void ZoomMenuAndFitWidthResizeThePagesAndKeepTheLabelsInStep()
        {
            EditorForm form = Gui.Open(Pdf("zoom.pdf", 2));
            PdfListView list = List(form);
            int width = list.Items[0].Width;
            Gui.Click(form, "MenuItemZoom200_Click");
            Assert.Equal(2.0, list.Zoom, 2);
            // At 200% each page view should be twice as wide, with 2 pixels of slack; the button,
            // the ribbon entry and the menu check must all follow.
            Assert.InRange(list.Items[0].Width, width * 2 - 2, width * 2 + 2);
            Assert.Equal("200%", Gui.Field<GButton>(form, "btnZoom").Text);
            Assert.Equal("200%", Gui.Field<RibbonButton>(form, "rbViewPercent").Text);
            Assert.True(Gui.Field<ToolStripMenuItem>(form, "MenuItemZoom200").Checked);

            // Ctrl+Plus steps to the next preset, Ctrl+1 back to actual size.
            Gui.Call(form, "SysShorCutAfterLoad", new KeyEventArgs(Keys.Control | Keys.Oemplus));
            // From 200% the next preset is 300%.
            Assert.Equal(3.0, list.Zoom, 2);
            Gui.Call(form, "SysShorCutAfterLoad", new KeyEventArgs(Keys.Control | Keys.D1));
            Assert.Equal(1.0, list.Zoom, 2);

            Gui.Click(form, "rbViewFitWidth_Click");
            Gui.Pump(100);
            Assert.Equal(PageSizeMode.FitWidth, list.PageSizeMode);
            // Fit width sizes the page to the list's client width, within 60 pixels for margins
            // and scroll bar.
            Assert.InRange(list.Items[0].Width, list.ClientSize.Width - 60, list.ClientSize.Width);
            // The zoom button shows the rounded percentage, e.g. a zoom of 1.234 reads "123%".
            Assert.Equal((int)Math.Round(list.Zoom * 100) + "%", Gui.Field<GButton>(form, "btnZoom").Text);
            Gui.Close(form);
        }

        [Fact]
        public void FacingLayoutShowsPagesSideBySideAndChecksItEverywhere()
        {
            EditorForm form = Gui.Open(Pdf("layout.pdf", 4));
            PdfListView list = List(form);
            Gui.Click(form, "rbViewFacing_Click");
            Gui.Pump(100);
            Assert.Equal(PageViewMode.DoublePage, list.PageViewMode);
            // In facing mode pages 1 and 2 share a top edge with page 2 to the right, and page 3
            // is hidden while the first pair is shown.
            Assert.Equal(list.Items[0].Top, list.Items[1].Top);
            Assert.True(list.Items[1].Left > list.Items[0].Right);
            Assert.False(list.Items[2].Visible);
            Assert.True(Gui.Field<RibbonButton>(form, "rbViewFacing").Checked);
            Assert.True(Gui.Field<ToolStripMenuItem>(form, "MenuItemFacing").Checked);
            Gui.Close(form);
        }

        [Fact]
        public void QuickSearchFindsTheNextAndPreviousHit()
        {
            EditorForm form = Gui.Open(TestPdf.Make("find.pdf", "alpha", "needle one", "beta", "needle two"));
            GEdit box = Gui.Field<GEdit>(form, "txtFlashSearch");
            box.Text = "needle";
            Gui.Call(form, "txtFlashSearch_KeyDown", box, new KeyEventArgs(Keys.Return));
            // Search finishes asynchronously, so the test waits until it has moved to index 1
            // ("needle one") and re-enabled the box; highlight keys use 1-based page number 2.
            Gui.Until(() => form.EditorProj.CurPageIndex == 1 && box.Enabled);
            Assert.Single(List(form).SearchResultHighlightRects.Keys, p => p.PageNumber == 2);
            Gui.Click(form, "btnSearchNext_Click");
            Gui.Until(() => form.EditorProj.CurPageIndex == 3 && box.Enabled);
            Gui.Click(form, "btnSearchPrev_Click");
            Gui.Until(() => form.EditorProj.CurPageIndex == 1 && box.Enabled);
            Gui.Close(form);
        }

        [Fact]
        public void QuickSearchHighlightsAHitOnThePageInView()
        {
            EditorForm form = Gui.Open(TestPdf.Make("find-here.pdf", "needle here"));
            PdfListView list = List(form);
            // The page is left to paint first; the Paint handler then records whether highlight
            // rectangles exist, and Until waits for a repaint after the search.
            Gui.Pump(300);
            bool highlighted = false;
            list.Items[0].Paint += delegate { highlighted = list.SearchResultHighlightRects != null; };
            GEdit box = Gui.Field<GEdit>(form, "txtFlashSearch");
            box.Text = "needle";
            Gui.Call(form, "txtFlashSearch_KeyDown", box, new KeyEventArgs(Keys.Return));
            Gui.Until(() => highlighted);
            Gui.Close(form);
        }

        [Fact]
        public void NavigationPaneThumbnailsAndSearchResultsGoToTheirPage()
        {
            EditorForm form = Gui.Open(TestPdf.Make("pane.pdf", "one", "two word", "three", "four word"));
            PdfNavigation nav = Gui.Field<PdfNavigation>(form, "pdfNavigation");
            Assert.True(Gui.Field<GSplitter>(form, "NavSplitter").Visible);
            // The pane keeps one list per tab, indexed by NavigationTabType; selecting the third
            // thumbnail goes to index 2.
            GCustomListBox thumbs = Gui.Field<GCustomListBox[]>(nav, "lists")[(int)NavigationTabType.Thumbnail];
            Assert.Equal(4, thumbs.Items.Count);
            thumbs.SelectedItem = thumbs.Items[2];
            Assert.Equal(2, form.EditorProj.CurPageIndex);

            nav.ShowNavigation(NavigationTabType.Search, true);
            Gui.Field<GEdit>(nav, "txtSearch").Text = "word";
            Gui.Call(nav, "SearchAll");
            GCustomListBox results = Gui.Field<GCustomListBox[]>(nav, "lists")[(int)NavigationTabType.Search];
            SearchListItem[] hits = results.Items.OfType<SearchListItem>().ToArray();
            // "word" occurs on pages 2 and 4 (1-based), so selecting the second hit goes to index
            // 3.
            Assert.Equal(new[] { 2, 4 }, hits.Select(h => (int)h.PageObj.PageNumber));
            results.SelectedItem = hits[1];
            Assert.Equal(3, form.EditorProj.CurPageIndex);
            Gui.Close(form);
        }

        [Fact]
        public void NewWindowCascadeStackAndSwitch()
        {
            EditorForm first = Gui.Open(Pdf("win1.pdf", 1));
            EditorForm second = Gui.Open(Pdf("win2.pdf", 1));
            // The new blank window gets index count, which is used to find and close it.
            int count = EditorFormMgr.Instance.FormsCount;
            Gui.Click(first, "rbViewNewWnd_Click");
            Assert.Equal(count + 1, EditorFormMgr.Instance.FormsCount);
            Form blank = EditorFormMgr.Instance.GetEditorForm(count);
            Gui.Pump(200);
            Gui.Close(blank);

            Gui.Click(first, "rbViewCascadeWnd_Click");
            // Cascading offsets the later window down and to the right; stacking puts the windows
            // side by side at one height, with 1 pixel of slack.
            Assert.True(second.Left > first.Left && second.Top > first.Top);
            Gui.Click(first, "MenuItemStackV_Click");
            Assert.Equal(first.Top, second.Top);
            Assert.True(second.Left >= first.Right - 1);

            // The Opening handler fills the switch menu with one item per window, tagged with that
            // window; there are 2 because the blank window is closed.
            Gui.Call(first, "menuSwitchWnd_Opening", first, new System.ComponentModel.CancelEventArgs());
            ToolStripItem[] items = Gui.Field<ContextMenuStrip>(first, "menuSwitchWnd").Items.Cast<ToolStripItem>().ToArray();
            Assert.Equal(2, items.Length);
            foreach (EditorForm target in new[] { second, first })
            {
                items.Single(i => i.Tag == target).PerformClick();
                Gui.Pump(100);
                // Clicking each item must make its window the manager's activeForm.
                Assert.Same(target, Gui.Field<EditorForm>(EditorFormMgr.Instance, "activeForm"));
            }
            Gui.Close(second);
            Gui.Close(first);
        }

        [Fact]
        public void RibbonMinimisesAndQuickAccessAndStatusBarPartsToggle()
        {
            EditorForm form = Gui.Open(Pdf("workspace.pdf", 1));
            RibbonTabControl ribbon = Gui.Field<RibbonTabControl>(form, "RibbonTopMenu");
            QatTopCtl qat = Gui.Field<QatTopCtl>(form, "qatTop");
            // The MiniRibbon item toggles: the first click collapses the ribbon and checks the
            // item, the second expands it again.
            qat.DicMenuItem["MiniRibbon"].PerformClick();
            Assert.False(ribbon.Expand);
            Assert.True(qat.DicMenuItem["MiniRibbon"].Checked);
            qat.DicMenuItem["MiniRibbon"].PerformClick();
            Assert.True(ribbon.Expand);

            // The Email control is hidden at first; the menu item tagged with it makes it visible.
            Control email = (Control)qat.DicGcontrol["Email"];
            Assert.False(email.Visible);
            ToolStripMenuItem emailItem = Gui.Field<ContextMenuStrip>(qat, "cmsQAT").Items.OfType<ToolStripMenuItem>().Single(i => i.Tag == email);
            emailItem.PerformClick();
            Assert.True(email.Visible);

            // Unticking the zoom slider item hides the zoom panel of the status bar.
            Gui.Field<ToolStripMenuItem>(form, "MenuItemZoomSlider").PerformClick();
            Assert.False(Gui.Field<Control>(form, "pnlChangeZoom").Visible);
            Gui.Close(form);
        }
    }
}
