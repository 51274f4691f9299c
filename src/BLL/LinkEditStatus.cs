namespace PdfEditor.BLL
{
    /// <summary>Steps of drawing a link rectangle.</summary>
    public enum LinkEditStatus
    {
        BeginSelectLinkPoint1,
        SelectingLinkPoint2,
        EndSelectLinkPoint
    }
}
