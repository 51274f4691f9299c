namespace PdfEditor.Forms
{
    /// <summary>
    /// Stored font style; each value equals the index of the FontMode of the same name.
    /// </summary>
    public enum FontType
    {
        Bold = 0,
        Italic = 1,
        BoldItalic = 2,
        Regular = 3
    }
}
