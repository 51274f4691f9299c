/*
 * Wraps a native text reader from the CLR bridge and converts its points, regions and text
 * attributes to the editor's own types. Selection and caret calls are forwarded to it. Region and
 * caret conversions use the ClrConvertTools instance, which must be assigned before those calls,
 * and MoveCaret locks on that same instance.
 */
using System.Collections.Generic;
using System.Linq;
using nsPDFEditor_CLR;
using System.Drawing;
namespace PdfEditor.Base
{
    public class TextReader
    {
        ClrTextReader innnerTextReader;
        public TextReader(ClrTextReader clrReader)
        {
            ClrTextReader = clrReader;
        }
        public virtual ClrTextReader ClrTextReader
        {
            get
            {
                return innnerTextReader;
            }
            set
            {
                if (!object.ReferenceEquals(value, innnerTextReader))
                {
                    innnerTextReader = value;
                }
            }
        }
        public Base.ClrConvertTools ClrConvertTools { get; set; }
        public object ModifyRenderLockObject
        {
            get
            {
                // The lock object is the ClrConvertTools instance itself. If it is null, lock
                // throws ArgumentNullException.
                return (this.ClrConvertTools);
            }
        }
        public string GetSelectedString()
        {
            return innnerTextReader.GetSelectedString();
        }
        public List< Base.TextAttr> GetTextAttr()
        {
            // The native call fills this list through the ref argument. The conversion uses the
            // static ClrTextAttrs2TextAttrs rather than the instance tools.
            List<ClrTextAttr> l = new List<ClrTextAttr>();
            ClrTextReader.GetTextAttr(ref l);
            return PdfEditor.Base.ClrConvertTools.ClrTextAttrs2TextAttrs(l);
        }
        public List<FontInfo> GetFontInfo()
        {
            return FontInfo.TextAttrs2FontInfos(this.GetTextAttr());
        }
       public  bool GetRefRegn(ref List<Base.Regn> regns)
        {
            // The output is reset to an empty list first, so on a false result the caller gets an
            // empty list rather than its previous contents.
            regns= new List<Base.Regn>();
            List<ClrRegn> cs = new List<ClrRegn>();
            bool Flag= ClrTextReader.GetRefRegn(ref cs);
            if (Flag)
            {
                // The conversion depends on the ClrConvertTools property being set, which this
                // class does not do itself.
                regns = this.ClrConvertTools.ClrRegns2Regns(cs);
            }
            return Flag;
        }
        public  bool GetCaretPoint(ref System.Drawing.PointF pt1, ref PointF pt2)
        {
            // Both points stay PointF.Empty when the native call reports failure.
            pt1 = pt2 = PointF.Empty;
            ClrPoint p1 = new ClrPoint();
            ClrPoint p2 = new ClrPoint();
            bool Flag = ClrTextReader.GetCaretPoint(ref p1, ref p2);
            if (Flag)
            {
                pt1 = this.ClrConvertTools.ClrPoint2Point(p1);
                pt2 = this.ClrConvertTools.ClrPoint2Point(p2);
            }
            return Flag;
        }
        public bool Select(System.Drawing.PointF pt)
        {
            // The screen point is converted to a native point before selecting, with the same
            // conversion as GetCaretPoint but in the other direction.
            ClrPoint p1 = this.ClrConvertTools.Point2ClrPoint(pt);
            return ClrTextReader.Select(p1);
        }
        public bool Select(System.Drawing.PointF pt1, System.Drawing.PointF pt2)
        {
            ClrPoint p1 = this.ClrConvertTools.Point2ClrPoint(pt1);
            ClrPoint p2 = this.ClrConvertTools.Point2ClrPoint(pt2);
            return ClrTextReader.Select(p1, p2);
        }
        public bool SelectAll()
        {
            return ClrTextReader.SelectAll();
        }
        public bool MoveCaret(MoveCaretType moveCaretType, bool shift, bool ctrl)
        {
            // Serializes caret moves with any other code that locks on ModifyRenderLockObject. The
            // method returns true regardless of what the native call does.
            lock (ModifyRenderLockObject)
            {
                ClrTextReader.MoveCaret(moveCaretType, shift, ctrl);
            }
            return true;
        }
    }
}
