namespace PdfEditor.Forms
{
    /// <summary>
    /// Direction of a page move.
    /// </summary>
    public enum OrientationType
    {
        First,
        Previous,
        Next,
        Last
    }
}
