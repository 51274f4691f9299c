/*
 * Builds the page view's right-click menu for each kind of hit element and handles the status-bar
 * view menu, page navigation, zoom items and window-level keyboard shortcuts of the editor. Each
 * Create* method appends items to MenuPdfListView, chosen by the MouseDownElementType or the
 * current selection, and enables most of them from flags on EditorProj.PermissionInstance. None of
 * them clears the menu, so what it shows depends on what it held before the call. Key presses go
 * through EditorForm_KeyDown, which picks one of two shortcut handlers depending on whether a
 * project is loaded.
 */
namespace PdfEditor.Forms
{
    using PdfEditor;
    using PdfEditor.BLL;
    using PdfEditor.BLL.Configs;
    using PdfEditor.Controls;
    using PdfEditor.Forms.CBS;
    using PdfEditor.Utils;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using WUL.Ctrls;
    using WUL.Localization;
    using WUL.RibbonCtrls;
    
    public partial class EditorForm : BaseForm
    {
        /// <summary>
        /// For a Text hit this adds Copy, a separator, Highlight, Strikethrough, Insert Note and a
        /// separator, then Insert Bookmark and Insert Link. For an Image hit only Insert Bookmark
        /// and Insert Link are added. Any other element type adds nothing.
        /// </summary>
        private void CreateTxtEditorImageMenu(PdfPageView.MouseDownElementType elementType)
        {
            if (elementType == PdfPageView.MouseDownElementType.Text)
            {
                ToolStripMenuItem tsmiHighlight = new ToolStripMenuItem(ML.GetText("Menu_Highlight", "Highlight"), null, new EventHandler(this.Highlight_Click));
                // Highlight, strikethrough and note items depend on the commenting permission,
                // while Copy below depends on the content-copying permission.
                tsmiHighlight.Enabled = EditorProj.PermissionInstance.IsCommenting;
                ToolStripMenuItem tsmiStrikethrough = new ToolStripMenuItem(ML.GetText("Menu_Strikethrough", "Strikethrough"), null, new EventHandler(this.Strikethrough_Click));
                tsmiStrikethrough.Enabled = EditorProj.PermissionInstance.IsCommenting;
                ToolStripMenuItem tsmiInsertNote = new ToolStripMenuItem(ML.GetText("Menu_InsNoteToTxt", "Insert Note to Text"), null, (sender, e) => 
                {
                    pdfListView.CurrentPage.InsertNoteToText();
                });
                tsmiInsertNote.Enabled = EditorProj.PermissionInstance.IsCommenting;
                ToolStripMenuItem tsmiCopy = new ToolStripMenuItem(ML.GetText("Menu_Copy", "Copy"), null, new EventHandler(this.rbHomeCopy_Click));
                tsmiCopy.Enabled = EditorProj.PermissionInstance.IsContentCopying;
                this.MenuPdfListView.Items.AddRange(new ToolStripItem[]{ tsmiCopy, new ToolStripSeparator(), tsmiHighlight, tsmiStrikethrough, tsmiInsertNote, new ToolStripSeparator()});
            }
            // This block runs after the text block, so for text the bookmark and link items come
            // after the trailing separator added above.
            if ((elementType == PdfPageView.MouseDownElementType.Text) || (elementType == PdfPageView.MouseDownElementType.Image))
            {
                ToolStripMenuItem tsmiBookmark = new ToolStripMenuItem(ML.GetText("Menu_InsBK", "Insert Bookmark"), null, new EventHandler(this.InsertBookmark_Click));
                tsmiBookmark.Enabled = EditorProj.PermissionInstance.IsChangingTheDoc;
                ToolStripMenuItem tsmiLink = new ToolStripMenuItem(ML.GetText("Menu_InsLink", "Insert Link"), null, (sender, e) => 
                {
                    // The lambda captures elementType, so the link target type is fixed when the
                    // menu is built, not when the item is clicked.
                    if (elementType == PdfPageView.MouseDownElementType.Text)
                    {
                        pdfListView.CurrentPage.CreateLinkOnSelectedText();
                    }
                    else if (elementType == PdfPageView.MouseDownElementType.Image)
                    {
                        pdfListView.CurrentPage.CreateLinkOnSelectImage();
                    }
                });
                // The link item uses the commenting permission, whereas the bookmark item above
                // uses the document-change permission.
                tsmiLink.Enabled = EditorProj.PermissionInstance.IsCommenting;
                this.MenuPdfListView.Items.AddRange(new ToolStripItem[]{ tsmiBookmark, tsmiLink });
            }
        }

