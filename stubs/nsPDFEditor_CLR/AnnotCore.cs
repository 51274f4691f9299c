// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium and PDFsharp: the annotation base class, its colour and the annotation enums.
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Text;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;

namespace nsPDFEditor_CLR
{
    /// <summary>Annotation subtypes; the numbers are PDFium's FPDF_ANNOT_* values.</summary>
    public enum ClrAnnotTypesEnum
    {
        Unknown = 0, Text, Link, FreeText, Line, Square, Circle, Polygon, PolyLine, Highlight, Underline, Squiggly,
        StrikeOut, Stamp, Caret, Ink, Popup
    }

    /// <summary>Line ending styles; the names are the PDF names of /LE.</summary>
    public enum ClrLineEndingStylesEnum { None, Square, Circle, Diamond, OpenArrow, ClosedArrow, Butt, ROpenArrow, RClosedArrow, Slash }

    public enum ClrColorSpecification { Rgb }

    /// <summary>An annotation colour (/C or /IC), RGB 0..1; false when no colour is set.</summary>
    public class ClrAnnotColor
    {
        public class ClrAlpha
        {
            public ClrAlpha(double a, bool isSet)
            {
                this.Value = a;
                this.IsSet = isSet;
            }
            public double Value { get; set; }
            public bool IsSet { get; set; }
        }

        public ClrAnnotColor(ClrColorSpecification spec, bool isSet)
        {
            this.Specification = spec;
            this.IsSet = isSet;
        }
        public ClrColorSpecification Specification { get; private set; }
        public bool IsSet { get; set; }
        public double[] Color { get; set; }
        public ClrAlpha Alpha { get; set; }

        public static explicit operator bool(ClrAnnotColor c)
        {
            return c != null && c.IsSet && c.Color != null && c.Color.Length == 3;
        }
    }

    /// <summary>
    /// One annotation. Until it is added to a page its values are kept here; once on a page (found again by its /NM)
    /// every read and write goes to the document: PDFium for what it can do, PDFsharp (save, edit, reload) for the rest.
    /// </summary>
    public class ClrAnnotation
    {
        internal readonly ClrAnnotTypesEnum Kind;
        internal ClrPage page;
        internal string nm;
        internal int hint = -1;
        private readonly Dictionary<string, object> bag = new Dictionary<string, object>();
        private readonly List<KeyValuePair<string, Action>> replay = new List<KeyValuePair<string, Action>>();

        internal ClrAnnotation(ClrAnnotTypesEnum kind)
        {
            this.Kind = kind;
        }

        /// <summary>The subtype.</summary>
        public ClrAnnotTypesEnum AnnotType { get { return this.Kind; } }

        internal bool Attached { get { return this.nm != null; } }
        internal ClrAnnotations Owner { get { return this.page.Document.GetAnnotations(); } }

        /// <summary>The page the annotation lies on (or is meant for, before it is added).</summary>
        public ClrPage ParentPage
        {
            get { return this.page; }
            set { if (!this.Attached) this.page = value; }
        }

        #region reading and writing values
        internal T Read<T>(string key, T def, Func<IntPtr, T> pdfium, Func<PdfDictionary, T> ps)
        {
            object v;
            if (!this.Attached)
                return this.bag.TryGetValue(key, out v) ? (T)v : def;
            if (pdfium != null)
            {
                lock (Pdfium.Sync)
                {
                    IntPtr h = this.page.OpenAnnot(this.nm, ref this.hint);
                    if (h == IntPtr.Zero) return def;
                    try { return pdfium(h); }
                    finally { Pdfium.FPDFPage_CloseAnnot(h); }
                }
            }
            PdfDictionary d = this.Owner.ReadDict(this);
            return d == null ? def : ps(d);
        }

