// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium and PDFsharp: the annotation subtypes and their keys.
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using PdfEditor.Base;
using PdfSharp.Pdf;

namespace nsPDFEditor_CLR
{
    /// <summary>A markup annotation that may own a /Popup.</summary>
    public class ClrMarkupAnnotWithPopup : ClrAnnotation
    {
        private ClrPopupAnnot popup;

        internal ClrMarkupAnnotWithPopup(ClrAnnotTypesEnum kind) : base(kind) { }

        /// <summary>The linked popup; one that is not in the document yet is added with this annotation (set only before that).</summary>
        public ClrPopupAnnot Popup
        {
            get
            {
                if (this.popup == null)
                {
                    this.popup = new ClrPopupAnnot() { page = this.page };
                    if (this.Attached)
                    {
                        lock (Pdfium.Sync)
                        {
                            IntPtr h = this.page.OpenAnnot(this.nm, ref this.hint);
                            IntPtr p = h == IntPtr.Zero ? IntPtr.Zero : Pdfium.FPDFAnnot_GetLinkedAnnot(h, "Popup");
                            if (p != IntPtr.Zero)
                            {
                                string pnm = ClrPage.AnnotNm(p);
                                if (pnm.Length > 0) this.popup.nm = pnm;
                                Pdfium.FPDFPage_CloseAnnot(p);
                            }
                            if (h != IntPtr.Zero) Pdfium.FPDFPage_CloseAnnot(h);
                        }
                    }
                }
                return this.popup;
            }
            set
            {
                if (!this.Attached) this.popup = value;
            }
        }

        internal ClrPopupAnnot PopupIfMade { get { return this.popup; } }

        /// <summary>The drawn outline (e.g. of a cloud) in engine units; kept with the object, rebuilt from the vertices on load.</summary>
        public GraphicsPath Path { get; set; }
    }

    public class ClrPopupAnnot : ClrAnnotation
    {
        public ClrPopupAnnot() : base(ClrAnnotTypesEnum.Popup) { }

        /// <summary>/Open.</summary>
        public bool IsOpen
        {
            get { return this.PsRead("Open", false, d => d.Elements.GetBoolean("/Open")); }
            set { this.PsWrite("Open", value, d => d.Elements.SetBoolean("/Open", value)); }
        }

        public void Valid() { this.SetHidden(false); }
        public void InValid() { this.SetHidden(true); }

        private void SetHidden(bool hidden)
        {
            this.Write("Hidden", hidden, h =>
            {
                int f = Pdfium.FPDFAnnot_GetFlags(h);
                Pdfium.FPDFAnnot_SetFlags(h, hidden ? f | Pdfium.FPDF_ANNOT_FLAG_HIDDEN : f & ~Pdfium.FPDF_ANNOT_FLAG_HIDDEN);
            }, null);
        }

        /// <summary>True while the popup is valid (not hidden).</summary>
        public static explicit operator bool(ClrPopupAnnot p)
        {
            return p != null && !p.Read("Hidden", false, h => (Pdfium.FPDFAnnot_GetFlags(h) & Pdfium.FPDF_ANNOT_FLAG_HIDDEN) != 0, null);
        }
    }

    public class ClrTextAnnot : ClrMarkupAnnotWithPopup
    {
        public ClrTextAnnot() : base(ClrAnnotTypesEnum.Text) { }

        /// <summary>/Name (icon).</summary>
        public TextName TextName
        {
            get { return this.NameValue("Name", TextName.Note); }
            set { this.SetNameValue("Name", value); }
        }

        /// <summary>/Open.</summary>
        public bool IsOpen
        {
            get { return this.PsRead("Open", false, d => d.Elements.GetBoolean("/Open")); }
            set { this.PsWrite("Open", value, d => d.Elements.SetBoolean("/Open", value)); }
        }
    }

    /// <summary>Highlight, Underline, StrikeOut (and Squiggly).</summary>
    public class ClrTextMarkupAnnot : ClrMarkupAnnotWithPopup
    {
        public ClrTextMarkupAnnot(ClrAnnotTypesEnum kind) : base(kind) { }

        /// <summary>/QuadPoints.</summary>
        public List<ClrRegn> QuardPoints
        {
            get { return this.Quads; }
            set { this.Quads = value; }
        }
    }