        /// <summary>
        /// A Blank hit gets only Select All. Every other element type gets Cut, Copy, Paste,
        /// Delete, a separator and Select All. None of the clipboard items is gated by a permission
        /// flag here.
        /// </summary>
        private void CreateObjBlankMenu(PdfPageView.MouseDownElementType elementType)
        {
            ToolStripMenuItem tsmiSelectPage = new ToolStripMenuItem(ML.GetText("Menu_SelectPage", "Select All"), null, new EventHandler(this.rbHomeSelectPage_Click));
            // Select All is enabled only if the page view at EditorProj.CurPageIndex reports it
            // can select everything.
            tsmiSelectPage.Enabled = this.pdfListView.Items[EditorProj.CurPageIndex].CanSelectAll();
            if (elementType == PdfPageView.MouseDownElementType.Blank)
            {
                this.MenuPdfListView.Items.AddRange(new ToolStripItem[]{ tsmiSelectPage });
            }
            else
            {
                ToolStripMenuItem tsmiCut = new ToolStripMenuItem(ML.GetText("Menu_Cut", "Cut"), null, new EventHandler(this.rbHomeCut_Click));
                ToolStripMenuItem tsmiCopy = new ToolStripMenuItem(ML.GetText("Menu_Copy", "Copy"), null, new EventHandler(this.rbHomeCopy_Click));
                ToolStripMenuItem tsmiPaste = new ToolStripMenuItem(ML.GetText("Menu_Paste", "Paste"), null, new EventHandler(this.rbHomePaste_Click));
                ToolStripMenuItem tsmiDelete = new ToolStripMenuItem(ML.GetText("Menu_Delete", "Delete"), null, new EventHandler(this.Delete_Click));
                this.MenuPdfListView.Items.AddRange(new ToolStripItem[]{ tsmiCut, tsmiCopy, tsmiPaste, tsmiDelete, new ToolStripSeparator(), tsmiSelectPage });
            }
        }

        /// <summary>
        /// The choice depends on the current selection, not on the element type passed in. A Text
        /// selection gets the clipboard items plus Select All. Anything else, including no
        /// selection, adds nothing.
        /// </summary>
        private void CreateTxtEditorTxt(PdfPageView.MouseDownElementType elementType)
        {
            PdfEditor.BLL.SelectObject currentSelectObj = EditorProj.CurrentSelectObj;
            if ((currentSelectObj != null) && (currentSelectObj.SelectObjType == PdfEditor.BLL.SelectObjType.Text))
            {
                ToolStripMenuItem tsmiCut = new ToolStripMenuItem(ML.GetText("Menu_Cut", "Cut"), null, new EventHandler(this.rbHomeCut_Click));
                ToolStripMenuItem tsmiCopy = new ToolStripMenuItem(ML.GetText("Menu_Copy", "Copy"), null, new EventHandler(this.rbHomeCopy_Click));
                ToolStripMenuItem tsmiPaste = new ToolStripMenuItem(ML.GetText("Menu_Paste", "Paste"), null, new EventHandler(this.rbHomePaste_Click));
                ToolStripMenuItem tsmiDelete = new ToolStripMenuItem(ML.GetText("Menu_Delete", "Delete"), null, new EventHandler(this.Delete_Click));
                ToolStripMenuItem tsmiSelectPage = new ToolStripMenuItem(ML.GetText("Menu_SelectPage", "Select All"), null, new EventHandler(this.rbHomeSelectPage_Click));
                tsmiSelectPage.Enabled = this.pdfListView.Items[EditorProj.CurPageIndex].CanSelectAll();
                this.MenuPdfListView.Items.AddRange(new ToolStripItem[]{ tsmiCut, tsmiCopy, tsmiPaste, tsmiDelete, new ToolStripSeparator(), tsmiSelectPage });
            }
            else
            {
                // Without a text selection no items are added, and the menu is made fully
                // transparent so showing it draws nothing visible.
                this.MenuPdfListView.Opacity = 0;
            }
        }

