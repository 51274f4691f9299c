/*
 * Wraps a native ClrTextElement as an Element. Its text and text attributes are read from the
 * native object on each get, never cached. CopyTextElement is a separate serializable holder that
 * pairs a FontInfo with a string.
 */
using System;
using nsPDFEditor_CLR;
using WUL.Utils;

namespace PdfEditor.Base
{
    /// <summary>
    /// 文本元素
    /// </summary>
    public class TextElement : Element
    {
        /// <summary>   文本元素   </summary>
        public TextElement(ClrTextElement clrTextElement)
            : base(clrTextElement)
        {

        }

        public override ClrElement ClrElement
        {
            get
            {
                return ClrTextElement;
            }
            set
            {
                // Throws InvalidCastException when given a native element that is not a
                // ClrTextElement.
                ClrTextElement = (ClrTextElement)value;
            }
        }

        public ClrTextElement ClrTextElement
        {
            get { return (ClrTextElement)base.ClrElement; }
            set { base.ClrElement = value; }
        }

        public TextAttr TextAttr
        {
            // Each read calls the native GetTextAttr and converts the result, so it reflects the
            // element's current state.
            get { return ClrConvertTools.ClrTextAttr2TextAttr(ClrTextElement.GetTextAttr()); }
        }

        public String Text
        {
            get { return ClrTextElement.GetTextString(); }
        }



    }

    /// <summary>
    /// 复制文本元素
    /// </summary>
    [Serializable]
    public class CopyTextElement
    {
        public CopyTextElement()
        {

        }

        /// <summary>   字体信息   </summary>
        public FontInfo FontInfo { get; set; }
        /// <summary>   文本   </summary>
        public String Text { get; set; }
    }
}
