using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.PingBiao.QingBiao
{
    /// <summary>
    /// Base of the clearing-check entities: holds the clearing database and the SQL helpers the
    /// checks use (parameterised queries, buffered inserts saved in batches).
    /// </summary>
    [Serializable]
    public partial class QingBiaoBase
    {
        [NonSerialized]
        private Microsoft.Practices.EnterpriseLibrary.Data.Database db;
        [NonSerialized]
        private DbConnection conn;

        /// <summary>The clearing database.</summary>
        public Microsoft.Practices.EnterpriseLibrary.Data.Database Db
        {
            get { return db; }
            set { db = value; }
        }

        /// <summary>The open connection the host passed in, if any.</summary>
        public DbConnection Conn
        {
            get { return conn; }
            set { conn = value; }
        }

        /// <summary>Values for the @names of a statement, in the order the names first appear.</summary>
        public object[] AddParas(List<object> values)
        {
            return values == null ? new object[0] : values.ToArray();
        }

        /// <summary>Quotes a value for a DataView.RowFilter string literal.</summary>
        public string DvRowFilter(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>Values for the @names (or the ? marks) of a statement, in order.</summary>
        public object[] AddParas(object[] values)
        {
            return values ?? new object[0];
        }

        /// <summary>Whether the clearing database is an Access (OleDb) file.</summary>
        public bool IsAccess()
        {
            return Db != null && (Db.DbProviderFactory is System.Data.OleDb.OleDbFactory
                || Db.ConnectionString.IndexOf("OLEDB", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>Whether the clearing database is a SQLite file.</summary>
        public bool IsSqlite()
        {
            return Db != null && Db.DbProviderFactory != null
                && Db.DbProviderFactory.GetType().FullName.IndexOf("SQLite", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        protected DbCommand MakeCommand(string sql, object[] paras)
        {
            DbCommand cmd = Db.GetSqlStringCommand(sql);
            if (paras != null && paras.Length > 0)
            {
                List<string> names = new List<string>();
                foreach (Match m in Regex.Matches(sql, @"@\w+"))
                {
                    if (!names.Contains(m.Value)) names.Add(m.Value);
                }
                if (names.Count == 0)
                {
                    // Positional ? marks: one unnamed parameter per value, in order.
                    for (int i = 0; i < paras.Length; i++) names.Add(null);
                }
                for (int i = 0; i < names.Count && i < paras.Length; i++)
                {
                    DbParameter p = cmd.CreateParameter();
                    if (names[i] != null) p.ParameterName = names[i];
                    p.Value = paras[i] ?? DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        public DataView ExecuteDataView(string sql, object[] paras)
        {
            DbCommand cmd = MakeCommand(sql, paras);
            return Db.ExecuteDataSet(cmd).Tables[0].DefaultView;
        }

        public DataView ExecuteDataView(string sql)
        {
            return ExecuteDataView(sql, null);
        }

        /// <summary>The first column of the first row as text; "" when there is no row or it is null.</summary>
        public string ExecuteToString(string sql, object[] paras)
        {
            object o = Db.ExecuteScalar(MakeCommand(sql, paras));
            return o == null || o == DBNull.Value ? "" : o.ToString();
        }

        public string ExecuteToString(string sql)
        {
            return ExecuteToString(sql, null);
        }

        /// <summary>The rows of the view that the predicate accepts, as a new view.</summary>
        public DataView GetFilterDv(DataView dv, Predicate<DataRowView> match)
        {
            DataTable dt = dv.Table != null ? dv.Table.Clone() : new DataTable();
            foreach (DataRowView row in dv)
            {
                if (match(row)) dt.ImportRow(row.Row);
            }
            return dt.DefaultView;
        }

        /// <summary>The value as a number; null, DBNull or text that is not a number gives <paramref name="defaultValue"/>.</summary>
        public decimal ToDecimal(object value, decimal defaultValue)
        {
            return ComFunction.IsDBNullOrEmpty(value) ? defaultValue : ComFunction.ToDecimalNew(value.ToString(), defaultValue);
        }

        public int ExecuteToInt(string sql, object[] paras)
        {
            object o = Db.ExecuteScalar(MakeCommand(sql, paras));
            return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
        }

        public int ExecuteNonQuery(string sql, object[] paras)
        {
            return Db.ExecuteNonQuery(MakeCommand(sql, paras));
        }

        /// <summary>
        /// An empty buffer with the given comma-separated columns (all text), for rows to be
        /// saved to <paramref name="tableName"/> by ExecDBSaveTable_SqlBulkCopy.
        /// </summary>
        public DataTable BeginInsert(string tableName, string fields)
        {
            DataTable dt = new DataTable(tableName);
            foreach (string f in fields.Split(','))
            {
                string name = f.Trim();
                if (name.Length > 0 && !dt.Columns.Contains(name)) dt.Columns.Add(name, typeof(object));
            }
            return dt;
        }

        /// <summary>
        /// Saves the buffered rows to the table in batches of <paramref name="batchSize"/> rows,
        /// one parameterised INSERT per row, each batch in one transaction.
        /// </summary>
        public void ExecDBSaveTable_SqlBulkCopy(DataTable dt, string tableName, int batchSize, string fields)
        {
            if (dt == null || dt.Rows.Count == 0) return;
            List<string> cols = new List<string>();
            foreach (string f in fields.Split(','))
            {
                if (f.Trim().Length > 0) cols.Add(f.Trim());
            }
            string sql = "INSERT INTO " + tableName + " (" + string.Join(",", cols) + ") VALUES (@" + string.Join(",@", cols) + ")";
            if (batchSize <= 0) batchSize = dt.Rows.Count;
            bool own = Conn == null || Conn.State != ConnectionState.Open;
            DbConnection c = own ? Db.CreateConnection() : Conn;
            if (own) c.Open();
            try
            {
                for (int start = 0; start < dt.Rows.Count; start += batchSize)
                {
                    using (DbTransaction tran = c.BeginTransaction())
                    {
                        for (int i = start; i < dt.Rows.Count && i < start + batchSize; i++)
                        {
                            DbCommand cmd = c.CreateCommand();
                            cmd.Transaction = tran;
                            cmd.CommandText = sql;
                            foreach (string col in cols)
                            {
                                DbParameter p = cmd.CreateParameter();
                                p.ParameterName = "@" + col;
                                p.Value = dt.Columns.Contains(col) ? (dt.Rows[i][col] ?? DBNull.Value) : DBNull.Value;
                                cmd.Parameters.Add(p);
                            }
                            cmd.ExecuteNonQuery();
                        }
                        tran.Commit();
                    }
                }
            }
            finally
            {
                if (own) c.Close();
            }
        }
    }
}
