// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: the content objects of a page (hit-testing, adding, moving, scaling, deleting, copy and paste).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace nsPDFEditor_CLR
{
    public partial class ClrPage
    {
        #region content objects
        /// <summary>The page's content objects, watermarks left out.</summary>
        public List<ClrElement> GetElements()
        {
            List<ClrElement> all = this.Find(null, false, false);
            all.Reverse();
            return all;
        }

        /// <summary>The topmost content object (only text objects when textOnly) whose bounds hold pt; null if none.</summary>
        public ClrElement GetElementAt(ClrPoint pt, bool textOnly)
        {
            List<ClrElement> found = this.Find(r => pt.X >= r.Left && pt.X <= r.Right && pt.Y >= r.Top && pt.Y <= r.Bottom, textOnly, true);
            return found.Count > 0 ? found[0] : null;
        }

        /// <summary>The content objects whose bounds meet rect.</summary>
        public List<ClrElement> GetElementsIn(ClrRect rect)
        {
            List<ClrElement> found = this.Find(r => r.Left <= rect.Right && r.Right >= rect.Left && r.Top <= rect.Bottom && r.Bottom >= rect.Top, false, false);
            found.Reverse();
            return found;
        }

        /// <summary>Content objects (not watermarks) whose bounds match (all when match is null), topmost first.</summary>
        private List<ClrElement> Find(Func<ClrRect, bool> match, bool textOnly, bool first)
        {
            List<ClrElement> list = new List<ClrElement>();
            lock (Pdfium.Sync)
            {
                IntPtr p = this.Handle;
                for (int i = Pdfium.FPDFPage_CountObjects(p) - 1; i >= 0 && !(first && list.Count > 0); i--)
                {
                    IntPtr obj = Pdfium.FPDFPage_GetObject(p, i);
                    if (textOnly && Pdfium.FPDFPageObj_GetType(obj) != Pdfium.FPDF_PAGEOBJ_TEXT)
                        continue;
                    ClrRect r = match == null ? null : this.Bounds(obj);
                    if ((match == null || (r != null && match(r))) && ClrWatermarks.MarkOf(obj) == null)
                        list.Add(ClrElement.Wrap(this, obj));
                }
            }
            return list;
        }

        /// <summary>A new text object whose first line starts at the top-left point topLeft.</summary>
        public ClrTextElement AddText(ClrPoint topLeft, string text, ClrTextAttr attr, ClrNotification n)
        {
            ClrTextElement e;
            lock (Pdfium.Sync)
            {
                this.Document.RecordUndo();
                IntPtr obj = this.NewText(text, attr);
                PointF o = this.ToPage(topLeft.X, topLeft.Y + attr.FontSize * 0.8f);
                Pdfium.FPDFPageObj_Transform(obj, 1, 0, 0, 1, o.X, o.Y);
                Pdfium.FPDFPage_InsertObject(this.Handle, obj);
                this.Changed();
                e = new ClrTextElement(this, obj);
            }
            this.SendChange(n, ClrNotification.ClrTNotifyID.CLR_NOTIFY_CHANGE_ADD, null, e);
            return e;
        }

        /// <summary>A new image object filling rect.</summary>
        public ClrImageElement AddImage(ClrRect rect, Bitmap bitmap, ClrNotification n)
        {
            ClrImageElement e;
            lock (Pdfium.Sync)
            {
                this.Document.RecordUndo();
                IntPtr obj = this.NewImage(bitmap);
                PointF o = this.ToPage(rect.Left, rect.Bottom);
                Pdfium.FPDFPageObj_SetMatrix(obj, new float[] { rect.Right - rect.Left, 0, 0, rect.Bottom - rect.Top, o.X, o.Y });
                Pdfium.FPDFPage_InsertObject(this.Handle, obj);
                this.Changed();
                e = new ClrImageElement(this, obj);
            }
            this.SendChange(n, ClrNotification.ClrTNotifyID.CLR_NOTIFY_CHANGE_ADD, null, e);
            return e;
        }

        /// <summary>Moves the objects by dx, dy engine units.</summary>
        public void MoveElements(List<ClrElement> elements, float dx, float dy, ClrNotification n)
        {
            this.Transform(elements, 1, 1, dx, -dy, n);
        }

        /// <summary>Scales the objects by sx, sy about the engine point fix.</summary>
        public void ScaleElements(List<ClrElement> elements, float sx, float sy, ClrPoint fix, ClrNotification n)
        {
            PointF f;
            lock (Pdfium.Sync)
                f = this.ToPage(fix.X, fix.Y);
            this.Transform(elements, sx, sy, f.X - sx * f.X, f.Y - sy * f.Y, n);
        }

        private void Transform(List<ClrElement> elements, float sx, float sy, float e, float f, ClrNotification n)
        {
            lock (Pdfium.Sync)
            {
                this.Document.RecordUndo();
                foreach (ClrElement el in elements)
                {
                    if (el.Alive())
                        Pdfium.FPDFPageObj_Transform(el.Handle, sx, 0, 0, sy, e, f);
                }
                this.Changed();
            }
            this.SendChange(n, ClrNotification.ClrTNotifyID.CLR_NOTIFY_CHANGE_UPDATE, elements, elements.ToArray());
        }

        public void DeleteElements(List<ClrElement> elements, ClrNotification n)
        {
            lock (Pdfium.Sync)
            {
                this.Document.RecordUndo();
                foreach (ClrElement el in elements)
                {
                    if (el.Alive())
                        Pdfium.FPDFPage_RemoveObject(this.Handle, el.Handle);
                }
                this.Changed();
            }
            this.SendChange(n, ClrNotification.ClrTNotifyID.CLR_NOTIFY_CHANGE_REMOVE, elements, null);
        }

        /// <summary>Text selection and caret over the whole page.</summary>
        public ClrTextReader GetTextReader()
        {
            return new ClrTextReader(this);
        }

        /// <summary>Editing of one text object in place.</summary>
        public ClrTextLayout GetTextLayout(ClrTextElement element, ClrNotification n)
        {
            return new ClrTextLayout(element, n);
        }
        #endregion

        #region copy and paste
        /// <summary>The text and image objects among elements as bytes that PasteElements turns back into objects.</summary>
        public byte[] CopyElements(uint ssid, List<ClrElement> elements)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(ssid);
            lock (Pdfium.Sync)
            {
                foreach (ClrElement el in elements)
                {
                    if (!el.Alive() || !(el is ClrTextElement || el is ClrImageElement))
                        continue;
                    float[] m = new float[6];
                    Pdfium.FPDFPageObj_GetMatrix(el.Handle, m);
                    ClrRect r = this.Bounds(el.Handle);
                    w.Write(el is ClrTextElement);
                    foreach (float v in new float[] { r.Left, r.Top, m[0], m[1], m[2], m[3], m[4], m[5] })
                        w.Write(v);
                    if (el is ClrTextElement)
                    {
                        ClrTextAttr a = ClrTextElement.ReadAttr(el.Handle);
                        w.Write(((ClrTextElement)el).GetTextString());
                        w.Write(a.FontName);
                        w.Write((int)a.Style);
                        foreach (float v in new float[] { a.FontSize, a.Color.R, a.Color.G, a.Color.B, a.Color.Alpha })
                            w.Write(v);
                    }
                    else
                    {
                        using (Bitmap b = ((ClrImageElement)el).GetBitmap())
                        using (MemoryStream png = new MemoryStream())
                        {
                            b.Save(png, ImageFormat.Png);
                            w.Write((int)png.Length);
                            w.Write(png.ToArray());
                        }
                    }
                }
            }
            return ms.ToArray();
        }

        /// <summary>
        /// Recreates copied objects on this page: with newPos their top-left corner goes to pos, otherwise they keep their place,
        /// moved by 10 units when pasted into the document they were copied from.
        /// </summary>
        public List<ClrElement> PasteElements(uint ssid, byte[] data, bool newPos, ClrPoint pos, ClrNotification n)
        {
            BinaryReader rd = new BinaryReader(new MemoryStream(data));
            bool same = rd.ReadUInt32() == ssid;
            List<float[]> geo = new List<float[]>();
            List<object> items = new List<object>();
            while (rd.BaseStream.Position < rd.BaseStream.Length)
            {
                bool text = rd.ReadBoolean();
                float[] g = new float[8];
                for (int i = 0; i < 8; i++)
                    g[i] = rd.ReadSingle();
                geo.Add(g);
                if (text)
                {
                    string s = rd.ReadString();
                    string font = rd.ReadString();
                    FontStyle st = (FontStyle)rd.ReadInt32();
                    float size = rd.ReadSingle();
                    items.Add(new object[] { s, new ClrTextAttr(font, st, size, new ClrColor() { R = rd.ReadSingle(), G = rd.ReadSingle(), B = rd.ReadSingle(), Alpha = rd.ReadSingle() }) });
                }
                else
                {
                    items.Add(new Bitmap(new MemoryStream(rd.ReadBytes(rd.ReadInt32()))));
                }
            }
            float dx = same ? 10 : 0, dy = dx;
            if (newPos && geo.Count > 0)
            {
                dx = pos.X - geo.ConvertAll(g => g[0]).Min();
                dy = pos.Y - geo.ConvertAll(g => g[1]).Min();
            }
            List<ClrElement> added = new List<ClrElement>();
            lock (Pdfium.Sync)
            {
                this.Document.RecordUndo();
                for (int i = 0; i < items.Count; i++)
                {
                    float[] g = geo[i];
                    IntPtr obj;
                    float k = 1;
                    if (items[i] is Bitmap)
                    {
                        obj = this.NewImage((Bitmap)items[i]);
                        ((Bitmap)items[i]).Dispose();
                    }
                    else
                    {
                        object[] t = (object[])items[i];
                        obj = this.NewText((string)t[0], (ClrTextAttr)t[1]);
                        k = (float)Math.Sqrt(Math.Abs(g[2] * g[5] - g[3] * g[4]));
                    }
                    Pdfium.FPDFPageObj_SetMatrix(obj, new float[] { g[2] / k, g[3] / k, g[4] / k, g[5] / k, g[6] + dx, g[7] - dy });
                    Pdfium.FPDFPage_InsertObject(this.Handle, obj);
                    added.Add(ClrElement.Wrap(this, obj));
                }
                this.Changed();
            }
            this.SendChange(n, ClrNotification.ClrTNotifyID.CLR_NOTIFY_CHANGE_ADD, null, added.ToArray());
            return added;
        }
        #endregion

        #region helpers (under Pdfium.Sync)
        internal int IndexOf(IntPtr obj)
        {
            IntPtr p = this.Handle;
            for (int i = 0, n = Pdfium.FPDFPage_CountObjects(p); i < n; i++)
            {
                if (Pdfium.FPDFPage_GetObject(p, i) == obj)
                    return i;
            }
            return -1;
        }

        internal ClrRect Bounds(IntPtr obj)
        {
            float l, b, r, t;
            if (Pdfium.FPDFPageObj_GetBounds(obj, out l, out b, out r, out t) == 0)
                return null;
            return this.EngineRect(l, t, r, b);
        }

        /// <summary>A PDF-space box in engine units.</summary>
        internal ClrRect EngineRect(float l, float t, float r, float b)
        {
            PointF p = this.ToEngine(l, t), q = this.ToEngine(r, b);
            return new ClrRect(Math.Min(p.X, q.X), Math.Min(p.Y, q.Y), Math.Max(p.X, q.X), Math.Max(p.Y, q.Y));
        }

        /// <summary>The scale of an object's matrix (square root of its determinant).</summary>
        internal static float MatrixScale(IntPtr obj)
        {
            float[] m = new float[6];
            if (Pdfium.FPDFPageObj_GetMatrix(obj, m) == 0)
                return 1;
            return (float)Math.Sqrt(Math.Abs(m[0] * m[3] - m[1] * m[2]));
        }

        /// <summary>The standard font nearest to a font family and style.</summary>
        internal static string StandardFont(string name, FontStyle style)
        {
            string n = (name ?? string.Empty).ToLowerInvariant();
            bool bold = (style & FontStyle.Bold) != 0, italic = (style & FontStyle.Italic) != 0;
            if (n.Contains("symbol"))
                return "Symbol";
            if (n.Contains("courier") || n.Contains("mono"))
                return "Courier" + (bold ? (italic ? "-BoldOblique" : "-Bold") : (italic ? "-Oblique" : string.Empty));
            if (n.Contains("times") || n.Contains("roman") || n.Contains("georgia") || (n.Contains("serif") && !n.Contains("sans")))
                return "Times-" + (bold ? (italic ? "BoldItalic" : "Bold") : (italic ? "Italic" : "Roman"));
            return "Helvetica" + (bold ? (italic ? "-BoldOblique" : "-Bold") : (italic ? "-Oblique" : string.Empty));
        }

        private static readonly Dictionary<string, byte[]> fontFiles = new Dictionary<string, byte[]>();

        /// <summary>The file of an installed font family in a style (found by fontconfig's fc-match); null when the family isn't installed.</summary>
        private static byte[] FontFile(string name, FontStyle style)
        {
            string key = name + ":" + (int)style;
            lock (fontFiles)
            {
                if (!fontFiles.ContainsKey(key))
                {
                    List<ClrFontData> installed = new List<ClrFontData>();
                    ClrFontMgr.GetInstalledFonts(installed);
                    byte[] data = null;
                    if (installed.Exists(f => f.FontName == name))
                    {
                        string pattern = name + ((style & FontStyle.Bold) != 0 ? ":bold" : "") + ((style & FontStyle.Italic) != 0 ? ":italic" : "");
                        var psi = new System.Diagnostics.ProcessStartInfo("fc-match", "-f \"%{file}\" \"" + pattern + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
                        try
                        {
                            using (var fc = System.Diagnostics.Process.Start(psi))
                            {
                                string file = fc.StandardOutput.ReadToEnd();
                                fc.WaitForExit();
                                data = File.Exists(file) ? File.ReadAllBytes(file) : null;
                            }
                        }
                        catch (System.ComponentModel.Win32Exception)
                        {
                        }
                    }
                    fontFiles[key] = data;
                }
                return fontFiles[key];
            }
        }

        /// <summary>
        /// A new text object (not yet on the page) with its baseline origin at (0, 0): in the installed font embedded
        /// (TrueType), else in the nearest of the 14 standard fonts.
        /// </summary>
        internal IntPtr NewText(string text, ClrTextAttr attr)
        {
            byte[] data = FontFile(attr.FontName, attr.Style);
            IntPtr font = data == null ? IntPtr.Zero : Pdfium.FPDFText_LoadFont(this.Document.Handle, data, (uint)data.Length, 2, 1);
            IntPtr obj = font != IntPtr.Zero ? Pdfium.FPDFPageObj_CreateTextObj(this.Document.Handle, font, attr.FontSize)
                : Pdfium.FPDFPageObj_NewTextObj(this.Document.Handle, StandardFont(attr.FontName, attr.Style), attr.FontSize);
            if (font != IntPtr.Zero)
                Pdfium.FPDFFont_Close(font);
            Pdfium.FPDFText_SetText(obj, Pdfium.Wide(text));
            ClrColor c = attr.Color;
            Pdfium.FPDFPageObj_SetFillColor(obj, (uint)(c.R * 255), (uint)(c.G * 255), (uint)(c.B * 255), (uint)(c.Alpha * 255));
            return obj;
        }

        /// <summary>A new image object (not yet on the page) holding the bitmap, in the unit square.</summary>
        internal IntPtr NewImage(Bitmap bitmap)
        {
            IntPtr obj = Pdfium.FPDFPageObj_NewImageObj(this.Document.Handle);
            using (Bitmap b = new Bitmap(bitmap))
            {
                BitmapData d = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                IntPtr fb = Pdfium.FPDFBitmap_CreateEx(b.Width, b.Height, Pdfium.FPDFBitmap_BGRA, d.Scan0, d.Stride);
                Pdfium.FPDFImageObj_SetBitmap(null, 0, obj, fb);
                Pdfium.FPDFBitmap_Destroy(fb);
                b.UnlockBits(d);
            }
            return obj;
        }

        /// <summary>A copy of a 4-byte-per-pixel PDFium bitmap.</summary>
        internal static Bitmap ToBitmap(IntPtr fb)
        {
            int w = Pdfium.FPDFBitmap_GetWidth(fb), h = Pdfium.FPDFBitmap_GetHeight(fb), stride = Pdfium.FPDFBitmap_GetStride(fb);
            IntPtr src = Pdfium.FPDFBitmap_GetBuffer(fb);
            Bitmap bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            BitmapData d = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            byte[] row = new byte[w * 4];
            for (int y = 0; y < h; y++)
            {
                Marshal.Copy(src + y * stride, row, 0, row.Length);
                Marshal.Copy(row, 0, d.Scan0 + y * d.Stride, row.Length);
            }
            bmp.UnlockBits(d);
            return bmp;
        }

        /// <summary>
        /// The characters of the page (obj zero) or of one text object (its own characters only), in engine units.
        /// Characters PDFium adds (spaces, line ends) get a zero-width box after the one before.
        /// </summary>
        internal List<ClrTextReader.Ch> ReadChars(IntPtr obj)
        {
            List<ClrTextReader.Ch> list = new List<ClrTextReader.Ch>();
            IntPtr tp = Pdfium.FPDFText_LoadPage(this.Handle);
            try
            {
                float[] r = new float[4];
                for (int i = 0, n = Pdfium.FPDFText_CountChars(tp); i < n; i++)
                {
                    IntPtr o = Pdfium.FPDFText_GetTextObject(tp, i);
                    bool generated = Pdfium.FPDFText_IsGenerated(tp, i) != 0;
                    if (obj != IntPtr.Zero && (o != obj || generated))
                        continue;
                    ClrTextReader.Ch c = new ClrTextReader.Ch() { C = (char)Pdfium.FPDFText_GetUnicode(tp, i), Obj = o };
                    if (!generated && Pdfium.FPDFText_GetLooseCharBox(tp, i, r) != 0)
                    {
                        ClrRect e = this.EngineRect(r[0], r[1], r[2], r[3]);
                        c.L = e.Left; c.T = e.Top; c.R = e.Right; c.B = e.Bottom;
                    }
                    else if (list.Count > 0)
                    {
                        ClrTextReader.Ch p = list[list.Count - 1];
                        c.L = c.R = p.R; c.T = p.T; c.B = p.B;
                    }
                    list.Add(c);
                }
            }
            finally
            {
                Pdfium.FPDFText_ClosePage(tp);
            }
            return list;
        }

        /// <summary>Writes the edited objects into the page's content stream.</summary>
        internal void Changed()
        {
            Pdfium.FPDFPage_GenerateContent(this.Handle);
        }
        #endregion

        /// <summary>Sends a content change for this page; never under Pdfium.Sync.</summary>
        internal void SendChange(ClrNotification n, ClrNotification.ClrTNotifyID id, IEnumerable<ClrElement> oldElements, params ClrElement[] newElements)
        {
            ClrNotification.Send(n, id, new ClrContentChangedNotifyData(new List<ClrElement>(oldElements ?? new ClrElement[0]),
                new List<ClrElement>(newElements ?? new ClrElement[0]), (uint)(this.Index + 1)));
        }
    }
}
