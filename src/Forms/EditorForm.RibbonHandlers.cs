/*
 * Handles the editor window's ribbon buttons and the page list's right-click menu. Most clicks
 * record a usage event through UEDataCollect under a fixed category code and an event name. They
 * then do one of four things: switch the page view's tool mode, change the page layout or zoom,
 * edit pages of EditorProj.Document, or open a dialog. Mode switches share one order: check the
 * ribbon button, set PageStatus.ToolType, call UpdateAnnotState, then call
 * menuMgr.SetMenuState(StateType.EditModeChange). Page operations check flags on
 * EditorProj.PermissionInstance and use the current page when no selection is given. They then
 * move EditorProj.CurPageIndex. The context menu is cleared and rebuilt each time it opens, based
 * on the tool type and the element under the last mouse press.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PdfEditor;
using PdfEditor.Forms;
using PdfEditor.Forms.CBS;
using PdfEditor.BLL;
using WUL.Localization;
using PdfEditor.Utils;
using PdfEditor.Base;
using PdfEditor.Controls;
using WUL.RibbonCtrls;
using Microsoft.Win32;



namespace PdfEditor.Forms
{
    /// <summary>
    /// PDF编辑器主窗口
    /// </summary>
    public partial class EditorForm : BaseForm
    {
        #region 右键菜单

        /// <summary>
        /// 右键菜单-选择文本模式(默认)
        /// </summary>
        private void ToSelTxtEditMode()
        {
            // The ribbon button is checked before the tool switches to Read, so the ribbon and the
            // view agree. The three false flags passed to UpdateAnnotState match every plain
            // edit-mode switch in this file.
            rbHomeSelTxt.Checked = true;
            PdfListView.PageStatus.ToolType = ToolType.Read;
            UpdateAnnotState(false, false, false);
            menuMgr.SetMenuState(StateType.EditModeChange);
        }

        /// <summary>
        /// 编辑按钮点击事件
        /// </summary>
        private void rbHomeEdit_Click(object sender, EventArgs e)
        {
            // Sets ObjEdit on PdfListView's page status without checking a ribbon button or
            // recording a usage event. ToObjEditMode does both.
            PdfListView.PageStatus.ToolType = ToolType.ObjEdit;
            UpdateAnnotState(false, false, false);

            menuMgr.SetMenuState(StateType.EditModeChange);
        }

        private void rbInsertLink_Click(object sender, EventArgs e)
        {
            // Enters the same link mode as rbHomeEditLink_Click, but does not set the global
            // IsEditd flag or record the EditMode event.
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "InsLink");
            ToLinkEditMode();
        }

        /// <summary>
        /// 右键菜单-插入文本
        /// </summary>
        private void rbInsText_Click(object sender, EventArgs e)
        {
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "InsText");

            // The sub-status is set after ToEditTxtMode has made TextEdit the tool type. This
            // leaves text editing in the BeginSelectTextInsertPoint state, not in plain text
            // editing.
            ToEditTxtMode();
            this.PageStatus.TextEditStatus = TextEditStatus.BeginSelectTextInsertPoint;
        }

        /// <summary>
        /// 视图_适合页宽
        /// </summary>
        private void rbViewFitWidth_Click(object sender, EventArgs e)
        {
            // The three fit handlers differ only in the PageSizeMode value set on the list view
            // and the event name recorded.
            PdfListView.PageSizeMode = PageSizeMode.FitWidth;
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonFitWidth");
        }

        /// <summary>
        /// 视图_适合页高
        /// </summary>
        private void rbViewFitHeight_Click(object sender, EventArgs e)
        {
            PdfListView.PageSizeMode = PageSizeMode.FitHeigh;
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonFitHeight");
        }

        /// <summary>
        /// 视图_适合页面
        /// </summary>
        private void rbViewFitPage_Click(object sender, EventArgs e)
        {
            PdfListView.PageSizeMode = PageSizeMode.FitPage;
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonFitPage");
        }

        /// <summary>
        /// 视图_单页
        /// </summary>
        private void rbViewSingle_Click(object sender, EventArgs e)
        {
            // The four layout handlers route through SetPageViewModeState instead of setting the
            // view mode directly, unlike the fit handlers above.
            SetPageViewModeState(PageViewMode.SinglePage);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonSingle");
        }

        /// <summary>
        /// 视图_连续
        /// </summary>
        private void rbViewContinuous_Click(object sender, EventArgs e)
        {
            SetPageViewModeState(PageViewMode.SinglePageContinue);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonSingleContinuous");
        }

        /// <summary>
        /// 视图_双页面
        /// </summary>
        private void rbViewFacing_Click(object sender, EventArgs e)
        {
            SetPageViewModeState(PageViewMode.DoublePage);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonFacing");
        }

        /// <summary>
        /// 视图_双页连续
        /// </summary>
        private void rbViewFaContiuous_Click(object sender, EventArgs e)
        {
            SetPageViewModeState(PageViewMode.DoublePageContinue);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonFacingContinuous");
        }

        private void rbViewPrevious_Click(object sender, EventArgs e)
        {
            // Moves back through the ViewJump history. The context menu enables this item only
            // while ViewJump.CanPrevView is true.
            EditorProj.ViewJump.GotoPrevView();
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Previous");
        }

        private void rbViewNext_Click(object sender, EventArgs e)
        {
            // Moves forward through the same history. The menu item depends on
            // ViewJump.CanNextView.
            EditorProj.ViewJump.GotoNextView();
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Next");
        }

        /// <summary>
        /// 设置为页面裁注释状态
        /// </summary>
        private void rbPagesCrop_Click(object sender, EventArgs e)
        {
            // Switches to the PageCrop tool only while the crop button reads as unchecked. When it
            // is already checked, the tool type is left alone and only the usage event is
            // recorded.
            if (!this.rbPagesCrop.Checked)
            {
                this.pdfListView.PageStatus.ToolType = ToolType.PageCrop;
            }
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "CropPage");
        }
        /// <summary>
        /// 页面裁剪改变事件
        /// </summary>
        private void rbPagesCrop_CheckedChanged(object sender, EventArgs e)
        {

        }

        #region 视图

        /// <summary>
        /// 视图_新窗口
        /// </summary>
        private void rbViewNewWnd_Click(object sender, EventArgs e)
        {
            // Creating and arranging editor windows goes through editorFormMgr rather than this
            // form.
            editorFormMgr.NewPDFEditor();
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "NewWindow");
        }

        /// <summary>
        /// 视图_层叠
        /// </summary>
        private void rbViewCascadeWnd_Click(object sender, EventArgs e)
        {
            editorFormMgr.CascadeWindow();
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Cascade");
        }

        /// <summary>
        /// 视图_平铺
        /// </summary>
        private void rbViewStackWnd_Click(object sender, EventArgs e)
        {
           // Unlike the other window handlers in this region, tiling records no usage event.
           editorFormMgr.TileVerticalWindow();
        }

        #endregion

        #region 插入

        /// <summary>
        /// 插入_水印按钮点击事件
        /// </summary>
        private void rbInsWatermark_Click(object sender, EventArgs e)
        {
            // AddNewWaterwork reports whether a watermark was actually added. The UI is refreshed
            // only in that case, but the usage event is recorded either way.
            bool isAdd = WatermarkForm.AddNewWaterwork(this.EditorProj);
            if (isAdd)
            {
                UpdateUI();
            }
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "InsWatermark");
        }

        /// <summary>
        /// 删除所有水印菜单点击事件
        /// </summary>
        private void MenuItemDelWatermark_Click(object sender, EventArgs e)
        {
            // Same pattern as adding: refresh only when DeleteAllWatermark reports a change,
            // record the event regardless.
            bool isDel = WatermarkForm.DeleteAllWatermark(this.EditorProj);
            if (isDel)
            {
                UpdateUI();
            }
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "DeleteWatermark");
        }
        private void replaceWatermarkToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same pattern for replacing, using the result of RepalceWatermark.
            bool isRep = WatermarkForm.RepalceWatermark(this.EditorProj);
            if (isRep)
            {
                UpdateUI();
            }
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "ReplaceWatermark");
        }

        private void rbInsBlankPage_Click(object sender, EventArgs e)
        {
            // Records the event before inserting. The PDF-insert handler below records after the
            // insert has finished.
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "InsBlankPage");
            InsertBlankPage();
        }

        private void rbInsFromPDF_Click(object sender, EventArgs e)
        {
            InsertDocFormPDF();
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "InsPDF");
        }

        /// <summary>
        /// 插入空白页
        /// </summary>
        public void InsertBlankPage()
        {
            // Requires both the change-document and document-assembly permissions. Without either
            // one the method returns silently and shows no dialog.
            if (EditorProj.PermissionInstance.IsChangingTheDoc && EditorProj.PermissionInstance.IsDocAssembly)
            {
                if (InsertPageForm.InsertBlankPage(EditorProj))
                {
                    UpdateUI();

                    // Pages.Count is read after the insert. The view advances one page only if a
                    // page exists after the current one. Example: 5 pages, index 2: 5 − 2 = 3 > 1,
                    // so the index becomes 3. At the last page (index 4): 5 − 4 = 1, so the index
                    // stays.
                    if (EditorProj.Document.Pages.Count - EditorProj.CurPageIndex > 1)
                    {
                        EditorProj.CurPageIndex = EditorProj.CurPageIndex + 1;
                    }
                }
            }
        }

        /// <summary>
        /// 从PDF插入页面
        /// </summary>
        public void InsertDocFormPDF()
        {
            // The using block disposes the dialog after its loaded pages have been released below.
            using (InsertPageForm insPageFrm = new InsertPageForm())
            {
                insPageFrm.Owner = this;

                if (insPageFrm.InsertPagesFromFile(EditorProj))
                {
                    // The worker assigns result, and result is read once DoWorkByProgress returns.
                    // The check therefore relies on that call not returning before the worker has
                    // finished.
                    bool result = true;
                    System.Threading.Thread thrWork = new System.Threading.Thread(() =>
                    {
                        result = EditorProj.Document.InsertPages(insPageFrm.DestPageNumber, insPageFrm.Pages);
                        // EndWorkByProgress is called on the worker thread, after InsertPages, to
                        // end the progress display started by DoWorkByProgress.
                        EndWorkByProgress();
                    });
                    DoWorkByProgress(thrWork);
                    // The source document held by the dialog is released once the worker has run,
                    // whether or not the insert succeeded.
                    insPageFrm.ReleaseDocument();
                    if (result)
                    {
                        // DestPageNumber is 1-based and CurPageIndex is 0-based. A destination of
                        // 3 moves the view to index 2, the first inserted page.
                        EditorProj.CurPageIndex = insPageFrm.DestPageNumber - 1;
                    }
                    else
                    {
                        MsgForm.ShowError("Insert page failed.");
                    }
                }
            }
        }

        #endregion

        #region 页面管理

        /// <summary>
        /// 页面管理_提取页面
        /// </summary>
        private void rbPagesExtract_Click(object sender, EventArgs e)
        {
            // Extraction takes page numbers (1-based) from the navigation pane. Deletion below
            // takes page indexes (0-based). Their fallbacks match this: ExtractPages adds
            // CurPageIndex + 1, while DeletePagesDialog adds CurPageIndex.
            ExtractPages(PdfNavigation.GetlSelectedPageNums());
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "ExtractPage");
        }

        /// <summary>
        /// 页面管理_删除页面
        /// </summary>
        private void rbPagesDel_Click(object sender, EventArgs e)
        {
            // Passes the selected 0-based indexes. An empty selection makes DeletePagesDialog fall
            // back to the current page.
            DeletePagesDialog(PdfNavigation.GetSelectedPagesIndex());
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "DeletePage");
        }

        /// <summary>
        /// 打印指定页面
        /// </summary>
        /// <param name="pageNums">页码</param>
        public void PrintPages(List<int> pageNums)
        {
            // The wait cursor is set first and restored at the end. It covers resolving the page
            // list and opening the print tab.
            Cursor = Cursors.WaitCursor;
            if (pageNums == null)
            {
                pageNums = new List<int>();
            }

            // Page numbers are resolved in order: the argument, then the navigation pane's
            // selection, then the current page as a 1-based number. With nothing selected and
            // CurPageIndex 0, the list becomes [1].
            if (pageNums.Count == 0)
            {
                pageNums = pdfNavigation.GetlSelectedPageNums();
                if (pageNums.Count == 0)
                {
                    pageNums.Add(EditorProj.CurPageIndex + 1);
                }
            }

            //打开打印文件标签页面
            this.fileTabPanel.SelectFileTab<PrintControl>(new PrintData()
            {
                EditorProj = this.EditorProj,
                PageNums = pageNums,
            });
            // The File button is checked after the print tab has been given the resolved
            // EditorProj and page list.
            btnFile.Checked = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// 提取指定页面
        /// </summary>
        /// <param name="pageNums">页码</param>
        public void ExtractPages(List<int> pageNums)
        {
            // Unlike PrintPages, this does not consult the navigation selection. The caller
            // supplies it, and an empty or null list means only the current page, as a 1-based
            // number.
            if (pageNums == null)
            {
                pageNums = new List<int>();
            }

            if (pageNums.Count == 0)
            {
                pageNums.Add(EditorProj.CurPageIndex + 1);
            }

            ExtractPageForm.ShowExtractPageWnd(EditorProj, pageNums);
        }

        /// <summary>
        /// 删除页
        /// </summary>
        public void DeletePagesDialog(List<int> selectedPageIndexs)
        {
            // Needs the same two permissions as inserting a blank page. Without them the dialog
            // never opens.
            if (!(EditorProj.PermissionInstance.IsChangingTheDoc && EditorProj.PermissionInstance.IsDocAssembly))
            {
                return;
            }

            if (selectedPageIndexs == null)
            {
                selectedPageIndexs = new List<int>();
            }

            if (selectedPageIndexs.Count == 0)
            {
                selectedPageIndexs.Add(EditorProj.CurPageIndex);
            }

            // The current page moves only if the dialog reports that pages were deleted. PageCount
            // is read after the deletion.
            if (DeletePagesForm.DeletePagesFromForm(this, EditorProj, selectedPageIndexs))
            {
                int pageCount = EditorProj.Document.PageCount;
                // This takes the last entry as the highest deleted index, which holds when the
                // list is ascending. The page that followed it moves back by the number of deleted
                // pages. Deleting [2,3,4] from 10 pages gives 4 − 3 + 1 = 2. Deleting [3,4] from 5
                // pages gives 3, which is clamped to 2 because only 3 pages remain.
                int newPageIndex = selectedPageIndexs[selectedPageIndexs.Count - 1] - selectedPageIndexs.Count + 1;
                EditorProj.CurPageIndex = newPageIndex > pageCount - 1 ? pageCount - 1 : newPageIndex;
            }
        }

        /// <summary>
        /// 用于 页面管理_合并文件 事件
        /// </summary>
        private void rbPagesMerge_Click(object sender, EventArgs e)
        {
            // Forwards the original sender and event args to PagesMerge.
            PagesMerge(sender, e);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "MergeDoc");
        }

        /// <summary>
        /// 页面管理_分割文档
        /// </summary>
        private void rbPagesSplit_Click(object sender, EventArgs e)
        {
            // Splitting works on the whole document through its own window. No selection or
            // current page is passed.
            SpliterDocumentForm.ShowSpliterDocumentWnd(EditorProj);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "SplitDoc");
        }

        /// <summary>
        /// 页面管理_向左旋转90度
        /// </summary>
        private void rbForLeft90_Click(object sender, EventArgs e)
        {
            MsgForm.ShowMsg("No Implement");
        }

        /// <summary>
        /// 页面管理_向右旋转90度
        /// </summary>
        private void rbForRight90_Click(object sender, EventArgs e)
        {
            MsgForm.ShowMsg("No Implement");
        }

        /// <summary>
        /// 向左旋转页面
        /// </summary>
        private void rbViewLeft_Click(object sender, EventArgs e)
        {
            // Both rotate buttons go through RotatePages, which turns every page item in the list
            // view, not only the selected ones.
            RotatePages(PageOrientation.Left);
        }

        /// <summary>
        /// 向右旋转页面
        /// </summary>
        private void rbViewRight_Click(object sender, EventArgs e)
        {
            RotatePages(PageOrientation.Right);
        }

        /// <summary>
        /// 旋转所有页
        /// </summary>
        /// <param name="pageRotate">旋转类型</param>
        private void RotatePages(PageOrientation pageRotate)
        {
            // An empty list view returns before BeginUpdate, so no update batch is started.
            if (pdfListView.Items.Count < 1)
                return;

            PageOrientation toType = PageOrientation.Normal;

            // BeginUpdate and EndUpdate bracket the loop so all items change in one update.
            pdfListView.BeginUpdate();
            foreach (PdfPageView item in pdfListView.Items)
            {
                // toType is reset to the requested direction for each item. If the request is
                // neither Left nor Right, every item is set straight to that value. An item whose
                // orientation matches no case also takes that value.
                toType = pageRotate;
                if (pageRotate == PageOrientation.Left)
                {
                    // A left turn cycles Normal → Left → Down → Right → Normal. For example, a
                    // page at Right turned left becomes Normal.
                    switch (item.PageOrientation)
                    {
                        case PageOrientation.Normal:
                            toType = PageOrientation.Left;
                            break;
                        case PageOrientation.Left:
                            toType = PageOrientation.Down;
                            break;
                        case PageOrientation.Right:
                            toType = PageOrientation.Normal;
                            break;
                        case PageOrientation.Down:
                            toType = PageOrientation.Right;
                            break;
                    }
                }
                else if (pageRotate == PageOrientation.Right)
                {
                    // A right turn cycles the other way: Normal → Right → Down → Left → Normal. A
                    // page at Left turned right becomes Normal.
                    switch (item.PageOrientation)
                    {
                        case PageOrientation.Normal:
                            toType = PageOrientation.Right;
                            break;
                        case PageOrientation.Left:
                            toType = PageOrientation.Normal;
                            break;
                        case PageOrientation.Right:
                            toType = PageOrientation.Down;
                            break;
                        case PageOrientation.Down:
                            toType = PageOrientation.Left;
                            break;
                    }
                }
                item.PageOrientation = toType;
            }
            pdfListView.EndUpdate();
        }

        #endregion

        #region 主页

        /// <summary>
        /// 剪切按钮_点击事件
        /// </summary>
        private void rbHomeCut_Click(object sender, EventArgs e)
        {
            Cut();
            // After a cut the paste button is enabled at once. After a copy, the current page is
            // asked whether it can paste.
            rbHomePaste.Enabled = true;
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Cut");
        }

        /// <summary>
        /// 复制按钮_点击事件
        /// </summary>
        private void rbHomeCopy_Click(object sender, EventArgs e)
        {
            // The list view gets focus before Copy runs, just as Paste does before pasting.
            if (PdfListView != null) PdfListView.Focus();
            Copy();
            // CanPaste is asked of the page item at CurPageIndex, so the paste button reflects
            // that page only.
            rbHomePaste.Enabled = pdfListView.Items[EditorProj.CurPageIndex].CanPaste();
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Copy");
        }

        /// <summary>
        /// 粘贴按钮_点击事件
        /// </summary>
        private void rbHomePaste_Click(object sender, EventArgs e)
        {
            PdfListView.Focus();
            Paste();
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Paste");
        }

        /// <summary>
        /// 全选按钮_点击事件
        /// </summary>
        private void rbHomeSelectPage_Click(object sender, EventArgs e)
        {
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "SelectAll");
            SelectAll();
        }

        #endregion

        #region 笔记

        /// <summary>
        /// 下划线按钮_点击事件
        /// </summary>
        private void rbHomeUnderline_Click(object sender, EventArgs e)
        {
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Underline");
            // The ribbon button records the event. The work is in Underline, which has the same
            // body as the strike-out and highlight handlers except for the annotation status.
            Underline();
        }

        private void Underline()
        {
            // Does nothing without the commenting permission.
            if (EditorProj.PermissionInstance.IsCommenting)
            {
                // Text already selected, with a non-empty string, counts as a finished selection.
                // No selection means the user must still select text, so continueMarkupTextAnnot
                // becomes true.
                if (EditorProj.CurrentSelectObj.SelectObjType == SelectObjType.Text && !string.IsNullOrEmpty(EditorProj.CurrentSelectObj.SelectString))
                {
                    continueMarkupTextAnnot = false;
                }
                else
                {
                    continueMarkupTextAnnot = true;
                }
                // The annotation tool and underline status are always set. The branch below
                // decides whether the tool stays active.
                PageStatus.ToolType = ToolType.AnnotationEdit;
                PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectUnderlineText;
                // With no prior selection, the tool stays in AnnotationEdit and annotation state
                // is updated with (false, true, true). With a selection, the tool type on
                // PdfListView's status is put back to oldEditMode in the same call.
                if (continueMarkupTextAnnot)
                {
                    UpdateAnnotState(false, true, true);
                }
                else
                {
                    PdfListView.PageStatus.ToolType = oldEditMode;
                }
            }

        }

        /// <summary>
        /// 删除线按钮_点击事件
        /// </summary>
        private void rbHomeStrike_Click(object sender, EventArgs e)
        {
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Strike");
            // Same flow as Underline, using the strike-out status.
            if (EditorProj.PermissionInstance.IsCommenting)
            {
                if (EditorProj.CurrentSelectObj.SelectObjType == SelectObjType.Text && !string.IsNullOrEmpty(EditorProj.CurrentSelectObj.SelectString))
                {
                    continueMarkupTextAnnot = false;
                }
                else
                {
                    continueMarkupTextAnnot = true;
                }
                PageStatus.ToolType = ToolType.AnnotationEdit;
                PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectStrikeoutText;
                if (continueMarkupTextAnnot)
                {
                    UpdateAnnotState(false, true, true);
                }
                else
                {
                    PdfListView.PageStatus.ToolType = oldEditMode;
                }
            }
        }
        /// <summary>
        /// 高亮按钮_点击事件
        /// </summary>
        private void rbHomeHighlight_Click(object sender, EventArgs e)
        {
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Highlight");

            // Same flow as Underline, using the highlight status.
            if (EditorProj.PermissionInstance.IsCommenting)
            {
                if (EditorProj.CurrentSelectObj.SelectObjType == SelectObjType.Text && !string.IsNullOrEmpty(EditorProj.CurrentSelectObj.SelectString))
                {
                    continueMarkupTextAnnot = false;
                }
                else
                {
                    continueMarkupTextAnnot = true;
                }
                PageStatus.ToolType = ToolType.AnnotationEdit;
                PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectHighlightText;
                if (continueMarkupTextAnnot)
                {
                    UpdateAnnotState(false, true, true);
                }
                else
                {
                    PdfListView.PageStatus.ToolType = oldEditMode;
                }
            }
        }

        /// <summary>
        /// 插入笔记
        /// </summary>
        private void rbHomeInsNote_Click(object sender, EventArgs e)
        {
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "InsNote");

            if (EditorProj.PermissionInstance.IsCommenting)
            {
                // isInsNote is set before the status changes, so it is already true once the
                // note-position status is active.
                isInsNote = true;
                PageStatus.ToolType = ToolType.AnnotationEdit;
                PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectBubblePosition;
                UpdateAnnotState(false, true, true);
            }
        }

        /// <summary>
        /// 铅笔按钮_点击事件
        /// </summary>
        private void rbHomePencil_Click(object sender, EventArgs e)
        {
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Pencil");

            if (EditorProj.PermissionInstance.IsCommenting)
            {
                // Pencil drawing passes false as the third UpdateAnnotState flag, unlike the text
                // markup tools and sticky notes, which pass true.
                isPencil = true;
                PageStatus.ToolType = ToolType.AnnotationEdit;
                PageStatus.AnnotationStatus = AnnotationEditStatus.BeginDrawWithPencil;
                UpdateAnnotState(false, true, false);
            }
        }

        /// <summary>
        /// 铅笔橡皮菜单
        /// </summary>
        private void MenuItemPencilEraser_Click(object sender, EventArgs e)
        {
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Eraser");
            if (EditorProj.PermissionInstance.IsCommenting)
            {
                // Turning on the eraser clears isPencil, so only one of the two drawing flags is
                // set. The annotation flags match the pencil's.
                isEraser = true;
                isPencil = false;
                PageStatus.ToolType = ToolType.AnnotationEdit;
                PageStatus.AnnotationStatus = AnnotationEditStatus.Erasing;
                UpdateAnnotState(false, true, false);
            }
        }

        /// <summary>
        /// 编辑链接点击事件
        /// </summary>
        private void rbHomeEditLink_Click(object sender, EventArgs e)
        {
            // IsEditd is a global flag, so the EditMode event under the second category code is
            // recorded only on the first entry into link, object or text editing. The link button
            // records no event of its own.
            if (!UEBaseData.globleUEData.IsEditd)
            {
                UEDataCollect.AutoCreatedIncreaseDataCollect("101042020903", "EditMode");
                UEBaseData.globleUEData.IsEditd = true;
            }
            ToLinkEditMode();
        }

        private void ToLinkEditMode()
        {
            // Link editing starts in the BeginSelectLinkPoint1 status. Both the ribbon button and
            // the insert-link handler enter it this way.
            rbHomeEditLink.Checked = true;
            PageStatus.ToolType = ToolType.LinkEdit;
            PageStatus.LinkEditStatus = LinkEditStatus.BeginSelectLinkPoint1;
            UpdateAnnotState(false, false, false);

            menuMgr.SetMenuState(StateType.EditModeChange);
        }

        /// <summary>
        /// 编辑对象按钮_点击事件
        /// </summary>
        private void rbHomeEditObj_Click(object sender, EventArgs e)
        {

            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "EditObject");
            // Records the first-edit event the same way as the link and text buttons, after the
            // object button's own event.
            if (!UEBaseData.globleUEData.IsEditd)
            {
                UEDataCollect.AutoCreatedIncreaseDataCollect("101042020903", "EditMode");
                UEBaseData.globleUEData.IsEditd = true;
            }
            ToObjEditMode();
        }

        #endregion

        /// <summary>
        /// 编辑对象
        /// </summary>
        private void ToObjEditMode()
        {
            // Unlike rbHomeEdit_Click, this also checks the object-edit ribbon button before
            // switching.
            rbHomeEditObj.Checked = true;
            PageStatus.ToolType = ToolType.ObjEdit;
            UpdateAnnotState(false, false, false);
            menuMgr.SetMenuState(StateType.EditModeChange);
        }

        /// <summary>
        /// 编辑文本按钮_点击事件
        /// </summary>
        private void rbHomeEditTxt_Click(object sender, EventArgs e)
        {
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "EditText");
            // Same first-edit check as the other edit buttons.
            if (!UEBaseData.globleUEData.IsEditd)
            {
                UEDataCollect.AutoCreatedIncreaseDataCollect("101042020903", "EditMode");
                UEBaseData.globleUEData.IsEditd = true;
            }
            ToEditTxtMode();
        }

        /// <summary>
        /// 编辑文本
        /// </summary>
        private void ToEditTxtMode()
        {
            // rbInsText_Click calls this too, then sets the text-insert sub-status.
            rbHomeEditTxt.Checked = true;
            PageStatus.ToolType = ToolType.TextEdit;
            UpdateAnnotState(false, false, false);
            menuMgr.SetMenuState(StateType.EditModeChange);
        }

        #region 转换

        /// <summary>
        /// 转换为Word点击事件
        /// </summary>
        private void rbConvToWord_Click(object sender, EventArgs e)
        {
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "ConvertWord");

            // The three conversion handlers differ only in the FileFormat passed and the event
            // name recorded.
            ConvertByFileFormat(FileFormat.Word);
        }

        /// <summary>
        /// 转换为Word97点击事件
        /// </summary>
        private void rbConvTo2003_Click(object sender, EventArgs e)
        {
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "ConvertWord03");
            ConvertByFileFormat(FileFormat.Word2003);
        }

        /// <summary>
        /// 转换为Rtf点击事件
        /// </summary>
        private void rbConvToRtf_Click(object sender, EventArgs e)
        {
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "ConvertRTF");
            ConvertByFileFormat(FileFormat.RTF);
        }

        #endregion

        #region 菜单

        /// <summary>
        /// 菜单打开事件处理
        /// </summary>
        private void MenuPdfListView_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu is emptied and its opacity reset to 1 on every opening, so its items always
            // reflect the current mode.
            MenuPdfListView.Items.Clear();
            MenuPdfListView.Opacity = 1;
            ToolType pageMode = this.PdfListView.PageStatus.ToolType;

            // The element type comes from the page item at CurPageIndex, the one that recorded the
            // last mouse press.
            PdfPageView.MouseDownElementType elementType = PdfListView.Items[EditorProj.CurPageIndex].CurrMouseDownElementType;

            switch (pageMode)
            {
                case ToolType.Read:
                case ToolType.Hand:
                    // In Read and Hand modes the general menu is built first and CreateAnnoMenu
                    // runs after it, so its items follow.
                    CreateHandBlankTxtBlankMenu(pageMode, elementType);
                    CreateAnnoMenu(elementType);
                    break;
                case ToolType.TextEdit:
                case ToolType.TemporaryTextEdit:
                    CreateTxtEditorTxt(elementType);
                    break;
                case ToolType.ObjEdit:
                case ToolType.TemporaryObjEdit:
                    CreateObjBlankMenu(elementType);
                    break;
                case ToolType.LinkEdit:
                    CreateLinkAreaBlank(elementType);
                    break;
                case ToolType.AnnotationEdit:
                    SelectObject obj = this.EditorProj.CurrentSelectObj;
                    // In annotation mode, only a selected highlight, strike-out or underline
                    // annotation produces items. Any other selection leaves the menu empty without
                    // cancelling it.
                    if (obj != null && obj.SelectObjType == SelectObjType.Annotation)
                    {
                        switch (obj.SelectAnnot.AnnotType)
                        {
                            case AnnotationType.Highlight:
                            case AnnotationType.StrikeOut:
                            case AnnotationType.Underline:
                                CreateAnnoMenu(elementType);
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                default:
                    //特殊编辑状态 禁用右键菜单
                    e.Cancel = true;
                    break;
            }
        }

        /// <summary>
        /// 右键菜单-删除
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            Delete();
        }

        /// <summary>
        /// 右键菜单-插入书签
        /// </summary>
        private void InsertBookmark_Click(object sender, EventArgs e)
        {
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "InsBookmark");
            // The handler needs commenting, change-document and assembly permissions. The menu
            // item that calls it is enabled on the change-document permission alone.
            if (EditorProj.PermissionInstance.IsCommenting && EditorProj.PermissionInstance.IsChangingTheDoc
                && EditorProj.PermissionInstance.IsDocAssembly)
            {
                // The bookmark tab is shown first so the new bookmark appears in the navigation
                // pane.
                this.pdfNavigation.ShowNavigation(NavigationTabType.Bookmark, true);
                string bkName = ShareDefine.defaultBookmarkName;
                // With text selected, the name is the first 20 characters of the selection. An
                // empty result falls back to the default bookmark name.
                if (EditorProj.CurrentSelectObj.SelectObjType == SelectObjType.Text)
                {
                    //选中文本的前20个字符
                    bkName = CommonTools.GetLengthString(EditorProj.CurrentSelectObj.SelectString, 20);
                    if (string.IsNullOrEmpty(bkName))
                        bkName = ShareDefine.defaultBookmarkName;
                }
                this.pdfNavigation.InsertBookmark(bkName);
            }
        }

        /// <summary>
        /// 右键菜单-高亮按钮_点击事件
        /// </summary>
        private void Highlight_Click(object sender, EventArgs e)
        {
            // Forwarding runs the full ribbon handler, so the Highlight usage event is recorded
            // from the menu as well.
            rbHomeHighlight_Click(sender, e);
        }

        /// <summary>
        /// 右键菜单-删除线按钮_点击事件
        /// </summary>
        private void Strikethrough_Click(object sender, EventArgs e)
        {
            // Forwarding runs the full ribbon handler, so the Strike usage event is recorded from
            // the menu as well.
            rbHomeStrike_Click(sender, e);
        }

        private void PrintPages_Click(object sender, EventArgs e)
        {
            // Passing null makes PrintPages use the navigation selection, or the current page when
            // nothing is selected.
            PrintPages(null);
        }

        /// <summary>
        /// 创建手型工具、空白文本、空白区域菜单
        /// </summary>
        private void CreateHandBlankTxtBlankMenu(ToolType pageMode, PdfPageView.MouseDownElementType elementType)
        {
            // A blank area gets the full menu. Any other element adds items only in Read mode, as
            // an image menu; in Hand mode nothing is added here.
            switch (elementType)
            {
                case PdfPageView.MouseDownElementType.BlankArea:
                    // Each item's Enabled state is taken from a permission flag or the view
                    // history when the menu opens, not updated later.
                    ToolStripMenuItem inInsNoteitem = new ToolStripMenuItem(ML.GetText("Menu_InsStickyNote", "Insert Sticky Note"), null, rbHomeInsNote_Click);
                    inInsNoteitem.Enabled = EditorProj.PermissionInstance.IsCommenting;
                    ToolStripMenuItem preItem = new ToolStripMenuItem(ML.GetText("Menu_PreView", "Previous View"), null, rbViewPrevious_Click);
                    preItem.Enabled = EditorProj.ViewJump.CanPrevView;
                    ToolStripMenuItem nextItem = new ToolStripMenuItem(ML.GetText("Menu_NextView", "Next View"), null, rbViewNext_Click);
                    nextItem.Enabled = EditorProj.ViewJump.CanNextView;
                    ToolStripMenuItem txtEditorItem = new ToolStripMenuItem(ML.GetText("Menu_TxtEditor", "Text Editor"), null, rbHomeEditTxt_Click);
                    txtEditorItem.Enabled = EditorProj.PermissionInstance.IsChangingTheDoc;
                    ToolStripMenuItem moveToolItem = new ToolStripMenuItem(ML.GetText("Menu_MoveTool", "Move Tool"), null, rbHomeEditObj_Click);
                    moveToolItem.Enabled = EditorProj.PermissionInstance.IsChangingTheDoc;
                    ToolStripMenuItem insBookmarkItem = new ToolStripMenuItem(ML.GetText("Menu_InsBK", "Insert Bookmark"), null, InsertBookmark_Click);
                    insBookmarkItem.Enabled = EditorProj.PermissionInstance.IsChangingTheDoc;
                    // ctlPrint supplies the fallback text when the localized print label is not
                    // found.
                    ToolStripMenuItem printItem = new ToolStripMenuItem(ML.GetText("Menu_Print", ctlPrint), null, PrintPages_Click);
                    printItem.Enabled = EditorProj.PermissionInstance.IsPrinting;
                    // Clearing here discards anything already on the menu. CreateAnnoMenu runs
                    // after this method in the opening handler.
                    this.MenuPdfListView.Items.Clear();
                    this.MenuPdfListView.Items.AddRange(new ToolStripItem[] {
                        inInsNoteitem,insBookmarkItem,
                        new ToolStripSeparator(),
                        new ToolStripMenuItem(ML.GetText("Menu_SelectTool", "Select Tool"), null, rbHomeSelTxt_Click),
                        new ToolStripMenuItem(ML.GetText("Menu_HandTool","Hand Tool"), null, rbHomeHand_Click),
                        txtEditorItem,
                        moveToolItem,
                        new ToolStripSeparator(),
                        preItem,nextItem,
                        new ToolStripSeparator(),
                        printItem,
                    });
                    break;
                default:
                    if (pageMode == ToolType.Read)
                    {
                        // 创建操作图片菜单
                        CreateTxtEditorImageMenu(elementType);
                    }
                    break;
            }
        }
        #endregion

        #endregion
    }
}
