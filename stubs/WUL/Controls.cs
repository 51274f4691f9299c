// Stand-in for the UI library WUL: the plain skinned controls of WUL.Ctrls, each on the nearest WinForms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WUL.Forms;

namespace WUL.Ctrls
{
    /// <summary>
    /// Builds each skinned control on the nearest WinForms control, with skin and layout properties
    /// that these classes only store. Clicking an AutoCheck GButton checks it when its GroupIndex
    /// is above 0 and toggles it otherwise, and a newly checked one unchecks every checked
    /// ICheckable sibling with the same GroupIndex. GRadioButton instead checks itself on click and
    /// unchecks sibling radio buttons of its GroupIndex, counting a plain RadioButton as group 0.
    /// GComboBox keeps SelectedIndexChanged silent for text set in code, and GSplitter draws a
    /// raised border.
    /// </summary>
    public enum PlaceHolderStyle { Integer, ItalicGray }

    public enum GComboBoxAutoCompleteSource { None, ListItems }

    /// <summary>A control with a Checked state that AutoCheck toggles on click; Checked ones of one GroupIndex (> 0) under one parent exclude each other.</summary>
    internal interface ICheckable
    {
        bool Checked { get; set; }
        int GroupIndex { get; }
    }

    internal static class Check
    {
        /// <summary>Click of an AutoCheck control: a grouped one is checked, an ungrouped one toggles.</summary>
        internal static void Click(ICheckable c)
        {
            c.Checked = c.GroupIndex > 0 || !c.Checked;
        }

        /// <summary>Unchecks the other members of the group of a control just checked.</summary>
        internal static void Exclude(Control c)
        {
            var me = (ICheckable)c;
            if (!me.Checked || me.GroupIndex <= 0 || c.Parent == null) return;
            foreach (Control o in c.Parent.Controls)
            {
                var other = o as ICheckable;
                if (o != c && other != null && other.GroupIndex == me.GroupIndex && other.Checked) other.Checked = false;
            }
        }

        /// <summary>Frame drawn round a checked button.</summary>
        internal static void Draw(Control c, Graphics g)
        {
            using (var pen = new Pen(SystemColors.Highlight, 2))
                g.DrawRectangle(pen, 1, 1, c.Width - 2, c.Height - 2);
        }
    }

    public class GButton : Button, GControl, ICheckable
    {
        private string toolTip;
        private bool isChecked;

        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        public event EventHandler CheckedChanged;
        public bool AutoCheck { get; set; }
        public int GroupIndex { get; set; }
        public string BackgroundSkin { get; set; }
        public string GlyphSkin { get; set; }
        public bool CheckAsPressed { get; set; }
        public ContentAlignment ContentLayout { get; set; }
        public Point PressOffset { get; set; }
        public int Spacing { get; set; }
        public TextGlyphRelation TextGlyphRelation { get; set; }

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

        protected override void OnClick(EventArgs e)
        {
            if (this.AutoCheck) Check.Click(this);
            base.OnClick(e);
        }

        /// <summary>Empty while the base paints a text this stand-in draws itself (see OnPaint).</summary>
        public override string Text { get { return ownText ? string.Empty : base.Text; } set { base.Text = value; } }

        private bool ownText;

