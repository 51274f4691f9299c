// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: bookmarks (outlines), read with PDFium, edited with PDFsharp.
using System;
using System.Collections.Generic;
using System.Linq;

namespace nsPDFEditor_CLR
{
    /// <summary>Title and 1-based target page of a bookmark.</summary>
    public class ClrBookmarkAttributes
    {
        public ClrBookmarkAttributes() { }
        public ClrBookmarkAttributes(string title, uint pageNum)
        {
            this.Title = title;
            this.PageNum = pageNum;
        }
        public string Title { get; set; }
        public uint PageNum { get; set; }
    }

    /// <summary>Where a bookmark leads.</summary>
    public class ClrBookmarkTarget
    {
        internal ClrBookmarkTarget(uint pageNum) { this.PageNum = pageNum; }
        /// <summary>1-based page; 0 when the bookmark leads to no page of this document.</summary>
        public uint PageNum { get; private set; }
    }

    /// <summary>
    /// One bookmark, known by its position in the outline tree (child indexes from the top), with the values read
    /// when it was fetched. Fetch bookmarks again after an edit.
    /// </summary>
    public class ClrIBookmark
    {
        internal ClrIBookmark(ClrBookmarks owner, int[] path, string title, uint pageNum)
        {
            this.Owner = owner;
            this.Path = path;
            this.Title = title;
            this.PageNum = pageNum;
        }

        internal ClrBookmarks Owner { get; private set; }
        internal int[] Path { get; private set; }
        internal string Title { get; private set; }
        internal uint PageNum { get; private set; }

        public string GetTitle() { return this.Title; }

        public ClrBookmarkTarget GetTarget(ClrBookmarks owner) { return new ClrBookmarkTarget(this.PageNum); }

        public ClrBookmarkAttributes GetAttributes() { return new ClrBookmarkAttributes(this.Title, this.PageNum); }

        public uint GetChildCount() { return this.Owner.CountChildren(this.Path); }

        public ClrIBookmark GetChild(uint index) { return this.Owner.Fetch(this.Path.Concat(new[] { (int)index }).ToArray()); }
    }

    /// <summary>The outline tree of a document. Every edit sends its notification: 1 add, 2 delete, 3 modify, 4 move.</summary>
    public class ClrBookmarks
    {
        private readonly ClrDocument document;
        private ClrNotification notify;

        internal ClrBookmarks(ClrDocument document)
        {
            this.document = document;
        }

        /// <summary>After an undo or redo: the bookmarks may all have changed (a modify notification).</summary>
        internal void Restored()
        {
            ClrNotification.Send(this.notify, (ClrNotification.ClrTNotifyID)3, null);
        }

        /// <summary>The PDFium bookmark at path (zero when absent, or for the empty path the root); under Sync.</summary>
        private IntPtr Find(int[] path)
        {
            IntPtr doc = this.document.Handle, node = IntPtr.Zero;
            foreach (int i in path)
            {
                node = Pdfium.FPDFBookmark_GetFirstChild(doc, node);
                for (int k = 0; k < i && node != IntPtr.Zero; k++)
                    node = Pdfium.FPDFBookmark_GetNextSibling(doc, node);
                if (node == IntPtr.Zero) return IntPtr.Zero;
            }
            return node;
        }

        internal uint CountChildren(int[] path)
        {
            lock (Pdfium.Sync)
            {
                IntPtr doc = this.document.Handle;
                if (doc == IntPtr.Zero) return 0;
                IntPtr parent = this.Find(path);
                if (path.Length > 0 && parent == IntPtr.Zero) return 0;
                uint n = 0;
                for (IntPtr c = Pdfium.FPDFBookmark_GetFirstChild(doc, parent); c != IntPtr.Zero && n < 100000; c = Pdfium.FPDFBookmark_GetNextSibling(doc, c))
                    n++;
                return n;
            }
        }

        internal ClrIBookmark Fetch(int[] path)
        {
            lock (Pdfium.Sync)
            {
                IntPtr doc = this.document.Handle;
                IntPtr b = doc == IntPtr.Zero || path.Length == 0 ? IntPtr.Zero : this.Find(path);
                if (b == IntPtr.Zero) return null;
                string title = Pdfium.ReadUtf16((buf, len) => Pdfium.FPDFBookmark_GetTitle(b, buf, len));
                IntPtr dest = Pdfium.FPDFBookmark_GetDest(doc, b);
                if (dest == IntPtr.Zero)
                {
                    IntPtr action = Pdfium.FPDFBookmark_GetAction(b);
                    if (action != IntPtr.Zero) dest = Pdfium.FPDFAction_GetDest(doc, action);
                }
                int page = dest == IntPtr.Zero ? -1 : Pdfium.FPDFDest_GetDestPageIndex(doc, dest);
                return new ClrIBookmark(this, path, title, (uint)(page + 1));
            }
        }

        /// <summary>Top-level bookmark i, null past the end.</summary>
        public ClrIBookmark GetChild(uint index) { return this.Fetch(new[] { (int)index }); }

        public uint GetChildCount() { return this.CountChildren(new int[0]); }

