/*
 * Builds the help page of the File panel in code. The constructor creates a title, a version label
 * and three links stacked down the left side, then wires each link to its click handler. Reload
 * fills in the product name and version, so the version label stays empty until Reload is called.
 * The help and home page links open pages from AgentMgr, and the About link shows a modal About
 * box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PdfEditor.BLL.Configs;
using PdfEditor.Forms;
using PdfEditor.Utils;
using WUL.Ctrls;
using WUL.Localization;

namespace PdfEditor.Controls
{
    /// <summary>
    /// "Help" page of the File panel: product name and version, and links to the help, the home
    /// page and the About box.
    /// </summary>
    [ToolboxItem(true)]
    public class FileHelp : GUserControl, IFileTabControl
    {
        private GLabel lblTitle;
        private GLabel lblVersion;
        private GLinkLabel lnkHelp;
        private GLinkLabel lnkHomePage;
        private GLinkLabel lnkAbout;

        public FileHelp()
        {
            this.lblTitle = new GLabel();
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.lblTitle.ForeColor = SystemColors.ControlDarkDark;
            this.lblTitle.Location = new Point(26, 32);
            // Each visible text comes from ML.GetText by its key, with the English text passed
            // alongside.
            this.lblTitle.Text = ML.GetText("FileHelp_Title", "Help");
            this.lblVersion = new GLabel();
            this.lblVersion.AutoSize = true;
            // Left without text here, because Reload sets it.
            this.lblVersion.Location = new Point(29, 66);
            // The links sit 26 pixels apart at tops 100, 126 and 152, on the version label's x of
            // 29. NewLink has already added each one to GControls.
            this.lnkHelp = this.NewLink(ML.GetText("FileHelp_Help", "Help contents"), 100);
            this.lnkHomePage = this.NewLink(ML.GetText("FileHelp_HomePage", "Visit the home page"), 126);
            this.lnkAbout = this.NewLink(ML.GetText("FileHelp_About", "About"), 152);
            this.lnkHelp.LinkClicked += new GLinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            this.lnkHomePage.LinkClicked += new GLinkLabelLinkClickedEventHandler(this.lnkHomePage_LinkClicked);
            this.lnkAbout.LinkClicked += new GLinkLabelLinkClickedEventHandler(this.lnkAbout_LinkClicked);
            // Only the two labels are added here; the links were added when NewLink made them.
            this.GControls.Add(this.lblTitle);
            this.GControls.Add(this.lblVersion);
            this.Name = "FileHelp";
            // The minimum size of 300 by 200 is only stored here and exposed through
            // IFileTabControl.
            this.PageMininumSize = new Size(300, 200);
        }

        #region IFileTabControl 成员
        /// <summary>
        /// Stored for the IFileTabControl contract, but never read in this class.
        /// </summary>
        public object DataObject { get; set; }

        public void Reload()
        {
            // The product name and version are joined by one space, for example "Name 1.2".
            this.lblVersion.Text = string.Format("{0} {1}", CommonTools.GetProductName(), CommonTools.GetAppVersion());
        }

        public Size PageMininumSize { get; set; }
        #endregion

        private GLinkLabel NewLink(string text, int top)
        {
            GLinkLabel link = new GLinkLabel();
            link.AutoSize = true;
            link.Location = new Point(29, top);
            link.Text = text;
            this.GControls.Add(link);
            return link;
        }

        private void lnkHelp_LinkClicked(object sender, GLinkLabelLinkClickedEventArgs e)
        {
            CommonTools.OpenUrl(AgentMgr.HelpPage, false);
        }

        private void lnkHomePage_LinkClicked(object sender, GLinkLabelLinkClickedEventArgs e)
        {
            CommonTools.OpenUrl(AgentMgr.HomePage, false);
        }

        private void lnkAbout_LinkClicked(object sender, GLinkLabelLinkClickedEventArgs e)
        {
            // The using block disposes the About form once ShowDialog returns. FindForm supplies
            // the containing form as owner, or null if the page is not on a form.
            using (AboutForm about = new AboutForm())
            {
                about.ShowDialog(this.FindForm());
            }
        }
    }
}
