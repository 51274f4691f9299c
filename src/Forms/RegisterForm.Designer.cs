namespace PdfEditor.Forms
{
    partial class RegisterForm
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new WUL.Ctrls.GButton();
            this.lblCode = new WUL.Ctrls.GLabel();
            this.lblEmail = new WUL.Ctrls.GLabel();
            this.edtCode = new WUL.Ctrls.GEdit();
            this.edtEmail = new WUL.Ctrls.GEdit();
            this.btnLater = new WUL.Ctrls.GButton();
            this.btnOrder = new WUL.Ctrls.GButton();
            this.btnRegister = new WUL.Ctrls.GButton();
            this.imgRegInfo = new WUL.Ctrls.GImage();
            this.gPanel2 = new WUL.Ctrls.GPanel();
            this.lblNotes = new WUL.Ctrls.GLabel();
            this.llblSupportPage = new WUL.Ctrls.GLinkLabel();
            this.glblVisit = new WUL.Ctrls.GLabel();
            this.btnCancelReg = new WUL.Ctrls.GButton();
            ((System.ComponentModel.ISupportInitialize)(this.imgRegInfo)).BeginInit();
            this.gPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(352, 193);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(25, 155);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(95, 13);
            this.lblCode.TabIndex = 0;
            this.lblCode.TabStop = false;
            this.lblCode.Text = "Registration code:";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(26, 121);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(80, 13);
            this.lblEmail.TabIndex = 0;
            this.lblEmail.TabStop = false;
            this.lblEmail.Text = "E-mail address:";
            // 
            // edtCode
            // 
            this.edtCode.Location = new System.Drawing.Point(142, 152);
            this.edtCode.Name = "edtCode";
            this.edtCode.Size = new System.Drawing.Size(285, 20);
            this.edtCode.TabIndex = 1;
            this.edtCode.TabStop = true;
            // 
            // edtEmail
            // 
            this.edtEmail.Location = new System.Drawing.Point(141, 118);
            this.edtEmail.Name = "edtEmail";
            this.edtEmail.Size = new System.Drawing.Size(286, 20);
            this.edtEmail.TabIndex = 0;
            this.edtEmail.TabStop = true;
            // 
            // btnLater
            // 
            this.btnLater.Location = new System.Drawing.Point(352, 193);
            this.btnLater.Name = "btnLater";
            this.btnLater.Size = new System.Drawing.Size(75, 23);
            this.btnLater.TabIndex = 4;
            this.btnLater.Text = "Free Trial";
            this.btnLater.Click += new System.EventHandler(this.btnLater_Click);
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new System.Drawing.Point(269, 193);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(75, 23);
            this.btnOrder.TabIndex = 3;
            this.btnOrder.Text = "Buy Now";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(28, 193);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(75, 23);
            this.btnRegister.TabIndex = 2;
            this.btnRegister.Text = "Register";
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // imgRegInfo
            // 
            this.imgRegInfo.Location = new System.Drawing.Point(4, 2);
            this.imgRegInfo.Name = "imgRegInfo";
            this.imgRegInfo.Size = new System.Drawing.Size(439, 107);
            this.imgRegInfo.SkinName = "Register";
            this.imgRegInfo.TabIndex = 0;
            this.imgRegInfo.TabStop = false;
            // 
            // gPanel2
            // 
            this.gPanel2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.gPanel2.GControls.Add(this.lblNotes);
            this.gPanel2.GControls.Add(this.llblSupportPage);
            this.gPanel2.GControls.Add(this.glblVisit);
            this.gPanel2.Location = new System.Drawing.Point(16, 223);
            this.gPanel2.Name = "gPanel2";
            this.gPanel2.Size = new System.Drawing.Size(416, 63);
            this.gPanel2.TabIndex = 0;
            this.gPanel2.TabStop = false;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(9, 15);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(372, 13);
            this.lblNotes.TabIndex = 0;
            this.lblNotes.TabStop = false;
            this.lblNotes.Text = "Note: If you have any questions or problems with registration code and the ";
            // 
            // llblSupportPage
            // 
            this.llblSupportPage.LinkColor = System.Drawing.Color.FromArgb(101, 136, 46);
            this.llblSupportPage.Location = new System.Drawing.Point(123, 34);
            this.llblSupportPage.Name = "llblSupportPage";
            this.llblSupportPage.Size = new System.Drawing.Size(193, 13);
            this.llblSupportPage.TabIndex = 0;
            this.llblSupportPage.TabStop = true;
            this.llblSupportPage.Text = "http://support.vendor.example";
            this.llblSupportPage.Click += new System.EventHandler(this.gLinkLabel1_Click);
            // 
            // glblVisit
            // 
            this.glblVisit.Location = new System.Drawing.Point(11, 34);
            this.glblVisit.Name = "glblVisit";
            this.glblVisit.Size = new System.Drawing.Size(122, 13);
            this.glblVisit.TabIndex = 0;
            this.glblVisit.TabStop = false;
            this.glblVisit.Text = "software, please visit:";
            // 
            // btnCancelReg
            // 
            this.btnCancelReg.Location = new System.Drawing.Point(151, 193);
            this.btnCancelReg.Name = "btnCancelReg";
            this.btnCancelReg.Size = new System.Drawing.Size(75, 23);
            this.btnCancelReg.TabIndex = 5;
            this.btnCancelReg.Text = "Cancel";
            this.btnCancelReg.Visible = false;
            this.btnCancelReg.Click += new System.EventHandler(this.btnCancelReg_Click);
            // 
            // RegisterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(447, 303);
            this.GControls.Add(this.lblCode);
            this.GControls.Add(this.lblEmail);
            this.GControls.Add(this.edtCode);
            this.GControls.Add(this.edtEmail);
            this.GControls.Add(this.btnLater);
            this.GControls.Add(this.btnOrder);
            this.GControls.Add(this.btnRegister);
            this.GControls.Add(this.imgRegInfo);
            this.GControls.Add(this.gPanel2);
            this.GControls.Add(this.btnClose);
            this.GControls.Add(this.btnCancelReg);
            this.KeyPreview = true;
            this.Name = "RegisterForm";
            this.Text = "Syromex PDF Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RegisterForm_FormClosing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RegisterForm_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.imgRegInfo)).EndInit();
            this.gPanel2.ResumeLayout(false);
            this.gPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private WUL.Ctrls.GLabel lblEmail;
        private WUL.Ctrls.GLabel lblCode;
        private WUL.Ctrls.GLabel lblNotes;
        private WUL.Ctrls.GEdit edtEmail;
        private WUL.Ctrls.GEdit edtCode;
        private WUL.Ctrls.GButton btnRegister;
        private WUL.Ctrls.GButton btnOrder;
        private WUL.Ctrls.GButton btnLater;
        private WUL.Ctrls.GImage imgRegInfo;
        private WUL.Ctrls.GLabel glblVisit;
        private WUL.Ctrls.GLinkLabel llblSupportPage;
        private WUL.Ctrls.GPanel gPanel2;
        private WUL.Ctrls.GButton btnClose;
        private WUL.Ctrls.GButton btnCancelReg;
    }
}
