namespace PdfEditor.Controls
{
    /// <summary>
    /// Page layout of the list view: one page or two pages side by side, one screen at a time or
    /// scrolled continuously.
    /// </summary>
    public enum PageViewMode
    {
        SinglePage,
        SinglePageContinue,
        DoublePage,
        DoublePageContinue
    }

    /// <summary>
    /// How the zoom of the list view is chosen: the zoom set by the user (ZoomSize, ActualSize =
    /// 100 %) or one computed from the visible area.
    /// </summary>
    public enum PageSizeMode
    {
        ActualSize,
        FitWidth,
        FitHeigh,
        FitPage,
        ZoomSize
    }

    /// <summary>
    /// View rotation of a page; the value is the clockwise angle in degrees.
    /// </summary>
    public enum PageOrientation
    {
        Normal = 0,
        Right = 90,
        Down = 180,
        Left = 270
    }

    /// <summary>
    /// Tabs of the navigation pane.
    /// </summary>
    public enum NavigationTabType
    {
        Thumbnail,
        Bookmark,
        Search,
        Annotation
    }

    /// <summary>
    /// What a drag on a selection rectangle does: move it or pull one of its eight grips.
    /// </summary>
    public enum RectEditType
    {
        None,
        MoveRect,
        DragLeftTop,
        DragMidTop,
        DragRightTop,
        DragMidRight,
        DragRightBottom,
        DragMidBottom,
        DragLeftBottom,
        DragMidLeft
    }
}