    public class ClrInkAnnot : ClrMarkupAnnotWithPopup
    {
        public ClrInkAnnot() : base(ClrAnnotTypesEnum.Ink) { }

        /// <summary>/InkList: the strokes in engine units.</summary>
        public List<List<ClrPoint>> InkList
        {
            get
            {
                return this.Read("InkList", new List<List<ClrPoint>>(), h =>
                {
                    List<List<ClrPoint>> strokes = new List<List<ClrPoint>>();
                    ulong n = Pdfium.FPDFAnnot_GetInkListCount(h);
                    for (ulong i = 0; i < n; i++)
                    {
                        ulong c = Pdfium.FPDFAnnot_GetInkListPath(h, i, null, 0);
                        Pdfium.FS_POINTF[] buf = new Pdfium.FS_POINTF[c];
                        Pdfium.FPDFAnnot_GetInkListPath(h, i, buf, c);
                        strokes.Add(buf.Select(p => this.ToEngine(p.X, p.Y)).ToList());
                    }
                    return strokes;
                }, null);
            }
            set
            {
                this.Write("InkList", value, h =>
                {
                    Pdfium.FPDFAnnot_RemoveInkList(h);
                    foreach (List<ClrPoint> s in value.Where(s => s != null && s.Count > 0))
                    {
                        double[] xy = this.ToPdf(s.ToArray());
                        Pdfium.FS_POINTF[] pts = new Pdfium.FS_POINTF[s.Count];
                        for (int i = 0; i < pts.Length; i++) pts[i] = new Pdfium.FS_POINTF { X = (float)xy[2 * i], Y = (float)xy[2 * i + 1] };
                        Pdfium.FPDFAnnot_AddInkStroke(h, pts, (UIntPtr)pts.Length);
                    }
                }, null);
            }
        }
    }

    public class ClrSquareCircleAnnot : ClrMarkupAnnotWithPopup
    {
        public ClrSquareCircleAnnot(ClrAnnotTypesEnum kind) : base(kind) { }

        /// <summary>/RD: left, top, right, bottom margins.</summary>
        public float[] Rectanglesdiff
        {
            get { return this.PsRead("RD", new float[4], d => Ps.Floats(Ps.Nums(d, "/RD")) ?? new float[4]); }
            set { this.PsWrite("RD", value, d => d.Elements["/RD"] = Ps.Array(d.Owner, Array.ConvertAll(value, f => (double)f))); }
        }
    }

    /// <summary>/Cap, /CP and /CO of a line.</summary>
    public class ClrLineCap
    {
        public ClrLineCap()
        {
            this.CapOffset = new int[2];
        }
        public bool Cap { get; set; }
        public int[] CapOffset { get; set; }
        public LineCaptionPosition Pos { get; set; }
    }

    /// <summary>/LL, /LLE, /LLO of a line; live: a write goes to the annotation at once.</summary>
    public class ClrLineLeaderAttr
    {
        private readonly ClrLineAnnot annot;

        internal ClrLineLeaderAttr(ClrLineAnnot annot)
        {
            this.annot = annot;
        }
        public int LL
        {
            get { return (int)(this.annot.Num("LL") ?? 0); }
            set { this.annot.Write("LL", (float?)value, null, d => d.Elements.SetInteger("/LL", value)); }
        }
        public uint LLE
        {
            get { return (uint)(this.annot.Num("LLE") ?? 0); }
            set { this.annot.Write("LLE", (float?)value, null, d => d.Elements.SetInteger("/LLE", (int)value)); }
        }
        public uint LLO
        {
            get { return (uint)(this.annot.Num("LLO") ?? 0); }
            set { this.annot.Write("LLO", (float?)value, null, d => d.Elements.SetInteger("/LLO", (int)value)); }
        }
    }

    public class ClrLineAnnot : ClrMarkupAnnotWithPopup
    {
        public ClrLineAnnot() : base(ClrAnnotTypesEnum.Line)
        {
            this.LineLeaderAttr = new ClrLineLeaderAttr(this);
        }