        private static PdfSharp.Pdf.PdfOutlineCollection Children(PdfSharp.Pdf.PdfDocument d, int[] path)
        {
            PdfSharp.Pdf.PdfOutlineCollection c = d.Outlines;
            foreach (int i in path)
                c = c[i].Outlines;
            return c;
        }

        private static PdfSharp.Pdf.PdfOutline Outline(PdfSharp.Pdf.PdfDocument d, int[] path)
        {
            return Children(d, path.Take(path.Length - 1).ToArray())[path[path.Length - 1]];
        }

        /// <summary>A new outline with the title, target and children of o (PDFsharp keeps stale links on a moved outline).</summary>
        private static PdfSharp.Pdf.PdfOutline Copy(PdfSharp.Pdf.PdfOutline o)
        {
            PdfSharp.Pdf.PdfOutline c = new PdfSharp.Pdf.PdfOutline { Title = o.Title };
            if (o.DestinationPage != null) c.DestinationPage = o.DestinationPage;
            foreach (PdfSharp.Pdf.PdfOutline child in o.Outlines)
                c.Outlines.Add(Copy(child));
            return c;
        }

        private static void Insert(PdfSharp.Pdf.PdfOutlineCollection c, int index, PdfSharp.Pdf.PdfOutline o)
        {
            if (index < c.Count) c.Insert(index, o);
            else c.Add(o);
        }

        private static void SetTarget(PdfSharp.Pdf.PdfDocument d, PdfSharp.Pdf.PdfOutline o, uint pageNum)
        {
            if (pageNum >= 1 && pageNum <= d.PageCount)
                o.DestinationPage = d.Pages[(int)pageNum - 1];
        }

        /// <summary>Adds a bookmark under parent (top level when null) right after prev (first when null).</summary>
        public ClrIBookmark Add(ClrBookmarkAttributes attr, ClrIBookmark parent, ClrIBookmark prev, ClrNotification notify)
        {
            int[] parentPath = parent == null ? new int[0] : parent.Path;
            int index = prev == null ? 0 : prev.Path[prev.Path.Length - 1] + 1;
            this.document.RecordUndo();
            bool ok = this.document.EditWithPdfSharp(d =>
            {
                PdfSharp.Pdf.PdfOutlineCollection c = Children(d, parentPath);
                PdfSharp.Pdf.PdfOutline o = new PdfSharp.Pdf.PdfOutline { Title = attr.Title ?? string.Empty };
                SetTarget(d, o, attr.PageNum);
                index = Math.Min(index, c.Count);
                Insert(c, index, o);
            });
            if (!ok) return null;
            ClrIBookmark added = this.Fetch(parentPath.Concat(new[] { index }).ToArray());
            this.notify = notify;
            ClrNotification.Send(notify, (ClrNotification.ClrTNotifyID)1, added);
            return added;
        }

        public bool Delete(ClrIBookmark bookmark, ClrNotification notify)
        {
            if (bookmark == null) return false;
            this.document.RecordUndo();
            if (!this.document.EditWithPdfSharp(d =>
            {
                int[] p = bookmark.Path;
                Children(d, p.Take(p.Length - 1).ToArray()).RemoveAt(p[p.Length - 1]);
            })) return false;
            this.notify = notify;
            ClrNotification.Send(notify, (ClrNotification.ClrTNotifyID)2, bookmark);
            return true;
        }

        /// <summary>Sets the title and target page of bookmark.</summary>
        public bool Modify(ClrBookmarkAttributes attr, ClrIBookmark bookmark, ClrNotification notify)
        {
            if (bookmark == null || attr == null) return false;
            this.document.RecordUndo();
            if (!this.document.EditWithPdfSharp(d =>
            {
                PdfSharp.Pdf.PdfOutline o = Outline(d, bookmark.Path);
                o.Title = attr.Title ?? string.Empty;
                SetTarget(d, o, attr.PageNum);
            })) return false;
            this.notify = notify;
            ClrNotification.Send(notify, (ClrNotification.ClrTNotifyID)3, bookmark);
            return true;
        }

        /// <summary>Moves bookmark (with its children) under newParent (top level when null), right after newPrev (first when null).</summary>
        public bool Move(ClrIBookmark bookmark, ClrIBookmark newParent, ClrIBookmark newPrev, ClrNotification notify)
        {
            if (bookmark == null) return false;
            this.document.RecordUndo();
            if (!this.document.EditWithPdfSharp(d =>
            {
                PdfSharp.Pdf.PdfOutline o = Copy(Outline(d, bookmark.Path));
                PdfSharp.Pdf.PdfOutlineCollection into = Children(d, newParent == null ? new int[0] : newParent.Path);
                PdfSharp.Pdf.PdfOutline prev = newPrev == null ? null : Outline(d, newPrev.Path);
                int[] p = bookmark.Path;
                Children(d, p.Take(p.Length - 1).ToArray()).RemoveAt(p[p.Length - 1]);
                Insert(into, prev == null ? 0 : into.IndexOf(prev) + 1, o);
            })) return false;
            this.notify = notify;
            ClrNotification.Send(notify, (ClrNotification.ClrTNotifyID)4, bookmark);
            return true;
        }
    }
}
