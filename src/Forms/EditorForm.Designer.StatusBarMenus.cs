/*
 * Sets layout, skins, text and event handlers for the ribbon buttons, find box, toolbar context
 * menus, status-bar paging and zoom controls, and the restriction banner, then adds the top-level
 * controls to the form.
 */
namespace PdfEditor.Forms
{
    public partial class EditorForm : BaseForm
    {
        void InitializeComponentPart5()
        {
            this.rbProdPage.TabIndex = 0;
            this.rbProdPage.TabStop = true;
            this.rbProdPage.Text = "Product Page";
            this.rbProdPage.TextEffect = WUL.Forms.TextEffect.Default;
            this.rbProdPage.Click += new System.EventHandler(this.MenuItemProductPage_Click);
            // 
            // rbProdAbout
            // 
            this.rbProdAbout.ArrowAreaSkin = "";
            this.rbProdAbout.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbProdAbout.LargeModeControlHeight = 66;
            this.rbProdAbout.Location = new System.Drawing.Point(57, 24);
            this.rbProdAbout.Name = "rbProdAbout";
            this.rbProdAbout.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbProdAbout.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Large;
            this.rbProdAbout.RibbonGlyphSkins = "AboutGlyph";
            this.rbProdAbout.SizeDefinition = "Middle";
            this.rbProdAbout.TabIndex = 0;
            this.rbProdAbout.TabStop = true;
            this.rbProdAbout.Text = "About";
            this.rbProdAbout.TextEffect = WUL.Forms.TextEffect.Default;
            this.rbProdAbout.Click += new System.EventHandler(this.MenuItemAbout_Click);
            // 
            // btnFile
            // 
            this.btnFile.BackgroundSkin = "RbFile";
            this.btnFile.CheckAsPressed = false;
            this.btnFile.ForeColor = System.Drawing.Color.White;
            this.btnFile.Location = new System.Drawing.Point(2, 28);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(52, 24);
            this.btnFile.TabIndex = 0;
            this.btnFile.Text = "File";
            this.btnFile.CheckedChanged += new System.EventHandler(this.btnFile_CheckedChanged);
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            this.btnFile.VisibleChanged += new System.EventHandler(this.btnFile_VisibleChanged);
            // 
            // txtFlashSearch
            // 
            this.txtFlashSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFlashSearch.BackColor = System.Drawing.Color.Transparent;
            this.txtFlashSearch.Enabled = false;
            this.txtFlashSearch.Location = new System.Drawing.Point(2, 1);
            this.txtFlashSearch.Name = "txtFlashSearch";
            this.txtFlashSearch.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.txtFlashSearch.PlaceHolderStyle = WUL.Ctrls.PlaceHolderStyle.ItalicGray;
            this.txtFlashSearch.PlaceHolderText = "Find";
            this.txtFlashSearch.ReadOnlyBackColor = System.Drawing.Color.Transparent;
            this.txtFlashSearch.Size = new System.Drawing.Size(130, 20);
            this.txtFlashSearch.SkinName = "txtFlashSearchBKG";
            this.txtFlashSearch.TabIndex = 0;
            this.txtFlashSearch.TabStop = false;
            this.txtFlashSearch.TextChanged += new System.EventHandler(this.txtFlashSearch_TextChanged);
            this.txtFlashSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFlashSearch_KeyDown);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.BackgroundSkin = "CheckAsPressBtnBKG";
            this.btnClear.Enabled = false;
            this.btnClear.GlyphSkin = "IconBtnClearSearch";
            this.btnClear.Location = new System.Drawing.Point(112, 1);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(20, 21);
            this.btnClear.TabIndex = 0;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSearchPrev
            // 
            this.btnSearchPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchPrev.BackgroundSkin = "NormalBtnBKG";
            this.btnSearchPrev.Enabled = false;
            this.btnSearchPrev.GlyphSkin = "IconBtnPrev";
            this.btnSearchPrev.Location = new System.Drawing.Point(135, 1);
            this.btnSearchPrev.Name = "btnSearchPrev";
            this.btnSearchPrev.PressOffset = new System.Drawing.Point(0, 0);
            this.btnSearchPrev.Size = new System.Drawing.Size(16, 20);
            this.btnSearchPrev.TabIndex = 0;
            this.btnSearchPrev.ToolTip = "Find the previous occurrence of the text.";
            this.btnSearchPrev.Click += new System.EventHandler(this.btnSearchPrev_Click);
            // 
            // btnSearchNext
            // 
            this.btnSearchNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchNext.BackgroundSkin = "NormalBtnBKG";
            this.btnSearchNext.Enabled = false;
            this.btnSearchNext.GlyphSkin = "IconBtnNext";
            this.btnSearchNext.Location = new System.Drawing.Point(152, 1);
            this.btnSearchNext.Name = "btnSearchNext";
            this.btnSearchNext.PressOffset = new System.Drawing.Point(0, 0);
            this.btnSearchNext.Size = new System.Drawing.Size(16, 20);
            this.btnSearchNext.TabIndex = 0;
            this.btnSearchNext.ToolTip = "Find the next occurrence of the text.";
            this.btnSearchNext.Click += new System.EventHandler(this.btnSearchNext_Click);
            // 
            // MenuQAT
            // 
            this.MenuQATEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemRemoveAccess,
            this.MenuItemAddQuickAccess,
            this.MenuItemAddGroupQucikAccess,
            this.MenuItemShowAccess,
            this.MenuItemMinimizeRibbon});
            this.MenuQATEx.Name = "MenuQAT";
            this.MenuQATEx.ShowImageMargin = false;
            this.MenuQATEx.Size = new System.Drawing.Size(320, 114);
            this.MenuQATEx.Opening += new System.ComponentModel.CancelEventHandler(this.MenuQATEx_Opening);
            // 
            // MenuItemRemoveAccess
            // 
            this.MenuItemRemoveAccess.Name = "MenuItemRemoveAccess";
            this.MenuItemRemoveAccess.Size = new System.Drawing.Size(319, 22);
            this.MenuItemRemoveAccess.Text = "Remove from Quick Access Toolbar";
            this.MenuItemRemoveAccess.Click += new System.EventHandler(this.MenuItemRemoveAccess_Click);
            // 
            // MenuItemAddQuickAccess
            // 
            this.MenuItemAddQuickAccess.Name = "MenuItemAddQuickAccess";
            this.MenuItemAddQuickAccess.Size = new System.Drawing.Size(319, 22);
            this.MenuItemAddQuickAccess.Text = "Add to Quick Access Toolbar";
            this.MenuItemAddQuickAccess.Click += new System.EventHandler(this.MenuItemAddQuickAccess_Click);
            // 
            // MenuItemAddGroupQucikAccess
            // 
            this.MenuItemAddGroupQucikAccess.Name = "MenuItemAddGroupQucikAccess";
            this.MenuItemAddGroupQucikAccess.Size = new System.Drawing.Size(319, 22);
            this.MenuItemAddGroupQucikAccess.Text = "Add Group to Quick Access Toolbar";
            this.MenuItemAddGroupQucikAccess.Click += new System.EventHandler(this.MenuItemAddGroupQucikAccess_Click);
            // 
            // MenuItemShowAccess
            // 
            this.MenuItemShowAccess.Name = "MenuItemShowAccess";
            this.MenuItemShowAccess.Size = new System.Drawing.Size(319, 22);
            this.MenuItemShowAccess.Text = "Show Quick Access Toolbar Below the Ribbon";
            this.MenuItemShowAccess.Click += new System.EventHandler(this.MenuItemShowAccess_Click);
            // 
            // MenuItemMinimizeRibbon
            // 
            this.MenuItemMinimizeRibbon.Name = "MenuItemMinimizeRibbon";
            this.MenuItemMinimizeRibbon.Size = new System.Drawing.Size(319, 22);
            this.MenuItemMinimizeRibbon.Text = "Minimize the Ribbon";
            this.MenuItemMinimizeRibbon.Click += new System.EventHandler(this.MenuItemMinimizeRibbon_Click);
            // 
            // MenuItemQuickAccess
            // 
            this.MenuItemQuickAccess.Name = "MenuItemQuickAccess";
            this.MenuItemQuickAccess.Size = new System.Drawing.Size(319, 22);
            this.MenuItemQuickAccess.Text = "Add to Quick Access Toolbar";
            // 
            // MenuItemShowAccessBelow
            // 
            this.MenuItemShowAccessBelow.Name = "MenuItemShowAccessBelow";
            this.MenuItemShowAccessBelow.Size = new System.Drawing.Size(319, 22);
            this.MenuItemShowAccessBelow.Text = "Show Quick Access Toolbar Below the Ribbon";
            // 
            // MenuItemMinimizeRb
            // 
            this.MenuItemMinimizeRb.Name = "MenuItemMinimizeRb";
            this.MenuItemMinimizeRb.Size = new System.Drawing.Size(319, 22);
            this.MenuItemMinimizeRb.Text = "Minimize the Ribbon";
            // 
            // MenuItemAddGroupAccess
            // 
            this.MenuItemAddGroupAccess.Name = "MenuItemAddGroupAccess";
            this.MenuItemAddGroupAccess.Size = new System.Drawing.Size(319, 22);
            this.MenuItemAddGroupAccess.Text = "Add Group to Quick Access Toolbar";
            // 
            // MenuItemGroupAccess
            // 
            this.MenuItemGroupAccess.Name = "MenuItemGroupAccess";
            this.MenuItemGroupAccess.Size = new System.Drawing.Size(319, 22);
            this.MenuItemGroupAccess.Text = "Show Quick Access Toolbar Below the Ribbon";
            // 
            // MenuItemGroupMiniRibbon
            // 
            this.MenuItemGroupMiniRibbon.Name = "MenuItemGroupMiniRibbon";
            this.MenuItemGroupMiniRibbon.Size = new System.Drawing.Size(319, 22);
            this.MenuItemGroupMiniRibbon.Text = "Minimize the Ribbon";
            // 
            // MenuItemRbBlankTabAccess
            // 
            this.MenuItemRbBlankTabAccess.Name = "MenuItemRbBlankTabAccess";
            this.MenuItemRbBlankTabAccess.Size = new System.Drawing.Size(319, 22);
            this.MenuItemRbBlankTabAccess.Text = "Show Quick Access Toolbar Below the Ribbon";
            // 
            // MenuItemRbBlankTabMini
            // 
            this.MenuItemRbBlankTabMini.Name = "MenuItemRbBlankTabMini";
            this.MenuItemRbBlankTabMini.Size = new System.Drawing.Size(319, 22);
            this.MenuItemRbBlankTabMini.Text = "Minimize the Ribbon";
            // 
            // MenuBottomTS
            // 
            this.MenuBottomTS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemProcess,
            this.Separator5,
            this.MenuItemFirstPage,
            this.MenuItemPreviousPage,
            this.MenuItemGotoPage,
            this.MenuItemNextPage,
            this.MenuItemLastPage,
            this.Separator6,
            this.MenuItemSingle,
            this.MenuItemContinuous,
            this.MenuItemFacing,
            this.MenuItemFacingContinuous,
            this.Separator7,
            this.MenuItemPercentList,
            this.MenuItemFitWidth,
            this.MenuItemFitPage,
            this.MenuItemZoomSlider});
            this.MenuBottomTS.Name = "MenuBottomTS";
            this.MenuBottomTS.Size = new System.Drawing.Size(183, 330);
            this.MenuBottomTS.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MenuBottomTS_ItemClicked);
            // 
            // MenuItemProcess
            // 
            this.MenuItemProcess.Checked = true;
            this.MenuItemProcess.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItemProcess.Name = "MenuItemProcess";
            this.MenuItemProcess.Size = new System.Drawing.Size(182, 22);
            this.MenuItemProcess.Text = "Process";
            this.MenuItemProcess.Visible = false;
            this.MenuItemProcess.Click += new System.EventHandler(this.MenuItemProcess_Click);
            // 
            // Separator5
            // 
            this.Separator5.Name = "Separator5";
            this.Separator5.Size = new System.Drawing.Size(179, 6);
            this.Separator5.Visible = false;
            // 
            // MenuItemFirstPage
            // 
            this.MenuItemFirstPage.Name = "MenuItemFirstPage";
            this.MenuItemFirstPage.Size = new System.Drawing.Size(182, 22);
            this.MenuItemFirstPage.Text = "First Page";
            this.MenuItemFirstPage.Click += new System.EventHandler(this.MenuItemFirstPage_Click);
            // 
            // MenuItemPreviousPage
            // 
            this.MenuItemPreviousPage.Name = "MenuItemPreviousPage";
            this.MenuItemPreviousPage.Size = new System.Drawing.Size(182, 22);
            this.MenuItemPreviousPage.Text = "Previous Page";
            this.MenuItemPreviousPage.Click += new System.EventHandler(this.MenuItemPreviousPage_Click);
            // 
            // MenuItemGotoPage
            // 
            this.MenuItemGotoPage.Name = "MenuItemGotoPage";
            this.MenuItemGotoPage.Size = new System.Drawing.Size(182, 22);
            this.MenuItemGotoPage.Text = "Go to Page";
            this.MenuItemGotoPage.Click += new System.EventHandler(this.MenuItemGotoPage_Click);
            // 
            // MenuItemNextPage
            // 
            this.MenuItemNextPage.Name = "MenuItemNextPage";
            this.MenuItemNextPage.Size = new System.Drawing.Size(182, 22);
            this.MenuItemNextPage.Text = "Next Page";
            this.MenuItemNextPage.Click += new System.EventHandler(this.MenuItemNextPage_Click);
            // 
            // MenuItemLastPage
            // 
            this.MenuItemLastPage.Name = "MenuItemLastPage";
            this.MenuItemLastPage.Size = new System.Drawing.Size(182, 22);
            this.MenuItemLastPage.Text = "Last Page";
            this.MenuItemLastPage.Click += new System.EventHandler(this.MenuItemLastPage_Click);
            // 
            // Separator6
            // 
            this.Separator6.Name = "Separator6";
            this.Separator6.Size = new System.Drawing.Size(179, 6);
            // 
            // MenuItemSingle
            // 
            this.MenuItemSingle.Name = "MenuItemSingle";
            this.MenuItemSingle.Size = new System.Drawing.Size(182, 22);
            this.MenuItemSingle.Text = "Single";
            this.MenuItemSingle.Click += new System.EventHandler(this.MenuItemSingle_Click);
            // 
            // MenuItemContinuous
            // 
            this.MenuItemContinuous.Checked = true;
            this.MenuItemContinuous.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItemContinuous.Name = "MenuItemContinuous";
            this.MenuItemContinuous.Size = new System.Drawing.Size(182, 22);
            this.MenuItemContinuous.Text = "Continuous";
            this.MenuItemContinuous.Click += new System.EventHandler(this.MenuItemContinuous_Click);
            // 
            // MenuItemFacing
            // 
            this.MenuItemFacing.Name = "MenuItemFacing";
            this.MenuItemFacing.Size = new System.Drawing.Size(182, 22);
            this.MenuItemFacing.Text = "Facing";
            this.MenuItemFacing.Click += new System.EventHandler(this.MenuItemFacing_Click);
            // 
            // MenuItemFacingContinuous
            // 
            this.MenuItemFacingContinuous.Name = "MenuItemFacingContinuous";
            this.MenuItemFacingContinuous.Size = new System.Drawing.Size(182, 22);
            this.MenuItemFacingContinuous.Text = "Facing Continuous";
            this.MenuItemFacingContinuous.Click += new System.EventHandler(this.MenuItemFacingContinuous_Click);
            // 
            // Separator7
            // 
            this.Separator7.Name = "Separator7";
            this.Separator7.Size = new System.Drawing.Size(179, 6);
            // 
            // MenuItemPercentList
            // 
            this.MenuItemPercentList.Checked = true;
            this.MenuItemPercentList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItemPercentList.Name = "MenuItemPercentList";
            this.MenuItemPercentList.Size = new System.Drawing.Size(182, 22);
            this.MenuItemPercentList.Text = "10%-600% List";
            this.MenuItemPercentList.Click += new System.EventHandler(this.MenuItemPercentList_Click);
            // 
            // MenuItemFitWidth
            // 
            this.MenuItemFitWidth.Name = "MenuItemFitWidth";
            this.MenuItemFitWidth.Size = new System.Drawing.Size(182, 22);
            this.MenuItemFitWidth.Text = "Fit Width";
            this.MenuItemFitWidth.Click += new System.EventHandler(this.MenuItemFitWidth_Click);
            // 
            // MenuItemFitPage
            // 
            this.MenuItemFitPage.Name = "MenuItemFitPage";
            this.MenuItemFitPage.Size = new System.Drawing.Size(182, 22);
            this.MenuItemFitPage.Text = "Fit Page";
            this.MenuItemFitPage.Click += new System.EventHandler(this.MenuItemFitPage_Click);
            // 
            // MenuItemZoomSlider
            // 
            this.MenuItemZoomSlider.Checked = true;
            this.MenuItemZoomSlider.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItemZoomSlider.Name = "MenuItemZoomSlider";
            this.MenuItemZoomSlider.Size = new System.Drawing.Size(182, 22);
            this.MenuItemZoomSlider.Text = "Zoom Slider";
            this.MenuItemZoomSlider.Click += new System.EventHandler(this.MenuItemZoomSlider_Click);
            // 
            // MenuItemInsNote
            // 
            this.MenuItemInsNote.Name = "MenuItemInsNote";
            this.MenuItemInsNote.Size = new System.Drawing.Size(32, 19);
            // 
            // MenuItemInsBookmark
            // 
            this.MenuItemInsBookmark.Name = "MenuItemInsBookmark";
            this.MenuItemInsBookmark.Size = new System.Drawing.Size(32, 19);
            // 
            // MenuItemSelectTool
            // 
            this.MenuItemSelectTool.Name = "MenuItemSelectTool";
            this.MenuItemSelectTool.Size = new System.Drawing.Size(32, 19);
            // 
            // MenuItemHandTool
            // 
            this.MenuItemHandTool.Name = "MenuItemHandTool";
            this.MenuItemHandTool.Size = new System.Drawing.Size(32, 19);
            // 
            // MenuItemTextEditor
            // 
            this.MenuItemTextEditor.Name = "MenuItemTextEditor";
            this.MenuItemTextEditor.Size = new System.Drawing.Size(32, 19);
            // 
            // MenuItemMoveTool
            // 
            this.MenuItemMoveTool.Name = "MenuItemMoveTool";
            this.MenuItemMoveTool.Size = new System.Drawing.Size(32, 19);
            // 
            // MenuItemPreviousView
            // 
            this.MenuItemPreviousView.Name = "MenuItemPreviousView";
            this.MenuItemPreviousView.Size = new System.Drawing.Size(32, 19);
            // 
            // MenuItemNextView
            // 
            this.MenuItemNextView.Name = "MenuItemNextView";
            this.MenuItemNextView.Size = new System.Drawing.Size(32, 19);
            // 
            // MenuItemRotateClockwise
            // 
            this.MenuItemRotateClockwise.Name = "MenuItemRotateClockwise";
            this.MenuItemRotateClockwise.Size = new System.Drawing.Size(32, 19);
            // 
            // MenuItemPrint
            // 
            this.MenuItemPrint.Name = "MenuItemPrint";
            this.MenuItemPrint.Size = new System.Drawing.Size(32, 19);
            // 
            // MenuItemTxtCopy
            // 
            this.MenuItemTxtCopy.Name = "MenuItemTxtCopy";
            this.MenuItemTxtCopy.Size = new System.Drawing.Size(32, 19);
            // 
            // MenuItemTxtHighlight
            // 
            this.MenuItemTxtHighlight.Name = "MenuItemTxtHighlight";
            this.MenuItemTxtHighlight.Size = new System.Drawing.Size(32, 19);
            // 
            // MenuItemTxtStrikethrough
            // 
            this.MenuItemTxtStrikethrough.Name = "MenuItemTxtStrikethrough";
            this.MenuItemTxtStrikethrough.Size = new System.Drawing.Size(32, 19);
            // 
            // MenuItemTxtInsNote
            // 
            this.MenuItemTxtInsNote.Name = "MenuItemTxtInsNote";
            this.MenuItemTxtInsNote.Size = new System.Drawing.Size(32, 19);
            // 
            // MenuItemTxtInsBK
            // 
            this.MenuItemTxtInsBK.Name = "MenuItemTxtInsBK";
            this.MenuItemTxtInsBK.Size = new System.Drawing.Size(32, 19);
            // 
            // MenuItemTxtInsLink
            // 
            this.MenuItemTxtInsLink.Name = "MenuItemTxtInsLink";
            this.MenuItemTxtInsLink.Size = new System.Drawing.Size(32, 19);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackgroundSkin = "StatusPanel";
            this.pnlBottom.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBottom.ContextMenuStrip = this.MenuBottomTS;
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.GControls.Add(this.pnlChangeZoom);
            this.pnlBottom.GControls.Add(this.pnlDisplay);
            this.pnlBottom.GControls.Add(this.pnlSwitchPage);
            this.pnlBottom.Location = new System.Drawing.Point(0, 666);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(984, 23);
            this.pnlBottom.TabIndex = 0;
            this.pnlBottom.TabStop = false;
            this.pnlBottom.Visible = false;
            // 
            // pnlChangeZoom
            // 
            this.pnlChangeZoom.BackColor = System.Drawing.Color.Transparent;
            this.pnlChangeZoom.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlChangeZoom.GControls.Add(this.imgMiddle100);
            this.pnlChangeZoom.GControls.Add(this.btnZoomOut);
            this.pnlChangeZoom.GControls.Add(this.btnZoomIn);
            this.pnlChangeZoom.GControls.Add(this.tbZoom);
            this.pnlChangeZoom.Location = new System.Drawing.Point(826, 0);
            this.pnlChangeZoom.Name = "pnlChangeZoom";
            this.pnlChangeZoom.Size = new System.Drawing.Size(158, 23);
            this.pnlChangeZoom.TabIndex = 2;
            this.pnlChangeZoom.TabStop = false;
            // 
            // imgMiddle100
            // 
            this.imgMiddle100.Location = new System.Drawing.Point(84, 8);
            this.imgMiddle100.Name = "imgMiddle100";
            this.imgMiddle100.Size = new System.Drawing.Size(2, 8);
            this.imgMiddle100.SkinName = "Middle100";
            this.imgMiddle100.TabIndex = 0;
            this.imgMiddle100.TabStop = false;
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZoomOut.BackgroundSkin = "IconZoomOut";
            this.btnZoomOut.Location = new System.Drawing.Point(130, 4);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(16, 16);
            this.btnZoomOut.TabIndex = 0;
            this.btnZoomOut.ToolTip = "Zoom Out";
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZoomIn.BackgroundSkin = "IconZoomIn";
            this.btnZoomIn.Location = new System.Drawing.Point(24, 4);
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(16, 16);
            this.btnZoomIn.TabIndex = 0;
            this.btnZoomIn.ToolTip = "Zoom In";
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // tbZoom
            // 
            this.tbZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tbZoom.AutoSize = false;
            this.tbZoom.EndCutValue = 10;
            this.tbZoom.LargeChange = 10;
            this.tbZoom.Location = new System.Drawing.Point(35, 6);
            this.tbZoom.Margin = new System.Windows.Forms.Padding(0);
            this.tbZoom.Maximum = 1000;
            this.tbZoom.Name = "tbZoom";
            this.tbZoom.Size = new System.Drawing.Size(100, 18);
            this.tbZoom.SkinName = "ZoomTrackBar";
            this.tbZoom.SmallChange = 10;
            this.tbZoom.StartCutValue = 10;
            this.tbZoom.TabIndex = 0;
            this.tbZoom.TabStop = true;
            this.tbZoom.TickFrequency = 500;
            this.tbZoom.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbZoom.Value = 500;
            this.tbZoom.ValueChanged += new System.EventHandler(this.tbZoom_ValueChanged);
            // 
            // pnlDisplay
            // 
            this.pnlDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDisplay.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlDisplay.GControls.Add(this.btnFitPage);
            this.pnlDisplay.GControls.Add(this.imgSeparator);
            this.pnlDisplay.GControls.Add(this.btnZoom);
            this.pnlDisplay.GControls.Add(this.btnPageaDisPlayMode);
            this.pnlDisplay.GControls.Add(this.btnFitWidth);
            this.pnlDisplay.Location = new System.Drawing.Point(686, 0);
            this.pnlDisplay.Name = "pnlDisplay";
            this.pnlDisplay.Size = new System.Drawing.Size(140, 23);
            this.pnlDisplay.TabIndex = 1;
            this.pnlDisplay.TabStop = false;
            this.pnlDisplay.LocationChanged += new System.EventHandler(this.pnlDisplay_LocationChanged);
            // 
            // btnFitPage
            // 
            this.btnFitPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFitPage.BackgroundSkin = "NormalBtnBKG";
            this.btnFitPage.GlyphSkin = "FitPageGlyph";
            this.btnFitPage.Location = new System.Drawing.Point(57, 3);
            this.btnFitPage.Name = "btnFitPage";
            this.btnFitPage.Size = new System.Drawing.Size(18, 18);
            this.btnFitPage.TabIndex = 3;
            this.btnFitPage.ToolTip = "Fit Page";
            this.btnFitPage.Click += new System.EventHandler(this.btnFitPage_Click);
            // 
            // imgSeparator
            // 
            this.imgSeparator.BackColor = System.Drawing.Color.Transparent;
            this.imgSeparator.Location = new System.Drawing.Point(0, 3);
            this.imgSeparator.Name = "imgSeparator";
            this.imgSeparator.Size = new System.Drawing.Size(3, 20);
            this.imgSeparator.SkinName = "imgSeparator";
            this.imgSeparator.TabIndex = 0;
            this.imgSeparator.TabStop = false;
            // 
            // btnZoom
            // 
            this.btnZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnZoom.BackgroundSkin = "NormalBtnBKG";
            this.btnZoom.GlyphSkin = "ZoomArrowGlyph";
            this.btnZoom.Location = new System.Drawing.Point(79, 2);
            this.btnZoom.Name = "btnZoom";
            this.btnZoom.Size = new System.Drawing.Size(56, 20);
            this.btnZoom.Spacing = 0;
            this.btnZoom.TabIndex = 3;
            this.btnZoom.Text = "100%";
            this.btnZoom.TextGlyphRelation = WUL.Forms.TextGlyphRelation.TextAfterGlyph;
            this.btnZoom.Click += new System.EventHandler(this.btnZoom_Click);
            // 
            // btnPageaDisPlayMode
            // 
            this.btnPageaDisPlayMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPageaDisPlayMode.BackgroundSkin = "NormalBtnBKG";
            this.btnPageaDisPlayMode.GlyphSkin = "ContinuousGlyph";
            this.btnPageaDisPlayMode.Location = new System.Drawing.Point(7, 3);
            this.btnPageaDisPlayMode.Name = "btnPageaDisPlayMode";
            this.btnPageaDisPlayMode.Size = new System.Drawing.Size(18, 18);
            this.btnPageaDisPlayMode.TabIndex = 3;
            this.btnPageaDisPlayMode.Click += new System.EventHandler(this.btnPageaDisPlayMode_Click);
            // 
            // btnFitWidth
            // 
            this.btnFitWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFitWidth.BackgroundSkin = "NormalBtnBKG";
            this.btnFitWidth.GlyphSkin = "FitWidthGlyph";
            this.btnFitWidth.Location = new System.Drawing.Point(32, 3);
            this.btnFitWidth.Name = "btnFitWidth";
            this.btnFitWidth.Size = new System.Drawing.Size(18, 18);
            this.btnFitWidth.TabIndex = 3;
            this.btnFitWidth.ToolTip = "Fit Width";
            this.btnFitWidth.Click += new System.EventHandler(this.btnFitWidth_Click);
            // 
            // pnlSwitchPage
            // 
            this.pnlSwitchPage.GControls.Add(this.btnFirstPage);
            this.pnlSwitchPage.GControls.Add(this.btnNextPage);
            this.pnlSwitchPage.GControls.Add(this.btnPrevPage);
            this.pnlSwitchPage.GControls.Add(this.btnLastPage);
            this.pnlSwitchPage.GControls.Add(this.txtCurrPage);
            this.pnlSwitchPage.GControls.Add(this.lblTotalPages);
            this.pnlSwitchPage.GControls.Add(this.lblSeparator);
            this.pnlSwitchPage.Location = new System.Drawing.Point(498, 1);
            this.pnlSwitchPage.Name = "pnlSwitchPage";
            this.pnlSwitchPage.Size = new System.Drawing.Size(190, 23);
            this.pnlSwitchPage.TabIndex = 3;
            this.pnlSwitchPage.TabStop = false;
            // 
            // btnFirstPage
            // 
            this.btnFirstPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFirstPage.BackgroundSkin = "NormalBtnBKG";
            this.btnFirstPage.Enabled = false;
            this.btnFirstPage.GlyphSkin = "IconbtnFisrtPage";
            this.btnFirstPage.Location = new System.Drawing.Point(15, 2);
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.Size = new System.Drawing.Size(18, 18);
            this.btnFirstPage.TabIndex = 1;
            this.btnFirstPage.ToolTip = "First Page";
            this.btnFirstPage.Click += new System.EventHandler(this.btnFirstPage_Click);
            // 
            // btnNextPage
            // 
            this.btnNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNextPage.BackgroundSkin = "NormalBtnBKG";
            this.btnNextPage.GlyphSkin = "IconbtnNextPage";
            this.btnNextPage.Location = new System.Drawing.Point(136, 2);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(18, 18);
            this.btnNextPage.TabIndex = 3;
            this.btnNextPage.ToolTip = "Next Page";
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // btnPrevPage
            // 
            this.btnPrevPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrevPage.BackgroundSkin = "NormalBtnBKG";
            this.btnPrevPage.Enabled = false;
            this.btnPrevPage.GlyphSkin = "IconbtnPrevPage";
            this.btnPrevPage.Location = new System.Drawing.Point(35, 2);
            this.btnPrevPage.Name = "btnPrevPage";
            this.btnPrevPage.Size = new System.Drawing.Size(18, 18);
            this.btnPrevPage.TabIndex = 1;
            this.btnPrevPage.ToolTip = "Previous Page";
            this.btnPrevPage.Click += new System.EventHandler(this.btnPrevPage_Click);
            // 
            // btnLastPage
            // 
            this.btnLastPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLastPage.BackgroundSkin = "NormalBtnBKG";
            this.btnLastPage.GlyphSkin = "IconbtnLastPage";
            this.btnLastPage.Location = new System.Drawing.Point(156, 2);
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.Size = new System.Drawing.Size(18, 18);
            this.btnLastPage.TabIndex = 3;
            this.btnLastPage.ToolTip = "Last Page";
            this.btnLastPage.Click += new System.EventHandler(this.btnLastPage_Click);
            // 
            // txtCurrPage
            // 
            this.txtCurrPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtCurrPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCurrPage.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtCurrPage.Location = new System.Drawing.Point(58, 1);
            this.txtCurrPage.Margin = new System.Windows.Forms.Padding(0);
            this.txtCurrPage.MaxLength = 5;
            this.txtCurrPage.Name = "txtCurrPage";
            this.txtCurrPage.NumberOnly = true;
            this.txtCurrPage.Size = new System.Drawing.Size(38, 20);
            this.txtCurrPage.TabIndex = 2;
            this.txtCurrPage.TabStop = true;
            this.txtCurrPage.Text = "1";
            this.txtCurrPage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtCurrPage.ToolTip = "Go to Page";
            this.txtCurrPage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCurrPage_KeyDown);
            // 
            // lblTotalPages
            // 
            this.lblTotalPages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalPages.AutoSize = true;
            this.lblTotalPages.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalPages.Location = new System.Drawing.Point(112, 4);
            this.lblTotalPages.Name = "lblTotalPages";
            this.lblTotalPages.Size = new System.Drawing.Size(25, 13);
            this.lblTotalPages.TabIndex = 0;
            this.lblTotalPages.TabStop = false;
            this.lblTotalPages.Text = "886";
            // 
            // lblSeparator
            // 
            this.lblSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSeparator.AutoSize = true;
            this.lblSeparator.Location = new System.Drawing.Point(99, 4);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(11, 13);
            this.lblSeparator.TabIndex = 0;
            this.lblSeparator.TabStop = false;
            this.lblSeparator.Text = "/";
            // 
            // btnShowRibbon
            // 
            this.btnShowRibbon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowRibbon.BackgroundSkin = "BtnHideRibbonBKG";
            this.btnShowRibbon.CheckAsPressed = false;
            this.btnShowRibbon.GlyphSkin = "IconbtnShowRibbon";
            this.btnShowRibbon.Location = new System.Drawing.Point(956, 27);
            this.btnShowRibbon.Name = "btnShowRibbon";
            this.btnShowRibbon.PressOffset = new System.Drawing.Point(0, 0);
            this.btnShowRibbon.Size = new System.Drawing.Size(24, 24);
            this.btnShowRibbon.TabIndex = 0;
            this.btnShowRibbon.Click += new System.EventHandler(this.btnShowRibbon_Click);
            // 
            // MenuBmPageMode
            // 
            this.MenuBmPageMode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemBMSingle,
            this.MenuItemBMContinuous,
            this.MenuItemBMFacing,
            this.MenuItemBMFacingCon});
            this.MenuBmPageMode.Name = "MenuBmPageMode";
            this.MenuBmPageMode.Size = new System.Drawing.Size(183, 92);
            this.MenuBmPageMode.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MenuBmPageMode_ItemClicked);
            // 
            // MenuItemBMSingle
            // 
            this.MenuItemBMSingle.Image = global::PdfEditor.Properties.Resources.Single;
            this.MenuItemBMSingle.Name = "MenuItemBMSingle";
            this.MenuItemBMSingle.Size = new System.Drawing.Size(182, 22);
            this.MenuItemBMSingle.Text = "Single";
            this.MenuItemBMSingle.Click += new System.EventHandler(this.MenuItemSingle_Click);
            // 
            // MenuItemBMContinuous
            // 
            this.MenuItemBMContinuous.Checked = true;
            this.MenuItemBMContinuous.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItemBMContinuous.Image = global::PdfEditor.Properties.Resources.Continuous;
            this.MenuItemBMContinuous.Name = "MenuItemBMContinuous";
            this.MenuItemBMContinuous.Size = new System.Drawing.Size(182, 22);
            this.MenuItemBMContinuous.Text = "Continuous";
            this.MenuItemBMContinuous.Click += new System.EventHandler(this.MenuItemContinuous_Click);
            // 
            // MenuItemBMFacing
            // 
            this.MenuItemBMFacing.Image = global::PdfEditor.Properties.Resources.Facing;
            this.MenuItemBMFacing.Name = "MenuItemBMFacing";
            this.MenuItemBMFacing.Size = new System.Drawing.Size(182, 22);
            this.MenuItemBMFacing.Text = "Facing";
            this.MenuItemBMFacing.Click += new System.EventHandler(this.MenuItemFacing_Click);
            // 
            // MenuItemBMFacingCon
            // 
            this.MenuItemBMFacingCon.Image = global::PdfEditor.Properties.Resources.FacingContinuous;
            this.MenuItemBMFacingCon.Name = "MenuItemBMFacingCon";
            this.MenuItemBMFacingCon.Size = new System.Drawing.Size(182, 22);
            this.MenuItemBMFacingCon.Text = "Facing Continuous";
            this.MenuItemBMFacingCon.Click += new System.EventHandler(this.MenuItemFacingContinuous_Click);
            // 
            // qatTop
            // 
            this.qatTop.DicMenuItem = null;
            this.qatTop.Location = new System.Drawing.Point(21, 0);
            this.qatTop.Name = "qatTop";
            this.qatTop.NL = null;
            this.qatTop.Size = new System.Drawing.Size(27, 25);
            this.qatTop.TabIndex = 0;
            this.qatTop.TabStop = false;
            // 
            // pnlProtectedView
            // 
            this.pnlProtectedView.BackColor = System.Drawing.Color.Khaki;
            this.pnlProtectedView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlProtectedView.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProtectedView.GControls.Add(this.IconProtectedView);
            this.pnlProtectedView.GControls.Add(this.lblProtectedView);
            this.pnlProtectedView.GControls.Add(this.btnEnableEdit);
            this.pnlProtectedView.GControls.Add(this.lblEnterPwd);
            this.pnlProtectedView.GControls.Add(this.btnClose);
            this.pnlProtectedView.Location = new System.Drawing.Point(0, 150);
            this.pnlProtectedView.Name = "pnlProtectedView";
            this.pnlProtectedView.Size = new System.Drawing.Size(984, 31);
            this.pnlProtectedView.TabIndex = 0;
            this.pnlProtectedView.TabStop = false;
            this.pnlProtectedView.Visible = false;
            // 
            // IconProtectedView
            // 
            this.IconProtectedView.Location = new System.Drawing.Point(10, 6);
            this.IconProtectedView.Name = "IconProtectedView";
            this.IconProtectedView.Size = new System.Drawing.Size(18, 20);
            this.IconProtectedView.SkinName = "ProtectedViewGlyph";
            this.IconProtectedView.TabIndex = 0;
            this.IconProtectedView.TabStop = false;
            // 
            // lblProtectedView
            // 
            this.lblProtectedView.AutoSize = true;
            this.lblProtectedView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProtectedView.Location = new System.Drawing.Point(33, 9);
            this.lblProtectedView.Name = "lblProtectedView";
            this.lblProtectedView.Size = new System.Drawing.Size(130, 13);
            this.lblProtectedView.TabIndex = 0;
            this.lblProtectedView.TabStop = false;
            this.lblProtectedView.Text = "Document Restriction";
            // 
            // btnEnableEdit
            // 
            this.btnEnableEdit.BackgroundSkin = "btnProtectedView";
            this.btnEnableEdit.Location = new System.Drawing.Point(805, 4);
            this.btnEnableEdit.Name = "btnEnableEdit";
            this.btnEnableEdit.Size = new System.Drawing.Size(113, 23);
            this.btnEnableEdit.TabIndex = 0;
            this.btnEnableEdit.Text = "Enable Editing";
            this.btnEnableEdit.Click += new System.EventHandler(this.btnEnableEdit_Click);
            // 
            // lblEnterPwd
            // 
            this.lblEnterPwd.AutoSize = true;
            this.lblEnterPwd.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lblEnterPwd.LinkColor = System.Drawing.SystemColors.ControlText;
            this.lblEnterPwd.Location = new System.Drawing.Point(172, 10);
            this.lblEnterPwd.Name = "lblEnterPwd";
            this.lblEnterPwd.Size = new System.Drawing.Size(411, 13);
            this.lblEnterPwd.TabIndex = 0;
            this.lblEnterPwd.TabStop = true;
            this.lblEnterPwd.Text = "This document is protected. Please enter the permission password to enable editin" +
                "g.";
            this.lblEnterPwd.LinkClicked += new WUL.Ctrls.GLinkLabelLinkClickedEventHandler(this.lblEnterPwd_LinkClicked);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackgroundSkin = "NormalBtnBKG";
            this.btnClose.GlyphSkin = "CloseProtectedViewGlyph";
            this.btnClose.Location = new System.Drawing.Point(961, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(20, 20);
            this.btnClose.TabIndex = 0;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlFlashSearch
            // 
            this.pnlFlashSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFlashSearch.BackColor = System.Drawing.Color.Transparent;
            this.pnlFlashSearch.GControls.Add(this.btnSearchNext);
            this.pnlFlashSearch.GControls.Add(this.btnSearchPrev);
            this.pnlFlashSearch.GControls.Add(this.txtFlashSearch);
            this.pnlFlashSearch.GControls.Add(this.btnClear);
            this.pnlFlashSearch.Location = new System.Drawing.Point(776, 28);
            this.pnlFlashSearch.Name = "pnlFlashSearch";
            this.pnlFlashSearch.Size = new System.Drawing.Size(174, 23);
            this.pnlFlashSearch.TabIndex = 0;
            this.pnlFlashSearch.TabStop = false;
            // 
            // menuZoomStatus
            // 
            this.menuZoomStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemZoom10s,
            this.MenuItemZoom25s,
            this.MenuItemZoom50s,
            this.MenuItemZoom75s,
            this.MenuItemZoom100s,
            this.MenuItemZoom125s,
            this.MenuItemZoom150s,
            this.MenuItemZoom200s,
            this.MenuItemZoom300s,
            this.MenuItemZoom400s,
            this.MenuItemZoom600s});
            this.menuZoomStatus.Name = "menuZoomStatus";
            this.menuZoomStatus.Size = new System.Drawing.Size(153, 268);
            this.menuZoomStatus.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuZoom_ItemClicked);
            // 
            // MenuItemZoom10s
            // 
            this.MenuItemZoom10s.Name = "MenuItemZoom10s";
            this.MenuItemZoom10s.Size = new System.Drawing.Size(152, 22);
            this.MenuItemZoom10s.Text = "10%";
            this.MenuItemZoom10s.Click += new System.EventHandler(this.MenuItemZoom10s_Click);
            // 
            // MenuItemZoom25s
            // 
            this.MenuItemZoom25s.Name = "MenuItemZoom25s";
            this.MenuItemZoom25s.Size = new System.Drawing.Size(152, 22);
            this.MenuItemZoom25s.Text = "25%";
            this.MenuItemZoom25s.Click += new System.EventHandler(this.MenuItemZoom25s_Click);
            // 
            // MenuItemZoom50s
            // 
            this.MenuItemZoom50s.Name = "MenuItemZoom50s";
            this.MenuItemZoom50s.Size = new System.Drawing.Size(152, 22);
            this.MenuItemZoom50s.Text = "50%";
            this.MenuItemZoom50s.Click += new System.EventHandler(this.MenuItemZoom50_Click);
            // 
            // MenuItemZoom75s
            // 
            this.MenuItemZoom75s.Name = "MenuItemZoom75s";
            this.MenuItemZoom75s.Size = new System.Drawing.Size(152, 22);
            this.MenuItemZoom75s.Text = "75%";
            this.MenuItemZoom75s.Click += new System.EventHandler(this.MenuItemZoom75s_Click);
            // 
            // MenuItemZoom100s
            // 
            this.MenuItemZoom100s.Name = "MenuItemZoom100s";
            this.MenuItemZoom100s.Size = new System.Drawing.Size(152, 22);
            this.MenuItemZoom100s.Text = "100%";
            this.MenuItemZoom100s.Click += new System.EventHandler(this.MenuItemZoom100s_Click);
            // 
            // MenuItemZoom125s
            // 
            this.MenuItemZoom125s.Name = "MenuItemZoom125s";
            this.MenuItemZoom125s.Size = new System.Drawing.Size(152, 22);
            this.MenuItemZoom125s.Text = "125%";
            this.MenuItemZoom125s.Click += new System.EventHandler(this.MenuItemZoom125s_Click);
            // 
            // MenuItemZoom150s
            // 
            this.MenuItemZoom150s.Name = "MenuItemZoom150s";
            this.MenuItemZoom150s.Size = new System.Drawing.Size(152, 22);
            this.MenuItemZoom150s.Text = "150%";
            this.MenuItemZoom150s.Click += new System.EventHandler(this.MenuItemZoom150s_Click);
            // 
            // MenuItemZoom200s
            // 
            this.MenuItemZoom200s.Name = "MenuItemZoom200s";
            this.MenuItemZoom200s.Size = new System.Drawing.Size(152, 22);
            this.MenuItemZoom200s.Text = "200%";
            this.MenuItemZoom200s.Click += new System.EventHandler(this.MenuItemZoom200s_Click);
            // 
            // MenuItemZoom300s
            // 
            this.MenuItemZoom300s.Name = "MenuItemZoom300s";
            this.MenuItemZoom300s.Size = new System.Drawing.Size(152, 22);
            this.MenuItemZoom300s.Text = "300%";
            this.MenuItemZoom300s.Click += new System.EventHandler(this.MenuItemZoom300s_Click);
            // 
            // MenuItemZoom400s
            // 
            this.MenuItemZoom400s.Name = "MenuItemZoom400s";
            this.MenuItemZoom400s.Size = new System.Drawing.Size(152, 22);
            this.MenuItemZoom400s.Text = "400%";
            this.MenuItemZoom400s.Click += new System.EventHandler(this.MenuItemZoom400s_Click);
            // 
            // MenuItemZoom600s
            // 
            this.MenuItemZoom600s.Name = "MenuItemZoom600s";
            this.MenuItemZoom600s.Size = new System.Drawing.Size(152, 22);
            this.MenuItemZoom600s.Text = "600%";
            this.MenuItemZoom600s.Click += new System.EventHandler(this.MenuItemZoom600s_Click);
            // 
            // EditorForm
            // 
            this.AllowDrop = true;
            this.AllowTransparency = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(984, 689);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FullSkin = true;
            this.GControls.Add(this.RibbonTopMenu);
            this.GControls.Add(this.btnFile);
            this.GControls.Add(this.btnShowRibbon);
            this.GControls.Add(this.pnlBottom);
            this.GControls.Add(this.qatTop);
            this.GControls.Add(this.pnlProtectedView);
            this.GControls.Add(this.pnlMain);
            this.GControls.Add(this.pnlFlashSearch);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(700, 700);
            this.Name = "EditorForm";
            this.Padding = new System.Windows.Forms.Padding(0, 25, 0, 0);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.SkinName = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Syromex PDF Editor";
            this.WindowStateChanged += new WUL.Forms.WindowStateChangedEventHandler(this.EditorForm_WindowStateChanged);
            this.Activated += new System.EventHandler(this.EditorForm_Activated);
            this.Deactivate += new System.EventHandler(this.EditorForm_Deactivate);
        }
    }
}
