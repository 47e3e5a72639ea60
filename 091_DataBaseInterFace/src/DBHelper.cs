/*
 * Wraps one DbConnection for a provider chosen by DbProviderType. Open builds the factory and the
 * connection, opens it and checks the schema version; the Execute methods then run commands on
 * that shared conn. Each statement passes through DealPara, which rewrites @n placeholders to :n
 * for Oracle, and through CreateDbCommand, which binds the caller's parameters. ExecDBSaveTable
 * hands a whole DataTable to the bulk writer for the provider. dbFactory and conn stay null until
 * Open runs, so Open must come first.
 */
using Bradatra.Model.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Diagnostics;
using System.Data.SqlClient;

namespace DataBaseInterFace
{
    public class DBHelper
    {
        /// <summary>
        /// Set by Open and shared by every command this class creates.
        /// </summary>
        public DbProviderFactory dbFactory = null;
        public DbConnection conn = null;
        public DbProviderType providerType;
        public string ConnectionString = "";
        ClassLog Log;

        /// <summary>构造</summary>
        public DBHelper(string connectionstring, DbProviderType providerType, ClassLog _log)
        {
            // Only stores the settings; nothing connects until Open.
            this.ConnectionString = connectionstring;
            this.providerType = providerType;
            this.Log = _log;
        }

