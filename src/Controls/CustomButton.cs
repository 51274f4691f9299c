/*
 * A clickable button made of an image on the left, a title label and a comment label beneath the
 * title. Its properties pass through to these child controls. Two size handlers keep the layout:
 * the comment follows the title's height, and both labels move with the image's right edge while
 * their own right edges stay fixed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using WUL.Ctrls;
using WUL.Design;

namespace PdfEditor.Controls
{
    /// <summary>
    /// 自定义控件，支持图片区域和文本区域
    /// </summary>
    [DefaultEvent("MouseClick"), ToolboxItem(true)]
    public class CustomButton : WUL.Ctrls.GUserControl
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
            this.gImage = new WUL.Ctrls.GImage();
            this.lblTitle = new WUL.Ctrls.GLabel();
            this.lblComment = new WUL.Ctrls.GLabel();

            ((System.ComponentModel.ISupportInitialize)(this.gImage)).BeginInit();
            this.SuspendLayout();

            // 
            // gImage
            // 
            this.gImage.BackColor = System.Drawing.Color.Transparent;
            this.gImage.Location = new System.Drawing.Point(9, 9);
            this.gImage.Name = "gImage";
            this.gImage.Size = new System.Drawing.Size(60, 60);
            this.gImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.gImage.TabIndex = 0;
            this.gImage.TabStop = false;
            this.gImage.SizeChanged += new System.EventHandler(gImage_SizeChanged);

            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.AutoHeight = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblTitle.Location = new System.Drawing.Point(75, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(245, 16);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "title";
            this.lblTitle.SizeChanged += lblTitle_SizeChanged;

            // 
            // lblComment
            // 
            this.lblComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblComment.AutoHeight = true;
            this.lblComment.BackColor = System.Drawing.Color.Transparent;
            this.lblComment.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblComment.Location = new System.Drawing.Point(75, 31);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(245, 38);
            this.lblComment.TabIndex = 0;
            this.lblComment.TabStop = false;
            this.lblComment.Text = "comment";

            // 
            // CustomButton
            // 
            this.BackgroundSkin = "CustomButton";
            this.GControls.Add(this.gImage);
            this.GControls.Add(this.lblComment);
            this.GControls.Add(this.lblTitle);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CustomButton";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Size = new System.Drawing.Size(335, 78);

            ((System.ComponentModel.ISupportInitialize)(this.gImage)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private WUL.Ctrls.GImage gImage;
        private WUL.Ctrls.GLabel lblTitle;
        private WUL.Ctrls.GLabel lblComment;
        //------------------------------------------------------
        // 构造函数
        //------------------------------------------------------
        public CustomButton()
        {
            InitializeComponent();

            this.Pressable = true;
            this.HandleMessage = true;
        }
        //------------------------------------------------------
        // 属性
        //------------------------------------------------------
        [Category("WUL")]
        [DefaultValue(""), Editor(typeof(SkinNameAndPartTypeEditor), typeof(System.Drawing.Design.UITypeEditor)), Browsable(true)]
        public string GlyphiSkin
        {
            get { return gImage.SkinName; }
            set { gImage.SkinName = value; }
        }

        public Size GlyphiSize
        {
            get { return gImage.Size; }
            set { gImage.Size = value; }
        }

        public string TitleText
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        public string CommentText
        {
            get { return lblComment.Text; }
            set { lblComment.Text = value; }
        }

        public bool TextAutoEllipsis
        {
            get { return lblTitle.AutoEllipsis; }
            set 
            {
                // Ellipsis and auto height are set as opposites: with ellipsis on, the labels keep
                // their height and cut long text. The getter reads only the title, since both
                // labels get the same value.
                lblTitle.AutoHeight = lblComment.AutoHeight = !value;
                lblTitle.AutoEllipsis = lblComment.AutoEllipsis = value;
            }
        }

        public bool AllowMouseDown
        {
            get;
            set;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Left clicks always pass through; other buttons raise MouseClick only when
            // AllowMouseDown is true.
            if (e.Button == System.Windows.Forms.MouseButtons.Left || AllowMouseDown)
            {
                base.OnMouseClick(e);
            }
        }

        private void lblTitle_SizeChanged(object sender, EventArgs e)
        {
            // Keeps a 3-pixel gap under the title when its auto height changes its size.
            lblComment.Location = new Point(lblComment.Left, lblTitle.Bottom + 3);
        }

        private void gImage_SizeChanged(object sender, EventArgs e)
        {
            // The shift in X is taken off the width: if the image grows to width 78 (right edge
            // 87), the labels move from 75 to 90, cachedX becomes -15, and a width of 245 becomes
            // 230. Both labels take the comment's new width.
            int cachedX = lblComment.Location.X;
            lblComment.Location = new Point(gImage.Right + 3, lblComment.Top);
            lblTitle.Location = new Point(gImage.Right + 3, lblTitle.Top);
            cachedX -= lblComment.Location.X;
            lblComment.Width = lblTitle.Width = lblComment.Width + cachedX;
        }
    }
}
