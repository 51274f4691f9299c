/*
 * Modal notice dialog that shows a caller-supplied message under a fixed title. It offers a link
 * to the contact page from AgentMgr and lets the user turn the notice off through
 * AppSetting.ShowVictimInfo.
 */
using System;
using System.Windows.Forms;
using WUL.Ctrls;
using PdfEditor.Utils;

namespace PdfEditor.Forms.CBSRegChecker
{
    public class VictimForm : GHostForm
    {
        private string message;

        private System.ComponentModel.IContainer components;
        private GImage imgIcon;
        private GLabel lblTitle;
        private GLabel lblMessage;
        private GLinkLabel linkCustomService;
        private GButton btnOK;
        private GCheckBox chkShowAgain;

        public VictimForm(string message)
        {
            InitializeComponent();
            this.message = message;
        }

        /// <summary>
        /// Checked means "don't show again", so the setting stores the inverse. It is written on
        /// every toggle, not when the dialog closes.
        /// </summary>
        void chkShowAgain_CheckedChanged(object sender, EventArgs e)
        {
            BLL.AppSetting.Insance.ShowVictimInfo = !chkShowAgain.Checked;
        }

        void btnContinue_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The constructor stores the message, and it is copied into the label when the form loads.
        /// </summary>
        private void VictimForm_Load(object sender, EventArgs e)
        {
            lblMessage.Text = message;
        }

        private void linkCustomService_LinkClicked(object sender, GLinkLabelLinkClickedEventArgs e)
        {
            CommonTools.OpenUrl(BLL.Configs.AgentMgr.ContactPage);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.imgIcon = new WUL.Ctrls.GImage();
            this.lblTitle = new WUL.Ctrls.GLabel();
            this.lblMessage = new WUL.Ctrls.GLabel();
            this.linkCustomService = new WUL.Ctrls.GLinkLabel();
            this.btnOK = new WUL.Ctrls.GButton();
            this.chkShowAgain = new WUL.Ctrls.GCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // imgIcon
            // 
            this.imgIcon.Location = new System.Drawing.Point(22, 12);
            this.imgIcon.Name = "imgIcon";
            this.imgIcon.Size = new System.Drawing.Size(45, 45);
            this.imgIcon.SkinName = "IconInfo";
            this.imgIcon.TabIndex = 0;
            this.imgIcon.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(80, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(314, 16);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "You may be a victim of software counterfeiting";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoEllipsis = true;
            this.lblMessage.Location = new System.Drawing.Point(83, 27);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(320, 56);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.TabStop = false;
            // 
            // linkCustomService
            // 
            this.linkCustomService.AutoSize = true;
            this.linkCustomService.LinkArea = new System.Windows.Forms.LinkArea(0, 23);
            this.linkCustomService.LinkColor = System.Drawing.Color.FromArgb(232, 164, 0);
            this.linkCustomService.Location = new System.Drawing.Point(16, 134);
            this.linkCustomService.Name = "linkCustomService";
            this.linkCustomService.Size = new System.Drawing.Size(119, 15);
            this.linkCustomService.TabIndex = 3;
            this.linkCustomService.TabStop = true;
            this.linkCustomService.Text = "Contact Custom Service";
            this.linkCustomService.UseCompatibleTextRendering = true;
            this.linkCustomService.LinkClicked += new WUL.Ctrls.GLinkLabelLinkClickedEventHandler(this.linkCustomService_LinkClicked);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(322, 143);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 29);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // chkShowAgain
            // 
            this.chkShowAgain.AutoSize = true;
            this.chkShowAgain.Location = new System.Drawing.Point(83, 95);
            this.chkShowAgain.Name = "chkShowAgain";
            this.chkShowAgain.Size = new System.Drawing.Size(167, 17);
            this.chkShowAgain.TabIndex = 2;
            this.chkShowAgain.TabStop = true;
            this.chkShowAgain.Text = "Don't show the window again";
            this.chkShowAgain.CheckedChanged += new System.EventHandler(this.chkShowAgain_CheckedChanged);
            // 
            // VictimForm
            // 
            this.AcceptButton = this.btnOK;
            this.AllowTransparency = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(415, 180);
            this.FullSkin = true;
            this.GControls.Add(this.imgIcon);
            this.GControls.Add(this.lblMessage);
            this.GControls.Add(this.lblTitle);
            this.GControls.Add(this.linkCustomService);
            this.GControls.Add(this.btnOK);
            this.GControls.Add(this.chkShowAgain);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VictimForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.VictimForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
