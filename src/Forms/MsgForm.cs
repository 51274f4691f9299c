/*
 * Shows a skinned modal message box built at run time: static helpers pick a button set and icon,
 * create a MsgForm inside a using block and call an instance ShowMsg. ShowMsg has InitButton fill
 * the btns array, sizes the form to the text with TexttoFormSize, lays the buttons out from the
 * right edge and wires each to MessageButton_Click, which maps the clicked caption back to a
 * DialogResult. The caption strings are the shared state tying InitButton to MessageButton_Click,
 * so any change to them must happen before ShowMsg runs. Any exception while building or showing
 * the dialog is traced and returned as DialogResult.None.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

using WUL.Ctrls;
using WUL.Localization;

namespace PdfEditor.Forms

{
    public class MsgForm : GHostForm
    {
        public MsgForm()
        {
            InitializeComponent();

            this.Icon = this.GetAppIcon();
        }

        /// <summary>
        /// The designer hides the check box; only this constructor can make it visible, and it does
        /// not call GetAppIcon.
        /// </summary>
        public MsgForm(bool checkBoxVisible)
        {
            InitializeComponent();

            this.chbxShow.Visible = checkBoxVisible;
        }

        /// <summary>
        /// Rebuilt by InitButton on each ShowMsg call; ShowMsg then positions each entry in array
        /// order, starting at the right edge and moving left.
        /// </summary>
        private GButton[] btns;

        /// <summary>
        /// MessageButton_Click compares button text with these strings to choose the DialogResult, so a button
        /// whose text matches none of them sets no result.
        /// </summary>
        private string okString = "OK";
        private string cancelString = "Cancel";
        private string abortString = "Abort";
        private string igoreString = "Ignore";
        private string retryString = "Retry";
        private string yesString = "Yes";
        private string noString = "No";
        

        #region static method
        /// <summary>
        /// True only when the result is Yes; No, Escape, closing the window, or an exception (None)
        /// all give false.
        /// </summary>
        public static bool Question(string format, params object[] args)
        {
            return ShowQuestion(format, args) == DialogResult.Yes;
        }

        /// <summary>
        /// Always returns false once the warning is closed, whatever the user clicked.
        /// </summary>
        public static bool Warning(string format, params object[] args)
        {
            ShowWarning(format, args);
            return false;
        }

        /// <summary>
        /// show Msg at the center of parent window 
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="s"></param>
        public static void ShowMsg(Form owner, string s)
        {
            // The using block disposes the form after the modal dialog returns, so every call
            // builds a fresh form.
            using (MsgForm f = new MsgForm())
            {
                f.ShowMsg(owner, s, MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Evaluated once, when the class is first used; later calls keep that value unless the
        /// field is reassigned.
        /// </summary>
        public static string MessageTitle = ML.GetText("Info_AppName", "Syromex PDF Editor");

        /// <summary>
        /// show Msg at the screen center 
        /// </summary>
        /// <param name="s"></param>
        public static void ShowMsg(string s)
        {
            using (MsgForm f = new MsgForm())
            {
                f.ShowMsg(s, MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        public static void ShowMsg(string format, params object[] args)
        {
            // string.Format runs before any form exists, so a malformed format string throws
            // FormatException to the caller instead of being traced. A call with one string
            // argument binds to ShowMsg(string) and skips formatting.
            ShowMsg(string.Format(format, args));
        }

        public static void ShowWarning(Form owner, string s)
        {
            using (MsgForm f = new MsgForm())
            {
                // MessageBoxIcon.Warning has the same value as Exclamation, which InitImageIcon
                // maps to the warning image.
                f.ShowMsg(owner, s, MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public static void ShowSuccessInfo(Form owner, string s)
        {
            using (MsgForm f = new MsgForm())
            {
                // InitImageIcon maps MessageBoxIcon.None to the success image.
                f.ShowMsg(owner, s, MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        public static void ShowWarning(string s)
        {
            using (MsgForm f = new MsgForm())
            {
                f.ShowMsg(s, MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public static void ShowWarning(string format, params object[] args)
        {
            ShowWarning(string.Format(format, args));
        }

        public static void ShowError(Form owner, string s)
        {
            using (MsgForm f = new MsgForm())
            {
                // MessageBoxIcon.Error has the same value as Hand, which InitImageIcon maps to the
                // error image.
                f.ShowMsg(owner, s, MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static void ShowError(string s)
        {
            using (MsgForm f = new MsgForm())
            {
                f.ShowMsg(s, MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static void ShowError(string format, params object[] args)
        {
            ShowError(string.Format(format, args));
        }

        public static DialogResult ShowQuestion(Form owner, string s)
        {
            using (MsgForm f = new MsgForm())
            {
                return f.ShowMsg(owner, s, MessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
        }

        public static DialogResult ShowQuestion(string s)
        {
            using (MsgForm f = new MsgForm())
            {
                return f.ShowMsg(s, MessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
        }

        public static DialogResult ShowYesNoCancel(Form owner, string msg)
        {
            using (MsgForm f = new MsgForm())
            {
                // With YesNoCancel, Enter gives Yes and Escape gives Cancel, per the Accept and
                // Cancel buttons InitButton assigns.
                return f.ShowMsg(owner, msg, MessageTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            }
        }

        public static DialogResult ShowQuestion(Form owner, string msg, out bool notShowAgain)
        {
            using (MsgForm dlg = new MsgForm(true))
            {
                DialogResult result = dlg.ShowMsg(owner, msg, MessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Read before the using block disposes the dialog; MsgForm_Load clears the box on
                // each showing, so the value reflects only this one.
                notShowAgain = dlg.CheckBoxChecked;
                return result;
            }
        }

        public static DialogResult ShowQuestion(string msg, out bool notShowAgain)
        {
            using (MsgForm dlg = new MsgForm(true))
            {
                DialogResult result = dlg.ShowMsg(msg, MessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                notShowAgain = dlg.CheckBoxChecked;
                return result;
            }
        }

        public static DialogResult ShowOKCancel(Form owner, string msg)
        {
            using (MsgForm f = new MsgForm())
            {
                return f.ShowMsg(owner, msg, MessageTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            }
        }

        public static DialogResult ShowOKCancel(Form owner, string msg, string okStr, string cancelStr)
        {
            using (MsgForm f = new MsgForm())
            {
                // A null or empty string keeps the default caption. The replacement also becomes
                // the text MessageButton_Click matches against.
                if (!string.IsNullOrEmpty(okStr))
                {
                    f.okString = okStr;
                }
                if (!string.IsNullOrEmpty(cancelStr))
                {
                    f.cancelString = cancelStr;
                }
                // InitButton copies okString and cancelString into the captions, so they must be
                // replaced before this call.
                return f.ShowMsg(owner, msg, MessageTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            }
        }

        public static bool Confirm(string s, params object[] args)
        {
            // Same test as Question: true only for Yes.
            return ShowQuestion(s, args) == DialogResult.Yes;
        }

        public static DialogResult ShowQuestion(string format, params object[] args)
        {
            return ShowQuestion(string.Format(format, args));
        }
        #endregion


        /// <summary>
        /// get or set the form title
        /// </summary>
        public String Title
        {
            // MsgForm_Load copies this into the window caption, so it has to be set before the
            // form is shown; both ShowMsg overloads do that.
            get;
            set;
        }

        /// <summary>
        /// get the Don't show this message again CheckedBox status
        /// </summary>
        public bool CheckBoxChecked
        {
            get
            {
                return chbxShow.Checked;
            }
        }

        #region ShowMsg
        /// <summary>
        /// show message box at the center of its owner's position.
        /// </summary>
        /// <param name="owner">its owner</param>
        /// <param name="msg">the message's content</param>
        /// <param name="btn">the its button set</param>
        /// <param name="icon">the message box with some images</param>
        /// <returns></returns>
        public DialogResult ShowMsg(Form owner, string msg, string title, MessageBoxButtons btn, MessageBoxIcon icon)
        {
            // With no owner there is no parent to center on, so the form falls back to the screen
            // center.
            if (owner != null)
            {
                this.StartPosition = FormStartPosition.CenterParent;
            }
            else
            {
                this.StartPosition = FormStartPosition.CenterScreen;
            }
            try
            {
                // Must run first: the placement loop below reads btns.
                InitButton(btn);

                this.Title = title;
                lbMsg.Text = msg;
                // Resizing comes before button placement because the button coordinates are taken
                // from the updated ClientSize.
                TexttoFormSize(msg);
                int i = 0;
                foreach (GButton b in btns)
                {
                    i++;
                    // With ClientSize 402x143 unchanged, btns[0] goes to x=314, btns[1] to 234 and
                    // btns[2] to 154, all at y=114; each later button sits 80 pixels left of the
                    // one before.
                    b.Location = new Point(ClientSize.Width - 8 - i * 80, ClientSize.Height - 29);
                    b.Click += new System.EventHandler(MessageButton_Click);
                    this.GControls.Add(b);
                }
                this.InitImageIcon(icon);

                // Blocks until a button or closing the window ends the dialog; the result is then
                // read from DialogResult.
                this.ShowDialog(owner);
                return this.DialogResult;
            }
            catch (System.Exception ex)
            {
                // Failures are only traced; callers get DialogResult.None, which none of the Yes
                // checks accept.
                System.Diagnostics.Trace.WriteLine(ex.Message);
                return DialogResult.None;
            }
        }

        /// <summary>
        /// show message box
        /// </summary>
        /// <param name="msg">the message's content</param>
        /// <param name="btn">the its button set</param>
        /// <param name="icon">the message box with some images</param>
        /// <returns></returns>
        public DialogResult ShowMsg(string msg, string title, MessageBoxButtons btn, MessageBoxIcon icon)
        {
            // Same steps as the owner overload, but always centered on the screen and shown
            // without an owner.
            this.StartPosition = FormStartPosition.CenterScreen;
            try
            {
                InitButton(btn);

                this.Title = title;
                this.lbMsg.Text = msg;
                TexttoFormSize(msg);
                int i = 0;
                foreach (GButton b in btns)
                {
                    i++;
                    b.Location = new Point(ClientSize.Width - 8 - i * 80, ClientSize.Height - 29);
                    b.Click += new System.EventHandler(MessageButton_Click);
                    this.GControls.Add(b);
                }
                this.InitImageIcon(icon);

                this.ShowDialog();
                return this.DialogResult;
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
                return DialogResult.None;
            }
        }
        #endregion

        /// <summary>
        /// the form adapts it's size by msg's length
        /// </summary>
        /// <param name="msg"></param>
        private void TexttoFormSize(string msg)
        {
            // MeasureString gives the text's unwrapped extent; width times height over the label
            // width estimates the wrapped height, and one more line height is added. Example at
            // the designer label size 309x73: a 1545x14 measure gives 1545*14/309+14 = 84, which
            // is over 73, so the form grows by 11. The form only ever grows, and lbMsg, anchored
            // on all sides, grows with it.
            SizeF size = lbMsg.CreateGraphics().MeasureString(msg, lbMsg.Font);

            int textBoxWidth = lbMsg.Width;
            double result = (float)size.Width * size.Height / (float)textBoxWidth + size.Height;
            if (result > lbMsg.Height)
            {
                this.Height += (int)Math.Ceiling(result) - lbMsg.Height;
            }

        }

        private void InitImageIcon(System.Windows.Forms.MessageBoxIcon icon)
        {
            // Error and Stop share Hand's value, Warning shares Exclamation's, and Information
            // shares Asterisk's, so each defined icon has a case below; this default remains only
            // for values outside the enum.
            string key = "InfoImage";
            switch (icon)
            {
                case System.Windows.Forms.MessageBoxIcon.None:
                    key = "IconSuccess";
                    break;
                case MessageBoxIcon.Hand:
                    key = "IconError";
                    break;
                case MessageBoxIcon.Asterisk:
                    key = "IconInfo";
                    break;
                case MessageBoxIcon.Question:
                    key = "IconQuestion";
                    break;
                case MessageBoxIcon.Exclamation:
                    key = "IconWarning";
                    break;
                default:
                    break;
            }
            imageIcon.SkinName = key;
        }

        //return the desired result to ShowMsg method
        public void MessageButton_Click(object sender, System.EventArgs e)
        {
            // Captions are compared in the order below, so if two caption strings are made equal
            // the earlier branch wins; a caption matching none of them leaves DialogResult
            // unchanged.
            GButton b = (GButton)sender;
            if (b != null)
            {
                if (b.Text == okString)
                {
                    DialogResult = DialogResult.OK;
                }
                else if (b.Text == cancelString)
                {
                    DialogResult = DialogResult.Cancel;
                }
                else if (b.Text == abortString)
                {
                    DialogResult = DialogResult.Abort;
                }
                else if (b.Text == retryString)
                {
                    DialogResult = DialogResult.Retry;
                }
                else if (b.Text == igoreString)
                {
                    DialogResult = DialogResult.Ignore;
                }
                else if (b.Text == yesString)
                {
                    DialogResult = DialogResult.Yes;
                }
                else if (b.Text == noString)
                {
                    DialogResult = DialogResult.No;
                }
            }

        }

        /// <summary>
        /// initialize the button with the right name according the MessageBoxButtons
        /// </summary>
        /// <param name="btn"></param>
        public void InitButton(MessageBoxButtons btn)
        {
            // Each case fills btns in right-to-left display order. For two or three buttons the
            // last entry is AcceptButton and the first is CancelButton, so Enter picks OK, Retry,
            // Yes or Abort and Escape picks Cancel, No or Ignore.
            switch (btn)
            {
                case System.Windows.Forms.MessageBoxButtons.OK:
                    btns = new GButton[] { new GButton() };
                    // The caption comes from the enum name, "OK", not from okString;
                    // MessageButton_Click matches it only while okString keeps its default.
                    btns[0].Text = btn.ToString();
                    // One button serves as the target for both Enter and Escape.
                    this.CancelButton = this.AcceptButton = btns[0];
                    break;
                case System.Windows.Forms.MessageBoxButtons.OKCancel:
                case System.Windows.Forms.MessageBoxButtons.RetryCancel:
                case System.Windows.Forms.MessageBoxButtons.YesNo:
                    btns = new GButton[] { new GButton(), new GButton() };
                    if (btn == System.Windows.Forms.MessageBoxButtons.OKCancel)
                    {
                        btns[0].Text = this.cancelString;
                        btns[1].Text = this.okString;
                    }
                    else if (btn == System.Windows.Forms.MessageBoxButtons.RetryCancel)
                    {
                        btns[0].Text = this.cancelString;
                        btns[1].Text = this.retryString;
                    }
                    else if (btn == System.Windows.Forms.MessageBoxButtons.YesNo)
                    {
                        btns[0].Text = this.noString;
                        btns[1].Text = this.yesString;
                    }
                    this.AcceptButton = btns[1];
                    this.CancelButton = btns[0];
                    break;
                case System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore:
                case System.Windows.Forms.MessageBoxButtons.YesNoCancel:
                    btns = new GButton[] { new GButton(), new GButton(), new GButton() };
                    if (btn == System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore)
                    {
                        btns[0].Text = this.igoreString;
                        btns[1].Text = this.retryString;
                        btns[2].Text = this.abortString;
                    }
                    else if (btn == System.Windows.Forms.MessageBoxButtons.YesNoCancel)
                    {
                        btns[0].Text = this.cancelString;
                        btns[1].Text = this.noString;
                        btns[2].Text = this.yesString;
                    }
                    this.AcceptButton = btns[2];
                    this.CancelButton = btns[0];
                    break;
                default:
                    // Other values leave btns as it was; on a new form it is still null, so the
                    // placement loop in ShowMsg throws and the caught exception yields None.
                    break;
            }
        }

        /// <summary>
        /// show chbxShow Checkbox "don't show" unchecked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MsgForm_Load(object sender, EventArgs e)
        {
            // Cleared on every showing, so CheckBoxChecked reports only the current dialog.
            chbxShow.Checked = false;
            this.Text = this.Title;
        }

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
        /// pnlContent fills the client area above a 30-pixel bottom padding; ShowMsg places the
        /// buttons at ClientSize.Height - 29 inside that strip, beside chbxShow.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MsgForm));
            this.imageIcon = new WUL.Ctrls.GImage();
            this.lbMsg = new WUL.Ctrls.GLabel();
            this.pnlContent = new WUL.Ctrls.GPanel();
            this.chbxShow = new WUL.Ctrls.GCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.imageIcon)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageIcon
            // 
            this.imageIcon.BackColor = System.Drawing.Color.Transparent;
            this.imageIcon.ErrorImage = ((System.Drawing.Image)(resources.GetObject("imageIcon.ErrorImage")));
            this.imageIcon.InitialImage = ((System.Drawing.Image)(resources.GetObject("imageIcon.InitialImage")));
            this.imageIcon.Location = new System.Drawing.Point(17, 31);
            this.imageIcon.Name = "imageIcon";
            this.imageIcon.Size = new System.Drawing.Size(45, 45);
            this.imageIcon.SkinName = "InfoImage";
            this.imageIcon.TabIndex = 0;
            this.imageIcon.TabStop = false;
            // 
            // lbMsg
            // 
            this.lbMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbMsg.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMsg.Location = new System.Drawing.Point(81, 18);
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.Size = new System.Drawing.Size(309, 73);
            this.lbMsg.TabIndex = 0;
            this.lbMsg.TabStop = false;
            // 
            // pnlContent
            // 
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.GControls.Add(this.lbMsg);
            this.pnlContent.GControls.Add(this.imageIcon);
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(402, 113);
            this.pnlContent.TabIndex = 0;
            this.pnlContent.TabStop = false;
            // 
            // chbxShow
            // 
            this.chbxShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chbxShow.AutoSize = true;
            this.chbxShow.Location = new System.Drawing.Point(18, 118);
            this.chbxShow.Name = "chbxShow";
            this.chbxShow.Size = new System.Drawing.Size(173, 17);
            this.chbxShow.TabIndex = 0;
            this.chbxShow.TabStop = true;
            this.chbxShow.Text = "Don't show this message again";
            this.chbxShow.Visible = false;
            // 
            // MsgForm
            // 
            this.AllowTransparency = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(402, 143);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.FullSkin = true;
            this.GControls.Add(this.pnlContent);
            this.GControls.Add(this.chbxShow);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MsgForm";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 30);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.SkinName = "SkinForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Message";
            this.Load += new System.EventHandler(this.MsgForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imageIcon)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private WUL.Ctrls.GImage imageIcon;
        private WUL.Ctrls.GLabel lbMsg;
        private WUL.Ctrls.GPanel pnlContent;
        /// <summary>
        /// Visible only through MsgForm(true); read back through CheckBoxChecked.
        /// </summary>
        private WUL.Ctrls.GCheckBox chbxShow;
    }
}
