/*
 * Shows a modal dialog reporting a failed registration: the caller passes the message text, which
 * the form stores and copies into its label when it loads. Its one button closes the dialog with
 * OK, and a link opens the contact page through CommonTools.OpenUrl.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;
using WUL.Localization;

namespace PdfEditor.Forms.CBSRegChecker
{
    public class FailRegisterForm : GHostForm
    {
        /// <summary>
        /// Held from construction until Load, when FailRegisterForm_Load copies it into lblMessage.
        /// </summary>
        private string message;
        public FailRegisterForm(string message)
        {
            InitializeComponent();

            this.message = message;
        }

        private void btnContinue_Click(object sender, System.EventArgs e)
        {
            // Sets OK before closing, so ShowDialog reports OK when this button is used;
            // AcceptButton and CancelButton both point at it.
            this.DialogResult = DialogResult.OK;

            this.Close();
        }

        private void FailRegisterForm_Load(object sender, EventArgs e)
        {
            lblMessage.Text = this.message;
        }

        private void linkCustomService_LinkClicked(object sender, GLinkLabelLinkClickedEventArgs e)
        {
            PdfEditor.Utils.CommonTools.OpenUrl(PdfEditor.BLL.Configs.AgentMgr.ContactPage, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.imgIcon = new WUL.Ctrls.GImage();
            this.lblTitle = new WUL.Ctrls.GLabel();
            this.lblMessage = new WUL.Ctrls.GLabel();
            this.linkCustomService = new WUL.Ctrls.GLinkLabel();
            this.btnOK = new WUL.Ctrls.GButton();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // imgIcon
            // 
            this.imgIcon.Location = new System.Drawing.Point(17, 12);
            this.imgIcon.Name = "imgIcon";
            this.imgIcon.Size = new System.Drawing.Size(45, 45);
            this.imgIcon.SkinName = "IconError";
            this.imgIcon.TabIndex = 0;
            this.imgIcon.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(80, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(106, 16);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "Fail To Register";
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(82, 25);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(309, 56);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.TabStop = false;
            // 
            // linkCustomService
            // 
            this.linkCustomService.AutoSize = true;
            this.linkCustomService.LinkArea = new System.Windows.Forms.LinkArea(0, 23);
            this.linkCustomService.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(164)))), ((int)(((byte)(0)))));
            this.linkCustomService.Location = new System.Drawing.Point(21, 102);
            this.linkCustomService.Name = "linkCustomService";
            this.linkCustomService.Size = new System.Drawing.Size(119, 15);
            this.linkCustomService.TabIndex = 1;
            this.linkCustomService.TabStop = true;
            this.linkCustomService.Text = "Contact Custom Service";
            this.linkCustomService.UseCompatibleTextRendering = true;
            this.linkCustomService.LinkClicked += new WUL.Ctrls.GLinkLabelLinkClickedEventHandler(this.linkCustomService_LinkClicked);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(316, 116);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 29);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // FailRegisterForm
            // 
            this.AcceptButton = this.btnOK;
            this.AllowTransparency = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(405, 154);
            this.FullSkin = true;
            this.GControls.Add(this.imgIcon);
            this.GControls.Add(this.lblMessage);
            this.GControls.Add(this.lblTitle);
            this.GControls.Add(this.linkCustomService);
            this.GControls.Add(this.btnOK);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FailRegisterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FailRegisterForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private WUL.Ctrls.GImage imgIcon;
        private WUL.Ctrls.GLabel lblTitle;
        private WUL.Ctrls.GLabel lblMessage;
        private WUL.Ctrls.GLinkLabel linkCustomService;
        private WUL.Ctrls.GButton btnOK;
    }
}
