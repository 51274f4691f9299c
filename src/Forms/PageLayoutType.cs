namespace PdfEditor.Forms
{
    /// <summary>
    /// Stored page layout; each value equals the index of the PageLayoutMode of the same name.
    /// </summary>
    public enum PageLayoutType
    {
        Automatic = 0,
        SinglePage = 1,
        SinglePageContinuous = 2,
        Facing = 3,
        FacingContinuous = 4
    }
}
