/*
 * Runs the editor window's document lifecycle: opening PDF files at startup or on request,
 * building the page list and navigation panel around the loaded document, applying the default
 * view mode and zoom from Config, and saving or closing with a confirmation prompt. OpenFile loads
 * the first usable path into this window through LoadPdfFile and hands any remaining paths to
 * editorFormMgr for other windows. Closing goes through CloseFile, which asks SaveWhileClose
 * whether to save and releases pages only when the user did not cancel. Saves run on a worker
 * thread passed to DoWorkByProgress: registration watermarks are adjusted before writing, and a
 * failed write falls back to the Save As dialog. Quick-access toolbar handlers forward to the
 * matching menu actions and record a usage count.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LiveUpdate;
using nsPDFEditor_CLR;
using PdfEditor.BLL;
using PdfEditor.BLL.Configs;
using PdfEditor.Controls;
using PdfEditor.Forms.CBS;
using WUL.Ctrls;
using WUL.Localization;
using Path = System.IO.Path;
using PdfEditor.Utils;

namespace PdfEditor.Forms
{
    /// <summary>
    /// EditorForm is the "document window" provide all core functions
    /// </summary>
    public partial class EditorForm : BaseForm
    {
        /// <summary>
        /// update the state of undo and redo buttons
        /// </summary>
        void UpdateUndoRedoState()
        {
            // Undo and redo state can change on a non-UI thread, so the button updates are
            // marshalled with BeginInvoke, which queues them on the UI thread and returns without
            // waiting for them to run.
            if (InvokeRequired)
            {
                MethodInvoker method = delegate
                {
                    // Both buttons are looked up in qatTop.DicGcontrol by their keys ctlUndo and
                    // ctlRedo, and each button's Enabled state is taken directly from the matching
                    // IsCan check.
                    qatTop.DicGcontrol[ctlUndo].Enabled = IsCanUndo();
                    qatTop.DicGcontrol[ctlRedo].Enabled = IsCanRedo();
                };
                BeginInvoke(method);
            }
            else
            {
                qatTop.DicGcontrol[ctlUndo].Enabled = IsCanUndo();
                qatTop.DicGcontrol[ctlRedo].Enabled = IsCanRedo();
            }
        }

        /// <summary>
        /// Quick-access Open reuses the menu item's handler, then increments a usage counter under
        /// the tag QATOpen; Save and Email below follow the same pattern with their own tags.
        /// </summary>
        private void QATOpen(object sender, EventArgs e)
        {
            openToolStripMenuItem_Click(sender, e);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "QATOpen");
        }

        private void QATSave(object sender, EventArgs e)
        {
            saveToolStripMenuItem_Click(sender, e);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "QATSave");
        }

        private void QATEmail(object sender, EventArgs e)
        {
            attachToEamilToolStripMenuItem_Click(sender, e);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "QATEmail");
        }

        /// <summary>
        /// Undo runs and is counted only when IsCanUndo allows it, so a click with nothing to undo
        /// neither changes the document nor records usage.
        /// </summary>
        private void QATUndo(object sender, EventArgs e)
        {
            if (IsCanUndo())
            {
                Undo();
                UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "QATUndo");
            }
        }

        /// <summary>
        /// Same guard as QATUndo, checked against IsCanRedo.
        /// </summary>
        private void QATRedo(object sender, EventArgs e)
        {
            if (IsCanRedo())
            {
                Redo();
                UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "QATRedo");
            }

        }
        /// <summary>
        /// Switches the file tab panel to its FileRecent page and checks btnFile so the file panel
        /// appears selected, then counts the click under QATRecent.
        /// </summary>
        private void QATOpenRecent(object sender, EventArgs e)
        {

            fileTabPanel.SelectFileTab<FileRecent>();
            btnFile.Checked = true;
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "QATRecent");
        }

        /// <summary>
        /// Runs when the window first appears: paths in pdfFileNames are opened; with none, the
        /// start page is requested, which still depends on the ShowStartPage option.
        /// </summary>
        private void EditorForm_Shown(object sender, EventArgs e)
        {
            if (pdfFileNames != null && pdfFileNames.Length > 0)
            {
                OpenFile(pdfFileNames);
            }
            else
            {
                VisibleGuidePage(true);
            }
            // Only the first editor window sets up update checks, and AppSetting.FirstForm is
            // cleared at once so later windows skip this block.
            if (AppSetting.FirstForm)
            {
                AppSetting.FirstForm = false;
                if (AgentMgr.AutoUpdate)
                {
                    // With automatic updates on and a positive UpdatePeriod, the check is deferred
                    // through a timer that fires 6000 ms (6 seconds) after the window is shown; a
                    // period of 0 or less sets up no check here.
                    if (Config.Instance.update.UpdatePeriod > 0)
                    {
                        autoUpdateTimer = new System.Windows.Forms.Timer();
                        autoUpdateTimer.Tick += new EventHandler(autoUpdateTimer_Tick);
                        autoUpdateTimer.Interval = 6000;
                        autoUpdateTimer.Enabled = true;
                    }
                }
                else
                {
                    // With automatic updates off, LiveUpdate's update period is set to 0.
                    LiveUpdate.LiveUpdate.SetUpdatePeriod(0);
                }
            }
        }

        private void VisibleGuidePage(bool visible)
        {
            // The ShowStartPage option overrides every request: when it is off the guide page is
            // hidden whatever visible says, and visible only takes effect when it is on.
            guidePage.Visible = Config.Instance.general.ShowStartPage ? visible : false;
        }

        private void autoUpdateTimer_Tick(object sender, EventArgs e)
        {
            // The timer is disabled and disposed on its first tick, so the automatic update check
            // runs exactly once for the first window.
            autoUpdateTimer.Enabled = false;
            autoUpdateTimer.Dispose();
            LiveUpdate.LiveUpdate.CheckAppUpdate(this,
                LiveUpdate.CheckUpdateMethod.Auto, AppSetting.ProductId, RegisterMgr.Singleton.Email);
        }

        private void EditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When CloseFile returns Cancel the close is stopped and the document stays loaded;
            // any other result, including No when nothing is loaded, lets the window close.
            if (CloseFile() == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }
        #region Init controls
        /// <summary>
        /// intial all content views
        /// </summary>
        private void InitContentViews()
        {
            // The list view is created before navigation because InitNavagation hands PdfListView
            // to the navigation panel.
            InitPDFListView();
            InitNavagation();
        }

        /// <summary>
        /// Initial the PDFListView
        /// </summary>
        private void InitPDFListView()
        {
            // Builds the page list control in code and adds it to pnlMain; it starts hidden, and
            // LoadPdfFile makes it visible once a document with pages has loaded.
            pdfListView = new PdfListView();
            pnlMain.GControls.Add(this.pdfListView);
            pdfListView.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            pdfListView.AutoScrollMinSize = new System.Drawing.Size(1252, 0);
            pdfListView.BackColor = System.Drawing.Color.Transparent;
            pdfListView.BorderStyle = BorderStyle.None;
            pdfListView.ContextMenuStrip = MenuPdfListView;
            pdfListView.Dock = DockStyle.Fill;
            pdfListView.EditorProj = null;
            pdfListView.IconSpacing = new System.Drawing.Size(8, 12);
            pdfListView.Padding = new Padding(10);
            pdfListView.Location = new System.Drawing.Point(6, 3);
            pdfListView.Name = "pdfListView";
            pdfListView.Size = new System.Drawing.Size(1256, 625);
            pdfListView.ScrollBarSize = new Size(15, 15);
            pdfListView.TabIndex = 0;
            pdfListView.TabStop = false;
            pdfListView.Visible = false;
            pdfListView.VisibleChanged += pdfListView_VisibleChanged;
            pdfListView.Scroll += pdfListView_Scroll;
            PdfListView = pdfListView;
            //event
            pdfListView.EditorProj = EditorProj;
            // These subscriptions feed list view events back into this form: page status, focus,
            // current font, finished annotations and per-page changes, so the ribbon and
            // thumbnails follow what happens on the pages.
            PdfListView.PageStatus.PageStatusChanged += PageStatus_PageStatusChanged;
            PdfListView.GotFocus += pdfListView_GotFocus;
            PdfListView.CurrentElementFontChanged += pdfListView_CurrentElementFontChanged;
            PdfListView.AnnotFinish += pdfListView_AnnotFinish;
            PdfListView.ListViewItemChanged += item_PageChanged;
            // Adding and removing child controls both route to one handler, which refreshes the
            // current page state while a document is loaded.
            pdfListView.GControlAdded += pdfListView_GControlChange;
            pdfListView.GControlRemoved += pdfListView_GControlChange;
        }

        /// <summary>
        /// initial the defalut view mode and zoom
        /// </summary>
        private void InitViewModeAndZoom()
        {
            // View mode and zoom come from the general options. ZoomSize applies a fixed
            // percentage, while the fit modes let the list view work out its own zoom, which is
            // then read back for the zoom control.
            SetPageViewModeState(GetOptionsViewMode());

            PageSizeMode sizeMode = GetOptionsSizeMode();
            if (sizeMode == PageSizeMode.ZoomSize)
            {
                // Example: DefaultZoomType Percent150 maps to ZoomSize, PageSizeModeToZoom returns
                // 150, and ZoomToTabValue converts that for SetNewPageZoom.
                SetNewPageZoom(ZoomToTabValue(PageSizeModeToZoom(sizeMode)), true, false);
            }
            else
            {
                pdfListView.PageSizeMode = sizeMode;
                // Zoom is a fraction here, so a computed fit zoom of 0.85 becomes 85 after
                // multiplying by 100; Convert.ToInt32 rounds to the nearest integer, with halves
                // going to the even neighbour.
                SetNewPageZoom(ZoomToTabValue(Convert.ToInt32(pdfListView.Zoom * 100.0)), false, false);
            }
        }

        private PageViewMode GetOptionsViewMode()
        {
            // Automatic and any layout value not listed fall back to single page continuous.
            PageViewMode viewMode = PageViewMode.SinglePageContinue;
            PageLayoutType pageLayoutType = Config.Instance.general.DefaultPageLayoutType;
            switch (pageLayoutType)
            {
                case PageLayoutType.Automatic:
                case PageLayoutType.SinglePageContinuous:
                    viewMode = PageViewMode.SinglePageContinue;
                    break;
                case PageLayoutType.SinglePage:
                    viewMode = PageViewMode.SinglePage;
                    break;
                case PageLayoutType.Facing:
                    viewMode = PageViewMode.DoublePage;
                    break;
                case PageLayoutType.FacingContinuous:
                    viewMode = PageViewMode.DoublePageContinue;
                    break;
                default:
                    viewMode = PageViewMode.SinglePageContinue;
                    break;
            }
            return viewMode;
        }

        private PageSizeMode GetOptionsSizeMode()
        {
            // Automatic and every percentage option map to ZoomSize; FitHeight, FitPage and
            // FitWidth map to their fit modes. Any other zoom type leaves the starting ActualSize.
            PageSizeMode sizeMode = PageSizeMode.ActualSize;
            ZoomType zoomType = Config.Instance.general.DefaultZoomType;
            switch (zoomType)
            {
                case ZoomType.Automatic:
                case ZoomType.Percent10:
                case ZoomType.Percent25:
                case ZoomType.Percent50:
                case ZoomType.Percent75:
                case ZoomType.Percent100:
                case ZoomType.Percent125:
                case ZoomType.Percent150:
                case ZoomType.Percent200:
                case ZoomType.Percent400:
                case ZoomType.Percent600:
                    sizeMode = PageSizeMode.ZoomSize;
                    break;
                case ZoomType.FitHeight:
                    sizeMode = PageSizeMode.FitHeigh;
                    break;
                case ZoomType.FitPage:
                    sizeMode = PageSizeMode.FitPage;
                    break;
                case ZoomType.FitWidth:
                    sizeMode = PageSizeMode.FitWidth;
                    break;
            }
            return sizeMode;
        }

        private int PageSizeModeToZoom(PageSizeMode sizeMode)
        {
            // Only ZoomSize reads a percentage from DefaultZoomType, with Automatic treated as
            // 100. The fit modes, and zoom types not listed, return the starting value of 100.
            int zoom = 100;
            ZoomType zoomType = Config.Instance.general.DefaultZoomType;
            switch (sizeMode)
            {
                case PageSizeMode.ZoomSize:
                    switch (zoomType)
                    {
                        case ZoomType.Percent10:
                            zoom = 10;
                            break;
                        case ZoomType.Percent25:
                            zoom = 25;
                            break;
                        case ZoomType.Percent50:
                            zoom = 50;
                            break;
                        case ZoomType.Percent75:
                            zoom = 75;
                            break;
                        case ZoomType.Percent100:
                        case ZoomType.Automatic:
                            zoom = 100;
                            break;
                        case ZoomType.Percent125:
                            zoom = 125;
                            break;
                        case ZoomType.Percent150:
                            zoom = 150;
                            break;
                        case ZoomType.Percent200:
                            zoom = 200;
                            break;
                        case ZoomType.Percent400:
                            zoom = 400;
                            break;
                        case ZoomType.Percent600:
                            zoom = 600;
                            break;
                    }
                    break;
                case PageSizeMode.FitWidth:
                    break;
                case PageSizeMode.FitHeigh:
                    break;
                case PageSizeMode.FitPage:
                    break;
            }
            return zoom;
        }

        #region pdfListView's event

        private void pdfListView_GControlChange(object sender, GControlEventArgs e)
        {
            // Child control changes before a document is loaded are ignored.
            if (EditorProj.Loaded)
            {
                CurrPageChange();
            }
        }

        #endregion
        /// <summary>
        /// When continueMarkupTextAnnot is set and a highlight, strikeout or underline has just
        /// finished, the same markup tool is restarted by putting the page status back into
        /// selecting text for that type, then returning early. Every other case resets the ribbon
        /// around the finished annotation.
        /// </summary>
        void pdfListView_AnnotFinish(object sender, AnnotFinishArgs e)
        {
            if (continueMarkupTextAnnot && e.Annotation.AnnotType == PdfEditor.Base.AnnotationType.Highlight)
            {
                PageStatus.ToolType = ToolType.AnnotationEdit;
                PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectHighlightText;
                UpdateAnnotState(false, true, true);
                return;
            }
            if (continueMarkupTextAnnot && e.Annotation.AnnotType == PdfEditor.Base.AnnotationType.StrikeOut)
            {
                PageStatus.ToolType = ToolType.AnnotationEdit;
                PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectStrikeoutText;
                UpdateAnnotState(false, true, true);
                return;
            }

            if (continueMarkupTextAnnot && e.Annotation.AnnotType == PdfEditor.Base.AnnotationType.Underline)
            {
                PageStatus.ToolType = ToolType.AnnotationEdit;
                PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectUnderlineText;
                UpdateAnnotState(false, true, true);
                return;
            }
            // Clearing these flags before UpdateAnnotState means the insert-note button ends up
            // unchecked.
            isInsTxt = false;
            isInsNote = false;
            // isAnnotations is true only while still in annotation mode with one of the three text
            // markup buttons checked.
            bool isCurAnnotMode = pdfListView.PageStatus.ToolType == ToolType.AnnotationEdit;
            bool isAnnotations = false;
            if (isCurAnnotMode)
            {
                isAnnotations = rbHomeHighlight.Checked || rbHomeStrike.Checked || rbHomeUnderline.Checked;
            }

            UpdateAnnotState(true, isCurAnnotMode, isAnnotations);
        }

        /// <summary>
        /// Works out which ribbon tool buttons stay checked. isTmp keeps an existing hand, select
        /// or edit choice outside annotation mode, isGraphics keeps a checked shape button while
        /// drawing shapes, and isTextMarkUp keeps the markup buttons; every other button is
        /// unchecked. The four one-shot flags are cleared at the end.
        /// </summary>
        private void UpdateAnnotState(bool isAnnotFinished, bool isCurAnnotMode, bool isAnnotations)
        {
            bool isTmp = !isCurAnnotMode && (rbHomeHand.Checked || rbHomeSelTxt.Checked ||
                                      rbHomeEditTxt.Checked || rbHomeEditObj.Checked ||
                                      rbHomeEditLink.Checked);

            bool isGraphics = !isAnnotFinished && isCurAnnotMode && !isAnnotations &&
                              !isPencil && !isEraser &&
                              (btnLine.Checked || btnPolygon.Checked || btnRect.Checked ||
                               btnPolygonline.Checked || btnCloud.Checked || btnArrow.Checked ||
                               btnEllipse.Checked);

            // isTextMarkUp is always false after a finished annotation. Otherwise it holds when
            // inserting text or a note, or when no basic tool, shape, pencil or eraser is active.
            bool isTextMarkUp = !isAnnotFinished && (isInsTxt || isInsNote || (!isTmp && !isGraphics && !isPencil && !isEraser));

            // Layout is suspended while the many Checked values change and resumed once they are
            // all set.
            RibbonTopMenu.SuspendLayout();
            // Example: after an annotation finishes with oldEditMode TextEdit, only rbHomeEditTxt
            // ends checked among these five buttons. When isAnnotFinished is false, each keeps its
            // current state only when isTmp holds.
            rbHomeHand.Checked = isAnnotFinished ? oldEditMode == ToolType.Hand : (isTmp ? rbHomeHand.Checked : false);
            rbHomeSelTxt.Checked = isAnnotFinished ? oldEditMode == ToolType.Read : (isTmp ? rbHomeSelTxt.Checked : false);
            rbHomeEditTxt.Checked = isAnnotFinished ? oldEditMode == ToolType.TextEdit : (isTmp ? rbHomeEditTxt.Checked : false);
            rbHomeEditObj.Checked = isAnnotFinished ? oldEditMode == ToolType.ObjEdit : (isTmp ? rbHomeEditObj.Checked : false);
            rbHomeEditLink.Checked = isAnnotFinished ? oldEditMode == ToolType.LinkEdit : (isTmp ? rbHomeEditLink.Checked : false);
            rbHomeInsNote.Checked = isInsNote;
            // The markup buttons keep their state only in text markup mode with no pending text or
            // note insert.
            rbHomeHighlight.Checked = (isTextMarkUp && !isInsTxt && !isInsNote) ? rbHomeHighlight.Checked : false;
            rbHomeStrike.Checked = (isTextMarkUp && !isInsTxt && !isInsNote) ? rbHomeStrike.Checked : false;
            rbHomeUnderline.Checked = (isTextMarkUp && !isInsTxt && !isInsNote) ? rbHomeUnderline.Checked : false;
            btnLine.Checked = isGraphics ? btnLine.Checked : false;
            btnPolygon.Checked = isGraphics ? btnPolygon.Checked : false;
            btnRect.Checked = isGraphics ? btnRect.Checked : false;
            btnPolygonline.Checked = isGraphics ? btnPolygonline.Checked : false;
            btnCloud.Checked = isGraphics ? btnCloud.Checked : false;
            btnArrow.Checked = isGraphics ? btnArrow.Checked : false;
            btnEllipse.Checked = isGraphics ? btnEllipse.Checked : false;
            // The pencil button's checked state mirrors isPencil.
            rbHomePencil.Checked = isPencil ? true : false;
            RibbonTopMenu.ResumeLayout();
            // The one-shot flags are reset so each call starts from false unless a caller sets
            // them again.
            isInsTxt = false;
            isInsNote = false;
            isPencil = false;
            isEraser = false;
        }


        void pdfListView_CurrentElementFontChanged(object sender, FontInfoArgs e)
        {
            if (EditorProj.Loaded)
            {
                // The current element's font info reaches the ribbon only while a document is
                // loaded.
                SetSelTxtFontInfo(e.FontInfo);
            }
        }
        void pdfListView_GotFocus(object sender, EventArgs e)
        {
            // Paste is enabled according to the list view each time the list view gains focus.
            rbHomePaste.Enabled = pdfListView.GetPasteEnable();
        }
        /// <summary>
        /// initial the Navagation
        /// </summary>
        private void InitNavagation()
        {
            // Navigation is inserted at index 0 of pnlMain's controls, docked left, and starts
            // hidden.
            pdfNavigation = new PdfNavigation();
            pnlMain.GControls.Insert(0, this.pdfNavigation);
            pdfNavigation.Dock = DockStyle.Left;
            pdfNavigation.Name = "pdfNavigation";
            pdfNavigation.Size = new Size(28, 582);
            pdfNavigation.TabIndex = 0;
            pdfNavigation.TabStop = true;
            pdfNavigation.ThumbnailScale = 5;
            pdfNavigation.Visible = false;
            pdfNavigation.MainVisibleChanged += pdfNavigation_MainVisibleChanged;
            pdfNavigation.SizeChanged += new EventHandler(pdfNavigation_SizeChanged);
            PdfNavigation = pdfNavigation;
            PdfNavigation.EditorProj = EditorProj;
            PdfNavigation.PdfListView = PdfListView;
        }

        void pdfNavigation_SizeChanged(object sender, EventArgs e)
        {
            if (pdfNavigation == null || pdfListView == null)
                return;
            // Stops the navigation panel from squeezing the list view. If the two widths together
            // exceed the client width, navigation shrinks to leave the list's minimum width plus
            // 50 pixels. Example: client 1000, list minimum 600 and navigation 500 give 1100 >
            // 1000, so navigation becomes 350.
            if (pdfNavigation.Width + pdfListView.MinimumSize.Width > ClientRectangle.Width)
                pdfNavigation.Width = ClientRectangle.Width - pdfListView.MinimumSize.Width - 50;
        }
        #endregion

        #region open file

        /// <summary>
        /// open pdf files
        /// </summary>
        /// <param name="fileNames">pdf file names</param>
        public void OpenFile(string[] fileNames)
        {
            // Null or empty input does nothing.
            if (fileNames != null && fileNames.Length > 0)
            {
                // If editorFormMgr refuses another file, a warning is shown and none of the paths
                // are opened.
                if (editorFormMgr.AllowOpenFile())
                {
                    bool b = false;
                    // Takes paths from the front of the array. Paths already open in a window, or
                    // empty after resolving, are dropped. The first remaining path is loaded here
                    // while this window is empty. Once this window holds a document the loop
                    // stops, leaving that path in the array.
                    while (!b && fileNames.Length > 0)
                    {
                        string filePath = fileNames[0].Trim();//filePath maybe shortcut
                        // Shortcut files are resolved to their targets first. The extension
                        // comparison is case-sensitive, so only a lower-case .lnk is resolved.
                        if (Path.GetExtension(filePath) == ".lnk")
                        {
                            filePath = WinApi.GetShortCutDestPath(filePath);
                        }

                        // Example: with [a.pdf, b.pdf] in an empty window, a.pdf is loaded and
                        // removed, the next pass sees EditorProj.Loaded, and b.pdf goes to
                        // NewPDFEditor. If a.pdf fails to load, b.pdf is tried in this window
                        // instead.
                        if (editorFormMgr.CheckExistsPdfForm(filePath) || string.IsNullOrEmpty(filePath))
                        {
                            fileNames = RemoveFirstItem(fileNames);
                        }
                        else if (EditorProj.Loaded)
                        {
                            b = true;
                            break;
                        }
                        else
                        {
                            // The path is removed whether or not loading succeeded, and the tool
                            // is set to Read.
                            LoadPdfFile(filePath);
                            PageStatus.ToolType = ToolType.Read;
                            fileNames = RemoveFirstItem(fileNames);
                        }
                    }
                    if (fileNames != null && fileNames.Length > 0)
                    {
                        // Any paths still left go to editorFormMgr.NewPDFEditor.
                        editorFormMgr.NewPDFEditor(fileNames);
                    }
                }
                else
                {
                    editorFormMgr.WarningForm();
                }
            }
        }

        private string[] RemoveFirstItem(string[] items)
        {
            // Returns a new array one item shorter without changing the input. Callers pass only
            // non-empty arrays, since an empty one would give a negative length.
            string[] newItems = new string[items.Length - 1];
            for (int n = 0; n < newItems.Length; n++)
            {
                newItems[n] = items[n + 1];
            }
            return newItems;
        }

        /// <summary>
        /// close current file
        /// </summary>
        private DialogResult CloseFile()
        {
            // With nothing loaded there is nothing to save or release, so No is returned and
            // closing goes ahead.
            if (!EditorProj.Loaded)
            {
                return DialogResult.No;
            }
            DialogResult dialogResult = SaveWhileClose();
            // Unless the user cancelled, selection is cleared, the document is closed and page
            // controls and thumbnails are released. On Cancel everything stays as it was.
            if (dialogResult != DialogResult.Cancel)
            {
                pdfListView.ClearSelection();
                PageStatus.ToolType = ToolType.Read;
                EditorProj.CloseFile();
                pdfListView.Visible = false;
                pdfListView.ReleaseAllPageControls();
                pdfNavigation.ReleaseAllPages();
            }

            return dialogResult;
        }

        /// <summary>
        /// Save file while closing
        /// </summary>
        /// <returns></returns>
        private DialogResult SaveWhileClose()
        {
            DialogResult dr = DialogResult.No;
            if (EditorProj.Loaded)
            {
                // Prompts only when CanSave reports changes or the document has no saved file yet;
                // otherwise No is returned without a prompt.
                if (EditorProj.Document.CanSave || string.IsNullOrEmpty(EditorProj.FileName) || EditorProj.IsNewFile)
                {
                    // An unnamed document shows an empty name in the prompt.
                    string fileName = string.IsNullOrEmpty(EditorProj.FileName) ? "" : System.IO.Path.GetFileName(EditorProj.FileName);
                    dr = MsgForm.ShowYesNoCancel(this, string.Format(ML.GetText("Info_SaveFile_Closing", "Do you want to save changes to '{0}' before closing?"), fileName));
                    if (dr == DialogResult.Yes)
                    {
                        // Yes saves before the close goes on. For a new or unnamed file this goes
                        // through the Save As dialog. If the document still has unsaved changes
                        // afterwards, the close is cancelled.
                        SaveFile();
                        if (EditorProj.Document.CanSave || string.IsNullOrEmpty(EditorProj.FileName) || EditorProj.IsNewFile)
                        {
                            dr = DialogResult.Cancel;
                        }
                    }
                }
            }
            return dr;
        }

        /// <summary>
        /// Load pdf file
        /// </summary>
        /// <param name="filePath"></param>
        private void LoadPdfFile(string filePath)
        {
            // Each failure path shows a message and asks for the start page again, leaving this
            // window without a document.
            if (!System.IO.File.Exists(filePath))
            {
                MsgForm.ShowMsg(this, string.Format(ML.GetText("Info_FileNotFound", "The file '{0}' could not be found, please check the file name and try again."),
                    System.IO.Path.GetFileName(filePath)));
                VisibleGuidePage(true);
                return;
            }
            // FileInfo probes the file before loading; a null result is reported as an unsupported
            // or damaged file.
            ClrFileInformation fileInfo = PdfEditor.Base.PdfDocument.FileInfo(filePath);

            if (fileInfo == null)
            {
                MsgForm.ShowMsg(this, string.Format(ML.GetText("Info_FileNotValid", "Could not open '{0}' because it is either not a supported file type or because the file has been damaged."),
                        System.IO.Path.GetFileName(filePath)));
                VisibleGuidePage(true);


                return;
            }
            string userPassword = string.Empty;
            // Each OK checks the entered password with GetOpenFileState. Any result other than
            // PasswordFailed ends the loop, while a wrong password reopens the dialog with isError
            // set. Any result other than OK also ends the loop.
            if (fileInfo.NeedPassword)
            {
                DialogResult dr;
                bool isError = false;
                do
                {
                    using (PasswordForm pwdForm = new PasswordForm(Path.GetFileName(filePath), isError))
                    {
                        dr = pwdForm.ShowDialog(this);
                        if (dr == DialogResult.OK)
                        {
                            userPassword = pwdForm.UserPassword;
                            uint findResult;
                            if (PdfEditor.Base.PdfDocument.GetOpenFileState(filePath, userPassword, out findResult) != PdfEditor.Base.OpenFileState.PasswordFailed)
                            {
                                break;
                            }
                            isError = true;
                        }
                    }
                } while (dr == DialogResult.OK);
                // Only Cancel stops the load. Any other non-OK result falls through, and loading
                // uses the last password entered or an empty one.
                if (dr == DialogResult.Cancel)
                {
                    VisibleGuidePage(true);
                    return;
                }
            }
            this.Cursor = Cursors.WaitCursor;
            // LoadFile returns an integer that is cast to OpenFileState; the wait cursor covers
            // only the load itself.
            PdfEditor.Base.OpenFileState openFileState = (PdfEditor.Base.OpenFileState)EditorProj.LoadFile(filePath, userPassword);
            this.Cursor = Cursors.Default;
            // Stays true unless a document with at least one page loads, so every failure state
            // brings the start page back.
            bool visibleGuidePage = true;
            switch (openFileState)
            {
                case PdfEditor.Base.OpenFileState.Success:
                    // A file that opens with zero pages is reported and handled like a failure:
                    // the list view stays hidden.
                    if (EditorProj.Document.PageCount == 0)
                    {
                        MsgForm.ShowMsg(this, string.Format(ML.GetText("Info_NoPages", "Could not open '{0}' because it has no pages."), System.IO.Path.GetFileName(filePath)));
                    }
                    else
                    {
                        this.Cursor = Cursors.WaitCursor;
                        this.pdfListView.Visible = true;
                        if (registerMgr.Registered)//如果已经激活则不加水印
                        {
                            EditorProj.Document.WatermarkMgr.RemoveRegisterWatermarks();
                        }
                        UpdateUI();
                        this.Cursor = Cursors.Default;
                        visibleGuidePage = false;
                    }
                    break;
                case PdfEditor.Base.OpenFileState.Failed:
                case PdfEditor.Base.OpenFileState.UnkownError:
                    MsgForm.ShowMsg(this, string.Format(ML.GetText("Info_FileNotValid","Could not open '{0}' because it is either not a supported file type or because the file has been damaged."),System.IO.Path.GetFileName(filePath)));
                    break;
                case PdfEditor.Base.OpenFileState.PasswordFailed:
                    MsgForm.ShowMsg(this, ML.GetText("Info_PasswordNotCorrect","Please enter correct password."));
                    break;
                case PdfEditor.Base.OpenFileState.OperationNotAllow:
                case PdfEditor.Base.OpenFileState.ModeNotSurport:
                    MsgForm.ShowMsg(this, ML.GetText("Info_ModeNotSurport", "Access mode do not surport."));
                    break;
            }
            VisibleGuidePage(visibleGuidePage);
        }

        private void item_PageChanged(object sender, EventArgs e)
        {
            // sender is the changed PdfPageView; its page image in the list and its navigation
            // thumbnail are both refreshed from its library page.
            PdfPageView page = (PdfPageView)sender;
            pdfListView.UpdatePageImage(page.LibPdfPage);
            pdfNavigation.UpdatePageThumbnail(page.LibPdfPage);
        }


        #endregion 
       

        #region SaveFile

        /// <summary>
        /// save file
        /// </summary>
        private void SaveFile()
        {
            // New or unnamed documents go through Save As as PDF. For a named file nothing is
            // written unless CanSave reports changes.
            if (string.IsNullOrEmpty(EditorProj.FileName) || EditorProj.IsNewFile)
            {
                SaveAsFileDialog(FileFormat.Pdf);
            }
            else
            {
                if (EditorProj.Document.CanSave)
                {
                    if (PdfListView != null && pdfListView.Items.Count > 0)
                    {
                        PdfListView.ClearSelection();
                    }
                    FileInfo fileInfo = new FileInfo(EditorProj.FileName);
                    // A read-only target is reported before any write is attempted, and the user
                    // is sent to Save As instead.
                    if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        MsgForm.ShowMsg(this,ML.GetText("Info_SaveFailed", "The document could not be saved. The file may be read-only, or another user may have it open. Please save the document with a different name or a different folder."));
                        SaveAsFileDialog(FileFormat.Pdf);
                    }
                    else
                    {
                        SaveFileAsync();
                    }
                }
            }
        }
        /// <summary>
        /// async save.
        /// </summary>
        private void SaveFileAsync()
        {
            // code starts at 1 and modifyWatermark at false. The worker thread overwrites both,
            // and they are read after DoWorkByProgress returns.
            int code = 1;
            bool modifyWatermark = false;
            Thread runner = new Thread(delegate()
            {
                // Registered copies have registration watermarks removed, and unregistered ones
                // have them added, before writing. The result records whether the document
                // changed. Exceptions from this step are swallowed, so the save still runs.
                try
                {
                    if (registerMgr.Registered)
                    {
                        modifyWatermark = EditorProj.Document.WatermarkMgr.RemoveRegisterWatermarks();
                    }
                    else
                    {
                        modifyWatermark = EditorProj.Document.WatermarkMgr.AddRegisterWatermarks();
                    }
                }
                catch {}
                
                // EndWorkByProgress is called on the worker thread after SaveFile returns, to
                // close the progress form.
                code = EditorProj.SaveFile();
                EndWorkByProgress();
            });
            DoWorkByProgress(runner);

            // 0 counts as success, and the UI is refreshed only when the watermark step changed
            // the document. Any other code shows the failure message and opens Save As.
            if (code == 0)
            {   
                if (modifyWatermark)
                {
                    UpdateUI();
                }
            }
            else
            {
                MsgForm.ShowMsg(this, ML.GetText("Info_SaveFailed", "The document could not be saved. The file may be read-only, or another user may have it open. Please save the document with a different name or a different folder."));
                SaveAsFileDialog(FileFormat.Pdf);
            }
        }

        /// <summary>
        /// Applies the same watermark-then-write sequence as SaveFileAsync, writing to fileName.
        /// Success needs no further step here, and a non-zero code leads back to Save As.
        /// </summary>
        private void SaveAsFileAsync(string fileName)
        {
            int code = 1;
            Thread runner = new Thread(delegate()
            {
                if (registerMgr.Registered)
                {
                    EditorProj.Document.WatermarkMgr.RemoveRegisterWatermarks();
                }
                else
                {
                    EditorProj.Document.WatermarkMgr.AddRegisterWatermarks();
                }
                code = EditorProj.SaveAsFile(fileName);
                EndWorkByProgress();
            });
            DoWorkByProgress(runner);
            if (code != 0)
            {
                MsgForm.ShowMsg(this, ML.GetText("Info_SaveFailed", "The document could not be saved. The file may be read-only, or another user may have it open. Please save the document with a different name or a different folder."));
                SaveAsFileDialog(FileFormat.Pdf);
            }
        }

        /// <summary>
        /// Runs on the worker thread and polls every 100 ms until the progress form reports it has
        /// been shown, so RightClose never acts on a form that has not yet appeared. Does nothing
        /// when pgsForm is null.
        /// </summary>
        private void EndWorkByProgress()
        {
            if (pgsForm != null)
            {
                while (!pgsForm.IsShown) 
                {
                    Thread.Sleep(100);
                }
                pgsForm.RightClose();
            }
        }


        #endregion
    }
}
