/*
 * Models a table by its grid size, page box, cells, and per-row and per-column sizes; each cell
 * carries its row and column index, spans, text and its own box.
 */
using System.Collections.Generic;

namespace Alvorio.Ztb.PdfToMd.Models
{
    public class TableInfo
    {
        public string Id { get; set; }
        public int Order { get; set; }
        public int Rows { get; set; }
        public int Columns { get; set; }
        public BoundingBox BoundingBox { get; set; }
        public List<TableCellInfo> Cells { get; set; } = new List<TableCellInfo>();
        /// <summary>
        /// When a table is drawn, these widths are summed and divided by the box width, so they
        /// share the box's units; the list can hold fewer entries than Columns.
        /// </summary>
        public List<double> ColumnWidths { get; set; } = new List<double>();
        public List<double> RowHeights { get; set; } = new List<double>();
    }

    public class TableCellInfo
    {
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public int RowSpan { get; set; }
        public int ColumnSpan { get; set; }
        public string Content { get; set; }
        public BoundingBox BoundingBox { get; set; }
    }
}
