using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using nsPDFEditor_CLR;

namespace PdfEditor.Base
{
    /// <summary>
    /// One page of a PdfDocument (wraps nsPDFEditor_CLR.ClrPage): size, hit-testing, content elements, text and
    /// annotations. Points and rectangles are in screen units and converted through ClrConvertTools; content edits
    /// are reported through Notify. Lock object = ClrConvertTools, as in PdfDocument.
    /// </summary>
    public class LibPdfPage
    {
        private ClrTextReader textReader;
        private bool released;
        /// <summary>
        /// Elements handed out by the Fetch methods, locked until UnLockFetchElement; fetching the same object again gives
        /// the same element.
        /// </summary>
        private readonly List<Element> fetchedElements = new List<Element>();

        public LibPdfPage(PdfDocument document, int index)
        {
            this.ParentDocument = document;
            this.ClrPage = document.ClrDocument.GetPage(index);
            this.Notify = new LibPDFNotify();
            // The engine reports the page's other changes to it too; a clone's pages are the original's.
            if (!document.IsClone)
            {
                this.ClrPage.Notify = this.Notify;
            }
        }

        static LibPdfPage()
        {
            DefaultDpi = 96;
        }

        /// <summary>
        /// Screen dpi (set from the display at start); PageSize is given at it.
        /// </summary>
        public static int DefaultDpi { get; set; }

        public static LibPdfPage CurrentLibPdfPage { get; set; }

        public PdfDocument ParentDocument { get; private set; }

        public ClrPage ClrPage { get; private set; }

        public ClrConvertTools ClrConvertTools { get; set; }

        public object ModifyRenderLockObject
        {
            get { return this.ClrConvertTools; }
        }

        /// <summary>
        /// Content changes of this page (CLR_NOTIFY_CHANGE_*, CLR_NOTIFY_ANNOT_UPDATE).
        /// </summary>
        public LibPDFNotify Notify { get; private set; }

        /// <summary>
        /// True once released, or once a newer page of the same engine page took its notifications:
        /// PdfDocument.InitPageList (after a save as, undo or page operation) makes new pages, and CloseFile
        /// releases only those while page views may still hold the older ones.
        /// </summary>
        public bool Released
        {
            get { return this.released || (!this.ParentDocument.IsClone && this.ClrPage.Notify != this.Notify); }
        }

        /// <summary>
        /// 1-based.
        /// </summary>
        public int PageNumber
        {
            get { return (int)this.ClrPage.PageNumber; }
        }

        public Size PageSize
        {
            get { return GetOriginalSize(DefaultDpi); }
        }

        public Size GetOriginalSize(int dpi)
        {
            return new Size((int)(this.ClrPage.Width * dpi / 72f), (int)(this.ClrPage.Height * dpi / 72f));
        }

        public void Release()
        {
            this.released = true;
            this.ClrPage.Release();
        }

        /// <summary>
        /// Text selection and caret of the whole page; every call wraps the same reader, so the selection stays.
        /// </summary>
        public TextReader ReadTextModule()
        {
            if (this.textReader == null)
                this.textReader = this.ClrPage.GetTextReader();
            return this.ClrConvertTools.ClrTextReader2TextReader(this.textReader);
        }

        #region Fetch
        public Element FetchContentAtPoint(PointF pt, bool multiSelect)
        {
            return Fetch(this.ClrPage.GetElementAt(this.ClrConvertTools.Point2ClrPoint(pt), false));
        }

        public TextElement FetchTextBlockAtPoint(Point pt, bool multiSelect)
        {
            return (TextElement)Fetch(this.ClrPage.GetElementAt(this.ClrConvertTools.Point2ClrPoint(pt), true));
        }

        public Element[] FetchContentInRect(Rectangle rect, bool multiSelect)
        {
            return this.ClrPage.GetElementsIn(this.ClrConvertTools.Rect2ClrRect(rect)).ConvertAll(e => Fetch(e)).ToArray();
        }

        private Element Fetch(ClrElement clrElement)
        {
            if (clrElement == null)
                return null;
            Element element = this.fetchedElements.Find(e => e.ClrElement.Equals(clrElement) && e.ElementType == clrElement.GetType());
            if (element == null)
            {
                element = this.ClrConvertTools.ClrElement2Element(clrElement);
                element.Locked = true;
                this.fetchedElements.Add(element);
            }
            return element;
        }

        public void UnLockFetchElement()
        {
            foreach (Element element in this.fetchedElements)
            {
                element.Locked = false;
            }
            this.fetchedElements.Clear();
        }

        public Annotation FetchAnnotationAtPoint(PointF pt, bool multiSelect)
        {
            List<Annotation> annots = GetAnnotationList();
            for (int i = annots.Count - 1; i >= 0; i--)
            {
                if (annots[i] != null && annots[i].Rect.Contains(pt))
                    return annots[i];
            }
            return null;
        }
        #endregion

        #region Elements
        public List<Element> GetContent()
        {
            return this.ClrConvertTools.ClrElements2Elements(this.ClrPage.GetElements());
        }

