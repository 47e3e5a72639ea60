// Stand-in for ComponentOne C1.WPF.Excel (C1XLBook, XLSheet, XLCell, XLStyle, XLFont, XLCellRange):
// an in-memory workbook that Save writes as .xlsx/.xls through NPOI.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace C1.WPF.Excel
{
    public enum XLAlignHorzEnum { General, Left, Center, Right }
    public enum XLAlignVertEnum { Top, Center }
    public enum XLLineStyleEnum { None, Thin, Medium, Thick }

    public class C1XLBook
    {
        public C1XLBook()
        {
            Sheets = new XLSheetCollection();
            Sheets.Add("Sheet1");
        }

        public XLSheetCollection Sheets { get; private set; }

        /// <summary>Pixels (96 dpi) to twips (1/1440 inch).</summary>
        public static int PixelsToTwips(double pixels)
        {
            return (int)Math.Round(pixels * 15);
        }

        /// <summary>Writes the workbook: .xls as BIFF, anything else as .xlsx.</summary>
        public void Save(string fileName)
        {
            IWorkbook wb = ToNpoi(string.Equals(Path.GetExtension(fileName), ".xls", StringComparison.OrdinalIgnoreCase));
            using (FileStream fs = File.Create(fileName))
                wb.Write(fs);
        }

        /// <summary>Writes the workbook to a stream, as .xlsx.</summary>
        public void Save(Stream stream)
        {
            ToNpoi(false).Write(stream, true);
        }

        private IWorkbook ToNpoi(bool xls)
        {
            IWorkbook wb = xls ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            Dictionary<XLStyle, ICellStyle> styles = new Dictionary<XLStyle, ICellStyle>();
            foreach (XLSheet s in Sheets)
            {
                ISheet sh = wb.CreateSheet(s.Name);
                sh.DisplayGridlines = s.ShowGridLines;
                foreach (KeyValuePair<int, XLRow> r in s.Rows.Items)
                    if (r.Value.Height > 0) (sh.GetRow(r.Key) ?? sh.CreateRow(r.Key)).Height = (short)r.Value.Height;
                foreach (KeyValuePair<int, XLColumn> c in s.Columns.Items)
                    if (c.Value.Width > 0) sh.SetColumnWidth(c.Key, Math.Min(255 * 256, c.Value.Width * 256 / 100));
                foreach (KeyValuePair<Tuple<int, int>, XLCell> kv in s.Cells)
                {
                    IRow row = sh.GetRow(kv.Key.Item1) ?? sh.CreateRow(kv.Key.Item1);
                    ICell cell = row.CreateCell(kv.Key.Item2);
                    object v = kv.Value.Value;
                    if (v is double || v is float || v is decimal || v is int || v is long || v is short)
                        cell.SetCellValue(Convert.ToDouble(v));
                    else if (v is bool)
                        cell.SetCellValue((bool)v);
                    else if (v is DateTime)
                        cell.SetCellValue((DateTime)v);
                    else if (v != null)
                        cell.SetCellValue(v.ToString());
                    if (kv.Value.Style != null)
                    {
                        ICellStyle cs;
                        if (!styles.TryGetValue(kv.Value.Style, out cs))
                            styles[kv.Value.Style] = cs = kv.Value.Style.ToNpoi(wb);
                        cell.CellStyle = cs;
                    }
                }
                foreach (XLCellRange m in s.MergedCells)
                    if (m.RowFrom != m.RowTo || m.ColumnFrom != m.ColumnTo)
                        sh.AddMergedRegion(new CellRangeAddress(m.RowFrom, m.RowTo, m.ColumnFrom, m.ColumnTo));
            }
            return wb;
        }
    }

    public class XLSheetCollection : List<XLSheet>
    {
        public XLSheet Add(string name)
        {
            XLSheet s = new XLSheet(name);
            Add(s);
            return s;
        }
    }

    public class XLSheet
    {
        internal readonly SortedDictionary<Tuple<int, int>, XLCell> Cells = new SortedDictionary<Tuple<int, int>, XLCell>();

        public XLSheet(string name)
        {
            Name = name;
            Rows = new XLRowCollection();
            Columns = new XLColumnCollection();
            MergedCells = new XLCellRangeCollection { Sheet = this };
        }

        public string Name { get; set; }
        public bool ShowGridLines { get; set; } = true;
        public XLRowCollection Rows { get; private set; }
        public XLColumnCollection Columns { get; private set; }
        public XLCellRangeCollection MergedCells { get; private set; }

        public XLCell this[int row, int col]
        {
            get
            {
                Tuple<int, int> key = Tuple.Create(row, col);
                XLCell c;
                if (!Cells.TryGetValue(key, out c)) Cells[key] = c = new XLCell();
                return c;
            }
        }
    }

    public class XLCell
    {
        public object Value { get; set; }
        public XLStyle Style { get; set; }
    }

    public class XLRow { public int Height { get; set; } }
    public class XLColumn { public int Width { get; set; } }

    public class XLRowCollection
    {
        internal readonly SortedDictionary<int, XLRow> Items = new SortedDictionary<int, XLRow>();
        public XLRow this[int index] { get { XLRow r; if (!Items.TryGetValue(index, out r)) Items[index] = r = new XLRow(); return r; } }
    }

    public class XLColumnCollection
    {
        internal readonly SortedDictionary<int, XLColumn> Items = new SortedDictionary<int, XLColumn>();
        public XLColumn this[int index] { get { XLColumn c; if (!Items.TryGetValue(index, out c)) Items[index] = c = new XLColumn(); return c; } }
    }

    public class XLCellRange
    {
        public XLCellRange(int rowFrom, int rowTo, int colFrom, int colTo)
        {
            RowFrom = rowFrom; RowTo = rowTo; ColumnFrom = colFrom; ColumnTo = colTo;
        }

        public int RowFrom { get; set; }
        public int RowTo { get; set; }
        public int ColumnFrom { get; set; }
        public int ColumnTo { get; set; }

        internal XLSheet Sheet;

        /// <summary>The value of the range: held by its top-left cell.</summary>
        public object Value
        {
            get { return Sheet == null ? null : Sheet[RowFrom, ColumnFrom].Value; }
            set { if (Sheet != null) Sheet[RowFrom, ColumnFrom].Value = value; }
        }

        /// <summary>The style of the range: set on every cell of it.</summary>
        public XLStyle Style
        {
            get { return Sheet == null ? null : Sheet[RowFrom, ColumnFrom].Style; }
            set
            {
                if (Sheet == null) return;
                for (int r = RowFrom; r <= RowTo; r++)
                    for (int c = ColumnFrom; c <= ColumnTo; c++)
                        Sheet[r, c].Style = value;
            }
        }
    }

    public class XLCellRangeCollection : List<XLCellRange>
    {
        internal XLSheet Sheet;

        public XLCellRange Add(int rowFrom, int colFrom, int rowCount, int colCount)
        {
            XLCellRange r = new XLCellRange(rowFrom, rowFrom + rowCount - 1, colFrom, colFrom + colCount - 1);
            r.Sheet = Sheet;
            Add(r);
            return r;
        }
    }

    public class XLFont
    {
        public XLFont(string fontName, float fontSize, bool bold, bool italic)
        {
            FontName = fontName; FontSize = fontSize; Bold = bold; Italic = italic;
        }

        public string FontName { get; private set; }
        public float FontSize { get; private set; }
        public bool Bold { get; private set; }
        public bool Italic { get; private set; }
    }

    public class XLStyle
    {
        public XLStyle(C1XLBook book) { }

        public XLFont Font { get; set; }
        public XLAlignHorzEnum AlignHorz { get; set; }
        public XLAlignVertEnum AlignVert { get; set; }
        public XLLineStyleEnum BorderTop { get; set; }
        public XLLineStyleEnum BorderBottom { get; set; }
        public XLLineStyleEnum BorderLeft { get; set; }
        public XLLineStyleEnum BorderRight { get; set; }
        public System.Windows.Media.Color ForeColor { get; set; }
        public System.Windows.Media.Color BackColor { get; set; }

        internal ICellStyle ToNpoi(IWorkbook wb)
        {
            ICellStyle cs = wb.CreateCellStyle();
            cs.Alignment = AlignHorz == XLAlignHorzEnum.Center ? HorizontalAlignment.Center
                : AlignHorz == XLAlignHorzEnum.Left ? HorizontalAlignment.Left
                : AlignHorz == XLAlignHorzEnum.Right ? HorizontalAlignment.Right : HorizontalAlignment.General;
            cs.VerticalAlignment = AlignVert == XLAlignVertEnum.Center ? VerticalAlignment.Center
                : AlignVert == XLAlignVertEnum.Top ? VerticalAlignment.Top : VerticalAlignment.Bottom;
            cs.BorderTop = Line(BorderTop);
            cs.BorderBottom = Line(BorderBottom);
            cs.BorderLeft = Line(BorderLeft);
            cs.BorderRight = Line(BorderRight);
            XSSFCellStyle xcs = cs as XSSFCellStyle;
            if (xcs != null && BackColor.A != 0)
            {
                xcs.SetFillForegroundColor(new XSSFColor(new byte[] { BackColor.R, BackColor.G, BackColor.B }));
                xcs.FillPattern = FillPattern.SolidForeground;
            }
            if (Font != null)
            {
                IFont f = wb.CreateFont();
                f.FontName = Font.FontName;
                f.FontHeightInPoints = Font.FontSize;
                f.IsBold = Font.Bold;
                f.IsItalic = Font.Italic;
                XSSFFont xf = f as XSSFFont;
                if (xf != null && ForeColor.A != 0)
                    xf.SetColor(new XSSFColor(new byte[] { ForeColor.R, ForeColor.G, ForeColor.B }));
                cs.SetFont(f);
            }
            return cs;
        }

        private static BorderStyle Line(XLLineStyleEnum l)
        {
            return l == XLLineStyleEnum.Thin ? BorderStyle.Thin : l == XLLineStyleEnum.Medium ? BorderStyle.Medium
                : l == XLLineStyleEnum.Thick ? BorderStyle.Thick : BorderStyle.None;
        }
    }
}
