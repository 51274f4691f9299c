/*
 * Maps key presses in the editor form to editing, view, file and window actions, and also handles
 * the page-navigation buttons, the ribbon toggle, search-text validation, the help-menu items and
 * the line annotation tool. SysShorCutAfterLoad sorts each KeyEventArgs first by its modifier
 * combination and then by key code. Most branches call the same click handlers the ribbon and
 * menus use, passing a null sender and EventArgs.Empty. Many branches, the page buttons and
 * several help items record a usage event through UEDataCollect with a category code and an action
 * name. Results depend on shared form state such as which control has focus, which ribbon tab is
 * selected and whether EditorProj has a document loaded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WUL.RibbonCtrls;
using PdfEditor.BLL;
using PdfEditor.Controls;
using PdfEditor.Forms.CBS;
using PdfEditor.Utils;
using WUL.Ctrls;
using WUL.Utils;
using PdfEditor.Controls.Search;
using WUL.Localization;

namespace PdfEditor.Forms
{
    /// <summary>
    /// EditorForm 的摘要说明。
    /// </summary>
    public partial class EditorForm : BaseForm
    {
        /// <summary>
        /// 用于激活快捷键
        /// </summary>
        private void SysShorCutAfterLoad(KeyEventArgs e)
        {
            // Shift is tested first, so every chord that includes Shift is handled in this branch
            // and never reaches the Ctrl-only or Alt-only branches below. For example,
            // Ctrl+Shift+S goes to save-as here, while Ctrl+S falls through to the plain save
            // handler further down.
            if (e.Shift)
            {
                if (e.Control && !e.Alt)
                {
                    // Ctrl+Shift chords. Keys that only break have no action in this method.
                    switch (e.KeyCode)
                    {
                        // Ctrl+Shift+B always calls Bold(), unlike Ctrl+B, which calls Bold() only
                        // when the format tab page is visible.
                        case Keys.B://文本加粗
                            Bold();
                            break;
                        case Keys.C:
                            break;
                        case Keys.D:
                            // Passes the indices of the pages selected in the navigation panel.
                            // Ctrl+Shift+D and Alt+Shift+D both reach this same call.
                            DeletePagesDialog(pdfNavigation.GetSelectedPagesIndex());
                            break;
                        case Keys.E:
                            break;
                        case Keys.F:
                            DropDownFontList();
                            break;
                        case Keys.G:
                            break;
                        case Keys.H:
                            break;

                        case Keys.I://文本倾斜
                            Italic();
                            break;

                        case Keys.J:
                            // J, K and L arrange the open editor windows through editorFormMgr
                            // instead of acting on this form alone.
                            editorFormMgr.CascadeWindow();
                            break;
                        case Keys.K:
                            editorFormMgr.TileHorizontalWindow();
                            break;
                        case Keys.L:
                            editorFormMgr.TileVerticalWindow();
                            break;
                        case Keys.M:
                            break;
                        case Keys.N:
                            break;
                        case Keys.O:
                            break;
                        case Keys.P://设定字号
                            DropDownFontSizeList();
                            break;

                        case Keys.Q:
                            // Reused click handlers receive a null sender here, so any handler
                            // wired to a shortcut must not depend on its sender.
                            rbInsBlankPage_Click(null, EventArgs.Empty);
                            break;
                        case Keys.R:
                            break;
                        case Keys.S:
                            // Ctrl+Shift+S and unmodified F12 both call the save-as handler.
                            saveAsToolStripMenuItem_Click(null, EventArgs.Empty);
                            break;

                        case Keys.D1:
                            // Only this key passes true to SetNavVisible. Keys 2 to 5 pass false,
                            // each with a different tab type.
                            pdfNavigation.SetNavVisible(true, NavigationTabType.Thumbnail);
                            break;
                        case Keys.D2:
                            pdfNavigation.SetNavVisible(false, NavigationTabType.Thumbnail);
                            break;
                        case Keys.D3:
                            pdfNavigation.SetNavVisible(false, NavigationTabType.Bookmark);
                            break;
                        case Keys.D4:
                            pdfNavigation.SetNavVisible(false, NavigationTabType.Search);
                            break;
                        case Keys.D5:
                            pdfNavigation.SetNavVisible(false, NavigationTabType.Annotation);
                            break;
                    }
                }
                else if (e.Alt && !e.Control)
                {
                    // Alt+Shift chords. Digits 1 to 9 start the annotation tools in the same order
                    // as their ribbon handlers, and E and P call the pencil eraser and pencil
                    // handlers.
                    switch (e.KeyCode)
                    {
                        case Keys.D:
                            DeletePagesDialog(pdfNavigation.GetSelectedPagesIndex());
                            break;
                        case Keys.E:
                            MenuItemPencilEraser_Click(null, EventArgs.Empty);
                            break;
                        case Keys.F:
                            DropDownFontList();
                            break;
                        case Keys.P:
                            rbHomePencil_Click(null, EventArgs.Empty);
                            break;
                        case Keys.D1:
                            rbHomeInsNote_Click(null, EventArgs.Empty);
                            break;
                        case Keys.D2:
                            MenuItemInsTxtBox_Click(null, EventArgs.Empty);
                            break;
                        case Keys.D3:
                            rbHomeLine_Click(null, EventArgs.Empty);
                            break;
                        case Keys.D4:
                            rbHomeArrow_Click(null, EventArgs.Empty);
                            break;
                        case Keys.D5:
                            rbHomeEllipse_Click(null, EventArgs.Empty);
                            break;
                        case Keys.D6:
                            btnHomeRect_Click(null, EventArgs.Empty);
                            break;
                        case Keys.D7:
                            rbHomePolygon_Click(null, EventArgs.Empty);
                            break;
                        case Keys.D8:
                            rbHomeCloud_Click(null, EventArgs.Empty);
                            break;
                        case Keys.D9:
                            rbHomePolygonLine_Click(null, EventArgs.Empty);
                            break;
                    }
                }
                else
                {
                    // Reached by Shift alone and also by Shift+Ctrl+Alt, because the two tests
                    // above each exclude one of the modifiers.
                    switch (e.KeyCode)
                    {
                        case Keys.F3:
                            // Shift+F3 searches upward, and only when the quick search box has
                            // focus. Unmodified F3 searches downward under the same condition.
                            if (txtFlashSearch.Focused)
                            {
                                Find(SearchDirection.Up, this.txtFlashSearch);
                            }
                            break;
                        case Keys.F6:
                            GoToRibbonPrevTab();
                            break;
                        case Keys.F12:
                            // Shift+F12 calls SaveFile() directly, while Ctrl+S goes through the
                            // save menu handler.
                            SaveFile();
                            break;
                    }
                }
            }
            else if (e.Control && !e.Alt)
            {
                // Accepts both the main-keyboard plus key and the keypad Add key, and likewise for
                // minus below. This check runs before the switch, so these keys never reach it.
                if (e.KeyCode == Keys.Oemplus || e.KeyCode == Keys.Add)
                {
                    SetViewZoom(EnlargeReduceType.Enlarge);
                    // Every keyboard record in this method uses the same category code, with the
                    // chord name as the action. The buttons and menu items further down use a
                    // different code.
                    UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlPlus");
                }
                else if (e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract)
                {
                    SetViewZoom(EnlargeReduceType.Reduce);
                    UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlMinus");
                }
                else
                {
                    switch (e.KeyCode)
                    {
                        case Keys.A:
                            // Ctrl+A acts only when the page list has focus. Select-all runs only
                            // in the Read, TextEdit and ObjEdit tool types, but the event is
                            // recorded whenever the list has focus, even when the tool type blocks
                            // the selection.
                            if (pdfListView.Focused)
                            {
                                ToolType toolType = pdfListView.PageStatus.ToolType;
                                if (toolType == ToolType.Read || toolType == ToolType.TextEdit || toolType == ToolType.ObjEdit)
                                {
                                    pdfListView.CurrentPage.SelectAll();
                                }
                                UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlA");
                            }
                            break;
                        case Keys.B:
                            // The same chord does two things: when the format tab page is visible
                            // it calls Bold(), otherwise it inserts a bookmark. Ctrl+Shift+B does
                            // not depend on the tab.
                            if (RibbonTopMenu.TabPages[formatIndex].Visible)
                            {
                                Bold();
                            }
                            else
                            {
                                InsertBookmark_Click(null, EventArgs.Empty);
                            }
                            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlB");
                            break;
                        case Keys.C:
                            Copy();
                            // After copying, the paste button's Enabled state is refreshed from
                            // the current page's CanPaste(). Ctrl+V below checks
                            // rbHomePaste.Enabled, so this keeps the paste shortcut in step with
                            // the copy. The refresh is skipped when no document is loaded, because
                            // it indexes the page list by CurPageIndex.
                            if (EditorProj.Loaded)
                            {
                                rbHomePaste.Enabled = pdfListView.Items[EditorProj.CurPageIndex].CanPaste();
                            }
                            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlC");
                            break;
                        case Keys.D:
                            pdfNavigation.SetNavVisible(false, NavigationTabType.Annotation);
                            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlD");
                            break;
                        case Keys.E:
                            ToEditTxtMode();
                            break;
                        case Keys.F:
                            txtFlashSearch.Focus();
                            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlF");
                            break;
                        case Keys.H:
                            // The tool type is set before SetMenuState runs, so the menu refresh
                            // for EditModeChange sees the Hand tool.
                            PdfListView.PageStatus.ToolType = ToolType.Hand;
                            menuMgr.SetMenuState(StateType.EditModeChange);
                            break;
                        case Keys.I:
                            Italic();
                            break;
                        case Keys.L:
                            ToLinkEditMode();
                            break;
                        case Keys.M:
                            ToObjEditMode();
                            break;
                        case Keys.N:
                            rbViewNewWnd_Click(null, EventArgs.Empty);
                            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlN");
                            break;
                        case Keys.O:
                            openToolStripMenuItem_Click(null, EventArgs.Empty);
                            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlO");
                            break;
                        case Keys.P:
                            PrintPages(null);
                            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlP");
                            break;
                        case Keys.S:
                            saveToolStripMenuItem_Click(null, EventArgs.Empty);
                            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlS");
                            break;
                        case Keys.T:
                            ToSelTxtEditMode();
                            break;
                        case Keys.U:
                            if (rbHomeUnderline.Enabled)
                            {
                                Underline();
                            }
                            break;
                        case Keys.V:
                            if (rbHomePaste.Enabled && pdfListView != null && pdfListView.Focused)
                            {
                                Paste();
                            }
                            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlV");
                            break;
                        case Keys.W:
                            closeToolStripMenuItem_Click(null, EventArgs.Empty);
                            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlW");
                            break;
                        case Keys.X:
                            Cut();
                            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlX");
                            break;
                        case Keys.Y:
                            QATRedo(null, EventArgs.Empty);
                            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlY");
                            break;
                        case Keys.Z:
                            QATUndo(null, EventArgs.Empty);
                            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlZ");
                            break;
                        case Keys.D1:
                            // Ctrl+1 sets the zoom track bar to 100 % and leaves the view change to
                            // whatever reacts to the bar's value, unlike Ctrl+2 and 3, which set
                            // PageSizeMode directly.
                            tbZoom.Value = ZoomToTabValue(100);
                            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "Ctrl1");
                            break;
                        case Keys.D2:
                            // Ctrl+2 and Ctrl+3 set the list's size mode directly, while Ctrl+1
                            // above works through the zoom bar.
                            pdfListView.PageSizeMode = PageSizeMode.FitWidth;
                            break;
                        case Keys.D3:
                            pdfListView.PageSizeMode = PageSizeMode.FitPage;
                            break;
                        case Keys.D4:
                            // Ctrl+4 to Ctrl+7 select the four page view modes through
                            // SetPageViewModeState rather than setting the list property directly.
                            SetPageViewModeState(PageViewMode.SinglePage);
                            break;
                        case Keys.D5:
                            SetPageViewModeState(PageViewMode.SinglePageContinue);
                            break;
                        case Keys.D6:
                            SetPageViewModeState(PageViewMode.DoublePage);
                            break;
                        case Keys.D7:
                            SetPageViewModeState(PageViewMode.DoublePageContinue);
                            break;
                        case Keys.Home:
                            // Moves the current page to the first page and then scrolls the list
                            // to its top. Ctrl+End below does the same for the last page.
                            GotoPage(0);
                            pdfListView.ScrollToTop();
                            break;
                        case Keys.End:
                            // The last index is Count − 1, so a 10-page document goes to page
                            // index 9.
                            GotoPage(pdfListView.Items.Count - 1);
                            pdfListView.ScrollToBottom();
                            break;
                        case Keys.F1:
                            // Ctrl+F1 flips the ribbon between expanded and collapsed on each
                            // press.
                            RibbonTopMenu.Expand = !RibbonTopMenu.Expand;
                            break;
                        case Keys.F2:
                            // Ctrl+F2 and Ctrl+P both call PrintPages with null, but only Ctrl+P
                            // records a usage event.
                            PrintPages(null);
                            break;
                        case Keys.F4:
                            CloseFileWithForm();
                            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlF4");
                            break;
                        case Keys.F6:
                            // Ctrl+F6 moves to the next editor form and Alt+F6 to the previous
                            // one, while F6 and Shift+F6 cycle through the ribbon tabs of this
                            // form.
                            editorFormMgr.ViewNextForm(this);
                            break;
                        case Keys.F10:
                            WindowState = FormWindowState.Maximized;
                            break;
                        case Keys.F12:
                            openToolStripMenuItem_Click(null, EventArgs.Empty);
                            break;
                        case Keys.OemOpenBrackets:
                            // The bracket keys change font size only when the format tab is the
                            // selected ribbon tab and the matching button is enabled, so a
                            // shortcut has no effect when its button is unavailable. This tests
                            // SelectedIndex, while Ctrl+B tests the tab page's Visible flag.
                            if (RibbonTopMenu.SelectedIndex == formatIndex && rbForFontZoomIn.Enabled)
                            {
                                FontZoomIn();
                            }
                            break;
                        case Keys.OemCloseBrackets:
                            if (RibbonTopMenu.SelectedIndex == formatIndex && rbForFontZoomOut.Enabled)
                            {
                                FontZoomOut();
                            }
                            break;
                    }
                }
            }
            else if (e.Alt && !e.Control)
            {
                // Alt chords without Shift or Ctrl. Alt+F4 only records the event in this method.
                switch (e.KeyCode)
                {
                    case Keys.F4:
                        UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "AltF4");
                        break;
                    case Keys.F6:
                        editorFormMgr.ViewPreviousForm(this);
                        break;
                }
            }
            else
            {
                // Reached with no modifier keys, and also with Ctrl+Alt without Shift, because
                // neither of the two tests above accepts both Ctrl and Alt.
                switch (e.KeyCode)
                {
                    case Keys.Return:
                        // Return and Escape enter and close crop settings on the page list,
                        // guarded against a null list.
                        if (PdfListView != null)
                        {
                            PdfListView.EnterCropSettings();
                        }
                        break;
                    case Keys.Escape:
                        if (PdfListView != null)
                        {
                            PdfListView.CloseCrop();
                        }
                        break;
                    case Keys.Prior:
                        // Page Up and Page Down change the page only while the page list has
                        // focus, but they record the event in every case.
                        if (pdfListView.Focused)
                        {
                            SetNewCurrentPageIndex(GetPageIndexFromOrientation(OrientationType.Previous));
                        }
                        UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "PageUp");
                        break;
                    case Keys.Next:
                        if (pdfListView.Focused)
                        {
                            SetNewCurrentPageIndex(GetPageIndexFromOrientation(OrientationType.Next));
                        }
                        UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "PageDown");
                        break;
                    case Keys.Home:
                        UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "Home");
                        break;
                    case Keys.End:
                        UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "End");
                        break;
                    case Keys.Delete:
                        UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "Del");
                        // The event is recorded before this test, so Delete is counted even when
                        // nothing is deleted. Delete() is not called while the current page
                        // reports that free text is being edited.
                        if (PdfListView != null && PdfListView.Items[EditorProj.CurPageIndex].IsCurrentFreeTextEditing)
                        {
                            break;
                        }
                        Delete();
                        break;
                    case Keys.F1:
                        // Unmodified F1 opens the same help page as the online help menu item, but
                        // records it under the keyboard category.
                        CommonTools.OpenUrl(PdfEditor.BLL.Configs.AgentMgr.HelpPage, false);
                        UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "F1");
                        break;
                    case Keys.F3:
                        // F3 searches downward only when the quick search box has focus, but it
                        // records the event in every case.
                        if (txtFlashSearch.Focused)
                        {
                            Find(SearchDirection.Down, this.txtFlashSearch);
                        }
                        UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "F3");
                        break;
                    case Keys.F6:
                        GoToRibbonNextTab();
                        break;
                    case Keys.F12:
                        saveAsToolStripMenuItem_Click(null, EventArgs.Empty);
                        UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "F12");
                        break;
                }
            }
        }

        /// <summary>
        /// Moves to the next ribbon tab and wraps from the last tab to the first. For example, with
        /// 5 tabs, index 4 goes to 0 and index 2 goes to 3.
        /// </summary>
        private void GoToRibbonNextTab()
        {
            var current = RibbonTopMenu.SelectedIndex;
            var count = RibbonTopMenu.TabPages.Count;
            RibbonTopMenu.SelectedIndex = current == (count - 1) ? 0 : current + 1;
        }

        /// <summary>
        /// Moves to the previous ribbon tab and wraps from the first tab to the last. For example,
        /// with 5 tabs, index 0 goes to 4.
        /// </summary>
        private void GoToRibbonPrevTab()
        {
            var current = RibbonTopMenu.SelectedIndex;
            var count = RibbonTopMenu.TabPages.Count;
            RibbonTopMenu.SelectedIndex = current == 0 ? count - 1 : current - 1;
        }



        /// <summary>
        /// The page buttons use the same SetNewCurrentPageIndex and GetPageIndexFromOrientation
        /// pair as Page Up and Page Down. They record their events under the button category code,
        /// not the keyboard code.
        /// </summary>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            SetNewCurrentPageIndex(GetPageIndexFromOrientation(OrientationType.First));
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "FirstPage");
        }
        private void btnLastPage_Click(object sender, EventArgs e)
        {
            SetNewCurrentPageIndex(GetPageIndexFromOrientation(OrientationType.Last));
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "LastPage");
        }
        private void btnPrevPage_Click(object sender, EventArgs e)
        {
            SetNewCurrentPageIndex(GetPageIndexFromOrientation(OrientationType.Previous));
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "PreviousPage");
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            SetNewCurrentPageIndex(GetPageIndexFromOrientation(OrientationType.Next));
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "NextPage");
        }

        private void btnMainMenu_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 用于检查searchtext中的输入内容是否全部都为空格，如果是则清空searchText
        /// </summary>
        private bool CheckSearchKeyWordValid(GEdit txtSearch)
        {
            // A whitespace-only text such as three spaces is cleared and returns false without a
            // message. An empty text shows the blank-search message and returns false. Any other
            // text returns true. The Length > 0 test keeps an empty string out of the first
            // branch, so it gets the message. Focus returns to the search box in all three cases.
            bool isValid = true;
            if (txtSearch.Text.Length > 0 && string.IsNullOrEmpty(txtSearch.Text.Trim()))
            {
                txtSearch.Clear();
                isValid = false;
            }
            else if (string.IsNullOrEmpty(txtSearch.Text))
            {
                MsgForm.ShowMsg(this, ML.GetText("Err_Blank", "Searching texts can not be empty."));
                isValid = false;
            }
            txtSearch.Focus();
            return isValid;
        }


        private void btnShowRibbon_Click(object sender, EventArgs e)
        {
            // Casts its sender to GButton, so unlike the handlers reused by shortcuts it needs a
            // real sender. Checked set to true collapses the ribbon, because SetRibbonExpand
            // receives the negation of btnShowRibbon.Checked.
            GButton btn=(GButton)sender;
            btn.Checked = !btn.Checked;
            SetRibbonExpand(!btnShowRibbon.Checked);
        }


        /// <summary>
        /// 自动隐藏页码状态栏
        /// </summary>
        private void UpdateStatuBarItemVisible()
        {
            // Centers the page-switch panel horizontally in the bottom bar first, because the
            // visibility test uses the new X. The panel is hidden when pnlDisplay starts at or
            // left of the panel's right edge plus a 10-pixel gap. For example, a bottom width of
            // 800 and a panel width of 200 give X = 300 and a right edge of 500, so the panel is
            // hidden when pnlDisplay.X is 510 or less.
            pnlSwitchPage.Location = new System.Drawing.Point((pnlBottom.Width - pnlSwitchPage.Width) / 2, pnlSwitchPage.Location.Y);
            pnlSwitchPage.Visible = (pnlDisplay.Location.X <= pnlSwitchPage.Location.X + pnlSwitchPage.Width + 10 ? false : true);
        }


        /// <summary> 控制是否显示菜单栏、搜索栏</summary>
        /// <param name="isShowing">是否显示</param>
        private void HideRibbon(bool isShowing)
        {
            // Despite the method name, true makes the quick access toolbar, the ribbon, the file
            // button, the search box and its buttons, and the ribbon toggle visible, and false
            // hides all of them.
            qatTop.Visible = isShowing;
            RibbonTopMenu.Visible = isShowing;
            btnFile.Visible = isShowing;
            txtFlashSearch.Visible = isShowing;
            btnClear.Visible = isShowing;
            btnSearchPrev.Visible = isShowing;
            btnSearchNext.Visible = isShowing;
            btnShowRibbon.Visible = isShowing;
        }


        /// <summary>
        /// The help items open pages from AgentMgr through CommonTools.OpenUrl with false as the
        /// second argument. The help and support items record a usage event, while the purchase and
        /// product page items do not.
        /// </summary>
        private void MenuItemOnlineHelp_Click(object sender, EventArgs e)
        {
            CommonTools.OpenUrl(PdfEditor.BLL.Configs.AgentMgr.HelpPage, false);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "FileHelpOnline");
        }

        private void MenuItemPurchase_Click(object sender, EventArgs e)
        {
            CommonTools.OpenUrl(PdfEditor.BLL.Configs.AgentMgr.OrderPage, false);
        }

        private void MenuItemSupportCenter_Click(object sender, EventArgs e)
        {
            CommonTools.OpenUrl(PdfEditor.BLL.Configs.AgentMgr.SupportPage, false);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "FileHelpSupport");
        }

        private void MenuItemContact_Click(object sender, EventArgs e)
        {
            CommonTools.OpenUrl(PdfEditor.BLL.Configs.AgentMgr.ContactPage, false);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "FileHelpService");
        }

        private void MenuItemProductPage_Click(object sender, EventArgs e)
        {
            CommonTools.OpenUrl(PdfEditor.BLL.Configs.AgentMgr.ProductPage, false);
        }

        /// <summary>
        /// Checks for updates with the PopWindow method, passing the product id and the email from
        /// RegisterMgr.Singleton.
        /// </summary>
        private void MenuItemUpdates_Click(object sender, EventArgs e)
        {
            LiveUpdate.LiveUpdate.CheckAppUpdate(this, LiveUpdate.CheckUpdateMethod.PopWindow, PdfEditor.BLL.AppSetting.ProductId, RegisterMgr.Singleton.Email);
        }

        private void MenuItemHelper_Click(object sender, EventArgs e)
        {
           
        }

        private void MenuItemAbout_Click(object sender, EventArgs e)
        {
            // The using block disposes the About form after the modal dialog returns.
            using (AboutForm frm=new AboutForm())
            {
                frm.ShowDialog(this);
            }
        }

       #region 注释相关

        #region 直线

        private void rbHomeLine_Click(object sender, EventArgs e)
        {
            // The event is recorded before the permission test, so it is counted even when
            // commenting is not permitted. When commenting is permitted, the tool type becomes
            // AnnotationEdit and the annotation status waits for line points. Alt+Shift+3 reaches
            // this handler with a null sender.
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Line");
            if (EditorProj.PermissionInstance.IsCommenting)
            {
                PageStatus.ToolType = ToolType.AnnotationEdit;
                PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectLinePoint;
                UpdateAnnotState(false, true, false);
            }

        }

        #endregion
        #endregion
    }
}
