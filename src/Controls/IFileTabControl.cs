using System.Drawing;

namespace PdfEditor.Controls
{
    /// <summary>
    /// A page of the File panel. FileTabPanel hands it its data and reloads it when its tab is
    /// selected.
    /// </summary>
    public interface IFileTabControl
    {
        /// <summary>
        /// The data the page shows (EditorProj, or PrintData for the print page).
        /// </summary>
        object DataObject { get; set; }

        /// <summary>
        /// Rebuilds the page from DataObject.
        /// </summary>
        void Reload();

        /// <summary>
        /// Smallest size the page is laid out with; the panel scrolls below it.
        /// </summary>
        Size PageMininumSize { get; set; }
    }
}
