/*
 * Translates between the drawing side's System.Drawing types and the nsPDFEditor_CLR types,
 * scaling geometry by one shared Zoom factor and wrapping or unwrapping editor objects. Going to
 * the Clr side, coordinates are divided by Zoom; coming back, they are multiplied, so a round trip
 * under an unchanged Zoom returns the input up to float rounding. Each instance method that builds
 * a wrapper hands it a reference to this instance as its ClrConvertTools. The static methods need
 * no Zoom: they only return the Clr object a wrapper already holds, or convert colors and Unix
 * times. The list and array overloads loop over the single-item converters, skip null items, and
 * throw if the collection itself is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace PdfEditor.Base
{
    /// <summary>
    /// Zoom is the only field, so serializing an instance keeps the scale factor and nothing else.
    /// </summary>
    [Serializable]
    public class ClrConvertTools
    {
        /// <summary>
        /// Starts at 96/72, about 1.333: Clr point (72, 144) becomes drawing point (96, 192), and
        /// the divide-by-Zoom converters map it back.
        /// </summary>
        private float zoom = 96 / 72f;
        public ClrConvertTools()
        {

        }

        /// <summary>
        /// Zoom 显示缩放比例 1.0/2.0/3.0/4.0... 数值越大越清晰
        /// </summary>
        public float Zoom
        {
            get { return zoom; }
            // The setter accepts any value without a range check; Point2ClrPoint and Rect2ClrRect
            // divide by it.
            set
            {
                if (value != zoom)
                {
                    zoom = value;
                }
            }
        }

        /// <summary>
        /// Divides by Zoom: with the default 1.333, screen point (96, 48) becomes Clr point (72,
        /// 36).
        /// </summary>
        public nsPDFEditor_CLR.ClrPoint Point2ClrPoint(PointF pt)
        {
            return new nsPDFEditor_CLR.ClrPoint(pt.X / Zoom, pt.Y / Zoom);
        }

        public PointF ClrPoint2Point(nsPDFEditor_CLR.ClrPoint clrPt)
        {
            // A null Clr point gives PointF.Empty, the origin, rather than an exception.
            if (clrPt == null)
                return PointF.Empty;

            return new PointF(clrPt.X * Zoom, clrPt.Y * Zoom);
        }

        /// <summary>
        /// ClrRect is built from left, top, right and bottom edges, not from a size: RectangleF(0,
        /// 0, 96, 48) gives ClrRect(0, 0, 72, 36) at the default Zoom.
        /// </summary>
        public nsPDFEditor_CLR.ClrRect Rect2ClrRect(RectangleF rect)
        {
            return new nsPDFEditor_CLR.ClrRect(rect.Left / Zoom, rect.Top / Zoom, rect.Right / Zoom, rect.Bottom / Zoom);
        }

        public RectangleF ClrRect2Rect(nsPDFEditor_CLR.ClrRect clrRect)
        {
            if (clrRect == null)
                return RectangleF.Empty;

            // FromLTRB is the counterpart of the edge order Rect2ClrRect writes, so both
            // directions agree on which value is which edge.
            return RectangleF.FromLTRB(clrRect.Left * Zoom, clrRect.Top * Zoom, clrRect.Right * Zoom, clrRect.Bottom * Zoom);
        }

        public PointF[] ClrPoints2Points(nsPDFEditor_CLR.ClrPoint[] clrPts)
        {
            List<PointF> points = new List<PointF>();
            // Null entries are dropped, so the result can be shorter than the input and indexes
            // need not line up.
            foreach (nsPDFEditor_CLR.ClrPoint clrPt in clrPts)
            {
                if (clrPt != null)
                    points.Add(ClrPoint2Point(clrPt));
            }
            return points.ToArray();
        }

        public List<PointF> ClrPoints2Points(List<nsPDFEditor_CLR.ClrPoint> clrPts)
        {
            List<PointF> points = new List<PointF>();
            foreach (nsPDFEditor_CLR.ClrPoint clrPt in clrPts)
            {
                if (clrPt != null)
                    points.Add(ClrPoint2Point(clrPt));
            }
            return points;
        }

        public List<List<PointF>> ClrPoints2Points(List<List<nsPDFEditor_CLR.ClrPoint>> clrPts)
        {
            List<List<PointF>> points = new List<List<PointF>>();
            foreach (List<nsPDFEditor_CLR.ClrPoint> clrPt in clrPts)
            {
                // Null and empty inner lists are both dropped, so the outer result can hold fewer
                // lists than the input.
                if (clrPt != null && clrPt.Count > 0)
                    points.Add(ClrPoints2Points(clrPt));
            }
            return points;
        }

        public nsPDFEditor_CLR.ClrPoint[] Points2ClrPoints(PointF[] pts)
        {
            List<nsPDFEditor_CLR.ClrPoint> clrPts = new List<nsPDFEditor_CLR.ClrPoint>();
            // PointF is a value type, so unlike the reverse direction there is no null entry to
            // skip here.
            foreach (PointF pt in pts)
            {
                clrPts.Add(Point2ClrPoint(pt));
            }
            return clrPts.ToArray();
        }

        public List<nsPDFEditor_CLR.ClrPoint> Points2ClrPoints(List<PointF> pts)
        {
            List<nsPDFEditor_CLR.ClrPoint> clrPts = new List<nsPDFEditor_CLR.ClrPoint>();
            foreach (PointF pt in pts)
            {
                clrPts.Add(Point2ClrPoint(pt));
            }
            return clrPts;
        }

        public List<List<nsPDFEditor_CLR.ClrPoint>> Points2ClrPoints(List<List<PointF>> pts)
        {
            List<List<nsPDFEditor_CLR.ClrPoint>> clrPts = new List<List<nsPDFEditor_CLR.ClrPoint>>();
            foreach (List<PointF> pt in pts)
            {
                // Mirrors the reverse nested overload: null or empty inner lists are left out of
                // the result.
                if (pt != null && pt.Count > 0)
                    clrPts.Add(Points2ClrPoints(pt));
            }
            return clrPts;
        }

        public SizeF ClrSize2Size(float clrWidth, float clrHeight)
        {
            return new SizeF(clrWidth * Zoom, clrHeight * Zoom);
        }

        public Size ClrSize2Size(int clrWidth, int clrHeight)
        {
            // The product is truncated toward zero: width 10 at Zoom 1.333 gives 13.33, stored as
            // 13.
            return new Size((int)(clrWidth * Zoom), (int)(clrHeight * Zoom));
        }

        public Element ClrElement2Element(nsPDFEditor_CLR.ClrElement clrElement)
        {
            if (clrElement == null)
                return null;

            // This GetType is the Clr element's own member returning an ElementType, not the
            // object type check.
            ElementType elemType = clrElement.GetType();
            switch (elemType)
            {
                // Each case casts to the matching Clr subtype, so the ElementType value must agree
                // with the runtime class of clrElement.
                case ElementType.Text:
                    return new TextElement((nsPDFEditor_CLR.ClrTextElement)clrElement) { ClrConvertTools = this };
                case ElementType.Image:
                    return new ImageElement((nsPDFEditor_CLR.ClrImageElement)clrElement) { ClrConvertTools = this };
                // Path elements and any ElementType not listed share the base Element wrapper.
                case ElementType.Path:
                default:
                    return new Element(clrElement) { ClrConvertTools = this };

            }
        }

        /// <summary>
        /// Static because no scaling is involved; it returns the Clr object the wrapper exposes.
        /// </summary>
        public static nsPDFEditor_CLR.ClrElement Element2ClrElement(Element element)
        {
            if (element == null)
                return null;

            return element.ClrElement;
        }

        public TextElement ClrTextElement2TextElement(nsPDFEditor_CLR.ClrTextElement clrTextElement)
        {
            if (clrTextElement == null)
                return null;

            return new TextElement(clrTextElement) { ClrConvertTools = this };
        }

        public static nsPDFEditor_CLR.ClrTextElement TextElement2ClrTextElement(TextElement textElement)
        {
            if (textElement == null)
                return null;

            return textElement.ClrTextElement;
        }

        public ImageElement ClrImageElement2ImageElement(nsPDFEditor_CLR.ClrImageElement clrImageElement)
        {
            if (clrImageElement == null)
                return null;

            return new ImageElement(clrImageElement) { ClrConvertTools = this };
        }

        public static nsPDFEditor_CLR.ClrImageElement ImageElement2ClrImageElement(ImageElement imageElement)
        {
            if (imageElement == null)
                return null;

            return imageElement.ClrImageElement;
        }

        /// <summary>
        /// Null wrappers are skipped, so the list can be shorter than the input.
        /// </summary>
        public static List<nsPDFEditor_CLR.ClrElement> Elements2ClrElements(List<Element> elements)
        {
            List<nsPDFEditor_CLR.ClrElement> clrElems = new List<nsPDFEditor_CLR.ClrElement>();
            foreach (Element elem in elements)
            {
                if (elem != null)
                    clrElems.Add(Element2ClrElement(elem));
            }
            return clrElems;
        }

        public static nsPDFEditor_CLR.ClrElement[] Elements2ClrElements(Element[] elements)
        {
            List<nsPDFEditor_CLR.ClrElement> clrElems = new List<nsPDFEditor_CLR.ClrElement>();
            foreach (Element elem in elements)
            {
                if (elem != null)
                    clrElems.Add(Element2ClrElement(elem));
            }
            return clrElems.ToArray();
        }

        /// <summary>
        /// Each item goes through ClrElement2Element, so the wrapper class follows each element's
        /// ElementType.
        /// </summary>
        public List<Element> ClrElements2Elements(List<nsPDFEditor_CLR.ClrElement> clrElements)
        {
            List<Element> elems = new List<Element>();
            foreach (nsPDFEditor_CLR.ClrElement clrElem in clrElements)
            {
                if (clrElem != null)
                    elems.Add(ClrElement2Element(clrElem));
            }
            return elems;
        }

        public Element[] ClrElements2Elements(nsPDFEditor_CLR.ClrElement[] clrElements)
        {
            List<Element> elems = new List<Element>();
            foreach (nsPDFEditor_CLR.ClrElement clrElem in clrElements)
            {
                if (clrElem != null)
                    elems.Add(ClrElement2Element(clrElem));
            }
            return elems.ToArray();
        }

        public TextLayout ClrTextLayout2TextLayout(nsPDFEditor_CLR.ClrTextLayout clrTextLayout)
        {
            if (clrTextLayout == null)
                return null;

            return new TextLayout(clrTextLayout) { ClrConvertTools = this };
        }

        public static nsPDFEditor_CLR.ClrTextLayout TextLayout2ClrTextLayout(TextLayout textLayout)
        {
            if (textLayout == null)
                return null;

            return textLayout.ClrTextLayout;
        }

        public FreeTextLayout ClrFreeTextLayout2FreeTextLayout(nsPDFEditor_CLR.ClrFreeTextLayout clrFreeTextLayout)
        {
            if (clrFreeTextLayout == null)
                return null;

            return new FreeTextLayout(clrFreeTextLayout) { ClrConvertTools = this };
        }

        public static nsPDFEditor_CLR.ClrFreeTextLayout FreeTextLayout2ClrFreeTextLayout(FreeTextLayout freeTextLayout)
        {
            if (freeTextLayout == null)
                return null;

            return freeTextLayout.ClrFreeTextLayout;
        }

        public Annotation ClrAnnot2Annot(nsPDFEditor_CLR.ClrAnnotation clrAnnot)
        {
            if (clrAnnot == null)
                return null;

            // FromClrAnnotation decides the Annotation subclass and may give null, which is passed
            // back as is.
            Annotation annot = Annotation.FromClrAnnotation(clrAnnot);
            if(annot != null)
            {
                // Set before the polygon step below, so the annotation already holds this instance
                // when its cloud path is built.
                annot.ClrConvertTools = this;
                if(annot.AnnotType == AnnotationType.Polygon)
                {
                    // The cast is valid only because AnnotType was checked as Polygon just above.
                    PolygonAnnotation polyAnnot = (PolygonAnnotation)annot;
                    if(polyAnnot.PolyIntent == PolyIntent.PolygonCloud)
                    {
                        // Only polygons with the cloud intent get their PolygonPath rebuilt from
                        // AnnotationPath; other polygons keep the path the factory gave them.
                        polyAnnot.PolygonPath = polyAnnot.AnnotationPath.GraphicsPathFromCloud(polyAnnot);
                    }
                }
            }
            return annot;
        }

        public static nsPDFEditor_CLR.ClrAnnotation Annot2ClrAnnot(Annotation annot)
        {
            if (annot == null)
                return null;

            return annot.ClrAnnotation;
        }

        public List<Annotation> ClrAnnots2Annots(List<nsPDFEditor_CLR.ClrAnnotation> clrAnnotations)
        {
            List<Annotation> annots = new List<Annotation>();
            foreach (nsPDFEditor_CLR.ClrAnnotation clrAnnot in clrAnnotations)
            {
                // The annotation is converted before the null check. ClrAnnot2Annot returns null
                // for a null input, and Annotation.FromClrAnnotation may also return null, so the
                // converted result is what gets checked.
                var annot = ClrAnnot2Annot(clrAnnot);
                if (annot != null)
                    annots.Add(annot);
            }
            return annots;
        }

        public static List<nsPDFEditor_CLR.ClrAnnotation> Annots2ClrAnnots(List<Annotation> annotations)
        {
            List<nsPDFEditor_CLR.ClrAnnotation> clrAnnots = new List<nsPDFEditor_CLR.ClrAnnotation>();
            foreach (Annotation annot in annotations)
            {
                if (annot != null)
                    clrAnnots.Add(Annot2ClrAnnot(annot));
            }
            return clrAnnots;
        }

        public Regn ClrRegn2Regn(nsPDFEditor_CLR.ClrRegn clrRegn)
        {
            if (clrRegn == null)
                return null;

            return new Regn(clrRegn) { ClrConvertTools = this };
        }

        public static nsPDFEditor_CLR.ClrRegn Regn2ClrRegn(Regn regn)
        {
            if (regn == null)
                return null;

            return regn.ClrRegn;
        }

        /// <summary>
        /// Null entries are skipped; every Regn built here references this instance through
        /// ClrConvertTools.
        /// </summary>
        public Regn[] ClrRegns2Regns(nsPDFEditor_CLR.ClrRegn[] clrRegns)
        {
            List<Regn> rs = new List<Regn>();
            foreach (nsPDFEditor_CLR.ClrRegn clrR in clrRegns)
            {
                if (clrR != null)
                    rs.Add(ClrRegn2Regn(clrR));
            }
            return rs.ToArray();
        }

        public List<Regn> ClrRegns2Regns(List<nsPDFEditor_CLR.ClrRegn> clrRegns)
        {
            List<Regn> rs = new List<Regn>();
            foreach (nsPDFEditor_CLR.ClrRegn clrR in clrRegns)
            {
                if (clrR != null)
                    rs.Add(ClrRegn2Regn(clrR));
            }
            return rs;
        }

        /// <summary>
        /// Static: it only takes the ClrRegn held by each non-null Regn, skipping nulls.
        /// </summary>
        public static nsPDFEditor_CLR.ClrRegn[] Regns2ClrRegns(Regn[] regns)
        {
            List<nsPDFEditor_CLR.ClrRegn> clrRs = new List<nsPDFEditor_CLR.ClrRegn>();
            foreach (Regn r in regns)
            {
                if (r != null)
                    clrRs.Add(Regn2ClrRegn(r));
            }
            return clrRs.ToArray();
        }

        public static List<nsPDFEditor_CLR.ClrRegn> Regns2ClrRegns(List<Regn> regns)
        {
            List<nsPDFEditor_CLR.ClrRegn> clrRs = new List<nsPDFEditor_CLR.ClrRegn>();
            foreach (Regn r in regns)
            {
                if (r != null)
                    clrRs.Add(Regn2ClrRegn(r));
            }
            return clrRs;
        }

        public static nsPDFEditor_CLR.ClrTextReader TextReader2ClrTextReader(TextReader textReader)
        {
            if (textReader == null)
                return null;

            return textReader.ClrTextReader;
        }

        public TextReader ClrTextReader2TextReader(nsPDFEditor_CLR.ClrTextReader clrTextReader)
        {
            if (clrTextReader == null)
                return null;

            return new TextReader(clrTextReader) { ClrConvertTools = this };
        }

        public static nsPDFEditor_CLR.ClrColor Color2ClrColor(Color color)
        {
            // Each 0 to 255 channel becomes a 0 to 1 fraction, and the pattern type is always
            // solid: Color (255, 128, 0, 0) gives alpha 1, R about 0.502, G 0, B 0.
            return new nsPDFEditor_CLR.ClrColor()
            {
                Alpha = color.A / 255f,
                R = (color.R / 255f),
                G = (color.G / 255f),
                B = (color.B / 255f),
                Type = nsPDFEditor_CLR.ClrColor.ClrPatternType.ePDFColorSolid
            };
        }

        public static Color ClrColor2Color(nsPDFEditor_CLR.ClrColor clrColor)
        {
            // Going through int truncates rather than rounds: 0.5 times 255 is 127.5, which
            // becomes 127, so a color can come back one step lower than it went in.
            byte alpha = (byte)(int)(clrColor.Alpha * 255);
            byte r = (byte)(int)(clrColor.R * 255);
            byte g = (byte)(int)(clrColor.G * 255);
            byte b = (byte)(int)(clrColor.B * 255);

            return Color.FromArgb(alpha, r, g, b);
        }

        public static Color AnnotColor2Color(nsPDFEditor_CLR.ClrAnnotColor annotColor)
        {
            // The explicit bool conversion of ClrAnnotColor decides whether a color is set; when
            // it is false, or annotColor is null, the result is Color.Transparent.
            if (annotColor != null && (bool)annotColor)
                return Color.FromArgb(255, (int)(annotColor.Color[0] * 255), (int)(annotColor.Color[1] * 255), (int)(annotColor.Color[2] * 255));

            return Color.Transparent;
        }

        public static nsPDFEditor_CLR.ClrAnnotColor Color2AnnotColor(Color color)
        {
            // Always an RGB specification, with the three channels as fractions and the alpha kept
            // in its own ClrAlpha object.
            return new nsPDFEditor_CLR.ClrAnnotColor(nsPDFEditor_CLR.ClrColorSpecification.Rgb, true)
            {
                Color = new double[] { color.R / 255.0, color.G / 255.0, color.B / 255.0 },
                Alpha = new nsPDFEditor_CLR.ClrAnnotColor.ClrAlpha(color.A / 255.0, true)
            };
        }

        /// <summary>
        /// Unwraps the Clr object held by a TextAttr; a null input gives null.
        /// </summary>
        public static nsPDFEditor_CLR.ClrTextAttr TextAttr2ClrTextAttr(TextAttr textAttr)
        {
            if (textAttr == null)
                return null;

            return (nsPDFEditor_CLR.ClrTextAttr)textAttr.ClrTextAttr;
        }

        /// <summary>
        /// Unlike the other wrappers, TextAttr is built without a ClrConvertTools reference, which
        /// is why this method can be static.
        /// </summary>
        public static TextAttr ClrTextAttr2TextAttr(nsPDFEditor_CLR.ClrTextAttr clrTextAttr)
        {
            if (clrTextAttr == null)
                return null;

            return new TextAttr(clrTextAttr);
        }

        public static List<nsPDFEditor_CLR.ClrTextAttr> TextAttrs2ClrTextAttrs(List<TextAttr> textAttrs)
        {
            // Unlike the other list converters, a null list gives null here instead of throwing
            // from the foreach.
            if (textAttrs == null)
                return null;

            List<nsPDFEditor_CLR.ClrTextAttr> clrTextAttrs = new List<nsPDFEditor_CLR.ClrTextAttr>();
            foreach (TextAttr textAttr in textAttrs)
            {
                if (textAttr != null)
                    clrTextAttrs.Add(TextAttr2ClrTextAttr(textAttr));
            }
            return clrTextAttrs;
        }

        /// <summary>
        /// Keeps the same rules as TextAttrs2ClrTextAttrs: a null list gives null, and null items
        /// are dropped.
        /// </summary>
        public static List<TextAttr> ClrTextAttrs2TextAttrs(List<nsPDFEditor_CLR.ClrTextAttr> clrTextAttrs)
        {
            if (clrTextAttrs == null)
                return null;

            List<TextAttr> attrs = new List<TextAttr>();
            foreach (nsPDFEditor_CLR.ClrTextAttr clrAttr in clrTextAttrs)
            {
                if (clrAttr != null)
                    attrs.Add(ClrTextAttr2TextAttr(clrAttr));
            }
            return attrs;
        }

        /// <summary>
        /// Counts unixTime seconds from the Unix epoch; TimeZone.ToLocalTime treats that
        /// unspecified-kind value as UTC and shifts it to local time, so 0 in a UTC+8 zone gives
        /// 08:00 on the epoch day.
        /// </summary>
        public static DateTime timet2DateTime(long unixTime)
        {
            double t = Convert.ToDouble(unixTime);
            DateTime dt = (new DateTime(1970, 1, 1, 0, 0, 0)).AddSeconds(t);
            return TimeZone.CurrentTimeZone.ToLocalTime(dt);
        }

        public static long DateTime2timet(DateTime dateTime)
        {
            // The epoch is shifted to local time before subtracting, so dateTime is read as a
            // local time: in UTC+8, 08:00 on the epoch day gives a span of 0 and returns 0, the
            // inverse of timet2DateTime.
            TimeSpan span = dateTime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0)); 
            // Convert.ToInt64 rounds fractional seconds to the nearest whole second, with halves
            // going to the even number, rather than truncating.
            return Convert.ToInt64(span.TotalSeconds);
        }        
    }
}
