namespace PdfEditor.Base
{
    /// <summary>
    /// Kind of an InsertItem: one character, a string, or a control key (as TextLayout.InsertAChar, InsertChars, InsrtControl).
    /// </summary>
    public enum InsertItemType
    {
        Char,
        String,
        Control,
    }
}
