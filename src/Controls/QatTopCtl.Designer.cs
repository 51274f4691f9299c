namespace PdfEditor.Controls
{
    partial class QatTopCtl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.cmsQAT = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pnlQAT = new WUL.Ctrls.GPanel();
            this.btnQATShow = new WUL.Ctrls.GButton();
            this.imgRight = new WUL.Ctrls.GImage();
            this.imgLeft = new WUL.Ctrls.GImage();
            this.pnlQAT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLeft)).BeginInit();
            this.SuspendLayout();
            // 
            // cmsQAT
            // 
            this.cmsQAT.Name = "contextMenuStrip1";
            this.cmsQAT.Size = new System.Drawing.Size(61, 4);
            // 
            // pnlQAT
            // 
            this.pnlQAT.BorderColor = System.Drawing.Color.Transparent;
            this.pnlQAT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlQAT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQAT.GControls.Add(this.btnQATShow);
            this.pnlQAT.GControls.Add(this.imgRight);
            this.pnlQAT.GControls.Add(this.imgLeft);
            this.pnlQAT.Location = new System.Drawing.Point(0, 0);
            this.pnlQAT.Name = "pnlQAT";
            this.pnlQAT.Size = new System.Drawing.Size(27, 26);
            this.pnlQAT.TabIndex = 1;
            this.pnlQAT.TabStop = false;
            // 
            // btnQATShow
            // 
            this.btnQATShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQATShow.BackgroundSkin = "NormalBtnBKG";
            this.btnQATShow.GlyphSkin = "QatMenuGlyph";
            this.btnQATShow.Location = new System.Drawing.Point(11, 2);
            this.btnQATShow.Name = "btnQATShow";
            this.btnQATShow.Size = new System.Drawing.Size(15, 22);
            this.btnQATShow.TabIndex = 0;
            this.btnQATShow.Click += new System.EventHandler(this.btnQATShow_Click);
            // 
            // imgRight
            // 
            this.imgRight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.imgRight.BackColor = System.Drawing.Color.Transparent;
            this.imgRight.Location = new System.Drawing.Point(8, 7);
            this.imgRight.Name = "imgRight";
            this.imgRight.Size = new System.Drawing.Size(3, 14);
            this.imgRight.SkinName = "QatSeparatorBKG";
            this.imgRight.TabIndex = 0;
            this.imgRight.TabStop = false;
            // 
            // imgLeft
            // 
            this.imgLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.imgLeft.BackColor = System.Drawing.Color.Transparent;
            this.imgLeft.Location = new System.Drawing.Point(2, 7);
            this.imgLeft.Name = "imgLeft";
            this.imgLeft.Size = new System.Drawing.Size(3, 14);
            this.imgLeft.SkinName = "QatSeparatorBKG";
            this.imgLeft.TabIndex = 0;
            this.imgLeft.TabStop = false;
            // 
            // QatTopCtl
            // 
            this.GControls.Add(this.pnlQAT);
            this.Name = "QatTopCtl";
            this.Size = new System.Drawing.Size(27, 26);
            this.pnlQAT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLeft)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip cmsQAT;
        private WUL.Ctrls.GPanel pnlQAT;
        private WUL.Ctrls.GButton btnQATShow;
        private WUL.Ctrls.GImage imgRight;
        private WUL.Ctrls.GImage imgLeft;
    }
}
