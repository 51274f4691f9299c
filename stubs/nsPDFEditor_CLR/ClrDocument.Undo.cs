// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: undo and redo as whole-document snapshots.
using System.Collections.Generic;

namespace nsPDFEditor_CLR
{
    public partial class ClrDocument
    {
        private const int MaxHistory = 20;
        private readonly List<Step> undoList = new List<Step>();
        private readonly List<Step> redoList = new List<Step>();
        private int operationDepth;

        /// <summary>A state to go back to, and the receiver of the page operation that left it (null for other edits).</summary>
        private class Step
        {
            public byte[] Data;
            public ClrNotification PagesNotify;
        }

        /// <summary>
        /// Call before every edit of the document: keeps a snapshot to undo to, unless an operation
        /// (StartOperation..EndOperation) already took one.
        /// </summary>
        internal void RecordUndo()
        {
            if (this.operationDepth > 0 || this.handle == System.IntPtr.Zero) return;
            byte[] data = this.SaveToBytes();
            if (data == null) return;
            this.undoList.Add(new Step { Data = data });
            if (this.undoList.Count > MaxHistory) this.undoList.RemoveAt(0);
            this.redoList.Clear();
        }

        /// <summary>After a page operation: its receiver hears of the pages again when the step is undone or redone.</summary>
        private void RecordPagesNotify(ClrNotification notify)
        {
            if (this.undoList.Count > 0) this.undoList[this.undoList.Count - 1].PagesNotify = notify;
        }

        private void ClearHistory()
        {
            this.undoList.Clear();
            this.redoList.Clear();
            this.operationDepth = 0;
        }

        public bool CanUndo() { return this.undoList.Count > 0; }

        public bool CanRedo() { return this.redoList.Count > 0; }

        public bool Undo() { return this.Restore(this.undoList, this.redoList); }

        public bool Redo() { return this.Restore(this.redoList, this.undoList); }

        /// <summary>
        /// Goes back to the newest state of from, and reports the change as the edits do: progress 1000 to the receiver of
        /// a page operation, then a content change to every page, the annotations and the bookmarks.
        /// </summary>
        private bool Restore(List<Step> from, List<Step> to)
        {
            if (from.Count == 0) return false;
            byte[] current = this.SaveToBytes();
            if (current == null) return false;
            Step step = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            to.Add(new Step { Data = current, PagesNotify = step.PagesNotify });
            this.ReloadFromBytes(step.Data);

            ClrNotification.Send(step.PagesNotify, Progress, new ClrProgressData(1000));
            for (int i = 0; i < (int)this.GetPageCount(); i++)
            {
                ClrPage page = this.GetPage(i);
                page.SendChange(page.Notify, ClrNotification.ClrTNotifyID.CLR_NOTIFY_CHANGE_UPDATE, null);
            }
            this.GetAnnotations().Restored();
            this.GetBookmarks().Restored();
            return true;
        }

        /// <summary>Groups the edits up to EndOperation into one undo step.</summary>
        public void StartOperation()
        {
            this.RecordUndo();
            this.operationDepth++;
        }

        public void EndOperation()
        {
            if (this.operationDepth > 0) this.operationDepth--;
        }
    }
}
