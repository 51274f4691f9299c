using System.Windows.Forms;

namespace PdfEditor.Forms
{
    partial class ExtractPageForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblPageCount = new WUL.Ctrls.GLabel();
            this.gLabel3 = new WUL.Ctrls.GLabel();
            this.edtTo = new WUL.Ctrls.GEdit();
            this.gLabel4 = new WUL.Ctrls.GLabel();
            this.edtFrom = new WUL.Ctrls.GEdit();
            this.btnOk = new WUL.Ctrls.GButton();
            this.btnCancel = new WUL.Ctrls.GButton();
            this.gLabel5 = new WUL.Ctrls.GLabel();
            this.rbtnSelectedPage = new WUL.Ctrls.GRadioButton();
            this.rbtnFrom = new WUL.Ctrls.GRadioButton();
            this.rbtnPageRange = new WUL.Ctrls.GRadioButton();
            this.edtPageRange = new WUL.Ctrls.GEdit();
            this.gLabel10 = new WUL.Ctrls.GLabel();
            this.SuspendLayout();
            // 
            // lblPageCount
            // 
            this.lblPageCount.AutoSize = true;
            this.lblPageCount.Location = new System.Drawing.Point(317, 67);
            this.lblPageCount.Name = "lblPageCount";
            this.lblPageCount.Size = new System.Drawing.Size(0, 13);
            this.lblPageCount.TabIndex = 7;
            this.lblPageCount.TabStop = false;
            // 
            // gLabel3
            // 
            this.gLabel3.AutoSize = true;
            this.gLabel3.Location = new System.Drawing.Point(296, 67);
            this.gLabel3.Name = "gLabel3";
            this.gLabel3.Size = new System.Drawing.Size(17, 13);
            this.gLabel3.TabIndex = 6;
            this.gLabel3.TabStop = false;
            this.gLabel3.Text = "of";
            // 
            // edtTo
            // 
            this.edtTo.Enabled = false;
            this.edtTo.Location = new System.Drawing.Point(256, 63);
            this.edtTo.Name = "edtTo";
            this.edtTo.NumberOnly = true;
            this.edtTo.Size = new System.Drawing.Size(37, 20);
            this.edtTo.TabIndex = 5;
            this.edtTo.TabStop = true;
            // 
            // gLabel4
            // 
            this.gLabel4.AutoSize = true;
            this.gLabel4.Location = new System.Drawing.Point(227, 67);
            this.gLabel4.Name = "gLabel4";
            this.gLabel4.Size = new System.Drawing.Size(23, 13);
            this.gLabel4.TabIndex = 4;
            this.gLabel4.TabStop = false;
            this.gLabel4.Text = "To:";
            // 
            // edtFrom
            // 
            this.edtFrom.Enabled = false;
            this.edtFrom.Location = new System.Drawing.Point(181, 64);
            this.edtFrom.Name = "edtFrom";
            this.edtFrom.NumberOnly = true;
            this.edtFrom.Size = new System.Drawing.Size(37, 20);
            this.edtFrom.TabIndex = 3;
            this.edtFrom.TabStop = true;
            this.edtFrom.Text = "1";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(308, 186);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(389, 186);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "&Cancel";
            // 
            // gLabel5
            // 
            this.gLabel5.AutoSize = true;
            this.gLabel5.Location = new System.Drawing.Point(22, 23);
            this.gLabel5.Name = "gLabel5";
            this.gLabel5.Size = new System.Drawing.Size(69, 13);
            this.gLabel5.TabIndex = 0;
            this.gLabel5.TabStop = false;
            this.gLabel5.Text = "Page range :";
            // 
            // rbtnSelectedPage
            // 
            this.rbtnSelectedPage.AutoSize = true;
            this.rbtnSelectedPage.Location = new System.Drawing.Point(120, 23);
            this.rbtnSelectedPage.Name = "rbtnSelectedPage";
            this.rbtnSelectedPage.Size = new System.Drawing.Size(104, 17);
            this.rbtnSelectedPage.TabIndex = 1;
            this.rbtnSelectedPage.TabStop = true;
            this.rbtnSelectedPage.Text = "Current Page(s)";
            this.rbtnSelectedPage.CheckedChanged += new System.EventHandler(this.rbtnCurrentPage_CheckedChanged);
            // 
            // rbtnFrom
            // 
            this.rbtnFrom.AutoSize = true;
            this.rbtnFrom.Location = new System.Drawing.Point(120, 65);
            this.rbtnFrom.Name = "rbtnFrom";
            this.rbtnFrom.Size = new System.Drawing.Size(55, 17);
            this.rbtnFrom.TabIndex = 2;
            this.rbtnFrom.TabStop = true;
            this.rbtnFrom.Text = "From:";
            this.rbtnFrom.CheckedChanged += new System.EventHandler(this.rbtnCurrentPage_CheckedChanged);
            // 
            // rbtnPageRange
            // 
            this.rbtnPageRange.AutoSize = true;
            this.rbtnPageRange.Location = new System.Drawing.Point(120, 107);
            this.rbtnPageRange.Name = "rbtnPageRange";
            this.rbtnPageRange.Size = new System.Drawing.Size(86, 17);
            this.rbtnPageRange.TabIndex = 8;
            this.rbtnPageRange.TabStop = true;
            this.rbtnPageRange.Text = "Page range:";
            this.rbtnPageRange.CheckedChanged += new System.EventHandler(this.rbtnCurrentPage_CheckedChanged);
            // 
            // edtPageRange
            // 
            this.edtPageRange.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.edtPageRange.Enabled = false;
            this.edtPageRange.Location = new System.Drawing.Point(212, 106);
            this.edtPageRange.Name = "edtPageRange";
            this.edtPageRange.Size = new System.Drawing.Size(171, 20);
            this.edtPageRange.TabIndex = 9;
            this.edtPageRange.TabStop = true;
            // 
            // gLabel10
            // 
            this.gLabel10.AutoSize = true;
            this.gLabel10.ForeColor = System.Drawing.Color.DarkGray;
            this.gLabel10.Location = new System.Drawing.Point(209, 132);
            this.gLabel10.Name = "gLabel10";
            this.gLabel10.Size = new System.Drawing.Size(87, 13);
            this.gLabel10.TabIndex = 10;
            this.gLabel10.TabStop = false;
            this.gLabel10.Text = "e.g.(1,3,5,7-10)";
            // 
            // ExtractPageForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(473, 219);
            this.GControls.Add(this.lblPageCount);
            this.GControls.Add(this.gLabel3);
            this.GControls.Add(this.edtTo);
            this.GControls.Add(this.gLabel4);
            this.GControls.Add(this.edtFrom);
            this.GControls.Add(this.btnOk);
            this.GControls.Add(this.btnCancel);
            this.GControls.Add(this.gLabel10);
            this.GControls.Add(this.gLabel5);
            this.GControls.Add(this.rbtnPageRange);
            this.GControls.Add(this.rbtnFrom);
            this.GControls.Add(this.rbtnSelectedPage);
            this.GControls.Add(this.edtPageRange);
            this.Name = "ExtractPageForm";
            this.Text = "Extract Pages";
            this.FormClosing += new FormClosingEventHandler(this.ExtractPageForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.ExtractPageForm_FormClosed);
            this.Load += new System.EventHandler(this.ExtractPageForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private WUL.Ctrls.GLabel lblPageCount;
        private WUL.Ctrls.GLabel gLabel3;
        private WUL.Ctrls.GEdit edtTo;
        private WUL.Ctrls.GLabel gLabel4;
        private WUL.Ctrls.GEdit edtFrom;
        private WUL.Ctrls.GButton btnOk;
        private WUL.Ctrls.GButton btnCancel;
        private WUL.Ctrls.GLabel gLabel5;
        private WUL.Ctrls.GRadioButton rbtnSelectedPage;
        private WUL.Ctrls.GRadioButton rbtnFrom;
        private WUL.Ctrls.GRadioButton rbtnPageRange;
        private WUL.Ctrls.GEdit edtPageRange;
        private WUL.Ctrls.GLabel gLabel10;
    }
}
