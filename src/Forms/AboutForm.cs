/*
 * Shows the About dialog: a banner whose skin depends on the version type, and a rolling honour
 * wall with cover images over its top and bottom bands. On Load the wall starts rolling with the
 * product name and a three-part version. It stops while the mouse is over it or when the form
 * closes, and restarts on mouse leave or when the form loses focus. KeyPreview lets the form see
 * Escape first and close.
 */
using System;
using System.Windows.Forms;
using PdfEditor.BLL.Configs;
using PdfEditor.Forms;
using PdfEditor.Utils;

namespace PdfEditor.Forms
{
    public class AboutForm : BaseDialogForm
    {
        private System.ComponentModel.IContainer components;
        private WUL.Ctrls.GImage imgBanner;
        private WUL.Ctrls.GLabel lblTxtVersion;
        private PdfEditor.Controls.HonourWall honourWall;
        private WUL.Ctrls.GImage imgCoverUp;
        private WUL.Ctrls.GImage imgCoverDown;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.imgBanner = new WUL.Ctrls.GImage();
            this.lblTxtVersion = new WUL.Ctrls.GLabel();
            this.honourWall = new PdfEditor.Controls.HonourWall();
            this.imgCoverUp = new WUL.Ctrls.GImage();
            this.imgCoverDown = new WUL.Ctrls.GImage();
            ((System.ComponentModel.ISupportInitialize)(this.imgBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCoverUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCoverDown)).BeginInit();
            this.SuspendLayout();
            // 
            // imgBanner
            // 
            this.imgBanner.Location = new System.Drawing.Point(4, 3);
            this.imgBanner.Name = "imgBanner";
            this.imgBanner.Size = new System.Drawing.Size(407, 105);
            this.imgBanner.SkinName = "About";
            this.imgBanner.TabIndex = 0;
            this.imgBanner.TabStop = false;
            // 
            // lblTxtVersion
            // 
            this.lblTxtVersion.Location = new System.Drawing.Point(282, 90);
            this.lblTxtVersion.Name = "lblTxtVersion";
            this.lblTxtVersion.Size = new System.Drawing.Size(51, 13);
            this.lblTxtVersion.TabIndex = 0;
            this.lblTxtVersion.TabStop = false;
            this.lblTxtVersion.Text = "Version";
            this.lblTxtVersion.Visible = false;
            // 
            // honourWall
            // 
            this.honourWall.Location = new System.Drawing.Point(4, 109);
            this.honourWall.Name = "honourWall";
            this.honourWall.Size = new System.Drawing.Size(407, 188);
            this.honourWall.TabIndex = 2;
            this.honourWall.TabStop = false;
            this.honourWall.MouseEnter += new System.EventHandler(this.honourWall_MouseEnter);
            this.honourWall.MouseLeave += new System.EventHandler(this.honourWall_MouseLeave);
            // 
            // imgCoverUp
            // 
            this.imgCoverUp.Location = new System.Drawing.Point(4, 109);
            this.imgCoverUp.Name = "imgCoverUp";
            this.imgCoverUp.Size = new System.Drawing.Size(407, 30);
            this.imgCoverUp.SkinName = "imgCoverUPGlyph";
            this.imgCoverUp.TabIndex = 0;
            this.imgCoverUp.TabStop = false;
            // 
            // imgCoverDown
            // 
            this.imgCoverDown.Location = new System.Drawing.Point(4, 267);
            this.imgCoverDown.Name = "imgCoverDown";
            this.imgCoverDown.Size = new System.Drawing.Size(407, 30);
            this.imgCoverDown.SkinName = "imgCoverDownGlyph";
            this.imgCoverDown.TabIndex = 0;
            this.imgCoverDown.TabStop = false;
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(415, 300);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.GControls.Add(this.imgBanner);
            this.GControls.Add(this.lblTxtVersion);
            this.GControls.Add(this.honourWall);
            this.GControls.Add(this.imgCoverDown);
            this.GControls.Add(this.imgCoverUp);
            this.KeyPreview = true;
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.Text = "About";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AboutForm_FormClosing);
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AboutForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.imgBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCoverUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCoverDown)).EndInit();
            this.ResumeLayout(false);
        }
     
        public AboutForm()
        {
            InitializeComponent();
            // Replaces the plain "About" skin set in InitializeComponent, using "About(1)" for
            // Server2000 builds and "About(0)" otherwise.
            if (LiveUpdateSpecils.AppEnvironment.VersionType == LiveUpdateSpecils.VersionType.Server2000)
            {
                this.imgBanner.SkinName = "About(1)";
            }
            else
            {
                this.imgBanner.SkinName = "About(0)";
            }
            // Restarts the wall when focus leaves the form, the same way MouseLeave does.
            this.LostFocus += new EventHandler(AboutForm_LostFocus);


        }


        private void lblHomePage_LinkClicked(object sender, WUL.Ctrls.GLinkLabelLinkClickedEventArgs e)
        {
            CommonTools.OpenUrl(AgentMgr.HomePage, false);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);            
            // Cuts the full application version down to its first three parts.
            this.lblTxtVersion.Text = Get3Version(GetVersion());            
        }

        private void AboutForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// 获取版本号
        /// </summary>
        /// <returns></returns>
        private string GetVersion()
        {
            return PdfEditor.Utils.CommonTools.GetAppVersion();
        }


        private string GetCopyRight()
        {
            Type cType = typeof(AboutForm);
            Type adType = typeof(System.Reflection.AssemblyCopyrightAttribute);
            object[] objs = cType.Assembly.GetCustomAttributes(adType, false);
            System.Reflection.AssemblyCopyrightAttribute cAD = (System.Reflection.AssemblyCopyrightAttribute)objs[0];
            return cAD.Copyright;
        }

        private string Get3Version(string strVersion)
        {
            string myVersion = strVersion;
            string[] arVer = strVersion.Split('.');
            if (arVer.Length >= 3)
            {
                myVersion = arVer[0] + "." + arVer[1] + "." + arVer[2];
            }
            return myVersion;
        }

        private void AboutForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            // Passes the wall its own size as the rolling area, along with the version cut to
            // three parts.
            this.honourWall.BeginRolling(this.honourWall.Width, this.honourWall.Height, CommonTools.GetProductName(), CommonTools.GetVersion(CommonTools.GetAppVersion(), 3));
        }

        private void AboutForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the wall's rolling before the form goes away.
            this.honourWall.Stop();
        }

        private void AboutForm_LostFocus(object sender, EventArgs e)
        {
            this.honourWall.Start();
        }

        private void honourWall_MouseEnter(object sender, EventArgs e)
        {
            this.honourWall.Stop();
        }

        private void honourWall_MouseLeave(object sender, EventArgs e)
        {
            this.honourWall.Start();
        }

      
    }
}
