/*
 * Holds one selected item from the editor (text, an image, an annotation, a link or an element) in
 * a single Obj slot tagged with its kind. Each constructor sets the kind and stores the item
 * through the matching typed property, whose getter casts Obj back, so reading a property that
 * does not match the kind throws InvalidCastException unless Obj is null. Images are cloned on
 * entry and disposed here; the other kinds are only referenced.
 */
using PdfEditor.Base;
using System;
using System.Drawing;

namespace PdfEditor.BLL
{
    public class SelectObject : IDisposable
    {
        public static readonly SelectObject Empty = new SelectObject();

        /// <summary>
        /// Kind None with Obj null, which IsNull reports as empty.
        /// </summary>
        public SelectObject()
        {
            SelectObjType = SelectObjType.None;
            Obj = null;
        }

        /// <summary>
        /// The finalizer passes false, so it only sets Disposed and leaves the cloned image to its
        /// own finalizer.
        /// </summary>
        ~SelectObject()
        {
            Dispose(false);
        }

        public SelectObject(string selectString)
        {
            SelectObjType = SelectObjType.Text;
            SelectString = selectString;
        }

        /// <summary>
        /// The SelectImage setter stores a clone, so the caller may dispose its own image; a null
        /// image throws there because Clone is called on it.
        /// </summary>
        public SelectObject(Image image)
        {
            SelectObjType = SelectObjType.Image;
            SelectImage = image;
        }

        public SelectObject(Annotation annot)
        {
            SelectObjType = SelectObjType.Annotation;
            SelectAnnot = annot;
        }

        public SelectObject(LinkAnnotation link)
        {
            SelectObjType = SelectObjType.Link;
            SelectLink = link;
        }

        public SelectObject(Element element)
        {
            SelectObjType = SelectObjType.Element;
            SelectElement = element;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs at most once, guarded by Disposed. Only the Image kind is disposed, since it is the
        /// one clone this object owns. Clearing Obj makes later typed reads return null, while
        /// SelectObjType keeps its kind.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    if (SelectObjType == SelectObjType.Image)
                    {
                        SelectImage.Dispose();
                    }
                    Obj = null;
                }

                Disposed = true;
            }
        }

        public bool Disposed { get; private set; }

        public SelectObjType SelectObjType { get; private set; }

        public object Obj { get; private set; }

        public string SelectString
        {
            get { return (string)Obj; }
            private set { Obj = value; }
        }

        public Image SelectImage
        {
            get { return (Image)Obj; }
            private set { Obj = value.Clone(); }
        }

        public Annotation SelectAnnot
        {
            get { return (Annotation)Obj; }
            private set { Obj = value; }
        }
        public Element SelectElement
        {
            get { return (Element)Obj; }
            private set { Obj = value; }
        }

        public LinkAnnotation SelectLink
        {
            get { return (LinkAnnotation)Obj; }
            private set { Obj = value; }
        }

        public override string ToString()
        {
            switch (SelectObjType)
            {
                case SelectObjType.None:
                    return "SelectObjType.None";
                case SelectObjType.Text:
                    return "SelectObjType.Text:" + SelectString;
                case SelectObjType.Image:
                    return "SelectObjType.Imge:" + SelectImage.Size.ToString();
                case SelectObjType.Annotation:
                    return "SelectObjType.Annotation:" + SelectAnnot.AnnotType.ToString() + "," + SelectAnnot.Rect.ToString();
                case SelectObjType.Link:
                    return "SelectObjType.Link:" + SelectLink.Rect.ToString();
                case SelectObjType.Element:
                    return "SelectObjType.Element:" + SelectElement.ElementType.ToString() + "," + SelectElement.Rect.ToString();
                default:
                    return SelectObjType.ToString();
            }

        }

        /// <summary>
        /// True for a null reference, kind None, or a cleared Obj. For example, a Text selection
        /// after Dispose returns true because Dispose set Obj to null.
        /// </summary>
        public static bool IsNull(SelectObject selectObject)
        {
            return selectObject == null || selectObject.SelectObjType == SelectObjType.None || selectObject.Obj == null;
        }
    }
}
