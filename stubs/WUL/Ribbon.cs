// Stand-in for the UI library WUL: the ribbon (WUL.RibbonCtrls) - tab control, pages, group boxes, buttons, split and colour buttons, combo boxes, spin edit, tool bar and gallery.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WUL.Ctrls;
using WUL.Forms;
using WUL.Localization;
using WUL.Utils;

namespace WUL.RibbonCtrls
{
    /// <summary>
    /// A ribbon is drawn and laid out with WinForms. RibbonTabControl keeps its tabs in
    /// RibbonTabPageCollection, and adding a page or changing a page's Visible calls PagesChanged,
    /// which moves the selection to the first shown tab when needed. ShowPage then leaves the
    /// selected page as the only tab page among the control's children, sized below a 27-pixel
    /// header strip, and collapsing through Expand or a double click on a header shrinks the
    /// control to that strip and later restores the saved height. ItemsControl gives each Large
    /// RibbonButton a column of its own and stacks other items in columns above the caption,
    /// widening itself to fit. A RibbonButton takes its size mode from RibbonControlSize, else from
    /// the first SizeDefinition entry. RibbonToolBar places controls in rows named by
    /// LayoutDefinition, and RibbonGallery places its controls in a grid.
    /// </summary>
    public enum RibbonControlSize { Large, MediumSize, Middle, Small }

    /// <summary>The ribbon: a strip of tab headers over the page of the selected tab; collapsed (Expand false) only the strip shows.</summary>
    public class RibbonTabControl : Control, GControl
    {
        private const int HeaderHeight = 27;
        private string toolTip;
        private int selectedIndex = -1, expandedHeight;
        private bool expand = true;

        public RibbonTabControl()
        {
            this.TabPages = new RibbonTabPageCollection(this);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            // A click on a tab header leaves the keyboard where it was.
            this.SetStyle(ControlStyles.Selectable, false);
            this.TabButtonPadding = new Padding(2, 3, 3, 3);
        }

        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        public event EventHandler ExpandChanged;
        /// <summary>Raised when a tab header is pressed.</summary>
        public event MouseEventHandler HeaderButtonMouseDown;

