// Written for TorveRex.Bizlogic (ComFunction, continued): DataView helpers of the area
// parts' lists (bid files by catalog number, scoring items by item number), and the read-only check
// of imported files.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        /// <summary>
        /// The rows of dv (in its current order) as a new view in outline order of the dotted numbers in
        /// column: "1", "1.2", "1.10", "2" (a parent before its children, parts compared as numbers).
        /// </summary>
        public static DataView TransformationDV(DataView dv, string column)
        {
            DataTable table = dv.Table.Clone();
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRowView rv in dv)
            {
                DataRow row = table.NewRow();
                row.ItemArray = rv.Row.ItemArray;
                rows.Add(row);
            }
            foreach (DataRow row in rows.OrderBy(r => Convert.ToString(r[column]), Comparer<string>.Create(CompareOutline)))
            {
                table.Rows.Add(row);
            }
            table.AcceptChanges();
            return table.DefaultView;
        }

        /// <summary>TransformationDV for the sequence numbers of the evaluation items (column XH).</summary>
        public static DataView TransformationDV2(DataView dv, string column)
        {
            return TransformationDV(dv, column);
        }

        static int CompareOutline(string a, string b)
        {
            string[] pa = a.Split('.');
            string[] pb = b.Split('.');
            for (int i = 0; i < Math.Min(pa.Length, pb.Length); i++)
            {
                int c;
                if (decimal.TryParse(pa[i], out decimal na) && decimal.TryParse(pb[i], out decimal nb))
                {
                    c = na.CompareTo(nb);
                }
                else
                {
                    c = string.CompareOrdinal(pa[i], pb[i]);
                }
                if (c != 0)
                {
                    return c;
                }
            }
            return pa.Length.CompareTo(pb.Length);
        }

        /// <summary>True when the view has the column and some row holds a value in it.</summary>
        public static bool DataViewContainsVal(DataView dv, string column)
        {
            if (dv == null || !dv.Table.Columns.Contains(column))
            {
                return false;
            }
            foreach (DataRowView rv in dv)
            {
                if (!string.IsNullOrEmpty(Convert.ToString(rv[column])))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>True when the file is read-only (the import forms refuse such PDFs: signing would fail).</summary>
        public static bool CheckFileAttributes(string path)
        {
            return System.IO.File.Exists(path) && (System.IO.File.GetAttributes(path) & System.IO.FileAttributes.ReadOnly) != 0;
        }

        /// <summary>Resets the file's attributes to Normal (so a read-only backup can be deleted).</summary>
        public static void SetFileAttributes(string path)
        {
            if (System.IO.File.Exists(path))
            {
                System.IO.File.SetAttributes(path, System.IO.FileAttributes.Normal);
            }
        }
    }
}
