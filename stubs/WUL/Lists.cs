// Stand-in for the UI library WUL: the row lists (GCustomListBox, GCustomListView and their item controls) and the wizard page host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WUL.Ctrls.GHeader;
using WUL.Forms;

namespace WUL.Ctrls
{
    public enum ListViewGridLines { None, Both }

    /// <summary>A row of a GCustomListBox: a control that can be selected.</summary>
    public class GCustomListItem : UserControl, GControl
    {
        private string toolTip;
        private bool selected;
        private Color unselectedBack;

        public GCustomListItem()
        {
            this.GControls = new GControlCollection(this);
            this.Selectable = true;
        }

        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        [Browsable(false)]
        public GControlCollection GControls { get; private set; }
        public string BackgroundSkin { get; set; }
        public bool Selectable { get; set; }

        internal GCustomListBox List { get; set; }

        /// <summary>Place of the row in its list, -1 when in none.</summary>
        public int Index { get { return this.List == null ? -1 : this.List.Items.IndexOf(this); } }

        /// <summary>Selecting a row in a list makes it the list's selection.</summary>
        public bool Selected
        {
            get { return selected; }
            set
            {
                if (this.List != null && value) this.List.Select(this, Keys.None, false);
                else SetSelected(value);
            }
        }

        internal void SetSelected(bool value)
        {
            if (selected == value) return;
            selected = value;
            if (value) unselectedBack = this.BackColor;
            this.BackColor = value ? Color.FromArgb(204, 228, 247) : unselectedBack;
        }
    }

    /// <summary>A row of a GCustomListView.</summary>
    public class GCustomListViewItem : GCustomListItem
    {
    }

    public delegate void GCustomLisSelectItemHandler(object sender, GCustomListSelectItemEventArgs e);

    public class GCustomListSelectItemEventArgs : EventArgs
    {
    }

    /// <summary>The rows of a list, in order.</summary>
    public class GCustomListItemCollection : IEnumerable<GCustomListItem>
    {
        private readonly GCustomListBox owner;
        private readonly List<GCustomListItem> items = new List<GCustomListItem>();

        internal GCustomListItemCollection(GCustomListBox owner) { this.owner = owner; }

        public int Count { get { return items.Count; } }
        public GCustomListItem this[int index] { get { return items[index]; } }
        public int IndexOf(GCustomListItem item) { return items.IndexOf(item); }

        public void Add(GCustomListItem item) { Insert(items.Count, item); }

        public void AddRange(GCustomListItem[] range)
        {
            foreach (var item in range) Add(item);
        }

        public void Remove(GCustomListItem item)
        {
            if (!items.Remove(item)) return;
            bool wasSelected = item.Selected;
            item.List = null;
            item.SetSelected(false);
            owner.Controls.Remove(item);
            owner.Changed(wasSelected);
        }

        public void RemoveAt(int index) { Remove(items[index]); }

        public void MoveItem(int from, int to)
        {
            var item = items[from];
            items.RemoveAt(from);
            items.Insert(to, item);
            owner.Changed(false);
        }

        private void Insert(int index, GCustomListItem item)
        {
            items.Insert(index, item);
            item.List = owner;
            owner.Controls.Add(item);
            owner.Hook(item);
            owner.Changed(false);
        }

