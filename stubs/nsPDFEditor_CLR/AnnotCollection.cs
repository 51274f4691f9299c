// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium and PDFsharp: the annotations of a document (add, delete, list) and the factory.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;

namespace nsPDFEditor_CLR
{
    public partial class ClrDocument
    {
        private ClrAnnotations annotations;

        public ClrAnnotations GetAnnotations()
        {
            return this.annotations ?? (this.annotations = new ClrAnnotations(this));
        }
    }

    public static class ClrAnnotFactory
    {
        /// <summary>A new annotation of the type, not yet on a page; null for types the editor does not handle.</summary>
        public static ClrAnnotation GetAnnot(ClrAnnotTypesEnum t)
        {
            switch (t)
            {
                case ClrAnnotTypesEnum.Text: return new ClrTextAnnot();
                case ClrAnnotTypesEnum.Link: return new ClrLinkAnnot();
                case ClrAnnotTypesEnum.FreeText: return new ClrFreeTextAnnot();
                case ClrAnnotTypesEnum.Line: return new ClrLineAnnot();
                case ClrAnnotTypesEnum.Square:
                case ClrAnnotTypesEnum.Circle: return new ClrSquareCircleAnnot(t);
                case ClrAnnotTypesEnum.Polygon:
                case ClrAnnotTypesEnum.PolyLine: return new ClrPolyAnnot(t);
                case ClrAnnotTypesEnum.Highlight:
                case ClrAnnotTypesEnum.Underline:
                case ClrAnnotTypesEnum.Squiggly:
                case ClrAnnotTypesEnum.StrikeOut: return new ClrTextMarkupAnnot(t);
                case ClrAnnotTypesEnum.Ink: return new ClrInkAnnot();
                case ClrAnnotTypesEnum.Popup: return new ClrPopupAnnot();
                default: return null;
            }
        }
    }

    /// <summary>The annotations of one document.</summary>
    public class ClrAnnotations
    {
        private readonly ClrDocument doc;
        private ClrNotification notify;
        private int version, readVersion = -1, readDocVersion = -1, batch;
        private PdfDocument readDoc, editDoc;
        // Edits PDFium cannot do: the annotation, the subtype to create when it is not in the file yet, the edit.
        private readonly List<Tuple<ClrAnnotation, string, Action<PdfDictionary>>> pending = new List<Tuple<ClrAnnotation, string, Action<PdfDictionary>>>();

        internal ClrAnnotations(ClrDocument doc)
        {
            this.doc = doc;
        }

        #region document access
        /// <summary>Marks the document changed (the PDFsharp reading copy is stale).</summary>
        internal void Changed()
        {
            this.version++;
        }

        /// <summary>True inside AddAnnot (edits are queued).</summary>
        internal bool InBatch { get { return this.batch > 0; } }

        /// <summary>Before an edit outside AddAnnot: an undo snapshot.</summary>
        internal void BeforeEdit()
        {
            if (this.batch == 0) this.doc.RecordUndo();
        }

        /// <summary>After an undo or redo: the annotations may all have changed.</summary>
        internal void Restored()
        {
            ClrNotification.Send(this.notify, ClrNotification.ClrTNotifyID.CNID_PDF_MODIFY_ANNOTATION, null);
        }

        internal void Modified(ClrAnnotation a)
        {
            if (this.batch == 0 && this.notify != null)
                this.notify.Notify(ClrNotification.ClrTNotifyID.CNID_PDF_MODIFY_ANNOTATION, a);
        }

        /// <summary>The annotation's dictionary in a PDFsharp reading copy of the document (kept until the next change).</summary>
        internal PdfDictionary ReadDict(ClrAnnotation a)
        {
            lock (Pdfium.Sync)
            {
                if (this.readDoc == null || this.readVersion != this.version || this.readDocVersion != this.doc.Version)
                {
                    byte[] data = this.doc.SaveToBytes(true);
                    if (data == null) return null; // document closed (a pop-up may still paint)
                    this.readDoc = PdfReader.Open(new MemoryStream(data), PdfDocumentOpenMode.Import);
                    this.readVersion = this.version;
                    this.readDocVersion = this.doc.Version;
                }
                return Find(this.readDoc, a);
            }
        }

