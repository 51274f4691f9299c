using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;

namespace PdfEditor.Controls
{
    /// <summary>
    /// The File panel: a column of command buttons and tab buttons on the left, and on the right
    /// the page (IFileTabControl) of the selected tab button.
    /// </summary>
    [ToolboxItem(true)]
    public class FileTabPanel : GUserControl
    {
        #region fields
        const int ButtonHeight = 36;
        const int ColumnWidth = 160;

        private GPanel pnlButtons;
        private GPanel pnlPage;
        private List<GControl> columnItems = new List<GControl>();
        private Dictionary<string, GControl> dicGControls = new Dictionary<string, GControl>();
        private Dictionary<Type, string> tabKeys = new Dictionary<Type, string>();
        private Dictionary<Type, Control> tabPages = new Dictionary<Type, Control>();
        #endregion

        public FileTabPanel()
        {
            this.pnlPage = new GPanel();
            this.pnlPage.Dock = DockStyle.Fill;
            this.pnlPage.AutoScroll = true;
            this.pnlPage.Name = "pnlPage";
            this.pnlButtons = new GPanel();
            this.pnlButtons.Dock = DockStyle.Left;
            this.pnlButtons.Width = ColumnWidth;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.BackgroundSkin = "FileTabButtonsBKG";
            this.GControls.Add(this.pnlPage);
            this.GControls.Add(this.pnlButtons);
            this.Name = "FileTabPanel";
        }

        /// <summary>
        /// The buttons of the panel by key, so their Enabled state can be set.
        /// </summary>
        public Dictionary<string, GControl> DicGControls
        {
            get { return this.dicGControls; }
        }

        /// <summary>
        /// Adds a command button to the column.
        /// </summary>
        public void AddGlyphButton(string key, string glyphSkin, EventHandler click, string text)
        {
            GButton btn = this.NewButton(key, glyphSkin, text);
            btn.Click += click;
        }

        /// <summary>
        /// Adds a separator line to the column.
        /// </summary>
        public void AddSplit()
        {
            GPanel split = new GPanel();
            split.BackgroundSkin = "DashPanel";
            split.BackColor = SystemColors.ControlDark;
            split.Size = new Size(ColumnWidth - 20, 1);
            this.columnItems.Add(split);
            this.pnlButtons.GControls.Add(split);
        }

        /// <summary>
        /// Adds a tab button showing a page of type T with the given data.
        /// </summary>
        public void AddTabButton<T>(string key, object data, string text) where T : Control, GControl, IFileTabControl, new()
        {
            GButton btn = this.NewButton(key, null, text);
            T page = new T();
            page.DataObject = data;
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            this.tabKeys[typeof(T)] = key;
            this.tabPages[typeof(T)] = page;
            this.pnlPage.GControls.Add(page);
            btn.Click += delegate { this.SelectFileTab<T>(); };
        }

        /// <summary>
        /// Stacks the column items from the top.
        /// </summary>
        public void RefreshLayout()
        {
            int top = 10;
            foreach (GControl item in this.columnItems)
            {
                item.Location = new Point(10, top);
                top += item.Size.Height + 4;
            }
        }

        public void SelectFileTab<T>() where T : Control, IFileTabControl
        {
            Control selected = null;
            foreach (KeyValuePair<Type, Control> pair in this.tabPages)
            {
                bool isSelected = pair.Key == typeof(T);
                ((GButton)this.dicGControls[this.tabKeys[pair.Key]]).Checked = isSelected;
                if (isSelected)
                {
                    selected = pair.Value;
                }
                else
                {
                    pair.Value.Visible = false;
                }
            }
            if (selected != null)
            {
                IFileTabControl page = (IFileTabControl)selected;
                this.pnlPage.AutoScrollMinSize = page.PageMininumSize;
                page.Reload();
                selected.Visible = true;
                selected.BringToFront();
            }
        }

        public void SelectFileTab<T>(object data) where T : Control, IFileTabControl
        {
            this.SetFileTabData<T>(data);
            this.SelectFileTab<T>();
        }

        /// <summary>
        /// Gives the page of type T new data; it is shown the next time its tab is selected.
        /// </summary>
        public void SetFileTabData<T>(object data) where T : Control, IFileTabControl
        {
            Control page;
            if (this.tabPages.TryGetValue(typeof(T), out page))
            {
                ((IFileTabControl)page).DataObject = data;
            }
        }

        /// <summary>
        /// Unchecks every tab button and hides the pages.
        /// </summary>
        public void ClearSelect()
        {
            foreach (KeyValuePair<Type, Control> pair in this.tabPages)
            {
                ((GButton)this.dicGControls[this.tabKeys[pair.Key]]).Checked = false;
                pair.Value.Visible = false;
            }
        }

        private GButton NewButton(string key, string glyphSkin, string text)
        {
            GButton btn = new GButton();
            btn.Name = key;
            btn.Text = text;
            btn.GlyphSkin = glyphSkin;
            btn.BackgroundSkin = "FileTabButton";
            btn.TextAlign = ContentAlignment.MiddleLeft;
            btn.Size = new Size(ColumnWidth - 20, ButtonHeight);
            this.dicGControls[key] = btn;
            this.columnItems.Add(btn);
            this.pnlButtons.GControls.Add(btn);
            return btn;
        }
    }
}