        protected override void OnPaint(PaintEventArgs e)
        {
            // Mono draws no text in a button lower than a line of it plus margins (e.g. the status-bar zoom
            // button): there the text is drawn here, centred, instead.
            string text = base.Text;
            bool own = ownText = text.Length > 0 && this.Height - 8 < System.Windows.Forms.TextRenderer.MeasureText(text, this.Font).Height;
            try { base.OnPaint(e); } finally { ownText = false; }
            if (own)
                using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip })
                using (var brush = new SolidBrush(this.Enabled ? this.ForeColor : SystemColors.GrayText))
                    e.Graphics.DrawString(text, this.Font, brush, this.ClientRectangle, format);
            if (isChecked) Check.Draw(this, e.Graphics);
        }
    }

    public class GLabel : Label, GControl
    {
        private string toolTip;
        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        private bool autoHeight;

        /// <summary>Keeps Height fitting the text wrapped at the label's width (Mono draws nothing in a label lower than a line).</summary>
        public bool AutoHeight
        {
            get { return autoHeight; }
            set { autoHeight = value; FitHeight(); }
        }
        public bool WordWrap { get; set; }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitHeight(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); FitHeight(); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); FitHeight(); }

        private void FitHeight()
        {
            if (!autoHeight || AutoSize) return;
            int wrapped = System.Windows.Forms.TextRenderer.MeasureText(Text, Font, new Size(Math.Max(1, Width - Padding.Horizontal), int.MaxValue), TextFormatFlags.WordBreak).Height;
            int h = PreferredHeight + Math.Max(0, wrapped - System.Windows.Forms.TextRenderer.MeasureText(Text, Font).Height);
            if (h != Height) Height = h;
        }
    }

    public class GImage : PictureBox, GControl
    {
        private string toolTip;
        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        public string SkinName { get; set; }
    }

    /// <summary>Scrollable container of WUL with its GControls child list.</summary>
    public class GScrollableControl : Panel, GControl, IGControlOwner
    {
        private string toolTip;
        private ScrollBars scrollBars;

        public GScrollableControl() { this.GControls = new GControlCollection(this); }

        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        [Browsable(false)]
        public GControlCollection GControls { get; private set; }
        public Color BorderColor { get; set; }

        public ScrollBars ScrollBars
        {
            get { return scrollBars; }
            set { scrollBars = value; this.AutoScroll = value != ScrollBars.None; }
        }

        internal virtual void OnAdded(GControl c) { }
        void IGControlOwner.Added(GControl c) { OnAdded(c); }
        void IGControlOwner.Removing(GControl c) { }
        void IGControlOwner.Removed(GControl c) { }
    }

    public class GPanel : GScrollableControl
    {
        public event GControlEventHandler GControlAdded;
        public string BackgroundSkin { get; set; }

        internal override void OnAdded(GControl c) { GControlAdded?.Invoke(this, new GControlEventArgs(c)); }
    }

    public class GFlowLayoutPanel : FlowLayoutPanel, GControl
    {
        private string toolTip;
        public GFlowLayoutPanel() { this.GControls = new GControlCollection(this, true); }

        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        [Browsable(false)]
        public GControlCollection GControls { get; private set; }
    }

    public class GEdit : TextBox, GControl
    {
        private string toolTip;
        public GEdit() { this.SetStyle(ControlStyles.SupportsTransparentBackColor, true); }

        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        /// <summary>Only digits can be typed.</summary>
        public bool NumberOnly { get; set; }
        public PlaceHolderStyle PlaceHolderStyle { get; set; }
        public string PlaceHolderText { get; set; }
        public Color ReadOnlyBackColor { get; set; }
        public string SkinName { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (this.NumberOnly && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar)) e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    public class GComboBox : ComboBox, GControl
    {
        private string toolTip;
        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        private bool quiet;

        /// <summary>Setting the text selects a matching item without raising SelectedIndexChanged (raised for picks from the list).</summary>
        public override string Text
        {
            get { return base.Text; }
            set { Quietly(() => base.Text = value); }
        }

        /// <summary>Runs a programmatic change of the selection without SelectedIndexChanged.</summary>
        internal void Quietly(Action change)
        {
            bool was = quiet;
            quiet = true;
            try { change(); }
            finally { quiet = was; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!quiet) base.OnSelectedIndexChanged(e);
        }

        public new GComboBoxAutoCompleteSource AutoCompleteSource
        {
            get { return base.AutoCompleteSource == System.Windows.Forms.AutoCompleteSource.ListItems ? GComboBoxAutoCompleteSource.ListItems : GComboBoxAutoCompleteSource.None; }
            set { base.AutoCompleteSource = value == GComboBoxAutoCompleteSource.ListItems ? System.Windows.Forms.AutoCompleteSource.ListItems : System.Windows.Forms.AutoCompleteSource.None; }
        }
    }

    public class GCheckBox : CheckBox, GControl
    {
        private string toolTip;
        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }
    }

    /// <summary>Radio button whose group is its GroupIndex among its siblings.</summary>
    public class GRadioButton : RadioButton, GControl
    {
        private string toolTip;
        public GRadioButton() { this.AutoCheck = false; }

        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        public int GroupIndex { get; set; }

        protected override void OnClick(EventArgs e)
        {
            if (this.Checked) return;
            base.OnClick(e);     // Mono toggles Checked here when AutoCheck is off
            this.Checked = true;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (this.Checked && this.Parent != null)
                foreach (Control o in this.Parent.Controls)
                {
                    var r = o as RadioButton;
                    if (r != null && r != this && r.Checked && ((o as GRadioButton)?.GroupIndex ?? 0) == this.GroupIndex) r.Checked = false;
                }
            base.OnCheckedChanged(e);
        }
    }

    public delegate void GLinkLabelLinkClickedEventHandler(object sender, GLinkLabelLinkClickedEventArgs e);

    public class GLinkLabelLinkClickedEventArgs : EventArgs
    {
    }

    public class GLinkLabel : LinkLabel, GControl
    {
        private string toolTip;
        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        public bool WordWrap { get; set; }
        public new event GLinkLabelLinkClickedEventHandler LinkClicked;

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            LinkClicked?.Invoke(this, new GLinkLabelLinkClickedEventArgs());
        }
    }

    /// <summary>Whole-number spin box.</summary>
    public class GSpinEdit : NumericUpDown, GControl
    {
        private string toolTip;
        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        public new int Value { get { return (int)base.Value; } set { base.Value = Math.Max(base.Minimum, Math.Min(base.Maximum, value)); } }
        public new int Minimum { get { return (int)base.Minimum; } set { base.Minimum = value; } }
        public new int Maximum { get { return (int)base.Maximum; } set { base.Maximum = value; } }
        public int ButtonWidth { get; set; }
        /// <summary>Most characters that can be typed (0 = any).</summary>
        public int MaxLength
        {
            get { var box = this.Controls.OfType<TextBox>().FirstOrDefault(); return box == null || box.MaxLength == 32767 ? 0 : box.MaxLength; }
            set { foreach (var box in this.Controls.OfType<TextBox>()) box.MaxLength = value > 0 ? value : 32767; }
        }
    }

    public class GTrackBar : TrackBar, GControl
    {
        private string toolTip;
        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        public string SkinName { get; set; }
        public int StartCutValue { get; set; }
        public int EndCutValue { get; set; }
    }

    public class GSplitter : Splitter, GControl
    {
        private string toolTip;
        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        public string GlyphSkin { get; set; }

        /// <summary>Draws the bar raised (the skin is not here), so the splitter can be seen.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle, Border3DStyle.Raised);
        }
    }

    public class GRichTextBox : RichTextBox, GControl
    {
        private string toolTip;
        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        /// <summary>False makes the text read-only.</summary>
        public bool EditMode { get { return !this.ReadOnly; } set { this.ReadOnly = !value; } }
        /// <summary>False pastes plain text only.</summary>
        public bool RichTextMode { get; set; }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!this.RichTextMode && keyData == (Keys.Control | Keys.V) && !this.ReadOnly)
            {
                if (Clipboard.ContainsText()) this.SelectedText = Clipboard.GetText();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    /// <summary>Arguments that carry the text of a clicked link.</summary>
    public class LinkMouseEventArgs : EventArgs
    {
        public LinkMouseEventArgs(string linkText) { this.LinkText = linkText; }
        public string LinkText { get; private set; }
    }
}
