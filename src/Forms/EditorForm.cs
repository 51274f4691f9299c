/*
 * Connects the editor project's document events to the main window's ribbon, quick access toolbar,
 * search box and title bar. Load, close, selection-change and progress events arrive from
 * EditorProj and its Document, are moved onto the UI thread with Invoke or BeginInvoke, and end in
 * a call to menuMgr.SetMenuState with a StateType that describes what happened. Loading and
 * closing also record usage data through UEDataCollect, using the shared UEBaseData.globleUEData
 * snapshot that FileLoaded fills from the open project. A load subscribes the Document's save,
 * undo/redo and progress events, and those later refresh the save buttons, undo/redo state and
 * page list.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

using PdfEditor.Controls;
using PdfEditor.Controls.Search;
using PdfEditor.BLL;
using PdfEditor.Base;
using PdfEditor.Forms.CBS;

using nsPDFEditor_CLR;

using WUL.RibbonCtrls;
using System.Drawing;

using WUL.Localization;
using LiveUpdate;

namespace PdfEditor.Forms
{
    /// <summary>
    /// DRADATO PDF Editor 的主界面
    /// <remarks>建议所有附加在这个主界面上的公用或全局性的东西都放在这里；</remarks>
    /// </summary>
    public partial class EditorForm : BaseForm
    {
        #region 常量声明
        // quick access toolbar's controls'id
        private const string ctlOpen = "Open";
        /// <summary>
        /// Keys into qatTop.DicGcontrol, the quick access toolbar's control lookup; ctlSave is the
        /// key this file uses to enable or disable the Save button whenever the document's save
        /// state changes.
        /// </summary>
        private const string ctlSave = "Save";
        private const string ctlEmail = "Email";
        private const string ctlQPrint = "QPrint";
        private const string ctlUndo = "Undo";
        private const string ctlRedo = "Redo";
        private const string ctlPrint = "Print";
        private const string ctlPRecent = "PRecent";
        private const string ctlMiniRibbon = "MiniRibbon";
        #endregion

        #region private variables
        /// <summary>
        /// These capitalised fields are separate from the designer-created pdfNavigation and
        /// pdfListView declared further down; the handlers in this file read the lowercase designer
        /// fields.
        /// </summary>
        private PdfNavigation PdfNavigation;
        private PdfListView PdfListView;

        #region search
        /// <summary>
        /// Search state for the open document; FileCloseDataReset closes it along with clearing the
        /// search box, so results from a closed file are not offered for the next one.
        /// </summary>
        private DocSearch searchCache;
        private string[] pdfFileNames;
        #endregion

        private FileTabPanel fileTabPanel;

        private Timer autoUpdateTimer;
        #endregion

        #region 构造函数
        /// <summary>
        /// InitializeComponent creates every designer control before InitializeProject runs, so
        /// anything the project setup touches among those controls already exists when it is
        /// reached.
        /// </summary>
        public EditorForm()
            : base()
        {
            InitializeComponent();

            InitializeProject();
        }

        #endregion

        #region pub and pri variables and methods

        /// <summary>
        /// registerMgr.Registered is read by SetTitle to decide whether the window caption carries
        /// the unregistered suffix.
        /// </summary>
        private EditorFormMgr editorFormMgr = null;
        private RegisterMgr registerMgr = null;

        private bool ribbonMenuExpand;

        #region PdfEditor menu manager
        /// <summary>
        /// Every document event handled in this file ends in menuMgr.SetMenuState with a StateType
        /// naming the event (EditModeChange, SelectedObjChange, DocumentLoaded, DocumentClosed), so
        /// menu enabling is decided in one place rather than per handler.
        /// </summary>
        private MenuStateMgr menuMgr;
        #endregion

        #region PUB&PRI State variables
        //fontsize, font bold, font itanic
        private bool isFontSetting = true;
        private float oldFontSize;
        private bool oldBold = false;
        private bool oldItalic = false;
        private string oldFontName = string.Empty;
        /// <summary>
        /// Holds the last tool mode that was not AnnotationEdit. Example: changing Read to
        /// AnnotationEdit stores Read; changing AnnotationEdit to PageCrop leaves it at Read,
        /// because the original mode of that change was AnnotationEdit and is skipped.
        /// </summary>
        private ToolType oldEditMode = ToolType.Read;
        private bool isInsTxt = false;
        private bool isInsNote = false;
        private bool isPencil = false;
        private bool isEraser = false;
        private bool continueMarkupTextAnnot = false;
        private bool isTrackBarTrigger = false;
        private bool isEnterEditing = false;

        /// <summary>
        /// The comment gives the valid range as 0 to 12; the default of 6 sits in the middle of it.
        /// </summary>
        private int formatIndex = 6;//0~12
        private Color captionTextColor = SystemColors.ActiveCaptionText;   
        #endregion

        private ProgressFormNoBorder pgsForm;

        /// <summary>
        /// Reports the time spent in the mode being left (e.OrgToolType) before GetPrevEditModeTime
        /// is called on the shared data, then updates oldEditMode, the crop button and the menus
        /// for the new mode.
        /// </summary>
        private void PageStatus_PageStatusChanged(object sender, PageStatus.PageStatusChangedArgs e)
        {
            //数据收集 非编辑模式下的停留时间
            UEDataCollect.CustomStringDataCollect("101042030801", UEBaseData.GetEditModeTime(e.OrgToolType, UEBaseData.globleUEData));
            if (e.OrgToolType != ToolType.AnnotationEdit)
            {
                oldEditMode = e.OrgToolType;
            }
            // The crop button mirrors the current tool, so it becomes checked only when PageCrop
            // is active and is cleared by a switch to any other tool.
            rbPagesCrop.Checked = pdfListView.PageStatus.ToolType == ToolType.PageCrop;
            UEBaseData.globleUEData.GetPrevEditModeTime();
            menuMgr.SetMenuState(StateType.EditModeChange);                    
        }
        /// <summary>
        /// A change of the selected object can change which commands apply, so the menus are
        /// recomputed with SelectedObjChange.
        /// </summary>
        private void EditorProj_CurrentSelectObjChanged(object sender, EventArgs e)
        {
            this.menuMgr.SetMenuState(StateType.SelectedObjChange);
        }

        /// <summary>
        /// The close event may be raised off the UI thread; Invoke runs the reset on the UI thread
        /// synchronously, so the search box, search state and menus are reset before the raiser
        /// continues.
        /// </summary>
        private void EditorProj_FileClosed(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                MethodInvoker m = delegate { FileCloseDataReset(); };
                Invoke(m);
            }
            else
            {
                FileCloseDataReset();
            }
        }
        /// <summary>
        /// Runs on the UI thread only, since it touches txtFlashSearch and the menus;
        /// EditorProj_FileClosed is the caller that guarantees this.
        /// </summary>
        private void FileCloseDataReset()
        {
            int openTime = UEBaseData.globleUEData.GetDocOpendTime();
            // The counter is bumped when the open time is 5 or more: an open time of 4 records
            // nothing, 5 records once.
            if (openTime >= 5)
            {
                UEDataCollect.AutoCreatedIncreaseDataCollect("101042020902", "OpenOver5s");
            }
            txtFlashSearch.Clear();
            searchCache.CloseDocSearch();
            menuMgr.SetMenuState(StateType.DocumentClosed);    
        }

        /// <summary>
        /// FileLoaded does the UI setup (marshalling itself if needed); the progress handler is
        /// then attached to the Document now held by EditorProj, so that later save and print
        /// progress reaches Document_OperationProgressEvented.
        /// </summary>
        private void EditorProj_FileLoaded(object sender, EventArgs e)
        {        
            FileLoaded();
            EditorProj.Document.OperationProgressEvented += Document_OperationProgressEvented;           
        }

        /// <summary>
        /// Acts only on print, LDP, save and save-as progress notifications, and only when they
        /// report completion; every other notification ID is ignored.
        /// </summary>
        void Document_OperationProgressEvented(object sender, Base.PdfEventArgs e)
        {
            if ((e.NotifyId == ClrNotification.ClrTNotifyID.eCTNfyIDPrintProgress)
                || (e.NotifyId == ClrNotification.ClrTNotifyID.eCTNfyIDLDPProcess)
                || (e.NotifyId == ClrNotification.ClrTNotifyID.eCTNfyIDSaveProcess)
                || (e.NotifyId == ClrNotification.ClrTNotifyID.eCTNfyIDSaveAsProcess))
            {
                ClrProgressData data = (ClrProgressData)e.Data;
                // Permill counts progress in thousandths, so 1000 means finished; for example 500
                // (halfway) or 999 returns here and nothing is refreshed until the final 1000
                // notification.
                if (data.Permill != 1000)
                {
                    return;
                }

                // The page list is rebuilt on the raising thread before the UI refresh is queued,
                // so UpdateUI sees the pages as they stand after the operation.
                EditorProj.Document.InitPageList();

                if (InvokeRequired)
                {
                    // BeginInvoke queues the refresh without blocking the thread that raised the
                    // progress event, unlike the synchronous Invoke used for load and close.
                    BeginInvoke((MethodInvoker)delegate
                    {
                        UpdateUI();
                        UpdateUndoRedoState();
                    });
                }
                else
                {
                    UpdateUI();
                    UpdateUndoRedoState();
                }
                
            }
        }
        /// <summary>
        /// Re-enters itself through Invoke when called off the UI thread and returns, so the rest
        /// of the body always runs on the UI thread.
        /// </summary>
        private void FileLoaded()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate() { FileLoaded(); });
                return;
            }

            #region 最近打开文档
            // A new, never-saved file is not added to the recent-files list; only files opened
            // under an existing name are.
            if (!EditorProj.IsNewFile)
            {
                HistoryFileList.Instance.Insert(EditorProj.FileName);
            }
            #endregion

            //数据收集 文件打开成功时的打点信息
            UEBaseData.InitUEData(EditorProj);
            // InitUEData must run first: the collects that follow read PDFProducer, PDFVersion,
            // PDFSize, PDFPageSize and PDFPagesCount from the globleUEData it has just filled for
            // this project.
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020901", "OpenSuccess");
            UEDataCollect.CustomStringDataCollect("101042030601", UEBaseData.globleUEData.PDFProducer);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020602", UEBaseData.GetDetailVersion(UEBaseData.globleUEData.PDFVersion));
            UEDataCollect.CustomStringDataCollect("101042030603", UEBaseData.globleUEData.PDFSize);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020604", UEBaseData.globleUEData.PDFPageSize);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020605", UEBaseData.globleUEData.PDFPagesCount);
            //解决在另存为之后进行跳转的问题；
            if (!EditorProj.IsSaveAs)
            {
                InitViewModeAndZoom();
                pdfNavigation.ShowDefaultNav();
            }

            #region 跳转
            // Jump history is reset for the newly loaded document so previous/next view does not
            // lead back into the last file.
            EditorProj.ViewJump.InitViewJump();
            #endregion

            // These subscriptions are made on the Document of the project as loaded now; the save
            // and undo/redo buttons then follow that document's own change events.
            EditorProj.Document.SaveChanged += Document_SaveChanged;
            EditorProj.Document.UndoRedoChanged += Document_UndoRedoChanged;

            #region 标题、状态、Ribbon的控件，UndoRedo
            SetTitle();
            // Save is enabled from IsCanSave at load time; Document_SaveChanged keeps it current
            // afterwards.
            qatTop.DicGcontrol[ctlSave].Enabled = IsCanSave();

            #endregion 标题、状态、Ribbon

            // Page indices are zero-based, so 0 puts the view state on the first page of the new
            // document.
            EditorProj.CurPageIndex = 0;

            UpdatepnlSwitchPageState();
            // DocumentLoaded is applied last, after the title, save button, current page and
            // page-switch panel reflect the new document, so menu enabling is computed against a
            // complete state.
            menuMgr.SetMenuState(StateType.DocumentLoaded);
        }

        /// <summary>
        /// Calls UpdateUndoRedoState directly on whichever thread raises the event.
        /// </summary>
        void Document_UndoRedoChanged(object sender, EventArgs e)
        {
            UpdateUndoRedoState();
        }

        /// <summary>
        /// Keeps the Save button on the quick access toolbar and the one in the file tab panel
        /// (looked up by saveKey) in step, both taking IsCanSave; BeginInvoke queues the update
        /// when raised off the UI thread.
        /// </summary>
        void Document_SaveChanged(object sender, EventArgs e)
        {
            MethodInvoker m = () =>
            {
                qatTop.DicGcontrol[ctlSave].Enabled = IsCanSave();
                fileTabPanel.DicGControls[saveKey].Enabled = IsCanSave();
            };

            if (this.InvokeRequired)
            {
                this.BeginInvoke(m);
            }
            else
            {
                m();
            }
        }

        #endregion

        /// <summary>
        /// Builds the caption from three parts: the file name with a dash when a document is
        /// loaded, the localised application name, and a localised unregistered suffix. Example:
        /// with a loaded file at a path ending in a.pdf in an unregistered, non-Beta build, the
        /// caption is the file name a.pdf, a dash, the application name and then the bracketed
        /// unregistered text.
        /// </summary>
        private void SetTitle()
        {
            MethodInvoker m = () =>
            {
                string title1 = EditorProj.Loaded ? string.Format("{0} - ", Path.GetFileName(EditorProj.FileName)) : string.Empty;
                // The suffix is empty when the product is registered or the build type is Beta;
                // only an unregistered non-Beta build shows it.
                string title2 = registerMgr.Registered || AppEnvironment.VersionType == VersionType.Beta ? string.Empty : string.Format(" ({0})", ML.GetText("Info_Unregistered", "Unregistered"));
                this.Text = string.Format("{0}{1}{2}"
                    , title1
                    , ML.GetText("Info_AppName", "Syromex PDF Editor")
                    , title2
                    );
                // Invalidate marks the whole form for repainting after the caption text changes.
                this.Invalidate();
            };
            // Invoke runs the caption update synchronously, so the title is set before SetTitle
            // returns even when called from a worker thread.
            if (this.InvokeRequired)
            {
                this.Invoke(m);
            }
            else
            {
                m();
            }
        }

        #region designer controls
        /// <summary>
        /// Designer-created controls and their container; InitializeComponent assigns these, and
        /// the handlers above read several of them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private WUL.Ctrls.GPanel pnlMain;
        /// <summary>
        /// pdfNavigation receives ShowDefaultNav on each load that is not a save-as.
        /// </summary>
        private PdfEditor.Controls.PdfNavigation pdfNavigation;
        /// <summary>
        /// pdfListView.PageStatus supplies the current tool type that decides the crop button's
        /// checked state.
        /// </summary>
        private PdfEditor.Controls.PdfListView pdfListView;
        private WUL.Ctrls.GSplitter NavSplitter;
        private PdfEditor.Controls.GuidePage guidePage;
        private WUL.RibbonCtrls.RibbonTabPage tpHome;
        private WUL.RibbonCtrls.RibbonTabPage tpInsert;
        private WUL.RibbonCtrls.RibbonTabPage tpView;
        private WUL.RibbonCtrls.RibbonTabPage tpFormat;
        /// <summary>
        /// The ribbon control whose tab pages (Home, Insert, Pages, View, Convert, Format, Support)
        /// hold the group boxes declared below.
        /// </summary>
        private WUL.RibbonCtrls.RibbonTabControl RibbonTopMenu;
        private WUL.Ctrls.GButton btnFile;
        private WUL.RibbonCtrls.RibbonTabPage tpConvert;
        private System.Windows.Forms.ContextMenuStrip menuTextBox;
        private System.Windows.Forms.ContextMenuStrip menuZoom;
        private System.Windows.Forms.ContextMenuStrip menuSwitchWnd;
        private System.Windows.Forms.ToolStripMenuItem MenuItemInsTxtBox;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom10;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom25;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom50;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom75;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom100;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom125;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom150;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom200;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom400;
        private WUL.RibbonCtrls.RibbonGroupBoxContainer rbGbCnerHome;
        private WUL.RibbonCtrls.RibbonGroupBoxContainer rbGbCnerInsert;
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerInsRegister;
        private WUL.RibbonCtrls.RibbonGroupBoxContainer rbGbCnerConvert;
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerConvRegister;
        private WUL.RibbonCtrls.RibbonGroupBoxContainer rbGbCnerView;
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerViewRegister;
        private WUL.RibbonCtrls.RibbonGroupBoxContainer rbGbCnerFormat;
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerForRegister;
        private WUL.RibbonCtrls.RibbonGroupBox rpHomeTools;
        private WUL.RibbonCtrls.RibbonGroupBox rpHomeAnno;
        private WUL.RibbonCtrls.RibbonGroupBox rpInsText;
        private WUL.RibbonCtrls.RibbonGroupBox rpInsPages;
        private WUL.RibbonCtrls.RibbonGroupBox rpInsWatermark;
        private WUL.RibbonCtrls.RibbonGroupBox rpInsNav;
        private WUL.RibbonCtrls.RibbonGroupBox rpConvert;
        private WUL.RibbonCtrls.RibbonGroupBox rpViewDisplay;
        private WUL.RibbonCtrls.RibbonGroupBox rpViewZoom;
        private WUL.RibbonCtrls.RibbonGroupBox rpViewRotate;
        private WUL.RibbonCtrls.RibbonGroupBox rpViewView;
        private WUL.RibbonCtrls.RibbonGroupBox rpFormatFont;
        private WUL.RibbonCtrls.RibbonButton rbHomeHand;
        private WUL.RibbonCtrls.RibbonSplitButton rbHomeInsNote;
        private WUL.RibbonCtrls.RibbonButton rbHomeUnderline;
        private WUL.RibbonCtrls.RibbonButton rbHomeStrike;
        private WUL.RibbonCtrls.RibbonButton rbHomeHighlight;
        private WUL.RibbonCtrls.RibbonButton rbInsText;
        private WUL.RibbonCtrls.RibbonButton rbInsBlankPage;
        private WUL.RibbonCtrls.RibbonButton rbInsFromPDF;
        private WUL.RibbonCtrls.RibbonSplitButton rbInsWatermark;
        private WUL.RibbonCtrls.RibbonButton RbInsBookmark;
        private WUL.RibbonCtrls.RibbonButton rbConvToWord;
        private WUL.RibbonCtrls.RibbonButton rbConvTo2003;
        private WUL.RibbonCtrls.RibbonButton rbViewSingle;
        private WUL.RibbonCtrls.RibbonButton rbViewContinuous;
        private WUL.RibbonCtrls.RibbonButton rbViewFacing;
        private WUL.RibbonCtrls.RibbonButton rbViewFaContiuous;
        private WUL.RibbonCtrls.RibbonSplitButton rbViewPercent;
        private WUL.RibbonCtrls.RibbonButton rbViewFitWidth;
        private WUL.RibbonCtrls.RibbonButton rbViewFitHeight;
        private WUL.RibbonCtrls.RibbonButton rbViewFitPage;
        private WUL.RibbonCtrls.RibbonButton rbViewLeft;
        private WUL.RibbonCtrls.RibbonButton rbViewRight;
        private WUL.RibbonCtrls.RibbonButton rbViewPrevious;
        private WUL.RibbonCtrls.RibbonButton rbViewNext;
        private WUL.RibbonCtrls.RibbonButton rbInsRegister;
        private WUL.RibbonCtrls.RibbonButton rbConvRegister;
        private WUL.RibbonCtrls.RibbonButton rbViewRegister;
        private WUL.RibbonCtrls.RibbonButton rbForRegister;
        private WUL.RibbonCtrls.RibbonGroupBox rpFormatRotate;
        /// <summary>
        /// Cleared by FileCloseDataReset when a document closes, together with searchCache.
        /// </summary>
        private WUL.Ctrls.GEdit txtFlashSearch;
        private WUL.Ctrls.GButton btnClear;
        private WUL.Ctrls.GButton btnSearchPrev;
        private WUL.Ctrls.GButton btnSearchNext;
        private System.Windows.Forms.ContextMenuStrip MenuQATEx;
        private System.Windows.Forms.ToolStripMenuItem MenuItemRemoveAccess;
        private System.Windows.Forms.ToolStripMenuItem MenuItemShowAccess;
        private System.Windows.Forms.ToolStripMenuItem MenuItemMinimizeRibbon;
        private System.Windows.Forms.ToolStripMenuItem MenuItemQuickAccess;
        private System.Windows.Forms.ToolStripMenuItem MenuItemShowAccessBelow;
        private System.Windows.Forms.ToolStripMenuItem MenuItemMinimizeRb;
        private System.Windows.Forms.ToolStripMenuItem MenuItemAddGroupAccess;
        private System.Windows.Forms.ToolStripMenuItem MenuItemGroupAccess;
        private System.Windows.Forms.ToolStripMenuItem MenuItemGroupMiniRibbon;
        private System.Windows.Forms.ToolStripMenuItem MenuItemRbBlankTabAccess;
        private System.Windows.Forms.ToolStripMenuItem MenuItemRbBlankTabMini;
        private System.Windows.Forms.ToolStripMenuItem MenuItemAddQuickAccess;
        private System.Windows.Forms.ToolStripMenuItem MenuItemAddGroupQucikAccess;
        private System.Windows.Forms.ContextMenuStrip MenuBottomTS;
        private System.Windows.Forms.ToolStripMenuItem MenuItemProcess;
        private System.Windows.Forms.ToolStripSeparator Separator5;
        private System.Windows.Forms.ToolStripMenuItem MenuItemFirstPage;
        private System.Windows.Forms.ToolStripMenuItem MenuItemPreviousPage;
        private System.Windows.Forms.ToolStripMenuItem MenuItemGotoPage;
        private System.Windows.Forms.ToolStripMenuItem MenuItemNextPage;
        private System.Windows.Forms.ToolStripMenuItem MenuItemLastPage;
        private System.Windows.Forms.ToolStripSeparator Separator6;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSingle;
        private System.Windows.Forms.ToolStripMenuItem MenuItemContinuous;
        private System.Windows.Forms.ToolStripMenuItem MenuItemFacing;
        private System.Windows.Forms.ToolStripMenuItem MenuItemFacingContinuous;
        private System.Windows.Forms.ToolStripSeparator Separator7;
        private System.Windows.Forms.ToolStripMenuItem MenuItemPercentList;
        private System.Windows.Forms.ToolStripMenuItem MenuItemFitWidth;
        private System.Windows.Forms.ToolStripMenuItem MenuItemFitPage;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoomSlider;
        private System.Windows.Forms.ToolStripMenuItem MenuItemInsNote;
        private System.Windows.Forms.ToolStripMenuItem MenuItemInsBookmark;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSelectTool;
        private System.Windows.Forms.ToolStripMenuItem MenuItemHandTool;
        private System.Windows.Forms.ToolStripMenuItem MenuItemTextEditor;
        private System.Windows.Forms.ToolStripMenuItem MenuItemMoveTool;
        private System.Windows.Forms.ToolStripMenuItem MenuItemPreviousView;
        private System.Windows.Forms.ToolStripMenuItem MenuItemNextView;
        private System.Windows.Forms.ToolStripMenuItem MenuItemRotateClockwise;
        private System.Windows.Forms.ToolStripMenuItem MenuItemPrint;
        private System.Windows.Forms.ToolStripMenuItem MenuItemTxtCopy;
        private System.Windows.Forms.ToolStripMenuItem MenuItemTxtHighlight;
        private System.Windows.Forms.ToolStripMenuItem MenuItemTxtStrikethrough;
        private System.Windows.Forms.ToolStripMenuItem MenuItemTxtInsNote;
        private System.Windows.Forms.ToolStripMenuItem MenuItemTxtInsBK;
        private System.Windows.Forms.ToolStripMenuItem MenuItemTxtInsLink;
        private WUL.RibbonCtrls.RibbonButton rbConvToRtf;
        private WUL.RibbonCtrls.RibbonButton rbHomeSelTxt;
        private WUL.RibbonCtrls.RibbonGroupBox rpHomePencil;
        private WUL.RibbonCtrls.RibbonSplitButton rbHomePencil;
        private WUL.RibbonCtrls.RibbonSplitButton rbInsertLink;
        private WUL.RibbonCtrls.RibbonButton rbForLeft90;
        private WUL.RibbonCtrls.RibbonButton rbForRight90;
        private WUL.RibbonCtrls.RibbonTabPage tpPages;
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerPagesRegister;
        private WUL.RibbonCtrls.RibbonButton rbPagesRegister;
        private System.Windows.Forms.ContextMenuStrip MenuPencil;
        private System.Windows.Forms.ToolStripMenuItem MenuItemPencilEraser;
        private System.Windows.Forms.ContextMenuStrip MenuWatermark;
        private System.Windows.Forms.ToolStripMenuItem MenuItemDelWatermark;
        private System.Windows.Forms.ToolStripMenuItem replaceWatermarkToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip MenuPdfListView;
        private System.Windows.Forms.ToolStripMenuItem hereToolStripMenuItem;
        private WUL.Ctrls.GPanel pnlBottom;
        private WUL.Ctrls.GPanel pnlChangeZoom;
        private WUL.Ctrls.GButton btnZoomOut;
        private WUL.Ctrls.GButton btnZoomIn;
        private WUL.Ctrls.GTrackBar tbZoom;
        private WUL.Ctrls.GPanel pnlDisplay;
        private WUL.Ctrls.GButton btnFitPage;
        private WUL.Ctrls.GImage imgSeparator;
        private WUL.Ctrls.GButton btnZoom;
        private WUL.Ctrls.GButton btnPageaDisPlayMode;
        private WUL.Ctrls.GButton btnFitWidth;
        private WUL.Ctrls.GPanel pnlSwitchPage;
        private WUL.Ctrls.GButton btnFirstPage;
        private WUL.Ctrls.GButton btnNextPage;
        private WUL.Ctrls.GButton btnPrevPage;
        private WUL.Ctrls.GButton btnLastPage;
        private WUL.Ctrls.GEdit txtCurrPage;
        private WUL.Ctrls.GLabel lblTotalPages;
        private WUL.Ctrls.GLabel lblSeparator;
        private WUL.Ctrls.GButton btnShowRibbon;
        private System.Windows.Forms.ContextMenuStrip Menuhelp;
        private System.Windows.Forms.ToolStripMenuItem MenuItemOnlineHelp;
        private System.Windows.Forms.ToolStripMenuItem MenuItemPurchase;
        private System.Windows.Forms.ToolStripMenuItem MenuItemRegister;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSupportCenter;
        private System.Windows.Forms.ToolStripMenuItem MenuItemContact;
        private System.Windows.Forms.ToolStripMenuItem MenuItemProductPage;
        private System.Windows.Forms.ToolStripMenuItem MenuItemUpdates;
        private System.Windows.Forms.ToolStripMenuItem MenuItemHelper;
        private System.Windows.Forms.ToolStripMenuItem MenuItemAbout;
        private System.Windows.Forms.ContextMenuStrip MenuBmPageMode;
        private System.Windows.Forms.ToolStripMenuItem MenuItemBMSingle;
        private System.Windows.Forms.ToolStripMenuItem MenuItemBMContinuous;
        private System.Windows.Forms.ToolStripMenuItem MenuItemBMFacing;
        private System.Windows.Forms.ToolStripMenuItem MenuItemBMFacingCon;
        private WUL.RibbonCtrls.RibbonGroupBox rpViewWindow;
        private WUL.RibbonCtrls.RibbonButton rbViewSwitchWnd;
        private WUL.RibbonCtrls.RibbonButton rbViewNewWnd;
        private WUL.RibbonCtrls.RibbonButton rbViewStackWnd;
        private WUL.RibbonCtrls.RibbonButton rbViewCascadeWnd;
        private WUL.RibbonCtrls.RibbonGroupBox rpHomeClipboard;
        private WUL.RibbonCtrls.RibbonButton rbHomePaste;
        private WUL.RibbonCtrls.RibbonButton rbHomeCut;
        private WUL.RibbonCtrls.RibbonButton rbHomeCopy;
        private WUL.RibbonCtrls.RibbonButton rbHomeSelectAll;
        private WUL.RibbonCtrls.RibbonGroupBoxContainer rbGbCnerPages;
        private WUL.RibbonCtrls.RibbonGroupBox rpPagesPages;
        private WUL.RibbonCtrls.RibbonButton rbPagesDel;
        private WUL.RibbonCtrls.RibbonButton rbPagesExtract;
        /// <summary>
        /// Its Checked state is driven by PageStatus_PageStatusChanged, not only by clicks, so it
        /// tracks the PageCrop tool however that tool was entered.
        /// </summary>
        private WUL.RibbonCtrls.RibbonButton rbPagesCrop;
        private WUL.RibbonCtrls.RibbonGroupBox rpPagesDoc;
        private WUL.RibbonCtrls.RibbonButton rbPagesMerge;
        private WUL.RibbonCtrls.RibbonButton rbPagesSplit;
        private WUL.RibbonCtrls.RibbonToolBar rtbFmtFont;
        private WUL.RibbonCtrls.RibbonFontCombox cbForFont;
        private WUL.RibbonCtrls.RibbonButton rbForBold;
        private WUL.RibbonCtrls.RibbonButton rbForItalic;
        private WUL.RibbonCtrls.RibbonSplitButton rsForColor;
        private WUL.RibbonCtrls.RibbonComboBox cbFontSize;
        private WUL.RibbonCtrls.RibbonButton rbForFontZoomOut;
        private WUL.RibbonCtrls.RibbonButton rbForFontZoomIn;
        private WUL.RibbonCtrls.RibbonGroupBox rpHomeMarkups;
        private WUL.RibbonCtrls.RibbonGallery rgHomeMarkups;
        private WUL.Ctrls.GButton btnLine;
        private WUL.Ctrls.GButton btnPolygon;
        private WUL.Ctrls.GButton btnEllipse;
        private WUL.Ctrls.GButton btnPolygonline;
        private WUL.Ctrls.GButton btnRect;
        private WUL.Ctrls.GButton btnArrow;
        private WUL.Ctrls.GButton btnCloud;
        private WUL.RibbonCtrls.RibbonSpinEdit spinForRotate;
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerInsFeedBack;
        private WUL.RibbonCtrls.RibbonButton rbInsFeedBack;
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerPageFeedBack;
        private WUL.RibbonCtrls.RibbonButton rbPageFeedBack;
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerViewFeedBack;
        private WUL.RibbonCtrls.RibbonButton rbViewFeedBack;
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerConvFeedBack;
        private WUL.RibbonCtrls.RibbonButton rbConvFeedBack;
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerForFeedback;
        private WUL.RibbonCtrls.RibbonButton rbForFeedBack;
        private WUL.RibbonCtrls.RibbonGroupBox rpInsPicture;
        private WUL.RibbonCtrls.RibbonButton rbInsPicture;
        /// <summary>
        /// Quick access toolbar; its DicGcontrol dictionary is indexed by the ctl constants at the
        /// top of the class.
        /// </summary>
        private PdfEditor.Controls.QatTopCtl qatTop;
        private WUL.Ctrls.GPanel pnlProtectedView;
        private WUL.Ctrls.GImage IconProtectedView;
        private WUL.Ctrls.GLabel lblProtectedView;
        private WUL.Ctrls.GButton btnClose;
        private WUL.Ctrls.GButton btnEnableEdit;
        private System.Windows.Forms.ContextMenuStrip menuInsLink;
        private System.Windows.Forms.ToolStripMenuItem MenuItemInsEditLink;
        private WUL.RibbonCtrls.RibbonButton rbHomeEditTxt;
        private WUL.RibbonCtrls.RibbonButton rbHomeEditObj;
        private WUL.RibbonCtrls.RibbonButton rbHomeEditLink;
        private System.Windows.Forms.ContextMenuStrip menuStackWnd;
        private System.Windows.Forms.ToolStripMenuItem MenuItemStackH;
        private System.Windows.Forms.ToolStripMenuItem MenuItemStackV;
        private WUL.Ctrls.GPanel pnlFlashSearch;
        private System.Windows.Forms.ToolStripMenuItem 勿删ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom300;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom600;
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerHomeRegister;
        private WUL.RibbonCtrls.RibbonButton rbHomeRegiste;
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerHomeFeedBack;
        private WUL.RibbonCtrls.RibbonButton rbHomeFeedBack;
        /// <summary>
        /// A second zoom menu whose items cover the same zoom levels as the MenuItemZoom items
        /// above, from 10 through 600, distinguished by the s suffix.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip menuZoomStatus;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom10s;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom25s;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom50s;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom75s;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom100s;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom125s;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom150s;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom200s;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom300s;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom400s;
        private System.Windows.Forms.ToolStripMenuItem MenuItemZoom600s;
        private WUL.Ctrls.GLinkLabel lblEnterPwd;
        private WUL.RibbonCtrls.RibbonTabPage tpSupport;
        private WUL.RibbonCtrls.RibbonGroupBoxContainer rbGbCnerSupprot;
        private WUL.RibbonCtrls.RibbonGroupBox rpSupport;
        private WUL.RibbonCtrls.RibbonButton rbSupFeedback;
        private WUL.RibbonCtrls.RibbonButton rbSupFacebook;
        private WUL.RibbonCtrls.RibbonButton rbSupHelp;
        private WUL.RibbonCtrls.RibbonButton rbSupCenter;
        private WUL.RibbonCtrls.RibbonButton rbSupContact;
        private WUL.RibbonCtrls.RibbonGroupBox rpProduct;
        private WUL.RibbonCtrls.RibbonButton rbProdUpdate;
        private WUL.RibbonCtrls.RibbonButton rbProdPage;
        private WUL.RibbonCtrls.RibbonButton rbProdAbout;
        /// <summary>
        /// The Home, Insert, Pages, View, Convert and Format tabs each carry their own register,
        /// feedback and upgrade group box with a single button; the Support tab has none of these.
        /// </summary>
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerHomeUpgrade;
        private WUL.RibbonCtrls.RibbonButton rbHomeUpgrade;
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerInsUpgrade;
        private WUL.RibbonCtrls.RibbonButton rbInsUpgrade;
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerPageUpgrade;
        private WUL.RibbonCtrls.RibbonButton rbPageUpgrade;
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerViewUpgrade;
        private WUL.RibbonCtrls.RibbonButton rbViewUpgrade;
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerConvUpgrade;
        private WUL.RibbonCtrls.RibbonButton rbConvUpgrade;
        private WUL.RibbonCtrls.RibbonGroupBox rbGbCnerForUpgrade;
        private WUL.RibbonCtrls.RibbonButton rbForUpgrade;
        private WUL.Ctrls.GImage imgMiddle100;
        #endregion
    }
}
