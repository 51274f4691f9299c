/*
 * A list item control that shows one label filling the item, indented 15 pixels from the left,
 * kept on a single line with an ellipsis when text overflows.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;
using WUL.Localization;
using WUL.RibbonCtrls;

namespace PdfEditor.Forms.Options
{
    [ToolboxItem(true)]
    public class NavigateItem : GCustomListItem
	{
		private System.ComponentModel.IContainer components;
		private WUL.Ctrls.GLabel lblTittle;

        public NavigateItem()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

        /// <summary>
        /// Reads and writes the label's text directly with no backing field, so before anything is
        /// assigned it returns the designer text "General".
        /// </summary>
        public string Title
        {
            get
            {
                return lblTittle.Text;
            }
            set
            {
                lblTittle.Text = value;
            }
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.lblTittle = new WUL.Ctrls.GLabel();
            this.SuspendLayout();
            // 
            // lblTittle
            // 
            this.lblTittle.AutoEllipsis = true;
            this.lblTittle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTittle.Location = new System.Drawing.Point(15, 0);
            this.lblTittle.Name = "lblTittle";
            this.lblTittle.Size = new System.Drawing.Size(114, 30);
            this.lblTittle.TabIndex = 0;
            this.lblTittle.TabStop = false;
            this.lblTittle.Text = "General";
            this.lblTittle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTittle.WordWrap = false;
            // 
            // NavigateItem
            // 
            this.GControls.Add(this.lblTittle);
            this.Name = "NavigateItem";
            this.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.Size = new System.Drawing.Size(129, 30);
            this.ResumeLayout(false);
            
		}
	}
}
