using System;
using System.Drawing;

namespace PdfEditor.Controls.GraphicCtrls
{
    /// <summary>
    /// State of a grip drag. LastPoint and NowPoint are in one frame, so their difference is the
    /// distance dragged.
    /// </summary>
    public class VertexDragEventArgs : EventArgs
    {
        public VertexDragingStatus Status { get; set; }

        public Point LastPoint { get; set; }

        public Point NowPoint { get; set; }

        /// <summary>
        /// NowPoint minus LastPoint, e.g. from (10,10) to (15,8) gives (5,-2).
        /// </summary>
        public Size FromLast()
        {
            return new Size(GetDeltaX(), GetDeltaY());
        }

        public int GetDeltaX()
        {
            return NowPoint.X - LastPoint.X;
        }

        public int GetDeltaY()
        {
            return NowPoint.Y - LastPoint.Y;
        }
    }
}
