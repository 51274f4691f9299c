using PdfEditor.Controls;
using System.Collections.Generic;
using WUL.Ctrls;
using System.Runtime.CompilerServices;
using WUL.RibbonCtrls;
using WUL.Forms;

namespace PdfEditor.Forms
{
	public partial class EditorForm : BaseForm
	{
		private void InitializeComponentPart4()
		{
            // 
            // rpFormatFont
            // 
            this.rpFormatFont.Dock = System.Windows.Forms.DockStyle.Left;
            this.rpFormatFont.ForeColor = System.Drawing.Color.FromArgb(102, 109, 124);
            this.rpFormatFont.Items.Add(rtbFmtFont);
            this.rpFormatFont.Location = new System.Drawing.Point(0, 0);
            this.rpFormatFont.MoreBtnVisible = false;
            this.rpFormatFont.MoreButtonSkin = "Button";
            this.rpFormatFont.Name = "rpFormatFont";
            this.rpFormatFont.OverFlowModeArrowHeight = 46;
            this.rpFormatFont.OverFlowModeTextHeight = 14;
            this.rpFormatFont.Padding = new System.Windows.Forms.Padding(2, 2, 6, 2);
            this.rpFormatFont.Size = new System.Drawing.Size(226, 98);
            this.rpFormatFont.SkinName = "GBFontBKG";
            this.rpFormatFont.TabIndex = 2;
            this.rpFormatFont.TabStop = false;
            this.rpFormatFont.Text = "Font";
            // 
            // rtbFmtFont
            // 
            this.rtbFmtFont.AutoScrollMinSize = new System.Drawing.Size(213, 180);
            this.rtbFmtFont.BackColor = System.Drawing.Color.Transparent;
            this.rtbFmtFont.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbFmtFont.GControls.Add(this.cbForFont);
            this.rtbFmtFont.GControls.Add(this.rbForBold);
            this.rtbFmtFont.GControls.Add(this.rbForItalic);
            this.rtbFmtFont.GControls.Add(this.rsForColor);
            this.rtbFmtFont.GControls.Add(this.cbFontSize);
            this.rtbFmtFont.GControls.Add(this.rbForFontZoomOut);
            this.rtbFmtFont.GControls.Add(this.rbForFontZoomIn);
            this.rtbFmtFont.LayoutDefinition = "";
            this.rtbFmtFont.Location = new System.Drawing.Point(5, 5);
            this.rtbFmtFont.Name = "rtbFmtFont";
            this.rtbFmtFont.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Small;
            this.rtbFmtFont.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.rtbFmtFont.SeparatorWidth = 9;
            this.rtbFmtFont.Size = new System.Drawing.Size(213, 180);
            this.rtbFmtFont.SizeDefinition = "Small";
            this.rtbFmtFont.SkinName = "RibbonToolBar";
            this.rtbFmtFont.TabIndex = 0;
            this.rtbFmtFont.TabStop = false;
            // 
            // cbForFont
            // 
            this.cbForFont.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cbForFont.AutoCompleteSource = WUL.Ctrls.GComboBoxAutoCompleteSource.ListItems;
            this.cbForFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbForFont.DropDownHeight = 280;
            this.cbForFont.DropDownListItemHighlightBackColor = System.Drawing.SystemColors.Highlight;
            this.cbForFont.DropDownListItemHighlightForeColor = System.Drawing.SystemColors.HighlightText;
            this.cbForFont.Enabled = false;
            this.cbForFont.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.cbForFont.HideSelection = false;
            this.cbForFont.ItemsSkin = "";
            this.cbForFont.Location = new System.Drawing.Point(3, 3);
            this.cbForFont.Name = "cbForFont";
            this.cbForFont.Size = new System.Drawing.Size(207, 21);
            this.cbForFont.SkinName = "";
            this.cbForFont.TabIndex = 0;
            this.cbForFont.TabStop = false;
            this.cbForFont.SelectedIndexChanged += new System.EventHandler(this.cbForFont_SelectedIndexChanged);
            this.cbForFont.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbForFont_KeyPress);
            this.cbForFont.LostFocus += new System.EventHandler(this.cbForFont_LostFocus);
            // 
            // rbForBold
            // 
            this.rbForBold.ArrowAreaSkin = "";
            this.rbForBold.Enabled = false;
            this.rbForBold.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbForBold.Location = new System.Drawing.Point(0, 27);
            this.rbForBold.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.rbForBold.Name = "rbForBold";
            this.rbForBold.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbForBold.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Small;
            this.rbForBold.RibbonGlyphSkins = "ForBoldGlyph";
            this.rbForBold.TabIndex = 0;
            this.rbForBold.TabStop = true;
            this.rbForBold.Text = "ribbonButton3";
            this.rbForBold.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbForBold.ToolTip = "Make the selected text bold.";
            this.rbForBold.Click += new System.EventHandler(this.rbForBold_Click);
            // 
            // rbForItalic
            // 
            this.rbForItalic.ArrowAreaSkin = "";
            this.rbForItalic.Enabled = false;
            this.rbForItalic.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbForItalic.Location = new System.Drawing.Point(0, 49);
            this.rbForItalic.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.rbForItalic.Name = "rbForItalic";
            this.rbForItalic.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbForItalic.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Small;
            this.rbForItalic.RibbonGlyphSkins = "ForItalicGlyph";
            this.rbForItalic.TabIndex = 1;
            this.rbForItalic.TabStop = true;
            this.rbForItalic.Text = "ribbonButton4";
            this.rbForItalic.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbForItalic.ToolTip = "Italicize the selected text.";
            this.rbForItalic.Click += new System.EventHandler(this.rbForItalic_Click);
            // 
            // rsForColor
            // 
            this.rsForColor.ArrowAreaSkin = "ArrowGlyph";
            this.rsForColor.Enabled = false;
            this.rsForColor.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rsForColor.IsShowColorPanel = true;
            this.rsForColor.Location = new System.Drawing.Point(0, 71);
            this.rsForColor.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.rsForColor.MediumModeTextAreaWidth = 0;
            this.rsForColor.MediumOrSmallModeColorBlockHeight = 3;
            this.rsForColor.Name = "rsForColor";
            this.rsForColor.RibbonBackgroundSkins = "SplitBtnBKG";
            this.rsForColor.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Small;
            this.rsForColor.RibbonGlyphSkins = "ForColorGlyph";
            this.rsForColor.TabIndex = 0;
            this.rsForColor.TabStop = true;
            this.rsForColor.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rsForColor.ColorChanged += new System.EventHandler(this.rsForColor_ColorChanged);
            this.rsForColor.Click += new System.EventHandler(this.rsForColor_Click);
            // 
            // cbFontSize
            // 
            this.cbFontSize.Enabled = false;
            this.cbFontSize.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.cbFontSize.Location = new System.Drawing.Point(0, 93);
            this.cbFontSize.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.cbFontSize.Name = "cbFontSize";
            this.cbFontSize.NumberOnly = true;
            this.cbFontSize.Size = new System.Drawing.Size(56, 21);
            this.cbFontSize.TabIndex = 0;
            this.cbFontSize.TabStop = false;
            this.cbFontSize.SelectedIndexChanged += new System.EventHandler(this.cbFontSize_SelectedIndexChanged);
            this.cbFontSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbFontSize_KeyDown);
            // 
            // rbForFontZoomOut
            // 
            this.rbForFontZoomOut.ArrowAreaSkin = "";
            this.rbForFontZoomOut.Enabled = false;
            this.rbForFontZoomOut.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbForFontZoomOut.Location = new System.Drawing.Point(0, 114);
            this.rbForFontZoomOut.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.rbForFontZoomOut.Name = "rbForFontZoomOut";
            this.rbForFontZoomOut.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbForFontZoomOut.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Small;
            this.rbForFontZoomOut.RibbonGlyphSkins = "ForZoomOutFontGlyph";
            this.rbForFontZoomOut.TabIndex = 2;
            this.rbForFontZoomOut.TabStop = true;
            this.rbForFontZoomOut.Text = "ribbonButton5";
            this.rbForFontZoomOut.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbForFontZoomOut.ToolTip = "Increase the font size.";
            this.rbForFontZoomOut.Click += new System.EventHandler(this.rbForFontZoomOut_Click);
            // 
            // rbForFontZoomIn
            // 
            this.rbForFontZoomIn.ArrowAreaSkin = "";
            this.rbForFontZoomIn.Enabled = false;
            this.rbForFontZoomIn.Location = new System.Drawing.Point(0, 136);
            this.rbForFontZoomIn.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.rbForFontZoomIn.Name = "rbForFontZoomIn";
            this.rbForFontZoomIn.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbForFontZoomIn.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Small;
            this.rbForFontZoomIn.RibbonGlyphSkins = "ForZoomInFontGlyph";
            this.rbForFontZoomIn.TabIndex = 3;
            this.rbForFontZoomIn.TabStop = true;
            this.rbForFontZoomIn.Text = "ribbonButton6";
            this.rbForFontZoomIn.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbForFontZoomIn.ToolTip = "Decrease the font size.";
            this.rbForFontZoomIn.Click += new System.EventHandler(this.rbForFontZoomIn_Click);
            // 
            // rpFormatRotate
            // 
            this.rpFormatRotate.BottomLabelSkin = "";
            this.rpFormatRotate.Dock = System.Windows.Forms.DockStyle.Left;
            this.rpFormatRotate.ForeColor = System.Drawing.Color.FromArgb(102, 109, 124);
            this.rpFormatRotate.Items.Add(rbForLeft90);
            this.rpFormatRotate.Items.Add(rbForRight90);
            this.rpFormatRotate.Items.Add(spinForRotate);
            this.rpFormatRotate.Location = new System.Drawing.Point(226, 0);
            this.rpFormatRotate.MoreBtnVisible = false;
            this.rpFormatRotate.MoreButtonSkin = "Button";
            this.rpFormatRotate.Name = "rpFormatRotate";
            this.rpFormatRotate.OverFlowModeArrowHeight = 46;
            this.rpFormatRotate.OverFlowModeTextHeight = 14;
            this.rpFormatRotate.Padding = new System.Windows.Forms.Padding(2, 2, 6, 2);
            this.rpFormatRotate.Size = new System.Drawing.Size(156, 98);
            this.rpFormatRotate.SkinName = "GBForRotateBKG";
            this.rpFormatRotate.TabIndex = 3;
            this.rpFormatRotate.TabStop = false;
            this.rpFormatRotate.Text = "Rotate";
            this.rpFormatRotate.Visible = false;
            // 
            // rbForLeft90
            // 
            this.rbForLeft90.ArrowAreaSkin = "";
            this.rbForLeft90.Enabled = false;
            this.rbForLeft90.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbForLeft90.LargeModeControlHeight = 66;
            this.rbForLeft90.Location = new System.Drawing.Point(2, 2);
            this.rbForLeft90.Name = "rbForLeft90";
            this.rbForLeft90.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbForLeft90.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Middle;
            this.rbForLeft90.RibbonGlyphSkins = "ForLeftGlyph";
            this.rbForLeft90.SizeDefinition = "Middle,Small";
            this.rbForLeft90.TabIndex = 0;
            this.rbForLeft90.TabStop = true;
            this.rbForLeft90.Text = "Rotate Left 90°";
            this.rbForLeft90.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbForLeft90.Click += new System.EventHandler(this.rbForLeft90_Click);
            // 
            // rbForRight90
            // 
            this.rbForRight90.ArrowAreaSkin = "";
            this.rbForRight90.Enabled = false;
            this.rbForRight90.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbForRight90.LargeModeControlHeight = 66;
            this.rbForRight90.Location = new System.Drawing.Point(2, 24);
            this.rbForRight90.Name = "rbForRight90";
            this.rbForRight90.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbForRight90.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Middle;
            this.rbForRight90.RibbonGlyphSkins = "ForRightGlyph";
            this.rbForRight90.SizeDefinition = "Middle,Small";
            this.rbForRight90.TabIndex = 0;
            this.rbForRight90.TabStop = true;
            this.rbForRight90.Text = "Rotate Right 90°";
            this.rbForRight90.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbForRight90.Click += new System.EventHandler(this.rbForRight90_Click);
            // 
            // spinForRotate
            // 
            this.spinForRotate.ControlName = "Rotate";
            this.spinForRotate.Enabled = false;
            this.spinForRotate.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.spinForRotate.Increment = 1.5F;
            this.spinForRotate.Location = new System.Drawing.Point(2, 46);
            this.spinForRotate.Margin = new System.Windows.Forms.Padding(0);
            this.spinForRotate.Mininum = -10;
            this.spinForRotate.Name = "spinForRotate";
            this.spinForRotate.NumberOnly = true;
            this.spinForRotate.PlaceHolderStyle = WUL.Ctrls.PlaceHolderStyle.Integer;
            this.spinForRotate.Size = new System.Drawing.Size(122, 20);
            this.spinForRotate.SkinName = "ForRotateSpinEdit";
            this.spinForRotate.TabIndex = 0;
            this.spinForRotate.TabStop = false;
            this.spinForRotate.TextAreaWidth = 60;
            this.spinForRotate.Value = 0F;
            // 
            // rbGbCnerForRegister
            // 
            this.rbGbCnerForRegister.BottomLabelSkin = "";
            this.rbGbCnerForRegister.Dock = System.Windows.Forms.DockStyle.Right;
            this.rbGbCnerForRegister.ForeColor = System.Drawing.Color.FromArgb(102, 109, 124);
            this.rbGbCnerForRegister.Items.Add(rbForRegister);
            this.rbGbCnerForRegister.Location = new System.Drawing.Point(908, 0);
            this.rbGbCnerForRegister.MoreBtnVisible = false;
            this.rbGbCnerForRegister.MoreButtonSkin = "Button";
            this.rbGbCnerForRegister.Name = "rbGbCnerForRegister";
            this.rbGbCnerForRegister.OverFlowModeArrowHeight = 46;
            this.rbGbCnerForRegister.OverFlowModeTextHeight = 14;
            this.rbGbCnerForRegister.Padding = new System.Windows.Forms.Padding(4, 4, 2, 0);
            this.rbGbCnerForRegister.Size = new System.Drawing.Size(76, 98);
            this.rbGbCnerForRegister.SkinName = "RpBkgLeft";
            this.rbGbCnerForRegister.TabIndex = 2;
            this.rbGbCnerForRegister.TabStop = false;
            this.rbGbCnerForRegister.Text = "Register";
            // 
            // rbForRegister
            // 
            this.rbForRegister.ArrowAreaSkin = "";
            this.rbForRegister.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbForRegister.LargeModeArrowAreaHeight = 14;
            this.rbForRegister.LargeModeControlHeight = 66;
            this.rbForRegister.LargeModeControlWidth = 73;
            this.rbForRegister.LargeModeTextAreaHeight = 14;
            this.rbForRegister.Location = new System.Drawing.Point(4, 4);
            this.rbForRegister.Name = "rbForRegister";
            this.rbForRegister.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbForRegister.RibbonGlyphSkins = "RegisterGlyph";
            this.rbForRegister.TabIndex = 1;
            this.rbForRegister.TabStop = true;
            this.rbForRegister.Text = "Register Now";
            this.rbForRegister.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbForRegister.ToolTip = "Register Syromex PDF Editor.";
            this.rbForRegister.Click += new System.EventHandler(this.rbHomeRegiste_Click);
            // 
            // rbGbCnerForFeedback
            // 
            this.rbGbCnerForFeedback.BackColor = System.Drawing.Color.Transparent;
            this.rbGbCnerForFeedback.BottomLabelSkin = "";
            this.rbGbCnerForFeedback.Dock = System.Windows.Forms.DockStyle.Right;
            this.rbGbCnerForFeedback.ForeColor = System.Drawing.Color.FromArgb(102, 109, 124);
            this.rbGbCnerForFeedback.Items.Add(rbForFeedBack);
            this.rbGbCnerForFeedback.Location = new System.Drawing.Point(841, 0);
            this.rbGbCnerForFeedback.MoreBtnVisible = false;
            this.rbGbCnerForFeedback.MoreButtonSkin = "Button";
            this.rbGbCnerForFeedback.Name = "rbGbCnerForFeedback";
            this.rbGbCnerForFeedback.OverFlowModeArrowHeight = 46;
            this.rbGbCnerForFeedback.OverFlowModeTextHeight = 14;
            this.rbGbCnerForFeedback.Padding = new System.Windows.Forms.Padding(4, 4, 2, 0);
            this.rbGbCnerForFeedback.Size = new System.Drawing.Size(67, 98);
            this.rbGbCnerForFeedback.SkinName = "RpBkgLeft";
            this.rbGbCnerForFeedback.TabIndex = 3;
            this.rbGbCnerForFeedback.TabStop = false;
            this.rbGbCnerForFeedback.Text = "Support";
            // 
            // rbForFeedBack
            // 
            this.rbForFeedBack.ArrowAreaSkin = "";
            this.rbForFeedBack.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbForFeedBack.LargeModeArrowAreaHeight = 14;
            this.rbForFeedBack.LargeModeControlHeight = 66;
            this.rbForFeedBack.LargeModeControlWidth = 55;
            this.rbForFeedBack.LargeModeTextAreaHeight = 14;
            this.rbForFeedBack.Location = new System.Drawing.Point(4, 4);
            this.rbForFeedBack.Name = "rbForFeedBack";
            this.rbForFeedBack.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbForFeedBack.RibbonGlyphSkins = "FeedbackGlyph";
            this.rbForFeedBack.TabIndex = 0;
            this.rbForFeedBack.TabStop = true;
            this.rbForFeedBack.Text = "Feedback";
            this.rbForFeedBack.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbForFeedBack.Click += new System.EventHandler(this.FeedBack_Click);
            // 
            // rbGbCnerForUpgrade
            // 
            this.rbGbCnerForUpgrade.BottomLabelSkin = "";
            this.rbGbCnerForUpgrade.Dock = System.Windows.Forms.DockStyle.Right;
            this.rbGbCnerForUpgrade.ForeColor = System.Drawing.Color.FromArgb(102, 109, 124);
            this.rbGbCnerForUpgrade.Items.Add(rbForUpgrade);
            this.rbGbCnerForUpgrade.Location = new System.Drawing.Point(765, 0);
            this.rbGbCnerForUpgrade.MoreBtnVisible = false;
            this.rbGbCnerForUpgrade.MoreButtonSkin = "Button";
            this.rbGbCnerForUpgrade.Name = "rbGbCnerForUpgrade";
            this.rbGbCnerForUpgrade.OverFlowModeArrowHeight = 46;
            this.rbGbCnerForUpgrade.OverFlowModeTextHeight = 14;
            this.rbGbCnerForUpgrade.Padding = new System.Windows.Forms.Padding(4, 4, 2, 0);
            this.rbGbCnerForUpgrade.Size = new System.Drawing.Size(76, 98);
            this.rbGbCnerForUpgrade.SkinName = "RpBkgLeft";
            this.rbGbCnerForUpgrade.TabIndex = 7;
            this.rbGbCnerForUpgrade.TabStop = false;
            this.rbGbCnerForUpgrade.Text = "Upgrade";
            this.rbGbCnerForUpgrade.Visible = false;
            // 
            // rbForUpgrade
            // 
            this.rbForUpgrade.ArrowAreaSkin = "";
            this.rbForUpgrade.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbForUpgrade.IsWordWrap = true;
            this.rbForUpgrade.LargeModeArrowAreaHeight = 14;
            this.rbForUpgrade.LargeModeControlHeight = 66;
            this.rbForUpgrade.LargeModeControlWidth = 63;
            this.rbForUpgrade.LargeModeTextAreaHeight = 14;
            this.rbForUpgrade.Location = new System.Drawing.Point(4, 4);
            this.rbForUpgrade.Name = "rbForUpgrade";
            this.rbForUpgrade.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbForUpgrade.RibbonGlyphSkins = "UpgradeGlyph";
            this.rbForUpgrade.TabIndex = 1;
            this.rbForUpgrade.TabStop = true;
            this.rbForUpgrade.Text = "Upgrade to/nFull Version";
            this.rbForUpgrade.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbForUpgrade.Click += new System.EventHandler(this.rbHomeUpgrade_Click);
            // 
            // RibbonTopMenu
            // 
            this.RibbonTopMenu.ActiveExpand = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.RibbonTopMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.RibbonTopMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.RibbonTopMenu.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.RibbonTopMenu.HeaderMargin = new System.Windows.Forms.Padding(55, 0, 250, 0);
            this.RibbonTopMenu.Location = new System.Drawing.Point(0, 25);
            this.RibbonTopMenu.Margin = new System.Windows.Forms.Padding(0);
            this.RibbonTopMenu.Name = "RibbonTopMenu";
            this.RibbonTopMenu.Padding = new System.Windows.Forms.Padding(0);
            this.RibbonTopMenu.Size = new System.Drawing.Size(984, 125);
            this.RibbonTopMenu.TabButtonAdjustableNormal = 8;
            this.RibbonTopMenu.TabButtonPadding = new System.Windows.Forms.Padding(2, 3, 3, 3);
            this.RibbonTopMenu.TabIndex = 0;
            this.RibbonTopMenu.TabPages.AddRange(new WUL.RibbonCtrls.RibbonTabPage[] {
            this.tpHome,
            this.tpInsert,
            this.tpPages,
            this.tpView,
            this.tpConvert,
            this.tpSupport,
            this.tpFormat});
            this.RibbonTopMenu.TabStop = false;
            this.RibbonTopMenu.HeaderButtonMouseDown += new System.Windows.Forms.MouseEventHandler(this.RibbonTopMenu_HeaderButtonMouseDown);
            this.RibbonTopMenu.ExpandChanged += new System.EventHandler(this.RibbonTopMenu_ExpandChanged);
            this.RibbonTopMenu.SizeChanged += new System.EventHandler(this.RibbonTopMenu_SizeChanged);
            // 
            // tpPages
            // 
            this.tpPages.GControls.Add(this.rbGbCnerPagesRegister);
            this.tpPages.GControls.Add(this.rbGbCnerPages);
            this.tpPages.GControls.Add(this.rbGbCnerPageFeedBack);
            this.tpPages.GControls.Add(this.rbGbCnerPageUpgrade);
            this.tpPages.Location = new System.Drawing.Point(0, 0);
            this.tpPages.Name = "tpPages";
            this.tpPages.Size = new System.Drawing.Size(984, 98);
            this.tpPages.TabStop = false;
            this.tpPages.Text = "Pages";
            // 
            // rbGbCnerPagesRegister
            // 
            this.rbGbCnerPagesRegister.BottomLabelSkin = "";
            this.rbGbCnerPagesRegister.Dock = System.Windows.Forms.DockStyle.Right;
            this.rbGbCnerPagesRegister.ForeColor = System.Drawing.Color.FromArgb(102, 109, 124);
            this.rbGbCnerPagesRegister.Items.Add(rbPagesRegister);
            this.rbGbCnerPagesRegister.Location = new System.Drawing.Point(896, 0);
            this.rbGbCnerPagesRegister.MoreBtnVisible = false;
            this.rbGbCnerPagesRegister.MoreButtonSkin = "Button";
            this.rbGbCnerPagesRegister.Name = "rbGbCnerPagesRegister";
            this.rbGbCnerPagesRegister.OverFlowModeArrowHeight = 46;
            this.rbGbCnerPagesRegister.OverFlowModeTextHeight = 14;
            this.rbGbCnerPagesRegister.Padding = new System.Windows.Forms.Padding(4, 4, 2, 0);
            this.rbGbCnerPagesRegister.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.rbGbCnerPagesRegister.Size = new System.Drawing.Size(88, 98);
            this.rbGbCnerPagesRegister.SkinName = "RpBkgLeft";
            this.rbGbCnerPagesRegister.TabIndex = 3;
            this.rbGbCnerPagesRegister.TabStop = false;
            this.rbGbCnerPagesRegister.Text = "Register";
            // 
            // rbPagesRegister
            // 
            this.rbPagesRegister.ArrowAreaSkin = "";
            this.rbPagesRegister.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbPagesRegister.LargeModeArrowAreaHeight = 14;
            this.rbPagesRegister.LargeModeControlHeight = 66;
            this.rbPagesRegister.LargeModeControlWidth = 73;
            this.rbPagesRegister.LargeModeTextAreaHeight = 14;
            this.rbPagesRegister.Location = new System.Drawing.Point(4, 4);
            this.rbPagesRegister.Name = "rbPagesRegister";
            this.rbPagesRegister.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbPagesRegister.RibbonGlyphSkins = "RegisterGlyph";
            this.rbPagesRegister.TabIndex = 1;
            this.rbPagesRegister.TabStop = true;
            this.rbPagesRegister.Text = "Register Now";
            this.rbPagesRegister.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbPagesRegister.ToolTip = "Register Syromex PDF Editor.";
            this.rbPagesRegister.Click += new System.EventHandler(this.rbHomeRegiste_Click);
            // 
            // rbGbCnerPages
            // 
            this.rbGbCnerPages.DefaultScrollButtonWidth = 13;
            this.rbGbCnerPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbGbCnerPages.GControls.Add(this.rpPagesPages);
            this.rbGbCnerPages.GControls.Add(this.rpPagesDoc);
            this.rbGbCnerPages.Location = new System.Drawing.Point(0, 0);
            this.rbGbCnerPages.Margin = new System.Windows.Forms.Padding(0);
            this.rbGbCnerPages.Name = "rbGbCnerPages";
            this.rbGbCnerPages.ReduceOrder = "rpPagesPages,rpPagesPages,rpPagesPages,rpPagesDoc,rpPagesDoc,rpPagesDoc";
            this.rbGbCnerPages.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.rbGbCnerPages.Size = new System.Drawing.Size(753, 98);
            this.rbGbCnerPages.Skins = "RpTopBkg";
            this.rbGbCnerPages.TabIndex = 0;
            this.rbGbCnerPages.TabStop = false;
            this.rbGbCnerPages.Text = "ribbonGroupBoxContainer1";
            // 
            // rpPagesPages
            // 
            this.rpPagesPages.BottomLabelSkin = "";
            this.rpPagesPages.Dock = System.Windows.Forms.DockStyle.Left;
            this.rpPagesPages.ForeColor = System.Drawing.Color.FromArgb(102, 109, 124);
            this.rpPagesPages.Items.Add(rbPagesDel);
            this.rpPagesPages.Items.Add(rbPagesExtract);
            this.rpPagesPages.Items.Add(rbPagesCrop);
            this.rpPagesPages.Location = new System.Drawing.Point(0, 0);
            this.rpPagesPages.MoreBtnVisible = false;
            this.rpPagesPages.MoreButtonSkin = "Button";
            this.rpPagesPages.Name = "rpPagesPages";
            this.rpPagesPages.OverFlowModeArrowHeight = 46;
            this.rpPagesPages.OverFlowModeTextHeight = 14;
            this.rpPagesPages.Padding = new System.Windows.Forms.Padding(2, 2, 6, 2);
            this.rpPagesPages.Size = new System.Drawing.Size(142, 98);
            this.rpPagesPages.SkinName = "GBPagePagesBKG";
            this.rpPagesPages.TabIndex = 5;
            this.rpPagesPages.TabStop = false;
            this.rpPagesPages.Text = "Pages";
            // 
            // rbPagesDel
            // 
            this.rbPagesDel.ArrowAreaSkin = "";
            this.rbPagesDel.Enabled = false;
            this.rbPagesDel.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbPagesDel.IsWordWrap = true;
            this.rbPagesDel.LargeModeArrowAreaHeight = 14;
            this.rbPagesDel.LargeModeControlHeight = 66;
            this.rbPagesDel.LargeModeTextAreaHeight = 14;
            this.rbPagesDel.Location = new System.Drawing.Point(2, 2);
            this.rbPagesDel.Name = "rbPagesDel";
            this.rbPagesDel.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbPagesDel.RibbonGlyphSkins = "DocDelGlyph";
            this.rbPagesDel.TabIndex = 4;
            this.rbPagesDel.TabStop = true;
            this.rbPagesDel.Text = "Delete/nPage";
            this.rbPagesDel.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbPagesDel.ToolTip = "Delete pages from the document.";
            this.rbPagesDel.Click += new System.EventHandler(this.rbPagesDel_Click);
            // 
            // rbPagesExtract
            // 
            this.rbPagesExtract.ArrowAreaSkin = "";
            this.rbPagesExtract.Enabled = false;
            this.rbPagesExtract.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbPagesExtract.IsWordWrap = true;
            this.rbPagesExtract.LargeModeArrowAreaHeight = 14;
            this.rbPagesExtract.LargeModeControlHeight = 66;
            this.rbPagesExtract.LargeModeControlWidth = 44;
            this.rbPagesExtract.LargeModeTextAreaHeight = 14;
            this.rbPagesExtract.Location = new System.Drawing.Point(44, 2);
            this.rbPagesExtract.Name = "rbPagesExtract";
            this.rbPagesExtract.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbPagesExtract.RibbonGlyphSkins = "DocExtractGlyph";
            this.rbPagesExtract.TabIndex = 3;
            this.rbPagesExtract.TabStop = true;
            this.rbPagesExtract.Text = "Extract/nPage";
            this.rbPagesExtract.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbPagesExtract.ToolTip = "Extract a range of pages from the document.";
            this.rbPagesExtract.Click += new System.EventHandler(this.rbPagesExtract_Click);
            // 
            // rbPagesCrop
            // 
            this.rbPagesCrop.ArrowAreaSkin = "";
            this.rbPagesCrop.Enabled = false;
            this.rbPagesCrop.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbPagesCrop.IsWordWrap = true;
            this.rbPagesCrop.LargeModeArrowAreaHeight = 14;
            this.rbPagesCrop.LargeModeControlHeight = 66;
            this.rbPagesCrop.LargeModeTextAreaHeight = 14;
            this.rbPagesCrop.Location = new System.Drawing.Point(88, 2);
            this.rbPagesCrop.Name = "rbPagesCrop";
            this.rbPagesCrop.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbPagesCrop.RibbonGlyphSkins = "DocCropGlyph";
            this.rbPagesCrop.TabIndex = 5;
            this.rbPagesCrop.TabStop = true;
            this.rbPagesCrop.Text = "Crop/nPage";
            this.rbPagesCrop.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbPagesCrop.ToolTip = "Click and select area and then double-click on the crop area and specify which pag" +
    "es to crop.";
            this.rbPagesCrop.CheckedChanged += new System.EventHandler(this.rbPagesCrop_CheckedChanged);
            this.rbPagesCrop.Click += new System.EventHandler(this.rbPagesCrop_Click);
            // 
            // rpPagesDoc
            // 
            this.rpPagesDoc.BottomLabelSkin = "";
            this.rpPagesDoc.Dock = System.Windows.Forms.DockStyle.Left;
            this.rpPagesDoc.ForeColor = System.Drawing.Color.FromArgb(102, 109, 124);
            this.rpPagesDoc.Items.Add(rbPagesMerge);
            this.rpPagesDoc.Items.Add(rbPagesSplit);
            this.rpPagesDoc.Location = new System.Drawing.Point(142, 0);
            this.rpPagesDoc.MoreBtnVisible = false;
            this.rpPagesDoc.MoreButtonSkin = "Button";
            this.rpPagesDoc.Name = "rpPagesDoc";
            this.rpPagesDoc.OverFlowModeArrowHeight = 46;
            this.rpPagesDoc.OverFlowModeTextHeight = 14;
            this.rpPagesDoc.Padding = new System.Windows.Forms.Padding(2, 2, 6, 2);
            this.rpPagesDoc.Size = new System.Drawing.Size(121, 98);
            this.rpPagesDoc.SkinName = "GBDocumentsBKG";
            this.rpPagesDoc.TabIndex = 6;
            this.rpPagesDoc.TabStop = false;
            this.rpPagesDoc.Text = "Documents";
            // 
            // rbPagesMerge
            // 
            this.rbPagesMerge.ArrowAreaSkin = "";
            this.rbPagesMerge.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbPagesMerge.IsWordWrap = true;
            this.rbPagesMerge.LargeModeArrowAreaHeight = 14;
            this.rbPagesMerge.LargeModeControlHeight = 66;
            this.rbPagesMerge.LargeModeControlWidth = 57;
            this.rbPagesMerge.LargeModeTextAreaHeight = 14;
            this.rbPagesMerge.Location = new System.Drawing.Point(2, 2);
            this.rbPagesMerge.Name = "rbPagesMerge";
            this.rbPagesMerge.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbPagesMerge.RibbonGlyphSkins = "DocMergeGlyph";
            this.rbPagesMerge.TabIndex = 1;
            this.rbPagesMerge.TabStop = true;
            this.rbPagesMerge.Text = "Merge/nDocument";
            this.rbPagesMerge.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbPagesMerge.ToolTip = "Combine multiple PDF files into a single PDF document.";
            this.rbPagesMerge.Click += new System.EventHandler(this.rbPagesMerge_Click);
            // 
            // rbPagesSplit
            // 
            this.rbPagesSplit.ArrowAreaSkin = "";
            this.rbPagesSplit.Enabled = false;
            this.rbPagesSplit.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbPagesSplit.IsWordWrap = true;
            this.rbPagesSplit.LargeModeArrowAreaHeight = 14;
            this.rbPagesSplit.LargeModeControlHeight = 66;
            this.rbPagesSplit.LargeModeControlWidth = 57;
            this.rbPagesSplit.LargeModeTextAreaHeight = 14;
            this.rbPagesSplit.Location = new System.Drawing.Point(59, 2);
            this.rbPagesSplit.Name = "rbPagesSplit";
            this.rbPagesSplit.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbPagesSplit.RibbonGlyphSkins = "DocSplitGlyph";
            this.rbPagesSplit.TabIndex = 2;
            this.rbPagesSplit.TabStop = true;
            this.rbPagesSplit.Text = "Split/nDocument";
            this.rbPagesSplit.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbPagesSplit.ToolTip = "Split a single PDF document into multiple PDF files.";
            this.rbPagesSplit.Click += new System.EventHandler(this.rbPagesSplit_Click);
            // 
            // rbGbCnerPageFeedBack
            // 
            this.rbGbCnerPageFeedBack.BackColor = System.Drawing.Color.Transparent;
            this.rbGbCnerPageFeedBack.BottomLabelSkin = "";
            this.rbGbCnerPageFeedBack.Dock = System.Windows.Forms.DockStyle.Right;
            this.rbGbCnerPageFeedBack.ForeColor = System.Drawing.Color.FromArgb(102, 109, 124);
            this.rbGbCnerPageFeedBack.Items.Add(rbPageFeedBack);
            this.rbGbCnerPageFeedBack.Location = new System.Drawing.Point(829, 0);
            this.rbGbCnerPageFeedBack.MoreBtnVisible = false;
            this.rbGbCnerPageFeedBack.MoreButtonSkin = "Button";
            this.rbGbCnerPageFeedBack.Name = "rbGbCnerPageFeedBack";
            this.rbGbCnerPageFeedBack.OverFlowModeArrowHeight = 46;
            this.rbGbCnerPageFeedBack.OverFlowModeTextHeight = 14;
            this.rbGbCnerPageFeedBack.Padding = new System.Windows.Forms.Padding(4, 4, 2, 0);
            this.rbGbCnerPageFeedBack.Size = new System.Drawing.Size(67, 98);
            this.rbGbCnerPageFeedBack.SkinName = "RpBkgLeft";
            this.rbGbCnerPageFeedBack.TabIndex = 4;
            this.rbGbCnerPageFeedBack.TabStop = false;
            this.rbGbCnerPageFeedBack.Text = "Support";
            // 
            // rbPageFeedBack
            // 
            this.rbPageFeedBack.ArrowAreaSkin = "";
            this.rbPageFeedBack.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbPageFeedBack.LargeModeArrowAreaHeight = 14;
            this.rbPageFeedBack.LargeModeControlHeight = 66;
            this.rbPageFeedBack.LargeModeControlWidth = 55;
            this.rbPageFeedBack.LargeModeTextAreaHeight = 14;
            this.rbPageFeedBack.Location = new System.Drawing.Point(4, 4);
            this.rbPageFeedBack.Name = "rbPageFeedBack";
            this.rbPageFeedBack.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbPageFeedBack.RibbonGlyphSkins = "FeedbackGlyph";
            this.rbPageFeedBack.TabIndex = 0;
            this.rbPageFeedBack.TabStop = true;
            this.rbPageFeedBack.Text = "Feedback";
            this.rbPageFeedBack.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbPageFeedBack.Click += new System.EventHandler(this.FeedBack_Click);
            // 
            // rbGbCnerPageUpgrade
            // 
            this.rbGbCnerPageUpgrade.BottomLabelSkin = "";
            this.rbGbCnerPageUpgrade.Dock = System.Windows.Forms.DockStyle.Right;
            this.rbGbCnerPageUpgrade.ForeColor = System.Drawing.Color.FromArgb(102, 109, 124);
            this.rbGbCnerPageUpgrade.Items.Add(rbPageUpgrade);
            this.rbGbCnerPageUpgrade.Location = new System.Drawing.Point(753, 0);
            this.rbGbCnerPageUpgrade.MoreBtnVisible = false;
            this.rbGbCnerPageUpgrade.MoreButtonSkin = "Button";
            this.rbGbCnerPageUpgrade.Name = "rbGbCnerPageUpgrade";
            this.rbGbCnerPageUpgrade.OverFlowModeArrowHeight = 46;
            this.rbGbCnerPageUpgrade.OverFlowModeTextHeight = 14;
            this.rbGbCnerPageUpgrade.Padding = new System.Windows.Forms.Padding(4, 4, 2, 0);
            this.rbGbCnerPageUpgrade.Size = new System.Drawing.Size(76, 98);
            this.rbGbCnerPageUpgrade.SkinName = "RpBkgLeft";
            this.rbGbCnerPageUpgrade.TabIndex = 7;
            this.rbGbCnerPageUpgrade.TabStop = false;
            this.rbGbCnerPageUpgrade.Text = "Upgrade";
            this.rbGbCnerPageUpgrade.Visible = false;
            // 
            // rbPageUpgrade
            // 
            this.rbPageUpgrade.ArrowAreaSkin = "";
            this.rbPageUpgrade.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbPageUpgrade.IsWordWrap = true;
            this.rbPageUpgrade.LargeModeArrowAreaHeight = 14;
            this.rbPageUpgrade.LargeModeControlHeight = 66;
            this.rbPageUpgrade.LargeModeControlWidth = 63;
            this.rbPageUpgrade.LargeModeTextAreaHeight = 14;
            this.rbPageUpgrade.Location = new System.Drawing.Point(4, 4);
            this.rbPageUpgrade.Name = "rbPageUpgrade";
            this.rbPageUpgrade.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbPageUpgrade.RibbonGlyphSkins = "UpgradeGlyph";
            this.rbPageUpgrade.TabIndex = 1;
            this.rbPageUpgrade.TabStop = true;
            this.rbPageUpgrade.Text = "Upgrade to/nFull Version";
            this.rbPageUpgrade.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbPageUpgrade.Click += new System.EventHandler(this.rbHomeUpgrade_Click);
            // 
            // tpSupport
            // 
            this.tpSupport.GControls.Add(this.rbGbCnerSupprot);
            this.tpSupport.Location = new System.Drawing.Point(0, 0);
            this.tpSupport.Margin = new System.Windows.Forms.Padding(0);
            this.tpSupport.Name = "tpSupport";
            this.tpSupport.Size = new System.Drawing.Size(984, 98);
            this.tpSupport.TabStop = false;
            this.tpSupport.Text = "Support";
            // 
            // rbGbCnerSupprot
            // 
            this.rbGbCnerSupprot.BackColor = System.Drawing.Color.Transparent;
            this.rbGbCnerSupprot.DefaultScrollButtonWidth = 13;
            this.rbGbCnerSupprot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbGbCnerSupprot.GControls.Add(this.rpSupport);
            this.rbGbCnerSupprot.GControls.Add(this.rpProduct);
            this.rbGbCnerSupprot.Location = new System.Drawing.Point(0, 0);
            this.rbGbCnerSupprot.Margin = new System.Windows.Forms.Padding(0);
            this.rbGbCnerSupprot.Name = "rbGbCnerSupprot";
            this.rbGbCnerSupprot.ReduceOrder = "rpSupport,rpSupport,rpSupport,rpProduct,rpProduct,rpProduct";
            this.rbGbCnerSupprot.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.rbGbCnerSupprot.Size = new System.Drawing.Size(984, 98);
            this.rbGbCnerSupprot.Skins = "RpTopBkg";
            this.rbGbCnerSupprot.TabIndex = 7;
            this.rbGbCnerSupprot.TabStop = false;
            // 
            // rpSupport
            // 
            this.rpSupport.BackColor = System.Drawing.Color.Transparent;
            this.rpSupport.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.rpSupport.BottomLabelSkin = "";
            this.rpSupport.Dock = System.Windows.Forms.DockStyle.Left;
            this.rpSupport.ForeColor = System.Drawing.Color.FromArgb(102, 109, 124);
            this.rpSupport.Items.Add(rbSupFeedback);
            this.rpSupport.Items.Add(rbSupFacebook);
            this.rpSupport.Items.Add(rbSupHelp);
            this.rpSupport.Items.Add(rbSupCenter);
            this.rpSupport.Items.Add(rbSupContact);
            this.rpSupport.Location = new System.Drawing.Point(0, 0);
            this.rpSupport.MoreBtnVisible = false;
            this.rpSupport.MoreButtonSkin = "";
            this.rpSupport.Name = "rpSupport";
            this.rpSupport.OverFlowModeArrowHeight = 46;
            this.rpSupport.OverFlowModeTextHeight = 14;
            this.rpSupport.Padding = new System.Windows.Forms.Padding(2, 2, 6, 2);
            this.rpSupport.Size = new System.Drawing.Size(278, 98);
            this.rpSupport.SkinName = "GBToolsBKG";
            this.rpSupport.TabIndex = 1;
            this.rpSupport.TabStop = false;
            this.rpSupport.Text = "Support";
            // 
            // rbSupFeedback
            // 
            this.rbSupFeedback.ArrowAreaSkin = "ArrowGlyph";
            this.rbSupFeedback.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbSupFeedback.GroupIndex = 1;
            this.rbSupFeedback.LargeModeArrowAreaHeight = 14;
            this.rbSupFeedback.LargeModeControlHeight = 66;
            this.rbSupFeedback.LargeModeControlWidth = 55;
            this.rbSupFeedback.LargeModeTextAreaHeight = 14;
            this.rbSupFeedback.Location = new System.Drawing.Point(2, 2);
            this.rbSupFeedback.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.rbSupFeedback.Name = "rbSupFeedback";
            this.rbSupFeedback.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbSupFeedback.RibbonGlyphSkins = "FeedbackGlyph";
            this.rbSupFeedback.SizeDefinition = "Large,Middle";
            this.rbSupFeedback.TabIndex = 0;
            this.rbSupFeedback.TabStop = true;
            this.rbSupFeedback.Text = "Feedback";
            this.rbSupFeedback.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbSupFeedback.Click += new System.EventHandler(this.FeedBack_Click);
            // 
            // rbSupFacebook
            // 
            this.rbSupFacebook.ArrowAreaSkin = "";
            this.rbSupFacebook.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbSupFacebook.GroupIndex = 1;
            this.rbSupFacebook.LargeModeArrowAreaHeight = 14;
            this.rbSupFacebook.LargeModeControlHeight = 66;
            this.rbSupFacebook.LargeModeControlWidth = 55;
            this.rbSupFacebook.LargeModeTextAreaHeight = 14;
            this.rbSupFacebook.Location = new System.Drawing.Point(59, 2);
            this.rbSupFacebook.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.rbSupFacebook.Name = "rbSupFacebook";
            this.rbSupFacebook.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbSupFacebook.RibbonGlyphSkins = "FacebookGlyph";
            this.rbSupFacebook.SizeDefinition = "Large,Middle";
            this.rbSupFacebook.SuperToolTipBackgroundSkin = "PopUpSkin";
            this.rbSupFacebook.TabIndex = 0;
            this.rbSupFacebook.TabStop = true;
            this.rbSupFacebook.Text = "Facebook";
            this.rbSupFacebook.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbSupFacebook.Click += new System.EventHandler(this.rbSupFacebook_Click);
            // 
            // rbSupHelp
            // 
            this.rbSupHelp.ArrowAreaSkin = "";
            this.rbSupHelp.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbSupHelp.GroupIndex = 1;
            this.rbSupHelp.LargeModeControlHeight = 66;
            this.rbSupHelp.Location = new System.Drawing.Point(116, 2);
            this.rbSupHelp.Name = "rbSupHelp";
            this.rbSupHelp.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbSupHelp.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Middle;
            this.rbSupHelp.RibbonGlyphSkins = "OnlineHelpGlyph";
            this.rbSupHelp.SizeDefinition = "Middle";
            this.rbSupHelp.TabIndex = 2;
            this.rbSupHelp.TabStop = true;
            this.rbSupHelp.Text = "Online Help";
            this.rbSupHelp.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbSupHelp.Click += new System.EventHandler(this.MenuItemOnlineHelp_Click);
            // 
            // rbSupCenter
            // 
            this.rbSupCenter.ArrowAreaSkin = "";
            this.rbSupCenter.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbSupCenter.GroupIndex = 1;
            this.rbSupCenter.LargeModeControlHeight = 66;            
            this.rbSupCenter.Location = new System.Drawing.Point(116, 24);
            this.rbSupCenter.Name = "rbSupCenter";
            this.rbSupCenter.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbSupCenter.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Middle;
            this.rbSupCenter.RibbonGlyphSkins = "SupportCenterGlyph";
            this.rbSupCenter.SizeDefinition = "Middle";
            this.rbSupCenter.TabIndex = 3;
            this.rbSupCenter.TabStop = true;
            this.rbSupCenter.Text = "Support Center";
            this.rbSupCenter.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbSupCenter.Click += new System.EventHandler(this.MenuItemSupportCenter_Click);
            // 
            // rbSupContact
            // 
            this.rbSupContact.ArrowAreaSkin = "";
            this.rbSupContact.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbSupContact.GroupIndex = 1;
            this.rbSupContact.LargeModeControlHeight = 66;
            this.rbSupContact.Location = new System.Drawing.Point(116, 46);
            this.rbSupContact.Name = "rbSupContact";
            this.rbSupContact.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbSupContact.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Middle;
            this.rbSupContact.RibbonGlyphSkins = "ContactServiceGlyph";
            this.rbSupContact.SizeDefinition = "Middle";
            this.rbSupContact.TabIndex = 4;
            this.rbSupContact.TabStop = true;
            this.rbSupContact.Text = "Contact Customer Service";
            this.rbSupContact.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbSupContact.Click += new System.EventHandler(this.MenuItemContact_Click);
            // 
            // rpProduct
            // 
            this.rpProduct.BackColor = System.Drawing.Color.Transparent;
            this.rpProduct.BorderColor = System.Drawing.Color.Transparent;
            this.rpProduct.BottomLabelSkin = "";
            this.rpProduct.Dock = System.Windows.Forms.DockStyle.Left;
            this.rpProduct.ForeColor = System.Drawing.Color.FromArgb(102, 109, 124);
            this.rpProduct.Items.Add(rbProdUpdate);
            this.rpProduct.Items.Add(rbProdPage);
            this.rpProduct.Items.Add(rbProdAbout);
            this.rpProduct.Location = new System.Drawing.Point(278, 0);
            this.rpProduct.MoreBtnVisible = false;
            this.rpProduct.MoreButtonSkin = "Button";
            this.rpProduct.Name = "rpProduct";
            this.rpProduct.OverFlowModeArrowHeight = 46;
            this.rpProduct.OverFlowModeTextHeight = 14;
            this.rpProduct.Padding = new System.Windows.Forms.Padding(2, 2, 6, 2);
            this.rpProduct.Size = new System.Drawing.Size(196, 98);
            this.rpProduct.SkinName = "GBClipboardBKG";
            this.rpProduct.TabIndex = 9;
            this.rpProduct.TabStop = false;
            this.rpProduct.Text = "Product";
            // 
            // rbProdUpdate
            // 
            this.rbProdUpdate.ArrowAreaSkin = "";
            this.rbProdUpdate.DropDownMenuStrip = this.menuTextBox;
            this.rbProdUpdate.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbProdUpdate.IsWordWrap = true;
            this.rbProdUpdate.LargeModeArrowAreaHeight = 14;
            this.rbProdUpdate.LargeModeControlHeight = 66;
            this.rbProdUpdate.LargeModeControlWidth = 55;
            this.rbProdUpdate.LargeModeTextAreaHeight = 14;
            this.rbProdUpdate.Location = new System.Drawing.Point(2, 2);
            this.rbProdUpdate.Name = "rbProdUpdate";
            this.rbProdUpdate.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbProdUpdate.RibbonGlyphSkins = "CheckUpdteGlyph";
            this.rbProdUpdate.SizeDefinition = "Large";
            this.rbProdUpdate.TabIndex = 0;
            this.rbProdUpdate.TabStop = true;
            this.rbProdUpdate.Text = "Check for/nUpdates";
            this.rbProdUpdate.TextEffect = WUL.Forms.TextEffect.ShineEffect;
            this.rbProdUpdate.Click += new System.EventHandler(this.MenuItemUpdates_Click);
            // 
            // rbProdPage
            // 
            this.rbProdPage.ArrowAreaSkin = "";
            this.rbProdPage.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.rbProdPage.LargeModeControlHeight = 66;
            this.rbProdPage.Location = new System.Drawing.Point(57, 2);
            this.rbProdPage.Name = "rbProdPage";
            this.rbProdPage.RibbonBackgroundSkins = "CheckAsPressBtnBKG";
            this.rbProdPage.RibbonControlSize = WUL.RibbonCtrls.RibbonControlSize.Middle;
            this.rbProdPage.RibbonGlyphSkins = "ProductPageGlyph";
            this.rbProdPage.SizeDefinition = "Middle";
        }

    }
}
