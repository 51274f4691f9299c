namespace PdfEditor.Controls.Search
{
    partial class SearchListItem
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.imgIco = new WUL.Ctrls.GImage();
            this.lblLinkMiddle = new WUL.Ctrls.GLinkLabel();
            this.lblLinkFront = new WUL.Ctrls.GLinkLabel();
            this.lblLinkLast = new WUL.Ctrls.GLinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.imgIco)).BeginInit();
            this.SuspendLayout();
            // 
            // imgIco
            // 
            this.imgIco.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgIco.Location = new System.Drawing.Point(5, 2);
            this.imgIco.Name = "imgIco";
            this.imgIco.Size = new System.Drawing.Size(16, 16);
            this.imgIco.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgIco.SkinName = "IconSearchRecord";
            this.imgIco.TabIndex = 0;
            this.imgIco.TabStop = false;
            // 
            // lblLinkMiddle
            // 
            this.lblLinkMiddle.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            this.lblLinkMiddle.AutoSize = true;
            this.lblLinkMiddle.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblLinkMiddle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLinkMiddle.LinkArea = new System.Windows.Forms.LinkArea(0, 30);
            this.lblLinkMiddle.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lblLinkMiddle.LinkColor = System.Drawing.SystemColors.ControlText;
            this.lblLinkMiddle.Location = new System.Drawing.Point(49, 2);
            this.lblLinkMiddle.Name = "lblLinkMiddle";
            this.lblLinkMiddle.Size = new System.Drawing.Size(30, 16);
            this.lblLinkMiddle.TabIndex = 3;
            this.lblLinkMiddle.TabStop = true;
            this.lblLinkMiddle.Text = "WPF";
            this.lblLinkMiddle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLinkMiddle.UseCompatibleTextRendering = true;
            this.lblLinkMiddle.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
            this.lblLinkMiddle.WordWrap = false;
            // 
            // lblLinkFront
            // 
            this.lblLinkFront.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            this.lblLinkFront.AutoSize = true;
            this.lblLinkFront.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblLinkFront.LinkArea = new System.Windows.Forms.LinkArea(0, 30);
            this.lblLinkFront.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lblLinkFront.LinkColor = System.Drawing.SystemColors.ControlText;
            this.lblLinkFront.Location = new System.Drawing.Point(21, 2);
            this.lblLinkFront.Name = "lblLinkFront";
            this.lblLinkFront.Size = new System.Drawing.Size(28, 16);
            this.lblLinkFront.TabIndex = 2;
            this.lblLinkFront.TabStop = true;
            this.lblLinkFront.Text = "进入";
            this.lblLinkFront.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLinkFront.UseCompatibleTextRendering = true;
            this.lblLinkFront.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
            this.lblLinkFront.WordWrap = false;
            // 
            // lblLinkLast
            // 
            this.lblLinkLast.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            this.lblLinkLast.AutoSize = true;
            this.lblLinkLast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLinkLast.LinkArea = new System.Windows.Forms.LinkArea(0, 30);
            this.lblLinkLast.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lblLinkLast.LinkColor = System.Drawing.SystemColors.ControlText;
            this.lblLinkLast.Location = new System.Drawing.Point(79, 2);
            this.lblLinkLast.Name = "lblLinkLast";
            this.lblLinkLast.Size = new System.Drawing.Size(149, 16);
            this.lblLinkLast.TabIndex = 1;
            this.lblLinkLast.TabStop = true;
            this.lblLinkLast.Text = "API一样的世界好长超行宠爱很惨给拉沙德分las大家飞拉萨地方";
            this.lblLinkLast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLinkLast.UseCompatibleTextRendering = true;
            this.lblLinkLast.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
            this.lblLinkLast.WordWrap = false;
            // 
            // SearchListItem
            // 
            this.GControls.Add(this.imgIco);
            this.GControls.Add(this.lblLinkFront);
            this.GControls.Add(this.lblLinkMiddle);
            this.GControls.Add(this.lblLinkLast);
            this.Name = "SearchListItem";
            this.Padding = new System.Windows.Forms.Padding(5, 2, 0, 2);
            this.Size = new System.Drawing.Size(228, 20);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SearchListItem_MouseClick);
            this.MouseEnter += new System.EventHandler(this.SearchListItem_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.SearchListItem_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.imgIco)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private WUL.Ctrls.GImage imgIco;
        private WUL.Ctrls.GLinkLabel lblLinkMiddle;
        private WUL.Ctrls.GLinkLabel lblLinkFront;
        private WUL.Ctrls.GLinkLabel lblLinkLast;
    }
}
