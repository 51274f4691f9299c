using System.Drawing;
using nsPDFEditor_CLR;

namespace PdfEditor.Base
{
    /// <summary>
    /// A content object of a page (text, image, path ...), in screen units through ClrConvertTools.
    /// </summary>
    public class Element
    {
        private ClrElement clrElement;

        public Element(ClrElement clrElement)
        {
            this.clrElement = clrElement;
        }

        public virtual ClrElement ClrElement
        {
            get { return clrElement; }
            set { clrElement = value; }
        }

        public ClrConvertTools ClrConvertTools { get; set; }

        public ElementType ElementType
        {
            get { return this.ClrElement.GetType(); }
        }

        /// <summary>
        /// Empty once the object is gone from its page (deleted, or the document was reloaded by an undo).
        /// </summary>
        public RectangleF Rect
        {
            get { return this.ClrConvertTools.ClrRect2Rect(this.ClrElement.Rect); }
        }

        /// <summary>
        /// Held for editing: set on the element being edited, and on what the page fetched until UnLockFetchElement.
        /// </summary>
        public bool Locked { get; set; }
    }
}
