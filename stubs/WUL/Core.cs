// Stand-in for the UI library WUL: the common control interface, the GControls child list and the skin paint helpers, on WinForms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WUL.Forms;

namespace WUL.Ctrls
{
    /// <summary>What every WUL control offers besides its WinForms base.</summary>
    public interface IGControl
    {
        void Invalidate();
    }

    /// <summary>A WUL control: a WinForms control seen through one interface (members are Control's, plus ToolTip and the skin Paint event).</summary>
    public interface GControl : IGControl
    {
        string Name { get; set; }
        string Text { get; set; }
        Point Location { get; set; }
        Size Size { get; set; }
        bool Visible { get; set; }
        bool Enabled { get; set; }
        object Tag { get; set; }
        Cursor Cursor { get; set; }
        DockStyle Dock { get; set; }
        Padding Margin { get; set; }
        Padding Padding { get; set; }
        Color BackColor { get; set; }
        Color ForeColor { get; set; }
        int TabIndex { get; set; }
        bool TabStop { get; set; }
        bool AutoSize { get; set; }
        Rectangle Bounds { get; set; }
        int Width { get; set; }
        bool Capture { get; set; }
        string ToolTip { get; set; }
        event EventHandler Click;
        event MouseEventHandler MouseDown;
        event MouseEventHandler MouseMove;
        event MouseEventHandler MouseUp;
        event EventHandler VisibleChanged;
        event SkinPaintEventHandler Paint;
    }

    public delegate void GControlEventHandler(object sender, GControlEventArgs e);

    public class GControlEventArgs : EventArgs
    {
        public GControlEventArgs(GControl control) { this.Control = control; }
        public GControl Control { get; private set; }
    }

    /// <summary>Receives the add/remove notices of a GControlCollection.</summary>
    internal interface IGControlOwner
    {
        void Added(GControl c);
        void Removing(GControl c);
        void Removed(GControl c);
    }

    /// <summary>
    /// The child list of a WUL container, in Add order, kept on Control.Controls (a child added there directly joins at the end).
    /// Children dock in Add order (Fill ones last) and a later child lies above an earlier one; in a flow panel the flow follows Add order.
    /// The owner hears of each child added and removed, either way.
    /// </summary>
    public class GControlCollection : IEnumerable<GControl>
    {
        private readonly Control owner;
        private readonly bool flow;
        private readonly List<GControl> list = new List<GControl>();

        internal GControlCollection(Control owner, bool flow = false)
        {
            this.owner = owner;
            this.flow = flow;
            owner.ControlAdded += (s, e) =>
            {
                var c = e.Control as GControl;
                if (c == null) return;
                if (!list.Contains(c)) list.Add(c);
                var o = owner as IGControlOwner;
                if (o != null) o.Added(c);
            };
            owner.ControlRemoved += (s, e) =>
            {
                var c = e.Control as GControl;
                if (c == null || !list.Remove(c) && !removing) return;
                var o = owner as IGControlOwner;
                if (o != null) o.Removed(c);
            };
        }

        private bool removing;

        public int Count { get { return list.Count; } }

        public GControl this[int index] { get { return list[index]; } }

        public void Add(GControl c) { Insert(list.Count, c); }

        public void Insert(int index, GControl c)
        {
            var ctl = (Control)c;
            if (list.Contains(c)) list.Remove(c);
            index = Math.Max(0, Math.Min(index, list.Count));
            list.Insert(index, c);
            if (ctl.Parent != owner)
            {
                owner.Controls.Add(ctl);
                ctl.DockChanged += (s, e) => Arrange();
            }
            Arrange();
        }

        public void Remove(GControl c)
        {
            var o = owner as IGControlOwner;
            if (o != null) o.Removing(c);
            list.Remove(c);
            // Mono leaves the keyboard focus on a removed control; like WinForms, give it back to the owner.
            bool focused = ((Control)c).ContainsFocus;
            removing = true;
            try { owner.Controls.Remove((Control)c); }
            finally { removing = false; }
            if (focused) owner.Focus();
        }

        public void Clear()
        {
            for (int i = list.Count - 1; i >= 0; i--) Remove(list[i]);
        }

        /// <summary>Orders Control.Controls from the list: flow panels keep Add order, others reverse it (WinForms docks and paints from the end), Fill children first.</summary>
        private void Arrange()
        {
            var order = new List<Control>();
            foreach (GControl c in list) order.Add((Control)c);
            if (!flow)
            {
                order.Reverse();
                order = order.Where(x => x.Dock == DockStyle.Fill).Concat(order.Where(x => x.Dock != DockStyle.Fill)).ToList();
            }
            for (int i = 0; i < order.Count; i++)
                if (order[i].Parent == owner) owner.Controls.SetChildIndex(order[i], i);
        }

        public IEnumerator<GControl> GetEnumerator() { return new List<GControl>(list).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Shared helpers of the WUL controls: tooltips and the skin Paint event.</summary>
    internal static class G
    {
        private static readonly ToolTip tip = new ToolTip();
        private static readonly ConditionalWeakTable<Control, Dictionary<SkinPaintEventHandler, PaintEventHandler>> paints =
            new ConditionalWeakTable<Control, Dictionary<SkinPaintEventHandler, PaintEventHandler>>();

        internal static string Tip(Control c, string text)
        {
            tip.SetToolTip(c, text);
            return text;
        }

        internal static void AddPaint(Control c, SkinPaintEventHandler h)
        {
            if (h == null) return;
            PaintEventHandler p = (s, e) => h(s, new SkinPaintEventArgs(e.Graphics));
            paints.GetOrCreateValue(c)[h] = p;
            c.Paint += p;
        }

        internal static void RemovePaint(Control c, SkinPaintEventHandler h)
        {
            PaintEventHandler p;
            var d = paints.GetOrCreateValue(c);
            if (h != null && d.TryGetValue(h, out p)) { c.Paint -= p; d.Remove(h); }
        }

        /// <summary>The colour a control shows through to: the first opaque back colour from its parent up.</summary>
        internal static Color Back(Control c)
        {
            for (Control p = c.Parent; p != null; p = p.Parent)
                if (p.BackColor.A == 255) return p.BackColor;
            return SystemColors.Control;
        }

        /// <summary>The first non-panel WUL control on the focus path below <paramref name="root"/>.</summary>
        internal static GControl Focused(Control root)
        {
            for (Control c = root; c != null; )
            {
                Control next = null;
                foreach (Control child in c.Controls)
                    if (child.ContainsFocus) { next = child; break; }
                if (next is GControl && !(next is Panel)) return (GControl)next;
                c = next;
            }
            return null;
        }
    }
}
