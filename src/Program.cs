/*
 * Starts the application as a single instance. The first process installs crash handlers, creates
 * a MapWindow and records its window handle in the live-update INI file. It then sets up the trace
 * log, language and skin, and opens an editor only after a registration or Beta check passes. A
 * later process instead packs its command-line paths into a WM_COPYDATA message and sends it to
 * the handle stored by the first one. Unhandled exceptions are logged, trigger a dump and the
 * feedback reporter, and end the application.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using PdfEditor.Utils;
using PdfEditor.Forms;
using WUL.Configuration;
using WUL.Localization;
using WUL.Engine;
using PdfEditor.BLL;
using PdfEditor.Base;
using System.IO;
using System.Threading;

using PdfEditor.Forms.CBS;
using LiveUpdate;
namespace PdfEditor
{
    static class Program
    {

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            // SetUnhandledExceptionMode must run before any window is created, which is why the
            // handlers are installed first. CatchException routes UI-thread exceptions to
            // Application_ThreadException.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            IniConfig configFile = new IniConfig( Path.Combine( Application.StartupPath, UpdateConsts.SLiveUpdateConfigFile ) );

            UEDataCollect.StartCBSProductClient(AppSetting.ProductIdInt, CommonTools.GetAppVersion());

            if (SingletonUtil.AllowCreateMutex("Syromex PDF Editor"))
            {
                ConvertFile.RegisterwsBusdocsDll();

                // The default ApplicationContext  
                ApplicationContext context = new ApplicationContext();
                MapWindow mapwindow = new MapWindow();
                // Stores the handle in the system section so that a second process can read it
                // back and send its file list to this window.
                configFile.WriteValue(UpdateConsts.SSystemSec, "SyromexPDFEditor", mapwindow.Handle.ToString());

                #region Trace Log 统一到日志文件 Start
                string logPath = Path.Combine(Application.StartupPath, "Log");
                if (!Directory.Exists(logPath))
                    Directory.CreateDirectory(logPath);
                string logFile = Path.Combine(Application.StartupPath, "Log\\PdfEditor.log");
                // AutoFlush writes each trace line straight to the file, so the last lines before
                // a crash exit are not left in a buffer.
                Trace.AutoFlush = true;
                TimeTextWriterTraceListener textWriter = new TimeTextWriterTraceListener(logFile);
                textWriter.TraceOutputOptions |= TraceOptions.DateTime;
                Trace.Listeners.Add(textWriter);
                #endregion

                //Language
                ML.DefaultLanguagesFolder = System.IO.Path.Combine("Resources", "Languages");
                ML.LoadDefaultLanguages("*.dat");
                ML.LoadLangResById("ENU");
                //Skin
                SkinEngine.ChangeSkin("PDFDefault");
                PdfDocument.SetErrorMessageHandler();
#region 试用版设置
                if (AppEnvironment.VersionType != VersionType.Beta)
                {
                    //注册验证
                    if (CheckRegisted())
                    {
                        EditorFormMgr.Instance.NewPDFEditor(args);
                        // The context has no main form, so the message loop does not end just
                        // because one window closes.
                        Application.Run(context);
                    }
                }
                else
                {
                    DialogResult m_DialogResult = DialogResult.OK;
                    
                    //测试版只在快要过期的时候，才显示购买界面
                    if (RegisterMgr.Singleton.LeftDay <= 15)
                    {
                        using (BetaSplashForm form = new BetaSplashForm())
                        {
                            m_DialogResult = form.ShowDialog();
                        }
                    }

                    if (m_DialogResult == DialogResult.OK)
                    {
                        EditorFormMgr.Instance.NewPDFEditor(args);
                        Application.Run(context);
                    }
                }
#endregion
            }
            else
            {
                //  系统中已存在进程，将要打开的路径信息发过去
                string openfiles = string.Empty;
                foreach (string str in args)
                {
                    // Each path gets a '*' prefix, so the arguments a.pdf and b.pdf become
                    // "*a.pdf*b.pdf". An empty argument list sends an empty string.
                    openfiles += string.Format("*{0}", str);
                }

                CopyData cp;
                cp.dwData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CopyData)));
                cp.lpData = openfiles;
                // The byte count uses the system default encoding, plus one for a terminating
                // zero.
                cp.cbData = System.Text.Encoding.Default.GetBytes(openfiles).Length + 1;

                IntPtr pCopyData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CopyData)));
                Marshal.StructureToPtr(cp, pCopyData, false);

                // Reads the handle written by the first instance, falling back to 0 when none was
                // recorded.
                IntPtr hwndMapWindow = new IntPtr(configFile.ReadInt(UpdateConsts.SSystemSec, "SyromexPDFEditor", 0));
                SingletonUtil.SendMessage(hwndMapWindow, SingletonUtil.WM_COPYDATA, new IntPtr(0x0464), pCopyData);
            }
        }

        /// <summary>
        /// Returns false only when the user is unregistered and cancels the registration form; any
        /// other dialog result lets startup continue.
        /// </summary>
        private static bool CheckRegisted()
        {
            //注册验证
            if (!RegisterMgr.Singleton.Registered)
            {
                using (RegisterForm form = new RegisterForm())
                {
                    form.ShowInTaskbar = true;

                    DialogResult dr = form.ShowDialog();
                    if (dr == DialogResult.Cancel)
                    {
                        return false;//阻止下面的代码执行
                    }
                }
            }
            return true;
        }

        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            UEDataCollect.EndCBSProductClient();
        }

        /// <summary>
        /// Logs the exception and writes a dump. The finally block ends the process whether or not
        /// those steps throw.
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs t)
        {
            try
            {
                Trace.TraceError("{0}\r\n{1}", t.Exception.Message, t.Exception.StackTrace);
                CreateDump();
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.StackTrace + e.Message);
                UEDataCollect.EndCBSProductClient();
            }
            finally
            {
                // Exit the program 
                // Exits with the exception's HRESULT as the exit code (Mono has no
                // Marshal.GetExceptionCode).
                Environment.Exit(Marshal.GetHRForException(t.Exception));
            }
        }

        /// <summary>
        /// Uses the same logging and dump path as the UI-thread handler, but closes through
        /// Application.Exit instead of ending the process directly.
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                Exception eLine = (Exception)e.ExceptionObject;
                Trace.TraceError("{0}\r\n{1}", eLine.Message, eLine.StackTrace);
                CreateDump();
            }
            catch (Exception eInternal)
            {
                System.Diagnostics.Trace.WriteLine(eInternal.StackTrace + eInternal.Message);
                UEDataCollect.EndCBSProductClient();
            }
            finally
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Writes a normal minidump, then starts FeedbackReporter.exe from the startup folder if it
        /// exists, passing the registered email and product id as "email|id".
        /// </summary>
        public static void CreateDump()
        {
            MiniDump.TryDump(AppSetting.DumpLogFile, MiniDump.Type.Normal);
            string path = Path.Combine(Application.StartupPath, "FeedbackReporter.exe");
            if (File.Exists(path))
            {
                Process.Start(path, string.Format("{0}|{1}", RegisterMgr.Singleton.Email, AppSetting.ProductId));
            }
        }

        /// <summary>
        /// 时间文本输出类
        /// </summary>
        internal class TimeTextWriterTraceListener : TextWriterTraceListener
        {
            public TimeTextWriterTraceListener(string fileName): base(fileName){ }

            /// <summary>
            /// Prefixes each line with the local time when the DateTime option is set, which Main
            /// does. Write calls get no prefix.
            /// </summary>
            public override void WriteLine( string message )
            {
                if ((this.TraceOutputOptions & TraceOptions.DateTime) == TraceOptions.DateTime)
                {
                    base.Write( DateTime.Now.ToString());
                    base.Write( " " );
                }
                base.WriteLine( message );
            }
        }
    }
}