        /// <summary>Writes a value: kept here while detached (and replayed on add), else written through.</summary>
        internal void Write(string key, object value, Action<IntPtr> pdfium, Action<PdfDictionary> ps)
        {
            if (!this.Attached)
            {
                this.bag[key] = value;
                this.replay.RemoveAll(p => p.Key == key);
                this.replay.Add(new KeyValuePair<string, Action>(key, () => this.Write(key, value, pdfium, ps)));
                return;
            }
            ClrAnnotations owner = this.Owner;
            owner.BeforeEdit();
            lock (Pdfium.Sync)
            {
                IntPtr h = this.page.OpenAnnot(this.nm, ref this.hint);
                if (h == IntPtr.Zero) return;
                // A stale appearance stream would hide the change (and makes FPDFAnnot_SetColor fail); PDFium makes a new one.
                Pdfium.FPDFAnnot_SetAP(h, 0, null);
                if (pdfium != null) pdfium(h);
                Pdfium.FPDFPage_CloseAnnot(h);
                owner.Changed();
            }
            if (ps != null) owner.PsEdit(this, ps);
            if (!owner.InBatch) this.WriteAppearance();
            owner.Modified(this);
        }

        /// <summary>
        /// PDFium makes no appearance for Line, PolyLine and Polygon: a plain one is written here (on add and after each write):
        /// the /C stroke with the /BS width and dash under /CA, a polygon closed (filled with /IC), a cloud along its Path,
        /// arrow heads for /LE. /Rect (PDFium's /BBox of it) is grown to hold the drawing.
        /// </summary>
        internal void WriteAppearance()
        {
            ClrLineAnnot line = this as ClrLineAnnot;
            ClrPolyAnnot poly = this as ClrPolyAnnot;
            if (this is ClrFreeTextAnnot && this.Attached) ((ClrFreeTextAnnot)this).WriteTextAppearance();
            if (line == null && poly == null || !this.Attached) return;
            double[] xy = this.ToPdf(line != null ? line.BeginEndPoints : poly.Vertices);
            int n = xy.Length / 2;
            if (n < 2) return;
            CultureInfo ci = CultureInfo.InvariantCulture;
            float w = this.BorderWidth;
            ClrAnnotColor c = this.Color, ic = this.InnerColor;
            bool fill = (bool)ic, closed = this.Kind == ClrAnnotTypesEnum.Polygon;
            List<double> box = new List<double>(xy);
            Func<double, double, string, string> pt = (x, y, op) => { box.Add(x); box.Add(y); return string.Format(ci, "{0:0.##} {1:0.##} {2}\n", x, y, op); };
            StringBuilder s = new StringBuilder(this.Opacity < 1 ? "/GS gs\n" : string.Empty);
            if ((bool)c) s.AppendFormat(ci, "{0:0.###} {1:0.###} {2:0.###} RG\n", c.Color[0], c.Color[1], c.Color[2]);
            if (fill) s.AppendFormat(ci, "{0:0.###} {1:0.###} {2:0.###} rg\n", ic.Color[0], ic.Color[1], ic.Color[2]);
            s.AppendFormat(ci, "{0:0.##} w 1 J 1 j\n", w);
            float[] dash = this.BorderStyle == 1 ? this.BorderDash ?? new float[] { 3 } : null;
            if (dash != null) s.Append("[" + string.Join(" ", Array.ConvertAll(dash, d => d.ToString(ci))) + "] 0 d\n");
            GraphicsPath path = closed ? ((ClrMarkupAnnotWithPopup)this).Path : null;
            for (int i = 0; i < n; i++) s.Append(pt(xy[2 * i], xy[2 * i + 1], i == 0 ? "m" : "l"));
            if (path != null && path.PointCount > 1)
            {
                // A cloud: the polygon filled, then each arc of its Path stroked on its own (as the editor draws it).
                s.Append(fill ? "f\n" : "n\n");
                byte[] t = path.PathTypes;
                double[] q = this.ToPdf(Array.ConvertAll(path.PathPoints, p => new ClrPoint(p)));
                for (int i = 0; i < t.Length; i++)
                {
                    if ((t[i] & 7) == 3 && i + 2 < t.Length)
                    {
                        s.Append(pt(q[2 * i], q[2 * i + 1], string.Empty) + pt(q[2 * i + 2], q[2 * i + 3], string.Empty) + pt(q[2 * i + 4], q[2 * i + 5], "c"));
                        i += 2;
                    }
                    else s.Append(pt(q[2 * i], q[2 * i + 1], (t[i] & 7) == 0 || i + 1 < t.Length && (t[i + 1] & 7) == 3 ? "m" : "l"));
                }
                s.Append("S\n");
            }
            else s.Append(closed ? (fill ? "b\n" : "s\n") : "S\n");
            if (dash != null) s.Append("[] 0 d\n");
            ClrLineEndingStylesEnum[] le = closed ? new ClrLineEndingStylesEnum[2] : this.LineEnds;
            for (int e = 0; e < 2; e++)
            {
                // An arrow head at the end point a of the segment b-a, its tip at a (a reversed one opens outwards).
                string style = le[e].ToString();
                int a = e == 0 ? 0 : n - 1, b = e == 0 ? 1 : n - 2;
                double dx = xy[2 * a] - xy[2 * b], dy = xy[2 * a + 1] - xy[2 * b + 1], len = Math.Sqrt(dx * dx + dy * dy), size = Math.Max(10, 3 * w);
                if (!style.EndsWith("Arrow") || len == 0) continue;
                double k = (style.StartsWith("R") ? -size : size) * Math.Cos(Math.PI / 6) / len, m = size * Math.Sin(Math.PI / 6) / len;
                double bx = xy[2 * a] - dx * k, by = xy[2 * a + 1] - dy * k;
                s.Append(pt(bx - dy * m, by + dx * m, "m") + pt(xy[2 * a], xy[2 * a + 1], "l") + pt(bx + dy * m, by - dx * m, "l"));
                s.Append(!style.Contains("Closed") ? "S\n" : fill ? "b\n" : "s\n");
            }
            double pad = w / 2 + 1;
            lock (Pdfium.Sync)
            {
                IntPtr h = this.page.OpenAnnot(this.nm, ref this.hint);
                if (h == IntPtr.Zero) return;
                Pdfium.FS_RECTF r;
                Pdfium.FPDFAnnot_GetRect(h, out r);
                bool empty = r.Right <= r.Left && r.Top <= r.Bottom;
                for (int i = 0; i < box.Count; i += 2)
                {
                    r.Left = (float)(empty && i == 0 ? box[i] - pad : Math.Min(r.Left, box[i] - pad));
                    r.Right = (float)(empty && i == 0 ? box[i] + pad : Math.Max(r.Right, box[i] + pad));
                    r.Bottom = (float)(empty && i == 0 ? box[i + 1] - pad : Math.Min(r.Bottom, box[i + 1] - pad));
                    r.Top = (float)(empty && i == 0 ? box[i + 1] + pad : Math.Max(r.Top, box[i + 1] + pad));
                }
                Pdfium.FPDFAnnot_SetRect(h, ref r);
                Pdfium.FPDFAnnot_SetAP(h, 0, Pdfium.Wide(s.ToString()));
                Pdfium.FPDFPage_CloseAnnot(h);
            }
        }

