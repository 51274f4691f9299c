namespace PdfEditor.Base
{
    /// <summary>
    /// 注解类型; the numbers equal the engine's ClrAnnotTypesEnum (PDF annotation subtypes).
    /// </summary>
    public enum AnnotationType
    {
        Text = 1,
        Link = 2,
        FreeText = 3,
        Line = 4,
        Square = 5,
        Circle = 6,
        Polygon = 7,
        PolyLine = 8,
        Highlight = 9,
        Underline = 10,
        StrikeOut = 12,
        Ink = 15,
        Popup = 16
    }
}
