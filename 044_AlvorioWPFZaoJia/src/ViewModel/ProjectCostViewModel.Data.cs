// Own code written for the build: the data access 044's ProjectCostViewModel (the project's cable-material page)
// calls (no part holds it), written from its uses and its own SQL: the open project's database on one
// connection (so its temp table lives from one statement to the next), and the resource-summary services that
// read that database's ZaoJia_GC_RcjHz table (the columns the page's own SQL names).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Project;

namespace Alvorio.WPF.ZaoJia.ViewModel.Project
{
    /// <summary>A database kept open on one connection: queries map columns to the properties of the same name.</summary>
    public class ProjectDb
    {
        private readonly SQLiteConnection conn;
        private string lastCreated;

        public ProjectDb(string path)
        {
            Path = path;
            conn = new SQLiteConnection("Data Source=" + path);
            conn.Open();
        }

        public string Path { get; private set; }

        /// <summary>Runs the statement; remembers the table a "create [temp] table" statement makes.</summary>
        public int ExecuteSql(string sql)
        {
            Match m = Regex.Match(sql, @"^\s*create\s+(?:temp\s+|temporary\s+)?table\s+(?:if\s+not\s+exists\s+)?\[?(\w+)\]?", RegexOptions.IgnoreCase);
            if (m.Success)
                lastCreated = m.Groups[1].Value;
            using (var cmd = new SQLiteCommand(sql, conn))
                return cmd.ExecuteNonQuery();
        }

        public DataTable GetDataTable(string sql, params SQLiteParameter[] parameters)
        {
            using (var cmd = new SQLiteCommand(sql, conn))
            using (var adapter = new SQLiteDataAdapter(cmd))
            {
                cmd.Parameters.AddRange(parameters);
                var dt = new DataTable();
                adapter.Fill(dt);
                return dt;
            }
        }

