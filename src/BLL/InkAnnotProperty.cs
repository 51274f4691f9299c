/*
 * Default pencil look: the text-annotation colour and opacity plus a stroke width; the shape and
 * line defaults inherit from it.
 */
using System;
using System.Drawing;

namespace PdfEditor.BLL
{
    /// <summary>Default look of new pencil strokes.</summary>
    [Serializable]
    public class InkAnnotProperty : TextAnnotProperty
    {
        public InkAnnotProperty()
        {
        }

        public InkAnnotProperty(Color color, float width)
            : base(color)
        {
            BorderStyleWidth = width;
        }

        public float BorderStyleWidth { get; set; }
    }
}
