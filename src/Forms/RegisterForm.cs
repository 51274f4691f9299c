/*
 * Shows the registration dialog and keeps it in step with the shared RegisterMgr state. The
 * constructor picks one of two layouts from that state, and DoRegisterFormCheck decides whether to
 * show the dialog at all. The Register handler validates the e-mail, asks the manager to register
 * and closes the dialog on success. A Ctrl+Shift+F12 key chord reveals a button that clears the
 * registration.
 */
using System;
using System.Windows.Forms;
using WUL.Ctrls;
using WUL.Localization;

using PdfEditor.BLL;
using PdfEditor.BLL.Configs;
using PdfEditor.Utils;

namespace PdfEditor.Forms
{
    /// <summary>
    /// 注册窗口
    /// </summary>
    public partial class RegisterForm : BaseDialogForm
    {
        /// <summary>
        /// 不合法的email
        /// </summary>
        public const string Str_InvalidEmail = "Invalid licensed e-mail!";
        /// <summary>
        /// 注册成功
        /// </summary>
        public const string Str_RegSuccess = "Register successfully!";
        /// <summary>
        /// 注册失败
        /// </summary>
        public const string Str_RegFailed = "Register failed!";

        private RegisterMgr registerMgr;

        /// <summary>
        /// 创建新的<see cref="RegisterForm"/>实例
        /// </summary>
        public RegisterForm()
        {
            InitializeComponent();

            registerMgr = RegisterMgr.Singleton;
            // When registered, the stored e-mail and code are shown read-only and only Close is
            // offered. Close and Free Trial share the same spot in the layout, so exactly one of
            // them is visible in each mode.
            if (registerMgr.Registered)
            {
                edtEmail.Text = registerMgr.Email;
                edtCode.Text = registerMgr.RegCode;

                edtEmail.ReadOnly = true;
                edtCode.ReadOnly = true;

                btnLater.Visible = false;
                btnRegister.Visible = false;
                btnOrder.Visible = false;

                btnClose.Visible = true;
            }
            else
            {
                btnClose.Visible = false;
            }

            this.Icon = GetAppIcon();
        }

        /// <summary>
        /// 执行注册窗口检查
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static bool DoRegisterFormCheck(IWin32Window owner)
        {
            // No form is built when the product is already registered.
            if (!RegisterMgr.Singleton.Registered) // 没有注册过
            {
                RegisterForm frm = new RegisterForm();
                // Without an owner, the dialog centres on the screen rather than on a parent
                // window.
                if (owner == null)
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                }

                frm.ShowDialog(owner);

                frm.Close();

                // The result comes from the manager, not from the dialog result. Leaving through
                // Free Trial also sets OK, so this still yields false unless registration
                // succeeded.
                return RegisterMgr.Singleton.Registered;
            }
            else // 已经是注册状态
            {
                return true;
            }
        }

        /// <summary>
        /// 当控件已经被加载时执行的操作
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The link text is replaced at load time, and its click handler opens whatever text
            // the label holds at that moment.
            llblSupportPage.Text = AgentMgr.SupportPage;
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            // Guards against registering a second time, even though the button is hidden in
            // registered mode.
            if (registerMgr.Registered)
            {
                return;
            }

            string email = edtEmail.Text.Trim();
            string code = edtCode.Text.Trim();
            // Only the e-mail is validated here; the trimmed code goes unchecked to
            // DoRegistration, with an empty string as the second argument.
            if (!CommonTools.CheckEmail(email))
            {
                MsgForm.ShowMsg(this, ML.GetText("Info_Email_Invalid", Str_InvalidEmail));
                edtEmail.Focus();
                return;
            }

            if (registerMgr.DoRegistration(email, string.Empty, code))
            {
                MsgForm.ShowMsg(this, ML.GetText("Info_Register_Success", Str_RegSuccess));
                // Setting DialogResult ends a modal dialog, while a modeless one has to be closed
                // explicitly.
                if (this.Modal)
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    this.Close();
                }

                // The jump page opens only after a successful registration, once the dialog has
                // been told to close.
                if (AgentMgr.Jump)
                {
                    CommonTools.OpenUrl(AgentMgr.RegJumpPage);
                }
            }
            else
            {
                MsgForm.ShowMsg(this, ML.GetText("Info_Register_Failed", Str_RegFailed));
            }
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            CommonTools.OpenUrl(AgentMgr.OrderPage);
        }

        private void btnLater_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void gLinkLabel1_Click(object sender, EventArgs e)
        {
            CommonTools.OpenUrl(llblSupportPage.Text);
        }

        private void RegisterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnCancelReg_Click(object sender, EventArgs e)
        {
            registerMgr.DoUnregistered();
        }

        private void RegisterForm_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is enabled in the designer, so this fires even when an edit box has
            // focus.
            if (e.Control && e.Shift && e.KeyCode == Keys.F12) // 显示/隐藏取消注册按钮
            {
                btnCancelReg.Visible = !btnCancelReg.Visible;
            }
        }
    }
}
