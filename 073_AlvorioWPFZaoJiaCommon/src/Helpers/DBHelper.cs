// Own code written for the build: the SQLite helper that the model's per-project tables go through (no part
// holds it). Written from its callers (083 DbDatas.GcxxAutoData, CreateTable, IDekData.GetMyClk): it opens the
// SQLite file at the given path and runs the statements they hand it; rows map to and from a class's public
// properties by column name. The callers name per-project tables "[文GuidGuid]_name": the helper reads such a
// name as one table name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Alvorio.WPF.ZaoJia.Common.Helpers
{
    public class DBHelper
    {
        private readonly string connectionString;

        public DBHelper(string path)
        {
            connectionString = "Data Source=" + path;
        }

        private static string Sql(string sql)
        {
            return Regex.Replace(sql, @"\[([^\]\s]+)\]([\w]+)", "[$1$2]");
        }

        private static string Name(string table)
        {
            return Sql(table).Trim('[', ']');
        }

        private SQLiteConnection Open()
        {
            var conn = new SQLiteConnection(connectionString);
            conn.Open();
            return conn;
        }

        /// <summary>The first cell of the statement's result, as the driver gives it (null when there is no row).</summary>
        public object ExecuteScalar(string sql, params SQLiteParameter[] parameters)
        {
            using (var conn = Open())
            using (var cmd = new SQLiteCommand(Sql(sql), conn))
            {
                cmd.Parameters.AddRange(parameters);
                return cmd.ExecuteScalar();
            }
        }

        public int ExecuteNonQuery(string sql, params SQLiteParameter[] parameters)
        {
            using (var conn = Open())
            using (var cmd = new SQLiteCommand(Sql(sql), conn))
            {
                cmd.Parameters.AddRange(parameters);
                return cmd.ExecuteNonQuery();
            }
        }

        public bool TabExist(string table)
        {
            return ExecuteScalar_Int("select count(1) from sqlite_master where type='table' and name=@name",
                new SQLiteParameter("@name", Name(table))) > 0;
        }

        private List<string> Columns(string table)
        {
            var list = new List<string>();
            using (var conn = Open())
            using (var cmd = new SQLiteCommand("PRAGMA table_info([" + Name(table) + "])", conn))
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                    list.Add(reader["name"].ToString());
            }
            return list;
        }

        /// <summary>Adds a column for each public property of the type the table lacks; true when one was added.</summary>
        public bool UpdateTableColumns(string table, Type type)
        {
            var have = new HashSet<string>(Columns(table), StringComparer.OrdinalIgnoreCase);
            bool changed = false;
            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (have.Contains(p.Name))
                    continue;
                ExecuteNonQuery("ALTER TABLE [" + Name(table) + "] ADD COLUMN [" + p.Name + "] " + ColumnType(p.PropertyType));
                changed = true;
            }
            return changed;
        }

        /// <summary>Creates the table with a column for each public property of the type, unless it exists.</summary>
        public void CreateTable(string table, Type type)
        {
            var cols = new List<string>();
            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                cols.Add("[" + p.Name + "] " + ColumnType(p.PropertyType));
            ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [" + Name(table) + "] (" + string.Join(", ", cols) + ")");
        }

        private static string ColumnType(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(int) || t == typeof(long) || t == typeof(bool) || t == typeof(short) || t.IsEnum)
                return "INTEGER";
            if (t == typeof(decimal) || t == typeof(double) || t == typeof(float))
                return "REAL";
            return "TEXT";
        }

        public int Update(string sql)
        {
            return ExecuteNonQuery(sql);
        }

        public int Delete(string sql)
        {
            return ExecuteNonQuery(sql);
        }

        /// <summary>Inserts one row from the object's public properties, as parameters.</summary>
        public int Insert(object item, string table)
        {
            var names = new List<string>();
            var marks = new List<string>();
            var pars = new List<SQLiteParameter>();
            foreach (PropertyInfo p in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanRead || p.GetIndexParameters().Length > 0)
                    continue;
                names.Add("[" + p.Name + "]");
                marks.Add("@p" + pars.Count);
                pars.Add(new SQLiteParameter("@p" + pars.Count, p.GetValue(item, null) ?? DBNull.Value));
            }
            return ExecuteNonQuery("INSERT INTO [" + Name(table) + "] (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", marks) + ")", pars.ToArray());
        }

        public int ExecuteScalar_Int(string sql, params SQLiteParameter[] parameters)
        {
            object o = ExecuteScalar(sql, parameters);
            return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
        }

        public string ExecuteScalar_Text(string sql, params SQLiteParameter[] parameters)
        {
            object o = ExecuteScalar(sql, parameters);
            return o == null || o == DBNull.Value ? null : o.ToString();
        }

        public DataTable GetDataTable(string sql, params SQLiteParameter[] parameters)
        {
            using (var conn = Open())
            using (var adapter = new SQLiteDataAdapter(Sql(sql), conn))
            {
                adapter.SelectCommand.Parameters.AddRange(parameters);
                var dt = new DataTable();
                adapter.Fill(dt);
                return dt;
            }
        }

        /// <summary>Rows of the query as a List of the given type (columns set the properties of the same name).</summary>
        public IList GetList(Type type, string sql, string table, params SQLiteParameter[] parameters)
        {
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
            foreach (DataRow row in GetDataTable(sql, parameters).Rows)
            {
                object item = Activator.CreateInstance(type);
                foreach (DataColumn col in row.Table.Columns)
                {
                    PropertyInfo p = type.GetProperty(col.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (p == null || !p.CanWrite || row[col] == DBNull.Value)
                        continue;
                    Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    p.SetValue(item, t.IsEnum ? Enum.ToObject(t, row[col]) : Convert.ChangeType(row[col], t), null);
                }
                list.Add(item);
            }
            return list;
        }
    }
}
