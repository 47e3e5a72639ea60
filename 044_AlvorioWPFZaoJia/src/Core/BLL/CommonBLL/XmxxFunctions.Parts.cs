// Own code written for the build: the table layer that 044's XmxxFunctions (project-information functions) runs its
// statements through, which no part holds: the project's property table (ZaoJia_Property) and its design-quantity
// table (zaojia_gc_sj) in the database the project names (XmProject_Data.TD_PropertyName, a SQLite file), the count of
// a node's design-quantity rows (FafwPL.SJCount), the export of a unit's rows to a file (GclZaojiaAPIHelper) and the
// output folder of an export (XmPubFuncEx).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.BLL.CommonBLL
{
    /// <summary>Statements on the project's property table; the callers' SqlParameters are bound by name.</summary>
    public static class ZaoJia_PropertyBLL
    {
        internal static SQLiteParameter[] ToSqlite(SqlParameter[] pm)
        {
            return (pm ?? new SqlParameter[0]).Select(p => new SQLiteParameter(
                p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName, p.Value)).ToArray();
        }

        public static DataTable GetDataTable2(string sql, string tdName, params SqlParameter[] pm)
        {
            return new DBHelper(tdName).GetDataTable(sql, ToSqlite(pm));
        }

        public static int Excute(string sql, string tdName, params SqlParameter[] pm)
        {
            return new DBHelper(tdName).ExecuteNonQuery(sql, ToSqlite(pm));
        }

        /// <summary>The rows of the query as project-tree rows (columns set the members of the same name).</summary>
        public static IList<ZaoJia_Property> GetListModel(string sql, string tdName, params SqlParameter[] pm)
        {
            var list = new List<ZaoJia_Property>();
            foreach (DataRow row in GetDataTable2(sql, tdName, pm).Rows)
            {
                var item = new ZaoJia_Property();
                ConvertNull.SetModelFromDataRow(item, row);
                list.Add(item);
            }
            return list;
        }
    }

    /// <summary>Statements on the project's bill tables (zaojia_gc_sj …), in the same database.</summary>
    public static class ZaoJia_GC_ZhysBLL
    {
        public static int Excute(string sql, string tdName, params SqlParameter[] pm)
        {
            return ZaoJia_PropertyBLL.Excute(sql, tdName, pm);
        }
    }

    /// <summary>A node of the project tree (unit, sub-unit or batch), by its row id.</summary>
    public class JlGChaZi
    {
        public JlGChaZi(string guid)
        {
            Guid = guid;
        }

        public string Guid { get; private set; }
    }

    /// <summary>The design-quantity (设计量) rows of a project's nodes.</summary>
    public class FafwPL
    {
        private readonly XmProject_Data xm;

        public FafwPL(XmProject_Data xm)
        {
            this.xm = xm;
        }

        /// <summary>The number of design-quantity rows of the node (zaojia_gc_sj.zjgcguid), those of one row when gcGuid is given.</summary>
        public int SJCount(JlGChaZi node, Guid? gcGuid)
        {
            string sql = "select count(*) from zaojia_gc_sj where zjgcguid = @zjgcguid" + (gcGuid.HasValue ? " and Guid = @guid" : "");
            var pm = new List<SqlParameter> { new SqlParameter("zjgcguid", ConvertNull.ToString(node.Guid)) };
            if (gcGuid.HasValue)
                pm.Add(new SqlParameter("guid", ConvertNull.ToString(gcGuid.Value)));
            DataTable dt = ZaoJia_PropertyBLL.GetDataTable2(sql, xm.TD_PropertyName, pm.ToArray());
            return dt.Rows.Count == 0 ? 0 : Convert.ToInt32(dt.Rows[0][0]);
        }
    }

    public static class XmPubFuncEx
    {
        /// <summary>The output folder of the given kind (under the temporary folder), created when missing.</summary>
        public static string GetOutPutPath(string tag)
        {
            string path = Path.Combine(Path.GetTempPath(), tag);
            Directory.CreateDirectory(path);
            return path;
        }
    }

    /// <summary>Exports of the open project's units: a unit's row and every row below it (by PGuid) of the property
    /// table, written to a SQLite file at the given path.</summary>
    public static class GclZaojiaAPIHelper
    {
        private static string ProjectDb()
        {
            var item = ProjectManager.Instance.projectItem;
            return item == null ? null : item.ProjectDbFile;
        }

        public static bool ExportDwgc(string guid, string path)
        {
            return Export(new[] { guid }, guid, null, path);
        }

        /// <summary>As above, with the row of infoGuid (the unit that holds the project information) written too and
        /// the exported unit named name.</summary>
        public static bool ExportDwgc(string guid, string infoGuid, string name, string path)
        {
            return Export(new[] { guid, infoGuid }, guid, name, path);
        }

        private static bool Export(string[] roots, string top, string name, string path)
        {
            string db = ProjectDb();
            if (db == null || !File.Exists(db))
                return false;
            var source = new DBHelper(db);
            DataTable rows = source.GetDataTable("select * from ZaoJia_Property where 1 = 0");
            var taken = new HashSet<string>();
            Action<DataTable> take = dt =>
            {
                foreach (DataRow r in dt.Rows)
                    if (taken.Add(ConvertNull.ToString(r["Guid"])))
                        rows.ImportRow(r);
            };
            foreach (string g in roots)
                take(source.GetDataTable("select * from ZaoJia_Property where Guid = @g", new SQLiteParameter("@g", g)));
            var next = new Queue<string>(roots);
            var seen = new HashSet<string>();
            while (next.Count > 0)
            {
                string g = next.Dequeue();
                if (!seen.Add(g))
                    continue;
                DataTable children = source.GetDataTable("select * from ZaoJia_Property where PGuid = @g", new SQLiteParameter("@g", g));
                take(children);
                foreach (DataRow r in children.Rows)
                    next.Enqueue(ConvertNull.ToString(r["Guid"]));
            }
            if (rows.Rows.Count == 0)
                return false;
            if (name != null)
                foreach (DataRow r in rows.Select("Guid = '" + top.Replace("'", "''") + "'"))
                    r["Content1"] = name;
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            var target = new DBHelper(path);
            string[] cols = rows.Columns.Cast<DataColumn>().Select(c => "[" + c.ColumnName + "]").ToArray();
            target.ExecuteNonQuery("create table if not exists ZaoJia_Property (" + string.Join(",", cols) + ")");
            string insert = "insert into ZaoJia_Property (" + string.Join(",", cols) + ") values ("
                + string.Join(",", Enumerable.Range(0, cols.Length).Select(i => "@p" + i)) + ")";
            foreach (DataRow r in rows.Rows)
                target.ExecuteNonQuery(insert, Enumerable.Range(0, cols.Length).Select(i => new SQLiteParameter("@p" + i, r[i])).ToArray());
            return true;
        }
    }
}