        /// <summary>Applies the values set while detached (called by AddAnnot once the annotation is on its page).</summary>
        internal void Replay()
        {
            foreach (KeyValuePair<string, Action> p in this.replay.ToArray())
                p.Value();
            this.replay.Clear();
            this.bag.Clear();
        }

        internal string Str(string key)
        {
            return this.Read(key, (string)null, h => Pdfium.ReadUtf16((b, l) => Pdfium.FPDFAnnot_GetStringValue(h, key, b, l)), null);
        }

        internal void SetStr(string key, string value)
        {
            this.Write(key, value, h => Pdfium.FPDFAnnot_SetStringValue(h, key, Pdfium.Wide(value ?? string.Empty)), null);
        }

        internal float? Num(string key)
        {
            return this.Read(key, (float?)null, h => { float v; return Pdfium.FPDFAnnot_GetNumberValue(h, key, out v) != 0 ? v : (float?)null; }, null);
        }

        internal T PsRead<T>(string key, T def, Func<PdfDictionary, T> ps)
        {
            return this.Read(key, def, null, ps);
        }

        internal void PsWrite(string key, object value, Action<PdfDictionary> ps)
        {
            this.Write(key, value, null, ps);
        }

        internal E NameValue<E>(string key, E def) where E : struct
        {
            return this.PsRead(key, def, d => Ps.ToEnum(d.Elements.GetName("/" + key), def));
        }

