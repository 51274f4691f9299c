using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WUL.Ctrls;

namespace PdfEditor.Forms
{
    /// <summary>
    /// One row of the merge list: the file's name, size and last change, drawn in the columns
    /// of MergerFileForm's list (Name 250, Size 100, Modified 150). Tag holds the file's
    /// PdfOperationParams.
    /// </summary>
    public class MergerListViewItem : GCustomListViewItem
    {
        private static readonly int[] columnWidths = { 250, 100, 150 };
        private readonly string[] cells;

        public MergerListViewItem(string fileName)
        {
            FileInfo info = new FileInfo(fileName);
            cells = new string[] {
                info.Name,
                info.Exists ? string.Format("{0:N0} KB", (info.Length + 1023) / 1024) : string.Empty,
                info.Exists ? info.LastWriteTime.ToString("g") : string.Empty };
            this.Height = 22;
        }

        /// <summary>
        /// The file's name without extension; the merged file is named after the first row.
        /// </summary>
        public override string ToString()
        {
            return Path.GetFileNameWithoutExtension(cells[0]);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = 0;
            for (int i = 0; i < cells.Length; i++)
            {
                TextRenderer.DrawText(e.Graphics, cells[i], this.Font, new Rectangle(x + 4, 0, columnWidths[i] - 8, this.Height),
                    this.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                x += columnWidths[i];
            }
        }
    }
}
