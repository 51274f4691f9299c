using nsPDFEditor_CLR;

namespace PdfEditor.Base
{
    /// <summary>
    /// The editable text of a free text annotation (LibAnnotationMgr.GetFreeTextLayout); edits go to its contents.
    /// </summary>
    public class FreeTextLayout : TextLayout
    {
        public FreeTextLayout(ClrFreeTextLayout clrFreeTextLayout)
            : base(clrFreeTextLayout)
        {
        }

        public ClrFreeTextLayout ClrFreeTextLayout
        {
            get { return (ClrFreeTextLayout)this.ClrTextLayout; }
        }
    }
}
