// Stand-in for the usage-data and licence-check client Syromex.CBS: usage records are queued and written to a
// file under the program's folder (the usage-data server can't be had); RegCheck answers as a licence server
// that refuses every licence.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Syromex.CBS
{
    public enum RegCheckType { CheckOnStart, CheckOnRegister }

    public enum RegCheckResult { OK, Warning, Error, Quit }

    public delegate void RegCheckCallBack(RegCheckResult result, string message);

    public static class ProductClient
    {
        private static readonly object sync = new object();
        private static readonly Queue<string> queue = new Queue<string>();
        private static Timer flushTimer;
        private static int productId;
        private static string productVersion = string.Empty;
        private static DateTime startTime;
        private static bool enableDataCollect = true;

        /// <summary>The answer of the licence server to RegCheck, raised on a worker thread.</summary>
        public static event RegCheckCallBack CheckComplete;

        /// <summary>File the queued usage records are written to: UsageData/usage.log in the program's folder.</summary>
        private static string DataFile
        {
            get { return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UsageData"), "usage.log"); }
        }

        public static bool EnableDataCollect
        {
            get { return enableDataCollect; }
            set { enableDataCollect = value; }
        }

        public static void Init(int id, string version)
        {
            productId = id;
            productVersion = version ?? string.Empty;
        }

        /// <summary>Starts the session: records the start and writes the queue every 30 seconds.</summary>
        public static void Start()
        {
            startTime = DateTime.Now;
            Enqueue("Start", Environment.OSVersion.ToString());
            lock (sync)
            {
                if (flushTimer == null)
                {
                    flushTimer = new Timer(delegate { Flush(); }, null, 30000, 30000);
                }
            }
        }

        public static void RecordStopTime()
        {
            Enqueue("StopTime", ((int)(DateTime.Now - startTime).TotalSeconds).ToString());
        }

        public static void Stop()
        {
            lock (sync)
            {
                if (flushTimer != null)
                {
                    flushTimer.Dispose();
                    flushTimer = null;
                }
            }
            Flush();
        }

        public static void UnInit()
        {
            Flush();
        }

        public static void CommIncreaseDataCollect(string targetId)
        {
            Enqueue("Increase", targetId);
        }

        public static void AutoCreatedIncreaseDataCollect(string categoryId, string value)
        {
            Enqueue("AutoIncrease", categoryId, value);
        }

        public static void CustomStringDataCollect(string category, string value)
        {
            Enqueue("String", category, value);
        }

        /// <summary>Records a registration made on this machine (the code itself is not kept).</summary>
        public static void LocalRegister(string email, string regCode)
        {
            Enqueue("Register", email);
        }

        /// <summary>
        /// Asks the licence server about the licence of email. The server can't be had; its stand-in refuses every
        /// licence, so the answer is always Quit. The answer comes through CheckComplete on a worker thread.
        /// </summary>
        public static void RegCheck(string email, string languageName, RegCheckType type)
        {
            Enqueue("RegCheck", type.ToString(), languageName);
            ThreadPool.QueueUserWorkItem(delegate
            {
                RegCheckCallBack handler = CheckComplete;
                if (handler != null)
                {
                    handler(RegCheckResult.Quit, string.Format("The licence server refused the licence of {0}.", email));
                }
            });
        }

        private static void Enqueue(string kind, params string[] values)
        {
            if (!enableDataCollect)
            {
                return;
            }
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}\t{4}", DateTime.Now, productId, productVersion, kind,
                string.Join("\t", Array.ConvertAll(values, v => (v ?? string.Empty).Replace('\t', ' ').Replace('\n', ' ').Replace('\r', ' '))));
            lock (sync)
            {
                queue.Enqueue(line);
            }
        }

        /// <summary>Writes the queued records to DataFile; records stay queued while the file can't be written.</summary>
        private static void Flush()
        {
            lock (sync)
            {
                if (queue.Count == 0)
                {
                    return;
                }
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(DataFile));
                    File.AppendAllLines(DataFile, queue);
                    queue.Clear();
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
