namespace PdfEditor.BLL
{
    /// <summary>Format a document is saved or converted to.</summary>
    public enum FileFormat
    {
        Pdf,
        Word,
        Word2003,
        RTF
    }
}