        internal void SetNameValue<E>(string key, E value) where E : struct
        {
            this.PsWrite(key, value, d => d.Elements.SetName("/" + key, "/" + value));
        }

        /// <summary>PDF page space to engine units of this annotation's page.</summary>
        internal ClrPoint ToEngine(double x, double y)
        {
            lock (Pdfium.Sync)
                return new ClrPoint(this.page.ToEngine(x, y));
        }

        internal ClrPoint[] ToEngine(double[] xy)
        {
            if (xy == null) return new ClrPoint[0];
            ClrPoint[] r = new ClrPoint[xy.Length / 2];
            for (int i = 0; i < r.Length; i++) r[i] = this.ToEngine(xy[2 * i], xy[2 * i + 1]);
            return r;
        }

        /// <summary>Engine points to PDF page space as x0, y0, x1, y1 ...</summary>
        internal double[] ToPdf(ClrPoint[] pts)
        {
            double[] r = new double[pts.Length * 2];
            lock (Pdfium.Sync)
            {
                for (int i = 0; i < pts.Length; i++)
                {
                    System.Drawing.PointF p = this.page.ToPage(pts[i].X, pts[i].Y);
                    r[2 * i] = p.X;
                    r[2 * i + 1] = p.Y;
                }
            }
            return r;
        }

        /// <summary>/QuadPoints as regions (corners left-top, left-bottom, right-top, right-bottom) in engine units.</summary>
        internal List<ClrRegn> Quads
        {
            get
            {
                return this.Read("QuadPoints", new List<ClrRegn>(), h =>
                {
                    List<ClrRegn> list = new List<ClrRegn>();
                    ulong n = (ulong)Pdfium.FPDFAnnot_CountAttachmentPoints(h);
                    for (ulong i = 0; i < n; i++)
                    {
                        Pdfium.FS_QUADPOINTSF q;
                        if (Pdfium.FPDFAnnot_GetAttachmentPoints(h, (UIntPtr)i, out q) != 0)
                            list.Add(new ClrRegn(new[] { this.ToEngine(q.X1, q.Y1), this.ToEngine(q.X3, q.Y3), this.ToEngine(q.X2, q.Y2), this.ToEngine(q.X4, q.Y4) }));
                    }
                    return list;
                }, null);
            }
            set
            {
                // A copy: callers clear their list afterwards. PDFium sets and appends quads; only fewer quads need PDFsharp.
                List<ClrRegn> v = value == null ? new List<ClrRegn>() : new List<ClrRegn>(value);
                int old = this.Attached ? this.Quads.Count : 0;
                if (v.Count >= old)
                {
                    this.Write("QuadPoints", v, h =>
                    {
                        for (int i = 0; i < v.Count; i++)
                        {
                            double[] p = this.ToPdf(v[i].RegnPoints);
                            Pdfium.FS_QUADPOINTSF q = new Pdfium.FS_QUADPOINTSF
                            {
                                X1 = (float)p[0], Y1 = (float)p[1], X2 = (float)p[4], Y2 = (float)p[5],
                                X3 = (float)p[2], Y3 = (float)p[3], X4 = (float)p[6], Y4 = (float)p[7]
                            };
                            if (i < old) Pdfium.FPDFAnnot_SetAttachmentPoints(h, (UIntPtr)i, ref q);
                            else Pdfium.FPDFAnnot_AppendAttachmentPoints(h, ref q);
                        }
                    }, null);
                }
                else
                {
                    this.Write("QuadPoints", v, null, d =>
                    {
                        List<double> xy = new List<double>();
                        foreach (ClrRegn r in v)
                        {
                            double[] p = this.ToPdf(r.RegnPoints);
                            xy.AddRange(new[] { p[0], p[1], p[4], p[5], p[2], p[3], p[6], p[7] });
                        }
                        d.Elements["/QuadPoints"] = Ps.Array(d.Owner, xy.ToArray());
                    });
                }
            }
        }