        /// <summary>
        /// A Blank hit gets the general menu: Paste, note and bookmark insertion, the four tool
        /// modes, previous/next view and Print. A Link hit gets the clipboard items, Edit Link and
        /// Select All. Other types add nothing.
        /// </summary>
        private void CreateLinkAreaBlank(PdfPageView.MouseDownElementType elementType)
        {
            if (elementType == PdfPageView.MouseDownElementType.Blank)
            {
                ToolStripMenuItem tsmiTxtEditor = new ToolStripMenuItem(ML.GetText("Menu_TxtEditor", "Text Editor"), null, new EventHandler(this.rbHomeEditTxt_Click));
                tsmiTxtEditor.Enabled = EditorProj.PermissionInstance.IsChangingTheDoc;
                ToolStripMenuItem tsmiObjEditor = new ToolStripMenuItem(ML.GetText("Menu_MoveTool", "Move Tool"), null, new EventHandler(this.rbHomeEditObj_Click));
                tsmiObjEditor.Enabled = EditorProj.PermissionInstance.IsChangingTheDoc;
                ToolStripMenuItem tsmiPrint = new ToolStripMenuItem(ML.GetText("Menu_Print", "Print"), null, new EventHandler(this.PrintPages_Click));
                tsmiPrint.Enabled = EditorProj.PermissionInstance.IsPrinting;
                ToolStripMenuItem tsmiInsertNote = new ToolStripMenuItem(ML.GetText("Menu_InsStickyNote", "Insert Sticky Note"), null, new EventHandler(this.rbHomeInsNote_Click));
                tsmiInsertNote.Enabled = EditorProj.PermissionInstance.IsCommenting;
                ToolStripMenuItem tsmiBookmark = new ToolStripMenuItem(ML.GetText("Menu_InsBK", "Insert Bookmark"), null, new EventHandler(this.InsertBookmark_Click));
                tsmiBookmark.Enabled = EditorProj.PermissionInstance.IsChangingTheDoc;
                // Paste, Select Tool, Hand Tool and the view-history items stay enabled regardless
                // of permissions. Only the items built above carry permission checks.
                this.MenuPdfListView.Items.AddRange(new ToolStripItem[]{ new ToolStripMenuItem(ML.GetText("Menu_Paste", "Paste"), null, new EventHandler(this.rbHomePaste_Click)), new ToolStripSeparator(), tsmiInsertNote, tsmiBookmark, new ToolStripSeparator(), new ToolStripMenuItem(ML.GetText("Menu_SelectTool", "Select Tool"), null, new EventHandler(this.rbHomeSelTxt_Click)), new ToolStripMenuItem(ML.GetText("Menu_HandTool", "Hand Tool"), null, new EventHandler(this.rbHomeHand_Click)), tsmiTxtEditor, tsmiObjEditor, new ToolStripSeparator(), new ToolStripMenuItem(ML.GetText("Menu_PreView", "Previous View"), null, new EventHandler(this.rbViewPrevious_Click)), new ToolStripMenuItem(ML.GetText("Menu_NextView", "Next View"), null, new EventHandler(this.rbViewNext_Click)), new ToolStripSeparator(), tsmiPrint });
            }
            else if (elementType == PdfPageView.MouseDownElementType.Link)
            {
				ToolStripMenuItem tsmiEditLink = new ToolStripMenuItem(ML.GetText("Info_EditLink", "Edit Link"), null, (sender, e) => 
				{
					// Editing asks the current page to show its link property UI.
					this.pdfListView.CurrentPage.PopLinkProperty();
				});
                // Edit Link is gated by commenting permission, while the Cut, Copy, Paste and
                // Delete items built inline below are always enabled.
                tsmiEditLink.Enabled = EditorProj.PermissionInstance.IsCommenting;
                ToolStripMenuItem tsmiSelectPage = new ToolStripMenuItem(ML.GetText("Menu_SelectPage", "Select All"), null, new EventHandler(this.rbHomeSelectPage_Click));
                tsmiSelectPage.Enabled = this.pdfListView.Items[EditorProj.CurPageIndex].CanSelectAll();
                this.MenuPdfListView.Items.AddRange(new ToolStripItem[]{ new ToolStripMenuItem(ML.GetText("Menu_Cut", "Cut"), null, new EventHandler(this.rbHomeCut_Click)), new ToolStripMenuItem(ML.GetText("Menu_Copy", "Copy"), null, new EventHandler(this.rbHomeCopy_Click)), new ToolStripMenuItem(ML.GetText("Menu_Paste", "Paste"), null, new EventHandler(this.rbHomePaste_Click)), new ToolStripMenuItem(ML.GetText("Menu_Delete", "Delete"), null, new EventHandler(this.Delete_Click)), tsmiEditLink, new ToolStripSeparator(), tsmiSelectPage });
            }
        }

