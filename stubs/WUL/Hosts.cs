// Stand-in for the UI library WUL: the host controls GUserControl (skin paint pipeline, child list, caret) and GHostForm.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WUL.Forms;

namespace WUL.Ctrls
{
    /// <summary>
    /// User control of WUL: paints through OnPaintBackground / OnPaint / OnPaintForeground (SkinPaintEventArgs),
    /// keeps its children in GControls, and draws a text caret itself.
    /// </summary>
    public class GUserControl : UserControl, GControl, IGControlOwner
    {
        private const int WM_IME_STARTCOMPOSITION = 0x10D;
        private string toolTip;
        private float rotation;
        private GCaretControl caret;

        public GUserControl()
        {
            this.GControls = new GControlCollection(this);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            this.BorderStyle = this.DefaultBorderStyle;
        }

        [Browsable(false)]
        public GControlCollection GControls { get; private set; }

        public event GControlEventHandler GControlAdded;
        public event GControlEventHandler GControlRemoved;
        event SkinPaintEventHandler GControl.Paint { add { G.AddPaint(this, value); } remove { G.RemovePaint(this, value); } }

        public string ToolTip { get { return toolTip; } set { toolTip = G.Tip(this, value); } }
        public string BackgroundSkin { get; set; }
        public Color BorderColor { get; set; }
        /// <summary>Whether the control shows a pressed state like a button.</summary>
        public bool Pressable { get; set; }
        /// <summary>Whether the control handles its mouse and key messages itself.</summary>
        public bool HandleMessage { get; set; }

