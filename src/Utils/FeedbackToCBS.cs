/*
 * Sends a product feedback message by mail through a native mail library, after first downloading
 * the SMTP server settings from a web endpoint. A public SendMailToCBS call stores the sender,
 * recipient, product id, text, attachment list and feedback kind in fields, then starts an
 * asynchronous download. The completion handler parses the returned XML into host, user, password
 * and port fields, and OnDone then calls SendMail. SendMail decodes those settings, logs in, sets
 * addresses, attachments, subject and body through the native calls, sends, and reports success or
 * failure through the SendEmailComplete event.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Net;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace PdfEditor.Utils
{
    public class FeedbackToCBS
    {
        #region Const Field
        private const string dllPath = "VanMail.dll";
        private string hostName = string.Empty;
        private string userName = string.Empty;
        private string password = string.Empty;
        private string userMail = string.Empty;
        private string content = string.Empty;
        private string affixPath = string.Empty;
        private string cbsMail = string.Empty;
        private string port = string.Empty;
        private int pId;
        private FeedbackState feedSate;

        /// <summary>
        /// Entries are indexed in FeedbackState order, and GeneratedMailHeaders takes the same
        /// index from this array and from cbsShowEffect.
        /// </summary>
        private static string[] databaseSourcefield = {"client:contact", "client:error", " client:tips"};
        private static string[] cbsShowEffect = {"Contact request from product", "Error Report", "Tips from product"};
        /// <summary>
        /// AutoCode XORs each character of the decoded settings with the key character at the same
        /// position, so the key repeats every key.Length characters.
        /// </summary>
        private static string key = "YOUR_XOR_KEY";
        private const string formatSubject = "T#{0}#{1}#{2}#{3}";
        private string urlPath = @"http://support.vendor.example/interface.php?m=smtpinfo";
        #endregion

        #region Enum
        public enum FeedbackState
        {
            Feedback,
            ProductError,
            Tips
        }
        #endregion

        #region Event Handler

        public delegate void SendEmailHandler(bool success);
        /// <summary>
        /// Backing delegate for the event; SendMail and the download handler invoke it directly
        /// after a null check, so having no subscriber is allowed.
        /// </summary>
        private SendEmailHandler sendEmailComplete;
        public event SendEmailHandler SendEmailComplete
        {
            add { sendEmailComplete += value; }
            remove { sendEmailComplete -= value; }
        }
        #endregion

        #region Dll import
        /// <summary>
        /// Each native function takes strings as BSTR pointers from Marshal.StringToBSTR, which
        /// callers free with FreeBSTR after the call; Login and Send treat a negative return as
        /// failure.
        /// </summary>
        [DllImport(dllPath)]
        private static extern int Login(IntPtr mailServer, IntPtr userName, IntPtr password, int nPort);

        [DllImport(dllPath)]
        private static extern void SetAddress(IntPtr userMail, IntPtr cbsMail);

        [DllImport(dllPath)]
        private static extern void RemoveAllAffix();

        [DllImport(dllPath)]
        private static extern bool AddAffixPath(IntPtr affixPath);

        [DllImport(dllPath)]
        private static extern void SetMail(IntPtr subject, IntPtr content);

        [DllImport(dllPath)]
        private static extern int Send();
        #endregion

        // Web client
        private WebClient webClient;

        /**
         * Constructor
         * */
        public FeedbackToCBS()
        {
            // One WebClient serves every request; CheckUrl re-attaches its completion handler on
            // each call.
            webClient = new WebClient();
        }

        /**
         * Send to CBS
         * @param data user mail
         * @param data cbs mail
         * @param a,v Specified PID of the product
         * @param data Text of mail
         * */
        public void SendMailToCBS(string userMail, string cbsMail,
                                  int PID, string content, FeedbackState freebackState)
        {
            // Passes an empty attachment path, so SendMail skips all attachment handling.
            SendMailToCBS(userMail, cbsMail, PID, content, string.Empty, freebackState);
        }

        /**
         * Send to CBS
         * @param data user mail
         * @param data cbs mail
         * @param a,v Specified PID of the product
         * @param data Text of mail
         * @param data Affix File path
         * */
        public void SendMailToCBS(string userMail, string cbsMail,
                                  int PID, string content, string affixPath,FeedbackState feebackState)
        {
            // The values are kept in fields because the mail is only sent later, from the download
            // completion callback; a second call before that overwrites them.
            this.userMail = userMail;
            this.cbsMail = cbsMail;
            this.pId = PID;
            this.content = content;
            this.affixPath = affixPath;
            this.feedSate = feebackState;
            // Returns as soon as the download starts; the result arrives only through
            // SendEmailComplete.
            CheckUrl(urlPath);     
        }

        /**
         * Send Mail
         * */
        private void SendMail()
        {
            // Ends false if login or Send fails, and this value is what subscribers receive.
            bool flag = true;

            //登入邮件服务器
            flag = Login();

            //登入成功后，发送邮件。返回0为发送成功
            if (flag)
            {
                //设置Cbs地址
                IntPtr ptrUserMail = Marshal.StringToBSTR(userName);
                // The sender address is the decoded login name from the server settings; userMail
                // is used only in the subject.
                IntPtr ptrCbsMail = Marshal.StringToBSTR(cbsMail); //cbs的地址

                SetAddress(ptrUserMail, ptrCbsMail);

                //释放
                Marshal.FreeBSTR(ptrUserMail);
                Marshal.FreeBSTR(ptrCbsMail);

                //增加多附件
                if (!string.IsNullOrEmpty(affixPath))
                {
                    // Clears attachments left from an earlier send before adding the new ones.
                    RemoveAllAffix();
                    // Paths are '|'-separated, so "a.pdf|b.txt" yields two entries; entries that
                    // do not name an existing file are skipped without error.
                    string[] filePaths = affixPath.Split('|');

                    foreach (string filePath in filePaths)
                    {
                        if (File.Exists(filePath))
                        {
                            AddAffixPath(filePath);
                        }
                    }
                }

                // The subject carries the user mail, product id and feedback kind in the
                // formatSubject layout.
                string subject = GeneratedMailHeaders(userMail, pId, feedSate);

                //设置Mail Subject 和内容
              
                Trace.WriteLine(subject);

                IntPtr csubject = Marshal.StringToBSTR(subject);

                IntPtr mailContent = Marshal.StringToBSTR(content);

                SetMail(csubject, mailContent);

                //释放
                Marshal.FreeBSTR(csubject);
                Marshal.FreeBSTR(mailContent);

                //发送邮件
                if (Send() < 0)
                {
                    // Only a negative Send result counts as failure.
                    flag = false;
                }

            }

            // Raised on both paths, after a failed login or after a send attempt.
            if (sendEmailComplete != null)
            {
                sendEmailComplete(flag);
            }


        }

        /// <summary>
        /// Managed overload that converts the path to a BSTR, calls the native AddAffixPath, then
        /// frees the string; the native bool result is discarded.
        /// </summary>
        private void AddAffixPath(string filePath)
        {
            IntPtr ptrFilePath = Marshal.StringToBSTR(filePath);
            AddAffixPath(ptrFilePath);
            Marshal.FreeBSTR(ptrFilePath);
        }

        /**
         * Login
         * @return true login success,
         * @return false login failed
         * */
        private bool Login()
        {
            //验证服务器地址为空时，返回
            if (string.IsNullOrEmpty(hostName))
            {
                // An empty host means the downloaded XML had no hostname element, and SendMail
                // then reports false.
                return false;
            }

            //解密hostname username password port
            hostName = AutoCode(hostName, true);
            userName = AutoCode(userName, true);
            password = AutoCode(password, true);
            port = AutoCode(port, true);

            IntPtr CHOST = Marshal.StringToBSTR(hostName);
            IntPtr CUSERNAME = Marshal.StringToBSTR(userName);
            IntPtr CPASS = Marshal.StringToBSTR(password);
            // Convert.ToInt32 throws FormatException if the decoded port is not numeric, and
            // nothing here catches it.
            int portInt = Convert.ToInt32(port);
            bool flag = true;
            int result = Login(CHOST, CUSERNAME, CPASS, portInt);

            // Zero and positive results count as success.
            if (result < 0)
            {
                flag = false;
            }

            Marshal.FreeBSTR(CHOST);
            Marshal.FreeBSTR(CUSERNAME);
            Marshal.FreeBSTR(CPASS);

            return flag;
        }

        /**
         * Generated MailHeaders 
         * */
       private static string GeneratedMailHeaders(string userMail, int PID,
                                        FeedbackState freebackState)
        {
            // If the state matches no case, both strings stay empty and the subject gets empty
            // fields.
            string collectFrom = string.Empty;
            string cbsInputBoxType = string.Empty;
            switch (freebackState)
            {
                case FeedbackState.Feedback:
                    collectFrom = databaseSourcefield[0];
                    cbsInputBoxType = cbsShowEffect[0];
                    break;
                case FeedbackState.ProductError:
                    collectFrom = databaseSourcefield[1];
                    cbsInputBoxType = cbsShowEffect[1];
                    break;
                case FeedbackState.Tips:
                    collectFrom = databaseSourcefield[2];
                    cbsInputBoxType = cbsShowEffect[2];
                    break;
            }

            string subject = string.Format(formatSubject, userMail, PID,
                collectFrom, cbsInputBoxType);
            return subject;

        }

        /**
         * encode(decode) value when loading xml
         * @param the string you want to encode or decode
         * @param flag（true: decode, false: encode）
         * @return the string you want (depend on the flag)
         * */
        private string AutoCode(string value, bool decode)
        {
            string result = string.Empty;

            //缺位补=处理（xml文件传值时，把+替换成*, base64解码时要替换回来）
            if (decode)
            {
                // The XML carries '+' as '*', so it is restored before base64 decoding.
                value = value.Replace('*', '+');
                // Pads to a multiple of four with '='; for example, length 10 gives 10 % 4 = 2, so
                // two '=' are appended, giving length 12.
                int pos = value.Length % 4;
                if (pos != 0)
                {
                    pos = 4 - pos;
                    for (int i = 0; i < pos; i++)
                    {
                        value += '=';
                    }
                }

                byte[] bytes = Convert.FromBase64String(value);
                // Encoding.Default is the system ANSI code page.
                value = Encoding.Default.GetString(bytes);
            }

            //加密解密
            int length_data = value.Length;
            int length_key = key.Length;
            int offset = 0;

            ASCIIEncoding enc = new ASCIIEncoding();

            // Walks the value in key-sized blocks; for example, with a 12-character key and a
            // 15-character value, the first pass XORs 12 characters and the second pass XORs 3
            // before breaking.
            while (offset < length_data)
            {
                for (int i = 0; i < length_key; i++)
                {
                    if (offset + i >= length_data)
                    {
                        break;
                    }

                    // ASCIIEncoding turns non-ASCII characters into '?' (63) before the XOR.
                    int data_value = enc.GetBytes(value.Substring(offset + i, 1))[0];
                    int key_value = enc.GetBytes(key.Substring(i, 1))[0];
                    result = result + (char)(data_value ^ key_value);
                }

                offset = offset + length_key;
            }

            // When decode is false, only the XOR step runs and no base64 encoding follows.
            return result;
        }

       public void CheckUrl(string url)
        {
            // The Uri constructor throws UriFormatException on a malformed address.
            Uri uri = new Uri(url);
            webClient.Encoding = Encoding.GetEncoding("UTF-8");
            // Removing the handler before adding it keeps exactly one subscription across repeated
            // calls.
            webClient.DownloadStringCompleted -= new DownloadStringCompletedEventHandler(webClient_DownloadStringCompleted);
            webClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(webClient_DownloadStringCompleted);
            webClient.DownloadStringAsync(uri);
        }

       void webClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
       {
           // On a download error the send is abandoned and subscribers get false; reading e.Result
           // when Error is set would throw.
           if (e.Error != null || webClient.IsBusy)
           {
               if (sendEmailComplete != null)
                   sendEmailComplete(false);
               return;
           }
           OnDone(e.Result);
       }

       private void OnDone(string result)
       {
           XmlDocument xmlDoc = new XmlDocument();
           // With a null resolver, external DTDs or entities referenced by the response are not
           // fetched.
           xmlDoc.XmlResolver = null;
           result = Regex.Replace(result, "^[^<]", "");

           using (StringReader sr = new StringReader(result))
           {
               xmlDoc.Load(sr);
               XmlNode xmlNode = xmlDoc.DocumentElement;
               ParseXml(xmlNode);
           }
           // Runs only after the fields are set from the XML; if Load throws XmlException,
           // SendMail is never reached and no event is raised.
           SendMail();
       }
       public void ParseXml(XmlNode xmlNode)
       {
           // Reads only direct children of the root element, with case-sensitive names; unknown
           // elements are ignored, and a repeated element overwrites the earlier value.
           foreach (XmlNode node in xmlNode.ChildNodes)
           {
               switch (node.Name)
               {
                   case "hostname":
                       hostName = node.InnerText;
                       break;
                   case "username":
                       userName = node.InnerText;
                       break;
                   case "password":
                       password = node.InnerText;
                       break;
                   case "port":
                       port = node.InnerText;
                       break;
                   default:
                       break;
               }
           }
       }
    }
}
