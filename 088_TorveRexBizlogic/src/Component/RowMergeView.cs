// Missing own code of TorveRex.Bizlogic: RowMergeView, the grid of the section lists (025's
// frmXTBiaoDuanInfo/frmXTBiaoDaunQD) and 081's result list. Written from their designer code: a grid
// whose columns named in MergeColumnNames show a run of equal values in consecutive rows as one cell,
// with the skinned grid's look (Alvorio.CtlSkin.EpDataGridView) the designers set.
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

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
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
