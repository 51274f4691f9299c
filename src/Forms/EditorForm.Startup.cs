/*
 * Sets up the editor window and keeps its registration state in step with a product-registration
 * check client. InitializeProject creates EditorProj, the menu-state manager, the Quick Access
 * Toolbar, the ribbon font lists and the file-tab panel. EditorForm_Load then builds the content
 * views and search status bar and subscribes to project, update and registration events. OnLoad
 * runs the Load handlers before LoadLanguage relabels the menus. Results from the background check
 * are marshalled back through BeginInvoke to CBSCheck, and canUpgradeGloble plus
 * registerMgr.Registered decide which Register, Feedback and Upgrade buttons UpdateRegistControl
 * shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using WUL.Localization;
using WUL.Utils;
using System.IO;
using PdfEditor.BLL;
using PdfEditor.Base;
using PdfEditor.Controls;
using System.Diagnostics;
using PdfEditor.Utils;
using PdfEditor.Forms;
using nsPDFEditor_CLR;
using PdfEditor.Controls.Search;
using Syromex.CBS;
namespace PdfEditor.Forms
{
    public partial class EditorForm : BaseForm
    {
        /// <summary>
        /// The menu manager may raise StateChange from any thread. Invoke runs ModifyMenuState
        /// synchronously on the UI thread, so the caller waits until the menus are updated. On the
        /// UI thread the method is called directly and the lambda goes unused.
        /// </summary>
        private void menuMgr_StateChange(StateType stateType)
        {
            MethodInvoker method = (() => { ModifyMenuState(stateType); });
            if (InvokeRequired)
                Invoke(method);
            else
                ModifyMenuState(stateType);
        }
        
        /// <summary>
        /// False when no document is open, so callers need no separate null check on
        /// EditorProj.Document.
        /// </summary>
        private bool IsCanUndo()
        {
            return EditorProj.Document != null && EditorProj.Document.CanUndo;
        }

        private bool IsCanRedo()
        {
            return EditorProj.Document != null && EditorProj.Document.CanRedo;
        }

        /// <summary>
        /// A new, never-saved file counts as saveable even when the document reports CanSave as
        /// false. With no document this returns false.
        /// </summary>
        private bool IsCanSave()
        {
            return EditorProj.Document != null && (EditorProj.Document.CanSave || EditorProj.IsNewFile);
        }

        private void DefineToolBarLayout()
        {
            // The ribbon parses this string to place the formatting controls: one large group with
            // the font combo on the first row and bold, italic, colour, size and font zoom on the
            // second.
            rtbFmtFont.LayoutDefinition =
                "[{Large,[{Row1,[cbForFont]},{Row2,[rbForBold,rbForItalic,rsForColor,cbFontSize,rbForFontZoomOut,rbForFontZoomIn]}]},]";
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event, so EditorForm_Load has already built the views
            // when the menus are relabelled below.
            base.OnLoad(e);

            //  LoadLanguage must after "EditorForm_Load"
            LoadLanguage();
        }

        #region Language

        /// <summary>
        /// load language
        /// </summary>
        private void LoadLanguage()
        {
            //Edit Menu
            MenuItemDelWatermark.Text = ML.GetText("Menu_MenuWatermark_MenuItemDelWatermark", "Delete Watermark");
            // Each ML.GetText call pairs a resource key with the literal used as its default text,
            // and the result is assigned to the menu item's Text.
            replaceWatermarkToolStripMenuItem1.Text = ML.GetText("Menu_MenuWatermark_replaceWatermarkToolStripMenuItem1", "Update Watermark");

            MenuItemStackH.Text = ML.GetText("Menu_menuStackWnd_MenuItemStackH", "Tile Horizontally");
            MenuItemStackV.Text = ML.GetText("Menu_menuStackWnd_MenuItemStackV", "Tile Vertically");

            MenuItemInsTxtBox.Text = ML.GetText("Menu_menuTextBox_MenuItemInsTxtBox", "Insert Text Box");

            MenuItemPencilEraser.Text = ML.GetText("Menu_MenuPencil_MenuItemPencilEraser", "Pencil Eraser");

            MenuItemInsEditLink.Text = ML.GetText("Menu_menuInsLink_MenuItemInsEditLink", "Edit Link");

            MenuItemRemoveAccess.Text = ML.GetText("Menu_MenuQATEx_MenuItemRemoveAccess", "Remove from Quick Access Toolbar");
            MenuItemAddQuickAccess.Text = ML.GetText("Menu_MenuQATEx_MenuItemAddQuickAccess", "Add to Quick Access Toolbar");
            MenuItemAddGroupQucikAccess.Text = ML.GetText("Menu_MenuQATEx_MenuItemAddGroupQucikAccess", "Add Group to Quick Access Toolbar");
            MenuItemShowAccess.Text = ML.GetText("Menu_MenuQATEx_MenuItemShowAccess", "Show Quick Access Toolbar Below the Ribbon");
            MenuItemMinimizeRibbon.Text = ML.GetText("Menu_MenuQATEx_MenuItemMinimizeRibbon", "Minimize the Ribbon");

            //Help Menu
            MenuItemOnlineHelp.Text = ML.GetText("Menu_Menuhelp_MenuItemOnlineHelp", "Online Help");
            MenuItemPurchase.Text = ML.GetText("Menu_Menuhelp_MenuItemPurchase", "Purchase");
            MenuItemRegister.Text = ML.GetText("Menu_Menuhelp_MenuItemRegister", "Register");
            MenuItemSupportCenter.Text = ML.GetText("Menu_Menuhelp_MenuItemSupportCenter", "Support Center");
            MenuItemContact.Text = ML.GetText("Menu_Menuhelp_MenuItemContact", "Contact Customer Service");
            MenuItemProductPage.Text = ML.GetText("Menu_Menuhelp_MenuItemProductPage", "Product Page");
            MenuItemUpdates.Text = ML.GetText("Menu_Menuhelp_MenuItemUpdates", "Check for updates");
            MenuItemHelper.Text = ML.GetText("Menu_Menuhelp_MenuItemHelper", "Helper");
            MenuItemAbout.Text = ML.GetText("Menu_Menuhelp_MenuItemAbout", "About");

            //Status bar
            MenuItemProcess.Text = ML.GetText("Menu_MenuBottomTS_MenuItemProcess", "Process");
            MenuItemFirstPage.Text = ML.GetText("Menu_MenuBottomTS_MenuItemFirstPage", "First Page");
            MenuItemPreviousPage.Text = ML.GetText("Menu_MenuBottomTS_MenuItemPreviousPage", "Previous Page");
            MenuItemGotoPage.Text = ML.GetText("Menu_MenuBottomTS_MenuItemGotoPage", "Go to Page");
            MenuItemNextPage.Text = ML.GetText("Menu_MenuBottomTS_MenuItemNextPage", "Next Page");
            MenuItemLastPage.Text = ML.GetText("Menu_MenuBottomTS_MenuItemLastPage", "Last Page");
            MenuItemSingle.Text = ML.GetText("Menu_MenuBottomTS_MenuItemSingle", "Single");
            MenuItemContinuous.Text = ML.GetText("Menu_MenuBottomTS_MenuItemContinuous", "Continuous");
            MenuItemFacing.Text = ML.GetText("Menu_MenuBottomTS_MenuItemFacing", "Facing");
            MenuItemFacingContinuous.Text = ML.GetText("Menu_MenuBottomTS_MenuItemFacingContinuous", "Facing Continuous");
            MenuItemPercentList.Text = ML.GetText("Menu_MenuBottomTS_MenuItemPercentList", "10%-600% List");
            MenuItemFitWidth.Text = ML.GetText("Menu_MenuBottomTS_MenuItemFitWidth", "Fit Width");
            MenuItemFitPage.Text = ML.GetText("Menu_MenuBottomTS_MenuItemFitPage", "Fit Page");
            MenuItemZoomSlider.Text = ML.GetText("Menu_MenuBottomTS_MenuItemZoomSlider", "Zoom Slider");
            MenuItemBMSingle.Text = ML.GetText("Menu_MenuBmPageMode_MenuItemBMSingle", "Single");
            MenuItemBMContinuous.Text = ML.GetText("Menu_MenuBmPageMode_MenuItemBMContinuous", "Continuous");
            MenuItemBMFacing.Text = ML.GetText("Menu_MenuBmPageMode_MenuItemBMFacing", "Facing");
            MenuItemBMFacingCon.Text = ML.GetText("Menu_MenuBmPageMode_MenuItemBMFacingCon", "Facing Continuous");

        }
        #endregion
        /// <summary>
        /// Starts a registration check only for a registered, non-beta build. CheckOnStart tells
        /// the client this is the launch check, while CheckAfterRegisted sends CheckOnRegister.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The result is handled only if EditorForm_Load subscribed to CheckComplete, which it
            // does only for non-beta builds with LeftDay of 15 or less.
            if (registerMgr.Registered)
            {
                if (AppEnvironment.VersionType != VersionType.Beta)
                    ProductClient.RegCheck(registerMgr.Email, CommonTools.GetMultilanguageName(), RegCheckType.CheckOnStart);
            }

        }

        private void EditorForm_Disposed(object sender, EventArgs e)
        {
            // Detaching these handlers stops the check client and the register manager from
            // calling into a disposed form. Removing a delegate that was never added is a no-op,
            // so this is fine when Load skipped the subscriptions.
            ProductClient.CheckComplete -= new RegCheckCallBack(CBSRegCheckClient_CheckComplete);
            if (registerMgr != null)
            {
                registerMgr.RegisterChanged -= new Register.RegisterEventHandle(registerMgr_RegisterChanged);
            }
            
        }

       /// <summary>
       /// The completion callback can arrive on a non-UI thread. BeginInvoke needs a live window
       /// handle, hence the guard, and it queues CBSCheck without blocking the client.
       /// </summary>
       private void CBSRegCheckClient_CheckComplete(Syromex.CBS.RegCheckResult CheckResult, string Message)
        {
            if (!this.IsDisposed && this.IsHandleCreated)
                this.BeginInvoke(new RegCheckCallBack(CBSCheck), CheckResult, Message);
        }

        private void CBSCheck(Syromex.CBS.RegCheckResult CheckResult, string Message)
        {
            // The form can be disposed between queuing and running, so disposal is checked again
            // here.
            if (this.IsDisposed)
                return;
            // OK, Warning and Error all go to CBSCheckOk, which acts only on Warning. Quit forces
            // the unregister path, and any other value is ignored.
            switch (CheckResult)
            {
                case RegCheckResult.OK:
                case RegCheckResult.Warning:
                case RegCheckResult.Error:
                    CBSCheckOk(CheckResult, Message);
                    break;
                case RegCheckResult.Quit:
                    CBSCheckQuit(CheckResult, Message);
                    break;
                default:
                    break;
            }
        }

        private void CBSCheckOk(Syromex.CBS.RegCheckResult CheckResult, string Message)
        {
            // A dialog appears only for a Warning result when the ShowVictimInfo setting is on; OK
            // and Error change nothing.
            if ((CheckResult == RegCheckResult.Warning) && AppSetting.Insance.ShowVictimInfo)
            {
                using (CBSRegChecker.VictimForm vf = new CBSRegChecker.VictimForm(Message))
                {
                    // With the owner minimized, the default owner-relative position would not be
                    // useful, so the dialog is centred on the screen.
                    if (this.WindowState == FormWindowState.Minimized)
                        vf.StartPosition = FormStartPosition.CenterScreen;
                    vf.ShowDialog(this);
                }
            }
        }

        private void CBSCheckQuit(Syromex.CBS.RegCheckResult CheckResult, string Message)
        {
            // The form unregisters first so that SetTitle shows the unregistered state before any
            // dialog opens.
            registerMgr.DoUnregistered();
            SetTitle();

            // Both dialogs are modal and shown in order: the failure message, then the
            // registration form. Both are disposed together when the block ends.
            using (CBSRegChecker.FailRegisterForm failRegister = new CBSRegChecker.FailRegisterForm(Message))
            using (RegisterForm registerForm = new RegisterForm())
            {
                if (this.WindowState == FormWindowState.Minimized)
                {
                    failRegister.StartPosition = FormStartPosition.CenterScreen;
                    registerForm.StartPosition = FormStartPosition.CenterScreen;
                }

                failRegister.ShowDialog(this);
                registerForm.ShowDialog(this);
            }

            // A new check runs only if the user registered again in the dialog.
            CheckAfterRegisted();

        }

        private void CheckAfterRegisted()
        {
            if (registerMgr.Registered)
            {
                if (AppEnvironment.VersionType != VersionType.Beta)
                    ProductClient.RegCheck(registerMgr.Email, CommonTools.GetMultilanguageName(), RegCheckType.CheckOnRegister);
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor and then stores the paths for later opening; it
        /// does not open any file here.
        /// </summary>
        public EditorForm(string[] pdfFileNames)
            : this()
        {
            this.pdfFileNames = pdfFileNames;
        }

        private void pdfListView_Scroll(object sender, ScrollEventArgs e)
        {
            // After each scroll, the list view works out which pages have become visible and need
            // rendering.
            pdfListView.GetNeedRenderPages();
        }

        public EditorProj EditorProj
        {
            get;
            // Assigned once in InitializeProject. Almost every handler in this form reads it, so
            // it must exist before Load.
            private set;
        }

        public PageStatus PageStatus
        {
            get { return PdfListView.PageStatus; }
        }

        /// <summary>
        /// Order matters: views are built before InitSearchStatusBar attaches to pdfListView and
        /// EditorProj events. SetReactionMenu(false) hides the format tab until it is needed.
        /// </summary>
        private void EditorForm_Load(object sender, EventArgs e)
        {
            Trace.WriteLine("EditorForm_Load");
            LiveUpdate.LiveUpdate.SetUpdatePeriod(Config.Instance.update.UpdatePeriod);
            InitContentViews();

            InitSearchStatusBar();
            SetReactionMenu(false);
            // NeedOwnerPwdChanged now has two handlers: this one updates menu state and the one
            // added in InitializeProject toggles the protected-view panel.
            EditorProj.NeedOwnerPwdChanged += new EventHandler(Document_NeedOwnerPwdChanged);
            EditorProj.ViewJump.CurrentViewChangedEvent += new ViewJumpMgr.CurrentViewChangedEventHandler(ViewJump_CurrentViewChangedEvent);

            // In a beta build that is not yet known to be upgradeable, the update check runs on a
            // thread-pool thread through the delegate's BeginInvoke. No callback is passed, and
            // the result arrives through CheckAppCanUpdateEvent.
            if (AppEnvironment.VersionType == VersionType.Beta && !canUpgradeGloble)
            {
                LiveUpdate.LiveUpdate.CheckAppCanUpdateEvent += new LiveUpdate.LiveUpdate.CheckAppCanUpdateEventHandler(LiveUpdate_CheckAppCanUpdate);

                LiveUpdate.LiveUpdate.AsycCheckAppCanUpdteHandler ACUpdate = new LiveUpdate.LiveUpdate.AsycCheckAppCanUpdteHandler(LiveUpdate.LiveUpdate.CheckCanAppUpdate);
                ACUpdate.BeginInvoke(AppSetting.ProductId, RegisterMgr.Singleton.Email, CommonTools.GetVersion(CommonTools.GetAppVersion(), 3), null, null);
            }
            SetTitle();
            UpdateRegistControl();
            // Registration changes and check results are handled only for non-beta builds close to
            // expiry. For example, LeftDay 30 leaves both unsubscribed, so OnShown's check result
            // is never processed.
            if (AppEnvironment.VersionType != VersionType.Beta && registerMgr.LeftDay <= 15)
            {
                registerMgr.RegisterChanged += new Register.RegisterEventHandle(registerMgr_RegisterChanged);
                ProductClient.CheckComplete += new RegCheckCallBack(CBSRegCheckClient_CheckComplete);
            }
        }

        private void ViewJump_CurrentViewChangedEvent(bool isAddNewView)
        {
            // Next is disabled whenever the change added a new view, whatever CanNextView says.
            // Previous follows CanPrevView alone.
            rbViewNext.Enabled = !isAddNewView && EditorProj.ViewJump.CanNextView;
            rbViewPrevious.Enabled = EditorProj.ViewJump.CanPrevView;
        }

        private void LiveUpdate_CheckAppCanUpdate(bool canUpdate)
        {
            // The update result comes from a worker thread; Invoke blocks that thread until the
            // UI-thread handler finishes.
            if (InvokeRequired)
            {
                Invoke(new LiveUpdate.LiveUpdate.CheckAppCanUpdateEventHandler(CheckCanUpdateEnd), canUpdate);
                return;
            }
            else
                CheckCanUpdateEnd(canUpdate);
        }

        private void CheckCanUpdateEnd(bool canUpdate)
        {
            // The result is applied only while a file is loaded; otherwise canUpgradeGloble keeps
            // its previous value.
            if (EditorProj.Loaded)
            {
                canUpgradeGloble = canUpdate;
                UpdateRegistControl();
            }
        }

        private void Document_NeedOwnerPwdChanged(object sender, EventArgs e)
        {
            menuMgr.SetMenuState(StateType.PermissionChange);
        }

        /// <summary>
        /// Handlers are attached before the other Init methods run, so events raised during set-up
        /// reach them.
        /// </summary>
        private void InitializeProject()
        {
            editorFormMgr = EditorFormMgr.Instance;
            registerMgr = RegisterMgr.Singleton;
            DefineToolBarLayout();

            GotFocus += new EventHandler(EditorForm_GotFocus);
            Disposed += new EventHandler(EditorForm_Disposed);

            menuMgr = new MenuStateMgr();
            menuMgr.StateChange += new MenuStateMgr.StateChangeEventHandler(menuMgr_StateChange);


            EditorProj = new EditorProj();
            EditorProj.FileLoaded += new EventHandler(EditorProj_FileLoaded);
            EditorProj.FileClosed += new EventHandler(EditorProj_FileClosed);
            EditorProj.NeedOwnerPwdChanged += new EventHandler(EditorProj_NeedOwnerPwdChanged);
            EditorProj.CurrentSelectObjChanged += new EventHandler(EditorProj_CurrentSelectObjChanged);
            // The form's horizontal DPI becomes the page-rendering default, truncated to an int:
            // 96 on a standard display, 144 at 150% scaling.
            using (Graphics g = CreateGraphics())
            {
                LibPdfPage.DefaultDpi = (int)g.DpiX; 
            }

            // InitQAT, InitRibbon and InitFileTabPanel only need the project and managers created
            // above.
            InitQAT();
            InitRibbon();
            InitFileTabPanel();
        }

        private void EditorProj_NeedOwnerPwdChanged(object sender, EventArgs e)
        {
            // Shows the protected-view bar while the document is opened with user permissions
            // only.
            pnlProtectedView.Visible = EditorProj.PermissionInstance.IsUserPerssion;
        }
        private void EditorForm_GotFocus(object sender, EventArgs e)
        {
            // The guard keeps the Items lookup from running with no file or no current page. The
            // paste state is read from the item at CurPageIndex.
            if (EditorProj.Loaded && pdfListView != null && pdfListView.CurrentPage != null)
            {
                rbHomePaste.Enabled = pdfListView.Items[EditorProj.CurPageIndex].CanPaste();
            }
            // Every time this window gains focus, its project is marked as the current editing
            // project.
            EditorProj.CurrentEditProj = EditorProj;
        }

        private void registerMgr_RegisterChanged(object sender, Forms.Register.RegisterEventArgs e)
        {
            SetTitle();
            // Only a change to Registered strips registration watermarks; the title and ribbon
            // buttons refresh for any change.
            if (e.RegisterType == Register.RegisterType.Registered)
            {
                UpdateRegistWatermark();
            }
            UpdateRegistControl();
        }

        /// <summary>
        /// Register buttons appear only in non-beta, unregistered builds. Feedback is shown unless
        /// the build is beta and upgradeable, and Upgrade is shown exactly then. So on every ribbon
        /// tab exactly one of Feedback and Upgrade is visible: a beta build with canUpgradeGloble
        /// true shows Upgrade, and any other combination shows Feedback.
        /// </summary>
        private void UpdateRegistControl()
        {
            bool reg = registerMgr.Registered;
            bool beta = (AppEnvironment.VersionType == VersionType.Beta);
            rbGbCnerHomeRegister.Visible = !beta && !reg;
            rbGbCnerInsRegister.Visible = !beta && !reg;
            rbGbCnerPagesRegister.Visible = !beta && !reg;
            rbGbCnerViewRegister.Visible = !beta && !reg;
            rbGbCnerConvRegister.Visible = !beta && !reg;
            rbGbCnerForRegister.Visible = !beta && !reg;

            rbGbCnerHomeFeedBack.Visible = !beta || !canUpgradeGloble;
            rbGbCnerInsFeedBack.Visible = !beta || !canUpgradeGloble;
            rbGbCnerPageFeedBack.Visible = !beta || !canUpgradeGloble;
            rbGbCnerViewFeedBack.Visible = !beta || !canUpgradeGloble;
            rbGbCnerConvFeedBack.Visible = !beta || !canUpgradeGloble;
            rbGbCnerForFeedback.Visible = !beta || !canUpgradeGloble;

            rbGbCnerHomeUpgrade.Visible = beta && canUpgradeGloble;
            rbGbCnerInsUpgrade.Visible = beta && canUpgradeGloble;
            rbGbCnerPageUpgrade.Visible = beta && canUpgradeGloble;
            rbGbCnerViewUpgrade.Visible = beta && canUpgradeGloble;
            rbGbCnerConvUpgrade.Visible = beta && canUpgradeGloble;
            rbGbCnerForUpgrade.Visible = beta && canUpgradeGloble;
        }

        private void UpdateRegistWatermark()
        {
            if (EditorProj.Loaded)
            {
                // The view is redrawn only when RemoveRegisterWatermarks returns true. With no
                // file loaded, nothing is touched.
                if (EditorProj.Document.WatermarkMgr.RemoveRegisterWatermarks())
                    UpdateUI();
            }
        }

        private void InitSearchStatusBar()
        {
            // 绑定 搜索面板相关事件
            txtCurrPage.LostFocus += new EventHandler(txtCurrPage_LostFocus);
            EditorProj.CurrentPageIndexChanged += new EventHandler(EditorProj_CurrentPageIndexChanged);
            pdfListView.PageSizeChanged += new EventHandler(pdfListView_PageSizeChanged);

            // One fast-search instance is kept for the project. Its results and completion are
            // raised through the two events below.
            searchCache = new DocSearch(EditorProj, SearchType.FastSearch);
            searchCache.GetSearchResult += new DocSearch.DocSearchEventHandler(searchCache_GetSearchResult);
            searchCache.SearchOver += new EventHandler(searchCache_SearchOver);
        }

        private void txtCurrPage_LostFocus(object sender, EventArgs e)
        {
            if (EditorProj.Loaded)
            {
                // Losing focus discards whatever was typed and restores the current page in
                // 1-based form, so CurPageIndex 0 shows "1".
                txtCurrPage.Text = (EditorProj.CurPageIndex + 1).ToString();
            }
        }

        private void pdfListView_PageSizeChanged(object sender, EventArgs e)
        {
            // When the trackbar itself changed the zoom, isTrackBarTrigger stops the trackbar from
            // being written back. Otherwise a zoom of 1.25 becomes 125 and is mapped through
            // ZoomToTabValue.
            if (!isTrackBarTrigger)
            {
                tbZoom.Value = ZoomToTabValue(Convert.ToInt32(pdfListView.Zoom * 100));
            }
        }

        void searchCache_GetSearchResult(DocSearchEventArgs args)
        {
            // Only fast-search results are handled. Invoke moves the work to the UI thread and
            // blocks the search thread until it is done.
            if(args.SearchTypeOjb == SearchType.FastSearch )
                this.Invoke(new DocSearch.DocSearchEventHandler(FastSearchResult),args);
        }

        void FastSearchResult(DocSearchEventArgs args)
        {
            // PageNumber is 1-based, so 1 is subtracted to get the list index. The first highlight
            // on that page supplies p3 as the position to scroll to. All highlights are then
            // handed to the view for drawing.
            if(!args.IsNoResultInDoc)
            {
                // 到对应界面的 找到位置
                pdfListView.LocateToPage(args.HighLightPage.PageNumber - 1, args.HighLightObj[args.HighLightPage][0].p3);
                pdfListView.SearchResultHighlightRects = args.HighLightObj;

            }
            else
            {
                MsgForm.ShowMsg(this, ML.GetText("INFO_Search_NoResult", "已完成文档搜索，未找到匹配项目."));
                this.Activate();
            }
        }

       
        void searchCache_SearchOver(object sender, EventArgs e)
        {
            // The end of the search is marshalled to the UI thread, and SynFastSearchState
            // receives false.
            this.Invoke(new DocSearch.FastSearchEndEventHandler(SynFastSearchState), false);
        }

        void EditorProj_CurrentPageIndexChanged(object sender, EventArgs e)
        {
            CurrPageChange();
        }


        private void InitFileTabPanel()
        {
            // The panel starts hidden and is added to the form's GControls collection. Glyph
            // buttons run the given click handler, while tab buttons host a control of the generic
            // type with the given data object. Print gets a PrintData wrapping the project instead
            // of the project itself. The same key is passed twice, and UpdateFileTabItemStatus
            // later looks items up by that key in DicGControls. RefreshLayout runs once after all
            // items are added.
            fileTabPanel = new FileTabPanel();
            fileTabPanel.Visible = false;
            this.GControls.Add(fileTabPanel);

            fileTabPanel.AddGlyphButton(saveKey, "SaveGlyph", new EventHandler(saveToolStripMenuItem_Click), saveKey);
            fileTabPanel.AddGlyphButton(saveAsKey, "SaveAsGlyph", new EventHandler(saveAsToolStripMenuItem_Click), saveAsKey);
            fileTabPanel.AddGlyphButton(emailKey, "EmailGlyph", new EventHandler(attachToEamilToolStripMenuItem_Click), emailKey);
            fileTabPanel.AddGlyphButton(exportKey, "ExportGlyph", new EventHandler(exportWordToolStripMenuItem_Click), exportKey);
            fileTabPanel.AddGlyphButton(openKey, "OpenGlyph", new EventHandler(openToolStripMenuItem_Click), openKey);
            fileTabPanel.AddGlyphButton(closeKey, "CloseGlyph", new EventHandler(closeToolStripMenuItem_Click), closeKey);
            fileTabPanel.AddSplit();
            fileTabPanel.AddTabButton<FileProperty>(infoKey, EditorProj, infoKey);
            fileTabPanel.AddTabButton<FileRecent>(recentKey, EditorProj, recentKey);
            fileTabPanel.AddTabButton<PrintControl>(printKey, new PrintData { EditorProj = EditorProj }, printKey);
            fileTabPanel.AddTabButton<FileHelp>(helpKey, EditorProj, helpKey);
            fileTabPanel.AddGlyphButton(optionKey, "OptionGlyph", new EventHandler(settingToolStripMenuItem_Click), optionKey);
            fileTabPanel.AddGlyphButton(exitKey, "ExitGlyph", new EventHandler(quitToolStripMenuItem_Click), exitKey);
            fileTabPanel.RefreshLayout();
        }

        /// <summary>
        /// The keys must match those registered in InitFileTabPanel or the lookups throw. Open,
        /// recent, help, option and exit are not changed here. Print additionally needs the
        /// document's printing permission.
        /// </summary>
        private void UpdateFileTabItemStatus()
        {
            bool loaded = EditorProj.Loaded;
            fileTabPanel.DicGControls[saveKey].Enabled = IsCanSave();
            fileTabPanel.DicGControls[saveAsKey].Enabled = loaded;
            fileTabPanel.DicGControls[emailKey].Enabled = loaded;
            fileTabPanel.DicGControls[exportKey].Enabled = loaded;
            fileTabPanel.DicGControls[closeKey].Enabled = loaded;
            fileTabPanel.DicGControls[infoKey].Enabled = loaded;
            fileTabPanel.DicGControls[printKey].Enabled = loaded && EditorProj.PermissionInstance.IsPrinting;
        }

        private void Print_Click(object sender, EventArgs e)
        {
            PrintPages(null);
        }

        private void InitQAT()
        {
            // Each button gets a glyph, a localized caption, a flag, a click handler, a localized
            // menu text and the key used in DicGcontrol. Open, Save, Undo and Redo take the
            // control key itself as their default menu text.
            qatTop.AddQatButton("", "NormalBtnBKG", "OpenGlyph", ML.GetText("QAT_Open", "打开"), true, new EventHandler(QATOpen), ML.GetText("Menu_Open", ctlOpen), null, ctlOpen);
            qatTop.AddQatButton("", "NormalBtnBKG", "SaveGlyph", ML.GetText("QAT_Save", "保存"), true, new EventHandler(QATSave), ML.GetText("Menu_Save", ctlSave), null, ctlSave);
            qatTop.AddQatButton("", "NormalBtnBKG", "EmailGlyph", ML.GetText("QAT_Email", "电子邮件"), false, new EventHandler(QATEmail), ML.GetText("Menu_Email", "Attach to Email"), null, ctlEmail);
            qatTop.AddQatButton("", "NormalBtnBKG", "QuickPrintGlyph", ML.GetText("QAT_QPrint", "快速打印"), false, new EventHandler(QATQuickPrint), ML.GetText("Menu_QuickPrint", "Quick Print"), null, ctlQPrint);
            qatTop.AddQatButton("", "NormalBtnBKG", "PrintViewGlyph", ML.GetText("QAT_PrintView", "打印预览和打印"), false, new EventHandler(Print_Click), ML.GetText("Menu_PreviewandPrint", "Print Preview and Print"), null, ctlPrint);
            qatTop.AddQatButton("", "NormalBtnBKG", "UndoGlyph", ML.GetText("QAT_Undo", "撤销"), true, new EventHandler(QATUndo), ML.GetText("Menu_Undo", ctlUndo), null, ctlUndo);
            qatTop.AddQatButton("", "NormalBtnBKG", "RedoGlyph", ML.GetText("QAT_Redo", "重做"), true, new EventHandler(QATRedo), ML.GetText("Menu_Redo", ctlRedo), null, ctlRedo);
            qatTop.AddQatButton("", "NormalBtnBKG", "OpenRecentFileGlyph", ML.GetText("QAT_OpenRecent", "打开最近使用过的文件"), false, new EventHandler(QATOpenRecent), ML.GetText("Menu_OpenRecentFile", "Open Recent File"), null, ctlPRecent);
            qatTop.AddMenuSeparator();
            qatTop.AddMenuClickItem(ML.GetText("Menu_MinimizeRibbon", "Minimize the Ribbon"), null, new EventHandler(MiniRibbon), ctlMiniRibbon);
            // With no document yet, Save, Undo, Redo, Email and both print buttons start disabled.
            // Recent files stay enabled, and Open keeps its default state.
            qatTop.DicGcontrol[ctlSave].Enabled = false;
            qatTop.DicGcontrol[ctlUndo].Enabled = false;
            qatTop.DicGcontrol[ctlRedo].Enabled = false;
            qatTop.DicGcontrol[ctlEmail].Enabled = false;
            qatTop.DicGcontrol[ctlQPrint].Enabled = false;
            qatTop.DicGcontrol[ctlPrint].Enabled = false;
            qatTop.DicGcontrol[ctlPRecent].Enabled = true;

        }

        private void InitRibbon()
        {
            this.cbFontSize.LostFocus += new EventHandler(cbFontSize_LostFocus);
            // isFontSetting stays false while the font and size lists are filled and their initial
            // values chosen. It is set to true only at the end.
            this.isFontSetting = false;

            //init font list
            this.cbForFont.Fonts.Clear();
            // Every font from PdfDocument.GetFontList is added with trimmed names. The entry whose
            // name equals the configured TxtFont becomes the selection and oldFontName; if several
            // match, the last one wins. If none match, or the list is empty, the selection and
            // oldFontName are left unchanged.
            List<ClrFontData> fontList = PdfDocument.GetFontList();

            if (fontList.Count > 0)
            {
                foreach (ClrFontData aryFont in fontList)
                {
                    cbForFont.Fonts.Add(new RibbonFontItem(aryFont.FontName.Trim(), 0));
                    if (aryFont.FontName.Trim() == Config.Instance.font.TxtFont.Trim())
                    {
                        cbForFont.SelectedFont = aryFont.FontName.Trim();
                        oldFontName = cbForFont.SelectedFont;
                    }
                }
            }

            float[] ary = ShareDefine.GetFontSizeList();
            {
                for (int i = 0; i < ary.Length; i++)
                {
                    cbFontSize.Items.Add(ary[i]);
                }
                // The configured size is shown and stored as oldFontSize even when it is not one
                // of the listed sizes.
                this.cbFontSize.Text = Config.Instance.font.TxtFontSize.ToString();
                oldFontSize = Config.Instance.font.TxtFontSize;
                this.isFontSetting = true;
            }
        }


        private void SetRibbonExpand(bool isExpand)
        {
            // The collapsed state is mirrored in two places: the Minimize menu item and the
            // show-ribbon button are both checked when the ribbon is not expanded. The glyph skin
            // then follows the button's checked state.
            RibbonTopMenu.Expand = isExpand;
            qatTop.DicMenuItem[ctlMiniRibbon].Checked = !isExpand;
            btnShowRibbon.Checked = !isExpand;

            if (btnShowRibbon.Checked)
            {
                btnShowRibbon.GlyphSkin = "IconbtnShowRibbon(1)";
            }
            else
            {
                btnShowRibbon.GlyphSkin = "IconbtnShowRibbon(0)";
            }
        }

        private void SetReactionMenu(bool visible)
        {
            // To hide the format tab, the previous selection is remembered, the format tab is
            // selected and hidden, and the old tab is re-selected. If the format tab itself was
            // selected, selection falls back to tab 0; for example, selIdx equal to formatIndex
            // becomes 0.
            if (!visible)
            {
                int selIdx = RibbonTopMenu.SelectedIndex;
                RibbonTopMenu.SelectedTab = RibbonTopMenu.TabPages[formatIndex];
                RibbonTopMenu.TabPages[formatIndex].Visible = visible;
                if (selIdx == formatIndex)
                {
                    selIdx = 0;
                }
                RibbonTopMenu.SelectedTab = RibbonTopMenu.TabPages[selIdx];
            }
            else
            {
                // Showing happens only when the tab is hidden, and it then becomes the selected
                // tab. An already visible tab keeps the current selection.
                if (!RibbonTopMenu.TabPages[formatIndex].Visible)
                {
                    RibbonTopMenu.TabPages[formatIndex].Visible = visible;
                    RibbonTopMenu.SelectedTab = RibbonTopMenu.TabPages[formatIndex];
                }
            }
        }

        private void MiniRibbon(Object sender, EventArgs e)
        {
            // Assumes the sender is a ToolStripMenuItem. The check is toggled first, and a checked
            // item means the ribbon is collapsed.
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            menuItem.Checked = !menuItem.Checked;
            SetRibbonExpand(!((bool)menuItem.Checked));
        }

        private void QATQuickPrint(Object sender, EventArgs e)
        {
            // The selected page numbers are 1-based. With nothing selected, the current page is
            // printed alone: CurPageIndex 4 prints page 5.
            List<int> printPagesNum = PdfNavigation.GetlSelectedPageNums();
            if (printPagesNum.Count == 0)
            {
                printPagesNum.Add(EditorProj.CurPageIndex + 1);                
            }

            // A temporary PrintControl loads the pages and prints them straight away, and it is
            // disposed when the block ends.
            using (PrintControl printControl = new PrintControl())
            {
                printControl.DataObject = new PrintData { EditorProj = EditorProj, PageNums = printPagesNum };
                printControl.LoadDatas();
                printControl.QuickPrint();
            }
        }
               
    }
}
