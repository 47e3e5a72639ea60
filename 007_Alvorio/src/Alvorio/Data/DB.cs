/*
 * Wraps one database connection, either SQLite or Access through OleDb as chosen by ProviderType,
 * and runs SQL text on it. The constructors open the connection at once. ExecuteDataView,
 * ExecuteToInt, ExecuteToString and ExecuteNonQuery first pass the SQL through CmdSwitch, which
 * rewrites a few SQL Server style functions into the chosen dialect, and then dispatch on
 * DBProviderType to the provider-specific internal methods. Calls that carry a param object go
 * through Dapper's SqlMapper; calls without one use plain ADO.NET adapters or commands.
 * ExecuteSqlTran and InsertBatch run batches inside transactions, and CloseConn closes whichever
 * connection the provider type selects.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace Alvorio.Data
{
    public class DB
    {
        private string connstr;

        /// <summary>
        /// Decides which of the two connection fields every dispatching method uses.
        /// </summary>
        private ProviderType type;

        /// <summary>
        /// Opened by the constructors only when the provider is Access2007; otherwise it stays
        /// null.
        /// </summary>
        private OleDbConnection connection_oledb;

        /// <summary>
        /// Opened by the constructors only for Sqlite, and closed and replaced by a fresh
        /// connection on every ExecuteSqlTran call.
        /// </summary>
        private SQLiteConnection connection_sqlite;

        /// <summary>
        /// Changing this after construction does not reopen anything; only ExecuteSqlTran reads it
        /// again to build its new SQLite connection.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return connstr;
            }
            set
            {
                connstr = value;
            }
        }
        /// <summary>
        /// Setting this later changes which connection the methods dispatch to, but does not open
        /// that connection.
        /// </summary>
        public ProviderType DBProviderType
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
        /// <summary>
        /// Opens no connection. ExecuteSqlTran creates its own SQLite connection from
        /// ConnectionString, so it can still run after this constructor once ConnectionString is
        /// set.
        /// </summary>
        public DB()
        {
        }

        /// <summary>
        /// Builds the connection string from the file path and password with
        /// Connection.GetConnectionString, then opens the matching connection immediately, so an
        /// unreachable file fails here rather than on the first query.
        /// </summary>
        public DB(string _FilePath, string _PassWord, ProviderType _ProviderType = ProviderType.Sqlite)
        {
            this.ConnectionString = Connection.GetConnectionString(_FilePath, _PassWord, _ProviderType);
            this.DBProviderType = _ProviderType;
            switch (this.DBProviderType)
            {
                case ProviderType.Sqlite:
                    this.connection_sqlite = new SQLiteConnection(this.ConnectionString);
                    this.connection_sqlite.Open();
                    return;
                case ProviderType.Access2007:
                    this.connection_oledb = new OleDbConnection(this.ConnectionString);
                    this.connection_oledb.Open();
                    return;
                // A provider value other than the two handled leaves both connections null.
                default:
                    return;
            }
        }

        /// <summary>
        /// Same as the file-path constructor, but uses the given connection string as is.
        /// </summary>
        public DB(string _ConnectionString, ProviderType _ProviderType = ProviderType.Sqlite)
        {
            this.ConnectionString = _ConnectionString;
            this.DBProviderType = _ProviderType;
            switch (this.DBProviderType)
            {
                case ProviderType.Sqlite:
                    this.connection_sqlite = new SQLiteConnection(this.ConnectionString);
                    this.connection_sqlite.Open();
                    return;
                case ProviderType.Access2007:
                    this.connection_oledb = new OleDbConnection(this.ConnectionString);
                    this.connection_oledb.Open();
                    return;
                default:
                    return;
            }
        }
        /// <summary>
        /// Any exception from Close is swallowed, including the NullReferenceException raised when
        /// the selected provider's connection was never created.
        /// </summary>
        public void CloseConn()
        {
            try
            {
                switch (this.DBProviderType)
                {
                    case ProviderType.Sqlite:
                        this.connection_sqlite.Close();
                        break;
                    case ProviderType.Access2007:
                        this.connection_oledb.Close();
                        break;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Runs the text exactly as given, without CmdSwitch, and returns the number of affected
        /// rows.
        /// </summary>
        internal int ExecuteNoQuery_Access(string SQLString)
        {
            OleDbCommand oleDbCommand = new OleDbCommand(SQLString, this.connection_oledb);
            return oleDbCommand.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns the DefaultView of a new table, which is an unfiltered, unsorted view over all
        /// rows read.
        /// </summary>
        internal DataView ExecuteDataView_Access(string strSql, object param = null)
        {
            DataTable dataTable = new DataTable();
            if (param == null)
            {
                try
                {
                    OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(strSql, this.connection_oledb);
                    oleDbDataAdapter.Fill(dataTable);
                }
                catch (OleDbException ex)
                {
                    // Rewraps the error as a plain Exception carrying only the message, so callers
                    // cannot catch OleDbException or read its error details.
                    throw new Exception(ex.Message);
                }
            }
            else
            {
                // Dapper binds the members of param to the named placeholders, and DataTable.Load
                // builds the columns from the reader's schema.
                IDataReader dataReader = SqlMapper.ExecuteReader(this.connection_oledb, strSql, param, null, null, null);
                dataTable.Load(dataReader);
            }
            return dataTable.DefaultView;
        }
        internal int ExecuteToInt_Access(string strSql, object param = null)
        {
            // Dapper's Execute returns the affected-row count, not a selected value.
            return SqlMapper.Execute(this.connection_oledb, strSql, param, null, null, null);
        }
        internal string ExecuteToString_Access(string strSql, object param = null)
        {
            // ExecuteScalar yields the first column of the first row, and Convert.ToString turns a
            // null result into an empty string.
            return Convert.ToString(SqlMapper.ExecuteScalar(this.connection_oledb, strSql, param, null, null, null));
        }
        /// <summary>
        /// Enlists the command in the transaction only when one is passed; with null it runs on the
        /// connection directly.
        /// </summary>
        internal void Execute_Trans_Sqlite(string strSql, SQLiteTransaction trans)
        {
            SQLiteCommand sQLiteCommand = new SQLiteCommand();
            sQLiteCommand.Connection = this.connection_sqlite;
            sQLiteCommand.CommandText = strSql;
            if (trans != null)
            {
                sQLiteCommand.Transaction = trans;
            }
            sQLiteCommand.ExecuteNonQuery();
        }
        internal DataView ExecuteDataView_Sqlite(string strSql, object param = null)
        {
            DataTable dataTable = new DataTable();
            if (param == null)
            {
                SQLiteDataAdapter sQLiteDataAdapter = new SQLiteDataAdapter(strSql, this.connection_sqlite);
                // The 600-second timeout is set only on this unparameterized path; the Dapper path
                // below keeps its default.
                sQLiteDataAdapter.SelectCommand.CommandTimeout = 600;
                sQLiteDataAdapter.Fill(dataTable);
            }
            else
            {
                IDataReader dataReader = SqlMapper.ExecuteReader(this.connection_sqlite, strSql, param, null, null, null);
                try
                {
                    dataTable.Load(dataReader);
                }
                finally
                {
                    // The reader is disposed even when Load throws, which releases the SQLite
                    // statement on the shared connection.
                    if (dataReader != null)
                    {
                        dataReader.Dispose();
                    }
                }
            }
            return dataTable.DefaultView;
        }
        internal int ExecuteToInt_Sqlite(string strSql, object param = null)
        {
            return SqlMapper.Execute(this.connection_sqlite, strSql, param, null, null, null);
        }
        internal string ExecuteToString_Sqlite(string strSql, object param = null)
        {
            return Convert.ToString(SqlMapper.ExecuteScalar(this.connection_sqlite, strSql, param, null, null, null));
        }

        public DataView ExecuteDataView(string strSql, object param = null)
        {
            strSql = this.CmdSwitch(strSql);
            switch (this.DBProviderType)
            {
                case ProviderType.Sqlite:
                    return this.ExecuteDataView_Sqlite(strSql, param);
                case ProviderType.Access2007:
                    return this.ExecuteDataView_Access(strSql, param);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Unlike ExecuteToInt_Sqlite and ExecuteToInt_Access, which return affected-row counts,
        /// this returns the first column of the first row converted to int, so "select count(*)
        /// from t" returns the count. Providers other than the two handled return 0.
        /// </summary>
        public int ExecuteToInt(string strSql, object param = null)
        {
            strSql = this.CmdSwitch(strSql);
            switch (this.DBProviderType)
            {
                case ProviderType.Sqlite:
                    return SqlMapper.ExecuteScalar<int>(this.connection_sqlite, strSql, param, null, null, null);
                case ProviderType.Access2007:
                    return SqlMapper.ExecuteScalar<int>(this.connection_oledb, strSql, param, null, null, null);
                default:
                    return 0;
            }
        }

        public string ExecuteToString(string strSql, object param = null)
        {
            strSql = this.CmdSwitch(strSql);
            switch (this.DBProviderType)
            {
                case ProviderType.Sqlite:
                    return this.ExecuteToString_Sqlite(strSql, param);
                case ProviderType.Access2007:
                    return this.ExecuteToString_Access(strSql, param);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The affected-row count from the internal methods is discarded. Any other provider value
        /// runs nothing.
        /// </summary>
        public void ExecuteNonQuery(string strSql, object param = null)
        {
            strSql = this.CmdSwitch(strSql);
            switch (this.DBProviderType)
            {
                case ProviderType.Sqlite:
                    this.ExecuteToInt_Sqlite(strSql, param);
                    break;
                case ProviderType.Access2007:
                    this.ExecuteToInt_Access(strSql, param);
                    break;
            }
        }

        /// <summary>
        /// 通过Dictionary集合执行Sql语句事务
        /// </summary>
        /// <param name="SQLStringList">Dictionary<Int32,Dictionary<String,String>> SQLStringList中的<Int32>表示用于区分不同Sql语句的Integer索引 </param>
        public int ExecuteSqlTran(Dictionary<int, Dictionary<string, string>> SQLStringList)
        {
            // Always closes and replaces the SQLite connection with a fresh one from
            // ConnectionString, whatever DBProviderType says, and leaves the new one open for
            // later calls. The SQL is not passed through CmdSwitch.
            if (this.connection_sqlite != null)
            {
                this.connection_sqlite.Close();
            }
            this.connection_sqlite = new SQLiteConnection(this.ConnectionString);
            this.connection_sqlite.Open();
            int result;
            using (SQLiteTransaction sQLiteTransaction = this.connection_sqlite.BeginTransaction())
            {
                try
                {
                    int num = 0;
                    new Dictionary<string, string>();
                    // Statements run in the dictionary's enumeration order, not sorted by their
                    // int key.
                    foreach (KeyValuePair<int, Dictionary<string, string>> current in SQLStringList)
                    {
                        SQLiteCommand sQLiteCommand = null;
                        foreach (KeyValuePair<string, string> current2 in current.Value)
                        {
                            // Each inner dictionary must yield its "CommandText" entry before its
                            // parameter entries, because parameters are added to the last command
                            // created. Otherwise the command is still null, the resulting
                            // exception is caught, and the whole batch rolls back.
                            if (current2.Key == "CommandText")
                            {
                                sQLiteCommand = new SQLiteCommand(current2.Value, this.connection_sqlite);
                            }
                            else
                            {
                                sQLiteCommand.Parameters.Add(new SQLiteParameter(current2.Key, current2.Value));
                            }
                        }
                        // The result sums the affected rows of every statement; for example,
                        // updates touching 2 and 3 rows return 5.
                        num += sQLiteCommand.ExecuteNonQuery();
                        sQLiteCommand.Parameters.Clear();
                    }
                    sQLiteTransaction.Commit();
                    result = num;
                }
                catch
                {
                    // Any failure undoes every statement in the batch, and the method reports 0
                    // instead of throwing.
                    sQLiteTransaction.Rollback();
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// 通过List集合执行Sql语句事务
        /// </summary>
        public int ExecuteSqlTran(List<string> SQLStringList)
        {
            // Replaces the SQLite connection exactly as the dictionary overload does.
            if (this.connection_sqlite != null)
            {
                this.connection_sqlite.Close();
            }
            this.connection_sqlite = new SQLiteConnection(this.ConnectionString);
            this.connection_sqlite.Open();
            int result;
            using (SQLiteTransaction sQLiteTransaction = this.connection_sqlite.BeginTransaction())
            {
                try
                {
                    int num = 0;
                    new Dictionary<string, string>();
                    foreach (string current in SQLStringList)
                    {
                        // A failing statement is skipped silently while the remaining ones still
                        // run and are committed, so the result counts only the rows of statements
                        // that succeeded.
                        try
                        {
                            SQLiteCommand sQLiteCommand = new SQLiteCommand(current, this.connection_sqlite);
                            num += sQLiteCommand.ExecuteNonQuery();
                        }
                        catch
                        {
                        }
                    }
                    sQLiteTransaction.Commit();
                    result = num;
                }
                catch
                {
                    // Returns 0 without calling Rollback; the using block then disposes the
                    // uncommitted transaction.
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取表的制作信息，包括表名，字段名，字段类型等
        /// </summary>
        public DataView GetTableSchema_Access(string strTableName)
        {
            // The restriction array follows the OleDb Columns order of catalog, schema, table and
            // column, so only the table name is filtered and each row of the result describes one
            // column.
            DataTable oleDbSchemaTable = this.connection_oledb.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[]
            {
                null,
                null,
                strTableName,
                null
            });
            return oleDbSchemaTable.DefaultView;
        }

        #region AdoNetHelper

        /// <summary>
        /// Wraps the query in a subquery limited by ROWNUM; for example, ("select a from t", 5)
        /// gives "select * from ( select a from t ) x where rownum &lt;= 5". A topRows of 0 returns
        /// the query unchanged, while negative values are still wrapped.
        /// </summary>
        public string Generate_Top_Select_Oracle(string strSql, int topRows)
        {
            string result;
            if (topRows == 0)
            {
                result = strSql;
            }
            else
            {
                result = "select * from ( " + strSql + " ) x where rownum <= " + topRows.ToString();
            }
            return result;
        }
        public void InsertBatch(string TableName, DataTable datatable)
        {
            string cmdstr = "insert into " + TableName + "(";
            StringBuilder stringBuilder = new StringBuilder();
            StringBuilder stringBuilder2 = new StringBuilder();
            foreach (DataColumn dataColumn in datatable.Columns)
            {
                string text = dataColumn.ColumnName;
                if (!(text.ToLower() == "id"))
                {
                    if (text.ToLower() == "rowid")
                    {
                        text = "Xm_rowid";
                    }
                    if (text.ToLower() == "owner")
                    {
                        text = "Owner_Str";
                    }
                    if (text.ToLower() == "rows")
                    {
                        text = "Rows_Str";
                    }
                    stringBuilder.Append(text + ",");
                    stringBuilder2.Append("@" + dataColumn.ColumnName + ",");
                }
            }
            cmdstr = cmdstr + stringBuilder.ToString().TrimEnd(new char[]
            {
                ','
            }) + ") values(" + stringBuilder2.ToString().TrimEnd(new char[]
            {
                ','
            }) + ")";
            string text2 = "";
            text2 = cmdstr;
            if (this.DBProviderType == ProviderType.Access2007)
            {
                foreach (DataRow dataRow in datatable.Rows)
                {
                    // A new command is built for each row, and parameters are added in column
                    // order, which matches the placeholder order.
                    OleDbCommand oleDbCommand = new OleDbCommand(text2, this.connection_oledb);
                    oleDbCommand.CommandText = text2;
                    foreach (DataColumn dataColumn2 in datatable.Columns)
                    {
                        if (!(dataColumn2.ColumnName.ToLower() == "id"))
                        {
                            oleDbCommand.Parameters.Add(new OleDbParameter(dataColumn2.ColumnName, dataRow[dataColumn2]));
                        }
                    }
                    oleDbCommand.ExecuteNonQuery();
                }
            }
            else if (this.DBProviderType == ProviderType.Sqlite)
            {
                // SQLite rows share one command inside one transaction; parameters are cleared
                // after each row so the next row binds fresh values. An exception leaves the using
                // block before Commit, so none of the rows are kept.
                using (SQLiteTransaction sQLiteTransaction = this.connection_sqlite.BeginTransaction())
                {
                    SQLiteCommand sQLiteCommand = new SQLiteCommand();
                    sQLiteCommand.Connection = this.connection_sqlite;
                    sQLiteCommand.CommandText = text2;
                    sQLiteCommand.Transaction = sQLiteTransaction;
                    foreach (DataRow dataRow2 in datatable.Rows)
                    {
                        foreach (DataColumn dataColumn3 in datatable.Columns)
                        {
                            if (!(dataColumn3.ColumnName.ToLower() == "id"))
                            {
                                sQLiteCommand.Parameters.Add(new SQLiteParameter(dataColumn3.ColumnName, dataRow2[dataColumn3]));
                            }
                        }
                        sQLiteCommand.ExecuteNonQuery();
                        sQLiteCommand.Parameters.Clear();
                    }
                    sQLiteTransaction.Commit();
                }
            }
        }

        /// <summary>
        /// Scans from the "(" at start+6 and counts nesting depth to find the matching ")" and the
        /// first comma at depth 1. A call with no top-level comma, such as ISNULL(x), or with no
        /// closing paren is left as is and the search moves past it. ISNULL(x,0) traces to comma 8
        /// and end 10, giving a="x", b="0" and "IIF(ISNULL(x),0,x)".
        /// </summary>
        private static string RewriteIsNull_Access(string strsql)
        {
            int start = strsql.IndexOf("ISNULL(");
            while (start >= 0)
            {
                int depth = 0, comma = -1, end = -1;
                for (int i = start + 6; i < strsql.Length && end < 0; i++)
                {
                    char c = strsql[i];
                    if (c == '(') depth++;
                    else if (c == ')' && --depth == 0) end = i;
                    else if (c == ',' && depth == 1 && comma < 0) comma = i;
                }
                if (end < 0 || comma < 0)
                {
                    start = strsql.IndexOf("ISNULL(", start + 7);
                    continue;
                }
                string a = strsql.Substring(start + 7, comma - start - 7);
                string b = strsql.Substring(comma + 1, end - comma - 1);
                strsql = strsql.Substring(0, start) + "IIF(ISNULL(" + a + ")," + b + "," + a + ")" + strsql.Substring(end + 1);
                // Resumes just after the inserted "IIF(ISNULL(", which is 11 characters long, so
                // the new one-argument ISNULL is not matched again while any ISNULL nested inside
                // a or b is still rewritten.
                start = strsql.IndexOf("ISNULL(", start + 11);
            }
            return strsql;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a single-quoted literal; O'Brien
        /// becomes O''Brien. A null argument throws NullReferenceException.
        /// </summary>
        public string SQL_Encode(string strParam)
        {
            return strParam.Replace("'", "''");
        }
        /// <summary>
        /// Every rewrite is a plain, case-sensitive text replacement, except Access's two-argument
        /// ISNULL(a,b), which becomes IIF(ISNULL(a),b,a) (also case-sensitive). All of them also
        /// match inside identifiers and string literals. For example, "getDate()" becomes
        /// "date('now')" for SQLite and "Now()" for Access.
        /// </summary>
        public string CmdSwitch(string strsql)
        {
            switch (this.DBProviderType)
            {
                case ProviderType.Sqlite:
                    {
                        // The "+@+" form collapses to a plain "+" before the function names are
                        // rewritten.
                        strsql = strsql.Replace("+@+", "+");
                        strsql = strsql.Replace("datalength", "LENGTH");
                        // SQLite's IFNULL takes the same two arguments as ISNULL, so a rename is
                        // enough here, unlike the Access rewrite below; a one-argument ISNULL is
                        // renamed as well.
                        strsql = strsql.Replace("ISNULL", "IFNULL");
                        strsql = strsql.Replace("getDate()", "date('now')");


                        return strsql;
                    }
                case ProviderType.Access2007:

                    // A two-argument ISNULL(a,b) becomes IIF(ISNULL(a),b,a).
                    strsql = RewriteIsNull_Access(strsql.Replace("+@+", "+"));
                    // "datalength" becomes Access's LEN function.
                    strsql = strsql.Replace("datalength", "LEN");
                    strsql = strsql.Replace("getDate()", "Now()");


                    return strsql;

                // Other provider values get the text back unchanged.
                default:
                    {
                        return strsql;
                    }

            }
        }
        #endregion
    }
}
