namespace PdfEditor.Forms
{
    /// <summary>
    /// What changed, so EditorForm.ModifyMenuState can enable the ribbon to match.
    /// </summary>
    public enum StateType
    {
        DocumentLoaded,
        DocumentClosed,
        EditModeChange,
        SelectedObjChange,
        PermissionChange
    }
}