        /// <summary>/L: start and end point.</summary>
        public ClrPoint[] BeginEndPoints
        {
            get
            {
                return this.Read("L", new[] { new ClrPoint(), new ClrPoint() }, h =>
                {
                    Pdfium.FS_POINTF s, e;
                    Pdfium.FPDFAnnot_GetLine(h, out s, out e);
                    return new[] { this.ToEngine(s.X, s.Y), this.ToEngine(e.X, e.Y) };
                }, null);
            }
            set { this.PsWrite("L", value, d => d.Elements["/L"] = Ps.Array(d.Owner, this.ToPdf(value))); }
        }

        public ClrLineCap Cap
        {
            get
            {
                return this.PsRead("Cap", new ClrLineCap(), d =>
                {
                    double[] co = Ps.Nums(d, "/CO") ?? new double[2];
                    return new ClrLineCap()
                    {
                        Cap = d.Elements.GetBoolean("/Cap"),
                        Pos = Ps.ToEnum(d.Elements.GetName("/CP"), LineCaptionPosition.Inline),
                        CapOffset = new[] { (int)co[0], co.Length > 1 ? (int)co[1] : 0 }
                    };
                });
            }
            set
            {
                this.PsWrite("Cap", value, d =>
                {
                    d.Elements.SetBoolean("/Cap", value.Cap);
                    d.Elements.SetName("/CP", "/" + value.Pos);
                    d.Elements["/CO"] = Ps.Array(d.Owner, new double[] { value.CapOffset[0], value.CapOffset[1] });
                });
            }
        }

        /// <summary>/LE: start and end style.</summary>
        public ClrLineEndingStylesEnum[] EndingStyle
        {
            get { return this.LineEnds; }
            set { this.LineEnds = value; }
        }

        /// <summary>/IT.</summary>
        public LineIntent Intent
        {
            get { return this.NameValue("IT", LineIntent.LineDimension); }
            set { this.SetNameValue("IT", value); }
        }

        public ClrLineLeaderAttr LineLeaderAttr { get; private set; }
    }

    /// <summary>Polygon and PolyLine.</summary>
    public class ClrPolyAnnot : ClrMarkupAnnotWithPopup
    {
        public ClrPolyAnnot(ClrAnnotTypesEnum kind) : base(kind) { }

        /// <summary>/IT.</summary>
        public PolyIntent It
        {
            get { return this.NameValue("IT", this.Kind == ClrAnnotTypesEnum.PolyLine ? PolyIntent.PolyLineDimension : PolyIntent.PolygonDimension); }
            set { this.SetNameValue("IT", value); }
        }

        /// <summary>/LE: start and end style.</summary>
        public ClrLineEndingStylesEnum[] LineEndingStyle
        {
            get { return this.LineEnds; }
            set { this.LineEnds = value; }
        }

        /// <summary>/Vertices in engine units.</summary>
        public ClrPoint[] Vertices
        {
            get
            {
                return this.Read("Vertices", new ClrPoint[0], h =>
                {
                    ulong n = Pdfium.FPDFAnnot_GetVertices(h, null, 0);
                    Pdfium.FS_POINTF[] buf = new Pdfium.FS_POINTF[n];
                    Pdfium.FPDFAnnot_GetVertices(h, buf, n);
                    return buf.Select(p => this.ToEngine(p.X, p.Y)).ToArray();
                }, null);
            }
            set { this.PsWrite("Vertices", value, d => d.Elements["/Vertices"] = Ps.Array(d.Owner, this.ToPdf(value))); }
        }
    }

    public class ClrFreeTextAnnot : ClrAnnotation
    {
        public ClrFreeTextAnnot() : base(ClrAnnotTypesEnum.FreeText) { }

        /// <summary>/Q.</summary>
        public FreeTextQuadding Quarding
        {
            get { return (FreeTextQuadding)(int)(this.Num("Q") ?? 0); }
            set { this.Write("Q", (float?)(int)value, null, d => d.Elements.SetInteger("/Q", (int)value)); }
        }

        /// <summary>/IT.</summary>
        public FreeTextIntent It
        {
            get { return this.NameValue("IT", FreeTextIntent.FreeText); }
            set { this.SetNameValue("IT", value); }
        }

        /// <summary>/DS.</summary>
        public string DefaultStyleStr
        {
            get { return this.Str("DS") ?? string.Empty; }
            set { this.SetStr("DS", value); }
        }

        /// <summary>/DA.</summary>
        public string DefaultAppearanceStr
        {
            get { return this.Str("DA") ?? string.Empty; }
        }

