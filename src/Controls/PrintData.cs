/*
 * Carries a project and the page numbers to print in one object; both properties start null.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using PdfEditor.Utils;
using PdfEditor.BLL;

namespace PdfEditor.Controls
{
    public class PrintData
    {
        public EditorProj EditorProj { get; set; }
        public List<int> PageNums { get; set; }

        public PrintData()
        {
        }
    }
}
