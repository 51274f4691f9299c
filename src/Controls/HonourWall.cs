/*
 * Scrolls a panel of credit labels upward inside the control. BeginRolling fills in the product
 * name and version, sizes the panel and starts a 50 ms timer. Each tick places the panel at the
 * current point, shows it, then moves the point up 2 pixels. The first pass starts a quarter of
 * the given height down. Once the panel has fully left the top, it restarts from the full given
 * height, so later passes enter from below. Start and Stop only toggle the timer, so Start resumes
 * from the current position.
 */
namespace PdfEditor.Controls {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using PdfEditor.BLL.Configs;
    using PdfEditor.Utils;
    using WUL.Ctrls;

    [ToolboxItem(true)]
    public class HonourWall : GUserControl
    {
        private const int speed = 2;
        /// <summary>
        /// Panel height in pixels; the same value appears as 0x152 where the panel is sized.
        /// </summary>
        private const int PnlHeight = 338;
        private Point BeginPoint;
        private Point BelowPoint;
        private IContainer components = null;
        private Point CurPoint;
        private GLabel gLabel10;
        private GLabel gLabel11;
        private GLabel gLabel12;
        private GLabel gLabel2;
        private GLabel gLabel4;
        private GLabel gLabel5;
        private GLabel gLabel6;
        private GLabel gLabel7;
        private GLabel gLabel8;
        private GLabel gLabel9;
        private GLinkLabel gLinkLabel1;
        private GLabel lblProductName;
        private GLabel lblVersion;
        private GPanel pnlRolling;
        private Timer rollingTimer;

        public HonourWall()
        {
            this.InitializeComponent();
        }

