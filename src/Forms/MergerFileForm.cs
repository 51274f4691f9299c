/*
 * Lets the user build an ordered list of PDF files, through a file dialog, drag and drop or .lnk
 * shortcuts, and merge them into one new PDF in a temp folder, which is then opened in the editor.
 * AddFiles checks each file, asks for a password on encrypted ones, and stores a
 * PdfOperationParams with name, password and page count in each list item's Tag. ExcuteMerger
 * reads those tags in list order, runs PdfDocument.MergerFiles on a worker thread, and marshals
 * its progress and error notifications to the UI thread while a modal progress form is shown.
 * After a merge error that names an input file, the user may drop that file and the merge restarts
 * with the rest.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using WUL.Ctrls;
using WUL.Ctrls.GHeader;
using WUL.Utils;
using PdfEditor.BLL;
using PdfEditor.Utils;
using PdfEditor.Base;
using WUL.Localization;
using System.ComponentModel;
using PdfEditor.Controls;
using nsPDFEditor_CLR;


namespace PdfEditor.Forms
{
    public class MergerFileForm : BaseDialogForm
    {
        /// <summary>
        /// Output path of the last merge, set by ExcuteMerger and read by ShowMergerFileWnd once
        /// the dialog returns OK.
        /// </summary>
        private string mergeFileName = null;
        private MergerFileForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the form modally; only when it ends with OK, which ExcuteMerger sets after a merge
        /// that was not cancelled, is the merged file opened in the editor.
        /// </summary>
        public static void ShowMergerFileWnd(Form owner, EditorProj Proj)
        {
            using (MergerFileForm form = new MergerFileForm())
            {
                form.EditorProj = Proj;
                if (form.ShowDialog(owner) == DialogResult.OK)
                {
                    EditorFormMgr.Instance.OpenPDFFile(form.mergeFileName, true);
                }
            }
        }

        private void btnAddFiles_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "PDF Files(*.pdf)|*.pdf";
                dlg.Title = AppSetting.ProductName;
                dlg.Multiselect = true;
                dlg.InitialDirectory = AppSetting.Insance.DefaultPdfFolder;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Remembers the folder of the first selected file so the next dialog opens
                    // there.
                    AppSetting.Insance.DefaultPdfFolder = Path.GetDirectoryName(dlg.FileName);
                    AddFiles(dlg.FileNames);
                }
            }
        }

        /// <summary>
        /// Adds each existing .pdf file, or .lnk shortcut whose target exists, to the list, asking
        /// for a password first when the file is encrypted; files that yield zero pages are
        /// reported and left out.
        /// </summary>
        private void AddFiles(string[] fileNames)
        {
            foreach (var filePath in fileNames)
            {
                // Dropped or selected paths are trimmed before the existence check.
                string fileName = filePath.Trim();
                if (File.Exists(fileName))
                {
                    string fileExtName = Path.GetExtension(fileName).ToLower();
                    bool IsShortcutFile = false;
                    // A shortcut is replaced by its target path, and it counts only if that target
                    // exists.
                    if (fileExtName == ".lnk")
                    {
                        fileName = WinApi.GetShortCutDestPath(fileName);
                        IsShortcutFile = File.Exists(fileName);
                    }

                    if (fileExtName == ".pdf" || IsShortcutFile)
                    {
                        ClrFileInformation fileInfo = PdfDocument.FileInfo(fileName);
                        uint pages = 0;
                        string userPassword = string.Empty;
                        if (fileInfo != null && fileInfo.Encrypted)
                        {
                            bool showInfo = false;
                            PasswordType pwdType = PasswordType.Unknow;
                            DialogResult result;
                            // Repeats the password prompt until a password is accepted or the user
                            // ends the prompt; after a wrong password the dialog is reshown with
                            // showInfo set and a password type chosen from isAlsoUserPwd.
                            do
                            {
                                using (PasswordForm dlg = new PasswordForm(Path.GetFileName(fileName),
                                                            showInfo, pwdType, ML.GetText("Info_SkipDocument", "Skip")))
                                {
                                    result = dlg.ShowDialog(this);
                                    if (result == DialogResult.OK)
                                    {
                                        userPassword = dlg.UserPassword;
                                        bool isAlsoUserPwd = false;
                                        ClrError err = PdfDocument.OwnerPwdFileState(fileName, userPassword, out pages, out isAlsoUserPwd);
                                        if (err == 0)
                                        {
                                            // A zero error code means the password opened the
                                            // file; pages now holds its page count and result
                                            // stays OK.
                                            break;
                                        }
                                        else
                                        {
                                            showInfo = true;
                                            if (isAlsoUserPwd)
                                            {
                                                pwdType = PasswordType.OpenDocumentWithOwnerPassword;
                                            }
                                            else
                                            {
                                                pwdType = PasswordType.Unknow;
                                            }
                                        }
                                    }
                                }
                            }
                            while (result == DialogResult.OK);
                            // Cancel skips this file only; any other non-OK result falls through
                            // to the page-count check below.
                            if (result == DialogResult.Cancel)
                                continue;
                        }
                        else
                        {
                            PdfDocument.GetOpenFileState(fileName, string.Empty, out pages);
                        }

                        // A page count of zero is treated as unreadable, so such a file never
                        // reaches the merge list.
                        if (pages > 0)
                        {
                            AddFile(new PdfOperationParams()
                            {
                                FileName = fileName,
                                Password = userPassword,
                                PageCount = pages
                            });
                        }
                        else
                        {
                            MsgForm.ShowMsg(this, string.Format(ML.GetText("Info_AddMergeFileWarn", "'{0}' can not be read by Syromex PDF Editor, please change another one."), Path.GetFileName(fileName)));
                        }
                    }
                }
            }

            // Merging needs at least two items, so one or zero files keep the Merge button
            // disabled.
            btnOk.Enabled = lvFiles.Items.Count > 1;
        }

        private void AddFile(PdfOperationParams fileParams)
        {
            MergerListViewItem item = new MergerListViewItem(fileParams.FileName);
            item.Tag = fileParams;

            lvFiles.Items.Add(item);
        }

        private void MergerFileForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Move buttons follow the selected index: with 3 items, index 2 disables Move Down and
        /// index 0 disables Move Up; -1 disables both.
        /// </summary>
        private void lvFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = lvFiles.SelectedIndex;
            bool indexValied = selectedIndex >= 0;
            btnRemove.Enabled = lvFiles.SelectedItems.Count > 0;
            btnMoveDown.Enabled = indexValied && selectedIndex != lvFiles.Items.Count - 1;
            btnMoveUP.Enabled = indexValied && selectedIndex != 0;
        }

        private void btnMoveUP_Click(object sender, EventArgs e)
        {
            GCustomListItem item = lvFiles.SelectedItem;
            lvFiles.BeginUpdate();
            // Moving by one position changes the merge order, since ExcuteMerger reads items in
            // list order; BeginUpdate and EndUpdate bracket the move and the reselection.
            lvFiles.Items.MoveItem(item.Index, item.Index - 1);
            lvFiles.SelectedItem = item;
            lvFiles.EndUpdate();
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            GCustomListItem item = lvFiles.SelectedItem;
            lvFiles.BeginUpdate();
            lvFiles.Items.MoveItem(item.Index, item.Index + 1);
            lvFiles.SelectedItem = item;
            lvFiles.EndUpdate();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Selected items are copied first so the selection collection is not changed while it
            // is being enumerated.
            List<GCustomListViewItem> itemList = new List<GCustomListViewItem>();
            foreach (GCustomListViewItem item in lvFiles.SelectedItems)
            {
                itemList.Add(item);
            }
            foreach (var item in itemList)
            {
                lvFiles.Items.Remove(item);
            }

            btnOk.Enabled = lvFiles.Items.Count > 1;
        }

        private void MergerFileForm_DragDrop(object sender, DragEventArgs e)
        {
            if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
            {
                // Only the "FileDrop" format is read; other dragged data gives null and is
                // ignored.
                Array arr = (e.Data.GetData("FileDrop") as Array);
                if (arr != null)
                {
                    AddFiles(arr as string[]);
                }
            }
        }

        private void MergerFileForm_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ExcuteMerger();
        }

        /// <summary>
        /// Builds merge parameters from every list item in order, runs the merge on a worker
        /// thread, and handles cancel or error once the progress form closes.
        /// </summary>
        private void ExcuteMerger()
        {
            ClrDocument.ClrMergeFileParams fileParams = new nsPDFEditor_CLR.ClrDocument.ClrMergeFileParams();
            // Creates a fresh temp folder for the output on every run, including the rerun after a
            // skipped file.
            mergeFileName = NewMergerFileName();
            fileParams.OutputFileName = mergeFileName;
            foreach (MergerListViewItem item in this.lvFiles.Items)
            {
                PdfOperationParams fParams = item.Tag as PdfOperationParams;
                ClrDocument.ClrMergeFileInfo fInfo = new ClrDocument.ClrMergeFileInfo();
                fInfo.FileName = fParams.FileName;
                fInfo.Password = fParams.Password;
                // Each file contributes one range starting at page 1, with End set to its page
                // count plus one, e.g. 5 pages gives Start 1, End 6.
                fInfo.Pages.Add(new ClrDocument.ClrPageRange()
                {
                    Start = 1,
                    End = (fParams.PageCount + 1)
                });
                fileParams.Files.Add(fInfo);
            }

            using (ProgressForm pgsForm = new ProgressForm())
            {
                LibPDFNotify notify = new LibPDFNotify();
                bool cancel = false;
                bool errorCode = false;
                string skipFile = string.Empty;
                // The merge thread raises these notifications, so the handler is run through
                // Invoke when needed, letting it touch pgsForm and the shared flags on the UI
                // thread.
                notify.PageOperationEvented += new PDFNotifyEventHandler((sender, notifyData) =>
                {
                    MethodInvoker handler = new MethodInvoker(() =>
                    {
                        switch (notifyData.NotifyId)
                        {
                            case nsPDFEditor_CLR.ClrNotification.ClrTNotifyID.NID_SaveAsProgress:
                                {
                                    ClrProgressData progData = notifyData.Data as ClrProgressData;
                                    if (progData != null)
                                    {
                                        // Once the user has cancelled, each later progress
                                        // notification passes the cancel flag back to the merge
                                        // engine instead of updating the bar.
                                        if (cancel)
                                        {
                                            progData.Cancel = cancel;
                                        }
                                        else
                                        {
                                            // Per-mille is shown as a percent, e.g. 500 shows as
                                            // 50.
                                            pgsForm.Progress = (progData.Permill/10);
                                        }
                                    }
                                }
                                break;
                            case nsPDFEditor_CLR.ClrNotification.ClrTNotifyID.NID_MergeDocError_NotifyWithStruct:
                                errorCode = true;
                                ClrMergeDocumentError errData = notifyData.Data as ClrMergeDocumentError;
                                // errorData is a 1-based index into the files list, so 2 names
                                // Files[1]; out-of-range values leave skipFile empty and give the
                                // generic error message.
                                if (errData != null
                                && errData.errorType == ClrMergeDocumentError.ClrErrorType.eMergeDocError_InputFileData
                                && errData.errorData > 0
                                && errData.errorData <= fileParams.Files.Count)
                                {
                                    skipFile = fileParams.Files[(int)errData.errorData - 1].FileName;
                                }
                                // Closing the progress form ends ShowProgress, and the code below
                                // then inspects errorCode and skipFile.
                                pgsForm.Close();
                                break;
                        }
                    });
                    if (this.InvokeRequired)
                    {
                        this.Invoke(handler);
                    }
                    else
                    {
                        handler();
                    }
                });

                // MergerFiles blocks, so it runs off the UI thread; RightClose is called on
                // pgsForm after it returns.
                new Thread(new ThreadStart(() =>
                {
                    PdfDocument.MergerFiles(fileParams, notify);
                    pgsForm.RightClose();
                })).Start();
                // The form is hidden while the progress form is shown over its owner, and shown
                // again only on the Cancel path.
                this.Hide();

                DialogResult dlgResult = pgsForm.ShowProgress(this.Owner, true, ML.GetText("Info_Merging", "Merging..."));
                if (dlgResult == DialogResult.Cancel)
                {
                    cancel = true;
                    this.Show();

                    if (errorCode)
                    {
                        if (string.IsNullOrEmpty(skipFile))
                        {
                            MsgForm.ShowMsg(ML.GetText("Info_MergeError", "Merge error：output file name is invalid!"));
                        }
                        else
                        {
                            string msg = string.Format(ML.GetText(
                                "Info_MergeSkip",
                                "There is an error while merging '{0}', do you want to skip this file to continue or cancel merging?"),
                                skipFile);
                            // Continue removes every list item with that file name and reruns the
                            // merge, but only while at least two items remain.
                            if (MsgForm.ShowOKCancel(this, msg, ML.GetText("Info_Continue", "Continue"), null) == DialogResult.OK)
                            {
                                DeleteItemFromListView(skipFile);
                                if (lvFiles.Items.Count > 1)
                                {
                                    ExcuteMerger();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Setting DialogResult closes this modal form with OK, which makes
                    // ShowMergerFileWnd open mergeFileName.
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Removes every item whose stored file name equals skipFile, then updates the Merge
        /// button.
        /// </summary>
        private void DeleteItemFromListView(string skipFile)
        {
            int count = lvFiles.Items.Count;
            for (int i = 0; i < count; i++)
            {
                PdfOperationParams tag = lvFiles.Items[i].Tag as PdfOperationParams;
                if (tag.FileName == skipFile)
                {
                    lvFiles.Items.RemoveAt(i);
                    // After RemoveAt the next item shifts into index i, so both the index and the
                    // count step back to check it.
                    count--;
                    i--;
                }
            }

            btnOk.Enabled = lvFiles.Items.Count > 1;
        }

        /// <summary>
        /// Picks the first free temp subfolder named after the first list item plus a counter, e.g.
        /// with "Report0" present it creates "Report1" and returns "Report1\Report_merged.pdf",
        /// where "merged" is the localized text.
        /// </summary>
        private string NewMergerFileName()
        {
            string fName = GetFirstFileName();

            string directory = string.Empty;
            int num = 0;
            do
            {
                directory = Path.Combine(AppSetting.TempFilePath, fName + num.ToString());
                ++num;
            }
            while (Directory.Exists(directory));
            Directory.CreateDirectory(directory);
            string name = string.Format("{0}_{1}.pdf", fName, ML.GetText("Info_MergeText", "merged"));
            return Path.Combine(directory, name);
        }

        private string GetFirstFileName()
        {
            // Uses the text of the first list item, so the output is named after whichever file
            // currently heads the list.
            return lvFiles.Items[0].ToString();
        }

        private void MergerFileForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void lvFiles_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects every item in the list.
            if (e.Control && e.KeyCode == Keys.A)
            {
                lvFiles.SelectAll();
            }
        }

        private void lvFiles_SelectItem(object sender, GCustomListSelectItemEventArgs e)
        {
            btnRemove.Enabled = lvFiles.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Designer container disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes designer components only on explicit disposal, then lets the base form release
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, layout and event wiring; the Merge button starts disabled and the
        /// Cancel button ends the dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.gPanel1 = new WUL.Ctrls.GPanel();
            this.lvFiles = new WUL.Ctrls.GCustomListView();
            this.clName = new WUL.Ctrls.GHeader.GHeaderItem();
            this.clSize = new WUL.Ctrls.GHeader.GHeaderItem();
            this.clModified = new WUL.Ctrls.GHeader.GHeaderItem();
            this.btnAddFiles = new WUL.Ctrls.GButton();
            this.btnRemove = new WUL.Ctrls.GButton();
            this.btnMoveDown = new WUL.Ctrls.GButton();
            this.btnMoveUP = new WUL.Ctrls.GButton();
            this.gLabel2 = new WUL.Ctrls.GLabel();
            this.btnOk = new WUL.Ctrls.GButton();
            this.btnCancel = new WUL.Ctrls.GButton();
            this.gPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gPanel1
            // 
            this.gPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gPanel1.BackgroundSkin = "panelBg";
            this.gPanel1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.gPanel1.GControls.Add(this.lvFiles);
            this.gPanel1.GControls.Add(this.btnAddFiles);
            this.gPanel1.GControls.Add(this.btnRemove);
            this.gPanel1.GControls.Add(this.btnMoveDown);
            this.gPanel1.GControls.Add(this.btnMoveUP);
            this.gPanel1.Location = new System.Drawing.Point(11, 48);
            this.gPanel1.Name = "gPanel1";
            this.gPanel1.Size = new System.Drawing.Size(756, 425);
            this.gPanel1.TabIndex = 0;
            this.gPanel1.TabStop = false;
            // 
            // lvFiles
            // 
            this.lvFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvFiles.BackColor = System.Drawing.Color.Transparent;
            this.lvFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvFiles.Columns.AddRange(new WUL.Ctrls.GHeader.GHeaderItem[] {
            this.clName,
            this.clSize,
            this.clModified});
            this.lvFiles.EvenLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lvFiles.GridLines = WUL.Ctrls.ListViewGridLines.Both;
            this.lvFiles.Location = new System.Drawing.Point(1, 47);
            this.lvFiles.Name = "lvFiles";
            this.lvFiles.OddLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lvFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lvFiles.ShowZebras = true;
            this.lvFiles.Size = new System.Drawing.Size(754, 377);
            this.lvFiles.TabIndex = 0;
            this.lvFiles.TabStop = true;
            this.lvFiles.SelectedIndexChanged += new System.EventHandler(this.lvFiles_SelectedIndexChanged);
            this.lvFiles.SelectItem += new WUL.Ctrls.GCustomLisSelectItemHandler(this.lvFiles_SelectItem);
            this.lvFiles.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvFiles_KeyUp);
            // 
            // clName
            // 
            this.clName.Name = "clName";
            this.clName.Text = "Name";
            this.clName.Width = 250;
            // 
            // clSize
            // 
            this.clSize.Name = "clSize";
            this.clSize.Text = "Size";
            this.clSize.Width = 100;
            // 
            // clModified
            // 
            this.clModified.Name = "clModified";
            this.clModified.Text = "Modified";
            this.clModified.Width = 150;
            // 
            // btnAddFiles
            // 
            this.btnAddFiles.BackgroundSkin = "Button2";
            this.btnAddFiles.ContentLayout = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddFiles.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddFiles.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAddFiles.GlyphSkin = "AddFileGlyph";
            this.btnAddFiles.Location = new System.Drawing.Point(16, 6);
            this.btnAddFiles.Name = "btnAddFiles";
            this.btnAddFiles.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnAddFiles.Size = new System.Drawing.Size(191, 34);
            this.btnAddFiles.TabIndex = 0;
            this.btnAddFiles.Text = "Add Documents...";
            this.btnAddFiles.Click += new System.EventHandler(this.btnAddFiles_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.BackgroundSkin = "Button2";
            this.btnRemove.ContentLayout = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemove.Enabled = false;
            this.btnRemove.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemove.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRemove.GlyphSkin = "ClearGlyph";
            this.btnRemove.Location = new System.Drawing.Point(633, 10);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnRemove.Size = new System.Drawing.Size(110, 28);
            this.btnRemove.TabIndex = 0;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.BackgroundSkin = "Button2";
            this.btnMoveDown.ContentLayout = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMoveDown.Enabled = false;
            this.btnMoveDown.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMoveDown.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMoveDown.GlyphSkin = "MoveDownGlyph";
            this.btnMoveDown.Location = new System.Drawing.Point(499, 10);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnMoveDown.Size = new System.Drawing.Size(122, 28);
            this.btnMoveDown.TabIndex = 0;
            this.btnMoveDown.Text = "Move Down";
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUP
            // 
            this.btnMoveUP.BackgroundSkin = "Button2";
            this.btnMoveUP.ContentLayout = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMoveUP.Enabled = false;
            this.btnMoveUP.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMoveUP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMoveUP.GlyphSkin = "MoveUpGlyph";
            this.btnMoveUP.Location = new System.Drawing.Point(383, 10);
            this.btnMoveUP.Name = "btnMoveUP";
            this.btnMoveUP.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnMoveUP.Size = new System.Drawing.Size(110, 28);
            this.btnMoveUP.TabIndex = 0;
            this.btnMoveUP.Text = "Move Up";
            this.btnMoveUP.Click += new System.EventHandler(this.btnMoveUP_Click);
            // 
            // gLabel2
            // 
            this.gLabel2.AutoSize = true;
            this.gLabel2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.gLabel2.Location = new System.Drawing.Point(23, 23);
            this.gLabel2.Name = "gLabel2";
            this.gLabel2.Size = new System.Drawing.Size(571, 19);
            this.gLabel2.TabIndex = 0;
            this.gLabel2.TabStop = false;
            this.gLabel2.Text = "Drag and drop files to add them, and then arrange them in the order you want.";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(605, 489);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(78, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Merge";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(689, 489);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            // 
            // MergerFileForm
            // 
            this.AcceptButton = this.btnOk;
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(779, 528);
            this.GControls.Add(this.gPanel1);
            this.GControls.Add(this.btnCancel);
            this.GControls.Add(this.gLabel2);
            this.GControls.Add(this.btnOk);
            this.Name = "MergerFileForm";
            this.Text = "Merge PDF Documents";
            this.Load += new System.EventHandler(this.MergerFileForm_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MergerFileForm_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.MergerFileForm_DragOver);
            this.gPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private WUL.Ctrls.GPanel gPanel1;
        /// <summary>
        /// List whose item order is the merge order; each item's Tag holds a PdfOperationParams set
        /// by AddFile.
        /// </summary>
        private WUL.Ctrls.GCustomListView lvFiles;
        private WUL.Ctrls.GButton btnAddFiles;
        private WUL.Ctrls.GButton btnOk;
        private WUL.Ctrls.GButton btnCancel;
        private WUL.Ctrls.GButton btnRemove;
        private WUL.Ctrls.GButton btnMoveDown;
        private WUL.Ctrls.GButton btnMoveUP;
        private WUL.Ctrls.GLabel gLabel2;
        private WUL.Ctrls.GHeader.GHeaderItem clName;
        private WUL.Ctrls.GHeader.GHeaderItem clSize;
        private WUL.Ctrls.GHeader.GHeaderItem clModified;
    }

    /// <summary>
    /// Per-file data carried from AddFiles to ExcuteMerger through the list item's Tag: path, user
    /// password (empty when the file is not encrypted) and page count.
    /// </summary>
    public class PdfOperationParams
    {
        public string FileName { get; set; }
        public string Password { get; set; }
        public List<ClrDocument.ClrPageRange> PageRanges { get; set; }
        public uint PageCount { get; set; }
    }
}
