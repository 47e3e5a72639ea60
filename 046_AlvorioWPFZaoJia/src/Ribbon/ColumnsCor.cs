// Own code written for the build: the column corrections (列修正) that GetExcelView_Qd runs on a sheet read from
// Excel, in a fixed order, and the marker move of its 设为清单行 menu; no part holds them. Written from their names
// and the screen's use: cells merged in Excel leave empty columns and rows and stray blanks/line breaks (CleanMl…),
// the screen's grid expects a 是/否 column named "index" (SetIndex), the 序号 column leads (MoveSeqRmk), and the
// "@…" row-type marker the menu writes into column 1 becomes the row's kind (MoveIdentify).
using System;
using System.Data;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public class ColumnsCor
    {
        /// <summary>Drops the columns that are empty in every row (left by cells merged across them).</summary>
        public void CleanMlMerge_One(DataTable dt)
        {
            foreach (DataColumn c in dt.Columns.Cast<DataColumn>().ToList())
            {
                if (dt.Rows.Count > 0 && dt.Rows.Cast<DataRow>().All(r => ExcelOper.Text(r[c]) == string.Empty))
                {
                    dt.Columns.Remove(c);
                }
            }
        }

        /// <summary>Drops the rows that are empty in every column (left by cells merged down over them).</summary>
        public void CleanMlMerge_Two(DataTable dt)
        {
            foreach (DataRow r in dt.Rows.Cast<DataRow>().ToList())
            {
                if (r.ItemArray.All(v => ExcelOper.Text(v) == string.Empty))
                {
                    dt.Rows.Remove(r);
                }
            }
        }

        /// <summary>Text cells lose the blanks and line breaks a merged cell carries.</summary>
        public void CleanMlMergeLast_All(DataTable dt)
        {
            foreach (DataRow r in dt.Rows)
            {
                foreach (DataColumn c in dt.Columns)
                {
                    if (!c.ReadOnly && r[c] is string s && s != s.Trim().Replace("\r", string.Empty).Replace("\n", string.Empty))
                    {
                        r[c] = s.Trim().Replace("\r", string.Empty).Replace("\n", string.Empty);
                    }
                }
            }
        }

        /// <summary>A cell reading "null" (in any case), as some sheets write an empty cell, is emptied.</summary>
        public void CleanMlMergeLast_Other(DataTable dt)
        {
            foreach (DataRow r in dt.Rows)
            {
                foreach (DataColumn c in dt.Columns)
                {
                    if (!c.ReadOnly && c.DataType == typeof(string) && ExcelOper.Text(r[c]).ToLower() == "null")
                    {
                        r[c] = string.Empty;
                    }
                }
            }
        }

        /// <summary>Adds the 是/否 column "index" the screen's grid reads, every row 否, when the sheet has none.</summary>
        public void SetIndex(DataTable dt)
        {
            if (!dt.Columns.Contains("index"))
            {
                DataColumn c = dt.Columns.Add("index", typeof(string));
                foreach (DataRow r in dt.Rows)
                {
                    r[c] = "否";
                }
            }
        }

        /// <summary>The 序号 column, where the sheet has one, becomes the first.</summary>
        public void MoveSeqRmk(DataTable dt)
        {
            DataColumn seq = dt.Columns.Cast<DataColumn>().FirstOrDefault(c => c.ColumnName.Trim() == "序号");
            if (seq != null)
            {
                seq.SetOrdinal(0);
            }
        }

        /// <summary>A copy of the table with a kind column: a row whose column 1 holds an "@…" marker gets the marker as
        /// its kind, and column 1 loses it.</summary>
        public DataTable MoveIdentify(DataTable dt)
        {
            DataTable copy = dt.Copy();
            if (!copy.Columns.Contains("kind"))
            {
                copy.Columns.Add("kind", typeof(string));
            }
            if (copy.Columns.Count < 2 || copy.Columns[1].DataType != typeof(string))
            {
                return copy;
            }
            foreach (DataRow r in copy.Rows)
            {
                string text = ExcelOper.Text(r[1]);
                if (text.StartsWith("@"))
                {
                    r["kind"] = text.Trim('@');
                    r[1] = string.Empty;
                }
            }
            return copy;
        }
    }
}