        /// <summary>/RD as the corners left-top, right-top, right-bottom, left-bottom of the margins.</summary>
        public ClrPoint[] RectanglesDiff
        {
            get
            {
                return this.PsRead("RD", new[] { new ClrPoint(), new ClrPoint(), new ClrPoint(), new ClrPoint() }, d =>
                {
                    double[] rd = Ps.Nums(d, "/RD") ?? new double[4];
                    return new[] { new ClrPoint((float)rd[0], (float)rd[1]), new ClrPoint((float)rd[2], (float)rd[1]),
                        new ClrPoint((float)rd[2], (float)rd[3]), new ClrPoint((float)rd[0], (float)rd[3]) };
                });
            }
            set
            {
                // Given as the corners left-top, right-top, right-bottom, left-bottom.
                ClrPoint[] v = value;
                this.PsWrite("RD", v, d =>
                    d.Elements["/RD"] = Ps.Array(d.Owner, new double[] { v[0].X, v[0].Y, v[2].X, v[2].Y }));
            }
        }

        /// <summary>
        /// PDFium fills a free text with /C and strokes its border in the text colour; the editor means /C as the border,
        /// /IC as the fill and the /DS colour for the text. So the appearance is written here: the /IC fill, the /C border
        /// (/BS width and dash), and the lines of its layout in Helvetica at the /DA size in the /DS colour.
        /// </summary>
        internal void WriteTextAppearance()
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            ClrAnnotColor c = this.Color, ic = this.InnerColor;
            float w = (bool)c ? this.BorderWidth : 0;
            float[] dash = this.BorderStyle == 1 ? this.BorderDash ?? new float[] { 3 } : null;
            Match m = Regex.Match(this.DefaultStyleStr, @"color:\s*#([0-9A-Fa-f]{6})");
            int rgb = m.Success ? int.Parse(m.Groups[1].Value, NumberStyles.HexNumber) : 0;
            ClrFreeTextLayout layout = new ClrFreeTextLayout(this, this.page);
            float size = layout.attr.FontSize;
            ClrRect r = this.Rect;
            double[] xy = this.ToPdf(new[] { new ClrPoint(r.Left, r.Bottom), new ClrPoint(r.Right, r.Top) });
            string box = string.Format(ci, "{0:0.##} {1:0.##} {2:0.##} {3:0.##} re", xy[0] + w / 2, xy[1] + w / 2, xy[2] - xy[0] - w, xy[3] - xy[1] - w);
            StringBuilder s = new StringBuilder(this.Opacity < 1 ? "/GS gs\n" : string.Empty);
            if ((bool)ic) s.AppendFormat(ci, "{0:0.###} {1:0.###} {2:0.###} rg {3} f\n", ic.Color[0], ic.Color[1], ic.Color[2], box);
            if (w > 0) s.AppendFormat(ci, "{0:0.###} {1:0.###} {2:0.###} RG {3:0.##} w {4} {5} S\n", c.Color[0], c.Color[1], c.Color[2], w,
                dash == null ? string.Empty : "[" + string.Join(" ", Array.ConvertAll(dash, d => d.ToString(ci))) + "] 0 d", box);
            s.AppendFormat(ci, "BT /Helv {0:0.##} Tf {1:0.###} {2:0.###} {3:0.###} rg\n", size, (rgb >> 16) / 255.0, (rgb >> 8 & 255) / 255.0, (rgb & 255) / 255.0);
            foreach (var line in layout.Chars().Where(ch => ch.C != '\r' && ch.C != '\n').GroupBy(ch => ch.T))
            {
                double[] p = this.ToPdf(new[] { new ClrPoint(line.First().L, line.Key + size * 0.9f) });
                string t = new string(line.Select(ch => ch.C > 255 ? '?' : ch.C).ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
                s.AppendFormat(ci, "1 0 0 1 {0:0.##} {1:0.##} Tm ({2}) Tj\n", p[0], p[1], t);
            }
            s.Append("ET\n");
            lock (Pdfium.Sync)
            {
                IntPtr h = this.page.OpenAnnot(this.nm, ref this.hint);
                if (h == IntPtr.Zero) return;
                Pdfium.FPDFAnnot_SetAP(h, 0, Pdfium.Wide(s.ToString()));
                Pdfium.FPDFPage_CloseAnnot(h);
            }
            // PDFium gives the appearance no font; other viewers draw no text without /Helv in its /Resources.
            this.Owner.PsEdit(this, d =>
            {
                PdfDictionary ap = d.Elements.GetDictionary("/AP"), normal = ap == null ? null : ap.Elements.GetDictionary("/N");
                if (normal == null) return;
                PdfDictionary font = new PdfDictionary(d.Owner);
                font.Elements.SetName("/Type", "/Font");
                font.Elements.SetName("/Subtype", "/Type1");
                font.Elements.SetName("/BaseFont", "/Helvetica");
                font.Elements.SetName("/Encoding", "/WinAnsiEncoding");
                Ps.Sub(Ps.Sub(normal, "/Resources"), "/Font").Elements["/Helv"] = font;
            });
        }

