/*
 * A non-selectable list header whose label reads "N results:" for the count it holds.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using WUL.Ctrls;

namespace PdfEditor.Controls.Search
{
    [ToolboxItem(true)]
    public class SearchListTitleItem : GCustomListItem
    {

        #region Component Designer

        private System.ComponentModel.IContainer components;

        protected  override void Dispose( bool disposing )
        {
            if( disposing && components != null )
                components.Dispose();
            base.Dispose( disposing );
        }

        private GLabel lblCount;

        private void InitializeComponent()
        {
            this.lblCount = new WUL.Ctrls.GLabel();
            this.SuspendLayout();
            // 
            // lblCount
            // 
            lblCount.Dock = System.Windows.Forms.DockStyle.Fill;
            lblCount.Location = new System.Drawing.Point(5, 2);
            lblCount.Name = "lblCount";
            lblCount.Size = new System.Drawing.Size(161, 16);
            lblCount.TabStop = false;
            lblCount.Text = "122 results:";
            lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SearchListTitleItem
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.GControls.Add(this.lblCount);
            this.Name = "SearchListTitleItem";
            this.Padding = new System.Windows.Forms.Padding(5, 2, 0, 2);
            this.Selectable = false;
            this.Size = new System.Drawing.Size(166, 20);
            this.ResumeLayout(false);

        }


        #endregion

        public SearchListTitleItem()
        {
            InitializeComponent();
            this.Count = 0;
        }

        public SearchListTitleItem(int count)
        {
            InitializeComponent();
            // A negative count passed here is stored as 0.
            this.Count = count < 0 ? 0 : count;
        }

        int count = 0;
        public int Count
        {
            get { return count; }
            set
            {
                count = value;
                // The setter stores a negative value as given but shows 0, so setting Count to -3
                // reads back -3 while the label says "0 results:".
                lblCount.Text = string.Format("{0} results:", (value < 0 ? 0 : value));
            }
        }
    }
}