        /// <summary>Rotation in degrees about the centre, applied to what the control paints.</summary>
        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; this.Invalidate(); }
        }

        protected virtual BorderStyle DefaultBorderStyle { get { return BorderStyle.None; } }

        /// <summary>The child control that holds the keyboard focus (panels are looked through).</summary>
        public GControl FocusedControl { get { return G.Focused(this); } }

        /// <summary>The text caret, once CreateCaret has been called.</summary>
        public GCaretControl CaretControl { get { return caret; } }

        public void CreateCaret(IntPtr hBitmap, Size size)
        {
            if (caret == null) caret = new GCaretControl(this);
            caret.Size = size;
        }

        public void SetImeCompositionWindowPos(Point pt, bool resetCandidate) { }

        public void SetImeCandidateWindowPos(Point pt) { }

        /// <summary>Asks the parent to lay out again after <paramref name="control"/> changed its size.</summary>
        public void RequestReLayout(Control c)
        {
            if (c.Parent != null) c.Parent.PerformLayout(c, "Bounds");
            this.Invalidate();
        }

        public Point PointToParent(Point pt)
        {
            return new Point(pt.X + this.Left, pt.Y + this.Top);
        }

        protected virtual void OnGControlAdded(GControlEventArgs e) { GControlAdded?.Invoke(this, e); }
        protected virtual void OnGControlRemoving(GControlEventArgs e) { }
        protected virtual void OnGControlRemoved(GControlEventArgs e) { GControlRemoved?.Invoke(this, e); }
        void IGControlOwner.Added(GControl c) { OnGControlAdded(new GControlEventArgs(c)); }
        void IGControlOwner.Removing(GControl c) { OnGControlRemoving(new GControlEventArgs(c)); }
        void IGControlOwner.Removed(GControl c) { OnGControlRemoved(new GControlEventArgs(c)); }

        /// <summary>A control that handles its messages itself also gets the clicks on its plain label and image children.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            Control c = e.Control;
            if (c is GLabel || c is GImage)
                c.MouseClick += (s, me) => { if (this.HandleMessage) this.OnMouseClick(new MouseEventArgs(me.Button, me.Clicks, me.X + c.Left, me.Y + c.Top, me.Delta)); };
        }

        /// <summary>
        /// A left click gives the control the keyboard, as on Windows. Mono moves the focus into a container control
        /// only while its form already holds it, which it doesn't after a modal dialog has closed.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.CanSelect && !this.ContainsFocus) this.Focus();
            base.OnMouseDown(e);
        }

        protected virtual void OnImeStartComposition(EventArgs e) { }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_IME_STARTCOMPOSITION) OnImeStartComposition(EventArgs.Empty);
            base.WndProc(ref m);
        }

        protected virtual void OnPaintBackground(SkinPaintEventArgs e) { }
        protected virtual void OnPaint(SkinPaintEventArgs e) { }
        protected virtual void OnPaintForeground(SkinPaintEventArgs e) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var state = g.Save();
            if (rotation != 0)
            {
                g.TranslateTransform(this.Width / 2f, this.Height / 2f);
                g.RotateTransform(rotation);
                g.TranslateTransform(-this.Width / 2f, -this.Height / 2f);
            }
            var se = new SkinPaintEventArgs(g);
            OnPaintBackground(se);
            OnPaint(se);
            OnPaintForeground(se);
            g.Restore(state);
            if (caret != null) caret.Draw(g);
            base.OnPaint(e);
        }
    }

    /// <summary>A blinking text caret drawn by its GUserControl (the system caret is not there under Mono).</summary>
    public class GCaretControl
    {
        private readonly Control owner;
        private readonly Timer timer = new Timer { Interval = 530 };
        private Point position;
        private bool shown, blinkOn;

        internal GCaretControl(Control owner)
        {
            this.owner = owner;
            timer.Tick += (s, e) => { blinkOn = !blinkOn; Repaint(); };
            owner.Disposed += (s, e) => timer.Dispose();
        }

        internal Size Size { get; set; }

        public Point Position
        {
            get { return position; }
            set { Repaint(); position = value; Repaint(); }
        }

        public void Show()
        {
            shown = blinkOn = true;
            timer.Start();
            Repaint();
        }

        public void Hide()
        {
            shown = false;
            timer.Stop();
            Repaint();
        }

        internal void Draw(Graphics g)
        {
            if (shown && blinkOn)
                g.FillRectangle(Brushes.Black, new Rectangle(position, this.Size.Width > 0 ? this.Size : new Size(1, this.Size.Height)));
        }

        private void Repaint()
        {
            owner.Invalidate(new Rectangle(position.X - 1, position.Y - 1, this.Size.Width + 2, this.Size.Height + 2));
        }
    }

    /// <summary>A caption button of a skinned form (only its place is asked for).</summary>
    public class GCaptionButton
    {
        internal GCaptionButton(Func<Rectangle> bounds) { this.bounds = bounds; }
        private readonly Func<Rectangle> bounds;
        public Rectangle Bounds { get { return bounds(); } }
    }

    /// <summary>
    /// Form of WUL. The window keeps the desktop's own frame and caption buttons here, so the skinned caption strip
    /// (Padding.Top) holds only the form's own controls and its minimise button has no width at the right edge.
    /// </summary>
    public class GHostForm : Form, IGControl
    {
        private FormWindowState lastState;

        public GHostForm()
        {
            this.GControls = new GControlCollection(this);
            this.MinButton = new GCaptionButton(() => new Rectangle(this.ClientSize.Width, 0, 0, this.Padding.Top));
            this.lastState = this.WindowState;
        }

        [Browsable(false)]
        public GControlCollection GControls { get; private set; }

        public event WindowStateChangedEventHandler WindowStateChanged;

        public bool FullSkin { get; set; }
        public string SkinName { get; set; }

        public GCaptionButton MinButton { get; private set; }

        /// <summary>The control that holds the keyboard focus (panels are looked through).</summary>
        public GControl FocusedControl { get { return G.Focused(this); } }

        /// <summary>The visible WUL child under a client point, or null.</summary>
        public GControl GetControlAtPoint(Point clientPoint)
        {
            return this.GetChildAtPoint(clientPoint, GetChildAtPointSkip.Invisible) as GControl;
        }

        public Icon GetAppIcon()
        {
            try
            {
                return Icon.ExtractAssociatedIcon(Application.ExecutablePath) ?? this.Icon;
            }
            catch (Exception)
            {
                return this.Icon;
            }
        }

        /// <summary>
        /// The window getting the focus is the form's GotFocus, as on Windows. Mono raises no GotFocus on a form
        /// whose child takes the focus (nor Activated without a window manager), so showing and activating it do.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.OnGotFocus(e);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            this.OnGotFocus(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (this.WindowState != lastState)
            {
                lastState = this.WindowState;
                WindowStateChanged?.Invoke(this, new WindowStateChangedEventArgs());
            }
        }
    }
}
