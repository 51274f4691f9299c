// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: undo and redo as whole-document snapshots.
using System.Collections.Generic;

namespace nsPDFEditor_CLR
{
    public partial class ClrDocument
    {
        private const int MaxHistory = 20;
        private readonly List<byte[]> undoList = new List<byte[]>();
        private readonly List<byte[]> redoList = new List<byte[]>();
        private int operationDepth;

        /// <summary>
        /// Call before every edit of the document: keeps a snapshot to undo to, unless an operation
        /// (StartOperation..EndOperation) already took one.
        /// </summary>
        internal void RecordUndo()
        {
            if (this.operationDepth > 0 || this.handle == System.IntPtr.Zero) return;
            byte[] data = this.SaveToBytes();
            if (data == null) return;
            this.undoList.Add(data);
            if (this.undoList.Count > MaxHistory) this.undoList.RemoveAt(0);
            this.redoList.Clear();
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

        private bool Restore(List<byte[]> from, List<byte[]> to)
        {
            if (from.Count == 0) return false;
            byte[] current = this.SaveToBytes();
            if (current == null) return false;
            to.Add(current);
            byte[] data = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            this.ReloadFromBytes(data);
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
