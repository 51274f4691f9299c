// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: a content object of a page (FPDF_PAGEOBJECT).
using System;
using PdfEditor.Base;

namespace nsPDFEditor_CLR
{
    public class ClrElement
    {
        internal ClrElement(ClrPage page, IntPtr handle)
        {
            this.Page = page;
            this.Handle = handle;
        }

        internal ClrPage Page { get; private set; }

        /// <summary>The page object; a text layout replaces it when it rewrites the text.</summary>
        internal IntPtr Handle { get; set; }

        /// <summary>Wraps a page object in the class of its kind; under Pdfium.Sync.</summary>
        internal static ClrElement Wrap(ClrPage page, IntPtr obj)
        {
            switch (Pdfium.FPDFPageObj_GetType(obj))
            {
                case Pdfium.FPDF_PAGEOBJ_TEXT:
                    return new ClrTextElement(page, obj);
                case Pdfium.FPDF_PAGEOBJ_IMAGE:
                    return new ClrImageElement(page, obj);
                default:
                    return new ClrElement(page, obj);
            }
        }

        /// <summary>The kind of the object; Null once it is no longer on its page.</summary>
        public new ElementType GetType()
        {
            lock (Pdfium.Sync)
            {
                switch (this.Alive() ? Pdfium.FPDFPageObj_GetType(this.Handle) : 0)
                {
                    case Pdfium.FPDF_PAGEOBJ_TEXT: return ElementType.Text;
                    case Pdfium.FPDF_PAGEOBJ_PATH: return ElementType.Path;
                    case Pdfium.FPDF_PAGEOBJ_IMAGE: return ElementType.Image;
                    case Pdfium.FPDF_PAGEOBJ_SHADING: return ElementType.Shading;
                    default: return ElementType.Null;
                }
            }
        }

        /// <summary>Bounds in engine units; null once the object is no longer on its page.</summary>
        public ClrRect Rect
        {
            get
            {
                lock (Pdfium.Sync)
                {
                    return this.Alive() ? this.Page.Bounds(this.Handle) : null;
                }
            }
        }

        /// <summary>The same object of the same page.</summary>
        public override bool Equals(object obj)
        {
            ClrElement e = obj as ClrElement;
            return e != null && e.Page == this.Page && e.Handle == this.Handle;
        }

        public override int GetHashCode()
        {
            return this.Handle.GetHashCode();
        }

        /// <summary>The object is still on its page (an undo reload or a delete ends that); under Pdfium.Sync.</summary>
        internal bool Alive()
        {
            return this.Page.IndexOf(this.Handle) >= 0;
        }
    }
}

namespace nsPDFEditor_CLR
{
    /// <summary>Payload of CLR_NOTIFY_CHANGE_ADD/REMOVE/UPDATE: the objects before and after, and the 1-based page.</summary>
    public class ClrContentChangedNotifyData
    {
        internal ClrContentChangedNotifyData(System.Collections.Generic.List<ClrElement> oldElements, System.Collections.Generic.List<ClrElement> newElements, uint pageNumber)
        {
            this.OldElements = oldElements;
            this.NewElements = newElements;
            this.PageNumber = pageNumber;
        }
        public System.Collections.Generic.List<ClrElement> OldElements { get; private set; }
        public System.Collections.Generic.List<ClrElement> NewElements { get; private set; }
        public uint PageNumber { get; private set; }
    }
}
