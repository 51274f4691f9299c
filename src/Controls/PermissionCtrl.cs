/*
 * An icon docked on the left next to a label filling the rest of the width; the designer-visible
 * properties read and write those two child controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using WUL.Ctrls;

namespace PdfEditor.Controls
{
    /// <summary>
    /// 权限控制面板类，用于录入各自权限。
    /// </summary>
    [ToolboxItem(true)]
    public class PermissionCtrl : GUserControl
    {
        private System.ComponentModel.IContainer components;
        private GImage imgPermission;
        private GLabel lblPermissionTxt;
        public PermissionCtrl()
        {
            InitializeComponent();
        }

        [Category("Permission")]
        public string ImgSkinName
        {
            get { return imgPermission.SkinName; }
            set { imgPermission.SkinName = value; }
        }
        [Category("Permission")]
        public string PermissionText
        {
            get { return lblPermissionTxt.Text; }
            // The value is trimmed and two spaces are put in front, so the getter returns the
            // padded text: setting " Print " reads back as "  Print". A null value throws at Trim.
            set { lblPermissionTxt.Text = "  " + value.Trim(); }
        }
        [Category("Permission")]
        public int ImgWidth
        {
            get { return imgPermission.Width; }
            set { imgPermission.Width = value; }
        }
        [Category("Permission")]
        public int ImgHeight
        {
            // Sets the height of the whole control, not of the image; the image matches it only
            // because it is docked left.
            get { return Height; }
            set { Height = value; }
        }

        /// <summary>
        /// Exposes the icon control itself, so callers can change settings that have no forwarding
        /// property.
        /// </summary>
        [Category("Permission")]
        public GImage imgIcon { get { return imgPermission; } }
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
            this.imgPermission = new WUL.Ctrls.GImage();
            this.lblPermissionTxt = new WUL.Ctrls.GLabel();
            ((System.ComponentModel.ISupportInitialize)(this.imgPermission)).BeginInit();
            this.SuspendLayout();
            // 
            // imgPermission
            // 
            this.imgPermission.BackColor = System.Drawing.Color.Transparent;
            this.imgPermission.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgPermission.Location = new System.Drawing.Point(0, 0);
            this.imgPermission.Name = "imgPermission";
            this.imgPermission.Size = new System.Drawing.Size(20, 19);
            this.imgPermission.TabIndex = 0;
            this.imgPermission.TabStop = false;
            // 
            // lblPermissionTxt
            // 
            this.lblPermissionTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPermissionTxt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.lblPermissionTxt.Location = new System.Drawing.Point(20, 0);
            this.lblPermissionTxt.Name = "lblPermissionTxt";
            this.lblPermissionTxt.Size = new System.Drawing.Size(116, 19);
            this.lblPermissionTxt.TabIndex = 0;
            this.lblPermissionTxt.TabStop = false;
            this.lblPermissionTxt.Text = "Permission";
            this.lblPermissionTxt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PermissionCtrl
            // 
            this.GControls.Add(this.imgPermission);
            this.GControls.Add(this.lblPermissionTxt);
            this.Name = "PermissionCtrl";
            this.Size = new System.Drawing.Size(136, 19);
            ((System.ComponentModel.ISupportInitialize)(this.imgPermission)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