        /// <summary>/LE as start and end style.</summary>
        internal ClrLineEndingStylesEnum[] LineEnds
        {
            get
            {
                return this.PsRead("LE", new[] { ClrLineEndingStylesEnum.None, ClrLineEndingStylesEnum.None }, d =>
                {
                    PdfArray a = d.Elements.GetArray("/LE");
                    ClrLineEndingStylesEnum[] r = { ClrLineEndingStylesEnum.None, ClrLineEndingStylesEnum.None };
                    for (int i = 0; a != null && i < 2 && i < a.Elements.Count; i++)
                        r[i] = Ps.ToEnum(a.Elements.GetName(i), ClrLineEndingStylesEnum.None);
                    return r;
                });
            }
            set
            {
                ClrLineEndingStylesEnum[] v = value;
                this.PsWrite("LE", v, d => d.Elements["/LE"] = Ps.Names(d.Owner, Array.ConvertAll(v, e => e.ToString())));
            }
        }
        #endregion

        #region values every annotation has
        /// <summary>/Rect in engine units.</summary>
        public ClrRect Rect
        {
            get
            {
                return this.Read("Rect", new ClrRect(0, 0, 0, 0), h =>
                {
                    Pdfium.FS_RECTF r;
                    Pdfium.FPDFAnnot_GetRect(h, out r);
                    ClrPoint a = this.ToEngine(r.Left, r.Top), b = this.ToEngine(r.Right, r.Bottom);
                    return new ClrRect(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
                }, null);
            }
            set
            {
                this.Write("Rect", value, h =>
                {
                    double[] p = this.ToPdf(new[] { new ClrPoint(value.Left, value.Top), new ClrPoint(value.Right, value.Bottom) });
                    Pdfium.FS_RECTF r = new Pdfium.FS_RECTF
                    {
                        Left = (float)Math.Min(p[0], p[2]), Top = (float)Math.Max(p[1], p[3]),
                        Right = (float)Math.Max(p[0], p[2]), Bottom = (float)Math.Min(p[1], p[3])
                    };
                    Pdfium.FPDFAnnot_SetRect(h, ref r);
                }, null);
            }
        }

        /// <summary>/C.</summary>
        public ClrAnnotColor Color
        {
            get { return this.GetColor("C"); }
            set { this.SetColor("C", 0, value); }
        }

        /// <summary>/IC.</summary>
        public ClrAnnotColor InnerColor
        {
            get { return this.GetColor("IC"); }
            set { this.SetColor("IC", 1, value); }
        }

        private ClrAnnotColor GetColor(string key)
        {
            return this.PsRead(key, (ClrAnnotColor)null, d =>
            {
                double[] c = Ps.Nums(d, "/" + key);
                if (c == null || c.Length == 0) return null;
                double[] rgb = c.Length == 1 ? new[] { c[0], c[0], c[0] }
                    : c.Length == 4 ? new[] { (1 - c[0]) * (1 - c[3]), (1 - c[1]) * (1 - c[3]), (1 - c[2]) * (1 - c[3]) }
                    : new[] { c[0], c[1], c[2] };
                return new ClrAnnotColor(ClrColorSpecification.Rgb, true) { Color = rgb };
            });
        }

        private void SetColor(string key, int type, ClrAnnotColor value)
        {
            if (!(bool)value)
            {
                this.PsWrite(key, value, d => d.Elements.Remove("/" + key));
                return;
            }
            double[] c = value.Color;
            this.Write(key, value, h =>
            {
                float a;
                if (Pdfium.FPDFAnnot_GetNumberValue(h, "CA", out a) == 0) a = 1;
                Pdfium.FPDFAnnot_SetColor(h, type, (uint)Math.Round(c[0] * 255), (uint)Math.Round(c[1] * 255), (uint)Math.Round(c[2] * 255), (uint)Math.Round(a * 255));
            }, null);
        }

        /// <summary>/CA, 0..1.</summary>
        public double Opacity
        {
            get { float? v = this.Num("CA"); return v ?? 1.0; }
            set { this.Write("CA", (float?)value, null, d => d.Elements.SetReal("/CA", value)); }
        }

        /// <summary>/T.</summary>
        public string Author
        {
            get { return this.Str("T") ?? string.Empty; }
            set { this.SetStr("T", value); }
        }

        /// <summary>/Subj.</summary>
        public string Subject
        {
            get { return this.Str("Subj") ?? string.Empty; }
            set { this.SetStr("Subj", value); }
        }

        /// <summary>/Contents.</summary>
        public string Contents
        {
            get { return this.Str("Contents") ?? string.Empty; }
            set { this.SetStr("Contents", value); }
        }

        /// <summary>/M as time_t seconds.</summary>
        public long ModifiedDate
        {
            get { return Ps.ParseDate(this.Str("M")); }
            set { this.SetStr("M", Ps.FormatDate(value)); }
        }

        /// <summary>/CreationDate as time_t seconds.</summary>
        public long CreationDate
        {
            get { return Ps.ParseDate(this.Str("CreationDate")); }
            set { this.SetStr("CreationDate", Ps.FormatDate(value)); }
        }

        /// <summary>/BS /W.</summary>
        public float BorderWidth
        {
            get { return this.PsRead("BS.W", 1f, d => { PdfDictionary bs = d.Elements.GetDictionary("/BS"); return bs != null && bs.Elements.ContainsKey("/W") ? (float)Ps.Num(bs.Elements["/W"]) : 1f; }); }
            set { this.PsWrite("BS.W", value, d => Ps.Sub(d, "/BS").Elements.SetReal("/W", value)); }
        }

        /// <summary>/BS /S as an index into S, D, B, I, U.</summary>
        public int BorderStyle
        {
            get
            {
                return this.PsRead("BS.S", 0, d =>
                {
                    PdfDictionary bs = d.Elements.GetDictionary("/BS");
                    string s = bs == null ? string.Empty : bs.Elements.GetName("/S").TrimStart('/');
                    return s.Length == 1 ? Math.Max(0, "SDBIU".IndexOf(s[0])) : 0;
                });
            }
            set { this.PsWrite("BS.S", value, d => Ps.Sub(d, "/BS").Elements.SetName("/S", "/" + "SDBIU"[value])); }
        }

        /// <summary>/BS /D.</summary>
        public float[] BorderDash
        {
            get { return this.PsRead("BS.D", (float[])null, d => { PdfDictionary bs = d.Elements.GetDictionary("/BS"); return bs == null ? null : Ps.Floats(Ps.Nums(bs, "/D")); }); }
            set
            {
                this.PsWrite("BS.D", value, d =>
                {
                    if (value == null) Ps.Sub(d, "/BS").Elements.Remove("/D");
                    else Ps.Sub(d, "/BS").Elements["/D"] = Ps.Array(d.Owner, Array.ConvertAll(value, f => (double)f));
                });
            }
        }

        /// <summary>/BE /S: 0 none (S), 1 cloudy (C).</summary>
        public int BorderEffect
        {
            get { return this.PsRead("BE.S", 0, d => { PdfDictionary be = d.Elements.GetDictionary("/BE"); return be != null && be.Elements.GetName("/S") == "/C" ? 1 : 0; }); }
            set { this.PsWrite("BE.S", value, d => Ps.Sub(d, "/BE").Elements.SetName("/S", value == 1 ? "/C" : "/S")); }
        }

        /// <summary>/BE /I.</summary>
        public float BorderEffectIntensity
        {
            get { return this.PsRead("BE.I", 0f, d => { PdfDictionary be = d.Elements.GetDictionary("/BE"); return be != null && be.Elements.ContainsKey("/I") ? (float)Ps.Num(be.Elements["/I"]) : 0f; }); }
            set { this.PsWrite("BE.I", value, d => Ps.Sub(d, "/BE").Elements.SetReal("/I", value)); }
        }
        #endregion
    }