        /// <summary>The annotation's dictionary in the document being edited with PDFsharp (inside an edit only).</summary>
        internal PdfDictionary EditDict(ClrAnnotation a)
        {
            return Find(this.editDoc, a);
        }

        /// <summary>Queues a PDFsharp edit of the annotation's dictionary; done at once unless inside AddAnnot.</summary>
        internal void PsEdit(ClrAnnotation a, Action<PdfDictionary> edit)
        {
            this.pending.Add(Tuple.Create(a, (string)null, edit));
            if (this.batch == 0) this.Flush();
        }

        private void Flush()
        {
            if (this.pending.Count == 0) return;
            var items = this.pending.ToArray();
            this.pending.Clear();
            lock (Pdfium.Sync)
            {
                this.doc.EditWithPdfSharp(ps =>
                {
                    this.editDoc = ps;
                    foreach (var p in items)
                    {
                        PdfDictionary d = Find(ps, p.Item1) ?? (p.Item2 != null ? Create(ps, p.Item1, p.Item2) : null);
                        if (d != null) p.Item3(d);
                    }
                });
                this.editDoc = null;
                this.version++;
            }
        }

        private static PdfDictionary Find(PdfDocument ps, ClrAnnotation a)
        {
            if (ps == null || a.page.Index >= ps.Pages.Count) return null;
            PdfArray annots = ps.Pages[a.page.Index].Elements.GetArray("/Annots");
            if (annots == null) return null;
            for (int i = 0; i < annots.Elements.Count; i++)
            {
                PdfReference r = annots.Elements[i] as PdfReference;
                PdfDictionary d = (r != null ? r.Value : annots.Elements[i]) as PdfDictionary;
                if (d == null || d.Elements.GetString("/NM") != a.nm) continue;
                if (r == null && ps == a.Owner.editDoc)
                {
                    // PDFium writes new annotations inline; /Popup and /Parent need them indirect.
                    ps.Internals.AddObject(d);
                    annots.Elements[i] = d.Reference;
                }
                return d;
            }
            return null;
        }

        /// <summary>A new annotation dictionary of a subtype PDFium cannot create (Line, Polygon, PolyLine).</summary>
        private static PdfDictionary Create(PdfDocument ps, ClrAnnotation a, string subtype)
        {
            PdfPage page = ps.Pages[a.page.Index];
            PdfDictionary d = new PdfDictionary(ps);
            d.Elements.SetName("/Type", "/Annot");
            d.Elements.SetName("/Subtype", "/" + subtype);
            d.Elements.SetString("/NM", a.nm);
            d.Elements.SetInteger("/F", Pdfium.FPDF_ANNOT_FLAG_PRINT);
            d.Elements["/Rect"] = Ps.Array(ps, new double[4]);
            ps.Internals.AddObject(d);
            d.Elements.SetReference("/P", page);
            PdfArray annots = page.Elements.GetArray("/Annots");
            if (annots == null)
            {
                annots = new PdfArray(ps);
                page.Elements["/Annots"] = annots;
            }
            annots.Elements.Add(d.Reference);
            return d;
        }

        /// <summary>Puts a detached annotation into the page under a new /NM.</summary>
        private void Attach(ClrPage p, ClrAnnotation a)
        {
            string nm = Guid.NewGuid().ToString("N");
            bool viaPdfium;
            a.page = p;
            lock (Pdfium.Sync)
            {
                viaPdfium = Pdfium.FPDFAnnot_IsSupportedSubtype((int)a.Kind) != 0;
                if (viaPdfium)
                {
                    IntPtr h = Pdfium.FPDFPage_CreateAnnot(p.Handle, (int)a.Kind);
                    Pdfium.FPDFAnnot_SetStringValue(h, "NM", Pdfium.Wide(nm));
                    Pdfium.FPDFAnnot_SetFlags(h, Pdfium.FPDF_ANNOT_FLAG_PRINT);
                    if (a.Kind == ClrAnnotTypesEnum.FreeText)
                        Pdfium.FPDFAnnot_SetStringValue(h, "DA", Pdfium.Wide("/Helv 12 Tf 0 g"));
                    Pdfium.FPDFPage_CloseAnnot(h);
                    this.version++;
                }
            }
            a.nm = nm;
            if (!viaPdfium)
            {
                this.pending.Add(Tuple.Create(a, a.Kind.ToString(), (Action<PdfDictionary>)(d => { })));
                this.Flush();
            }
        }
        #endregion

