using System;
using System.Drawing;
using System.Xml.Serialization;

namespace PdfEditor.BLL
{
    /// <summary>
    /// Default look of new sticky notes and text markups; the base of the other annotation defaults.
    /// Kept in the user config (AppSetting), the colour as its ARGB value.
    /// </summary>
    [Serializable]
    public class TextAnnotProperty
    {
        public TextAnnotProperty()
        {
            Alpha = 255;
        }

        public TextAnnotProperty(Color color)
            : this()
        {
            Color = color;
        }

        [XmlIgnore]
        public Color Color { get; set; }

        public int ColorArgb
        {
            get { return Color.ToArgb(); }
            set { Color = Color.FromArgb(value); }
        }

        /// <summary>Opacity, 0 to 255.</summary>
        public int Alpha { get; set; }
    }
}
