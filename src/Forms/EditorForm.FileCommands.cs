/*
 * Handles the editor window's file, edit, navigation, view, zoom, annotation-tool and File-panel
 * commands. Most menu handlers first call HideFilePanel, then run their action, then record a
 * usage event through UEDataCollect. Long saves run on a worker thread while DoWorkByProgress
 * shows a progress form fed by the document's OperationProgressEvented notifications. Page
 * movement, view modes and clipboard actions are passed on to PdfListView, PdfNavigation or the
 * current page view. The File panel is driven by btnFile.Checked: the click handler prepares the
 * panel's data, and the CheckedChanged handler shows, places and hides it while saving and
 * restoring the ribbon's expanded state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using nsPDFEditor_CLR;
using PdfEditor.BLL;
using PdfEditor.Controls;
using PdfEditor.Utils;
using WUL.Localization;
using PdfEditor.Forms.CBS;

namespace PdfEditor.Forms
{
    public partial class EditorForm : BaseForm
    {
        #region 进度条
        /// <summary>
        /// Starts the given worker thread and shows a progress form until that form returns. The
        /// worker is expected to report progress through the document's events and to call
        /// EndWorkByProgress when it finishes. pgsForm is a field, so the progress handler can
        /// reach it, and it is set back to null once the form is disposed.
        /// </summary>
        private void DoWorkByProgress(Thread thread)
        {
            pgsForm = new ProgressFormNoBorder();
            // Takes one third of the editor's width, e.g. a 900 px window gives a 300 px progress
            // form.
            pgsForm.Width = Width * 2 / 6;
            pgsForm.Owner = this;
            // Places the form 10 px in and 5 px below the top of the bottom panel, then offsets by
            // the window's own location so the point is in screen coordinates.
            Point ptName = new Point(10, pnlBottom.Location.Y + 5);
            ptName.Offset(Location);
            pgsForm.Location = ptName;

            // Converts engine progress notifications into a 0–100 value for the progress form.
            // Notification ids not listed here are ignored.
            EditorProj.Document.OperationProgressEvented += (obj, e) =>
            {
                switch (e.NotifyId)
                {
                    case ClrNotification.ClrTNotifyID.NOTIFY_PROGRESS:
                    case ClrNotification.ClrTNotifyID.NOTIFY_MERGING:
                    case ClrNotification.ClrTNotifyID.NOTIFY_REPLACE_ALL:
                    case ClrNotification.ClrTNotifyID.NOTIFY_COMPRESS_OPT:
                    {
                        int value = 0;
                        ClrProgressData data = e.Data as ClrProgressData;
                        // Some notifications carry a plain number rather than ClrProgressData.
                        // That number is parsed from its text, and text that fails to parse gives
                        // 0.
                        if (data == null)
                        {
                            int v;
                            int.TryParse(e.Data.ToString(), out v);
                            value = v;
                        }
                        else
                        {
                            // Permill is parts per thousand, so integer division by 10 gives a
                            // percent, e.g. 735 becomes 73.
                            value = data.Permill / 10;
                        }
                        // The handler can run after the form has been disposed and the field
                        // cleared, so it writes nothing once pgsForm is null.
                        if (pgsForm != null)
                        {
                            pgsForm.Progress = value;
                        }
                    }

                        break;
                }
            };

            // The thread has to be started before ShowProgress, because the form's result is only
            // read once it returns.
            thread.Start();

            // A Cancel result from the progress form aborts the worker thread, so any work it has
            // not finished is dropped.
            if (pgsForm.ShowProgress(false, "") == DialogResult.Cancel)
            {
                thread.Abort();
            }

            pgsForm.Dispose();
            pgsForm = null;
        }
        #endregion

        
        #region SaveAsFile

        /// <summary>
        /// Shows a Save As dialog whose filter list depends on the requested format. It then either
        /// saves the PDF, under the same or a new name, or converts it to Word/RTF through
        /// ConvertFile. Filter indices are 1-based, as SaveFileDialog requires.
        /// </summary>
        private void SaveAsFileDialog(FileFormat fileFormat)
        {
            const int indexWord = 1;
            const int indexWord2003 = 2;
            const int indexRtfFile = 3;
            // In PDF mode the PDF entry is put in front of the Word entries, so Word moves from
            // index 1 to index 2 (indexPdfWord).
            const int indexPdf = 1;
            const int indexPdfWord = 2;
            string filter = "Word Files(*.docx)|*.docx|Word 97-2003 Files|*.doc|RTF Files(*.rtf)|*.rtf";
            int filterIndex = indexWord;
            if (fileFormat == FileFormat.Pdf)
            {
                filter = "PDF Files(*.pdf)|*.pdf|" + filter;
                filterIndex = indexPdf;
            }
            else
            {
                switch (fileFormat)
                { 
                    case FileFormat.Word:
                        filterIndex = indexWord;
                        break;
                    case FileFormat.Word2003:
                        filterIndex = indexWord2003;
                        break;
                    case FileFormat.RTF:
                        filterIndex = indexRtfFile;
                        break;
                }
            }


            string fileName = Path.GetFileNameWithoutExtension(EditorProj.FileName);
            // When saving an existing file as PDF, the suggested name gets a localized copy
            // suffix, so the dialog does not offer to overwrite the open file by default. New
            // files and conversions keep the plain name.
            fileName = fileFormat == FileFormat.Pdf && !EditorProj.IsNewFile ? string.Format("{0}{1}", fileName, ML.GetText("Info_Copyof", "-Copy")) : fileName;
            SaveFileDialog saveDialog = new SaveFileDialog()
            {
                FileName = fileName,
                Filter = filter,
                FilterIndex = filterIndex,
                InitialDirectory = EditorProj.IsNewFile ? AppSetting.Insance.DefaultPdfFolder : Path.GetDirectoryName(EditorProj.FileName),
            };

            if (saveDialog.ShowDialog(this) == DialogResult.OK)
            {
                //UE DC
                UEDataCollect.AutoCreatedIncreaseDataCollect("101042020702", "Convert");
                // Clears the page selection before any save or convert starts.
                if (pdfListView != null)
                {
                    pdfListView.ClearSelection();
                }

                if (fileFormat == FileFormat.Pdf && saveDialog.FilterIndex == 1)  //Save as pdf
                {
                    // Picking the document's own path turns Save As into a plain save.
                    if (saveDialog.FileName == EditorProj.FileName) //SameFile
                    {
                        SaveFileAsync();
                    }
                    else
                    {
                        // A path that is already open in another editor form is refused with a
                        // message rather than overwritten.
                        if (editorFormMgr.CheckExistsPdfForm(saveDialog.FileName))
                        {
                            MsgForm.ShowMsg(this, ML.GetText("Info_SaveAsOpenName", "The document could not be saved. This file is already open."));
                        }
                        else
                        {
                            SaveAsFileAsync(saveDialog.FileName);
                            // The chosen folder is remembered as the next default only after a
                            // successful save-as to a new path.
                            AppSetting.Insance.DefaultPdfFolder = Path.GetDirectoryName(saveDialog.FileName);
                            UpdateUI();
                        }
                    }
                }
                else  //SaveAs other file format
                {
                    // RTF is the default target. Word is chosen for the Word entry in PDF mode
                    // (index 2) or in Word mode (index 1), e.g. Export Word with index 1 gives
                    // FileFormat.Word. Every other combination passes RTF to ConvertPDFFile.
                    FileFormat targetFormat = FileFormat.RTF;
                    if ((fileFormat == FileFormat.Pdf && saveDialog.FilterIndex == indexPdfWord)
                        || (fileFormat == FileFormat.Word && saveDialog.FilterIndex == indexWord))
                    {
                        targetFormat = FileFormat.Word;
                    }

                    ConvertFile.ConvertPDFFile(this, EditorProj, saveDialog.FileName, targetFormat);
                    //UE DC
                      
                    UEDataCollect.AutoCreatedIncreaseDataCollect("101042020701", UEBaseData.GetFileExtension(saveDialog.FileName));
                }
            }

            saveDialog.Dispose();
        }
        //通过右键菜单 －>发送邮件时，进行保存修改后的文档
        private bool SaveAsFileForEmail(string sendFileName)
        {
            bool result = true;
            if (pdfListView != null)
            {
                pdfListView.ClearSelection();
            }

            // Starts at a non-zero value, so if the worker is aborted before SaveAsFile returns,
            // the method reports failure.
            int code = 1;
            Thread actionThread = new Thread(new ThreadStart(() =>
                {
                    //注册文件不要添加水印
                    if (registerMgr.Registered)
                    {
                        EditorProj.Document.WatermarkMgr.RemoveRegisterWatermarks();
                    }
                    else
                    {
                        EditorProj.Document.WatermarkMgr.AddRegisterWatermarks();
                    }
                    code = EditorProj.Document.SaveAsFile(sendFileName);
                    // Called from the worker thread after the save, so the progress wait in
                    // DoWorkByProgress can end.
                    EndWorkByProgress();
                }));

            DoWorkByProgress(actionThread);

            // Read only after DoWorkByProgress returns, by which point the worker's lambda has
            // written the captured code.
            if (code != 0)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Builds an email with the document attached. When the document can be saved, a copy is
        /// first written to an "attachment" folder under the temp path. Otherwise the file on disk
        /// is attached as it is.
        /// </summary>
        private void AttachToEmail()
        {
            string openFileName = EditorProj.FileName;
            string tempPath = Path.Combine(AppSetting.TempFilePath, "attachment");
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }

            if (EditorProj.Document.CanSave)
            {
                // The copy keeps the original file name, so the attachment shows the same name as
                // the open document.
                openFileName = Path.Combine(tempPath, Path.GetFileName(EditorProj.FileName));
                if (SaveAsFileForEmail(openFileName))
                {
                    PdfEditorUtil.SendEmail(this.Handle, openFileName);
                }
                else
                {
                    //"添加邮件附件失败，取消emai发送。"
                    MsgForm.ShowError(ML.GetText("error_SendEmailFail", "add attachment faild, send email cancel."));
                }
            }
            else
            {
                PdfEditorUtil.SendEmail(this.Handle, openFileName);
            }
        }

        #endregion

        private void PrintFile()
        {

        }

        /// <summary>
        /// Cut is Copy followed by Delete. Delete uses its own focus test, based on
        /// PdfNavigation.Focused.
        /// </summary>
        private void Cut()
        {
            Copy();
            Delete();
        }
        /// <summary>
        /// Does nothing when the document's permissions forbid copying content. Otherwise it copies
        /// from the navigation panel or the current page, depending on which control has focus.
        /// </summary>
        private void Copy()
        {
            if (!EditorProj.PermissionInstance.IsContentCopying)
            {
                return;
            }

            if (FocusedControl == PdfNavigation)
            {
                PdfNavigation.Copy();
            }
            else if (FocusedControl == PdfListView && PdfListView.CurrentPage != null)
            {
                // The page's cursor is saved and set to the wait cursor while copying, then
                // restored afterwards.
                Cursor cs = PdfListView.CurrentPage.Cursor;
                PdfListView.CurrentPage.Cursor = Cursors.WaitCursor;
                PdfListView.CurrentPage.Copy();
                PdfListView.CurrentPage.Cursor = cs;

            }
        }
        /// <summary>
        /// Pastes into the current page view with a wait cursor, restoring the previous cursor
        /// afterwards. It needs both a list view and a current page in the project.
        /// </summary>
        private void Paste()
        {
            if (PdfListView != null)
            {
                if (EditorProj.CurPage != null)
                {
                    Cursor cs = PdfListView.CurrentPage.Cursor;
                    PdfListView.CurrentPage.Cursor = Cursors.WaitCursor;
                    PdfListView.CurrentPage.Paste();
                    PdfListView.CurrentPage.Cursor = cs;
                }
            }
        }

        /// <summary>
        /// The navigation panel takes the delete if it has focus. Otherwise the delete goes to the
        /// current page, and nothing happens if there is none.
        /// </summary>
        private void Delete()
        {
            if (PdfNavigation.Focused)
            {
                PdfNavigation.Delete();
            }
            else if (PdfListView.CurrentPage != null)
            {
                PdfListView.CurrentPage.Delete();
            }
        }

        private void SelectAll()
        {
            if (PdfListView != null && PdfListView.CurrentPage != null)
            {
                PdfListView.CurrentPage.SelectAll();
            }
        }

        private void FindAndReplace()
        {

        }


        /// <summary>
        /// Page indices are zero-based, and the PageCount check skips navigation on an empty
        /// document.
        /// </summary>
        private void FirstPage()
        {
            if (EditorProj.Document.PageCount > 0)
            {
                PdfListView.GotoPage(0);
            }
        }

        private void LastPage()
        {
            if (EditorProj.Document.PageCount > 0)
            {
                // The last page is PageCount - 1, e.g. page index 11 for a 12-page document.
                PdfListView.GotoPage(EditorProj.Document.PageCount - 1);
            }
        }

        private void PreviousPage()
        {
            PdfListView.GotoPrev();
        }
        void NextPage()
        {
            PdfListView.GotoNext();
        }

        private void GotoPage(int index)
        {
            PdfListView.GotoPage(index);
        }

        /// <summary>
        /// These four commands only set the list view's PageViewMode. Single or facing pages are
        /// combined with either page-by-page or continuous scrolling.
        /// </summary>
        private void SinglePage()
        {
            PdfListView.PageViewMode = PageViewMode.SinglePage;
        }

        private void SingleContinuousPage()
        {
            PdfListView.PageViewMode = PageViewMode.SinglePageContinue;
        }

        private void FacingPage()
        {
            PdfListView.PageViewMode = PageViewMode.DoublePage;
        }

        private void FacingContinuousPage()
        {
            PdfListView.PageViewMode = PageViewMode.DoublePageContinue;
        }

        /// <summary>
        /// Lets the user pick one or more PDFs, remembers the folder of the first selected file as
        /// the new default, and opens every selected file.
        /// </summary>
        public void OpenFileDialog()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "PDF files(*.pdf)|*.pdf";
                dlg.Title = AppSetting.ProductName;
                dlg.Multiselect = true;
                dlg.InitialDirectory = AppSetting.Insance.DefaultPdfFolder;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    AppSetting.Insance.DefaultPdfFolder = Path.GetDirectoryName(dlg.FileName);
                    OpenFile(dlg.FileNames);
                }
            }
        }
        #region 菜单事件

        /// <summary>
        /// Each File-menu handler closes the File panel first, so the dialog or action it opens is
        /// not covered by the panel.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HideFilePanel();
            OpenFileDialog();

            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "FileOpen");
        }
        private void PagesMerge(object sender, EventArgs e)
        {
            HideFilePanel();
            MergerFileForm.ShowMergerFileWnd(this, EditorProj);
        }
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HideFilePanel();
            SaveFile();

            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "FileSave");
            // The "Saved" event is recorded only the first time, guarded by the shared IsSaved
            // flag.
            if (!UEBaseData.globleUEData.IsSaved)
            {
                UEDataCollect.AutoCreatedIncreaseDataCollect("101042020904", "Saved");
                UEBaseData.globleUEData.IsSaved = true;
            }
        }
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HideFilePanel();
            SaveAsFileDialog(FileFormat.Pdf);

            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "FileSaveAs");
            
        }
        private void exportWordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HideFilePanel();
            ConvertByFileFormat(FileFormat.Word);

            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "FileExportWord");
        }
        /// <summary>
        /// Runs the Save As/convert dialog for the given format. The "Converted" event is then
        /// recorded once, guarded by IsConverted, whatever the user chose in the dialog.
        /// </summary>
        private void ConvertByFileFormat(FileFormat fileFormat)
        {
            SaveAsFileDialog(fileFormat);

            if (!UEBaseData.globleUEData.IsConverted)
            {
                UEDataCollect.AutoCreatedIncreaseDataCollect("101042020905", "Converted");
                UEBaseData.globleUEData.IsConverted = true;
            }
        }
        private void attachToEamilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "FileEmail");
            HideFilePanel();
            AttachToEmail();
        }

       
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "FileClose");
            CloseFileWithForm();
        }

        /// <summary>
        /// With only one editor form open, the file is closed but the window stays and its title is
        /// reset, unless the user cancels the close. With more forms open, this window is closed.
        /// </summary>
        private void CloseFileWithForm()
        {
            HideFilePanel();
            if (editorFormMgr.FormsCount == 1)
            {
                if (CloseFile() != DialogResult.Cancel)
                {
                    SetTitle();
                }
            }
            else
            {
                Close();
            }
        }

        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "FileExit");
            HideFilePanel();
            // Exit goes through the form manager, so every editor window is covered, not just this
            // one.
            editorFormMgr.Exit();
        }
        private void settingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HideFilePanel();
            OptionForm.ShowOptionWnd(EditorProj);

            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "FileOptions");
        }
        /// <summary>
        /// Switches the current page view into object-editing mode.
        /// </summary>
        private void objectToolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PdfListView.PageStatus.ToolType = ToolType.ObjEdit;
        }
        private void minimizeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            editorFormMgr.MinimizeAllWindows();
        }
        /// <summary>
        /// Shows the registration dialog modally and disposes it when it closes.
        /// </summary>
        private void ShowRegForm(object sender, EventArgs e)
        {
            using (RegisterForm dlg = new RegisterForm())
            {
                dlg.ShowDialog();
            }
        }
        private void ClickGotoPrevPage(object sender, EventArgs e)
        {
            PdfListView.GotoPrev();
        }

        /// <summary>
        /// Gives other code the path of the document open in this window.
        /// </summary>
        public string GetOpenFileName()
        {
            return EditorProj.FileName;
        }
        #endregion

        #region 标注工具
        /// <summary>
        /// Each annotation tool sets AnnotationEdit mode plus the status that waits for the first
        /// point of that shape. Drawing then continues in the page view.
        /// </summary>
        private void toolLine_Click(object sender, EventArgs e)
        {
            PageStatus.ToolType = ToolType.AnnotationEdit;
            PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectLinePoint;
        }

         private void toolRectangle_Click(object sender, EventArgs e)
        {
            PageStatus.ToolType = ToolType.AnnotationEdit;
            PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectRectPoint;
        }

         private void toolEllipse_Click(object sender, EventArgs e)
        {
            PageStatus.ToolType = ToolType.AnnotationEdit;
            PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectEllipesPoint;
        }

         private void toolPloygon_Click(object sender, EventArgs e)
        {
            PageStatus.ToolType = ToolType.AnnotationEdit;
            PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectPolygonPoint;
        }

        private void toolArrow_Click(object sender, EventArgs e)
        {
            PageStatus.ToolType = ToolType.AnnotationEdit;
            PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectArrowPoint;
        }

        #endregion

        /// <summary>
        /// Shows or hides the navigation splitter together with the navigation panel that raised
        /// the event.
        /// </summary>
        private void pdfNavigation_MainVisibleChanged(object sender, EventArgs e)
        {
            NavSplitter.Visible = (sender as WUL.Ctrls.GControl).Visible;
        }
        /// <summary>
        /// With a document view showing, the navigation and bottom panels appear and the start
        /// guide is hidden. Without one, the reverse happens.
        /// </summary>
        private void pdfListView_VisibleChanged(object sender, EventArgs e)
        {
            pdfNavigation.Visible = pdfListView.Visible;
            pnlBottom.Visible = pdfListView.Visible;
            guidePage.Visible = !pdfListView.Visible;

            // Each time the bottom bar is shown, the page counter is reset to the total page count
            // and page 1.
            if (pnlBottom.Visible)
            { 
                lblTotalPages.Text = EditorProj.Document.PageCount.ToString();
                txtCurrPage.Text = "1";
            }
        }

        //支持拖动文件打开
        private void EditorForm_DragDrop(object sender, DragEventArgs e)
        {
            // Only drops that allow Copy are accepted, and the dropped file list is opened as a
            // batch of paths.
            if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
            {
                Array fileInfos = e.Data.GetData(DataFormats.FileDrop) as Array;
                if (fileInfos != null)
                {
                    OpenFile(fileInfos as string[]);
                }
            }
        }

        private void EditorForm_DragOver(object sender, DragEventArgs e)
        {
            // Always offers Copy while dragging over the window, so a drop can be accepted by
            // EditorForm_DragDrop.
            e.Effect = DragDropEffects.Copy; //设置拖动后鼠标的图标
        }

        private void MenuItemInsTxtBox_Click(object sender, EventArgs e)
        {
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "InsTextBox");
            // Text-box insertion needs permission to change the document. Without it the click is
            // only counted.
            if (EditorProj.PermissionInstance.IsChangingTheDoc)
            {
                // These flags mark the text-box tool as active and the note tool as inactive
                // before the page status moves into free-text placement.
                isInsTxt = true;
                isInsNote = false;
                //转换到输入文本框状态
                PageStatus.ToolType = ToolType.AnnotationEdit;
                PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectFreeTextPoint;
                UpdateAnnotState(false, true, true);
            }
        }
        #region zoom menu

        /// <summary>
        /// The ribbon zoom items (10–600%) and the status-bar items with the "s" suffix call
        /// SetNewPageZoom the same way. They differ only in the usage label they record.
        /// </summary>
        private void MenuItemZoom10_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(10), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonZoom10");
        }

        private void MenuItemZoom25_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(25), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonZoom25");
        }

        private void MenuItemZoom50_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(50), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonZoom50");
        }

        private void MenuItemZoom75_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(75), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonZoom75");
        }

        private void MenuItemZoom100_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(100), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonZoom100View");
        }

        private void MenuItemZoom125_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(125), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonZoom125");
        }

        private void MenuItemZoom150_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(150), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonZoom150");
        }

        private void MenuItemZoom200_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(200), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonZoom200");
        }

        private void MenuItemZoom300_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(300), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonZoom300");
        }

        private void MenuItemZoom400_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(400), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonZoom400");
        }

        private void MenuItemZoom600_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(600), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "RibbonZoom600");
        }

        /// <summary>
        /// Status-bar copies of the ribbon zoom items, with the same zoom and a "Status" usage
        /// label.
        /// </summary>
        private void MenuItemZoom10s_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(10), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "StatusZoom10");
        }

        private void MenuItemZoom25s_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(25), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "StatusZoom25");
        }

        private void MenuItemZoom50s_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(50), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "StatusZoom50");
        }

        private void MenuItemZoom75s_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(75), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "StatusZoom75");
        }

        private void MenuItemZoom100s_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(100), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "StatusZoom100View");
        }

        private void MenuItemZoom125s_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(125), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "StatusZoom125");
        }

        private void MenuItemZoom150s_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(150), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "StatusZoom150");
        }

        private void MenuItemZoom200s_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(200), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "StatusZoom200");
        }

        private void MenuItemZoom300s_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(300), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "StatusZoom300");
        }

        private void MenuItemZoom400s_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(400), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "StatusZoom400");
        }

        private void MenuItemZoom600s_Click(object sender, EventArgs e)
        {
            SetNewPageZoom(ZoomToTabValue(600), true, false);
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "StatusZoom600");
        }

        #endregion

        #region QAT菜单

        private void MenuQATEx_Opening(object sender, CancelEventArgs e)
        {

        }

        private void MenuItemRemoveAccess_Click(object sender, EventArgs e)
        {
        }

        private void MenuItemAddQuickAccess_Click(object sender, EventArgs e)
        {

        }

        private void MenuItemAddGroupQucikAccess_Click(object sender, EventArgs e)
        {

        }

        private void MenuItemShowAccess_Click(object sender, EventArgs e)
        {

        }

        private void MenuItemMinimizeRibbon_Click(object sender, EventArgs e)
        {

        }

        #endregion
        #region File 
        /// <summary>
        /// If the File button is hidden while the window is not minimized, unchecking it also
        /// closes the File panel through the CheckedChanged handler.
        /// </summary>
        private void btnFile_VisibleChanged(object sender, EventArgs e)
        {
            if (!btnFile.Visible)
            {
                if (fileTabPanel != null && WindowState != FormWindowState.Minimized)
                {
                    btnFile.Checked = false;
                }
            }
        }
        /// <summary>
        /// Before the panel opens, the click fills the print tab with the pages selected in the
        /// navigation panel and selects the properties tab. Without a loaded document, the
        /// recent-files tab is selected instead. It then toggles Checked, which drives
        /// btnFile_CheckedChanged.
        /// </summary>
        private void btnFile_Click(object sender, EventArgs e)
        {
            if (!btnFile.Checked)
            {
                if (EditorProj.Loaded)
                {
                    List<int> lPages = PdfNavigation.GetlSelectedPageNums();
                    // Page numbers are 1-based here. With nothing selected, the current page is
                    // used, e.g. CurPageIndex 0 gives page 1.
                    if (lPages.Count == 0)
                    {
                        lPages.Add(EditorProj.CurPageIndex + 1);
                    }

                    fileTabPanel.SetFileTabData<PrintControl>(new PrintData()
                    {
                        EditorProj = EditorProj,
                        PageNums = lPages
                    });
                    fileTabPanel.SelectFileTab<FileProperty>();
                }
                else
                {
                    fileTabPanel.SelectFileTab<FileRecent>();
                }
            }
            btnFile.Checked = !btnFile.Checked;
        }

        /// <summary>
        /// Opening the panel stores the ribbon's expanded state in ribbonMenuExpand and collapses
        /// the ribbon. Closing restores that stored value, so the two branches depend on each
        /// other's order.
        /// </summary>
        private void btnFile_CheckedChanged(object sender, EventArgs e)
        {
            if (btnFile.Checked)
            {
                ribbonMenuExpand = RibbonTopMenu.Expand;
                if (ribbonMenuExpand)
                {
                    RibbonTopMenu.Expand = false;
                }

                UpdateFileTabItemStatus();

                int left = btnFile.Left;
                // The panel starts 2 px below the File button and fills the rest of the client
                // area, e.g. a button bottom of 98 in a 700 px client area gives top 100 and
                // height 600.
                int top = btnFile.Bottom + 2;

                fileTabPanel.Location = new Point(left, top);
                fileTabPanel.Size = new Size(ClientRectangle.Width, ClientRectangle.Height - top);
                // Brought to the front so it covers the page view and ribbon controls below it.
                fileTabPanel.BringToFront();
            }
            else
            {
                RibbonTopMenu.Expand = ribbonMenuExpand;
                fileTabPanel.ClearSelect();
            }
            fileTabPanel.Visible = btnFile.Checked;

            FileMenuStatusChanged();
        }

        /// <summary>
        /// Quick search, the ribbon toggle and the quick-access toolbar are disabled while the File
        /// panel is open and enabled again when it closes.
        /// </summary>
        private void FileMenuStatusChanged()
        {
            pnlFlashSearch.Enabled = btnShowRibbon.Enabled = qatTop.Enabled = !btnFile.Checked; // we don't search containt in the panel currently.
        }

        /// <summary>
        /// Only unchecks the File button. btnFile_CheckedChanged does the actual hiding and ribbon
        /// restore.
        /// </summary>
        public void HideFilePanel()
        {
            btnFile.Checked = false;
        }

        #endregion 


        #region Home
        /// <summary>
        /// Reads the registration state before the dialog opens. The post-registration checks run
        /// only for a user who was not registered beforehand.
        /// </summary>
        private void rbHomeRegiste_Click(object sender, EventArgs e)
        {
            bool registed = registerMgr.Registered;
            using (RegisterForm dlg = new RegisterForm())
            {
                dlg.ShowDialog(this);
            }

            if (!registed)
            {
                CheckAfterRegisted();
            }
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Register");

        }
    
        /// <summary>
        /// Switches to the hand tool, clears annotation placement state and refreshes the menus for
        /// the changed edit mode.
        /// </summary>
        private void rbHomeHand_Click(object sender, EventArgs e)
        {
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Hand");
            rbHomeHand.Checked = true;
            PdfListView.PageStatus.ToolType = ToolType.Hand;
            UpdateAnnotState(false, false, false);
            menuMgr.SetMenuState(StateType.EditModeChange);
        }

        private void rbHomeSelTxt_Click(object sender, EventArgs e)
        {
            //UE DC
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "SelectText");
            ToSelTxtEditMode();
        }
        #endregion


    }
}
