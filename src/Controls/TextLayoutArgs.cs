/*
 * Event arguments that pass a TextLayout to handlers of text edit box events.
 */
using System;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Security.Permissions;
using System.Windows.Forms;
using nsPDFEditor_CLR;
using PdfEditor.BLL;
using PdfEditor.Utils;
using PdfEditor.Base;
using WUL.Ctrls;
using WUL.RibbonCtrls;
namespace PdfEditor.Controls
{
    /// <summary>
    /// 文本修改框事件参数
    /// </summary>
    public class TextLayoutArgs : EventArgs
    {
        public TextLayoutArgs(TextLayout layout)
        {
            // The setter is private, so the layout is fixed at construction; a null argument is
            // stored as given.
            TextLayout = layout;
        }

        /// <summary>
        /// 当前坐标系参数
        /// </summary>
        public TextLayout TextLayout { get; private set; }
    }
}