        /// <summary>The rows of the query as T (each column sets the property of its name, case ignored).</summary>
        public List<T> Query<T>(string sql, params SQLiteParameter[] parameters) where T : new()
        {
            var list = new List<T>();
            foreach (DataRow row in GetDataTable(sql, parameters).Rows)
            {
                T item = new T();
                foreach (DataColumn col in row.Table.Columns)
                {
                    PropertyInfo p = typeof(T).GetProperty(col.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (p == null || !p.CanWrite || row[col] == DBNull.Value)
                        continue;
                    Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    p.SetValue(item, t == typeof(object) ? row[col] : Convert.ChangeType(row[col], t), null);
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>Inserts the rows into the table made last by ExecuteSql (the page's temp table): each of that
        /// table's columns takes the row's property of the same name.</summary>
        public void Insert<T>(T[] rows)
        {
            string table = lastCreated ?? typeof(T).Name;
            List<string> columns = GetDataTable("pragma table_info([" + table + "])").Rows.Cast<DataRow>().Select(r => r["name"].ToString()).ToList();
            var props = columns.Select(c => typeof(T).GetProperty(c, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)).ToList();
            var used = Enumerable.Range(0, columns.Count).Where(i => props[i] != null && props[i].CanRead).ToList();
            if (used.Count == 0)
                return;
            string sql = "insert into [" + table + "] (" + string.Join(",", used.Select(i => "[" + columns[i] + "]")) + ") values (" + string.Join(",", used.Select(i => "@p" + i)) + ")";
            using (var tran = conn.BeginTransaction())
            {
                foreach (T row in rows)
                {
                    using (var cmd = new SQLiteCommand(sql, conn, tran))
                    {
                        foreach (int i in used)
                        {
                            object v = props[i].GetValue(row, null);
                            cmd.Parameters.AddWithValue("@p" + i, v ?? DBNull.Value);
                        }
                        cmd.ExecuteNonQuery();
                    }
                }
                tran.Commit();
            }
        }
    }

    /// <summary>The open project's database (ProjectInfo.db in ProjectManager's DBPath folder), opened once per
    /// project.</summary>
    public static class Xgx_Xmxxxx
    {
        private static ProjectDb db;

        public static ProjectDb DB
        {
            get
            {
                string path = ProjectManager.Instance.projectItem.ProjectDbFile;
                if (db == null || db.Path != path)
                    db = new ProjectDb(path);
                return db;
            }
        }
    }

    /// <summary>The database in use.</summary>
    public class Egmdb
    {
        public static Egmdb Instance { get; } = new Egmdb();

        public ProjectDb CurrentDataBase
        {
            get { return Xgx_Xmxxxx.DB; }
        }
    }
}

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public partial class QtgcXxj_RcjHz
    {
        public string Lb { get; set; }
        public string RcjCode { get; set; }
        public string RcjName { get; set; }
        public string RcjUnit { get; set; }
        public decimal RcjPrice { get; set; }
        public decimal BinQty { get; set; }
        public decimal RcjQty { get; set; }
        /// <summary>Set on an entry the page adds.</summary>
        public bool DelState { get; set; }
        public string DzName { get; set; }
        public decimal Bhyj { get; set; }
        public string YsMC { get; set; }
        /// <summary>1 when the entry has a YsMC.</summary>
        public int IsHx { get; set; }
        /// <summary>-1: the symbol may be replaced (默认允许替换符号).</summary>
        public int NoHz { get; set; }
        /// <summary>The project the entry belongs to (-1: shared by all).</summary>
        public int ProjectIndex { get; set; }
    }

    /// <summary>The shared ("my") resource summary: the rows of ZaoJia_GC_RcjHz no project owns.</summary>
    public class QtgcXxj_RcjHzServer
    {
        internal const string Entries = "select lb as Lb, rcjcode as RcjCode, rcjname as RcjName, rcjdw as RcjUnit, rcjprice as RcjPrice, rcjqty as RcjQty, projectid as ProjectIndex from ZaoJia_GC_RcjHz where (delstate=0 or delstate is null)";

        /// <summary>The shared entries of every category (the page narrows them to its category).</summary>
        public List<QtgcXxj_RcjHz> GetHzbAll(RcjLeibie lb)
        {
            return Xgx_Xmxxxx.DB.Query<QtgcXxj_RcjHz>(Entries + " and projectid<0");
        }

        /// <summary>The configured ways of computing (测算方式, 计算方式, other 计算方式) of the other-project prices
        /// (appSettings Csfs, Jsfs, JsfsQt); null when not set.</summary>
        public static string QueryCsfs(ProjectDb db)
        {
            return ConfigurationManager.AppSettings["Csfs"];
        }

        public static string QueryJsfs(ProjectDb db)
        {
            return ConfigurationManager.AppSettings["Jsfs"];
        }

        public static string QueryJsfsQt(ProjectDb db)
        {
            return ConfigurationManager.AppSettings["JsfsQt"];
        }
    }

    /// <summary>The projects' resource summary rows.</summary>
    public class QtgcXxjServer
    {
        /// <summary>The summary rows of every project (ZaoJia_GC_RcjHz), as the page's rows.</summary>
        public List<StrcutRcjHz> GetXmRcjHzAll(RcjLeibie lb)
        {
            return Xgx_Xmxxxx.DB.Query<StrcutRcjHz>("select lb as Lb, rctype as Type, rcjcode as Rcjid, rcjname as Rcjmc, rcjdw as Dw, rcjprice as DjBz, rcjqty as Sl, projectid as ProjectId from ZaoJia_GC_RcjHz where (delstate=0 or delstate is null)");
        }

        /// <summary>The entries of the summary that meet strWhere (an " and ..." condition on the entry's fields,
        /// e.g. ProjectIndex).</summary>
        public List<QtgcXxj_RcjHz> LoadNewRcj(RcjLeibie lb, string strWhere)
        {
            return Xgx_Xmxxxx.DB.Query<QtgcXxj_RcjHz>("select * from (" + QtgcXxj_RcjHzServer.Entries + ") where 1=1" + strWhere);
        }
    }
}