    /// <summary>Small PDFsharp helpers for the annotation keys PDFium cannot write.</summary>
    internal static class Ps
    {
        internal static double Num(PdfItem item)
        {
            PdfReference r = item as PdfReference;
            if (r != null) item = r.Value;
            if (item is PdfInteger) return ((PdfInteger)item).Value;
            if (item is PdfReal) return ((PdfReal)item).Value;
            if (item is PdfLongInteger) return ((PdfLongInteger)item).Value;
            return 0;
        }

        internal static double[] Nums(PdfDictionary d, string key)
        {
            PdfArray a = d.Elements.GetArray(key);
            if (a == null) return null;
            double[] r = new double[a.Elements.Count];
            for (int i = 0; i < r.Length; i++) r[i] = Num(a.Elements[i]);
            return r;
        }

        internal static float[] Floats(double[] v)
        {
            return v == null ? null : System.Array.ConvertAll(v, x => (float)x);
        }

        internal static PdfArray Array(PdfDocument doc, double[] v)
        {
            PdfArray a = new PdfArray(doc);
            foreach (double x in v) a.Elements.Add(new PdfReal(x));
            return a;
        }

        internal static PdfArray Names(PdfDocument doc, IEnumerable<string> names)
        {
            PdfArray a = new PdfArray(doc);
            foreach (string n in names) a.Elements.Add(new PdfName("/" + n));
            return a;
        }

