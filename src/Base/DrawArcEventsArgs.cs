/*
 * Defines the delegate and argument types for events that give a handler one arc or one straight
 * line to draw on a Graphics surface. Each argument object is filled once by its constructor and
 * read back through getter-only properties.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PdfEditor.Base
{
    public delegate void DrawArcEventHandle(object sender, DrawArcEventsArgs e);
    public class DrawArcEventsArgs : EventArgs
    {
        Graphics graph = null;

        RectangleF bounds;

        float startAngle;

        float sweepAngle;

        /// <summary>
        /// Values are stored as given, without checks, so a null Graphics or empty bounds reaches
        /// the handler unchanged.
        /// </summary>
        public DrawArcEventsArgs(Graphics g, RectangleF bounds, float startAngle, float sweepAngle)
        {
            graph = g;
            this.bounds = bounds;
            this.startAngle = startAngle;
            this.sweepAngle = sweepAngle;
        }

        public Graphics Graphics { get { return graph; } }

        public RectangleF Bounds { get { return bounds; } }

        public float StartAngle { get { return startAngle; } }

        public float SweepAngle { get { return sweepAngle; } }
    } 
    
    public delegate void DrawLineEventHandle(object sender, DrawLineEventsArgs e);
    public class DrawLineEventsArgs : EventArgs
    {
        Graphics graph = null;

        PointF startPt;
        
        PointF endPt;

        /// <summary>
        /// The line runs from startPt to endPt; both are PointF structs, so they are copied in at
        /// construction.
        /// </summary>
        public DrawLineEventsArgs(Graphics g, PointF startPt, PointF endPt)
        {
            graph = g;
            this.startPt = startPt;
            this.endPt = endPt;
        }

        public Graphics Graphics { get { return graph; } }

        public PointF StartPoint { get { return startPt; } }

        public PointF EndPoint { get { return endPt; } }
    }
}
