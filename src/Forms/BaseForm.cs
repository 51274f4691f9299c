using WUL.Ctrls;

namespace PdfEditor.Forms
{
    /// <summary>
    /// Skinned window the editor's own windows share: the main window (EditorForm) and every
    /// dialog (BaseDialogForm). Skin, caption buttons and GControls come from GHostForm.
    /// </summary>
    public class BaseForm : GHostForm
    {
    }
}
