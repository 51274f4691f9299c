using System;
using System.Text;
using System.Net.Mail;
using System.Net;
using System.ComponentModel;

namespace PdfEditor.Utils
{
    /// <summary>
    /// It is a mail client that can send mail by sending an email through a smtp server
    /// How to USE it?
    /// <see cref="SendMailSync"/>
    /// </summary>
    public class NetworkMail
    {
        /// <summary>
        /// send mail by smtp server. Result return from callback:smtpSendCompleted
        /// <param name="fromAddr">from mail address </param>
        /// <param name="fromPwd">the password of from mail address</param>
        /// <param name="toAddr">송신이메일주소</param>
        /// <param name="subject">메일본문제목</param>
        /// <param name="body">메일본문</param>
        /// <param name="file">첨부파일, 여러개일때 , 콤마로 분리한다.(ex:c:\1.pdf,c:\2.pdf)</param>
        /// <param name="smtpSendCompleted">The callback handler</param>
        /// </summary>
        public static System.Net.Mail.SmtpClient SendMailSync(string fromAddr, string fromPwd, string toAddr, string subject, string body, string file, SendCompletedEventHandler smtpSendCompleted)
        {
            System.Net.Mail.SmtpClient client = null;
            try
            {
                MailMessage message = CreateMailMessage(fromAddr, toAddr, subject, body, file);
                client = CreateSmtpClient(fromAddr, fromPwd);
                // The handler is attached before SendAsync is called, so it is in place for
                // completion.
                client.SendCompleted += smtpSendCompleted;
                client.SendAsync(message, null);
            }
            catch (Exception exp)
            {
                // If setup or start fails, the caller gets null. The same callback is then invoked
                // directly, with a null sender, the exception and Cancelled set to true.
                client = null;
                smtpSendCompleted(null, new AsyncCompletedEventArgs(exp, true,null));
            }
            return client;
        }
        /// <summary>
        /// sending mail
        /// </summary>
        /// <param name="fromAddr">from mail address</param>
        /// <param name="fromPwd">the password of from mail address</param>
        /// <param name="toAddr">to addr</param>
        /// <param name="subject">subject of mail</param>
        /// <param name="body">the body of mail</param>
        /// <param name="file">attached files, file path list ',' split ex(c:\a.txt,d:\b.txt)</param>
        /// <returns>true if the mail was sent</returns>
        public static bool SendMail(string fromAddr, string fromPwd, string toAddr, string subject, string body, string file)
        {
            bool ret = false;
            try
            {
                MailMessage message = CreateMailMessage(fromAddr, toAddr, subject, body, file);

                SmtpClient client = CreateSmtpClient(fromAddr, fromPwd);
                client.Send(message);

                ret = true;
            }
            catch
            {
                // Any failure yields false, and the exception is not passed on.
                ret = false;
            }
            return ret;
        }

        private static SmtpClient CreateSmtpClient(string fromAddr, string fromPwd)
        {
            // The login name and host come from the sender address, so name@domain logs in as name
            // to smtp.domain. An address without '@' throws IndexOutOfRangeException.
            string[] szArray = fromAddr.Split(new char[] { '@' });

            SmtpClient client = new SmtpClient(string.Format("smtp.{0}", szArray[1]))
            {

                UseDefaultCredentials = false,
                EnableSsl = true,
                DeliveryMethod = SmtpDeliveryMethod.Network,
                Credentials = new NetworkCredential(szArray[0], fromPwd)
            };
            return client;
        }


        private static MailMessage CreateMailMessage(string fromAddr, string toAddr, string subject, string body, string file)
        {
            MailMessage message = new MailMessage(fromAddr, toAddr, subject, body);
            message.SubjectEncoding = Encoding.Default;
            message.BodyEncoding = Encoding.Default;
            message.Priority = MailPriority.High;

            if (!string.IsNullOrEmpty(file))
            {
                // Paths are split on every comma, so a path that itself contains a comma cannot be
                // attached. Spaces after a comma stay part of the next path.
                string[] files = file.Split(new char[] { ',' });

                foreach (string szFile in files)
                {
                    Attachment data = new Attachment(szFile);
                    message.Attachments.Add(data);
                }
            }

            return message;
        }
    }

}