        /// <summary>/CL in engine units.</summary>
        public ClrPoint[] Callout
        {
            get { return this.PsRead("CL", new ClrPoint[0], d => this.ToEngine(Ps.Nums(d, "/CL"))); }
            set { this.PsWrite("CL", value, d => d.Elements["/CL"] = Ps.Array(d.Owner, this.ToPdf(value))); }
        }

        /// <summary>/LE (a single name for a callout).</summary>
        public ClrLineEndingStylesEnum Le
        {
            get { return this.NameValue("LE", ClrLineEndingStylesEnum.None); }
            set { this.SetNameValue("LE", value); }
        }
    }

    public class ClrActionURI
    {
        public ClrActionURI()
        {
            this.URI = string.Empty;
        }
        public bool IsMap { get; set; }
        public string URI { get; set; }
    }

    public class ClrLinkAnnot : ClrAnnotation
    {
        /// <summary>A GoTo destination: 1-based page number (as the editor stores and follows it) and position on that page (engine units).</summary>
        public class ClrTarget
        {
            public ClrTarget()
            {
                this.position = new ClrPoint();
            }
            public uint mPage { get; set; }
            public ClrPoint position { get; set; }
        }

        private LinkType linkType = LinkType.GoTo;

        public ClrLinkAnnot() : base(ClrAnnotTypesEnum.Link) { }

        /// <summary>URI when /A is a URI action, GoTo when there is a /Dest or GoTo action; else the kind last set.</summary>
        public LinkType LinkType
        {
            get
            {
                LinkType t = this.Read("LinkType", LinkType.Unknown, h =>
                {
                    IntPtr link = Pdfium.FPDFAnnot_GetLink(h);
                    IntPtr act = link == IntPtr.Zero ? IntPtr.Zero : Pdfium.FPDFLink_GetAction(link);
                    ulong at = act == IntPtr.Zero ? 0 : Pdfium.FPDFAction_GetType(act);
                    if (at == 3) return LinkType.URI;
                    return at == 1 || (link != IntPtr.Zero && Pdfium.FPDFLink_GetDest(this.page.Document.Handle, link) != IntPtr.Zero) ? LinkType.GoTo : LinkType.Unknown;
                }, null);
                return t == LinkType.Unknown ? this.linkType : t;
            }
            set
            {
                this.linkType = value;
                if (this.Attached)
                    this.PsWrite("LinkType", value, d =>
                    {
                        PdfDictionary a = d.Elements.GetDictionary("/A");
                        if (value == LinkType.URI) d.Elements.Remove("/Dest");
                        else if (a != null && a.Elements.GetName("/S") == "/URI") d.Elements.Remove("/A");
                    });
            }
        }

        /// <summary>/H.</summary>
        public LinkHighlightingMode HighlightMode
        {
            get
            {
                string h = this.Str("H");
                int i = string.IsNullOrEmpty(h) ? -1 : "NIOP".IndexOf(h[0]);
                return i < 0 ? LinkHighlightingMode.Invert : (LinkHighlightingMode)i;
            }
            set { this.Write("H", "NIOP"[(int)value].ToString(), null, d => d.Elements.SetName("/H", "/" + "NIOP"[(int)value])); }
        }

        /// <summary>/QuadPoints.</summary>
        public List<ClrRegn> QuardPoints
        {
            get { return this.Quads; }
            set { this.Quads = value; }
        }