        /// <summary>
        /// Only an Annot hit adds items, in this order: Open Pop-Up Note, separator, Delete,
        /// separator, Make Current Properties Default, Properties. Of these, only Delete is gated
        /// by a permission.
        /// </summary>
        private void CreateAnnoMenu(PdfPageView.MouseDownElementType elementType)
        {
            if (elementType == PdfPageView.MouseDownElementType.Annot)
            {
                ToolStripMenuItem tsmiDeleteAnn = new ToolStripMenuItem(ML.GetText("Menu_Delete", "Delete"), null, (sender, e) =>
				{
					PdfListView.CurrentPage.DeleteCurrentAnnots();
				});
                tsmiDeleteAnn.Enabled = EditorProj.PermissionInstance.IsCommenting;
                ToolStripMenuItem tsmiShowPopUpMenu = new ToolStripMenuItem(ML.GetText("Menu_OpenPop", "Open Pop-Up Note"), null, (sender, e) =>
				{
					PdfListView.CurrentPage.OpenCurrentAnnotPopUps();
				});
                ToolStripMenuItem tsmiDefaultAppearance = new ToolStripMenuItem(ML.GetText("Menu_MakeDefault", "Make Current Properties Default"), null, (sender, e) =>
				{
					PdfListView.CurrentPage.SetCurrentAnnotPropertyAsDefault();
				});
                ToolStripMenuItem tsmiProperty = new ToolStripMenuItem(ML.GetText("Menu_Properties", "Properties"), null, (sender, e) =>
				{
					PdfListView.CurrentPage.AnnotPropertySet();
				});
                this.MenuPdfListView.Items.AddRange(new ToolStripItem[]{ tsmiShowPopUpMenu, new ToolStripSeparator(), tsmiDeleteAnn, new ToolStripSeparator(), tsmiDefaultAppearance, tsmiProperty });
                // When the selected annotation is FreeText, the two leading entries, Open Pop-Up
                // Note and its separator, are removed, so the menu starts with Delete. Index 0
                // points at the pop-up item only if the menu was empty before this method added
                // its items.
                if (((EditorProj.CurrentSelectObj != null) && (EditorProj.CurrentSelectObj.SelectObjType == PdfEditor.BLL.SelectObjType.Annotation)) && (EditorProj.CurrentSelectObj.SelectAnnot.AnnotType == PdfEditor.Base.AnnotationType.FreeText))
                {
                    this.MenuPdfListView.Items.RemoveAt(0);
                    this.MenuPdfListView.Items.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Makes the four page-layout items act as a radio group. Example: clicking Facing while
        /// Single is checked sets Single false, Facing true, and Continuous and FacingContinuous
        /// false. Clicking the item that is already checked changes nothing. Clicks on any other
        /// item are ignored here.
        /// </summary>
        private void MenuBottomTS_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripMenuItem curItem = e.ClickedItem as ToolStripMenuItem;
            if ((curItem != null) && ((((curItem == this.MenuItemSingle) || (curItem == this.MenuItemContinuous)) || (curItem == this.MenuItemFacing)) || (curItem == this.MenuItemFacingContinuous)))
            {
                if (!curItem.Checked)
                {
                    this.MenuItemSingle.Checked = curItem == this.MenuItemSingle;
                    this.MenuItemContinuous.Checked = curItem == this.MenuItemContinuous;
                    this.MenuItemFacing.Checked = curItem == this.MenuItemFacing;
                    this.MenuItemFacingContinuous.Checked = curItem == this.MenuItemFacingContinuous;
                }
            }
        }

        /// <summary>
        /// Shared toggle for checkable items: flips Checked on whichever menu item raised the
        /// click. Non-menu senders are ignored.
        /// </summary>
        private void MenuItemProcess_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            if (tsmi != null)
            {
                tsmi.Checked = !tsmi.Checked;
            }
        }

        private void MenuItemFirstPage_Click(object sender, EventArgs e)
        {
            this.FirstPage();
        }

        private void MenuItemPreviousPage_Click(object sender, EventArgs e)
        {
            this.PreviousPage();
        }

        /// <summary>
        /// The dialog receives the page count and current index. A return of -1 means no page was
        /// chosen, and only other values are passed on to GotoPage.
        /// </summary>
        private void MenuItemGotoPage_Click(object sender, EventArgs e)
        {
            int targetPageIndex = GotoPageForm.ShowGotoPageForm(this.EditorProj.Document.PageCount, this.EditorProj.CurPageIndex);
            if (-1 != targetPageIndex)
            {
                this.GotoPage(targetPageIndex);
            }
        }

        private void MenuItemNextPage_Click(object sender, EventArgs e)
        {
            this.NextPage();
        }

        private void MenuItemLastPage_Click(object sender, EventArgs e)
        {
            this.LastPage();
        }

        /// <summary>
        /// Each of the four layout handlers switches the list view's layout mode, then bumps a
        /// usage counter under the same first key with a mode-specific name.
        /// </summary>
        private void MenuItemSingle_Click(object sender, EventArgs e)
        {
            this.SetPageViewModeState(PdfEditor.Controls.PageViewMode.SinglePage);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "StatusSingle");
        }

