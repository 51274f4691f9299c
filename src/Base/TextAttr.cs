/*
 * Wraps the native text attribute object so font name, style, size and color can be read, set and
 * serialized as .NET types. Every property except ClrTextAttr reads and writes straight through to
 * the wrapped object, so each constructor must assign it before any property is used. Both binary
 * and XML serialization go through the name, style, size and an ARGB integer for the color, never
 * through the native object itself.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.Xml.Serialization;

namespace PdfEditor.Base
{
    /// <summary>
    /// Text attribute
    /// </summary>
    [Serializable]
    public class TextAttr : ISerializable
    {
        private nsPDFEditor_CLR.ClrTextAttr innertClrTextAttr = null;

        public TextAttr()
        {
            ClrTextAttr = new nsPDFEditor_CLR.ClrTextAttr();
        }

        /// <summary>
        /// Wraps the given object rather than copying it, so changes made here show up in it; the
        /// properties dereference it, so a null argument makes them throw.
        /// </summary>
        public TextAttr(nsPDFEditor_CLR.ClrTextAttr clrTextAttr)
        {
            ClrTextAttr = clrTextAttr;
        }

        public TextAttr(String fontName,FontStyle fontStyle,float fontSize,Color fontColor)
        {
            // Relies on a conversion from System.Drawing.FontStyle to the native style type.
            nsPDFEditor_CLR.ClrFontStyle nsFontStyle = fontStyle;
            nsPDFEditor_CLR.ClrColor clrFontColor = ClrConvertTools.Color2ClrColor(fontColor);
            ClrTextAttr = new nsPDFEditor_CLR.ClrTextAttr(fontName, nsFontStyle, fontSize, clrFontColor);
        }

        public TextAttr(SerializationInfo info, StreamingContext context)
        {
            // Created first because the setters below write into it.
            ClrTextAttr = new nsPDFEditor_CLR.ClrTextAttr();
            FontName = (string)(info.GetValue("FontName", typeof(string)));
            FontStyle = (System.Drawing.FontStyle)(info.GetValue("FontStyle", typeof(System.Drawing.FontStyle)));
            FontSize = (float)(info.GetValue("FontSize", typeof(float)));
            // Setting the ARGB integer rebuilds FontColor, so the color round-trips through one
            // int.
            FontColorRgb = (int)(info.GetValue("FontColorRgb", typeof(int)));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("FontName", FontName);
            info.AddValue("FontStyle", FontStyle);
            info.AddValue("FontSize", FontSize);
            info.AddValue("FontColorRgb", FontColorRgb);
        }

        [XmlIgnore]
        public nsPDFEditor_CLR.ClrTextAttr ClrTextAttr
        {
            get
            {
                return innertClrTextAttr;
            }
            set
            {
                innertClrTextAttr = value;
            }
        }

        public String FontName
        {
            get
            {
                return innertClrTextAttr.FontName;
            }
            set
            {
                innertClrTextAttr.FontName = value;
            }
        }

        public FontStyle FontStyle
        {
            get
            {
                return innertClrTextAttr.Style;
            }
            set
            {
                innertClrTextAttr.Style = value;
            }
        }

        public float FontSize
        {
            get
            {
                return innertClrTextAttr.FontSize;
            }
            set
            {
                innertClrTextAttr.FontSize = value;
            }
        }

        [XmlIgnore]
        public Color FontColor
        {
            get
            {
                return ClrConvertTools.ClrColor2Color(innertClrTextAttr.Color);
            }
            set
            {
                innertClrTextAttr.Color = ClrConvertTools.Color2ClrColor(value);
            }
        }

        public int FontColorRgb
        {
            get
            {
                // Packs alpha, red, green and blue into one int; for example, opaque red becomes
                // -65536 (0xFFFF0000), and Color.FromArgb in the setter reverses it.
                return FontColor.ToArgb();
            }
            set
            {
                FontColor = Color.FromArgb(value);
            }
        }
    }
}
