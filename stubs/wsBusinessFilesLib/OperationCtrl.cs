// Stand-in for the document converter wsBusinessFilesLib: a running conversion that copies the text of the source
// PDF's pages into the target document on a worker thread and reports through the connected IRevNotify sinks.
using System;
using System.Collections.Generic;
using System.Threading;

namespace wsBusinessFilesLib
{
    public class OperationCtrl
    {
        private readonly DocObject source;
        private readonly DocObject target;
        private readonly Dictionary<int, IRevNotify> sinks = new Dictionary<int, IRevNotify>();
        private int nextId;
        private bool cancelled;
        private bool paused;

        internal OperationCtrl(DocObject source, DocObject target)
        {
            this.source = source;
            this.target = target;
        }

        public void Connect(IRevNotify sink, out int revId)
        {
            lock (this.sinks)
            {
                revId = ++this.nextId;
                this.sinks[revId] = sink;
            }
        }

        public void Disconnect(int revId)
        {
            lock (this.sinks)
            {
                this.sinks.Remove(revId);
            }
        }

        /// <summary>
        /// Converts the pages from..to (1-based) on a worker thread: ntStatus with the share of the run done after each
        /// page (the target file is written before), then ntInfo iDone; ntError when a page can't be read or written,
        /// ntInfo iCancel after Cancel. A paused run goes on.
        /// </summary>
        public void Start(uint from, uint to)
        {
            lock (this.sinks)
            {
                this.paused = false;
                Monitor.PulseAll(this.sinks);
            }
            ThreadPool.QueueUserWorkItem(delegate { this.Run(from, to); });
        }

        /// <summary>Holds the run before its next page until Start or Cancel.</summary>
        public void Pause()
        {
            lock (this.sinks)
            {
                this.paused = true;
            }
        }

        public void Cancel()
        {
            lock (this.sinks)
            {
                this.cancelled = true;
                Monitor.PulseAll(this.sinks);
            }
        }

        private void Run(uint from, uint to)
        {
            Notify(TNoteType.ntInfo, TInfo.iStart, 0);
            for (uint page = from; page <= to; page++)
            {
                lock (this.sinks)
                {
                    while (this.paused && !this.cancelled)
                    {
                        Monitor.Wait(this.sinks);
                    }
                }
                if (this.cancelled)
                {
                    this.source.Close();
                    Notify(TNoteType.ntInfo, TInfo.iCancel, 0);
                    return;
                }
                try
                {
                    this.target.AddPage(this.source.Pdf.GetPageText((int)page - 1));
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("Converting page {0} failed: {1}", page, e.Message));
                    Notify(TNoteType.ntError, TInfo.iStart, (int)((page - from) * 100 / (to - from + 1)));
                    return;
                }
                Notify(TNoteType.ntStatus, TInfo.iStart, (int)((page - from + 1) * 100 / (to - from + 1)));
            }
            Notify(TNoteType.ntInfo, TInfo.iDone, 100);
        }

        private void Notify(TNoteType type, TInfo info, int level)
        {
            IRevNotify[] targets;
            lock (this.sinks)
            {
                targets = new IRevNotify[this.sinks.Count];
                this.sinks.Values.CopyTo(targets, 0);
            }
            TNotify notify = new TNotify() { mInfo = info, mLevel = level };
            foreach (IRevNotify sink in targets)
            {
                sink.Rev(type, ref notify);
            }
        }
    }
}
