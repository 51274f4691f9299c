namespace PdfEditor.Forms
{
    /// <summary>
    /// Stored zoom choice; each value equals the index of the ZoomMode of the same name.
    /// </summary>
    public enum ZoomType
    {
        Automatic = 0,
        FitWidth = 1,
        FitHeight = 2,
        FitPage = 3,
        Percent10 = 4,
        Percent25 = 5,
        Percent50 = 6,
        Percent75 = 7,
        Percent100 = 8,
        Percent125 = 9,
        Percent150 = 10,
        Percent200 = 11,
        Percent400 = 12,
        Percent600 = 13
    }
}
