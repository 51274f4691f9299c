/*
 * Holds constants and helpers for single-instance startup: a named mutex detects a running copy,
 * and SendMessage hands that copy a WM_COPYDATA request to open files.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace PdfEditor.Utils
{
        class SingletonUtil
        {
        #region 全局常量
        public const string MUTEX_NAME_EDITOR = "Syromex PDF Editor";
        public const string SHARE_MAPPINT_NAMME = "SyromexPDFEditor";
        public const int WM_COPYDATA = 0x4A;
        public const int WM_USER = 0x400;
        /// <summary>
        /// Evaluates to 0x400 + 100 = 0x464, a custom code above WM_USER.
        /// </summary>
        public const int CM_OPENFILE = WM_USER + 100;
        #endregion

        /**
         * 创建互斥对象
         * @param mutexName 互斥对象名字
         * @return true 创建成功，程序开始运行，false：创建失败，程序不运行
         * */
        private static Mutex mutex;
        public static bool AllowCreateMutex(string mutexName)
        {
            bool createdNew;
            // createdNew is false when another process already owns the name; the static field
            // keeps the Mutex referenced for the life of the process.
            mutex = new Mutex(true, mutexName, out createdNew); 
            return createdNew;
        }

        /// <summary>
        /// SendMessage blocks until the target window has processed the message.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto, SetLastError = true)]
       public static extern int SendMessage(IntPtr hWnd,int msg,IntPtr wParam,IntPtr lParam);
    }
}