        /// <summary>The sub-dictionary under key (made when missing).</summary>
        internal static PdfDictionary Sub(PdfDictionary d, string key)
        {
            PdfDictionary s = d.Elements.GetDictionary(key);
            if (s == null)
            {
                s = new PdfDictionary(d.Owner);
                d.Elements[key] = s;
            }
            return s;
        }

        internal static E ToEnum<E>(string name, E def) where E : struct
        {
            E v;
            name = (name ?? string.Empty).TrimStart('/');
            return name.Length > 0 && Enum.TryParse(name, out v) ? v : def;
        }

        internal static string FormatDate(long t)
        {
            return "D:" + new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(t).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + "Z";
        }

        /// <summary>A PDF date (D:YYYYMMDDHHmmSSOHH'mm) as time_t seconds; 0 when absent.</summary>
        internal static long ParseDate(string s)
        {
            if (string.IsNullOrEmpty(s)) return 0;
            if (s.StartsWith("D:")) s = s.Substring(2);
            string digits = s.Length >= 14 ? s.Substring(0, 14) : s + "00000101000000".Substring(s.Length);
            DateTime dt;
            if (!DateTime.TryParseExact(digits, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)) return 0;
            TimeSpan off = TimeSpan.Zero;
            if (s.Length > 14 && (s[14] == '+' || s[14] == '-'))
            {
                string z = s.Substring(15).Replace("'", string.Empty) + "0000";
                off = new TimeSpan(int.Parse(z.Substring(0, 2), CultureInfo.InvariantCulture), int.Parse(z.Substring(2, 2), CultureInfo.InvariantCulture), 0);
                if (s[14] == '-') off = off.Negate();
            }
            return (long)(dt - off - new DateTime(1970, 1, 1)).TotalSeconds;
        }
    }
}