        private void MenuItemContinuous_Click(object sender, EventArgs e)
        {
            this.SetPageViewModeState(PdfEditor.Controls.PageViewMode.SinglePageContinue);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "StatusSingleContinuous");
        }

        private void MenuItemFacing_Click(object sender, EventArgs e)
        {
            this.SetPageViewModeState(PdfEditor.Controls.PageViewMode.DoublePage);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "StatusFacing");
        }

        private void MenuItemFacingContinuous_Click(object sender, EventArgs e)
        {
            this.SetPageViewModeState(PdfEditor.Controls.PageViewMode.DoublePageContinue);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "StatusFacingContinuous");
        }

        /// <summary>
        /// Toggles the item's check mark and shows or hides the zoom button to match, so the check
        /// always mirrors the button's visibility.
        /// </summary>
        private void MenuItemPercentList_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            if (tsmi != null)
            {
                tsmi.Checked = !tsmi.Checked;
                ((GControl) this.btnZoom).Visible = tsmi.Checked;
            }
        }

        private void MenuItemFitWidth_Click(object sender, EventArgs e)
        {
            // Switching the size mode lets the list view scale pages itself instead of keeping a
            // fixed zoom.
            this.PdfListView.PageSizeMode = PdfEditor.Controls.PageSizeMode.FitWidth;
        }

        private void MenuItemFitPage_Click(object sender, EventArgs e)
        {
            this.PdfListView.PageSizeMode = PdfEditor.Controls.PageSizeMode.FitPage;
        }

        /// <summary>
        /// Same pattern as the percent item: the check mark drives the visibility of the zoom
        /// slider panel.
        /// </summary>
        private void MenuItemZoomSlider_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            if (tsmi != null)
            {
                tsmi.Checked = !tsmi.Checked;
                ((GControl) this.pnlChangeZoom).Visible = tsmi.Checked;
            }
        }

        /// <summary>
        /// Acts only when the ribbon tab at formatIndex is visible. It selects that tab first so
        /// the font combo is on screen, then toggles its drop-down. When the tab is hidden, nothing
        /// happens.
        /// </summary>
        private void DropDownFontList()
        {
            if (this.RibbonTopMenu.TabPages[this.formatIndex].Visible)
            {
                this.RibbonTopMenu.SelectedIndex = this.formatIndex;
                ((GComboBox) this.cbForFont).DroppedDown = !((GComboBox) this.cbForFont).DroppedDown;
            }
        }

        /// <summary>
        /// Same as DropDownFontList, but for the font-size combo.
        /// </summary>
        private void DropDownFontSizeList()
        {
            if (this.RibbonTopMenu.TabPages[this.formatIndex].Visible)
            {
                this.RibbonTopMenu.SelectedIndex = this.formatIndex;
                ((GComboBox) this.cbFontSize).DroppedDown = !((GComboBox) this.cbFontSize).DroppedDown;
            }
        }

        /// <summary>
        /// A null project counts as not loaded, so shortcuts go to the before-load handler until a
        /// project exists and reports Loaded.
        /// </summary>
        private void EditorForm_KeyDown(object sender, KeyEventArgs e)
        {
            if ((this.EditorProj != null) && this.EditorProj.Loaded)
            {
                this.SysShorCutAfterLoad(e);
            }
            else
            {
                this.SysShortCutBeforeLoad(e);
            }
        }

        /// <summary>
        /// Modifier branches are tested in order. Any press with Shift goes to the first branch, so
        /// Ctrl+Shift+J/K/L arrange windows, while other Shift combinations, including
        /// Ctrl+Shift+F1, do nothing here. Ctrl without Alt, Alt without Ctrl, and plain F1 are
        /// handled afterwards.
        /// </summary>
        private void SysShortCutBeforeLoad(KeyEventArgs e)
        {
            Keys keyCode;
            if (e.Shift)
            {
                if (e.Control && !e.Alt)
                {
                    keyCode = e.KeyCode;
                    if (keyCode == Keys.J)
                    {
                        this.editorFormMgr.CascadeWindow();
                    }
                    else if (keyCode == Keys.K)
                    {
                        this.editorFormMgr.TileHorizontalWindow();
                    }
                    else if (keyCode == Keys.L)
                    {
                        this.editorFormMgr.TileVerticalWindow();
                    }
                }
            }
            else if (e.Control && !e.Alt)
            {
                keyCode = e.KeyCode;
                switch (keyCode)
                {
                    case Keys.F1:
                        // Ctrl+F1 flips the ribbon between expanded and collapsed.
                        this.RibbonTopMenu.Expand = !this.RibbonTopMenu.Expand;
                        return;

                    case Keys.N:
                        // Menu handlers are called directly with a null sender, so they must not
                        // depend on the sender.
                        this.rbViewNewWnd_Click(null, EventArgs.Empty);
                        UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlN");
                        return;

                    case Keys.O:
                        this.openToolStripMenuItem_Click(null, EventArgs.Empty);
                        UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "CtrlO");
                        return;

                    case Keys.F6:
                        // Ctrl+F6 moves to the next editor window and Alt+F6 below moves to the
                        // previous one.
                        this.editorFormMgr.ViewNextForm(this);
                        return;

                    case Keys.F12:
                        // Ctrl+F12 opens a file like Ctrl+O, but without recording a usage count.
                        this.openToolStripMenuItem_Click(null, EventArgs.Empty);
                        return;
                }
            }
            else if (e.Alt && !e.Control)
            {
                keyCode = e.KeyCode;
                switch (keyCode)
                {
                    case Keys.F4:
                        // Alt+F4 only records a usage count. This method does nothing else with
                        // that key.
                        UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804", "AltF4");
                        return;

                    case Keys.F6:
                        this.editorFormMgr.ViewPreviousForm(this);
                        return;
                }
            }
            else if (e.KeyCode == Keys.F1)
            {
                // F1 with no Ctrl, Alt or Shift opens the help page URL.
                CommonTools.OpenUrl(AgentMgr.HelpPage, false);
            }
        }
    }
}
