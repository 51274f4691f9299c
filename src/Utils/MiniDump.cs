using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace PdfEditor.Utils
{
    /// <summary>
    /// Writes what can be told of the process at a crash to a dump file: process, system and memory figures,
    /// the loaded modules and the stack of the calling thread (a text dump; Windows' dbghelp is not here).
    /// </summary>
    public static class MiniDump
    {
        /// <summary>What the dump holds (MINIDUMP_TYPE); Normal: the figures, modules and stack.</summary>
        public enum Type
        {
            Normal = 0
        }

        public static bool TryDump(string dumpFile, Type type)
        {
            try
            {
                Process process = Process.GetCurrentProcess();
                StringBuilder dump = new StringBuilder();
                dump.AppendFormat("Dump ({0}) of {1} (pid {2}) at {3:u}\n", type, process.ProcessName, process.Id, DateTime.UtcNow);
                dump.AppendFormat("OS {0}, CLR {1}, {2}-bit\n", Environment.OSVersion, Environment.Version, IntPtr.Size * 8);
                dump.AppendFormat("Started {0:u}, working set {1}, private {2}, threads {3}\n", process.StartTime.ToUniversalTime(),
                    process.WorkingSet64, process.PrivateMemorySize64, process.Threads.Count);
                dump.AppendLine("Modules:");
                foreach (ProcessModule module in process.Modules)
                {
                    dump.AppendFormat("  {0} {1}\n", module.BaseAddress.ToString("x"), module.FileName);
                }
                dump.AppendLine("Stack:").AppendLine(Environment.StackTrace);
                Directory.CreateDirectory(Path.GetDirectoryName(dumpFile));
                File.WriteAllText(dumpFile, dump.ToString());
                return true;
            }
            catch (Exception e)
            {
                Trace.WriteLine("Dump failed: " + e.Message);
                return false;
            }
        }
    }
}
