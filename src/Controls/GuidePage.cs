/*
 * Start page offering an Open button and one button per recent file, read from the HistoryFileList
 * singleton. The recent rows are rebuilt from scratch on load, each time the page becomes visible,
 * and whenever the history list raises its change event. The subscription made in OnLoad is
 * removed in Dispose. Each recent-file button carries its full path in Tag, which the click
 * handler reads back. Clicks act only when the page is hosted by an EditorForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PdfEditor.BLL;
using PdfEditor.Forms;
using WUL.Ctrls;
using WUL.Localization;

namespace PdfEditor.Controls
{
    /// <summary>
    /// Start page shown while no document is open: an Open button and the most recent files.
    /// </summary>
    [ToolboxItem(true)]
    public class GuidePage : GUserControl
    {
        /// <summary>
        /// Height of the Open button and of each recent-file row.
        /// </summary>
        const int ButtonHeight = 52;

        private GLabel lblRecent;
        private CustomButton btnOpen;
        private GPanel pnlRecent;

        public GuidePage()
        {
            this.btnOpen = new CustomButton()
            {
                BackgroundSkin = "CustomButton",
                GlyphiSize = new Size(32, 32),
                GlyphiSkin = "OpenGlyph",
                Location = new Point(40, 40),
                Size = new Size(300, ButtonHeight),
                TitleText = ML.GetText("Guide_Open", "Open"),
                CommentText = ML.GetText("Guide_OpenComment", "Open a PDF document"),
                AllowMouseDown = true,
            };
            this.btnOpen.MouseClick += new MouseEventHandler(this.btnOpen_MouseClick);
            this.lblRecent = new GLabel();
            this.lblRecent.AutoSize = true;
            this.lblRecent.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.lblRecent.ForeColor = SystemColors.ControlDarkDark;
            this.lblRecent.Location = new Point(40, 112);
            this.lblRecent.Text = ML.GetText("Guide_Recent", "Recent Documents");
            this.pnlRecent = new GPanel();
            this.pnlRecent.Location = new Point(40, 140);
            // Sized for five rows plus 6 pixels: 5 x 52 + 6 = 266 pixels high.
            this.pnlRecent.Size = new Size(420, ButtonHeight * 5 + 6);
            this.GControls.Add(this.btnOpen);
            this.GControls.Add(this.lblRecent);
            this.GControls.Add(this.pnlRecent);
            this.Name = "GuidePage";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The page subscribes to the shared history list here, so every later change rebuilds
            // the rows.
            HistoryFileList.Instance.HistoryFileChanged += new EventHandler(this.Instance_HistoryFileChanged);
            this.LoadRecentFiles();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The rows are reloaded each time the page is shown again.
            if (this.Visible)
            {
                this.LoadRecentFiles();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Removing a newly created delegate works because delegate equality compares target
            // and method. The handler added in OnLoad is therefore detached, and the singleton no
            // longer refers to this page.
            HistoryFileList.Instance.HistoryFileChanged -= new EventHandler(this.Instance_HistoryFileChanged);
            base.Dispose(disposing);
        }

        void Instance_HistoryFileChanged(object sender, EventArgs e)
        {
            this.LoadRecentFiles();
        }

        private void LoadRecentFiles()
        {
            // The panel is cleared first so each call replaces the rows. Row i sits at 52 * i + 3,
            // e.g. the third file at 107, and is 20 pixels narrower than the panel.
            this.pnlRecent.GControls.Clear();
            List<HistoryFile> files = HistoryFileList.Instance.GetTopHistoryFiles();
            for (int i = 0; i < files.Count; i++)
            {
                CustomButton item = new CustomButton()
                {
                    TextAutoEllipsis = true,
                    BackgroundSkin = "CustomButton",
                    GlyphiSize = new Size(32, 32),
                    GlyphiSkin = "FileIcon",
                    Location = new Point(0, ButtonHeight * i + 3),
                    Size = new Size(this.pnlRecent.Width - 20, ButtonHeight),
                    CommentText = Path.GetDirectoryName(files[i].FilePath),
                    TitleText = files[i].FileName,
                    AllowMouseDown = true,
                };
                // The path kept in Tag is what item_MouseClick opens or removes.
                item.Tag = files[i].FilePath;
                item.ToolTip = files[i].FilePath;
                item.MouseClick += new MouseEventHandler(this.item_MouseClick);
                this.pnlRecent.GControls.Add(item);
            }
        }

        void btnOpen_MouseClick(object sender, MouseEventArgs e)
        {
            EditorForm ef = this.FindForm() as EditorForm;
            // Only left clicks act, and only when the hosting form is an EditorForm.
            if (ef != null && e.Button == MouseButtons.Left)
            {
                ef.OpenFileDialog();
            }
        }

        void item_MouseClick(object sender, MouseEventArgs e)
        {
            EditorForm ef = this.FindForm() as EditorForm;
            string path = ((GControl)sender).Tag as string;
            if (ef == null || e.Button != MouseButtons.Left)
            {
                return;
            }
            // A file that is gone is offered for removal from the list, as on the Recent page.
            if (File.Exists(path))
            {
                // OpenFile takes an array of paths, so the single recent file is wrapped in one.
                ef.OpenFile(new string[] { path });
            }
            else if (MsgForm.ShowQuestion(ML.GetText("Info_RecentFiles_ClearNotExists", "The file does not exist! Do you want to clear it?")) == DialogResult.Yes)
            {
                // When the user agrees, the path is dropped from the shared history list.
                HistoryFileList.Instance.Remove(path);
            }
        }
    }
}