        [Browsable(false)]
        public RibbonTabPageCollection TabPages { get; private set; }
        public Padding ActiveExpand { get; set; }
        /// <summary>Room left free beside the tab headers.</summary>
        public Padding HeaderMargin { get; set; }
        /// <summary>Extra width on each side of a tab header's text.</summary>
        public int TabButtonAdjustableNormal { get; set; }
        public Padding TabButtonPadding { get; set; }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < -1 || value >= this.TabPages.Count || value == selectedIndex) return;
                selectedIndex = value;
                ShowPage();
            }
        }

        public RibbonTabPage SelectedTab
        {
            get { return selectedIndex < 0 ? null : this.TabPages[selectedIndex]; }
            set { this.SelectedIndex = this.TabPages.IndexOf(value); }
        }

        /// <summary>Whether the page under the headers shows.</summary>
        public bool Expand
        {
            get { return expand; }
            set
            {
                if (expand == value) return;
                expand = value;
                if (!value) expandedHeight = this.Height;
                this.Height = value ? Math.Max(expandedHeight, HeaderHeight + 1) : HeaderHeight;
                ShowPage();
                ExpandChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Header rectangles of the tabs that show, by tab index.</summary>
        private IEnumerable<KeyValuePair<int, Rectangle>> Headers()
        {
            int x = this.HeaderMargin.Left;
            for (int i = 0; i < this.TabPages.Count; i++)
            {
                var page = this.TabPages[i];
                if (!page.Visible) continue;
                int w = System.Windows.Forms.TextRenderer.MeasureText(page.Text, this.Font).Width + 2 * this.TabButtonAdjustableNormal + this.TabButtonPadding.Horizontal;
                yield return new KeyValuePair<int, Rectangle>(i, new Rectangle(x, this.TabButtonPadding.Top, w, HeaderHeight - this.TabButtonPadding.Top));
                x += w;
            }
        }

        internal void PagesChanged()
        {
            if (selectedIndex >= 0 && selectedIndex < this.TabPages.Count && !this.TabPages[selectedIndex].Visible)
                selectedIndex = -1;
            if (selectedIndex < 0)
            {
                var first = Headers().Select(h => h.Key).DefaultIfEmpty(-1).First();
                if (first >= 0) selectedIndex = first;
            }
            ShowPage();
        }

        /// <summary>Keeps the selected page (when expanded) as the only page child.</summary>
        private void ShowPage()
        {
            var show = expand ? this.SelectedTab : null;
            foreach (var page in this.TabPages)
                if (page != show && page.Parent == this) this.Controls.Remove(page);
            if (show != null && show.Parent != this) this.Controls.Add(show);
            PerformLayout();
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            foreach (Control c in this.Controls)
                c.SetBounds(0, HeaderHeight, this.Width, Math.Max(0, this.Height - HeaderHeight));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(this.BackColor.A == 255 ? this.BackColor : G.Back(this));
            foreach (var h in Headers())
            {
                var r = h.Value;
                if (h.Key == selectedIndex)
                {
                    g.FillRectangle(Brushes.White, r);
                    g.DrawLines(SystemPens.ControlDark, new[] { new Point(r.Left, r.Bottom), new Point(r.Left, r.Top), new Point(r.Right - 1, r.Top), new Point(r.Right - 1, r.Bottom) });
                }
                System.Windows.Forms.TextRenderer.DrawText(g, this.TabPages[h.Key].Text, this.Font, r, this.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            g.DrawLine(SystemPens.ControlDark, 0, HeaderHeight - 1, this.Width, HeaderHeight - 1);
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (var h in Headers())
                if (h.Value.Contains(e.Location))
                {
                    HeaderButtonMouseDown?.Invoke(this, e);
                    this.SelectedIndex = h.Key;
                    if (e.Clicks == 2) this.Expand = !this.Expand;
                    break;
                }
        }

        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Invalidate(); }
    }

    /// <summary>The tabs of a RibbonTabControl; indexes stay as added whether a tab shows or not.</summary>
    public class RibbonTabPageCollection : IEnumerable<RibbonTabPage>
    {
        private readonly RibbonTabControl owner;
        private readonly List<RibbonTabPage> pages = new List<RibbonTabPage>();

        internal RibbonTabPageCollection(RibbonTabControl owner) { this.owner = owner; }

        public int Count { get { return pages.Count; } }
        public RibbonTabPage this[int index] { get { return pages[index]; } }
        public int IndexOf(RibbonTabPage page) { return pages.IndexOf(page); }

        public void Add(RibbonTabPage page)
        {
            pages.Add(page);
            page.Owner = owner;
            owner.PagesChanged();
        }

        public void AddRange(RibbonTabPage[] range)
        {
            foreach (var page in range) Add(page);
        }

        public IEnumerator<RibbonTabPage> GetEnumerator() { return pages.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A tab of the ribbon; Visible shows or hides its header.</summary>
    public class RibbonTabPage : GScrollableControl, GControl
    {
        private bool tabVisible = true;

        internal RibbonTabControl Owner { get; set; }

        /// <summary>Whether the tab shows in its ribbon.</summary>
        public new bool Visible
        {
            get { return tabVisible; }
            set
            {
                if (tabVisible == value) return;
                tabVisible = value;
                if (this.Owner != null) this.Owner.PagesChanged();
                else base.Visible = value;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (this.Owner != null) this.Owner.Invalidate();
        }
    }

    public class HorizonScrollableControl : GScrollableControl
    {
        public int DefaultScrollButtonWidth { get; set; }
    }

    /// <summary>The row of group boxes of a ribbon tab.</summary>
    public class RibbonGroupBoxContainer : HorizonScrollableControl
    {
        public string ReduceOrder { get; set; }
        public string Skins { get; set; }
    }

    /// <summary>A container that lays its Items out as a ribbon group does: large buttons side by side, smaller controls in columns of rows.</summary>
    public class ItemsControl : GScrollableControl
    {
        protected const int CaptionHeight = 16;

        /// <summary>The items, in the order they are laid out (the same list as GControls).</summary>
        [Browsable(false)]
        public GControlCollection Items { get { return this.GControls; } }

        protected override void OnLayout(LayoutEventArgs e)
        {
            int top = this.Padding.Top, bottom = this.Height - this.Padding.Bottom - CaptionHeight;
            int x = this.Padding.Left, y = top, colWidth = 0;
            foreach (Control c in this.Items.Cast<Control>().Where(c => c.Visible || !this.Visible))
            {
                var rb = c as RibbonButton;
                Size size = rb != null ? rb.RibbonSize(bottom - top) : c.Size;
                bool large = rb != null && rb.Mode == RibbonControlSize.Large;
                if (large || y + size.Height > bottom && y > top)
                {
                    x += colWidth;
                    y = top;
                    colWidth = 0;
                }
                c.SetBounds(x, y, size.Width, size.Height);
                colWidth = Math.Max(colWidth, size.Width + c.Margin.Horizontal);
                if (large) { x += colWidth; colWidth = 0; }
                else y += size.Height + 2;
            }
            int width = Math.Max(x + colWidth + this.Padding.Right,
                System.Windows.Forms.TextRenderer.MeasureText(this.Text, this.Font).Width + 10);
            if (this.Dock != DockStyle.Fill && this.Dock != DockStyle.Top && this.Dock != DockStyle.Bottom && width != this.Width)
                this.Width = width;
            base.OnLayout(e);
        }
    }

    /// <summary>A group of a ribbon tab with its caption under the items.</summary>
    public class RibbonGroupBox : ItemsControl, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { this.SuspendLayout(); }
        void ISupportInitialize.EndInit() { this.ResumeLayout(true); }

        public string BottomLabelSkin { get; set; }
        public bool MoreBtnVisible { get; set; }
        public string MoreButtonSkin { get; set; }
        public int OverFlowModeArrowHeight { get; set; }
        public int OverFlowModeTextHeight { get; set; }
        public string SkinName { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = new Rectangle(0, this.Height - CaptionHeight - this.Padding.Bottom, this.Width, CaptionHeight);
            System.Windows.Forms.TextRenderer.DrawText(e.Graphics, this.Text, this.Font, r, this.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            e.Graphics.DrawLine(SystemPens.ControlDark, this.Width - 1, 4, this.Width - 1, this.Height - 4);
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); PerformLayout(); Invalidate(); }
    }

    /// <summary>
    /// A ribbon button: Large shows its text under the glyph place, Middle beside it, Small the glyph place only.
    /// AutoCheck toggles Checked on click (radio-like among siblings of one GroupIndex > 0); a SplitButton opens DropDownMenuStrip from its arrow part.
    /// </summary>
    public class RibbonButton : Button, GControl, ICheckable
    {
        public enum RibbonButtonStyle { Normal, SplitButton }

        private const int ArrowWidth = 12;
        private string toolTip;
        private bool isChecked, hover, pressed, arrowDown;
        private RibbonControlSize? size;

        public RibbonButton()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Like a ribbon's items, the button takes no focus: its command acts on the control that has it.
            this.SetStyle(ControlStyles.Selectable, false);
            this.LargeModeArrowAreaHeight = 14;
        }

        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        public event EventHandler CheckedChanged;
        public bool AutoCheck { get; set; }
        public int GroupIndex { get; set; }
        public ContextMenuStrip DropDownMenuStrip { get; set; }
        public RibbonButtonStyle Style { get; set; }
        public string ArrowAreaSkin { get; set; }
        public bool CheckAsPressed { get; set; }
        public bool IsWordWrap { get; set; }
        public int LargeModeArrowAreaHeight { get; set; }
        public int LargeModeControlHeight { get; set; }
        public int LargeModeControlWidth { get; set; }
        public int LargeModeTextAreaHeight { get; set; }
        public string RibbonBackgroundSkins { get; set; }
        public string RibbonGlyphSkins { get; set; }
        public string SizeDefinition { get; set; }
        public string SuperToolTipBackgroundSkin { get; set; }
        public TextEffect TextEffect { get; set; }

        public RibbonControlSize RibbonControlSize
        {
            get { return this.Mode; }
            set { size = value; }
        }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                Check.Exclude(this);
                this.Invalidate();
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The size mode: as set, else the first of SizeDefinition, else Large.</summary>
        internal RibbonControlSize Mode
        {
            get
            {
                RibbonControlSize m;
                if (size.HasValue) return size.Value;
                var first = (this.SizeDefinition ?? "").Split(',')[0].Trim();
                return Enum.TryParse(first, out m) ? m : RibbonControlSize.Large;
            }
        }

        /// <summary>Whether the button has a drop-down part.</summary>
        internal virtual bool IsSplit { get { return this.Style == RibbonButtonStyle.SplitButton && this.DropDownMenuStrip != null; } }

        /// <summary>The text as shown: "/n" in it breaks the line.</summary>
        private string ShownText { get { return (this.Text ?? "").Replace("/n", "\n"); } }

        internal Size RibbonSize(int height)
        {
            int text = System.Windows.Forms.TextRenderer.MeasureText(this.ShownText, this.Font).Width;
            int arrow = this.IsSplit ? ArrowWidth : 0;
            switch (this.Mode)
            {
                case RibbonControlSize.Large:
                    return new Size(this.LargeModeControlWidth > 0 ? this.LargeModeControlWidth : Math.Max(40, Math.Min(text, 80) + 10),
                        this.LargeModeControlHeight > 0 ? Math.Min(this.LargeModeControlHeight, height) : height);
                case RibbonControlSize.Small:
                    return new Size(22 + arrow, 22);
                default:
                    return new Size(text + 28 + arrow, 22);
            }
        }

        /// <summary>The arrow part of a split button.</summary>
        private Rectangle ArrowRect
        {
            get
            {
                if (!this.IsSplit) return Rectangle.Empty;
                return this.Mode == RibbonControlSize.Large
                    ? new Rectangle(0, this.Height - this.LargeModeArrowAreaHeight, this.Width, this.LargeModeArrowAreaHeight)
                    : new Rectangle(this.Width - ArrowWidth, 0, ArrowWidth, this.Height);
            }
        }

        /// <summary>Opens the drop-down part below the button.</summary>
        internal virtual void DropDown()
        {
            this.DropDownMenuStrip.Show(this, new Point(0, this.Height));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            arrowDown = e.Button == MouseButtons.Left && this.ArrowRect.Contains(e.Location);
            if (arrowDown) { DropDown(); return; }
            pressed = e.Button == MouseButtons.Left;
            base.OnMouseDown(e);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e) { pressed = false; base.OnMouseUp(e); Invalidate(); }
        protected override void OnMouseEnter(EventArgs e) { hover = true; base.OnMouseEnter(e); Invalidate(); }
        protected override void OnMouseLeave(EventArgs e) { hover = pressed = false; base.OnMouseLeave(e); Invalidate(); }

        protected override void OnClick(EventArgs e)
        {
            if (arrowDown) { arrowDown = false; return; }
            if (this.AutoCheck) Check.Click(this);
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var r = this.ClientRectangle;
            g.Clear(this.BackColor.A == 255 ? this.BackColor : G.Back(this));
            if (isChecked || pressed || (hover && this.Enabled))
            {
                using (var b = new SolidBrush(isChecked || pressed ? Color.FromArgb(204, 228, 247) : Color.FromArgb(229, 241, 251)))
                    g.FillRectangle(b, r);
                g.DrawRectangle(SystemPens.Highlight, 0, 0, r.Width - 1, r.Height - 1);
            }
            var color = this.Enabled ? this.ForeColor : SystemColors.GrayText;
            var arrow = this.ArrowRect;
            if (this.Mode == RibbonControlSize.Large)
            {
                int textH = this.LargeModeTextAreaHeight > 0 ? this.LargeModeTextAreaHeight * 2 : 28;
                var tr = new Rectangle(0, r.Height - textH - (arrow.IsEmpty ? 0 : arrow.Height), r.Width, textH);
                System.Windows.Forms.TextRenderer.DrawText(g, this.ShownText, this.Font, tr, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.Bottom | TextFormatFlags.WordBreak);
            }
            else if (this.Mode != RibbonControlSize.Small)
            {
                var tr = new Rectangle(22, 0, r.Width - 22 - arrow.Width, r.Height);
                System.Windows.Forms.TextRenderer.DrawText(g, this.ShownText.Replace("\n", " "), this.Font, tr, color, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            PaintExtra(g);
            if (!arrow.IsEmpty)
            {
                int cx = arrow.Left + arrow.Width / 2, cy = arrow.Bottom - Math.Min(arrow.Height, 14) / 2;
                using (var b = new SolidBrush(color))
                    g.FillPolygon(b, new[] { new Point(cx - 3, cy - 1), new Point(cx + 4, cy - 1), new Point(cx, cy + 3) });
            }
            if (this.Focused && this.ShowFocusCues) ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(r, -2, -2));
        }

        /// <summary>Lets a subclass draw over the button before the arrow.</summary>
        internal virtual void PaintExtra(Graphics g) { }
    }

    /// <summary>A button with a drop-down part: its menu, or with IsShowColorPanel a colour panel that sets SelectedColor.</summary>
    public class RibbonSplitButton : RibbonButton
    {
        private static readonly Color[] Palette =
        {
            Color.Black, Color.DimGray, Color.Gray, Color.DarkGray, Color.Silver, Color.LightGray, Color.Gainsboro, Color.White,
            Color.DarkRed, Color.Red, Color.OrangeRed, Color.Orange, Color.Gold, Color.Yellow, Color.YellowGreen, Color.Green,
            Color.DarkGreen, Color.Teal, Color.DarkCyan, Color.DeepSkyBlue, Color.Blue, Color.Navy, Color.Indigo, Color.Purple,
            Color.Maroon, Color.Brown, Color.Chocolate, Color.Tan, Color.Pink, Color.Violet, Color.Magenta, Color.SkyBlue,
        };

        private Color selectedColor = Color.Red;

        public RibbonSplitButton() { this.Style = RibbonButtonStyle.SplitButton; }

        public event EventHandler ColorChanged;
        public bool IsShowColorPanel { get; set; }
        public int MediumModeTextAreaWidth { get; set; }
        public int MediumOrSmallModeColorBlockHeight { get; set; }

        public Color SelectedColor
        {
            get { return selectedColor; }
            set
            {
                if (selectedColor == value) return;
                selectedColor = value;
                Invalidate();
                ColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override bool IsSplit { get { return this.IsShowColorPanel || this.DropDownMenuStrip != null; } }

        internal override void DropDown()
        {
            if (!this.IsShowColorPanel) { base.DropDown(); return; }
            var panel = new FlowLayoutPanel { Size = new Size(8 * 20 + 8, 4 * 20 + 34), Padding = new Padding(2) };
            var drop = new ToolStripDropDown { Padding = Padding.Empty };
            foreach (var c in Palette)
            {
                var color = c;
                var swatch = new Panel { Size = new Size(16, 16), Margin = new Padding(2), BackColor = color, BorderStyle = BorderStyle.FixedSingle };
                swatch.Click += (s, e) => { drop.Close(); this.SelectedColor = color; };
                panel.Controls.Add(swatch);
            }
            var more = new Button { Text = ML.GetText("Ribbon_MoreColors", "More Colors..."), Width = panel.Width - 10, Height = 24 };
            more.Click += (s, e) =>
            {
                drop.Close();
                using (var dlg = new ColorDialog { Color = this.SelectedColor })
                    if (dlg.ShowDialog(this.FindForm()) == DialogResult.OK) this.SelectedColor = dlg.Color;
            };
            panel.Controls.Add(more);
            drop.Items.Add(new ToolStripControlHost(panel) { Padding = Padding.Empty, Margin = Padding.Empty, AutoSize = false, Size = panel.Size });
            // Not disposed when closed: Mono keeps it as the keyboard capture until the next click dismisses it.
            drop.Show(this, new Point(0, this.Height));
        }

        internal override void PaintExtra(Graphics g)
        {
            if (!this.IsShowColorPanel) return;
            int h = this.MediumOrSmallModeColorBlockHeight > 0 ? this.MediumOrSmallModeColorBlockHeight : 3;
            using (var b = new SolidBrush(selectedColor))
                g.FillRectangle(b, 4, this.Height - h - 3, this.Width - 12 - 8, h);
        }
    }

    /// <summary>Ribbon combo box; NumberOnly lets only a number be typed.</summary>
    public class RibbonComboBox : GComboBox
    {
        public bool NumberOnly { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (this.NumberOnly && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && !(e.KeyChar == '.' && !this.Text.Contains("."))) e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    /// <summary>The font names of a RibbonFontCombox, kept in its Items.</summary>
    public class RibbonFontCollection : Collection<RibbonFontItem>
    {
        private readonly ComboBox owner;
        internal RibbonFontCollection(ComboBox owner) { this.owner = owner; }

        protected override void InsertItem(int index, RibbonFontItem item) { base.InsertItem(index, item); owner.Items.Insert(index, item); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); owner.Items.RemoveAt(index); }
        protected override void SetItem(int index, RibbonFontItem item) { base.SetItem(index, item); owner.Items[index] = item; }
        protected override void ClearItems() { base.ClearItems(); owner.Items.Clear(); }
    }

    /// <summary>Font chooser of the ribbon: lists Fonts, each drawn in its own face.</summary>
    public class RibbonFontCombox : GComboBox
    {
        public RibbonFontCombox() { this.Fonts = new RibbonFontCollection(this); }

        [Browsable(false)]
        public RibbonFontCollection Fonts { get; private set; }
        public Color DropDownListItemHighlightBackColor { get; set; }
        public Color DropDownListItemHighlightForeColor { get; set; }
        public bool HideSelection { get; set; }
        public string ItemsSkin { get; set; }
        public string SkinName { get; set; }

        /// <summary>The chosen font name; setting it selects that font, or shows the name when it is not listed (no SelectedIndexChanged).</summary>
        public string SelectedFont
        {
            get { var item = this.SelectedItem as RibbonFontItem; return item != null ? item.FontName : this.Text; }
            set
            {
                int i = this.Fonts.ToList().FindIndex(f => string.Equals(f.FontName, value, StringComparison.OrdinalIgnoreCase));
                Quietly(() =>
                {
                    this.SelectedIndex = i;
                    if (i < 0) this.Text = value;
                });
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= this.Items.Count) { base.OnDrawItem(e); return; }
            bool selected = (e.State & DrawItemState.Selected) != 0;
            var back = selected && !this.DropDownListItemHighlightBackColor.IsEmpty ? this.DropDownListItemHighlightBackColor : selected ? SystemColors.Highlight : e.BackColor;
            var fore = selected && !this.DropDownListItemHighlightForeColor.IsEmpty ? this.DropDownListItemHighlightForeColor : selected ? SystemColors.HighlightText : this.ForeColor;
            using (var b = new SolidBrush(back)) e.Graphics.FillRectangle(b, e.Bounds);
            string name = this.Items[e.Index].ToString();
            Font font = null;
            try { font = new Font(name, this.Font.Size); } catch (ArgumentException) { }
            System.Windows.Forms.TextRenderer.DrawText(e.Graphics, name, font ?? this.Font, e.Bounds, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (font != null) font.Dispose();
        }
    }

    /// <summary>Spin box of the ribbon with a fractional value.</summary>
    public class RibbonSpinEdit : NumericUpDown, GControl
    {
        private string toolTip;
        public RibbonSpinEdit() { this.DecimalPlaces = 1; this.Maximum = 360; }

        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        public new float Value { get { return (float)base.Value; } set { base.Value = Math.Max(base.Minimum, Math.Min(base.Maximum, (decimal)value)); } }
        public new float Increment { get { return (float)base.Increment; } set { base.Increment = (decimal)value; } }
        /// <summary>The least value.</summary>
        public int Mininum { get { return (int)base.Minimum; } set { base.Minimum = value; } }
        /// <summary>Only a number can be typed.</summary>
        public bool NumberOnly { get; set; }
        public string ControlName { get; set; }
        public PlaceHolderStyle PlaceHolderStyle { get; set; }
        public string SkinName { get; set; }
        public int TextAreaWidth { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (this.NumberOnly && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-') e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    /// <summary>Tool bar of the ribbon: places its controls in the rows that LayoutDefinition names, else in one row.</summary>
    public class RibbonToolBar : GScrollableControl
    {
        private string layoutDefinition;

        public RibbonControlSize RibbonControlSize { get; set; }
        public int SeparatorWidth { get; set; }
        public string SizeDefinition { get; set; }
        public string SkinName { get; set; }

        /// <summary>e.g. "[{Large,[{Row1,[a]},{Row2,[b,c]}]},]": the control names of each row.</summary>
        public string LayoutDefinition
        {
            get { return layoutDefinition; }
            set { layoutDefinition = value; PerformLayout(); }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            var rows = Regex.Matches(layoutDefinition ?? "", @"\{\s*Row\d+\s*,\s*\[([^\]]*)\]\s*\}").Cast<Match>()
                .Select(m => m.Groups[1].Value.Split(',').Select(n => n.Trim()).Where(n => n.Length > 0).ToList()).ToList();
            var all = this.GControls.Cast<Control>().ToList();
            if (rows.Count == 0) rows.Add(all.Select(c => c.Name).ToList());
            int y = 0, width = 0;
            foreach (var row in rows)
            {
                int x = 0, h = 0;
                foreach (var c in row.Select(n => all.FirstOrDefault(c => c.Name == n)).Where(c => c != null))
                {
                    var size = c is RibbonButton ? ((RibbonButton)c).RibbonSize(22) : c.Size;
                    c.SetBounds(x, y, size.Width, size.Height);
                    x += size.Width + c.Margin.Right;
                    h = Math.Max(h, size.Height);
                }
                width = Math.Max(width, x);
                y += h + 3;
            }
            if (this.Dock == DockStyle.None && width > 0) this.Size = new Size(width, Math.Max(y - 3, 0));
            base.OnLayout(e);
        }
    }

    /// <summary>Gallery of the ribbon: its controls in rows of at least MinItemsPerRow.</summary>
    public class RibbonGallery : GPanel
    {
        public bool ButtonsVisible { get; set; }
        public Padding GControlsMargin { get; set; }
        public bool IsCollapsed { get; set; }
        public Size ItemSize { get; set; }
        public int MinItemsPerRow { get; set; }

        protected override void OnLayout(LayoutEventArgs e)
        {
            var m = this.GControlsMargin;
            var size = this.ItemSize.IsEmpty ? new Size(16, 16) : this.ItemSize;
            int cellW = size.Width + m.Horizontal, cellH = size.Height + m.Vertical;
            int perRow = Math.Max(Math.Max(1, this.MinItemsPerRow), (this.ClientSize.Width - 2) / cellW);
            int i = 0;
            foreach (Control c in this.GControls.Cast<Control>().Where(c => c.Visible || !this.Visible))
            {
                c.SetBounds(1 + (i % perRow) * cellW + m.Left, 1 + (i / perRow) * cellH + m.Top, size.Width, size.Height);
                i++;
            }
            base.OnLayout(e);
        }
    }
}
