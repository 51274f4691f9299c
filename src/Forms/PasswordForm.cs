/*
 * Dialog that asks for a document password, with a prompt chosen by whether this is a retry and
 * which kind of password is wanted. The constructors only store the file name, retry flag,
 * password type and optional Cancel caption. The Load handler turns these into the prompt text,
 * and the FormClosed handler copies the typed text into UserPassword, so callers read it after
 * ShowDialog returns. CheckOwnerPassword shows the form again and again until the owner password
 * authenticates or the user dismisses it.
 */
using System;
using System.Windows.Forms;
using PdfEditor;
using WUL.Localization;
using PdfEditor.BLL;

namespace PdfEditor.Forms
{
	public class PasswordForm : BaseDialogForm
	{
		private System.ComponentModel.IContainer components;
		private WUL.Ctrls.GButton btnOK;
		private WUL.Ctrls.GButton btnCancel;
		private WUL.Ctrls.GLabel gLabel1;
		private WUL.Ctrls.GEdit gEditPassword;
		private WUL.Ctrls.GLabel lblFileName;
		private WUL.Ctrls.GImage gImage;
		
		/// <summary>
		/// These fields are set only by the constructors and read only in the Load handler, so
		/// changing them after the form has loaded does not change the prompt.
		/// </summary>
		private string fileName;
		private bool retry;
		private PasswordType pwdType;
		private string cancelText;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.btnOK = new WUL.Ctrls.GButton();
			this.btnCancel = new WUL.Ctrls.GButton();
			this.gLabel1 = new WUL.Ctrls.GLabel();
			this.lblFileName = new WUL.Ctrls.GLabel();
			this.gEditPassword = new WUL.Ctrls.GEdit();
			this.gImage = new WUL.Ctrls.GImage();
			((System.ComponentModel.ISupportInitialize)(this.gImage)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(173, 110);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(108, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(287, 110);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(108, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// gLabel1
			// 
			this.gLabel1.AutoSize = true;
			this.gLabel1.Location = new System.Drawing.Point(73, 67);
			this.gLabel1.Name = "gLabel1";
			this.gLabel1.Size = new System.Drawing.Size(57, 13);
			this.gLabel1.TabIndex = 0;
			this.gLabel1.TabStop = false;
			this.gLabel1.Text = "Password:";
			// 
			// lblFileName
			// 
			this.lblFileName.Location = new System.Drawing.Point(73, 18);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(312, 43);
			this.lblFileName.TabIndex = 0;
			this.lblFileName.TabStop = false;
			this.lblFileName.Text = "File Name";
			// 
			// gEditPassword
			// 
			this.gEditPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.gEditPassword.Location = new System.Drawing.Point(136, 64);
			this.gEditPassword.Name = "gEditPassword";
			this.gEditPassword.PasswordChar = '*';
			this.gEditPassword.Size = new System.Drawing.Size(214, 20);
			this.gEditPassword.TabIndex = 0;
			this.gEditPassword.TabStop = true;
			// 
			// gImage
			// 
			this.gImage.Location = new System.Drawing.Point(19, 18);
			this.gImage.Name = "gImage";
			this.gImage.Size = new System.Drawing.Size(45, 45);
			this.gImage.SkinName = "IconWarning";
			this.gImage.TabIndex = 0;
			this.gImage.TabStop = false;
			// 
			// PasswordForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(402, 146);
			this.GControls.Add(this.btnOK);
			this.GControls.Add(this.btnCancel);
			this.GControls.Add(this.gLabel1);
			this.GControls.Add(this.lblFileName);
			this.GControls.Add(this.gEditPassword);
			this.GControls.Add(this.gImage);
			this.Name = "PasswordForm";
			this.ShowIcon = false;
			this.Text = "Password";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PasswordForm_FormClosed);
			this.Load += new System.EventHandler(this.PasswordForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.gImage)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        public PasswordForm(string fileName,bool retry)
		{
		    InitializeComponent();
			this.fileName = fileName;
			this.retry = retry;
		}

        public PasswordForm(string fileName, bool retry, PasswordType pwdType, string cancelText)
            : this(fileName, retry)
        {
            this.pwdType = pwdType;
            this.cancelText = cancelText;
        }

        /// <summary>
        /// Leaves cancelText null, so the Cancel button keeps its designer caption.
        /// </summary>
        public PasswordForm(string fileName, bool retry, PasswordType pwdType)
            : this(fileName, retry)
        {
            this.pwdType = pwdType;
        }


        /// <summary>
        /// Filled when the form closes, whatever the dialog result, so it also holds the typed text
        /// after Cancel; it is empty until then.
        /// </summary>
        public string UserPassword
        {
            get;
            private set;
        }

        public static void CheckOwnerPassword(EditorProj editorProj)
        {
            if (editorProj.NeedOwnerPwd)
            {
                DialogResult result;

                bool retry = false;
                // Each pass creates a fresh dialog. The first pass has retry false, so the prompt
                // names the file; later passes show the incorrect-password text. A successful
                // AuthenticateOwner breaks out with result still OK, while Cancel or the close box
                // ends the loop through the while test.
                do
                {
                    using (PasswordForm f = new PasswordForm(System.IO.Path.GetFileName(editorProj.FileName), retry, PasswordType.Owner))
                    {
                        result = f.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            string pwd = f.UserPassword;
                            if (editorProj.Document.AuthenticateOwner(pwd))
                            {
                                break;
                            }
                            else
                            {
                                // The result is still OK, so the loop repeats and the next dialog
                                // opens in retry mode.
                                retry = true;
                            }
                        }
                    }
                    
                } while (result == DialogResult.OK);

                if (result == DialogResult.OK)
                {
                    editorProj.NeedOwnerPwd = true;
                }
            }
            else
            {
                editorProj.NeedOwnerPwd = true;
            }
        }

        private void PasswordForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, including Cancel and the window's close box.
            UserPassword = gEditPassword.Text;
        }

