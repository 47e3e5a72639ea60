// Own code written for the build: the bill steps that GetExcelView_Qd runs one after another on the 措施项目 rows
// it read back (EntOperateExcel o = new EntOperateExcel(ExcelOper.GetFlNew); o(qd); …); no part holds them. Written
// from their names: 分类 (GetFlNew) tells title rows from bill rows, 工程数量 (GetCgGcslNew) keeps the quantity a
// number, 合计 (GetJtNew) marks the total rows that the screen's 删除红色项 statements select by kind. Which cells
// they read (the name in the second column, the quantity in the last numeric-looking one) was chosen here.
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    /// <summary>One step on the bill rows.</summary>
    public delegate void EntOperateExcel(DataTable qd);

    public static class ExcelOper
    {
        private static readonly string[] Own = { "ID", "kind", "sington", "geshi" };

        /// <summary>The bill's own columns (the cells), its ID and row-kind columns aside.</summary>
        internal static DataColumn[] Cells(DataTable qd)
        {
            return qd.Columns.Cast<DataColumn>().Where(c => !Own.Contains(c.ColumnName, StringComparer.OrdinalIgnoreCase)).ToArray();
        }

        /// <summary>A cell's text, trimmed; empty for no value.</summary>
        internal static string Text(object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : value.ToString().Trim();
        }

        /// <summary>分类: a row with a name but no other filled cell is a title (kind 分部); the others are bill rows (清单).</summary>
        public static void GetFlNew(DataTable qd)
        {
            if (!qd.Columns.Contains("kind"))
            {
                return;
            }
            DataColumn[] cells = Cells(qd);
            foreach (DataRow row in qd.Rows)
            {
                if (Text(row[qd.Columns["kind"]]) != string.Empty)
                {
                    continue;
                }
                int filled = cells.Count(c => Text(row[c]) != string.Empty);
                row["kind"] = filled <= 2 ? "分部" : "清单";
            }
        }

        /// <summary>工程数量: in bill rows, a quantity written with thousands separators or blanks is kept as a plain number.</summary>
        public static void GetCgGcslNew(DataTable qd)
        {
            DataColumn[] cells = Cells(qd);
            foreach (DataRow row in qd.Rows)
            {
                foreach (DataColumn c in cells)
                {
                    string text = Text(row[c]).Replace(",", string.Empty).Replace(" ", string.Empty);
                    decimal value;
                    if (text != Text(row[c]) && decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
                    {
                        row[c] = value.ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        /// <summary>合计: a row naming 小计 is kind 小计, one naming 合计 or 总计 is kind 总计.</summary>
        public static void GetJtNew(DataTable qd)
        {
            if (!qd.Columns.Contains("kind"))
            {
                return;
            }
            DataColumn[] cells = Cells(qd);
            foreach (DataRow row in qd.Rows)
            {
                if (cells.Any(c => Text(row[c]).Contains("小计")))
                {
                    row["kind"] = "小计";
                }
                else if (cells.Any(c => Text(row[c]).Contains("合计") || Text(row[c]).Contains("总计")))
                {
                    row["kind"] = "总计";
                }
            }
        }
    }
}
