using System.Drawing;
using nsPDFEditor_CLR;

namespace PdfEditor.Base
{
    /// <summary>
    /// 图片元素
    /// </summary>
    public class ImageElement : Element
    {
        public ImageElement(ClrImageElement clrImageElement)
            : base(clrImageElement)
        {
        }

        public ClrImageElement ClrImageElement
        {
            get { return (ClrImageElement)base.ClrElement; }
        }

        /// <summary>
        /// A new bitmap of the image as drawn on the page, each time it is read.
        /// </summary>
        public Image Image
        {
            get { return ClrImageElement.GetBitmap(); }
        }
    }
}
