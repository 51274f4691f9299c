/*
 * Quick access toolbar: buttons and separators sit in one row inside pnlQAT. A context menu opened
 * from btnQATShow lists each button with a check mark that shows or hides it. qatCtlList holds the
 * display order: it starts as imgLeft, imgRight, btnQATShow, and every insert goes at Count - 2,
 * so imgRight and btnQATShow stay last. When a button's visibility changes or a control is added
 * to the panel, RefreshLayout places the visible entries left to right and resizes the control to
 * fit them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;

namespace PdfEditor.Controls {
    [System.ComponentModel.ToolboxItem(true)]
    public partial class QatTopCtl : GUserControl {
        public QatTopCtl() {
            InitializeComponent();
            // Vertical positions from the designer layout, reused in RefreshLayout for every entry
            // of the same kind.
            this.btnY = this.btnQATShow.Location.Y;
            this.imgY = this.imgRight.Location.Y;
            this.qatCtlList = new List<GControl>();
            this.dicGcontrol = new Dictionary<string, GControl>();
            this.qatCtlList.Add(this.imgLeft);
            this.qatCtlList.Add(this.imgRight);
            this.qatCtlList.Add(this.btnQATShow);
            this.pnlQAT.GControlAdded += new GControlEventHandler(pnlQAT_GControlAdded);
            this.btnQATShow.ToolTip = WUL.Localization.ML.GetText("QAT_QuickAccess", "Customize Quick Access Toolbar");

        }

        #region public properties

        public System.Collections.Generic.Dictionary<string, ToolStripMenuItem> DicMenuItem {
            get {
                return dicMenuItem;
            }
            set {
                dicMenuItem = value;
            }
        }

        public System.Collections.Generic.Dictionary<string, GControl> DicGcontrol {
            get {
                return dicGcontrol;
            }
        }

        #endregion

        #region private methods


        /// <summary>
        /// Each visible entry takes its width plus gap. With imgLeft 3, one 22-wide button,
        /// imgRight 3 and btnQATShow 15, the width is 4+23+4+16 = 47, and the entries land at x =
        /// 1, 5, 28 and 32.
        /// </summary>
        private void RefreshLayout() {

            this.pnlQAT.SuspendLayout();

            int totWidth = 0; // 最右边始终放置折叠按钮
            // 重新计算大小
            for (int i = 0; i < this.qatCtlList.Count; i++) {
                if (this.qatCtlList[i].Visible) {
                    totWidth += this.qatCtlList[i].Width + gap;
                }
            }
            this.Width = totWidth;

            // 重新调整位置
            int totOffset = 0;
            for (int i = 0; i < this.qatCtlList.Count; i++) {
                if (this.qatCtlList[i].Visible) {
                    // Separator images are aligned on imgY, everything else on btnY.
                    if (this.qatCtlList[i] is GImage) {
                        this.qatCtlList[i].Location = new Point(totOffset + gap, this.imgY);
                    } else {
                        this.qatCtlList[i].Location = new Point(totOffset + gap, this.btnY);
                    }
                    totOffset += this.qatCtlList[i].Width + gap;

                }
            }
            this.pnlQAT.ResumeLayout();
            if (this.Parent != null) {
                ((IGControl)this.Parent).Invalidate();// 显示刷新
            }
        }

        #endregion

        #region event handler
        private void btnQATShow_Click(object sender, EventArgs e) {
            Point location = this.pnlQAT.PointToScreen(this.btnQATShow.Location);
            int screenHeight = Screen.PrimaryScreen.WorkingArea.Height;
            int leftPointY = screenHeight - location.Y;
            // The menu opens below the button unless the space from the button's top to the bottom
            // of the primary screen's working area is no more than the menu height. For example,
            // with a 1040-high area, a button at y 1000 and a 100-high menu, it opens at y 900.
            int y = leftPointY <= this.cmsQAT.Height ? location.Y - this.cmsQAT.Height : location.Y + this.btnQATShow.Height;
            this.cmsQAT.Show(new Point(location.X, y));
        }

        private void ctl_VisibleChanged(object sender, EventArgs e) {
            this.RefreshLayout();
        }

        private void pnlQAT_GControlAdded(object sender, GControlEventArgs e) {
            this.RefreshLayout();
        }
        /// <summary>
        /// Only items made by AddQatButton arrive here; their Tag is the button they control.
        /// </summary>
        private void MenuItemClick(object sender, EventArgs e) {
            // 修改项状态
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            item.Checked = !item.Checked;

            GControl ctl = (GControl)item.Tag;

            // 调整集合中的位置顺序
            if (!ctl.Visible) {
                // 插入对应的位置
                int newIndix = 0;
                // The last loop pass, at i = Count - 2 where imgRight sits, sets newIndix to Count
                // - 2 in either branch. Removing B from [imgLeft, A, B, imgRight, btnQATShow]
                // leaves Count 4, so B is reinserted at 2, just before imgRight.
                qatCtlList.Remove(ctl);
                for (int i = 0; i < this.qatCtlList.Count - 1; i++) {
                    if (!this.qatCtlList[i].Visible) {
                        newIndix = i;
                    } else {
                        if (i == this.qatCtlList.Count - 2) {
                            newIndix = this.qatCtlList.Count - 2;
                        }
                    }
                }
                qatCtlList.Insert(newIndix, ctl);
            } else {
                qatCtlList.Remove(ctl);
                // The order is changed before Visible flips, so the refresh triggered by
                // VisibleChanged lays out the new order.
                qatCtlList.Insert(this.qatCtlList.Count - 2, ctl);
            }

            // 切换控件显示状态
            ctl.Visible = !ctl.Visible;
        }

        #endregion

        #region public methods

        public void AddMenuSeparator() {
            ToolStripSeparator sep = new ToolStripSeparator();
            this.InsertMenuSepatator(sep);
        }

        public void AddQatSeparator(string skinName) {
            GImage sep = new GImage();
            sep.Size = new System.Drawing.Size(3, 22);
            sep.SkinName = skinName;
            this.InsertQatSepatator(sep);
        }

        /// <summary>
        /// A non-empty key is added to dicGcontrol with Dictionary.Add, so a repeated key throws
        /// ArgumentException. The menu check starts out matching the button's visibility.
        /// </summary>
        public void AddQatButton(string btnText, string bkgSkin, string GlyphSkin, string tooltips, bool defaultVisible, EventHandler btnOnClick, string menuItemText, Image menuIcon, string key) {
            GButton btn = new GButton();
            btn.Text = btnText;
            btn.Size = new Size(22, 22);
            btn.BackgroundSkin = bkgSkin;
            btn.GlyphSkin = GlyphSkin;
            btn.ToolTip = tooltips;
            btn.Visible = defaultVisible;
            btn.Click += btnOnClick;
            if (!string.IsNullOrEmpty(key))
                this.dicGcontrol.Add(key, btn);

            ToolStripMenuItem item = new ToolStripMenuItem(menuItemText, menuIcon, new EventHandler(MenuItemClick));
            item.Tag = btn;
            item.Checked = defaultVisible;

            this.InsertQatButton(btn, item);
        }

        public void AddMenuClickItem(string text, Image icon, EventHandler onClickEventHandler, string key) {


            // dicMenuItem is created on the first keyed item, so DicMenuItem stays null until then
            // unless it is assigned.
            ToolStripMenuItem item = new ToolStripMenuItem(text, icon, onClickEventHandler);
            if (!string.IsNullOrEmpty(key)) {
                if (dicMenuItem == null)
                    dicMenuItem = new Dictionary<string, ToolStripMenuItem>();
                dicMenuItem.Add(key, item);
            }

            this.InsertMenuClickItem(item);
        }

        #endregion

        #region private methods

        private void InsertQatSepatator(GImage img) {
            // Unlike buttons, separators are not hooked to VisibleChanged.
            this.qatCtlList.Insert(this.qatCtlList.Count - 2, img);
            this.pnlQAT.GControls.Add(img);
        }
        private void InsertQatButton(GControl ctl, ToolStripMenuItem item) {
            ctl.VisibleChanged += new EventHandler(this.ctl_VisibleChanged);
            this.qatCtlList.Insert(this.qatCtlList.Count - 2, ctl);
            this.InsertMenuClickItem(item);
            // The panel index is taken after the list insert, so it is one higher than the list
            // index. Panel order does not drive placement; RefreshLayout positions entries from
            // qatCtlList.
            this.pnlQAT.GControls.Insert(this.qatCtlList.Count - 2, ctl);
        }
        private void InsertMenuSepatator(ToolStripSeparator item) {
            this.cmsQAT.Items.Add(item);
        }
        private void InsertMenuClickItem(ToolStripMenuItem item) {
            this.cmsQAT.Items.Add(item);
        }

        #endregion

        #region private fields

        const int gap = 1; // 控件之间的距离
        const int ctlHeight = 22; // 控件高度
        const int ctlWidth = 22; // 控件宽度
        const int separatorWidth = 3; // 分离条的宽度


        int btnY; // 按钮相对于Qat容器的Y坐标

        int imgY; // 分隔图片相对于Qat容器的Y坐标
        List<GControl> qatCtlList; // 维护顺序的ctl集合
        Dictionary<string, GControl> dicGcontrol;
        System.Collections.Generic.Dictionary<string, ToolStripMenuItem> dicMenuItem;
        #endregion

        #region 国际化
        
        public string NL { get; set; }

        #endregion
    }
}