        public IEnumerator<GCustomListItem> GetEnumerator() { return new List<GCustomListItem>(items).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A vertical list of row controls with single or multiple selection.</summary>
    public class GCustomListBox : Panel, GControl
    {
        private string toolTip;
        private int updating;
        private GCustomListItem anchor;

        public GCustomListBox()
        {
            this.Items = new GCustomListItemCollection(this);
            this.SelectionMode = SelectionMode.One;
            this.AutoScroll = true;
        }

        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        public event EventHandler SelectedIndexChanged;
        public event GCustomLisSelectItemHandler SelectItem;

        [Browsable(false)]
        public GCustomListItemCollection Items { get; private set; }
        /// <summary>Whether clicking the selected row unselects it.</summary>
        public bool CanClickRemoveSelection { get; set; }
        public SelectionMode SelectionMode { get; set; }

        public IList<GCustomListItem> SelectedItems { get { return this.Items.Where(i => i.Selected).ToList(); } }

        public GCustomListItem SelectedItem
        {
            get { return this.Items.FirstOrDefault(i => i.Selected); }
            set
            {
                if (value != null) Select(value, Keys.None, false);
                else if (this.SelectedItems.Count > 0) { foreach (var i in this.Items) i.SetSelected(false); Raise(); }
            }
        }

        public int SelectedIndex { get { var s = this.SelectedItem; return s == null ? -1 : s.Index; } }

        public void SelectAll()
        {
            if (this.SelectionMode != SelectionMode.MultiSimple && this.SelectionMode != SelectionMode.MultiExtended) return;
            foreach (var i in this.Items) if (i.Selectable) i.SetSelected(true);
            Raise();
        }

        public void BeginUpdate() { updating++; this.SuspendLayout(); }

        public void EndUpdate()
        {
            if (updating > 0) updating--;
            this.ResumeLayout(false);
            if (updating == 0) Arrange();
        }

        /// <summary>Selects a row as a click with the given modifier keys would.</summary>
        internal void Select(GCustomListItem item, Keys modifiers, bool click)
        {
            if (!item.Selectable) return;
            bool multi = this.SelectionMode == SelectionMode.MultiSimple || this.SelectionMode == SelectionMode.MultiExtended;
            if (multi && (modifiers & Keys.Shift) != 0 && anchor != null && anchor.List == this)
            {
                int a = Math.Min(anchor.Index, item.Index), b = Math.Max(anchor.Index, item.Index);
                foreach (var i in this.Items) i.SetSelected(i.Selectable && i.Index >= a && i.Index <= b);
            }
            else if (multi && (modifiers & Keys.Control) != 0)
            {
                item.SetSelected(!item.Selected);
                anchor = item;
            }
            else if (click && item.Selected && this.CanClickRemoveSelection)
            {
                item.SetSelected(false);
            }
            else
            {
                foreach (var i in this.Items) i.SetSelected(i == item);
                anchor = item;
            }
            Raise();
        }

        private void Raise()
        {
            SelectItem?.Invoke(this, new GCustomListSelectItemEventArgs());
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void Hook(Control c)
        {
            c.MouseDown += (s, e) =>
            {
                Control row = (Control)s;
                while (row != null && !(row is GCustomListItem)) row = row.Parent;
                if (row != null && e.Button == MouseButtons.Left) Select((GCustomListItem)row, Control.ModifierKeys, true);
            };
            foreach (Control child in c.Controls) Hook(child);
        }

        internal void Changed(bool selectionLost)
        {
            if (updating == 0) Arrange();
            if (selectionLost) Raise();
        }

        /// <summary>Top of the first row (below a header, if any).</summary>
        internal virtual int RowsTop { get { return this.Padding.Top; } }

        /// <summary>Stacks the rows top to bottom at the list's width, in Items order.</summary>
        protected virtual void Arrange()
        {
            int y = this.RowsTop + this.AutoScrollPosition.Y;
            int w = this.ClientSize.Width - this.Padding.Horizontal;
            foreach (var item in this.Items)
            {
                item.SetBounds(this.Padding.Left, y, w, item.Height);
                if (item.Visible) y += item.Height + item.Margin.Vertical;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Arrange();
        }

        /// <summary>Rows count as hidden while the list itself is; once shown they are laid out again.</summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible) Arrange();
        }
    }

    /// <summary>A GCustomListBox with column headers over its rows.</summary>
    public class GCustomListView : GCustomListBox
    {
        private const int HeaderHeight = 22;

        public GCustomListView()
        {
            this.Columns = new List<GHeaderItem>();
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public List<GHeaderItem> Columns { get; private set; }
        public ListViewGridLines GridLines { get; set; }
        public Color EvenLineColor { get; set; }
        public Color OddLineColor { get; set; }
        public bool ShowZebras { get; set; }

        internal override int RowsTop { get { return this.Padding.Top + HeaderHeight; } }

        protected override void Arrange()
        {
            base.Arrange();
            foreach (var item in this.Items)
                if (this.ShowZebras && !item.Selected) item.BackColor = item.Index % 2 == 0 ? this.EvenLineColor : this.OddLineColor;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = this.Padding.Left;
            foreach (var col in this.Columns)
            {
                var r = new Rectangle(x, this.Padding.Top, col.Width, HeaderHeight);
                e.Graphics.FillRectangle(SystemBrushes.Control, r);
                System.Windows.Forms.TextRenderer.DrawText(e.Graphics, col.Text, this.Font, r, this.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                if (this.GridLines == ListViewGridLines.Both) e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                x += col.Width;
            }
        }
    }

    /// <summary>The pages of a GWizardControl.</summary>
    public class GWizardPageCollection : IEnumerable<GWizardPage>
    {
        private readonly GWizardControl owner;
        private readonly List<GWizardPage> pages = new List<GWizardPage>();

        internal GWizardPageCollection(GWizardControl owner) { this.owner = owner; }

        public int Count { get { return pages.Count; } }
        public GWizardPage this[int index] { get { return pages[index]; } }

        public void Add(GWizardPage page)
        {
            pages.Add(page);
            page.Dock = DockStyle.Fill;
            page.Visible = pages.Count == 1;
            owner.Controls.Add(page);
        }

        public IEnumerator<GWizardPage> GetEnumerator() { return pages.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Shows one of its pages at a time.</summary>
    public class GWizardControl : Panel, GControl, ISupportInitialize
    {
        private string toolTip;
        private GWizardPage active;

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public GWizardControl() { this.Pages = new GWizardPageCollection(this); }

        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        [Browsable(false)]
        public GWizardPageCollection Pages { get; private set; }

        public GWizardPage ActivePage
        {
            get { return active ?? (this.Pages.Count > 0 ? this.Pages[0] : null); }
            set
            {
                active = value;
                foreach (var p in this.Pages) p.Visible = p == value;
            }
        }
    }

    public class GWizardPage : GScrollableControl
    {
    }
}

namespace WUL.Ctrls.GHeader
{
    /// <summary>A column of a GCustomListView.</summary>
    public class GHeaderItem
    {
        public GHeaderItem() { this.Width = 60; }
        public string Name { get; set; }
        public string Text { get; set; }
        public int Width { get; set; }
    }
}
