/*
 * Sets layout, skins, tooltips, dropdown menus and click handlers for ribbon controls.
 */
using System;
using WUL.Ctrls;
using WUL.RibbonCtrls;

namespace PdfEditor.Forms
{
    public partial class EditorForm : BaseForm
    {
        #region InitializeComponent

        /// <summary>
        /// Every control set here must be created before this runs.
        /// </summary>
        private void InitializeComponentPart3()
        {
            this.rbConvToRtf.LargeModeArrowAreaHeight = 14;
            this.rbConvToRtf.LargeModeControlHeight = 66;
            this.rbConvToRtf.LargeModeControlWidth = 62;
            this.rbConvToRtf.LargeModeTextAreaHeight = 14;
            this.rbConvToRtf.Location = new System.Drawing.Point(102, 2);
            this.rbConvToRtf.Name = "rbConvToRtf";
            this.rbConvToRtf.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbConvToRtf.RibbonGlyphSkins = "ConvToRTFGlyph";
            this.rbConvToRtf.TabIndex = 4;
            this.rbConvToRtf.TabStop = true;
            this.rbConvToRtf.Text = "To RTF File";
            this.rbConvToRtf.TextEffect = WUL.Forms.TextEffect.None;
            this.rbConvToRtf.ToolTip = "Convert to Rich Text Format(.rtf) document.";
            this.rbConvToRtf.Click += new System.EventHandler(this.rbConvToRtf_Click);
            // 
            // rbGbCnerConvRegister
            // 
            this.rbGbCnerConvRegister.BottomLabelSkin = "";
            this.rbGbCnerConvRegister.Dock = System.Windows.Forms.DockStyle.Right;
            this.rbGbCnerConvRegister.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(109)))), ((int)(((byte)(124)))));
            this.rbGbCnerConvRegister.Items.Add(this.rbConvRegister);
            this.rbGbCnerConvRegister.Location = new System.Drawing.Point(908, 0);
            this.rbGbCnerConvRegister.MoreBtnVisible = false;
            this.rbGbCnerConvRegister.MoreButtonSkin = "Button";
            this.rbGbCnerConvRegister.Name = "rbGbCnerConvRegister";
            this.rbGbCnerConvRegister.OverFlowModeArrowHeight = 46;
            this.rbGbCnerConvRegister.OverFlowModeTextHeight = 14;
            this.rbGbCnerConvRegister.Padding = new System.Windows.Forms.Padding(4, 4, 2, 0);
            this.rbGbCnerConvRegister.Size = new System.Drawing.Size(76, 98);
            this.rbGbCnerConvRegister.SkinName = "RpBkgLeft";
            this.rbGbCnerConvRegister.TabIndex = 2;
            this.rbGbCnerConvRegister.TabStop = false;
            this.rbGbCnerConvRegister.Text = "Register";
            // 
            // rbConvRegister
            // 
            this.rbConvRegister.ArrowAreaSkin = "";
            this.rbConvRegister.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbConvRegister.LargeModeArrowAreaHeight = 14;
            this.rbConvRegister.LargeModeControlHeight = 66;
            this.rbConvRegister.LargeModeControlWidth = 73;
            this.rbConvRegister.LargeModeTextAreaHeight = 14;
            this.rbConvRegister.Location = new System.Drawing.Point(4, 4);
            this.rbConvRegister.Name = "rbConvRegister";
            this.rbConvRegister.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbConvRegister.RibbonGlyphSkins = "RegisterGlyph";
            this.rbConvRegister.TabIndex = 1;
            this.rbConvRegister.TabStop = true;
            this.rbConvRegister.Text = "Register Now";
            this.rbConvRegister.TextEffect = WUL.Forms.TextEffect.None;
            this.rbConvRegister.ToolTip = "Register Syromex PDF Editor.";
            this.rbConvRegister.Click += new System.EventHandler(this.rbHomeRegiste_Click);
            // 
            // rbGbCnerConvFeedBack
            // 
            this.rbGbCnerConvFeedBack.BackColor = System.Drawing.Color.Transparent;
            this.rbGbCnerConvFeedBack.BottomLabelSkin = "";
            this.rbGbCnerConvFeedBack.Dock = System.Windows.Forms.DockStyle.Right;
            this.rbGbCnerConvFeedBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(109)))), ((int)(((byte)(124)))));
            this.rbGbCnerConvFeedBack.Items.Add(this.rbConvFeedBack);
            this.rbGbCnerConvFeedBack.Location = new System.Drawing.Point(841, 0);
            this.rbGbCnerConvFeedBack.MoreBtnVisible = false;
            this.rbGbCnerConvFeedBack.MoreButtonSkin = "Button";
            this.rbGbCnerConvFeedBack.Name = "rbGbCnerConvFeedBack";
            this.rbGbCnerConvFeedBack.OverFlowModeArrowHeight = 46;
            this.rbGbCnerConvFeedBack.OverFlowModeTextHeight = 14;
            this.rbGbCnerConvFeedBack.Padding = new System.Windows.Forms.Padding(4, 4, 2, 0);
            this.rbGbCnerConvFeedBack.Size = new System.Drawing.Size(67, 98);
            this.rbGbCnerConvFeedBack.SkinName = "RpBkgLeft";
            this.rbGbCnerConvFeedBack.TabIndex = 3;
            this.rbGbCnerConvFeedBack.TabStop = false;
            this.rbGbCnerConvFeedBack.Text = "Support";
            // 
            // rbConvFeedBack
            // 
            this.rbConvFeedBack.ArrowAreaSkin = "";
            this.rbConvFeedBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbConvFeedBack.LargeModeArrowAreaHeight = 14;
            this.rbConvFeedBack.LargeModeControlHeight = 66;
            this.rbConvFeedBack.LargeModeControlWidth = 55;
            this.rbConvFeedBack.LargeModeTextAreaHeight = 14;
            this.rbConvFeedBack.Location = new System.Drawing.Point(4, 4);
            this.rbConvFeedBack.Name = "rbConvFeedBack";
            this.rbConvFeedBack.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbConvFeedBack.RibbonGlyphSkins = "FeedbackGlyph";
            this.rbConvFeedBack.TabIndex = 0;
            this.rbConvFeedBack.TabStop = true;
            this.rbConvFeedBack.Text = "Feedback";
            this.rbConvFeedBack.TextEffect = WUL.Forms.TextEffect.None;
            this.rbConvFeedBack.Click += new System.EventHandler(this.FeedBack_Click);

            // 
            // rbGbCnerConvUpgrade
            // 
            this.rbGbCnerConvUpgrade.BottomLabelSkin = "";
            this.rbGbCnerConvUpgrade.Dock = System.Windows.Forms.DockStyle.Right;
            this.rbGbCnerConvUpgrade.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(109)))), ((int)(((byte)(124)))));
            this.rbGbCnerConvUpgrade.Items.Add(this.rbConvUpgrade);
            this.rbGbCnerConvUpgrade.Location = new System.Drawing.Point(765, 0);
            this.rbGbCnerConvUpgrade.MoreBtnVisible = false;
            this.rbGbCnerConvUpgrade.MoreButtonSkin = "Button";
            this.rbGbCnerConvUpgrade.Name = "rbGbCnerConvUpgrade";
            this.rbGbCnerConvUpgrade.OverFlowModeArrowHeight = 46;
            this.rbGbCnerConvUpgrade.OverFlowModeTextHeight = 14;
            this.rbGbCnerConvUpgrade.Padding = new System.Windows.Forms.Padding(4, 4, 2, 0);
            this.rbGbCnerConvUpgrade.Size = new System.Drawing.Size(76, 98);
            this.rbGbCnerConvUpgrade.SkinName = "RpBkgLeft";
            this.rbGbCnerConvUpgrade.TabIndex = 7;
            this.rbGbCnerConvUpgrade.TabStop = false;
            this.rbGbCnerConvUpgrade.Text = "Upgrade";
            this.rbGbCnerConvUpgrade.Visible = false;
            // 
            // rbConvUpgrade
            // 
            this.rbConvUpgrade.ArrowAreaSkin = "";
            this.rbConvUpgrade.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbConvUpgrade.IsWordWrap = true;
            this.rbConvUpgrade.LargeModeArrowAreaHeight = 14;
            this.rbConvUpgrade.LargeModeControlHeight = 66;
            this.rbConvUpgrade.LargeModeControlWidth = 63;
            this.rbConvUpgrade.LargeModeTextAreaHeight = 14;
            this.rbConvUpgrade.Location = new System.Drawing.Point(4, 4);
            this.rbConvUpgrade.Name = "rbConvUpgrade";
            this.rbConvUpgrade.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbConvUpgrade.RibbonGlyphSkins = "UpgradeGlyph";
            this.rbConvUpgrade.TabIndex = 1;
            this.rbConvUpgrade.TabStop = true;
            this.rbConvUpgrade.Text = "Upgrade to/nFull Version";
            this.rbConvUpgrade.TextEffect = WUL.Forms.TextEffect.None;
            this.rbConvUpgrade.Click += new System.EventHandler(this.rbHomeUpgrade_Click);

            // 
            // menuZoom
            // 
            this.menuZoom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemZoom10,
            this.MenuItemZoom25,
            this.MenuItemZoom50,
            this.MenuItemZoom75,
            this.MenuItemZoom100,
            this.MenuItemZoom125,
            this.MenuItemZoom150,
            this.MenuItemZoom200,
            this.MenuItemZoom300,
            this.MenuItemZoom400,
            this.MenuItemZoom600});
            this.menuZoom.Name = "menuZoom";
            this.menuZoom.Size = new System.Drawing.Size(109, 246);
            this.menuZoom.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuZoom_ItemClicked);
            // 
            // MenuItemZoom10
            // 
            this.MenuItemZoom10.Name = "MenuItemZoom10";
            this.MenuItemZoom10.Size = new System.Drawing.Size(108, 22);
            this.MenuItemZoom10.Text = "10%";
            this.MenuItemZoom10.Click += new System.EventHandler(this.MenuItemZoom10_Click);
            // 
            // MenuItemZoom25
            // 
            this.MenuItemZoom25.Name = "MenuItemZoom25";
            this.MenuItemZoom25.Size = new System.Drawing.Size(108, 22);
            this.MenuItemZoom25.Text = "25%";
            this.MenuItemZoom25.Click += new System.EventHandler(this.MenuItemZoom25_Click);
            // 
            // MenuItemZoom50
            // 
            this.MenuItemZoom50.Name = "MenuItemZoom50";
            this.MenuItemZoom50.Size = new System.Drawing.Size(108, 22);
            this.MenuItemZoom50.Text = "50%";
            this.MenuItemZoom50.Click += new System.EventHandler(this.MenuItemZoom50_Click);
            // 
            // MenuItemZoom75
            // 
            this.MenuItemZoom75.Name = "MenuItemZoom75";
            this.MenuItemZoom75.Size = new System.Drawing.Size(108, 22);
            this.MenuItemZoom75.Text = "75%";
            this.MenuItemZoom75.Click += new System.EventHandler(this.MenuItemZoom75_Click);
            // 
            // MenuItemZoom100
            // 
            this.MenuItemZoom100.Name = "MenuItemZoom100";
            this.MenuItemZoom100.Size = new System.Drawing.Size(108, 22);
            this.MenuItemZoom100.Text = "100%";
            this.MenuItemZoom100.Click += new System.EventHandler(this.MenuItemZoom100_Click);
            // 
            // MenuItemZoom125
            // 
            this.MenuItemZoom125.Name = "MenuItemZoom125";
            this.MenuItemZoom125.Size = new System.Drawing.Size(108, 22);
            this.MenuItemZoom125.Text = "125%";
            this.MenuItemZoom125.Click += new System.EventHandler(this.MenuItemZoom125_Click);
            // 
            // MenuItemZoom150
            // 
            this.MenuItemZoom150.Name = "MenuItemZoom150";
            this.MenuItemZoom150.Size = new System.Drawing.Size(108, 22);
            this.MenuItemZoom150.Text = "150%";
            this.MenuItemZoom150.Click += new System.EventHandler(this.MenuItemZoom150_Click);
            // 
            // MenuItemZoom200
            // 
            this.MenuItemZoom200.Name = "MenuItemZoom200";
            this.MenuItemZoom200.Size = new System.Drawing.Size(108, 22);
            this.MenuItemZoom200.Text = "200%";
            this.MenuItemZoom200.Click += new System.EventHandler(this.MenuItemZoom200_Click);
            // 
            // MenuItemZoom300
            // 
            this.MenuItemZoom300.Name = "MenuItemZoom300";
            this.MenuItemZoom300.Size = new System.Drawing.Size(108, 22);
            this.MenuItemZoom300.Text = "300%";
            this.MenuItemZoom300.Click += new System.EventHandler(this.MenuItemZoom300_Click);
            // 
            // MenuItemZoom400
            // 
            this.MenuItemZoom400.Name = "MenuItemZoom400";
            this.MenuItemZoom400.Size = new System.Drawing.Size(108, 22);
            this.MenuItemZoom400.Text = "400%";
            this.MenuItemZoom400.Click += new System.EventHandler(this.MenuItemZoom400_Click);
            // 
            // MenuItemZoom600
            // 
            this.MenuItemZoom600.Name = "MenuItemZoom600";
            this.MenuItemZoom600.Size = new System.Drawing.Size(108, 22);
            this.MenuItemZoom600.Text = "600%";
            this.MenuItemZoom600.Click += new System.EventHandler(this.MenuItemZoom600_Click);
            // 
            // menuSwitchWnd
            // 
            this.menuSwitchWnd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.勿删ToolStripMenuItem});
            this.menuSwitchWnd.Name = "menuSwitchWnd";
            this.menuSwitchWnd.Size = new System.Drawing.Size(101, 26);
            this.menuSwitchWnd.Opening += new System.ComponentModel.CancelEventHandler(this.menuSwitchWnd_Opening);
            this.menuSwitchWnd.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuSwitchWnd_ItemClicked);
            // 
            // 勿删ToolStripMenuItem
            // 
            this.勿删ToolStripMenuItem.Name = "勿删ToolStripMenuItem";
            this.勿删ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.勿删ToolStripMenuItem.Text = "勿删";
            // 
            // tpView
            // 
            this.tpView.GControls.Add(this.rbGbCnerView);
            this.tpView.GControls.Add(this.rbGbCnerViewRegister);
            this.tpView.GControls.Add(this.rbGbCnerViewFeedBack);
            this.tpView.GControls.Add(this.rbGbCnerViewUpgrade);
            this.tpView.Location = new System.Drawing.Point(0, 0);
            this.tpView.Name = "tpView";
            this.tpView.Size = new System.Drawing.Size(984, 98);
            this.tpView.TabStop = false;
            this.tpView.Text = "View";
            // 
            // rbGbCnerView
            // 
            this.rbGbCnerView.DefaultScrollButtonWidth = 13;
            this.rbGbCnerView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbGbCnerView.GControls.Add(this.rpViewDisplay);
            this.rbGbCnerView.GControls.Add(this.rpViewZoom);
            this.rbGbCnerView.GControls.Add(this.rpViewView);
            this.rbGbCnerView.GControls.Add(this.rpViewWindow);
            this.rbGbCnerView.GControls.Add(this.rpViewRotate);
            this.rbGbCnerView.Location = new System.Drawing.Point(0, 0);
            this.rbGbCnerView.Margin = new System.Windows.Forms.Padding(0);
            this.rbGbCnerView.Name = "rbGbCnerView";
            this.rbGbCnerView.ReduceOrder = "rpViewDisplay,rpViewDisplay,rpViewDisplay,rpViewZoom,rpViewZoom,rpViewZoom,rpViewView" +
                ",rpViewView,rpViewView,rpViewWindow,rpViewWindow,rpViewWindow";
            this.rbGbCnerView.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.rbGbCnerView.Size = new System.Drawing.Size(765, 98);
            this.rbGbCnerView.Skins = "RpTopBkg";
            this.rbGbCnerView.TabIndex = 0;
            this.rbGbCnerView.TabStop = false;
            // 
            // rpViewDisplay
            // 
            this.rpViewDisplay.BottomLabelSkin = "";
            this.rpViewDisplay.Dock = System.Windows.Forms.DockStyle.Left;
            this.rpViewDisplay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(109)))), ((int)(((byte)(124)))));
            this.rpViewDisplay.Items.Add(this.rbViewSingle);
            this.rpViewDisplay.Items.Add(this.rbViewContinuous);
            this.rpViewDisplay.Items.Add(this.rbViewFacing);
            this.rpViewDisplay.Items.Add(this.rbViewFaContiuous);
            this.rpViewDisplay.Location = new System.Drawing.Point(0, 0);
            this.rpViewDisplay.MoreBtnVisible = false;
            this.rpViewDisplay.MoreButtonSkin = "Button";
            this.rpViewDisplay.Name = "rpViewDisplay";
            this.rpViewDisplay.OverFlowModeArrowHeight = 46;
            this.rpViewDisplay.OverFlowModeTextHeight = 14;
            this.rpViewDisplay.Padding = new System.Windows.Forms.Padding(2, 2, 6, 2);
            this.rpViewDisplay.Size = new System.Drawing.Size(219, 98);
            this.rpViewDisplay.SkinName = "GBPageDisplayBKG";
            this.rpViewDisplay.TabIndex = 1;
            this.rpViewDisplay.TabStop = false;
            this.rpViewDisplay.Text = "Page Display";
            // 
            // rbViewSingle
            // 
            this.rbViewSingle.ArrowAreaSkin = "";
            this.rbViewSingle.AutoCheck = true;
            this.rbViewSingle.CheckAsPressed = false;
            this.rbViewSingle.Enabled = false;
            this.rbViewSingle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewSingle.GroupIndex = 2;
            this.rbViewSingle.LargeModeArrowAreaHeight = 14;
            this.rbViewSingle.LargeModeControlHeight = 66;
            this.rbViewSingle.LargeModeTextAreaHeight = 14;
            this.rbViewSingle.Location = new System.Drawing.Point(2, 2);
            this.rbViewSingle.Name = "rbViewSingle";
            this.rbViewSingle.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewSingle.RibbonGlyphSkins = "ViewSingleGlyph";
            this.rbViewSingle.SizeDefinition = "Large";
            this.rbViewSingle.TabIndex = 1;
            this.rbViewSingle.TabStop = true;
            this.rbViewSingle.Text = "Single";
            this.rbViewSingle.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewSingle.ToolTip = "Show single page in the window.";
            this.rbViewSingle.Click += new System.EventHandler(this.rbViewSingle_Click);
            // 
            // rbViewContinuous
            // 
            this.rbViewContinuous.ArrowAreaSkin = "";
            this.rbViewContinuous.AutoCheck = true;
            this.rbViewContinuous.CheckAsPressed = false;
            this.rbViewContinuous.Checked = true;
            this.rbViewContinuous.Enabled = false;
            this.rbViewContinuous.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewContinuous.GroupIndex = 2;
            this.rbViewContinuous.LargeModeArrowAreaHeight = 14;
            this.rbViewContinuous.LargeModeControlHeight = 66;
            this.rbViewContinuous.LargeModeControlWidth = 63;
            this.rbViewContinuous.LargeModeTextAreaHeight = 14;
            this.rbViewContinuous.Location = new System.Drawing.Point(44, 2);
            this.rbViewContinuous.Name = "rbViewContinuous";
            this.rbViewContinuous.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewContinuous.RibbonGlyphSkins = "ViewContinuousGlyph";
            this.rbViewContinuous.SizeDefinition = "Large";
            this.rbViewContinuous.TabIndex = 2;
            this.rbViewContinuous.TabStop = true;
            this.rbViewContinuous.Text = "Continuous";
            this.rbViewContinuous.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewContinuous.ToolTip = "Show the pages in one long column and scroll through pages continuously.";
            this.rbViewContinuous.Click += new System.EventHandler(this.rbViewContinuous_Click);
            // 
            // rbViewFacing
            // 
            this.rbViewFacing.ArrowAreaSkin = "";
            this.rbViewFacing.AutoCheck = true;
            this.rbViewFacing.CheckAsPressed = false;
            this.rbViewFacing.Enabled = false;
            this.rbViewFacing.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewFacing.GroupIndex = 2;
            this.rbViewFacing.LargeModeArrowAreaHeight = 14;
            this.rbViewFacing.LargeModeControlHeight = 66;
            this.rbViewFacing.LargeModeTextAreaHeight = 14;
            this.rbViewFacing.Location = new System.Drawing.Point(107, 2);
            this.rbViewFacing.Name = "rbViewFacing";
            this.rbViewFacing.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewFacing.RibbonGlyphSkins = "ViewFacingGlyph";
            this.rbViewFacing.SizeDefinition = "Large";
            this.rbViewFacing.TabIndex = 3;
            this.rbViewFacing.TabStop = true;
            this.rbViewFacing.Text = "Facing";
            this.rbViewFacing.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewFacing.ToolTip = "Show two facing page in the window.";
            this.rbViewFacing.Click += new System.EventHandler(this.rbViewFacing_Click);
            // 
            // rbViewFaContiuous
            // 
            this.rbViewFaContiuous.ArrowAreaSkin = "";
            this.rbViewFaContiuous.AutoCheck = true;
            this.rbViewFaContiuous.CheckAsPressed = false;
            this.rbViewFaContiuous.Enabled = false;
            this.rbViewFaContiuous.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewFaContiuous.GroupIndex = 2;
            this.rbViewFaContiuous.IsWordWrap = true;
            this.rbViewFaContiuous.LargeModeArrowAreaHeight = 14;
            this.rbViewFaContiuous.LargeModeControlHeight = 66;
            this.rbViewFaContiuous.LargeModeControlWidth = 63;
            this.rbViewFaContiuous.LargeModeTextAreaHeight = 14;
            this.rbViewFaContiuous.Location = new System.Drawing.Point(149, 2);
            this.rbViewFaContiuous.Name = "rbViewFaContiuous";
            this.rbViewFaContiuous.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewFaContiuous.RibbonGlyphSkins = "ViewFacContinuousGlyph";
            this.rbViewFaContiuous.SizeDefinition = "Large";
            this.rbViewFaContiuous.TabIndex = 4;
            this.rbViewFaContiuous.TabStop = true;
            this.rbViewFaContiuous.Text = "Facing/nContinuous";
            this.rbViewFaContiuous.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewFaContiuous.ToolTip = "Show the pages in two long columns and scroll through pages continuously.";
            this.rbViewFaContiuous.Click += new System.EventHandler(this.rbViewFaContiuous_Click);
            // 
            // rpViewZoom
            // 
            this.rpViewZoom.BottomLabelSkin = "";
            this.rpViewZoom.Dock = System.Windows.Forms.DockStyle.Left;
            this.rpViewZoom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(109)))), ((int)(((byte)(124)))));
            this.rpViewZoom.Items.Add(this.rbViewPercent);
            this.rpViewZoom.Items.Add(this.rbViewFitWidth);
            this.rpViewZoom.Items.Add(this.rbViewFitHeight);
            this.rpViewZoom.Items.Add(this.rbViewFitPage);
            this.rpViewZoom.Location = new System.Drawing.Point(219, 0);
            this.rpViewZoom.MoreBtnVisible = false;
            this.rpViewZoom.MoreButtonSkin = "Button";
            this.rpViewZoom.Name = "rpViewZoom";
            this.rpViewZoom.OverFlowModeArrowHeight = 46;
            this.rpViewZoom.OverFlowModeTextHeight = 14;
            this.rpViewZoom.Padding = new System.Windows.Forms.Padding(2, 2, 6, 2);
            this.rpViewZoom.Size = new System.Drawing.Size(166, 98);
            this.rpViewZoom.SkinName = "GBZoomBKG";
            this.rpViewZoom.TabIndex = 2;
            this.rpViewZoom.TabStop = false;
            this.rpViewZoom.Text = "Zoom";
            // 
            // rbViewPercent
            // 
            this.rbViewPercent.ArrowAreaSkin = "ArrowGlyph";
            this.rbViewPercent.CheckAsPressed = false;
            this.rbViewPercent.DropDownMenuStrip = this.menuZoom;
            this.rbViewPercent.Enabled = false;
            this.rbViewPercent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewPercent.LargeModeArrowAreaHeight = 14;
            this.rbViewPercent.LargeModeControlHeight = 66;
            this.rbViewPercent.LargeModeTextAreaHeight = 14;
            this.rbViewPercent.Location = new System.Drawing.Point(2, 2);
            this.rbViewPercent.MediumModeTextAreaWidth = 0;
            this.rbViewPercent.Name = "rbViewPercent";
            this.rbViewPercent.RibbonBackgroundSkins = "SplitBtnBKG";
            this.rbViewPercent.RibbonGlyphSkins = "ViewPercentGlyph";
            this.rbViewPercent.SizeDefinition = "Large";
            this.rbViewPercent.TabIndex = 1;
            this.rbViewPercent.TabStop = true;
            this.rbViewPercent.Text = "100%";
            this.rbViewPercent.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewPercent.ToolTip = "Zoom the document to 100% of the normal size.";
            // 
            // rbViewFitWidth
            // 
            this.rbViewFitWidth.ArrowAreaSkin = "";
            this.rbViewFitWidth.Enabled = false;
            this.rbViewFitWidth.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewFitWidth.LargeModeArrowAreaHeight = 14;
            this.rbViewFitWidth.LargeModeControlHeight = 66;
            this.rbViewFitWidth.LargeModeTextAreaHeight = 14;
            this.rbViewFitWidth.Location = new System.Drawing.Point(44, 2);
            this.rbViewFitWidth.Name = "rbViewFitWidth";
            this.rbViewFitWidth.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewFitWidth.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.MediumSize;
            this.rbViewFitWidth.RibbonGlyphSkins = "ViewFitWidthGlyph";
            this.rbViewFitWidth.SizeDefinition = "Middle";
            this.rbViewFitWidth.TabIndex = 2;
            this.rbViewFitWidth.TabStop = true;
            this.rbViewFitWidth.Text = "Fit Width";
            this.rbViewFitWidth.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewFitWidth.ToolTip = "Zoom the document to fit the width of the windows.";
            this.rbViewFitWidth.Click += new System.EventHandler(this.rbViewFitWidth_Click);
            // 
            // rbViewFitHeight
            // 
            this.rbViewFitHeight.ArrowAreaSkin = "";
            this.rbViewFitHeight.Enabled = false;
            this.rbViewFitHeight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewFitHeight.LargeModeArrowAreaHeight = 14;
            this.rbViewFitHeight.LargeModeControlHeight = 66;
            this.rbViewFitHeight.LargeModeTextAreaHeight = 14;
            this.rbViewFitHeight.Location = new System.Drawing.Point(44, 24);
            this.rbViewFitHeight.Name = "rbViewFitHeight";
            this.rbViewFitHeight.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewFitHeight.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.MediumSize;
            this.rbViewFitHeight.RibbonGlyphSkins = "ViewFitHeightGlyph";
            this.rbViewFitHeight.SizeDefinition = "Middle";
            this.rbViewFitHeight.TabIndex = 3;
            this.rbViewFitHeight.TabStop = true;
            this.rbViewFitHeight.Text = "Fit Height";
            this.rbViewFitHeight.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewFitHeight.ToolTip = "Zoom the document to fit the height of the windows.";
            this.rbViewFitHeight.Click += new System.EventHandler(this.rbViewFitHeight_Click);
            // 
            // rbViewFitPage
            // 
            this.rbViewFitPage.ArrowAreaSkin = "";
            this.rbViewFitPage.Enabled = false;
            this.rbViewFitPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewFitPage.LargeModeArrowAreaHeight = 14;
            this.rbViewFitPage.LargeModeControlHeight = 66;
            this.rbViewFitPage.LargeModeTextAreaHeight = 14;
            this.rbViewFitPage.Location = new System.Drawing.Point(44, 46);
            this.rbViewFitPage.Name = "rbViewFitPage";
            this.rbViewFitPage.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewFitPage.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.MediumSize;
            this.rbViewFitPage.RibbonGlyphSkins = "ViewFitPageGlyph";
            this.rbViewFitPage.SizeDefinition = "Middle";
            this.rbViewFitPage.TabIndex = 4;
            this.rbViewFitPage.TabStop = true;
            this.rbViewFitPage.Text = "Fit Page";
            this.rbViewFitPage.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewFitPage.ToolTip = "Zoom the document to show one full page in the windows.";
            this.rbViewFitPage.Click += new System.EventHandler(this.rbViewFitPage_Click);
            // 
            // rpViewView
            // 
            this.rpViewView.BottomLabelSkin = "";
            this.rpViewView.Dock = System.Windows.Forms.DockStyle.Left;
            this.rpViewView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(109)))), ((int)(((byte)(124)))));
            this.rpViewView.Items.Add(this.rbViewPrevious);
            this.rpViewView.Items.Add(this.rbViewNext);
            this.rpViewView.Location = new System.Drawing.Point(385, 0);
            this.rpViewView.MoreBtnVisible = false;
            this.rpViewView.MoreButtonSkin = "Button";
            this.rpViewView.Name = "rpViewView";
            this.rpViewView.OverFlowModeArrowHeight = 46;
            this.rpViewView.OverFlowModeTextHeight = 14;
            this.rpViewView.Padding = new System.Windows.Forms.Padding(2, 2, 6, 2);
            this.rpViewView.Size = new System.Drawing.Size(103, 98);
            this.rpViewView.SkinName = "GBViewBKG";
            this.rpViewView.TabIndex = 4;
            this.rpViewView.TabStop = false;
            this.rpViewView.Text = "View";
            // 
            // rbViewPrevious
            // 
            this.rbViewPrevious.ArrowAreaSkin = "";
            this.rbViewPrevious.Enabled = false;
            this.rbViewPrevious.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewPrevious.LargeModeArrowAreaHeight = 14;
            this.rbViewPrevious.LargeModeControlHeight = 66;
            this.rbViewPrevious.LargeModeControlWidth = 50;
            this.rbViewPrevious.LargeModeTextAreaHeight = 14;
            this.rbViewPrevious.Location = new System.Drawing.Point(2, 2);
            this.rbViewPrevious.Name = "rbViewPrevious";
            this.rbViewPrevious.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewPrevious.RibbonGlyphSkins = "ViewPreviousGlyph";
            this.rbViewPrevious.TabIndex = 1;
            this.rbViewPrevious.TabStop = true;
            this.rbViewPrevious.Text = "Previous";
            this.rbViewPrevious.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewPrevious.ToolTip = "Show previous page that you viewed earlier by retracing your viewing path.";
            this.rbViewPrevious.Click += new System.EventHandler(this.rbViewPrevious_Click);
            // 
            // rbViewNext
            // 
            this.rbViewNext.ArrowAreaSkin = "";
            this.rbViewNext.Enabled = false;
            this.rbViewNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewNext.LargeModeArrowAreaHeight = 14;
            this.rbViewNext.LargeModeControlHeight = 66;
            this.rbViewNext.LargeModeTextAreaHeight = 14;
            this.rbViewNext.Location = new System.Drawing.Point(52, 2);
            this.rbViewNext.Name = "rbViewNext";
            this.rbViewNext.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewNext.RibbonGlyphSkins = "ViewNextGlyph";
            this.rbViewNext.TabIndex = 2;
            this.rbViewNext.TabStop = true;
            this.rbViewNext.Text = "Next";
            this.rbViewNext.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewNext.ToolTip = "Show next page that you viewed earlier by retracing your viewing path.";
            this.rbViewNext.Click += new System.EventHandler(this.rbViewNext_Click);
            // 
            // rpViewWindow
            // 
            this.rpViewWindow.BottomLabelSkin = "";
            this.rpViewWindow.Dock = System.Windows.Forms.DockStyle.Left;
            this.rpViewWindow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(109)))), ((int)(((byte)(124)))));
            this.rpViewWindow.Items.Add(this.rbViewSwitchWnd);
            this.rpViewWindow.Items.Add(this.rbViewNewWnd);
            this.rpViewWindow.Items.Add(this.rbViewCascadeWnd);
            this.rpViewWindow.Items.Add(this.rbViewStackWnd);
            this.rpViewWindow.Location = new System.Drawing.Point(488, 0);
            this.rpViewWindow.MoreBtnVisible = false;
            this.rpViewWindow.MoreButtonSkin = "Button";
            this.rpViewWindow.Name = "rpViewWindow";
            this.rpViewWindow.OverFlowModeArrowHeight = 46;
            this.rpViewWindow.OverFlowModeTextHeight = 14;
            this.rpViewWindow.Padding = new System.Windows.Forms.Padding(2, 2, 6, 2);
            this.rpViewWindow.Size = new System.Drawing.Size(185, 98);
            this.rpViewWindow.SkinName = "GBWindowBKG";
            this.rpViewWindow.TabIndex = 5;
            this.rpViewWindow.TabStop = false;
            this.rpViewWindow.Text = "Window";
            // 
            // rbViewSwitchWnd
            // 
            this.rbViewSwitchWnd.ArrowAreaSkin = "ArrowGlyph";
            this.rbViewSwitchWnd.CheckAsPressed = false;
            this.rbViewSwitchWnd.DropDownMenuStrip = this.menuSwitchWnd;
            this.rbViewSwitchWnd.Enabled = false;
            this.rbViewSwitchWnd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewSwitchWnd.IsWordWrap = true;
            this.rbViewSwitchWnd.LargeModeArrowAreaHeight = 14;
            this.rbViewSwitchWnd.LargeModeControlHeight = 66;
            this.rbViewSwitchWnd.LargeModeControlWidth = 61;
            this.rbViewSwitchWnd.LargeModeTextAreaHeight = 14;
            this.rbViewSwitchWnd.Location = new System.Drawing.Point(2, 2);
            this.rbViewSwitchWnd.Name = "rbViewSwitchWnd";
            this.rbViewSwitchWnd.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewSwitchWnd.RibbonGlyphSkins = "ViewSwitchWndGlyph";
            this.rbViewSwitchWnd.SizeDefinition = "Large";
            this.rbViewSwitchWnd.Style = WUL.RibbonCtrls.RibbonButton.RibbonButtonStyle.SplitButton;
            this.rbViewSwitchWnd.TabIndex = 1;
            this.rbViewSwitchWnd.TabStop = true;
            this.rbViewSwitchWnd.Text = "Switch/nWindows";
            this.rbViewSwitchWnd.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewSwitchWnd.ToolTip = "Switch to a different currently open windows.";
            // 
            // rbViewNewWnd
            // 
            this.rbViewNewWnd.ArrowAreaSkin = "";
            this.rbViewNewWnd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewNewWnd.LargeModeArrowAreaHeight = 14;
            this.rbViewNewWnd.LargeModeControlHeight = 66;
            this.rbViewNewWnd.LargeModeTextAreaHeight = 14;
            this.rbViewNewWnd.Location = new System.Drawing.Point(63, 2);
            this.rbViewNewWnd.Name = "rbViewNewWnd";
            this.rbViewNewWnd.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewNewWnd.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.MediumSize;
            this.rbViewNewWnd.RibbonGlyphSkins = "ViewNewWndGlyph";
            this.rbViewNewWnd.SizeDefinition = "Middle";
            this.rbViewNewWnd.TabIndex = 2;
            this.rbViewNewWnd.TabStop = true;
            this.rbViewNewWnd.Text = "New Window";
            this.rbViewNewWnd.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewNewWnd.Click += new System.EventHandler(this.rbViewNewWnd_Click);
            // 
            // rbViewCascadeWnd
            // 
            this.rbViewCascadeWnd.ArrowAreaSkin = "";
            this.rbViewCascadeWnd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewCascadeWnd.LargeModeArrowAreaHeight = 14;
            this.rbViewCascadeWnd.LargeModeControlHeight = 66;
            this.rbViewCascadeWnd.LargeModeTextAreaHeight = 14;
            this.rbViewCascadeWnd.Location = new System.Drawing.Point(63, 24);
            this.rbViewCascadeWnd.Name = "rbViewCascadeWnd";
            this.rbViewCascadeWnd.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewCascadeWnd.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.MediumSize;
            this.rbViewCascadeWnd.RibbonGlyphSkins = "ViewCascadeWndGlyph";
            this.rbViewCascadeWnd.SizeDefinition = "Middle";
            this.rbViewCascadeWnd.TabIndex = 4;
            this.rbViewCascadeWnd.TabStop = true;
            this.rbViewCascadeWnd.Text = "Cascade Windows";
            this.rbViewCascadeWnd.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewCascadeWnd.ToolTip = "Cascade open program windows side-by-side.";
            this.rbViewCascadeWnd.Click += new System.EventHandler(this.rbViewCascadeWnd_Click);
            // 
            // rbViewStackWnd
            // 
            this.rbViewStackWnd.ArrowAreaSkin = "ArrowGlyph";
            this.rbViewStackWnd.DropDownMenuStrip = this.menuStackWnd;
            this.rbViewStackWnd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewStackWnd.LargeModeArrowAreaHeight = 14;
            this.rbViewStackWnd.LargeModeControlHeight = 66;
            this.rbViewStackWnd.LargeModeTextAreaHeight = 14;
            this.rbViewStackWnd.Location = new System.Drawing.Point(63, 46);
            this.rbViewStackWnd.Name = "rbViewStackWnd";
            this.rbViewStackWnd.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewStackWnd.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.MediumSize;
            this.rbViewStackWnd.RibbonGlyphSkins = "ViewStackWndGlyph";
            this.rbViewStackWnd.SizeDefinition = "Middle";
            this.rbViewStackWnd.Style = WUL.RibbonCtrls.RibbonButton.RibbonButtonStyle.SplitButton;
            this.rbViewStackWnd.TabIndex = 3;
            this.rbViewStackWnd.TabStop = true;
            this.rbViewStackWnd.Text = "Stack Windows";
            this.rbViewStackWnd.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewStackWnd.Visible = false;
            this.rbViewStackWnd.Click += new System.EventHandler(this.rbViewStackWnd_Click);
            // 
            // menuStackWnd
            // 
            this.menuStackWnd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemStackH,
            this.MenuItemStackV});
            this.menuStackWnd.Name = "menuStackWnd";
            this.menuStackWnd.ShowImageMargin = false;
            this.menuStackWnd.Size = new System.Drawing.Size(145, 70);
            // 
            // MenuItemStackH
            // 
            this.MenuItemStackH.Name = "MenuItemStackH";
            this.MenuItemStackH.Size = new System.Drawing.Size(144, 22);
            this.MenuItemStackH.Text = "Tile Horizontally";
            this.MenuItemStackH.ToolTipText = "Stack open program windows horizontally.";
            this.MenuItemStackH.Click += new System.EventHandler(this.MenuItemStackH_Click);
            // 
            // MenuItemStackV
            // 
            this.MenuItemStackV.Name = "MenuItemStackV";
            this.MenuItemStackV.Size = new System.Drawing.Size(144, 22);
            this.MenuItemStackV.Text = "Tile Vertically";
            this.MenuItemStackV.ToolTipText = "Stack open program windows vertically.";
            this.MenuItemStackV.Click += new System.EventHandler(this.MenuItemStackV_Click);
            // 
            // rpViewRotate
            // 
            this.rpViewRotate.BottomLabelSkin = "";
            this.rpViewRotate.Dock = System.Windows.Forms.DockStyle.Left;
            this.rpViewRotate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(109)))), ((int)(((byte)(124)))));
            this.rpViewRotate.Items.Add(this.rbViewLeft);
            this.rpViewRotate.Items.Add(this.rbViewRight);
            this.rpViewRotate.Location = new System.Drawing.Point(673, 0);
            this.rpViewRotate.MoreBtnVisible = false;
            this.rpViewRotate.MoreButtonSkin = "Button";
            this.rpViewRotate.Name = "rpViewRotate";
            this.rpViewRotate.OverFlowModeArrowHeight = 46;
            this.rpViewRotate.OverFlowModeTextHeight = 14;
            this.rpViewRotate.Padding = new System.Windows.Forms.Padding(2, 2, 6, 2);
            this.rpViewRotate.Size = new System.Drawing.Size(97, 98);
            this.rpViewRotate.SkinName = "GBViewRotateBKG";
            this.rpViewRotate.TabIndex = 3;
            this.rpViewRotate.TabStop = false;
            this.rpViewRotate.Text = "Rotate";
            this.rpViewRotate.Visible = false;
            // 
            // rbViewLeft
            // 
            this.rbViewLeft.ArrowAreaSkin = "";
            this.rbViewLeft.Enabled = false;
            this.rbViewLeft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewLeft.LargeModeArrowAreaHeight = 14;
            this.rbViewLeft.LargeModeControlHeight = 66;
            this.rbViewLeft.LargeModeTextAreaHeight = 14;
            this.rbViewLeft.Location = new System.Drawing.Point(2, 2);
            this.rbViewLeft.Name = "rbViewLeft";
            this.rbViewLeft.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewLeft.RibbonGlyphSkins = "ForLeftGlyph";
            this.rbViewLeft.TabIndex = 1;
            this.rbViewLeft.TabStop = true;
            this.rbViewLeft.Text = "Left";
            this.rbViewLeft.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewLeft.Click += new System.EventHandler(this.rbViewLeft_Click);
            // 
            // rbViewRight
            // 
            this.rbViewRight.ArrowAreaSkin = "";
            this.rbViewRight.Enabled = false;
            this.rbViewRight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewRight.LargeModeArrowAreaHeight = 14;
            this.rbViewRight.LargeModeControlHeight = 66;
            this.rbViewRight.LargeModeTextAreaHeight = 14;
            this.rbViewRight.Location = new System.Drawing.Point(44, 2);
            this.rbViewRight.Name = "rbViewRight";
            this.rbViewRight.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewRight.RibbonGlyphSkins = "ForRightGlyph";
            this.rbViewRight.TabIndex = 2;
            this.rbViewRight.TabStop = true;
            this.rbViewRight.Text = "Right";
            this.rbViewRight.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewRight.Click += new System.EventHandler(this.rbViewRight_Click);
            // 
            // rbGbCnerViewRegister
            // 
            this.rbGbCnerViewRegister.BottomLabelSkin = "";
            this.rbGbCnerViewRegister.Dock = System.Windows.Forms.DockStyle.Right;
            this.rbGbCnerViewRegister.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(109)))), ((int)(((byte)(124)))));
            this.rbGbCnerViewRegister.Items.Add(this.rbViewRegister);
            this.rbGbCnerViewRegister.Location = new System.Drawing.Point(908, 0);
            this.rbGbCnerViewRegister.MoreBtnVisible = false;
            this.rbGbCnerViewRegister.MoreButtonSkin = "Button";
            this.rbGbCnerViewRegister.Name = "rbGbCnerViewRegister";
            this.rbGbCnerViewRegister.OverFlowModeArrowHeight = 46;
            this.rbGbCnerViewRegister.OverFlowModeTextHeight = 14;
            this.rbGbCnerViewRegister.Padding = new System.Windows.Forms.Padding(4, 4, 2, 0);
            this.rbGbCnerViewRegister.Size = new System.Drawing.Size(76, 98);
            this.rbGbCnerViewRegister.SkinName = "RpBkgLeft";
            this.rbGbCnerViewRegister.TabIndex = 2;
            this.rbGbCnerViewRegister.TabStop = false;
            this.rbGbCnerViewRegister.Text = "Register";
            // 
            // rbViewRegister
            // 
            this.rbViewRegister.ArrowAreaSkin = "";
            this.rbViewRegister.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewRegister.LargeModeArrowAreaHeight = 14;
            this.rbViewRegister.LargeModeControlHeight = 66;
            this.rbViewRegister.LargeModeControlWidth = 73;
            this.rbViewRegister.LargeModeTextAreaHeight = 14;
            this.rbViewRegister.Location = new System.Drawing.Point(4, 4);
            this.rbViewRegister.Name = "rbViewRegister";
            this.rbViewRegister.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewRegister.RibbonGlyphSkins = "RegisterGlyph";
            this.rbViewRegister.TabIndex = 1;
            this.rbViewRegister.TabStop = true;
            this.rbViewRegister.Text = "Register Now";
            this.rbViewRegister.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewRegister.ToolTip = "Register Syromex PDF Editor.";
            this.rbViewRegister.Click += new System.EventHandler(this.rbHomeRegiste_Click);
            // 
            // rbGbCnerViewFeedBack
            // 
            this.rbGbCnerViewFeedBack.BackColor = System.Drawing.Color.Transparent;
            this.rbGbCnerViewFeedBack.BottomLabelSkin = "";
            this.rbGbCnerViewFeedBack.Dock = System.Windows.Forms.DockStyle.Right;
            this.rbGbCnerViewFeedBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(109)))), ((int)(((byte)(124)))));
            this.rbGbCnerViewFeedBack.Items.Add(this.rbViewFeedBack);
            this.rbGbCnerViewFeedBack.Location = new System.Drawing.Point(841, 0);
            this.rbGbCnerViewFeedBack.MoreBtnVisible = false;
            this.rbGbCnerViewFeedBack.MoreButtonSkin = "Button";
            this.rbGbCnerViewFeedBack.Name = "rbGbCnerViewFeedBack";
            this.rbGbCnerViewFeedBack.OverFlowModeArrowHeight = 46;
            this.rbGbCnerViewFeedBack.OverFlowModeTextHeight = 14;
            this.rbGbCnerViewFeedBack.Padding = new System.Windows.Forms.Padding(4, 4, 2, 0);
            this.rbGbCnerViewFeedBack.Size = new System.Drawing.Size(67, 98);
            this.rbGbCnerViewFeedBack.SkinName = "RpBkgLeft";
            this.rbGbCnerViewFeedBack.TabIndex = 3;
            this.rbGbCnerViewFeedBack.TabStop = false;
            this.rbGbCnerViewFeedBack.Text = "Support";
            // 
            // rbViewFeedBack
            // 
            this.rbViewFeedBack.ArrowAreaSkin = "";
            this.rbViewFeedBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewFeedBack.LargeModeArrowAreaHeight = 14;
            this.rbViewFeedBack.LargeModeControlHeight = 66;
            this.rbViewFeedBack.LargeModeControlWidth = 55;
            this.rbViewFeedBack.LargeModeTextAreaHeight = 14;
            this.rbViewFeedBack.Location = new System.Drawing.Point(4, 4);
            this.rbViewFeedBack.Name = "rbViewFeedBack";
            this.rbViewFeedBack.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewFeedBack.RibbonGlyphSkins = "FeedbackGlyph";
            this.rbViewFeedBack.TabIndex = 0;
            this.rbViewFeedBack.TabStop = true;
            this.rbViewFeedBack.Text = "Feedback";
            this.rbViewFeedBack.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewFeedBack.Click += new System.EventHandler(this.FeedBack_Click);

            // 
            // rbGbCnerViewUpgrade
            // 
            this.rbGbCnerViewUpgrade.BottomLabelSkin = "";
            this.rbGbCnerViewUpgrade.Dock = System.Windows.Forms.DockStyle.Right;
            this.rbGbCnerViewUpgrade.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(109)))), ((int)(((byte)(124)))));
            this.rbGbCnerViewUpgrade.Items.Add(this.rbViewUpgrade);
            this.rbGbCnerViewUpgrade.Location = new System.Drawing.Point(765, 0);
            this.rbGbCnerViewUpgrade.MoreBtnVisible = false;
            this.rbGbCnerViewUpgrade.MoreButtonSkin = "Button";
            this.rbGbCnerViewUpgrade.Name = "rbGbCnerViewUpgrade";
            this.rbGbCnerViewUpgrade.OverFlowModeArrowHeight = 46;
            this.rbGbCnerViewUpgrade.OverFlowModeTextHeight = 14;
            this.rbGbCnerViewUpgrade.Padding = new System.Windows.Forms.Padding(4, 4, 2, 0);
            this.rbGbCnerViewUpgrade.Size = new System.Drawing.Size(76, 98);
            this.rbGbCnerViewUpgrade.SkinName = "RpBkgLeft";
            this.rbGbCnerViewUpgrade.TabIndex = 7;
            this.rbGbCnerViewUpgrade.TabStop = false;
            this.rbGbCnerViewUpgrade.Text = "Upgrade";
            this.rbGbCnerViewUpgrade.Visible = false;
            // 
            // rbViewUpgrade
            // 
            this.rbViewUpgrade.ArrowAreaSkin = "";
            this.rbViewUpgrade.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.rbViewUpgrade.IsWordWrap = true;
            this.rbViewUpgrade.LargeModeArrowAreaHeight = 14;
            this.rbViewUpgrade.LargeModeControlHeight = 66;
            this.rbViewUpgrade.LargeModeControlWidth = 63;
            this.rbViewUpgrade.LargeModeTextAreaHeight = 14;
            this.rbViewUpgrade.Location = new System.Drawing.Point(4, 4);
            this.rbViewUpgrade.Name = "rbViewUpgrade";
            this.rbViewUpgrade.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbViewUpgrade.RibbonGlyphSkins = "UpgradeGlyph";
            this.rbViewUpgrade.TabIndex = 1;
            this.rbViewUpgrade.TabStop = true;
            this.rbViewUpgrade.Text = "Upgrade to/nFull Version";
            this.rbViewUpgrade.TextEffect = WUL.Forms.TextEffect.None;
            this.rbViewUpgrade.Click += new System.EventHandler(this.rbHomeUpgrade_Click);

            // 
            // Menuhelp
            // 
            this.Menuhelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemOnlineHelp,
            this.MenuItemPurchase,
            this.MenuItemRegister,
            this.MenuItemSupportCenter,
            this.MenuItemContact,
            this.MenuItemProductPage,
            this.MenuItemUpdates,
            this.MenuItemHelper,
            this.MenuItemAbout});
            this.Menuhelp.Name = "helpMenu";
            this.Menuhelp.ShowImageMargin = false;
            this.Menuhelp.Size = new System.Drawing.Size(201, 202);
            // 
            // MenuItemOnlineHelp
            // 
            this.MenuItemOnlineHelp.Name = "MenuItemOnlineHelp";
            this.MenuItemOnlineHelp.Size = new System.Drawing.Size(200, 22);
            this.MenuItemOnlineHelp.Text = "Online Help";
            this.MenuItemOnlineHelp.Click += new System.EventHandler(this.MenuItemOnlineHelp_Click);
            // 
            // MenuItemPurchase
            // 
            this.MenuItemPurchase.Name = "MenuItemPurchase";
            this.MenuItemPurchase.Size = new System.Drawing.Size(200, 22);
            this.MenuItemPurchase.Text = "Purchase";
            this.MenuItemPurchase.Click += new System.EventHandler(this.MenuItemPurchase_Click);
            // 
            // MenuItemRegister
            // 
            this.MenuItemRegister.Name = "MenuItemRegister";
            this.MenuItemRegister.Size = new System.Drawing.Size(200, 22);
            this.MenuItemRegister.Text = "Register";
            this.MenuItemRegister.Click += new System.EventHandler(this.rbHomeRegiste_Click);
            // 
            // MenuItemSupportCenter
            // 
            this.MenuItemSupportCenter.Name = "MenuItemSupportCenter";
            this.MenuItemSupportCenter.Size = new System.Drawing.Size(200, 22);
            this.MenuItemSupportCenter.Text = "Support Center";
            this.MenuItemSupportCenter.Click += new System.EventHandler(this.MenuItemSupportCenter_Click);
            // 
            // MenuItemContact
            // 
            this.MenuItemContact.Name = "MenuItemContact";
            this.MenuItemContact.Size = new System.Drawing.Size(200, 22);
            this.MenuItemContact.Text = "Contact Customer Service";
            this.MenuItemContact.Click += new System.EventHandler(this.MenuItemContact_Click);
            // 
            // MenuItemProductPage
            // 
            this.MenuItemProductPage.Name = "MenuItemProductPage";
            this.MenuItemProductPage.Size = new System.Drawing.Size(200, 22);
            this.MenuItemProductPage.Text = "Product Page";
            this.MenuItemProductPage.Click += new System.EventHandler(this.MenuItemProductPage_Click);
            // 
            // MenuItemUpdates
            // 
            this.MenuItemUpdates.Name = "MenuItemUpdates";
            this.MenuItemUpdates.Size = new System.Drawing.Size(200, 22);
            this.MenuItemUpdates.Text = "Check for updates";
            this.MenuItemUpdates.Click += new System.EventHandler(this.MenuItemUpdates_Click);
            // 
            // MenuItemHelper
            // 
            this.MenuItemHelper.Name = "MenuItemHelper";
            this.MenuItemHelper.Size = new System.Drawing.Size(200, 22);
            this.MenuItemHelper.Text = "Helper";
            this.MenuItemHelper.Visible = false;
            this.MenuItemHelper.Click += new System.EventHandler(this.MenuItemHelper_Click);
            // 
            // MenuItemAbout
            // 
            this.MenuItemAbout.Name = "MenuItemAbout";
            this.MenuItemAbout.Size = new System.Drawing.Size(200, 22);
            this.MenuItemAbout.Text = "About";
            this.MenuItemAbout.Click += new System.EventHandler(this.MenuItemAbout_Click);

            // 
            // tpFormat
            // 
            this.tpFormat.BorderColor = System.Drawing.Color.Transparent;
            this.tpFormat.GControls.Add(this.rbGbCnerFormat);
            this.tpFormat.GControls.Add(this.rbGbCnerForRegister);
            this.tpFormat.GControls.Add(this.rbGbCnerForFeedback);
            this.tpFormat.GControls.Add(this.rbGbCnerForUpgrade);
            this.tpFormat.Location = new System.Drawing.Point(0, 0);
            this.tpFormat.Name = "tpFormat";
            this.tpFormat.Size = new System.Drawing.Size(984, 98);
            this.tpFormat.TabStop = false;
            this.tpFormat.Text = "Format";
            // 
            // rbGbCnerFormat
            // 
            this.rbGbCnerFormat.BorderColor = System.Drawing.Color.Transparent;
            this.rbGbCnerFormat.DefaultScrollButtonWidth = 13;
            this.rbGbCnerFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbGbCnerFormat.GControls.Add(this.rpFormatFont);
            this.rbGbCnerFormat.GControls.Add(this.rpFormatRotate);
            this.rbGbCnerFormat.Location = new System.Drawing.Point(0, 0);
            this.rbGbCnerFormat.Margin = new System.Windows.Forms.Padding(0);
            this.rbGbCnerFormat.Name = "rbGbCnerFormat";
            this.rbGbCnerFormat.ReduceOrder = "rpFormatFont,rpFormatFont,rpFormatFont,rpFormatRotate,rpFormatRotate,rpFormatRotat" +
                "e";
            this.rbGbCnerFormat.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.rbGbCnerFormat.Size = new System.Drawing.Size(765, 98);
            this.rbGbCnerFormat.Skins = "RpTopBkg";
            this.rbGbCnerFormat.TabIndex = 0;
            this.rbGbCnerFormat.TabStop = false;
            this.rbGbCnerFormat.Text = "ribbonTopPanel7";
            // 
            // rpFormatFont
            // 
            this.rpFormatFont.BottomLabelSkin = "";
        }

        #endregion
    }
}
