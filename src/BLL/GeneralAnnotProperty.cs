using System;
using System.Drawing;
using System.Xml.Serialization;
using PdfEditor.Base;

namespace PdfEditor.BLL
{
    /// <summary>Default look of new shapes (square, circle, polygon, cloud, text box): border, colours and opacity.</summary>
    [Serializable]
    public class GeneralAnnotProperty : InkAnnotProperty
    {
        public GeneralAnnotProperty()
        {
        }

        public GeneralAnnotProperty(Color color, Color innerColor)
            : base(color, 2f)
        {
            InnerColor = innerColor;
        }

        public AnnotBorderStyle BorderStyleType { get; set; }

        /// <summary>Dash and gap lengths of a dashed border.</summary>
        public float[] BorderStyleDashArray { get; set; }

        public AnnotBorderEffect BorderEffect { get; set; }

        public float BorderEffectIntensity { get; set; }

        /// <summary>Fill colour (Transparent: none).</summary>
        [XmlIgnore]
        public Color InnerColor { get; set; }

        public int InnerColorArgb
        {
            get { return InnerColor.ToArgb(); }
            set { InnerColor = Color.FromArgb(value); }
        }
    }
}
