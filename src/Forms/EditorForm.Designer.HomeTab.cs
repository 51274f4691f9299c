using System;
using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;
using WUL.Forms;
using WUL.RibbonCtrls;
using PdfEditor.Controls;

namespace PdfEditor.Forms
{
    /// <summary>
    /// Summary description for EditorForm.
    /// </summary>
    public partial class EditorForm : BaseForm
    {
        // This method is required for Windows Forms designer support.
        // Do not change the method contents inside the source code editor. The Forms designer might
        // not be able to load this method if it was changed manually.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorForm));
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlMain = new WUL.Ctrls.GPanel();
            this.guidePage = new PdfEditor.Controls.GuidePage();
            this.NavSplitter = new WUL.Ctrls.GSplitter();
            this.MenuPdfListView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.hereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTextBox = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemInsTxtBox = new System.Windows.Forms.ToolStripMenuItem();
            this.tpHome = new WUL.RibbonCtrls.RibbonTabPage();
            this.rbGbCnerHome = new WUL.RibbonCtrls.RibbonGroupBoxContainer();
            this.rpHomeTools = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbHomeHand = new WUL.RibbonCtrls.RibbonButton();
            this.rbHomeSelTxt = new WUL.RibbonCtrls.RibbonButton();
            this.rbHomeEditTxt = new WUL.RibbonCtrls.RibbonButton();
            this.rbHomeEditObj = new WUL.RibbonCtrls.RibbonButton();
            this.rbHomeEditLink = new WUL.RibbonCtrls.RibbonButton();
            this.rpHomeClipboard = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbHomePaste = new WUL.RibbonCtrls.RibbonButton();
            this.rbHomeCut = new WUL.RibbonCtrls.RibbonButton();
            this.rbHomeCopy = new WUL.RibbonCtrls.RibbonButton();
            this.rbHomeSelectAll = new WUL.RibbonCtrls.RibbonButton();
            this.rpHomeAnno = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbHomeInsNote = new WUL.RibbonCtrls.RibbonSplitButton();
            this.rbHomeHighlight = new WUL.RibbonCtrls.RibbonButton();
            this.rbHomeUnderline = new WUL.RibbonCtrls.RibbonButton();
            this.rbHomeStrike = new WUL.RibbonCtrls.RibbonButton();
            this.rpHomeMarkups = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rgHomeMarkups = new WUL.RibbonCtrls.RibbonGallery();
            this.btnLine = new WUL.Ctrls.GButton();
            this.btnPolygon = new WUL.Ctrls.GButton();
            this.btnEllipse = new WUL.Ctrls.GButton();
            this.btnPolygonline = new WUL.Ctrls.GButton();
            this.btnRect = new WUL.Ctrls.GButton();
            this.btnArrow = new WUL.Ctrls.GButton();
            this.btnCloud = new WUL.Ctrls.GButton();
            this.rpHomePencil = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbHomePencil = new WUL.RibbonCtrls.RibbonSplitButton();
            this.MenuPencil = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemPencilEraser = new System.Windows.Forms.ToolStripMenuItem();
            this.rbGbCnerHomeRegister = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbHomeRegiste = new WUL.RibbonCtrls.RibbonButton();
            this.rbGbCnerHomeFeedBack = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbHomeFeedBack = new WUL.RibbonCtrls.RibbonButton();
            this.rbGbCnerHomeUpgrade = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbHomeUpgrade = new WUL.RibbonCtrls.RibbonButton();
            this.tpInsert = new WUL.RibbonCtrls.RibbonTabPage();
            this.rbGbCnerInsert = new WUL.RibbonCtrls.RibbonGroupBoxContainer();
            this.rpInsPages = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbInsBlankPage = new WUL.RibbonCtrls.RibbonButton();
            this.rbInsFromPDF = new WUL.RibbonCtrls.RibbonButton();
            this.rpInsText = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbInsText = new WUL.RibbonCtrls.RibbonButton();
            this.rpInsPicture = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbInsPicture = new WUL.RibbonCtrls.RibbonButton();
            this.rpInsNav = new WUL.RibbonCtrls.RibbonGroupBox();
            this.RbInsBookmark = new WUL.RibbonCtrls.RibbonButton();
            this.rbInsertLink = new WUL.RibbonCtrls.RibbonSplitButton();
            this.menuInsLink = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemInsEditLink = new System.Windows.Forms.ToolStripMenuItem();
            this.rpInsWatermark = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbInsWatermark = new WUL.RibbonCtrls.RibbonSplitButton();
            this.MenuWatermark = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemDelWatermark = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceWatermarkToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.rbGbCnerInsRegister = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbInsRegister = new WUL.RibbonCtrls.RibbonButton();
            this.rbGbCnerInsFeedBack = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbInsFeedBack = new WUL.RibbonCtrls.RibbonButton();
            this.rbGbCnerInsUpgrade = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbInsUpgrade = new WUL.RibbonCtrls.RibbonButton();
            this.tpConvert = new WUL.RibbonCtrls.RibbonTabPage();
            this.rbGbCnerConvert = new WUL.RibbonCtrls.RibbonGroupBoxContainer();
            this.rpConvert = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbConvToWord = new WUL.RibbonCtrls.RibbonButton();
            this.rbConvTo2003 = new WUL.RibbonCtrls.RibbonButton();
            this.rbConvToRtf = new WUL.RibbonCtrls.RibbonButton();
            this.rbGbCnerConvRegister = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbConvRegister = new WUL.RibbonCtrls.RibbonButton();
            this.rbGbCnerConvFeedBack = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbConvFeedBack = new WUL.RibbonCtrls.RibbonButton();
            this.rbGbCnerConvUpgrade = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbConvUpgrade = new WUL.RibbonCtrls.RibbonButton();
            this.menuZoom = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemZoom10 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom25 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom50 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom75 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom100 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom125 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom150 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom200 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom300 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom400 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom600 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSwitchWnd = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.勿删ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tpView = new WUL.RibbonCtrls.RibbonTabPage();
            this.rbGbCnerView = new WUL.RibbonCtrls.RibbonGroupBoxContainer();
            this.rpViewDisplay = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbViewSingle = new WUL.RibbonCtrls.RibbonButton();
            this.rbViewContinuous = new WUL.RibbonCtrls.RibbonButton();
            this.rbViewFacing = new WUL.RibbonCtrls.RibbonButton();
            this.rbViewFaContiuous = new WUL.RibbonCtrls.RibbonButton();
            this.rpViewZoom = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbViewPercent = new WUL.RibbonCtrls.RibbonSplitButton();
            this.rbViewFitWidth = new WUL.RibbonCtrls.RibbonButton();
            this.rbViewFitHeight = new WUL.RibbonCtrls.RibbonButton();
            this.rbViewFitPage = new WUL.RibbonCtrls.RibbonButton();
            this.rpViewView = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbViewPrevious = new WUL.RibbonCtrls.RibbonButton();
            this.rbViewNext = new WUL.RibbonCtrls.RibbonButton();
            this.rpViewWindow = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbViewSwitchWnd = new WUL.RibbonCtrls.RibbonButton();
            this.rbViewNewWnd = new WUL.RibbonCtrls.RibbonButton();
            this.rbViewCascadeWnd = new WUL.RibbonCtrls.RibbonButton();
            this.rbViewStackWnd = new WUL.RibbonCtrls.RibbonButton();
            this.menuStackWnd = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemStackH = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemStackV = new System.Windows.Forms.ToolStripMenuItem();
            this.rpViewRotate = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbViewLeft = new WUL.RibbonCtrls.RibbonButton();
            this.rbViewRight = new WUL.RibbonCtrls.RibbonButton();
            this.rbGbCnerViewRegister = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbViewRegister = new WUL.RibbonCtrls.RibbonButton();
            this.rbGbCnerViewFeedBack = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbViewFeedBack = new WUL.RibbonCtrls.RibbonButton();
            this.rbGbCnerViewUpgrade = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbViewUpgrade = new WUL.RibbonCtrls.RibbonButton();
            this.Menuhelp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemOnlineHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemPurchase = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSupportCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemContact = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemProductPage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemHelper = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tpFormat = new WUL.RibbonCtrls.RibbonTabPage();
            this.rbGbCnerFormat = new WUL.RibbonCtrls.RibbonGroupBoxContainer();
            this.rpFormatFont = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rtbFmtFont = new WUL.RibbonCtrls.RibbonToolBar();
            this.cbForFont = new WUL.RibbonCtrls.RibbonFontCombox();
            this.rbForBold = new WUL.RibbonCtrls.RibbonButton();
            this.rbForItalic = new WUL.RibbonCtrls.RibbonButton();
            this.rsForColor = new WUL.RibbonCtrls.RibbonSplitButton();
            this.cbFontSize = new WUL.RibbonCtrls.RibbonComboBox();
            this.rbForFontZoomOut = new WUL.RibbonCtrls.RibbonButton();
            this.rbForFontZoomIn = new WUL.RibbonCtrls.RibbonButton();
            this.rpFormatRotate = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbForLeft90 = new WUL.RibbonCtrls.RibbonButton();
            this.rbForRight90 = new WUL.RibbonCtrls.RibbonButton();
            this.spinForRotate = new WUL.RibbonCtrls.RibbonSpinEdit();
            this.rbGbCnerForRegister = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbForRegister = new WUL.RibbonCtrls.RibbonButton();
            this.rbGbCnerForFeedback = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbForFeedBack = new WUL.RibbonCtrls.RibbonButton();
            this.rbGbCnerForUpgrade = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbForUpgrade = new WUL.RibbonCtrls.RibbonButton();
            this.RibbonTopMenu = new WUL.RibbonCtrls.RibbonTabControl();
            this.tpPages = new WUL.RibbonCtrls.RibbonTabPage();
            this.rbGbCnerPagesRegister = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbPagesRegister = new WUL.RibbonCtrls.RibbonButton();
            this.rbGbCnerPages = new WUL.RibbonCtrls.RibbonGroupBoxContainer();
            this.rpPagesPages = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbPagesDel = new WUL.RibbonCtrls.RibbonButton();
            this.rbPagesExtract = new WUL.RibbonCtrls.RibbonButton();
            this.rbPagesCrop = new WUL.RibbonCtrls.RibbonButton();
            this.rpPagesDoc = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbPagesMerge = new WUL.RibbonCtrls.RibbonButton();
            this.rbPagesSplit = new WUL.RibbonCtrls.RibbonButton();
            this.rbGbCnerPageFeedBack = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbPageFeedBack = new WUL.RibbonCtrls.RibbonButton();
            this.rbGbCnerPageUpgrade = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbPageUpgrade = new WUL.RibbonCtrls.RibbonButton();
            this.tpSupport = new WUL.RibbonCtrls.RibbonTabPage();
            this.rbGbCnerSupprot = new WUL.RibbonCtrls.RibbonGroupBoxContainer();
            this.rpSupport = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbSupFeedback = new WUL.RibbonCtrls.RibbonButton();
            this.rbSupFacebook = new WUL.RibbonCtrls.RibbonButton();
            this.rbSupHelp = new WUL.RibbonCtrls.RibbonButton();
            this.rbSupCenter = new WUL.RibbonCtrls.RibbonButton();
            this.rbSupContact = new WUL.RibbonCtrls.RibbonButton();
            this.rpProduct = new WUL.RibbonCtrls.RibbonGroupBox();
            this.rbProdUpdate = new WUL.RibbonCtrls.RibbonButton();
            this.rbProdPage = new WUL.RibbonCtrls.RibbonButton();
            this.rbProdAbout = new WUL.RibbonCtrls.RibbonButton();
            this.btnFile = new WUL.Ctrls.GButton();
            this.txtFlashSearch = new WUL.Ctrls.GEdit();
            this.btnClear = new WUL.Ctrls.GButton();
            this.btnSearchPrev = new WUL.Ctrls.GButton();
            this.btnSearchNext = new WUL.Ctrls.GButton();
            this.MenuQATEx = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemRemoveAccess = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemAddQuickAccess = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemAddGroupQucikAccess = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemShowAccess = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemMinimizeRibbon = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemQuickAccess = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemShowAccessBelow = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemMinimizeRb = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemAddGroupAccess = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemGroupAccess = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemGroupMiniRibbon = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemRbBlankTabAccess = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemRbBlankTabMini = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBottomTS = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.Separator5 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemFirstPage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemPreviousPage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemGotoPage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemNextPage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemLastPage = new System.Windows.Forms.ToolStripMenuItem();
            this.Separator6 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemSingle = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemContinuous = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemFacing = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemFacingContinuous = new System.Windows.Forms.ToolStripMenuItem();
            this.Separator7 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemPercentList = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemFitWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemFitPage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoomSlider = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemInsNote = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemInsBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSelectTool = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemHandTool = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemTextEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemMoveTool = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemPreviousView = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemNextView = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemRotateClockwise = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemTxtCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemTxtHighlight = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemTxtStrikethrough = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemTxtInsNote = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemTxtInsBK = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemTxtInsLink = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBottom = new WUL.Ctrls.GPanel();
            this.pnlChangeZoom = new WUL.Ctrls.GPanel();
            this.imgMiddle100 = new WUL.Ctrls.GImage();
            this.btnZoomOut = new WUL.Ctrls.GButton();
            this.btnZoomIn = new WUL.Ctrls.GButton();
            this.tbZoom = new WUL.Ctrls.GTrackBar();
            this.pnlDisplay = new WUL.Ctrls.GPanel();
            this.btnFitPage = new WUL.Ctrls.GButton();
            this.imgSeparator = new WUL.Ctrls.GImage();
            this.btnZoom = new WUL.Ctrls.GButton();
            this.btnPageaDisPlayMode = new WUL.Ctrls.GButton();
            this.btnFitWidth = new WUL.Ctrls.GButton();
            this.pnlSwitchPage = new WUL.Ctrls.GPanel();
            this.btnFirstPage = new WUL.Ctrls.GButton();
            this.btnNextPage = new WUL.Ctrls.GButton();
            this.btnPrevPage = new WUL.Ctrls.GButton();
            this.btnLastPage = new WUL.Ctrls.GButton();
            this.txtCurrPage = new WUL.Ctrls.GEdit();
            this.lblTotalPages = new WUL.Ctrls.GLabel();
            this.lblSeparator = new WUL.Ctrls.GLabel();
            this.btnShowRibbon = new WUL.Ctrls.GButton();
            this.MenuBmPageMode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemBMSingle = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemBMContinuous = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemBMFacing = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemBMFacingCon = new System.Windows.Forms.ToolStripMenuItem();
            this.qatTop = new PdfEditor.Controls.QatTopCtl();
            this.pnlProtectedView = new WUL.Ctrls.GPanel();
            this.IconProtectedView = new WUL.Ctrls.GImage();
            this.lblProtectedView = new WUL.Ctrls.GLabel();
            this.btnEnableEdit = new WUL.Ctrls.GButton();
            this.lblEnterPwd = new WUL.Ctrls.GLinkLabel();
            this.btnClose = new WUL.Ctrls.GButton();
            this.pnlFlashSearch = new WUL.Ctrls.GPanel();
            this.menuZoomStatus = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemZoom10s = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom25s = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom50s = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom75s = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom100s = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom125s = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom150s = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom200s = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom300s = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom400s = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemZoom600s = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMain.SuspendLayout();
            this.MenuPdfListView.SuspendLayout();
            this.menuTextBox.SuspendLayout();
            this.tpHome.SuspendLayout();
            this.rbGbCnerHome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpHomeTools)).BeginInit();
            this.rpHomeTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpHomeClipboard)).BeginInit();
            this.rpHomeClipboard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpHomeAnno)).BeginInit();
            this.rpHomeAnno.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpHomeMarkups)).BeginInit();
            this.rpHomeMarkups.SuspendLayout();
            this.rgHomeMarkups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpHomePencil)).BeginInit();
            this.rpHomePencil.SuspendLayout();
            this.MenuPencil.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerHomeRegister)).BeginInit();
            this.rbGbCnerHomeRegister.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerHomeFeedBack)).BeginInit();
            this.rbGbCnerHomeFeedBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerHomeUpgrade)).BeginInit();
            this.rbGbCnerHomeUpgrade.SuspendLayout();
            this.tpInsert.SuspendLayout();
            this.rbGbCnerInsert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpInsPages)).BeginInit();
            this.rpInsPages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpInsText)).BeginInit();
            this.rpInsText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpInsPicture)).BeginInit();
            this.rpInsPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpInsNav)).BeginInit();
            this.rpInsNav.SuspendLayout();
            this.menuInsLink.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpInsWatermark)).BeginInit();
            this.rpInsWatermark.SuspendLayout();
            this.MenuWatermark.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerInsRegister)).BeginInit();
            this.rbGbCnerInsRegister.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerInsFeedBack)).BeginInit();
            this.rbGbCnerInsFeedBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerInsUpgrade)).BeginInit();
            this.rbGbCnerInsUpgrade.SuspendLayout();
            this.tpConvert.SuspendLayout();
            this.rbGbCnerConvert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpConvert)).BeginInit();
            this.rpConvert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerConvRegister)).BeginInit();
            this.rbGbCnerConvRegister.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerConvFeedBack)).BeginInit();
            this.rbGbCnerConvFeedBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerConvUpgrade)).BeginInit();
            this.rbGbCnerConvUpgrade.SuspendLayout();
            this.menuZoom.SuspendLayout();
            this.menuSwitchWnd.SuspendLayout();
            this.tpView.SuspendLayout();
            this.rbGbCnerView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpViewDisplay)).BeginInit();
            this.rpViewDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpViewZoom)).BeginInit();
            this.rpViewZoom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpViewView)).BeginInit();
            this.rpViewView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpViewWindow)).BeginInit();
            this.rpViewWindow.SuspendLayout();
            this.menuStackWnd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpViewRotate)).BeginInit();
            this.rpViewRotate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerViewRegister)).BeginInit();
            this.rbGbCnerViewRegister.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerViewFeedBack)).BeginInit();
            this.rbGbCnerViewFeedBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerViewUpgrade)).BeginInit();
            this.rbGbCnerViewUpgrade.SuspendLayout();
            this.Menuhelp.SuspendLayout();
            this.tpFormat.SuspendLayout();
            this.rbGbCnerFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpFormatFont)).BeginInit();
            this.rpFormatFont.SuspendLayout();
            this.rtbFmtFont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpFormatRotate)).BeginInit();
            this.rpFormatRotate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerForRegister)).BeginInit();
            this.rbGbCnerForRegister.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerForFeedback)).BeginInit();
            this.rbGbCnerForFeedback.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerForUpgrade)).BeginInit();
            this.rbGbCnerForUpgrade.SuspendLayout();
            this.tpPages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerPagesRegister)).BeginInit();
            this.rbGbCnerPagesRegister.SuspendLayout();
            this.rbGbCnerPages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpPagesPages)).BeginInit();
            this.rpPagesPages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpPagesDoc)).BeginInit();
            this.rpPagesDoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerPageFeedBack)).BeginInit();
            this.rbGbCnerPageFeedBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbGbCnerPageUpgrade)).BeginInit();
            this.rbGbCnerPageUpgrade.SuspendLayout();
            this.tpSupport.SuspendLayout();
            this.rbGbCnerSupprot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpSupport)).BeginInit();
            this.rpSupport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rpProduct)).BeginInit();
            this.rpProduct.SuspendLayout();
            this.MenuQATEx.SuspendLayout();
            this.MenuBottomTS.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlChangeZoom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgMiddle100)).BeginInit();
            this.pnlDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSeparator)).BeginInit();
            this.pnlSwitchPage.SuspendLayout();
            this.MenuBmPageMode.SuspendLayout();
            this.pnlProtectedView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IconProtectedView)).BeginInit();
            this.pnlFlashSearch.SuspendLayout();
            this.menuZoomStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(24, 22);
            this.toolStripButton3.Text = "▲";
            this.toolStripButton3.Click += new System.EventHandler(this.ClickGotoPrevPage);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(24, 22);
            this.toolStripButton4.Text = "7";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(936, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "Ready";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pnlMain.BackgroundSkin = "ClientBackground";
            this.pnlMain.GControls.Add(this.guidePage);
            this.pnlMain.GControls.Add(this.NavSplitter);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 181);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlMain.Size = new System.Drawing.Size(984, 485);
            this.pnlMain.TabIndex = 0;
            this.pnlMain.TabStop = false;
            // 
            // guidePage
            // 
            this.guidePage.BackColor = System.Drawing.Color.Transparent;
            this.guidePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.guidePage.Location = new System.Drawing.Point(6, 3);
            this.guidePage.Name = "guidePage";
            this.guidePage.Size = new System.Drawing.Size(978, 482);
            this.guidePage.TabIndex = 0;
            this.guidePage.TabStop = true;
            this.guidePage.Visible = false;
            this.guidePage.VisibleChanged += new System.EventHandler(this.guidePage_VisibleChanged);
            // 
            // NavSplitter
            // 
            this.NavSplitter.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.NavSplitter.Dock = System.Windows.Forms.DockStyle.Left;
            this.NavSplitter.GlyphSkin = "SplitterGlyph";
            this.NavSplitter.Location = new System.Drawing.Point(0, 3);
            this.NavSplitter.Name = "NavSplitter";
            this.NavSplitter.Size = new System.Drawing.Size(6, 482);
            this.NavSplitter.TabIndex = 0;
            this.NavSplitter.TabStop = false;
            this.NavSplitter.Visible = false;
            // 
            // MenuPdfListView
            // 
            this.MenuPdfListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hereToolStripMenuItem});
            this.MenuPdfListView.Name = "MenuPdfListView";
            this.MenuPdfListView.ShowImageMargin = false;
            this.MenuPdfListView.Size = new System.Drawing.Size(76, 26);
            this.MenuPdfListView.Opening += new System.ComponentModel.CancelEventHandler(this.MenuPdfListView_Opening);
            // 
            // hereToolStripMenuItem
            // 
            this.hereToolStripMenuItem.Name = "hereToolStripMenuItem";
            this.hereToolStripMenuItem.Size = new System.Drawing.Size(75, 22);
            this.hereToolStripMenuItem.Text = "勿删";
            // 
            // menuTextBox
            // 
            this.menuTextBox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemInsTxtBox});
            this.menuTextBox.Name = "menuTextBox";
            this.menuTextBox.ShowImageMargin = false;
            this.menuTextBox.Size = new System.Drawing.Size(139, 48);
            // 
            // MenuItemInsTxtBox
            // 
            this.MenuItemInsTxtBox.Name = "MenuItemInsTxtBox";
            this.MenuItemInsTxtBox.Size = new System.Drawing.Size(138, 22);
            this.MenuItemInsTxtBox.Text = "Insert Text Box";
            this.MenuItemInsTxtBox.ToolTipText = "Insert a text box to the document.";
            this.MenuItemInsTxtBox.Click += new System.EventHandler(this.MenuItemInsTxtBox_Click);
            // 
            // tpHome
            // 
            this.tpHome.GControls.Add(this.rbGbCnerHome);
            this.tpHome.GControls.Add(this.rbGbCnerHomeRegister);
            this.tpHome.GControls.Add(this.rbGbCnerHomeFeedBack);
            this.tpHome.GControls.Add(this.rbGbCnerHomeUpgrade);
            this.tpHome.Location = new System.Drawing.Point(0, 0);
            this.tpHome.Margin = new System.Windows.Forms.Padding(0);
            this.tpHome.Name = "tpHome";
            this.tpHome.Size = new System.Drawing.Size(984, 98);
            this.tpHome.TabStop = false;
            this.tpHome.Text = "Home";
            // 
            // rbGbCnerHome
            // 
            this.rbGbCnerHome.BackColor = System.Drawing.Color.Transparent;
            this.rbGbCnerHome.DefaultScrollButtonWidth = 13;
            this.rbGbCnerHome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbGbCnerHome.GControls.Add(this.rpHomeTools);
            this.rbGbCnerHome.GControls.Add(this.rpHomeClipboard);
            this.rbGbCnerHome.GControls.Add(this.rpHomeAnno);
            this.rbGbCnerHome.GControls.Add(this.rpHomeMarkups);
            this.rbGbCnerHome.GControls.Add(this.rpHomePencil);
            this.rbGbCnerHome.Location = new System.Drawing.Point(0, 0);
            this.rbGbCnerHome.Margin = new System.Windows.Forms.Padding(0);
            this.rbGbCnerHome.Name = "rbGbCnerHome";
            this.rbGbCnerHome.ReduceOrder = resources.GetString("rbGbCnerHome.ReduceOrder");
            this.rbGbCnerHome.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.rbGbCnerHome.Size = new System.Drawing.Size(765, 98);
            this.rbGbCnerHome.Skins = "RpTopBkg";
            this.rbGbCnerHome.TabIndex = 0;
            this.rbGbCnerHome.TabStop = false;
            // 
            // rpHomeTools
            // 
            this.rpHomeTools.BackColor = System.Drawing.Color.Transparent;
            this.rpHomeTools.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.rpHomeTools.BottomLabelSkin = "";
            this.rpHomeTools.Dock = System.Windows.Forms.DockStyle.Left;
            this.rpHomeTools.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(109)))), ((int)(((byte)(124)))));
            this.rpHomeTools.Items.Add(this.rbHomeHand);
            this.rpHomeTools.Items.Add(this.rbHomeSelTxt);
            this.rpHomeTools.Items.Add(this.rbHomeEditTxt);
            this.rpHomeTools.Items.Add(this.rbHomeEditObj);
            this.rpHomeTools.Items.Add(this.rbHomeEditLink);
            this.rpHomeTools.Location = new System.Drawing.Point(0, 0);
            this.rpHomeTools.MoreBtnVisible = false;
            this.rpHomeTools.MoreButtonSkin = "";
            this.rpHomeTools.Name = "rpHomeTools";
            this.rpHomeTools.OverFlowModeArrowHeight = 46;
            this.rpHomeTools.OverFlowModeTextHeight = 14;
            this.rpHomeTools.Padding = new System.Windows.Forms.Padding(2, 2, 6, 2);
            this.rpHomeTools.Size = new System.Drawing.Size(199, 98);
            this.rpHomeTools.SkinName = "GBToolsBKG";
            this.rpHomeTools.TabIndex = 1;
            this.rpHomeTools.TabStop = false;
            this.rpHomeTools.Text = "Tools";
            // 
            // rbHomeHand
            // 
            this.rbHomeHand.ArrowAreaSkin = "ArrowGlyph";
            this.rbHomeHand.AutoCheck = true;
            this.rbHomeHand.CheckAsPressed = false;
            this.rbHomeHand.Enabled = false;
            this.rbHomeHand.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbHomeHand.GroupIndex = 1;
            this.rbHomeHand.LargeModeArrowAreaHeight = 14;
            this.rbHomeHand.LargeModeControlHeight = 66;
            this.rbHomeHand.LargeModeTextAreaHeight = 14;
            this.rbHomeHand.Location = new System.Drawing.Point(2, 2);
            this.rbHomeHand.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.rbHomeHand.Name = "rbHomeHand";
            this.rbHomeHand.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbHomeHand.RibbonGlyphSkins = "HomeHandGlyph";
            this.rbHomeHand.SizeDefinition = "Large,Middle";
            this.rbHomeHand.TabIndex = 0;
            this.rbHomeHand.TabStop = true;
            this.rbHomeHand.Text = "Hand";
            this.rbHomeHand.TextEffect = WUL.Forms.TextEffect.MatrixHighlight;
            this.rbHomeHand.ToolTip = "Hand tool for pan around the document.";
            this.rbHomeHand.Click += new System.EventHandler(this.rbHomeHand_Click);
            // 
            // rbHomeSelTxt
            // 
            this.rbHomeSelTxt.ArrowAreaSkin = "";
            this.rbHomeSelTxt.AutoCheck = true;
            this.rbHomeSelTxt.CheckAsPressed = false;
            this.rbHomeSelTxt.Checked = true;
            this.rbHomeSelTxt.Enabled = false;
            this.rbHomeSelTxt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbHomeSelTxt.GroupIndex = 1;
            this.rbHomeSelTxt.LargeModeArrowAreaHeight = 14;
            this.rbHomeSelTxt.LargeModeControlHeight = 66;
            this.rbHomeSelTxt.LargeModeControlWidth = 63;
            this.rbHomeSelTxt.LargeModeTextAreaHeight = 14;
            this.rbHomeSelTxt.Location = new System.Drawing.Point(46, 2);
            this.rbHomeSelTxt.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.rbHomeSelTxt.Name = "rbHomeSelTxt";
            this.rbHomeSelTxt.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbHomeSelTxt.RibbonGlyphSkins = "HomeSelectGlyph";
            this.rbHomeSelTxt.SizeDefinition = "Large,Middle";
            this.rbHomeSelTxt.SuperToolTipBackgroundSkin = "PopUpSkin";
            this.rbHomeSelTxt.TabIndex = 0;
            this.rbHomeSelTxt.TabStop = true;
            this.rbHomeSelTxt.Text = "Select Text";
            this.rbHomeSelTxt.TextEffect = WUL.Forms.TextEffect.MatrixHighlight;
            this.rbHomeSelTxt.ToolTip = "Selection tool for text and images.";
            this.rbHomeSelTxt.Click += new System.EventHandler(this.rbHomeSelTxt_Click);
            // 
            // rbHomeEditTxt
            // 
            this.rbHomeEditTxt.ArrowAreaSkin = "";
            this.rbHomeEditTxt.AutoCheck = true;
            this.rbHomeEditTxt.CheckAsPressed = false;
            this.rbHomeEditTxt.Enabled = false;
            this.rbHomeEditTxt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbHomeEditTxt.GroupIndex = 1;
            this.rbHomeEditTxt.LargeModeControlHeight = 66;
            this.rbHomeEditTxt.Location = new System.Drawing.Point(111, 2);
            this.rbHomeEditTxt.Name = "rbHomeEditTxt";
            this.rbHomeEditTxt.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbHomeEditTxt.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Middle;
            this.rbHomeEditTxt.RibbonGlyphSkins = "HomeTxtEditorGlyph";
            this.rbHomeEditTxt.SizeDefinition = "Middle";
            this.rbHomeEditTxt.TabIndex = 2;
            this.rbHomeEditTxt.TabStop = true;
            this.rbHomeEditTxt.Text = "Edit Text";
            this.rbHomeEditTxt.TextEffect = WUL.Forms.TextEffect.MatrixHighlight;
            this.rbHomeEditTxt.ToolTip = "Edit original document text.";
            this.rbHomeEditTxt.Click += new System.EventHandler(this.rbHomeEditTxt_Click);
            // 
            // rbHomeEditObj
            // 
            this.rbHomeEditObj.ArrowAreaSkin = "";
            this.rbHomeEditObj.AutoCheck = true;
            this.rbHomeEditObj.CheckAsPressed = false;
            this.rbHomeEditObj.Enabled = false;
            this.rbHomeEditObj.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbHomeEditObj.GroupIndex = 1;
            this.rbHomeEditObj.LargeModeControlHeight = 66;
            this.rbHomeEditObj.Location = new System.Drawing.Point(111, 24);
            this.rbHomeEditObj.Name = "rbHomeEditObj";
            this.rbHomeEditObj.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbHomeEditObj.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Middle;
            this.rbHomeEditObj.RibbonGlyphSkins = "HomeEditObjGlyph";
            this.rbHomeEditObj.SizeDefinition = "Middle";
            this.rbHomeEditObj.TabIndex = 3;
            this.rbHomeEditObj.TabStop = true;
            this.rbHomeEditObj.Text = "Edit Object";
            this.rbHomeEditObj.TextEffect = WUL.Forms.TextEffect.MatrixHighlight;
            this.rbHomeEditObj.ToolTip = "Move or make changes to object.";
            this.rbHomeEditObj.Click += new System.EventHandler(this.rbHomeEditObj_Click);
            // 
            // rbHomeEditLink
            // 
            this.rbHomeEditLink.ArrowAreaSkin = "";
            this.rbHomeEditLink.AutoCheck = true;
            this.rbHomeEditLink.CheckAsPressed = false;
            this.rbHomeEditLink.Enabled = false;
            this.rbHomeEditLink.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbHomeEditLink.GroupIndex = 1;
            this.rbHomeEditLink.LargeModeControlHeight = 66;
            this.rbHomeEditLink.Location = new System.Drawing.Point(111, 46);
            this.rbHomeEditLink.Name = "rbHomeEditLink";
            this.rbHomeEditLink.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbHomeEditLink.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Middle;
            this.rbHomeEditLink.RibbonGlyphSkins = "InsLinkGlyph";
            this.rbHomeEditLink.SizeDefinition = "Middle";
            this.rbHomeEditLink.TabIndex = 4;
            this.rbHomeEditLink.TabStop = true;
            this.rbHomeEditLink.Text = "Edit Link";
            this.rbHomeEditLink.TextEffect = WUL.Forms.TextEffect.MatrixHighlight;
            this.rbHomeEditLink.ToolTip = "Insert or edit link.";
            this.rbHomeEditLink.Click += new System.EventHandler(this.rbHomeEditLink_Click);
            // 
            // rpHomeClipboard
            // 
            this.rpHomeClipboard.BackColor = System.Drawing.Color.Transparent;
            this.rpHomeClipboard.BorderColor = System.Drawing.Color.Transparent;
            this.rpHomeClipboard.BottomLabelSkin = "";
            this.rpHomeClipboard.Dock = System.Windows.Forms.DockStyle.Left;
            this.rpHomeClipboard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(109)))), ((int)(((byte)(124)))));
            this.rpHomeClipboard.Items.Add(this.rbHomePaste);
            this.rpHomeClipboard.Items.Add(this.rbHomeCut);
            this.rpHomeClipboard.Items.Add(this.rbHomeCopy);
            this.rpHomeClipboard.Items.Add(this.rbHomeSelectAll);
            this.rpHomeClipboard.Location = new System.Drawing.Point(199, 0);
            this.rpHomeClipboard.MoreBtnVisible = false;
            this.rpHomeClipboard.MoreButtonSkin = "Button";
            this.rpHomeClipboard.Name = "rpHomeClipboard";
            this.rpHomeClipboard.OverFlowModeArrowHeight = 46;
            this.rpHomeClipboard.OverFlowModeTextHeight = 14;
            this.rpHomeClipboard.Padding = new System.Windows.Forms.Padding(2, 2, 6, 2);
            this.rpHomeClipboard.Size = new System.Drawing.Size(126, 98);
            this.rpHomeClipboard.SkinName = "GBClipboardBKG";
            this.rpHomeClipboard.TabIndex = 9;
            this.rpHomeClipboard.TabStop = false;
            this.rpHomeClipboard.Text = "Clipboard";
            // 
            // rbHomePaste
            // 
            this.rbHomePaste.ArrowAreaSkin = "";
            this.rbHomePaste.CheckAsPressed = false;
            this.rbHomePaste.DropDownMenuStrip = this.menuTextBox;
            this.rbHomePaste.Enabled = false;
            this.rbHomePaste.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbHomePaste.LargeModeArrowAreaHeight = 14;
            this.rbHomePaste.LargeModeControlHeight = 66;
            this.rbHomePaste.LargeModeTextAreaHeight = 14;
            this.rbHomePaste.Location = new System.Drawing.Point(2, 2);
            this.rbHomePaste.Name = "rbHomePaste";
            this.rbHomePaste.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbHomePaste.RibbonGlyphSkins = "HomePasteGlyph";
            this.rbHomePaste.SizeDefinition = "Large";
            this.rbHomePaste.TabIndex = 0;
            this.rbHomePaste.TabStop = true;
            this.rbHomePaste.Text = "Paste";
            this.rbHomePaste.TextEffect = WUL.Forms.TextEffect.MatrixHighlight;
            this.rbHomePaste.ToolTip = "Paste the contents of the Clipboard.";
            this.rbHomePaste.Click += new System.EventHandler(this.rbHomePaste_Click);
            // 
            // rbHomeCut
            // 
            this.rbHomeCut.ArrowAreaSkin = "";
            this.rbHomeCut.Enabled = false;
            this.rbHomeCut.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbHomeCut.LargeModeControlHeight = 66;
            this.rbHomeCut.Location = new System.Drawing.Point(44, 2);
            this.rbHomeCut.Name = "rbHomeCut";
            this.rbHomeCut.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbHomeCut.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Middle;
            this.rbHomeCut.RibbonGlyphSkins = "HomeCutGlyph";
            this.rbHomeCut.SizeDefinition = "Middle";
            this.rbHomeCut.TabIndex = 0;
            this.rbHomeCut.TabStop = true;
            this.rbHomeCut.Text = "Cut";
            this.rbHomeCut.TextEffect = WUL.Forms.TextEffect.MatrixHighlight;
            this.rbHomeCut.ToolTip = "Cut the selection and put it on the Clipboard.";
            this.rbHomeCut.Click += new System.EventHandler(this.rbHomeCut_Click);
            // 
            // rbHomeCopy
            // 
            this.rbHomeCopy.ArrowAreaSkin = "";
            this.rbHomeCopy.Enabled = false;
            this.rbHomeCopy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbHomeCopy.LargeModeControlHeight = 66;
            this.rbHomeCopy.Location = new System.Drawing.Point(44, 24);
            this.rbHomeCopy.Name = "rbHomeCopy";
            this.rbHomeCopy.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbHomeCopy.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Middle;
            this.rbHomeCopy.RibbonGlyphSkins = "HomeCopyGlyph";
            this.rbHomeCopy.SizeDefinition = "Middle";
            this.rbHomeCopy.TabIndex = 0;
            this.rbHomeCopy.TabStop = true;
            this.rbHomeCopy.Text = "Copy";
            this.rbHomeCopy.TextEffect = WUL.Forms.TextEffect.MatrixHighlight;
            this.rbHomeCopy.ToolTip = "Copy the selection and put it on the Clipboard.";
            this.rbHomeCopy.Click += new System.EventHandler(this.rbHomeCopy_Click);
            // 
            // rbHomeSelectAll
            // 
            this.rbHomeSelectAll.ArrowAreaSkin = "";
            this.rbHomeSelectAll.Enabled = false;
            this.rbHomeSelectAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbHomeSelectAll.LargeModeControlHeight = 66;
            this.rbHomeSelectAll.Location = new System.Drawing.Point(44, 46);
            this.rbHomeSelectAll.Name = "rbHomeSelectAll";
            this.rbHomeSelectAll.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbHomeSelectAll.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Middle;
            this.rbHomeSelectAll.RibbonGlyphSkins = "HomeSelectPageGlyph";
            this.rbHomeSelectAll.SizeDefinition = "Middle";
            this.rbHomeSelectAll.TabIndex = 0;
            this.rbHomeSelectAll.TabStop = true;
            this.rbHomeSelectAll.Text = "Select All";
            this.rbHomeSelectAll.TextEffect = WUL.Forms.TextEffect.MatrixHighlight;
            this.rbHomeSelectAll.ToolTip = "Select all contents of the current page.";
            this.rbHomeSelectAll.Click += new System.EventHandler(this.rbHomeSelectPage_Click);
            // 
            // rpHomeAnno
            // 
            this.rpHomeAnno.BackColor = System.Drawing.Color.Transparent;
            this.rpHomeAnno.BorderColor = System.Drawing.Color.Transparent;
            this.rpHomeAnno.BottomLabelSkin = "";
            this.rpHomeAnno.Dock = System.Windows.Forms.DockStyle.Left;
            this.rpHomeAnno.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(109)))), ((int)(((byte)(124)))));
            this.rpHomeAnno.Items.Add(this.rbHomeInsNote);
            this.rpHomeAnno.Items.Add(this.rbHomeHighlight);
            this.rpHomeAnno.Items.Add(this.rbHomeUnderline);
            this.rpHomeAnno.Items.Add(this.rbHomeStrike);
            this.rpHomeAnno.Location = new System.Drawing.Point(325, 0);
            this.rpHomeAnno.MoreBtnVisible = false;
            this.rpHomeAnno.MoreButtonSkin = "Button";
            this.rpHomeAnno.Name = "rpHomeAnno";
            this.rpHomeAnno.OverFlowModeArrowHeight = 46;
            this.rpHomeAnno.OverFlowModeTextHeight = 14;
            this.rpHomeAnno.Padding = new System.Windows.Forms.Padding(2, 2, 6, 2);
            this.rpHomeAnno.Size = new System.Drawing.Size(177, 98);
            this.rpHomeAnno.SkinName = "GBAnnotationsBKG";
            this.rpHomeAnno.TabIndex = 3;
            this.rpHomeAnno.TabStop = false;
            this.rpHomeAnno.Text = "Annotations";
            // 
            // rbHomeInsNote
            // 
            this.rbHomeInsNote.ArrowAreaSkin = "ArrowGlyph";
            this.rbHomeInsNote.CheckAsPressed = false;
            this.rbHomeInsNote.DropDownMenuStrip = this.menuTextBox;
            this.rbHomeInsNote.Enabled = false;
            this.rbHomeInsNote.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbHomeInsNote.IsWordWrap = true;
            this.rbHomeInsNote.LargeModeArrowAreaHeight = 14;
            this.rbHomeInsNote.LargeModeControlHeight = 66;
            this.rbHomeInsNote.LargeModeControlWidth = 69;
            this.rbHomeInsNote.LargeModeTextAreaHeight = 14;
            this.rbHomeInsNote.Location = new System.Drawing.Point(2, 2);
            this.rbHomeInsNote.MediumModeTextAreaWidth = 0;
            this.rbHomeInsNote.Name = "rbHomeInsNote";
            this.rbHomeInsNote.RibbonBackgroundSkins = "SplitBtnBKG";
            this.rbHomeInsNote.RibbonGlyphSkins = "HomeInsStickyGlyph";
            this.rbHomeInsNote.SizeDefinition = "Large";
            this.rbHomeInsNote.TabIndex = 0;
            this.rbHomeInsNote.TabStop = true;
            this.rbHomeInsNote.Text = "Insert Sticky/nNote";
            this.rbHomeInsNote.TextEffect = WUL.Forms.TextEffect.MatrixHighlight;
            this.rbHomeInsNote.ToolTip = "Insert a sticky note to the document.";
            this.rbHomeInsNote.Click += new System.EventHandler(this.rbHomeInsNote_Click);
            // 
            // rbHomeHighlight
            // 
            this.rbHomeHighlight.ArrowAreaSkin = "";
            this.rbHomeHighlight.AutoCheck = true;
            this.rbHomeHighlight.CheckAsPressed = false;
            this.rbHomeHighlight.Enabled = false;
            this.rbHomeHighlight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbHomeHighlight.GroupIndex = 4;
            this.rbHomeHighlight.LargeModeControlHeight = 66;
            this.rbHomeHighlight.Location = new System.Drawing.Point(71, 2);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }
    }
}
