// Written for TorveRex.Bizlogic: RowMergeView, the grid of the section lists (025's
// frmXTBiaoDuanInfo/frmXTBiaoDaunQD) and 081's result list. Written from their designer code: a grid
// whose columns named in MergeColumnNames show a run of equal values in consecutive rows as one cell,
// with the skinned grid's look (Alvorio.CtlSkin.EpDataGridView) the designers set, and titles over runs of
// column headers (AddSpanHeader).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Bizlogic
{
    public class RowMergeView : Alvorio.CtlSkin.EpDataGridView
    {
        public Color LineNumberForeColor { get; set; }

        /// <summary>Names of the columns whose equal neighbouring values are merged.</summary>
        public List<string> MergeColumnNames { get; set; } = new List<string>();

        public Color MergeColumnHeaderBackColor { get; set; } = SystemColors.Control;

        private readonly Dictionary<int, KeyValuePair<int, string>> spanHeaders = new Dictionary<int, KeyValuePair<int, string>>();

        /// <summary>Puts a title over count column headers from startColumn on (081's result list groups its columns so).</summary>
        public void AddSpanHeader(int startColumn, int count, string text)
        {
            spanHeaders[startColumn] = new KeyValuePair<int, string>(count, text);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex >= 0)
            {
                foreach (KeyValuePair<int, KeyValuePair<int, string>> span in spanHeaders)
                {
                    if (e.ColumnIndex < span.Key || e.ColumnIndex >= span.Key + span.Value.Key)
                    {
                        continue;
                    }
                    // The span's title across the upper half of its columns, each column's own header below it.
                    int left = GetCellDisplayRectangle(span.Key, -1, false).Left;
                    int width = 0;
                    for (int i = span.Key; i < span.Key + span.Value.Key && i < Columns.Count; i++)
                    {
                        width += Columns[i].Width;
                    }
                    int half = e.CellBounds.Height / 2;
                    e.PaintBackground(e.CellBounds, false);
                    Rectangle top = new Rectangle(left, e.CellBounds.Top, width, half);
                    Rectangle bottom = new Rectangle(e.CellBounds.Left, e.CellBounds.Top + half, e.CellBounds.Width, e.CellBounds.Height - half);
                    TextRenderer.DrawText(e.Graphics, span.Value.Value, ColumnHeadersDefaultCellStyle.Font ?? Font, top, ColumnHeadersDefaultCellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    TextRenderer.DrawText(e.Graphics, Columns[e.ColumnIndex].HeaderText, ColumnHeadersDefaultCellStyle.Font ?? Font, bottom, ColumnHeadersDefaultCellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    using (Pen grid = new Pen(GridColor))
                    {
                        e.Graphics.DrawLine(grid, e.CellBounds.Left, bottom.Top, e.CellBounds.Right, bottom.Top);
                        e.Graphics.DrawLine(grid, e.CellBounds.Right - 1, bottom.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);
                    }
                    e.Handled = true;
                    return;
                }
            }
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && MergeColumnNames != null && MergeColumnNames.Contains(Columns[e.ColumnIndex].Name))
            {
                bool sameAsPrevious = e.RowIndex > 0 && Equals(Rows[e.RowIndex - 1].Cells[e.ColumnIndex].Value, e.Value);
                bool sameAsNext = e.RowIndex < Rows.Count - 1 && Equals(Rows[e.RowIndex + 1].Cells[e.ColumnIndex].Value, e.Value);
                e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) != 0);
                using (Pen grid = new Pen(GridColor))
                {
                    e.Graphics.DrawLine(grid, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);
                    if (!sameAsNext)
                    {
                        e.Graphics.DrawLine(grid, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right, e.CellBounds.Bottom - 1);
                    }
                }
                if (!sameAsPrevious)
                {
                    e.PaintContent(e.ClipBounds);
                }
                e.Handled = true;
                return;
            }
            base.OnCellPainting(e);
        }
    }
}
