// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: small value types of the engine.
using System;
using System.Drawing;

namespace nsPDFEditor_CLR
{
    /// <summary>A rectangle in engine units (points, top-left origin).</summary>
    public class ClrRect
    {
        public ClrRect(float left, float top, float right, float bottom)
        {
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
    }

    /// <summary>A point in engine units (points, top-left origin).</summary>
    public class ClrPoint
    {
        public ClrPoint() { }
        public ClrPoint(float x, float y)
        {
            this.X = x;
            this.Y = y;
        }
        public ClrPoint(PointF p) : this(p.X, p.Y) { }
        public float X { get; set; }
        public float Y { get; set; }
        public PointF PointF
        {
            get { return new PointF(this.X, this.Y); }
        }
    }

    /// <summary>What ClrDocument.FileInfo finds out about a file without opening it.</summary>
    public class ClrFileInformation
    {
        /// <summary>Security handler revision (R of the /Encrypt dictionary); None when not encrypted.</summary>
        public enum ClrEncryptType { None = 0, R2 = 2, R3 = 3, R4 = 4, R5 = 5, R6 = 6 }

        public bool Encrypted { get; internal set; }
        public bool NeedPassword { get; internal set; }
        public ClrEncryptType EncryptType { get; internal set; }
    }

    /// <summary>An engine result code; any enum converts to it, and it compares with an int (0 = success).</summary>
    public struct ClrError
    {
        private readonly int code;

        public ClrError(int code)
        {
            this.code = code;
        }
        public static implicit operator ClrError(Enum value)
        {
            return new ClrError(Convert.ToInt32(value));
        }
        public static bool operator ==(ClrError e, int code) { return e.code == code; }
        public static bool operator !=(ClrError e, int code) { return e.code != code; }
        public override bool Equals(object obj) { return obj is ClrError && ((ClrError)obj).code == this.code; }
        public override int GetHashCode() { return this.code; }
        public override string ToString() { return this.code.ToString(); }
    }

    /// <summary>A rendered page image; its new owner disposes the Bitmap.</summary>
    public class ClrRenderBitmap
    {
        internal ClrRenderBitmap(Bitmap bitmap)
        {
            this.Bitmap = bitmap;
        }
        public Bitmap Bitmap { get; private set; }
    }
}