        /// <summary>连接数据库</summary>
        public bool Open()
        {
            Stopwatch sw = new Stopwatch();
            try
            {
                // The factory and the connection are rebuilt on each call, so a reopen from
                // ExecuteDataTable replaces conn.
                dbFactory = GetDbFactory.GetFactory(this.providerType);
                conn = dbFactory.CreateConnection();
                conn.ConnectionString = ConnectionString;
                sw.Start();
                conn.Open();
                // UpdateDB throws when the stored version is below 1.23. That lands in the catch,
                // so Open returns false after conn.Open has already succeeded.
                UpdateDB();
                return true;
            }
            catch (Exception e)
            {
                Log.WriteLog("Error:OpenConn_" + 0);
                Log.WriteLog(e);
                return false;
            }
            finally
            {
                sw.Stop();
                // Runs on success and failure alike and logs seconds, e.g. 1500 ms logs 1.5. A
                // failure before sw.Start logs 0.
                Log.WriteLog("conn.Open耗时：" + (sw.ElapsedMilliseconds / (decimal)1000));
            }
        }
        /// <summary>关闭数据库</summary>
        public bool Close()
        {

            try
            {
                // Only an open connection is closed and disposed. Any exception becomes false.
                if (conn != null && conn.State == ConnectionState.Open)
                {
                    conn.Close();
                    conn.Dispose();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>sql里面关键字处理</summary>
        public string SQL_Encode(string strParam)
        {
            // Doubles single quotes for use inside a quoted SQL literal, e.g. it's becomes it''s.
            return strParam.Replace("'", "''");
        }

        public void ExecuteVacuum_Sqlite()
        {
            try
            {
                // Does nothing on a closed connection or for any provider other than SQLite,
                // including SQLite_Mem.
                if (this.conn.State == ConnectionState.Closed || this.providerType != DbProviderType.SQLite)
                {
                    return;
                }
                using var cmd = this.dbFactory.CreateCommand();
                cmd.CommandText = "VACUUM";
                cmd.Connection = this.conn;
                cmd.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                this.Log.WriteLog("Error:ExecuteVacuum" + e.Message);
            }
        }

        /// <summary>创建命令行</summary>
        private DbCommand CreateDbCommand(string sql, IList<DbParameter> parameters = null, CommandType commandType = CommandType.Text)
        {
            DbCommand cmd = this.dbFactory.CreateCommand();
            cmd.CommandText = sql;
            cmd.CommandType = commandType;
            cmd.Connection = this.conn;
            // A null or empty list adds no parameters.
            if (parameters != null && parameters.Count > 0)
            {
                foreach (var item in parameters)
                {
                    cmd.Parameters.Add(item);
                }
            }
            return cmd;
        }

        /// <summary>生成参数对象</summary>
        public DbParameter CreateDbParameter(string name, object value, ParameterDirection parameterDirection = ParameterDirection.Input)
        {
            DbParameter parameter = this.dbFactory.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            // Only strings get an explicit DbType. Other values keep whatever type the provider
            // infers from them.
            if (value is string)
            {
                parameter.DbType = DbType.String;
            }
            parameter.Direction = parameterDirection;
            return parameter;
        }

        /// <summary>
        /// oracle用":",sqlserver,mysql,sqlite用"@"
        /// </summary>
        public string DealPara(string sql,IList<DbParameter> parameters)
        {
            if(parameters!= null)
            {
                if(this.providerType == DbProviderType.Oracle)
                {
                    // Replaces @1 up to @Count. With 12 parameters, replacing @1 also turns @12
                    // into :12, which is still the right name; placeholders not named by a number
                    // are left alone.
                    for (int i = 1; i <= parameters.Count; i++)
                    {
                        sql = sql.Replace("@" + i, ":" + i);
                    }
                }
            }
            return sql;
        }

        /// <summary>执行非查询</summary>
        public int ExecuteNonQuery(string sql, IList<DbParameter> parameters = null,
            CommandType commandType = CommandType.Text, DbTransaction tran = null)
        {
            try
            {
                // Returns -1 without trying to reconnect, unlike ExecuteDataTable.
                if (conn.State != ConnectionState.Open)
                {
                    return -1;
                }

                sql = this.DealPara(sql, parameters);
                using (DbCommand cmd = this.CreateDbCommand(sql, parameters, commandType))
                {
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    // 1200 seconds is twice the 600-second timeout the query methods use.
                    cmd.CommandTimeout = 1200;
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>执行查询得到DataTable</summary>
        public DataTable ExecuteDataTable(string strSql,
            IList<DbParameter> parameters = null, CommandType commandType = CommandType.Text)
        {
            // A connection that isn't open is logged and reopened once, which also reruns the
            // version check. A failed Open yields null.
            if (conn.State != ConnectionState.Open)
            {
                this.Log.WriteLog("ExecuteDataTable异常：ConnectionState为" + conn.State.ToString());
                if (!Open())
                {
                    return null;
                }
            }

            strSql = this.DealPara(strSql, parameters);
            using (var cmd = this.CreateDbCommand(strSql, parameters, commandType))
            {
                using (var ada = this.dbFactory.CreateDataAdapter())
                {
                    ada.SelectCommand = cmd;
                    ada.SelectCommand.CommandTimeout = 600;
                    var dtTmp = new DataTable();
                    // Fill loads every row before the command and the adapter are disposed, so the
                    // table outlives them.
                    ada.Fill(dtTmp);
                    return dtTmp;
                }
            }
        }

        /// <summary>执行查询得到DataReader,一定要关闭DataReader</summary>
        public DbDataReader ExecuteReader(string sql,
            IList<DbParameter> parameters = null, CommandType commandType = CommandType.Text)
        {
            // Does not check the connection state. The caller must dispose the returned reader.
            sql = this.DealPara(sql, parameters);
            var cmd = this.CreateDbCommand(sql, parameters, commandType);
            cmd.CommandTimeout = 600;
            return cmd.ExecuteReader();
        }
        /// <summary>执行查询得到object</summary>
        public object ExecuteScalar(string strSql, IList<DbParameter> parameters = null,
            CommandType commandType = CommandType.Text, DbTransaction tran = null)
        {
            // Only Closed returns the empty string; other non-open states go on to execute.
            // ExecuteScalar returns null when there are no rows and DBNull when the first cell is
            // null.
            if (conn.State == ConnectionState.Closed)
            {
                return "";
            }
            
            strSql = this.DealPara(strSql, parameters);
            using var cmd = this.CreateDbCommand(strSql, parameters, commandType);
            if(tran != null)
            {
                cmd.Transaction = tran;
            }
            cmd.CommandTimeout = 600;
            return cmd.ExecuteScalar();
        }


        public void ExecDBSaveTable(System.Data.DataTable dtSource)
        {
            // Any provider value without a case below writes nothing.
            switch (this.providerType)
            {
                case DbProviderType.SqlServer:
                    SqlServerEx.SaveTable_SqlBulkCopy(dtSource, this.conn as SqlConnection);
                    break;
                case DbProviderType.MySql:
                    MySqlEx.SaveTable_MySql(dtSource, this.conn);
                    break;
                case DbProviderType.SQLite:
                case DbProviderType.SQLite_Mem:
                    SQLiteEx.ExecDBSaveTable(dtSource, this.conn);
                    break;
                case DbProviderType.Oracle:
                    OracleEx.SaveTable_OracleDataAccess(dtSource, this.conn);
                    break;
            }
        }

        public void UpdateDB()
        {
            string dbVersion = "";
            // Sorting by Row_ID descending makes ExecuteScalar return the newest Version.
            string sSql = $"select Version from QD_DBVersion order by Row_ID DESC";
            var va = this.ExecuteScalar(sSql);
            // No rows gives null, which counts as 1.0 and then fails the check below.
            if (va == null)
            {
                dbVersion = "1.0";
            }
            else
            {
                dbVersion = va.ToString();
            }
            decimal l_Ver = 1;
            // TryParse uses the current culture. If parsing fails, for example on the empty text
            // of a DBNull, l_Ver becomes 0 and the check throws. So 1.23 passes and 1.2 fails.
            decimal.TryParse(dbVersion, out l_Ver);
            if (l_Ver < (decimal)1.23)
            {
                throw new Exception("数据库版本不是最新：" + dbVersion);
            }


        }
    }
}