        public TextElement AddTextElement(Point pt, string text, TextAttr textAttr)
        {
            lock (ModifyRenderLockObject)
            {
                return this.ClrConvertTools.ClrTextElement2TextElement(
                    this.ClrPage.AddText(this.ClrConvertTools.Point2ClrPoint(pt), text, textAttr.ClrTextAttr, this.Notify));
            }
        }

        /// <summary>
        /// The image at its pixel size on screen, top-left corner at pt.
        /// </summary>
        public ImageElement AddImageElement(Point pt, Bitmap bitmap)
        {
            lock (ModifyRenderLockObject)
            {
                return this.ClrConvertTools.ClrImageElement2ImageElement(
                    this.ClrPage.AddImage(this.ClrConvertTools.Rect2ClrRect(new RectangleF(pt, bitmap.Size)), bitmap, this.Notify));
            }
        }

        public void MoveElement(Element element, int dx, int dy)
        {
            MoveElements(new List<Element>() { element }, dx, dy);
        }

        public void MoveElements(List<Element> elements, int dx, int dy)
        {
            lock (ModifyRenderLockObject)
            {
                this.ClrPage.MoveElements(ClrConvertTools.Elements2ClrElements(elements), dx / this.ClrConvertTools.Zoom, dy / this.ClrConvertTools.Zoom, this.Notify);
            }
        }

        public void ScaleElement(Element element, float sx, float sy, Point fixPoint)
        {
            ScaleElements(new List<Element>() { element }, sx, sy, fixPoint);
        }

        /// <summary>
        /// Scales about fixPoint, which stays where it is.
        /// </summary>
        public void ScaleElements(List<Element> elements, float sx, float sy, Point fixPoint)
        {
            lock (ModifyRenderLockObject)
            {
                this.ClrPage.ScaleElements(ClrConvertTools.Elements2ClrElements(elements), sx, sy, this.ClrConvertTools.Point2ClrPoint(fixPoint), this.Notify);
            }
        }

        public void DeleteElement(Element element)
        {
            DeleteElements(new List<Element>() { element });
        }

        public void DeleteElements(List<Element> elements)
        {
            lock (ModifyRenderLockObject)
            {
                this.ClrPage.DeleteElements(ClrConvertTools.Elements2ClrElements(elements), this.Notify);
            }
        }

        public TextLayout ModifyTextBlock(TextElement textElement)
        {
            return this.ClrConvertTools.ClrTextLayout2TextLayout(this.ClrPage.GetTextLayout(textElement.ClrTextElement, this.Notify));
        }

        public byte[] CopyElementData(uint ssid, List<Element> elements)
        {
            return this.ClrPage.CopyElements(ssid, ClrConvertTools.Elements2ClrElements(elements));
        }

        /// <summary>
        /// With newPos the pasted elements' top-left corner goes to pos; otherwise they keep their place (moved a little
        /// when pasted into the document they were copied from, which the ssid tells).
        /// </summary>
        public List<Element> PasteElementData(uint ssid, byte[] data, bool newPos, PointF pos)
        {
            lock (ModifyRenderLockObject)
            {
                return this.ClrConvertTools.ClrElements2Elements(
                    this.ClrPage.PasteElements(ssid, data, newPos, this.ClrConvertTools.Point2ClrPoint(pos), this.Notify));
            }
        }
        #endregion

        #region Annotations
        public List<Annotation> GetAnnotationList()
        {
            return this.ParentDocument.AnnotationMgr.GetAnnotsList(this);
        }

        public void AddAnnotation(Annotation annot)
        {
            this.ParentDocument.AnnotationMgr.AddAnnot(this, annot);
        }

        /// <summary>
        /// The annotation's values are already written by its setters; this reports the change.
        /// </summary>
        public void ModifyAnnotation(Annotation annot)
        {
            LibAnnotationMgr mgr = this.ParentDocument.AnnotationMgr;
            lock (ModifyRenderLockObject)
            {
                mgr.ClrAnnotations.ModifyAnnot(annot.ClrAnnotation, mgr.NotifyObj);
            }
        }

        public void DeleteAnnotation(Annotation annot)
        {
            this.ParentDocument.AnnotationMgr.DeleteAnnot(annot);
        }

        /// <summary>
        /// Adds a free text annotation whose default style (/DS) is the text attributes.
        /// </summary>
        public void AddFreetextAnnot(FreeTextAnnotation annot, TextAttr textAttr)
        {
            if (textAttr != null)
            {
                Color c = textAttr.FontColor;
                annot.DefaultStyle = string.Format(CultureInfo.InvariantCulture, "font: {0}{1}{2}pt {3}; color:#{4:X2}{5:X2}{6:X2}",
                    textAttr.FontStyle.HasFlag(FontStyle.Bold) ? "bold " : "", textAttr.FontStyle.HasFlag(FontStyle.Italic) ? "italic " : "",
                    textAttr.FontSize, textAttr.FontName, c.R, c.G, c.B);
            }
            AddAnnotation(annot);
        }
        #endregion
    }
}
