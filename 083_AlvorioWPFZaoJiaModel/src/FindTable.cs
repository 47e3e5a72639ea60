// Own code written for the build: the table access the settlement (Jssh) pages call (FindTable, ZaoJia_Mgr_Class,
// DBConfig), which no part holds. Written from 086's XmPageViewModel_Jssh: rows are read by a where clause or a
// condition, one table per class (the class's name), columns by property name, saved by their key (guid). The tables
// stand in a SQLite file through 073's DBHelper, like the model's other per-project tables; the callers' given SQL
// Server statements (isnull, charindex, declare) stay as written and fail there.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Alvorio.WPF.ZaoJia.Common.Helpers;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>The settings of the settlement database.</summary>
    public static class DBConfig
    {
        /// <summary>Evaluate (offline) mode: projects open without the workflow's permission check. Off by default
        /// (the networked mode, which checks it).</summary>
        public static bool EvaluateMode { get; set; }

        /// <summary>The SQLite file of the settlement tables (ZaoJia_Jssh.db beside the program: name chosen here).</summary>
        public static string JsshDbPath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZaoJia_Jssh.db");
    }

    /// <summary>Runs a statement on the settlement database.</summary>
    public class SqlHelper
    {
        private readonly DBHelper db;

        public SqlHelper(string path)
        {
            db = new DBHelper(path);
        }

        public DataTable GetDataTable(string sql)
        {
            return db.GetDataTable(sql);
        }

        /// <summary>The first cell of the statement's result, or null when it has no row.</summary>
        public object ExecuteScalar(string sql)
        {
            DataTable dt = db.GetDataTable(sql);
            return dt.Rows.Count == 0 || dt.Columns.Count == 0 || dt.Rows[0][0] == DBNull.Value ? null : dt.Rows[0][0];
        }
    }

    /// <summary>Reads and saves the settlement rows.</summary>
    public static class FindTable
    {
        public static SqlHelper GetSqlHelper()
        {
            return new SqlHelper(DBConfig.JsshDbPath);
        }

        /// <summary>The rows of T's table that meet the where clause.</summary>
        public static List<T> FindAll<T>(string where)
        {
            var list = new List<T>();
            var db = new DBHelper(DBConfig.JsshDbPath);
            if (!db.TabExist(typeof(T).Name))
            {
                return list;
            }
            foreach (DataRow row in db.GetDataTable("select * from [" + typeof(T).Name + "] where " + where).Rows)
            {
                T item = New<T>();
                foreach (DataColumn col in row.Table.Columns)
                {
                    PropertyInfo p = Column(typeof(T), col.ColumnName);
                    if (p != null && p.CanWrite && row[col] != DBNull.Value)
                    {
                        p.SetValue(item, FromDb(row[col], p.PropertyType), null);
                    }
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>The rows of T's table that meet the condition.</summary>
        public static List<T> FindAll<T>(Func<T, bool> match)
        {
            return FindAll<T>("1=1").Where(match).ToList();
        }

        public static T Find<T>(Func<T, bool> match)
        {
            return FindAll(match).FirstOrDefault();
        }

        /// <summary>Writes the row into its table, in place of the row of the same key.</summary>
        public static void Save(object item)
        {
            string table = item.GetType().Name;
            // One column per stored value: SQLite's column names ignore case, so of the members whose names differ
            // only in case (pid/Pid/PID, guid/Guid …) the first settable one is kept.
            List<PropertyInfo> props = item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && Simple(p.PropertyType))
                .GroupBy(p => p.Name, StringComparer.OrdinalIgnoreCase).Select(g => g.First()).ToList();
            var db = new DBHelper(DBConfig.JsshDbPath);
            db.ExecuteNonQuery("create table if not exists [" + table + "] (" + string.Join(", ", props.Select(p => "[" + p.Name + "]")) + ")");
            var have = new HashSet<string>(db.GetDataTable("select * from [" + table + "] where 1 = 0").Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            foreach (PropertyInfo p in props.Where(p => !have.Contains(p.Name)))
            {
                db.ExecuteNonQuery("alter table [" + table + "] add column [" + p.Name + "]");
            }
            PropertyInfo key = props.FirstOrDefault(p => p.Name == "guid") ?? props.FirstOrDefault(p => p.Name == "Guid");
            if (key != null)
            {
                db.ExecuteNonQuery("delete from [" + table + "] where [" + key.Name + "] = @key", new SQLiteParameter("@key", ToDb(key.GetValue(item, null))));
            }
            db.ExecuteNonQuery("insert into [" + table + "] (" + string.Join(", ", props.Select(p => "[" + p.Name + "]")) + ") values ("
                + string.Join(", ", props.Select((p, i) => "@p" + i)) + ")",
                props.Select((p, i) => new SQLiteParameter("@p" + i, ToDb(p.GetValue(item, null)))).ToArray());
        }

        /// <summary>A new row, through the constructor whose parameters all have defaults.</summary>
        private static T New<T>()
        {
            ConstructorInfo c = typeof(T).GetConstructors().Where(x => x.GetParameters().All(p => p.IsOptional))
                .OrderBy(x => x.GetParameters().Length).First();
            return (T)c.Invoke(c.GetParameters().Select(p => p.DefaultValue).ToArray());
        }

        private static PropertyInfo Column(Type type, string name)
        {
            PropertyInfo exact = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (exact != null)
            {
                return exact;
            }
            List<PropertyInfo> same = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)).ToList();
            return same.Count == 1 ? same[0] : null;
        }

        private static bool Simple(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(Guid) || t == typeof(DateTime) || t == typeof(object);
        }

        private static object ToDb(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            if (value is Guid)
            {
                return value.ToString();
            }
            if (value is Enum)
            {
                return Convert.ToInt32(value);
            }
            return value is string || value.GetType().IsPrimitive || value is decimal || value is DateTime ? value : value.ToString();
        }

        private static object FromDb(object value, Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t == typeof(object))
            {
                return value;
            }
            if (t == typeof(Guid))
            {
                Guid g;
                return Guid.TryParse(value.ToString(), out g) ? g : Guid.Empty;
            }
            if (t.IsEnum)
            {
                return Enum.ToObject(t, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>The settlement rows' helpers the pages call: reading, unpacking and adding up.</summary>
    public static class ZaoJia_Mgr_Class
    {
        public static List<T> FindAll<T>(Func<T, bool> match)
        {
            return FindTable.FindAll(match);
        }

        /// <summary>Unpacks a row's stored values into its properties. Rows read through FindTable have their
        /// columns set already, so nothing is left to unpack.</summary>
        public static void BlobToProperty(ZaoJia_GC_Zalremex row)
        {
        }

        /// <summary>Adds up the rows' values. Each field is an object whose property names the value to read from
        /// the rows (e.g. new { TotalValue = "TotalValue" }); for the first field the result's [2] holds the sum, the
        /// place the callers read (what [0] and [1] hold is shown by no caller: they stay 0).</summary>
        public static decimal[] GcFeeCalc(List<object> rows, List<object> fields)
        {
            var result = new decimal[3];
            PropertyInfo field = fields == null ? null : fields.Select(f => f.GetType().GetProperties().FirstOrDefault()).FirstOrDefault(p => p != null);
            if (field == null || rows == null)
            {
                return result;
            }
            string name = Convert.ToString(field.GetValue(fields[0], null));
            result[2] = rows.Where(r => r != null).Sum(r => Value(r, name));
            return result;
        }

        private static decimal Value(object row, string name)
        {
            PropertyInfo p = row.GetType().GetProperty(name);
            object v = p == null ? null : p.GetValue(row, null);
            decimal d;
            return v != null && decimal.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0;
        }
    }
}
