/*
 * A trial reminder dialog. On load it reads the remaining days and the expiry state from the
 * registration manager, writes the day count into the message and shows it as two digit images.
 * Ignore closes the dialog with OK and is disabled once the trial has expired. Upgrade opens the
 * update page and leaves the dialog open.
 */
using System;
using System.Windows.Forms;

using WUL.Localization;
using WUL.Ctrls;

using PdfEditor.BLL.Configs;
using PdfEditor.Utils;

namespace PdfEditor.Forms
{
    public class BetaSplashForm : BaseDialogForm
    {
        #region Designer

        private System.ComponentModel.IContainer components = null;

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
            this.lblMsg1 = new WUL.Ctrls.GLabel();
            this.lblMsg2 = new WUL.Ctrls.GLabel();
            this.btnContinue = new WUL.Ctrls.GButton();
            this.btnUpdate = new WUL.Ctrls.GButton();
            this.gImage1 = new WUL.Ctrls.GImage();
            this.gImage2 = new WUL.Ctrls.GImage();
            ((System.ComponentModel.ISupportInitialize)(this.gImage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gImage2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMsg1
            // 
            this.lblMsg1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMsg1.Location = new System.Drawing.Point(20, 83);
            this.lblMsg1.Name = "lblMsg1";
            this.lblMsg1.Size = new System.Drawing.Size(268, 44);
            this.lblMsg1.TabIndex = 0;
            this.lblMsg1.TabStop = false;
            this.lblMsg1.Text = "Your free 100 days period has only 15 days left, the program will not start after" +
        " 15 days.";
            // 
            // lblMsg2
            // 
            this.lblMsg2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMsg2.Location = new System.Drawing.Point(20, 133);
            this.lblMsg2.Name = "lblMsg2";
            this.lblMsg2.Size = new System.Drawing.Size(268, 58);
            this.lblMsg2.TabIndex = 0;
            this.lblMsg2.TabStop = false;
            this.lblMsg2.Text = "Syromex PDF Editor full version has already been released, upgrade now and y" +
        "ou will save 50% off!";
            // 
            // btnContinue
            // 
            this.btnContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnContinue.Location = new System.Drawing.Point(425, 316);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(87, 23);
            this.btnContinue.TabIndex = 0;
            this.btnContinue.Text = "Ignore";
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Location = new System.Drawing.Point(268, 316);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(151, 23);
            this.btnUpdate.TabIndex = 0;
            this.btnUpdate.Text = "Upgrade Now ";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // gImage1
            // 
            this.gImage1.Location = new System.Drawing.Point(325, 58);
            this.gImage1.Name = "gImage1";
            this.gImage1.Size = new System.Drawing.Size(94, 149);
            this.gImage1.SkinName = "Digital0";
            this.gImage1.TabIndex = 0;
            this.gImage1.TabStop = false;
            // 
            // gImage2
            // 
            this.gImage2.Location = new System.Drawing.Point(419, 58);
            this.gImage2.Name = "gImage2";
            this.gImage2.Size = new System.Drawing.Size(94, 149);
            this.gImage2.SkinName = "Digital9";
            this.gImage2.TabIndex = 0;
            this.gImage2.TabStop = false;
            // 
            // BetaSplashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(556, 356);
            this.GControls.Add(this.lblMsg2);
            this.GControls.Add(this.lblMsg1);
            this.GControls.Add(this.btnUpdate);
            this.GControls.Add(this.btnContinue);
            this.GControls.Add(this.gImage2);
            this.GControls.Add(this.gImage1);
            this.Name = "BetaSplashForm";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Syromex PDF Editor";
            this.Load += new System.EventHandler(this.BetaSplashForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gImage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gImage2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private WUL.Ctrls.GLabel lblMsg1;
        private WUL.Ctrls.GLabel lblMsg2;
        private WUL.Ctrls.GButton btnContinue;
        private WUL.Ctrls.GButton btnUpdate;
        private WUL.Ctrls.GImage gImage1;
        private WUL.Ctrls.GImage gImage2;

        public BetaSplashForm()
        {
            InitializeComponent();

            this.Text = ML.GetText("Info_AppName", "Syromex PDF Editor");
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            CommonTools.OpenUrl(AgentMgr.BetaUpdatePage, true);
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void BetaSplashForm_Load(object sender, EventArgs e)
        {
            btnContinue.Enabled = !PdfEditor.BLL.RegisterMgr.Singleton.Expired;

            int leftDay = PdfEditor.BLL.RegisterMgr.Singleton.LeftDay;

            // One day or fewer uses the singular word; 15 gives "15 days", which fills both {0}
            // slots of the localized message.
            string beatMsg = leftDay <= 1? ML.GetText("Text_BetaMsgDay", "day") : ML.GetText("Text_BetaMsgDays", "days");
            beatMsg = string.Format("{0} {1}", leftDay, beatMsg);

            lblMsg1.Text = string.Format(ML.GetText("Text_BetaUpgradeMsg", "Your free 100 days period has only {0} left, the program will not start after {0} ."), beatMsg);

            DigitalToSkin(leftDay);
		}

        private void DigitalToSkin(int num)
        {
            // Pads to two digits so each image gets one: 7 becomes "07", giving Digital0 and
            // Digital7. Only the first two characters are read, so 100 or more shows just its
            // first two digits.
            string digital = num < 10 ? string.Format("0{0}", num) : num.ToString();

            string skinName = "Digital";
            gImage1.SkinName = skinName + digital[0].ToString();
            gImage2.SkinName = skinName + digital[1].ToString();
        }
    }
}
