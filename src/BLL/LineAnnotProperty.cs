using System;
using System.Drawing;
using PdfEditor.Base;

namespace PdfEditor.BLL
{
    /// <summary>Default look of new lines, arrows and polylines: a shape's look and the ends of the line.</summary>
    [Serializable]
    public class LineAnnotProperty : GeneralAnnotProperty
    {
        public LineAnnotProperty()
        {
        }

        public LineAnnotProperty(LineEndingStyle start, LineEndingStyle end)
            : base(Color.Red, Color.Red)
        {
            StartPointEndingStyle = start;
            EndPointEndingStyle = end;
        }

        public LineEndingStyle StartPointEndingStyle { get; set; }

        public LineEndingStyle EndPointEndingStyle { get; set; }
    }
}
