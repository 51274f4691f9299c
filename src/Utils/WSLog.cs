/*
 * Writes a trace line naming the calling method and its source file name.
 */
using System.Diagnostics;
using System.IO;

namespace PdfEditor.Utils
{
    class WSLog
    {
        public static void LogNotImplemented()
        {
            StackTrace st = new StackTrace(true);
            // Frame 1 is the caller; frame 0 is this method.
            StackFrame sf = st.GetFrame(1);
            string todoInfo = "函数没有完成:" + sf.GetMethod().ToString().PadRight(30) + "请根据任务适当时机完成, 函数所在文件:" + Path.GetFileName(sf.GetFileName());
            Trace.WriteLine(todoInfo);
        }
    }
}
