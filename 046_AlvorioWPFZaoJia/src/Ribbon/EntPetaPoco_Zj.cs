// Own code written for the build: the bill data layer that GetExcelView_Qd calls (EntPetaPoco_Zj) and no part holds.
// Its names tell of PetaPoco over an Access file (tables ZaoJia_qd, zaojia_QD_zb); Access does not run here, so the
// tables stand in a SQLite file beside the program (ZaoJia_Zj.db, name chosen here: the first commit names none),
// through 073's DBHelper. ZaoJia_qd holds the imported bill rows: an ID, the columns kind/sington/geshi the
// screen's statements name, and one text column per imported sheet column (added as new columns come in).
// Access's InStr(start, text, find, compare) is registered for the screen's given statements.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public class EntPetaPoco_Zj
    {
        private const string QdTable = "ZaoJia_qd";
        private static readonly string DbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZaoJia_Zj.db");
        private static bool registered;

        private readonly DBHelper db = new DBHelper(DbPath);

        /// <summary>The bill table this instance read last (GetFbfxQd); UpDateDetailAccess writes it back.</summary>
        private DataTable detail;
        private int detailFrom;

        public EntPetaPoco_Zj()
        {
            if (!registered)
            {
                SQLiteFunction.RegisterFunction(typeof(AccessInStr));
                registered = true;
            }
            db.ExecuteNonQuery("create table if not exists ZaoJia_qd (ID integer primary key autoincrement, kind text, sington text, geshi text)");
            db.ExecuteNonQuery("create table if not exists zaojia_QD_zb (ID integer primary key autoincrement, mc text)");
        }

        /// <summary>Runs a statement on the bill database; returns the rows it changed.</summary>
        public int ExPetaAccess_ZJExecute(string sql)
        {
            return db.ExecuteNonQuery(sql);
        }

        /// <summary>Empties the bill table.</summary>
        public void CleanQd()
        {
            db.ExecuteNonQuery("delete from ZaoJia_qd");
        }

        /// <summary>Adds each row of the table to the bill table, its columns by name (missing columns are added).</summary>
        public void AddQdfromDt(DataTable dt)
        {
            var have = new HashSet<string>(db.GetDataTable("select * from ZaoJia_qd where 1 = 0").Columns
                .Cast<DataColumn>().Select(c => c.ColumnName), StringComparer.OrdinalIgnoreCase);
            foreach (DataColumn c in dt.Columns)
            {
                if (!have.Contains(c.ColumnName))
                {
                    db.ExecuteNonQuery("alter table ZaoJia_qd add column [" + c.ColumnName.Replace("]", "") + "] text");
                    have.Add(c.ColumnName);
                }
            }
            string cols = string.Join(", ", dt.Columns.Cast<DataColumn>().Select(c => "[" + c.ColumnName.Replace("]", "") + "]"));
            string pars = string.Join(", ", dt.Columns.Cast<DataColumn>().Select(c => "@p" + c.Ordinal));
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                db.ExecuteNonQuery("insert into ZaoJia_qd (" + cols + ") values (" + pars + ")",
                    dt.Columns.Cast<DataColumn>().Select(c => new SQLiteParameter("@p" + c.Ordinal,
                        row[c] == DBNull.Value || c.ColumnName.Equals("ID", StringComparison.OrdinalIgnoreCase) ? row[c] : (object)row[c].ToString())).ToArray());
            }
        }

        /// <summary>The bill rows from the row with ID <paramref name="id"/> on (分类工程数量).</summary>
        public DataTable GetFlGcsl(int id)
        {
            return GetBillDetial(QdTable, id);
        }

        /// <summary>Writes the rows of the table back to the bill table (the table replaces its rows).</summary>
        public void UpdeteEntPetapoco_qd(DataTable dt)
        {
            CleanQd();
            AddQdfromDt(dt);
        }

        /// <summary>The 分部分项 bill rows from the row with ID <paramref name="id"/> on; kept for UpDateDetailAccess.</summary>
        public DataTable GetFbfxQd(int id, object args)
        {
            detail = GetBillDetial(QdTable, id);
            detailFrom = id;
            return detail;
        }

        /// <summary>Removes the rows whose cells (ID and kind aside) are all blank.</summary>
        public void DelBlankRow(DataTable dt)
        {
            DataColumn[] cells = ExcelOper.Cells(dt);
            foreach (DataRow row in dt.Rows.Cast<DataRow>().ToList())
            {
                if (cells.All(c => ExcelOper.Text(row[c]) == string.Empty))
                {
                    dt.Rows.Remove(row);
                }
            }
        }

        /// <summary>Writes the bill rows this instance read (from its ID on; else the whole table as it stands) back in
        /// place of those rows, with their kinds (合计 rows); the rows before that ID stay.</summary>
        public void UpDateDetailAccess()
        {
            if (detail == null)
            {
                DataTable all = db.GetDataTable("select * from ZaoJia_qd");
                ExcelOper.GetJtNew(all);
                UpdeteEntPetapoco_qd(all);
                return;
            }
            ExcelOper.GetJtNew(detail);
            db.ExecuteNonQuery("delete from ZaoJia_qd where ID >= @id", new SQLiteParameter("@id", detailFrom));
            AddQdfromDt(detail);
        }

        /// <summary>The rows of the bill table <paramref name="table"/> from the row with ID <paramref name="id"/> on.</summary>
        public DataTable GetBillDetial(string table, int id)
        {
            return db.GetDataTable("select * from [" + table.Replace("]", "") + "] where ID >= @id order by ID", new SQLiteParameter("@id", id));
        }

        /// <summary>The rows of the bill index table (zaojia_QD_zb) the query selects.</summary>
        public IEnumerable<DataRow> QueryQd_Zb(string sql, object args)
        {
            return db.GetDataTable(sql).Rows.Cast<DataRow>();
        }

        /// <summary>The quantity calculation rules (工程量计算规则): the rows of ZaoJia_GC_Zhys, narrowed by <paramref name="where"/> when given.</summary>
        public IEnumerable<ZaoJia_GC_Zhys> QueryZhGZ(string where, object args)
        {
            if (!db.TabExist("ZaoJia_GC_Zhys"))
            {
                return Enumerable.Empty<ZaoJia_GC_Zhys>();
            }
            string sql = "select * from ZaoJia_GC_Zhys" + (string.IsNullOrEmpty(where) ? string.Empty : " where " + where);
            return db.GetList(typeof(ZaoJia_GC_Zhys), sql, "ZaoJia_GC_Zhys").Cast<ZaoJia_GC_Zhys>();
        }

        /// <summary>Access's InStr(start, text, find, compare): the 1-based place of find in text from start, else 0; compare 1 ignores case.</summary>
        [SQLiteFunction(Name = "instr", Arguments = 4, FuncType = FunctionType.Scalar)]
        private class AccessInStr : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[1] == null || args[1] == DBNull.Value || args[2] == null || args[2] == DBNull.Value)
                {
                    return 0;
                }
                int start = Math.Max(1, Convert.ToInt32(args[0]));
                string text = args[1].ToString();
                if (start > text.Length + 1)
                {
                    return 0;
                }
                var comparison = Convert.ToInt32(args[3]) == 1 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
                return text.IndexOf(args[2].ToString(), start - 1, comparison) + 1;
            }
        }
    }
}
