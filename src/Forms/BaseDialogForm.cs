/*
 * Base dialog that the designer setup makes fixed-size, hidden from the taskbar and centered on
 * its parent. Its Load event calls the virtual LoadData hook so subclasses can fill their controls
 * when shown, and SaveData is the matching hook for writing values back. Both hooks are empty by
 * default.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using WUL.Ctrls;

using WUL.Localization;
using PdfEditor.BLL;

namespace PdfEditor.Forms
{
	public class BaseDialogForm : BaseForm
	{
		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // BaseDialogForm
            // 
            this.AllowTransparency = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 314);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.FullSkin = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseDialogForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.BaseForm_Load);
            this.ResumeLayout(false);

		}
		#endregion

		public BaseDialogForm()
            : base()
		{
			//
			// Required for Windows Form Designer support
			//			
			InitializeComponent();
		}

		/// <summary>
		/// Project the dialog works on, which callers or subclasses assign before showing it.
		/// </summary>
		public BLL.EditorProj EditorProj
		{
			get;
			set;
		}

		public virtual void LoadData()
		{

		}

		public virtual void SaveData()
		{

		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			SaveData();
		}

		private void BaseForm_Load(object sender, EventArgs e)
		{
			LoadData();
		}
	}
}
