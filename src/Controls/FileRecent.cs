/*
 * Shows the recent-files list as a column of buttons, one per entry of the shared HistoryFileList,
 * and rebuilds the column whenever that list reports a change. A left click opens the entry's path
 * in the hosting EditorForm. Any other mouse button records the button as the selected item, so
 * the context menu's Open and Remove commands act on it. Paths that no longer exist are offered
 * for removal instead of being opened. The list's change event is subscribed in OnLoad and
 * unsubscribed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using PdfEditor.Forms;
using PdfEditor.BLL;
using WUL.Ctrls;
using WUL.Localization;

namespace PdfEditor.Controls
{
    /// <summary>
    /// Implements IFileTabControl, whose Reload rebuilds the buttons from the current history.
    /// </summary>
    [ToolboxItem(true)]
    public class FileRecent : GUserControl, IFileTabControl
    {

        #region fields
        /// <summary>
        /// Height in pixels of one history button; button i is placed at y = ButtonHeight * i + 3,
        /// so the third entry (i = 2) starts at y = 107.
        /// </summary>
        const int ButtonHeight = 52;

        #endregion

        /// <summary>
        /// 构造新历史文件tab控件
        /// </summary>
        public FileRecent()
        {
            InitializeComponent();
            // Takes the designer size (222 x 165) as the minimum size reported through
            // IFileTabControl.
            this.PageMininumSize = this.Size;

            //Initialize popup menu
            toolStripMenuItemOpen.Text = ML.GetText("Menu_cmsHistoryItem_toolStripMenuItemOpen", "Open");
            toolStripMenuItemRemoveItem.Text = ML.GetText("Menu_cmsHistoryItem_toolStripMenuItemRemoveItem", "Remove Item from List");
            toolStripMenuItemRemoveAll.Text = ML.GetText("Menu_cmsHistoryItem_toolStripMenuItemRemoveAll", "Remove All");
        }

        #region IFileTabControl 成员
        /// <summary>
        /// DataObject对象
        /// </summary>
        public object DataObject { get; set; }
        /// <summary>
        /// 重载当前的界面
        /// </summary>
        public void Reload()
        {
            LoadData();
        }
        /// <summary>
        /// 页面控件最小的大小
        /// </summary>
        public Size PageMininumSize { get; set; }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Dispose removes this handler; without that, the singleton list would keep the
            // control reachable and keep calling LoadData on it.
            HistoryFileList.Instance.HistoryFileChanged += new EventHandler(Instance_HistoryFileChanged);

            toolStripMenuItemOpen.Click += new EventHandler(toolStripMenuItemOpen_Click);
            toolStripMenuItemRemoveItem.Click += new EventHandler(toolStripMenuItemRemoveItem_Click);
            toolStripMenuItemRemoveAll.Click += new EventHandler(toolStripMenuItemRemoveAll_Click);
        }

        void toolStripMenuItemRemoveAll_Click(object sender, EventArgs e)
        {
            // The list is cleared only when the user answers Yes.
            if (MsgForm.ShowQuestion(ML.GetText("Info_RemoveAllHistory", "Are you sure you want to remove all items from the list?")) == DialogResult.Yes)
            {
                HistoryFileList.Instance.Clear();
            }
        }

        void toolStripMenuItemOpen_Click(object sender, EventArgs e)
        {
            // selectedItem is set only by a non-left click on a button, so this does nothing until
            // an entry has been clicked that way.
            if (selectedItem != null)
            {
                // Tag holds the full path assigned in LoadData.
                OpenFile(selectedItem.Tag as string);
            }
        }

        void toolStripMenuItemRemoveItem_Click(object sender, EventArgs e)
        {
            if (selectedItem != null)
            {
                HistoryFileList.Instance.Remove(selectedItem.Tag as string);
            }
        }
        /// <summary>
        /// Set in newItem_MouseClick and read by the Open and Remove menu commands.
        /// </summary>
        CustomButton selectedItem = null;

        #region LoadData

        void Instance_HistoryFileChanged(object sender, EventArgs e)
        {
            LoadData(); 
        }

        void LoadData()
        {
            // Suspending layout lets all the buttons be added with a single layout pass at
            // ResumeLayout instead of one pass per button.
            gFlowLayoutPanel.SuspendLayout();
            // Buttons are rebuilt from scratch on every change, so the list order alone decides
            // each button's index and position.
            gFlowLayoutPanel.GControls.Clear();
            List<HistoryFile> files = HistoryFileList.Instance.HistoryFiles;
            for (int i = 0; i < files.Count; i++)
            {
                HistoryFile file = files[i];
                // The button shows the file name and its containing directory, while the full path
                // goes into Tag and the tooltip.
                CustomButton newItem = this.NewButton(file.FileName, Path.GetDirectoryName(file.FilePath), i);
                newItem.Tag = file.FilePath;
                newItem.ToolTip = file.FilePath;
                // Every button shares the one context menu, and its commands find the entry
                // through selectedItem.
                newItem.ContextMenuStrip = cmsHistoryItem;
                newItem.MouseClick += new MouseEventHandler(newItem_MouseClick);
                gFlowLayoutPanel.GControls.Add(newItem);
            }
            gFlowLayoutPanel.ResumeLayout();
        }

        void newItem_MouseClick(object sender, MouseEventArgs e)
        {
            // A left click opens at once; any other button only records the entry for the context
            // menu.
            if(e.Button == MouseButtons.Left )
            {
                string path = ((GControl)sender).Tag as string;
                OpenFile(path);
            }
            else
            {
                selectedItem = sender as CustomButton;
            }
        }

        private void OpenFile(string filePath)
        {
            // Checked at open time, because a history entry can outlive the file it points to.
            if (File.Exists(filePath))
            {
                // Nothing opens when the control is not hosted in an EditorForm.
                EditorForm ef = this.FindForm() as EditorForm;
                if (ef != null)
                {
                    // The file panel is hidden before the file opens.
                    ef.HideFilePanel();
                    ef.OpenFile(new string[] { filePath });
                }
            }
            else
            {
                // A missing file is removed from the history only when the user answers Yes.
                if (MsgForm.ShowQuestion(ML.GetText("Info_RecentFiles_ClearNotExists", "The file does not exist! Do you want to clear it?")) == DialogResult.Yes)
                {
                    HistoryFileList.Instance.Remove(filePath);
                }
            }
        }

        private CustomButton NewButton(string titleText, string comment, int index)
        {
            // Width is 23 pixels less than the panel's, and the Top/Left/Right anchor makes the
            // button stretch with the panel.
            return new CustomButton()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                TextAutoEllipsis = true,
                BackgroundSkin = "CustomButton",
                GlyphiSize = new Size(32, 32),
                GlyphiSkin = "FileIcon",
                Location = new Point(0, ButtonHeight * index + 3),
                Size = new Size(this.gFlowLayoutPanel.Width - 23, ButtonHeight),
                CommentText = comment,
                TitleText = titleText,
                AllowMouseDown = true,
            };
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Removing a newly built delegate still detaches the OnLoad handler, because delegates
            // compare equal by target and method.
            HistoryFileList.Instance.HistoryFileChanged -= new EventHandler(Instance_HistoryFileChanged);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private GLabel gLabel1;
        private GPanel gPanel5;
        private GFlowLayoutPanel gFlowLayoutPanel;
        private ContextMenuStrip cmsHistoryItem;
        private ToolStripMenuItem toolStripMenuItemOpen;
        private ToolStripMenuItem toolStripMenuItemRemoveItem;
        private ToolStripMenuItem toolStripMenuItemRemoveAll;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gLabel1 = new WUL.Ctrls.GLabel();
            this.gPanel5 = new WUL.Ctrls.GPanel();
            this.gFlowLayoutPanel = new WUL.Ctrls.GFlowLayoutPanel();
            this.cmsHistoryItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRemoveItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRemoveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsHistoryItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // gLabel1
            // 
            this.gLabel1.AutoSize = true;
            this.gLabel1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.gLabel1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gLabel1.Location = new System.Drawing.Point(26, 32);
            this.gLabel1.Name = "gLabel1";
            this.gLabel1.Size = new System.Drawing.Size(161, 19);
            this.gLabel1.TabIndex = 0;
            this.gLabel1.TabStop = false;
            this.gLabel1.Text = "Recent Documents";
            // 
            // gPanel5
            // 
            this.gPanel5.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.gPanel5.BackgroundSkin = "DashPanel";
            this.gPanel5.Location = new System.Drawing.Point(29, 57);
            this.gPanel5.Name = "gPanel5";
            this.gPanel5.Size = new System.Drawing.Size(180, 5);
            this.gPanel5.TabIndex = 2;
            this.gPanel5.TabStop = false;
            // 
            // gFlowLayoutPanel
            // 
            this.gFlowLayoutPanel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.gFlowLayoutPanel.Location = new System.Drawing.Point(27, 70);
            this.gFlowLayoutPanel.Name = "gFlowLayoutPanel";
            this.gFlowLayoutPanel.Size = new System.Drawing.Size(183, 74);
            this.gFlowLayoutPanel.TabIndex = 0;
            this.gFlowLayoutPanel.TabStop = false;
            // 
            // cmsHistoryItem
            // 
            this.cmsHistoryItem.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItemOpen,
            this.toolStripMenuItemRemoveItem,
            this.toolStripMenuItemRemoveAll});
            this.cmsHistoryItem.Name = "cmsHistoryItem";
            this.cmsHistoryItem.Size = new System.Drawing.Size(209, 70);
            // 
            // toolStripMenuItemOpen
            // 
            this.toolStripMenuItemOpen.Name = "toolStripMenuItemOpen";
            this.toolStripMenuItemOpen.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItemOpen.Text = "Open";
            // 
            // toolStripMenuItemRemoveItem
            // 
            this.toolStripMenuItemRemoveItem.Name = "toolStripMenuItemRemoveItem";
            this.toolStripMenuItemRemoveItem.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItemRemoveItem.Text = "Remove Item from List";
            // 
            // toolStripMenuItemRemoveAll
            // 
            this.toolStripMenuItemRemoveAll.Name = "toolStripMenuItemRemoveAll";
            this.toolStripMenuItemRemoveAll.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItemRemoveAll.Text = "Remove All";
            // 
            // FileRecent
            // 
            this.GControls.Add(this.gLabel1);
            this.GControls.Add(this.gPanel5);
            this.GControls.Add(this.gFlowLayoutPanel);
            this.Name = "FileRecent";
            this.Size = new System.Drawing.Size(222, 165);
            this.cmsHistoryItem.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
