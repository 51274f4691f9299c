/*
 * Holds a shared cross cursor and names the kinds of page element a mouse press can land on.
 */
namespace PdfEditor.Controls
{
    using PdfEditor.Base;
    using PdfEditor.Properties;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using WUL.Ctrls;
    using System.IO;

    public partial class PdfPageView : GUserControl
    {
        /// <summary>
        /// Built once from the Cross resource bytes through a read-only stream.
        /// </summary>
        public static readonly Cursor CrossCursor = new Cursor(new MemoryStream(global::PdfEditor.Properties.Resources.Cross, false));
        public enum MouseDownElementType
        {
            Null,
            Text,
            Image,
            Annot,
            Link,
            /// <summary>
            /// None, Blank and BlankArea share Null's value, so any of these names compares equal
            /// to Null.
            /// </summary>
            None = Null,
            Others,
            Blank = Null,
            BlankArea = Null
        }
    }
}