        /// <summary>Adds the annotation (and its popup) to the page; 0 on success. Sends CNID_PDF_ADD_ANNOTATION, and CLR_NOTIFY_ANNOT_UPDATE to the page.</summary>
        public uint AddAnnot(ClrPage p, ClrAnnotation a, ClrNotification n)
        {
            if (n != null) this.notify = n;
            if (p == null || a == null || a.Attached) return 1;
            this.doc.RecordUndo();
            this.batch++;
            try
            {
                this.Attach(p, a);
                a.Replay();
                if (a.CreationDate == 0)
                    a.CreationDate = a.ModifiedDate != 0 ? a.ModifiedDate : (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
                ClrMarkupAnnotWithPopup m = a as ClrMarkupAnnotWithPopup;
                ClrPopupAnnot popup = m == null ? null : m.PopupIfMade;
                if (popup != null && !popup.Attached)
                {
                    this.Attach(p, popup);
                    popup.Replay();
                    this.PsEdit(a, d =>
                    {
                        PdfDictionary pd = this.EditDict(popup);
                        if (pd == null) return;
                        d.Elements.SetReference("/Popup", pd);
                        pd.Elements.SetReference("/Parent", d);
                    });
                }
            }
            finally
            {
                this.batch--;
            }
            this.Flush();
            a.WriteAppearance();
            if (n != null) n.Notify(ClrNotification.ClrTNotifyID.CNID_PDF_ADD_ANNOTATION, a);
            p.SendChange(p.Notify, ClrNotification.ClrTNotifyID.CLR_NOTIFY_ANNOT_UPDATE, null);
            return 0;
        }

        /// <summary>Removes the annotation and its popup from its page; 0 on success. Sends CNID_PDF_REMOVE_ANNOTATION, and CLR_NOTIFY_ANNOT_UPDATE to the page.</summary>
        public uint DeleteAnnot(ClrAnnotation a, ClrNotification n)
        {
            if (n != null) this.notify = n;
            if (a == null || !a.Attached) return 1;
            this.doc.RecordUndo();
            lock (Pdfium.Sync)
            {
                IntPtr page = a.page.Handle;
                IntPtr h = a.page.OpenAnnot(a.nm, ref a.hint);
                if (h == IntPtr.Zero) return 1;
                List<int> indexes = new List<int>() { Pdfium.FPDFPage_GetAnnotIndex(page, h) };
                IntPtr pop = Pdfium.FPDFAnnot_GetLinkedAnnot(h, "Popup");
                if (pop != IntPtr.Zero)
                {
                    indexes.Add(Pdfium.FPDFPage_GetAnnotIndex(page, pop));
                    Pdfium.FPDFPage_CloseAnnot(pop);
                }
                Pdfium.FPDFPage_CloseAnnot(h);
                foreach (int i in indexes.Where(i => i >= 0).OrderByDescending(i => i))
                    Pdfium.FPDFPage_RemoveAnnot(page, i);
                ClrMarkupAnnotWithPopup m = a as ClrMarkupAnnotWithPopup;
                if (m != null && m.PopupIfMade != null) m.PopupIfMade.nm = null;
                a.nm = null;
                a.hint = -1;
                this.version++;
            }
            if (n != null) n.Notify(ClrNotification.ClrTNotifyID.CNID_PDF_REMOVE_ANNOTATION, a);
            a.page.SendChange(a.page.Notify, ClrNotification.ClrTNotifyID.CLR_NOTIFY_ANNOT_UPDATE, null);
            return 0;
        }

        /// <summary>Reports a change of an annotation (its values are already written); sends CNID_PDF_MODIFY_ANNOTATION, and CLR_NOTIFY_ANNOT_UPDATE to the page.</summary>
        public uint ModifyAnnot(ClrAnnotation a, ClrNotification n)
        {
            if (n != null) this.notify = n;
            if (a == null || !a.Attached) return 1;
            if (n != null) n.Notify(ClrNotification.ClrTNotifyID.CNID_PDF_MODIFY_ANNOTATION, a);
            a.page.SendChange(a.page.Notify, ClrNotification.ClrTNotifyID.CLR_NOTIFY_ANNOT_UPDATE, null);
            return 0;
        }

        /// <summary>The annotations of the page the editor handles, in file order (popups with a parent are reached through it).</summary>
        public List<ClrAnnotation> GetAnnotsList(ClrPage p)
        {
            List<ClrAnnotation> list = new List<ClrAnnotation>();
            lock (Pdfium.Sync)
            {
                IntPtr page = p.Handle;
                int n = page == IntPtr.Zero ? 0 : Pdfium.FPDFPage_GetAnnotCount(page);
                HashSet<string> seen = new HashSet<string>();
                for (int i = 0; i < n; i++)
                {
                    IntPtr h = Pdfium.FPDFPage_GetAnnot(page, i);
                    if (h == IntPtr.Zero) continue;
                    // Every annotation gets a unique /NM, by which it is found again after any reload.
                    string nm = ClrPage.AnnotNm(h);
                    if (nm.Length == 0 || !seen.Add(nm))
                    {
                        nm = Guid.NewGuid().ToString("N");
                        Pdfium.FPDFAnnot_SetStringValue(h, "NM", Pdfium.Wide(nm));
                        seen.Add(nm);
                        this.version++;
                    }
                    ClrAnnotTypesEnum kind = (ClrAnnotTypesEnum)Pdfium.FPDFAnnot_GetSubtype(h);
                    IntPtr parent = kind == ClrAnnotTypesEnum.Popup ? Pdfium.FPDFAnnot_GetLinkedAnnot(h, "Parent") : IntPtr.Zero;
                    if (parent != IntPtr.Zero) Pdfium.FPDFPage_CloseAnnot(parent);
                    Pdfium.FPDFPage_CloseAnnot(h);
                    // Popups with a parent are reached through it; the editor has no Squiggly.
                    ClrAnnotation a = parent != IntPtr.Zero || kind == ClrAnnotTypesEnum.Squiggly ? null : ClrAnnotFactory.GetAnnot(kind);
                    if (a == null) continue;
                    a.page = p;
                    a.nm = nm;
                    a.hint = i;
                    list.Add(a);
                }
            }
            return list;
        }

        public ClrAnnotation Get(ClrPage p, uint index)
        {
            List<ClrAnnotation> list = this.GetAnnotsList(p);
            return index < list.Count ? list[(int)index] : null;
        }

        /// <summary>Annotations on the page with the 1-based number.</summary>
        public uint SizeOfPage(uint page)
        {
            return (uint)this.GetAnnotsList(this.doc.GetPage((int)page - 1)).Count;
        }

        public uint Size()
        {
            uint n = 0;
            for (uint i = 1; i <= this.doc.GetPageCount(); i++)
                n += this.SizeOfPage(i);
            return n;
        }

        /// <summary>An editable layout of the free text annotation on the page with the 1-based number.</summary>
        public ClrFreeTextLayout GetFreeTextLayout(ClrFreeTextAnnot a, uint pageNum)
        {
            return new ClrFreeTextLayout(a, this.doc.GetPage((int)pageNum - 1));
        }

        /// <summary>The ink strokes as one path (each stroke an open figure).</summary>
        public static GraphicsPath ConvertInkList(List<PointF>[] strokes)
        {
            GraphicsPath path = new GraphicsPath();
            foreach (List<PointF> s in strokes)
            {
                if (s == null || s.Count < 2) continue;
                path.StartFigure();
                path.AddLines(s.ToArray());
            }
            return path;
        }
    }
}