        private void PasswordForm_Load(object sender, EventArgs e)
        {
            
            // Retry messages leave out the file name. A first attempt puts the quoted name before
            // the text, e.g. fileName "a.pdf" with Owner gives "\"a.pdf\" is protected. Please
            // enter the permission password to enable editing."
            if (retry)
            {
                if (pwdType == PasswordType.Unknow)
                {
                    lblFileName.Text = string.Format("{0}",
                        ML.GetText("Info_PasswordRetryDescription_Unkown", "The password is incorrect, please enter the correct one."));
                }
                else if (pwdType == PasswordType.Both)
                {
                    lblFileName.Text = string.Format("{0}",
                        ML.GetText("Info_PasswordDescription_Owner", "Please enter permission password."));
                }
                else if (pwdType == PasswordType.Owner)
                {
                    lblFileName.Text = string.Format("{0}",
                        ML.GetText("Info_OwnerPasswordRetryDescription", "Incorrect password, enable editing failed. Please enter corrent permission password."));
                }
                else 
                {
                    lblFileName.Text = string.Format("{0}",
                        ML.GetText("Info_PasswordRetryDescription", "The open password is incorrect, please enter the correct one."));
                }
                
            }
            else
            {
                // Both has no case of its own here and falls through to the open-password text.
                if (pwdType == PasswordType.Unknow)
                {
                    lblFileName.Text = string.Format("\"{0}\" {1}", fileName,
                        ML.GetText("Info_PasswordDescription_Unkown", "is protected.Please enter correct password."));
                }
                else if (pwdType == PasswordType.Owner)
                {
                    lblFileName.Text = string.Format("\"{0}\" {1}", fileName,
                        ML.GetText("Info_OwnerPasswordDescription", "is protected. Please enter the permission password to enable editing."));
                }
                else 
                {
                    lblFileName.Text = string.Format("\"{0}\" {1}", fileName,
                        ML.GetText("Info_PasswordDescription", "is protected.Please enter correct document open password."));
                }
            }

            // A null or empty cancelText keeps the designer caption "Cancel".
            if (!string.IsNullOrEmpty(cancelText))
            {
                btnCancel.Text = cancelText;
            }
        }
    }
}