        /// <summary>The GoTo destination (/Dest or the /D of a GoTo action), [page /XYZ x y zoom].</summary>
        public ClrTarget Target
        {
            get
            {
                return this.Read("Target", new ClrTarget(), h =>
                {
                    ClrTarget t = new ClrTarget();
                    IntPtr doc = this.page.Document.Handle;
                    IntPtr link = Pdfium.FPDFAnnot_GetLink(h);
                    IntPtr dest = link == IntPtr.Zero ? IntPtr.Zero : Pdfium.FPDFLink_GetDest(doc, link);
                    IntPtr act = link == IntPtr.Zero ? IntPtr.Zero : Pdfium.FPDFLink_GetAction(link);
                    if (dest == IntPtr.Zero && act != IntPtr.Zero && Pdfium.FPDFAction_GetType(act) == 1)
                        dest = Pdfium.FPDFAction_GetDest(doc, act);
                    if (dest == IntPtr.Zero) return t;
                    int index = Pdfium.FPDFDest_GetDestPageIndex(doc, dest);
                    t.mPage = (uint)Math.Max(0, index) + 1;
                    int hx, hy, hz;
                    float x, y, z;
                    Pdfium.FS_POINTF size;
                    Pdfium.FPDF_GetPageSizeByIndexF(doc, index, out size);
                    if (Pdfium.FPDFDest_GetLocationInPage(dest, out hx, out hy, out hz, out x, out y, out z) != 0)
                        t.position = new ClrPoint(hx != 0 ? x : 0, hy != 0 ? size.Y - y : 0);
                    return t;
                }, null);
            }
            set
            {
                ClrTarget t = value;
                this.linkType = LinkType.GoTo;
                this.PsWrite("Target", t, d =>
                {
                    PdfPage target = d.Owner.Pages[(int)Math.Min(Math.Max(t.mPage, 1) - 1, (uint)d.Owner.Pages.Count - 1)];
                    double top = target.Height.Point - t.position.Y;
                    PdfArray dest = new PdfArray(d.Owner);
                    dest.Elements.Add(target.Reference);
                    dest.Elements.Add(new PdfName("/XYZ"));
                    dest.Elements.Add(new PdfReal(t.position.X));
                    dest.Elements.Add(new PdfReal(top));
                    dest.Elements.Add(PdfNull.Value);
                    d.Elements.Remove("/A");
                    d.Elements["/Dest"] = dest;
                });
            }
        }

        /// <summary>The URI action (/A /S /URI).</summary>
        public ClrActionURI ActionURI
        {
            get
            {
                string uri = this.Read("URI", string.Empty, h =>
                {
                    IntPtr link = Pdfium.FPDFAnnot_GetLink(h);
                    IntPtr act = link == IntPtr.Zero ? IntPtr.Zero : Pdfium.FPDFLink_GetAction(link);
                    if (act == IntPtr.Zero || Pdfium.FPDFAction_GetType(act) != 3) return string.Empty;
                    IntPtr doc = this.page.Document.Handle;
                    ulong len = Pdfium.FPDFAction_GetURIPath(doc, act, IntPtr.Zero, 0);
                    if (len <= 1) return string.Empty;
                    byte[] b = new byte[len];
                    System.Runtime.InteropServices.GCHandle g = System.Runtime.InteropServices.GCHandle.Alloc(b, System.Runtime.InteropServices.GCHandleType.Pinned);
                    try { Pdfium.FPDFAction_GetURIPath(doc, act, g.AddrOfPinnedObject(), len); }
                    finally { g.Free(); }
                    return System.Text.Encoding.UTF8.GetString(b, 0, (int)len - 1);
                }, null);
                bool isMap = this.PsRead("IsMap", false, d => { PdfDictionary a = d.Elements.GetDictionary("/A"); return a != null && a.Elements.GetBoolean("/IsMap"); });
                return new ClrActionURI() { URI = uri, IsMap = isMap };
            }
            set
            {
                ClrActionURI v = value;
                this.linkType = LinkType.URI;
                this.Write("URI", v.URI, h => Pdfium.FPDFAnnot_SetURI(h, v.URI ?? string.Empty), d => d.Elements.Remove("/Dest"));
                this.PsWrite("IsMap", v.IsMap, d => Ps.Sub(d, "/A").Elements.SetBoolean("/IsMap", v.IsMap));
            }
        }
    }
}
