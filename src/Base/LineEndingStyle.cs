namespace PdfEditor.Base
{
    /// <summary>
    /// 线端样式; cast to and from nsPDFEditor_CLR.ClrLineEndingStylesEnum, so the numbers must stay equal.
    /// </summary>
    public enum LineEndingStyle
    {
        None,
        Square,
        Circle,
        Diamond,
        OpenArrow,
        ClosedArrow,
        Butt,
        ROpenArrow,
        RClosedArrow,
        Slash
    }
}