        public void BeginRolling(int rollWidth, int rollingHeight, string productName, string version)
        {
            // A call made while already rolling is ignored, so the text and position stay
            // unchanged.
            if (!this.rollingTimer.Enabled)
            {
                this.lblVersion.Text = version;
                this.lblProductName.Text = productName;
                this.pnlRolling.Width = rollWidth;
                this.pnlRolling.Height = 0x152;
                // Integer division sets the start: rollingHeight 400 gives a start Y of 100.
                this.BeginPoint = new Point(this.pnlRolling.Location.X, Convert.ToInt32(rollingHeight / 4));
                this.BelowPoint = new Point(this.pnlRolling.Location.X, rollingHeight);
                this.CurPoint = this.BeginPoint;
                this.rollingTimer.Start();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void gLinkLabel1_LinkClicked(object sender, GLinkLabelLinkClickedEventArgs e)
        {
            CommonTools.OpenUrl(AgentMgr.HomePage, false);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlRolling = new GPanel();
            this.gLinkLabel1 = new GLinkLabel();
            this.gLabel4 = new GLabel();
            this.gLabel10 = new GLabel();
            this.gLabel8 = new GLabel();
            this.gLabel7 = new GLabel();
            this.gLabel9 = new GLabel();
            this.gLabel6 = new GLabel();
            this.gLabel5 = new GLabel();
            this.gLabel12 = new GLabel();
            this.gLabel11 = new GLabel();
            this.lblVersion = new GLabel();
            this.gLabel2 = new GLabel();
            this.lblProductName = new GLabel();
            this.rollingTimer = new Timer(this.components);
            this.pnlRolling.SuspendLayout();
            base.SuspendLayout();
            this.pnlRolling.GControls.Add(this.gLinkLabel1);
            this.pnlRolling.GControls.Add(this.gLabel4);
            this.pnlRolling.GControls.Add(this.gLabel10);
            this.pnlRolling.GControls.Add(this.gLabel8);
            this.pnlRolling.GControls.Add(this.gLabel7);
            this.pnlRolling.GControls.Add(this.gLabel9);
            this.pnlRolling.GControls.Add(this.gLabel6);
            this.pnlRolling.GControls.Add(this.gLabel5);
            this.pnlRolling.GControls.Add(this.gLabel12);
            this.pnlRolling.GControls.Add(this.gLabel11);
            this.pnlRolling.GControls.Add(this.lblVersion);
            this.pnlRolling.GControls.Add(this.gLabel2);
            this.pnlRolling.GControls.Add(this.lblProductName);
            this.pnlRolling.Location = new Point(0, 0);
            this.pnlRolling.Name = "pnlRolling";
            this.pnlRolling.Size = new Size(0x183, 0x152);
            this.pnlRolling.TabIndex = 0;
            this.pnlRolling.TabStop = false;
            this.pnlRolling.Visible = false;
            this.gLinkLabel1.AutoSize = true;
            this.gLinkLabel1.LinkColor = Color.DodgerBlue;
            this.gLinkLabel1.Location = new Point(13, 0x3d);
            this.gLinkLabel1.Name = "gLinkLabel1";
            this.gLinkLabel1.Size = new Size(0x62, 13);
            this.gLinkLabel1.TabIndex = 0;
            this.gLinkLabel1.TabStop = true;
            this.gLinkLabel1.Text = "Visit the homepape";
            this.gLinkLabel1.LinkClicked += new GLinkLabelLinkClickedEventHandler(this.gLinkLabel1_LinkClicked);
            this.gLabel4.AutoSize = true;
            this.gLabel4.Location = new Point(13, 0x61);
            this.gLabel4.Name = "gLabel4";
            this.gLabel4.Size = new Size(0x15c, 13);
            this.gLabel4.TabIndex = 0;
            this.gLabel4.TabStop = false;
            this.gLabel4.Text = "Copyright© 2012 Syromex Software Co., Ltd. All Rights Reserved";
            this.gLabel10.AutoSize = true;
            this.gLabel10.Location = new Point(13, 0x105);
            this.gLabel10.Name = "gLabel10";
            this.gLabel10.Size = new Size(0x170, 13);
            this.gLabel10.TabIndex = 0;
            this.gLabel10.TabStop = false;
            this.gLabel10.Text = "Product Management: Alan Brook, Carl Dunmore, Erin Fallow, Gina Hart.";
            this.gLabel8.AutoSize = true;
            this.gLabel8.Location = new Point(13, 0xe1);
            this.gLabel8.Name = "gLabel8";
            this.gLabel8.Size = new Size(0xc6, 13);
            this.gLabel8.TabIndex = 0;
            this.gLabel8.TabStop = false;
            this.gLabel8.Text = "Ivy Jansen, Kent Lowell, Mara North.";
            this.gLabel7.AutoSize = true;
            this.gLabel7.Location = new Point(13, 0xcf);
            this.gLabel7.Name = "gLabel7";
            this.gLabel7.Size = new Size(0x139, 13);
            this.gLabel7.TabIndex = 0;
            this.gLabel7.TabStop = false;
            this.gLabel7.Text = "Quality Engineering: Nora Oakes, Paul Quinn, Rita Stone";
            this.gLabel9.AutoSize = true;
            this.gLabel9.Location = new Point(13, 0x98);
            this.gLabel9.Name = "gLabel9";
            this.gLabel9.Size = new Size(0x137, 13);
            this.gLabel9.TabIndex = 0;
            this.gLabel9.TabStop = false;
            this.gLabel9.Text = "Sam Tate, Uma Vance, Wade Xavier, Yara Young, Zack Abbott, Bea Cole";
            this.gLabel6.AutoSize = true;
            this.gLabel6.Location = new Point(13, 0xab);
            this.gLabel6.Name = "gLabel6";
            this.gLabel6.Size = new Size(0xbf, 13);
            this.gLabel6.TabIndex = 0;
            this.gLabel6.TabStop = false;
            this.gLabel6.Text = "Dean Ellis, Faye Grant, Hugo Irwin.";
            this.gLabel5.AutoSize = true;
            this.gLabel5.Location = new Point(13, 0x86);
            this.gLabel5.Name = "gLabel5";
            this.gLabel5.Size = new Size(0x15b, 13);
            this.gLabel5.TabIndex = 0;
            this.gLabel5.TabStop = false;
            this.gLabel5.Text = "Engineering: Jack Kerr, Lena Moss, Neil Ortiz, Olga Price, Pete Reed";
            this.gLabel12.AutoSize = true;
            this.gLabel12.Location = new Point(13, 0x13d);
            this.gLabel12.Name = "gLabel12";
            this.gLabel12.Size = new Size(0x2c, 13);
            this.gLabel12.TabIndex = 0;
            this.gLabel12.TabStop = false;
            this.gLabel12.Text = "Ruth Shaw.";
            this.gLabel11.AutoSize = true;
            this.gLabel11.Location = new Point(13, 300);
            this.gLabel11.Name = "gLabel11";
            this.gLabel11.Size = new Size(0x166, 13);
            this.gLabel11.TabIndex = 0;
            this.gLabel11.TabStop = false;
            this.gLabel11.Text = "Experience Design: Tina Upton, vic.walsh, Will Yates, Zoe Adler";
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new Point(60, 0x22);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(0x2b, 13);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.TabStop = false;
            this.lblVersion.Text = "1.0.0.0";
            this.gLabel2.AutoSize = true;
            this.gLabel2.Location = new Point(13, 0x22);
            this.gLabel2.Name = "gLabel2";
            this.gLabel2.Size = new Size(0x2e, 13);
            this.gLabel2.TabIndex = 0;
            this.gLabel2.TabStop = false;
            this.gLabel2.Text = "Version:";
            this.lblProductName.AutoSize = true;
            this.lblProductName.Location = new Point(13, 5);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new Size(0x7b, 13);
            this.lblProductName.TabIndex = 0;
            this.lblProductName.TabStop = false;
            this.lblProductName.Text = "SyroMex PDFEditor";
            this.rollingTimer.Interval = 50;
            this.rollingTimer.Tick += new EventHandler(this.rollingTimer_Tick);
            base.GControls.Add(this.pnlRolling);
            base.Name = "HonourWall";
            base.Size = new Size(0x183, 0x152);
            this.pnlRolling.ResumeLayout(false);
            this.pnlRolling.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// If BeginRolling was never called, both points are (0,0), so rolling starts and restarts
        /// at the top.
        /// </summary>
        public void Start()
        {
            if (!this.rollingTimer.Enabled)
            {
                this.rollingTimer.Start();
            }
        }

        public void Stop()
        {
            if (this.rollingTimer.Enabled)
            {
                this.rollingTimer.Stop();
            }
        }

        private void rollingTimer_Tick(object sender, EventArgs e)
        {
            // The location is applied before the decrement, so the first tick draws exactly at
            // BeginPoint.
            this.pnlRolling.Location = this.CurPoint;
            this.pnlRolling.Visible = true;
            this.CurPoint.Y -= 2;
            // The reset fires once Y reaches minus the panel height. With height 338 and a start Y
            // of 100, that takes 219 ticks, about 11 seconds.
            if ((this.CurPoint.Y < 0) && (Math.Abs(this.CurPoint.Y) >= this.pnlRolling.Height))
            {
                this.CurPoint = this.BelowPoint;
            }
        }
    }
}
