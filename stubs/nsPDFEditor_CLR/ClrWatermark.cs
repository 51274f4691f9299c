// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: one watermark, put on its pages as page objects carrying a mark
// (FPDFPageObj_AddMark) whose "id" parameter ties them together.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace nsPDFEditor_CLR
{
    public enum ClrPosKind { PosKindLeft, PosKindTop, PosKindRight, PosKindBottom, PosKindCenter }

    /// <summary>How a watermark joins the page (0 = added over what is there).</summary>
    public enum ClrAddKind { ClrAddKindPagesOver }

    public class ClrWatermark
    {
        public class WatermarkLocation
        {
            public WatermarkLocation()
            {
                this.VerticalBase = this.HorizontalBase = ClrPosKind.PosKindCenter;
            }
            public ClrPosKind VerticalBase { get; set; }
            public ClrPosKind HorizontalBase { get; set; }
            public float VerticalDistance { get; set; }
            public float HorizontalDistance { get; set; }
        }

        /// <summary>1-based pages, inclusive; an EndPage before BeginPage or past the end means the last page.</summary>
        public class WatermarkPageRange
        {
            public WatermarkPageRange()
            {
                this.BeginPage = 1;
            }
            public int BeginPage { get; set; }
            public int EndPage { get; set; }
            public ClrAddKind AddKind { get; set; }
        }

        public ClrWatermark()
        {
            this.Id = Guid.NewGuid().ToString("N");
            this.Opacity = 1;
            this.Location = new WatermarkLocation();
            this.PageRange = new WatermarkPageRange();
            this.Top = true;
        }

        internal string Id { get; set; }
        public ClrWaterElement Element { get; private set; }
        public int Rotation { get; set; }
        /// <summary>0..1.</summary>
        public float Opacity { get; set; }
        /// <summary>Width of the watermark relative to the page width; 0 keeps its own size.</summary>
        public float Scale { get; set; }
        public bool Bottom { get { return !this.Top; } set { this.Top = !value; } }
        public bool Top { get; set; }
        public WatermarkLocation Location { get; set; }
        public WatermarkPageRange PageRange { get; set; }

        public void InsertElement(ClrWaterElement element)
        {
            this.Element = element;
        }

        private static float Place(ClrPosKind kind, float total, float size, float distance)
        {
            switch (kind)
            {
                case ClrPosKind.PosKindLeft:
                case ClrPosKind.PosKindTop:
                    return distance;
                case ClrPosKind.PosKindRight:
                case ClrPosKind.PosKindBottom:
                    return total - size - distance;
                default:
                    return (total - size) / 2 + distance;
            }
        }

        /// <summary>Puts the watermark's objects on page, marked with mark; under Pdfium.Sync.</summary>
        internal void StampOn(ClrPage page, string mark)
        {
            List<IntPtr> objs = new List<IntPtr>();
            float l = 0, b = 0, r = 0, t = 0;
            uint alpha = (uint)(Math.Max(0, Math.Min(1, this.Opacity)) * 255);
            ClrWaterText text = this.Element as ClrWaterText;
            ClrWaterImage image = this.Element as ClrWaterImage;
            if (text != null && !string.IsNullOrEmpty(text.Text))
            {
                ClrWaterFont f = text.Font ?? new ClrWaterFont();
                ClrWaterColor c = text.Color ?? new ClrWaterColor();
                ClrColor color = new ClrColor() { R = c.R, G = c.G, B = c.B, Alpha = c.Alpha * alpha / 255f };
                float size = f.Size > 0 ? f.Size : 24;
                IntPtr o = page.NewText(text.Text, new ClrTextAttr(f.Name, f.Style, size, color));
                objs.Add(o);
                Pdfium.FPDFPageObj_GetBounds(o, out l, out b, out r, out t);
                if (text.Underline)
                {
                    IntPtr u = Pdfium.FPDFPageObj_CreateNewRect(l, -size * 0.15f, r - l, size * 0.06f);
                    Pdfium.FPDFPageObj_SetFillColor(u, (uint)(c.R * 255), (uint)(c.G * 255), (uint)(c.B * 255), (uint)(color.Alpha * 255));
                    Pdfium.FPDFPath_SetDrawMode(u, 1, 0);
                    objs.Add(u);
                    b = Math.Min(b, -size * 0.15f);
                }
            }
            else if (image != null && image.Bitmap != null)
            {
                IntPtr o = page.NewImage(image.Bitmap);
                r = image.Bitmap.Width;
                t = image.Bitmap.Height;
                Pdfium.FPDFPageObj_SetMatrix(o, new float[] { r, 0, 0, t, 0, 0 });
                Pdfium.FPDFPageObj_SetFillColor(o, 255, 255, 255, alpha);
                objs.Add(o);
            }
            if (objs.Count == 0 || r <= l || t <= b)
                return;
            float w = r - l, h = t - b, pageW = Pdfium.FPDF_GetPageWidthF(page.Handle), pageH = Pdfium.FPDF_GetPageHeightF(page.Handle);
            float s = this.Scale > 0 ? this.Scale * pageW / w : 1;
            double a = this.Rotation * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
            float bw = (float)(s * (Math.Abs(cos) * w + Math.Abs(sin) * h)), bh = (float)(s * (Math.Abs(sin) * w + Math.Abs(cos) * h));
            WatermarkLocation loc = this.Location ?? new WatermarkLocation();
            float x = Place(loc.HorizontalBase, pageW, bw, loc.HorizontalDistance), y = Place(loc.VerticalBase, pageH, bh, loc.VerticalDistance);
            PointF centre = page.ToPage(x + bw / 2, y + bh / 2);
            foreach (IntPtr o in objs)
            {
                Pdfium.FPDFPageObj_Transform(o, 1, 0, 0, 1, -(l + r) / 2, -(b + t) / 2);
                Pdfium.FPDFPageObj_Transform(o, s * cos, s * sin, -s * sin, s * cos, centre.X, centre.Y);
                IntPtr m = Pdfium.FPDFPageObj_AddMark(o, mark);
                Pdfium.FPDFPageObjMark_SetStringParam(page.Document.Handle, o, m, "id", this.Id);
                Pdfium.FPDFPageObjMark_SetStringParam(page.Document.Handle, o, m, "rotation", this.Rotation.ToString());
                if (this.Bottom)
                    Pdfium.FPDFPage_InsertObjectAtIndex(page.Handle, o, UIntPtr.Zero);
                else
                    Pdfium.FPDFPage_InsertObject(page.Handle, o);
            }
        }
    }
}
