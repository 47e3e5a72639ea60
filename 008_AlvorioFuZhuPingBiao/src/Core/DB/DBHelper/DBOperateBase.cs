/*
 * Wraps one ADO.NET connection, picked from GlobalContent when the object is built, and runs raw
 * SQL strings through it. Each public Execute method opens the connection, dispatches on
 * DBProviderType to an OleDb, SQLite or SqlClient helper, and closes the connection in finally, so
 * every call is its own open-run-close cycle. The helpers do not open anything themselves and
 * expect the connection to be open already. The provider and path are read only in the
 * constructor, so later changes to GlobalContent do not reach an existing instance. Results come
 * back as a DataView, an int, a string or nothing.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;
using System.Data.Common;
using Alvorio.FuZhu.PingBiao.Core.DB.DBCommon;
using Alvorio.FuZhu.PingBiao.Core.Global;
using System.Data.SQLite;


namespace Alvorio.FuZhu.PingBiao.Core.DB.DBHelper
{
    /// <summary>
    /// 数据库操作类
    /// </summary>
    public class DBOperateBase
    {
        /// <summary>
        /// Stays empty unless the constructor recognizes the provider type.
        /// </summary>
        string _connectString = String.Empty;
        /// <summary>
        /// Copied from GlobalContent.DBType at construction and not changed afterwards.
        /// </summary>
        ProviderType _dbType;
        /// <summary>
        /// Held as the interface; each helper casts it to its provider's concrete connection class,
        /// so the helper that runs must match the class the constructor created.
        /// </summary>
        IDbConnection _connection;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DBOperateBase()
        {
            // The field is set before the switch because DBProviderType simply returns it.
            _dbType = GlobalContent.DBType;
            switch (DBProviderType)
            {
                case ProviderType.Access2007:
                    // Access files use the ACE OLE DB 12.0 provider with the path from
                    // GlobalContent, ending the string with a semicolon.
                    _connectString = @"Provider=Microsoft.Ace.OleDb.12.0;Data Source="
                                    + GlobalContent.DBPath
                                    + ";";
                    _connection = new OleDbConnection(_connectString);
                    break;
                case ProviderType.Sqlite:
                    // SQLite needs only the file path as its data source.
                    _connectString = @"Data Source="
                                    + GlobalContent.DBPath;
                    _connection = new SQLiteConnection(_connectString);
                    break;
                // For any other type, including SqlClient, no connection string or connection is
                // created and _connection stays null.
                default:
                    break;
            }
        }

        /// <summary>
        /// 数据提供者类型
        /// </summary>
        public ProviderType DBProviderType
        {
            get { return _dbType; }
        }

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public string ConnectionString
        {
            get { return _connectString; }
        }

        /// <summary>
        /// 数据库连接对象
        /// </summary>
        public IDbConnection Connection
        {
            get { return _connection; }
        }

        #region 连接操作
        /// <summary>
        /// 打开数据库连接
        /// </summary>
        public void OpenConn()
        {
            try
            {
                // Called at the start of every Execute method and paired with CloseConn in their
                // finally blocks, so the connection is not left open between calls.
                _connection.Open();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        public void CloseConn()
        {
            try
            {
                _connection.Close();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /*****************
         * 执行sql语句,返回DataView
         * param: strSql SQL语句
         * return: DataView
         * **************/
        #region 执行sql语句,返回DataView
        /// <summary>
        /// 执行sql语句返回DataView
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public DataView ExecuteDataView(string strSql)
        {
            try
            {
                // The adapters' Fill leaves an already open connection open, so closing is left to
                // CloseConn in finally.
                OpenConn();
                switch (DBProviderType)
                {
                    case ProviderType.Access2007:
                        return FillOleDbDataView(strSql);
                    case ProviderType.Sqlite:
                        return FillSqliteDataView(strSql);
                    case ProviderType.SqlClient:
                        return FillSqlClientDataView(strSql);
                    default:
                        // An unrecognized provider type yields null instead of a view.
                        return null;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConn();
            }
        }
        /// <summary>
        /// 生成OleDbView
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        internal DataView FillOleDbDataView(string strSql)
        {
            DataSet ds = new DataSet();
            try
            {
                OleDbDataAdapter da = new OleDbDataAdapter(strSql, (OleDbConnection)_connection);
                // The rows go into a DataSet table named result, which is the Tables[0] read
                // below.
                da.Fill(ds,"result");

            }
            catch (OleDbException ex)
            {
                // OleDb errors are passed on as a plain Exception carrying only the message text.
                throw new Exception(ex.Message);
            }

            return ds.Tables[0].DefaultView;
        }
        /// <summary>
        /// 生成SQliteView
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        internal DataView FillSqliteDataView(string strSql)
        {
            SQLiteDataAdapter da = new SQLiteDataAdapter(strSql, (SQLiteConnection)_connection);
            // CommandTimeout is in seconds, so the SQLite and SqlClient paths allow 600 seconds,
            // while the OleDb path keeps the provider default.
            da.SelectCommand.CommandTimeout = 600;
            DataTable dt = new DataTable();
            // When the query matches no rows, the view has Count 0 but still carries the result
            // columns.
            da.Fill(dt);
            return dt.DefaultView;
        }
        /// <summary>
        /// 生成SqlView
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        internal DataView FillSqlClientDataView(string strSql)
        {
            SqlDataAdapter da = new SqlDataAdapter(strSql, (SqlConnection)_connection);
            da.SelectCommand.CommandTimeout = 600;
            DataTable dt = new DataTable();
            da.Fill(dt);
            return dt.DefaultView;
        }
        #endregion

        /*****************
        * 执行sql语句,返回Int
        * param: strSql SQL语句
        * return: Int
        * **************/
        #region 执行sql语句,返回Int
        /// <summary>
        /// 执行sql语句，返回Int
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public int ExecuteToInt(string strSql)
        {
            try
            {
                OpenConn();
                switch (DBProviderType)
                {
                    case ProviderType.Access2007:
                        return ExecuteOleDbScalarInt(strSql);
                    case ProviderType.Sqlite:
                        return ExecuteSqliteScalarInt(strSql);
                    case ProviderType.SqlClient:
                        return ExecuteSqlClientScalarInt(strSql);
                    default:
                        // An unrecognized provider type returns 0, which looks the same as a real
                        // 0 result.
                        return 0;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConn();
            }
        }
        /// <summary>
        /// 生成OleDbInt
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        internal int ExecuteOleDbScalarInt(string strSql)
        {
            try
            {
                OleDbCommand cmd = new OleDbCommand(strSql, (OleDbConnection)_connection);
                Object obj = cmd.ExecuteScalar();
                // Convert.ToInt32 turns a null result (no row) into 0, rounds fractional values to
                // the nearest even integer (2.5 gives 2, 3.5 gives 4), and throws
                // InvalidCastException for DBNull.Value.
                return Convert.ToInt32(obj);
            }
            catch (OleDbException ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 生成SQLiteInt
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        internal int ExecuteSqliteScalarInt(string strSql)
        {
            SQLiteCommand cmd = new SQLiteCommand(strSql, (SQLiteConnection)_connection);
            Object obj = cmd.ExecuteScalar();
            // The scalar has already been read, so disposing the command here does not affect obj.
            cmd.Dispose();
            // Same conversion rules as the OleDb path.
            return Convert.ToInt32(obj);
        }
        /// <summary>
        /// 生成SqlInt
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        internal int ExecuteSqlClientScalarInt(string strSql)
        {
            SqlCommand cmd = new SqlCommand(strSql, (SqlConnection)_connection);
            Object obj = cmd.ExecuteScalar();
            return Convert.ToInt32(obj);
        }
        #endregion

        /*****************
        * 执行sql语句,返回String
        * param: strSql SQL语句
        * return: string
        * **************/
        #region 执行sql语句,返回String
        /// <summary>
        /// 执行sql语句，返回String
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public string ExecuteToString(string strSql)
        {

            try
            {
                OpenConn();
                switch (DBProviderType)
                {
                    case ProviderType.Access2007:
                        return ExecuteOleDbScalarString(strSql);
                    case ProviderType.Sqlite:
                        return ExecuteSqliteScalarString(strSql);
                    case ProviderType.SqlClient:
                        return ExecuteSqlClientScalarString(strSql);
                    default:
                        // An unrecognized provider type yields null, unlike the empty string the
                        // helpers return for missing values.
                        return null;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConn();
            }
        }
        /// <summary>
        /// 生成OleDbString
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        internal string ExecuteOleDbScalarString(string strSql)
        {
            try
            {
                OleDbCommand cmd = new OleDbCommand(strSql, (OleDbConnection)_connection);
                Object obj = cmd.ExecuteScalar();
                // Convert.ToString returns an empty string both for a null result and for
                // DBNull.Value, so no row, a SQL NULL and a real empty value all look the same.
                return Convert.ToString(obj);
            }
            catch (OleDbException ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 生成SQLiteString
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        internal string ExecuteSqliteScalarString(string strSql)
        {
            SQLiteCommand cmd = new SQLiteCommand(strSql, (SQLiteConnection)_connection);
            Object obj = cmd.ExecuteScalar();
            cmd.Dispose();
            return Convert.ToString(obj);
        }
        /// <summary>
        /// 生成SqlString
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        internal string ExecuteSqlClientScalarString(string strSql)
        {
            SqlCommand cmd = new SqlCommand(strSql, (SqlConnection)_connection);
            Object obj = cmd.ExecuteScalar();
            return Convert.ToString(obj);
        }
        #endregion

        /*****************
        * 执行sql语句,ExecuteNonQuery
        * param: strSql SQL语句
        * return: 
        * **************/
        #region 执行sql语句,ExecuteNonQuery
        /// <summary>
        /// 执行sql语句
        /// </summary>
        /// <param name="strSql"></param>
        public void ExecuteNonQuery(string strSql)
        {
            try
            {
                OpenConn();

                switch (DBProviderType)
                {
                    case ProviderType.Access2007:
                        // The affected-row count returned by the helper is discarded; this method
                        // returns nothing for any provider.
                        ExecuteOleDbNonQuery(strSql);
                        break;
                    case ProviderType.Sqlite:
                        // SQLite and SqlClient statements run inline here instead of through a
                        // helper.
                        SQLiteCommand cmdInsert = new SQLiteCommand(strSql, (SQLiteConnection)_connection);
                        cmdInsert.ExecuteNonQuery();
                        cmdInsert.Dispose();
                        break;
                    case ProviderType.SqlClient:
                        SqlCommand cmdInsertSql = new SqlCommand(strSql, (SqlConnection)_connection);
                        cmdInsertSql.ExecuteNonQuery();
                        break;
                    default:
                        // An unrecognized provider type runs nothing and raises no error.
                        break;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConn();
            }
        }

        /// <summary>
        /// NonquerySqlExecute
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        internal int ExecuteOleDbNonQuery(string strSQL)
        {
            // The using block disposes the command even when ExecuteNonQuery throws.
            using (OleDbCommand dbCommand = new OleDbCommand(strSQL, (OleDbConnection)_connection))
            {
                try
                {
                    return dbCommand.ExecuteNonQuery();
                }
                catch (OleDbException ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }
        /// <summary>
        /// 在事务tran上执行SQLite语句
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="tran"></param>
        internal void ExecuteSqliteInTransaction(string strSql, SQLiteTransaction tran)
        {
            // Unlike the Execute methods, this neither opens nor closes the connection. The caller
            // must have it open and, when passing a transaction, one started on this same
            // connection.
            SQLiteCommand cmd = new SQLiteCommand();
            cmd.Connection = (SQLiteConnection)_connection;
            cmd.CommandText = strSql;
            // With null, the statement runs without an explicit transaction.
            if (tran != null)
            {
                cmd.Transaction = tran;   //把事务应用到这个 Command
            }
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// 在事务tran上执行Sql语句
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="tran"></param>
        internal void ExecuteSqlClientInTransaction(string strSql, SqlTransaction tran)
        {
            // Same contract as the SQLite variant: the connection must already be open, and any
            // transaction must come from it.
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = (SqlConnection)_connection;
            cmd.CommandText = strSql;
            if (tran != null)
            {
                cmd.Transaction = tran;   //把事务应用到这个 Command
            }
            cmd.ExecuteNonQuery();
        }
        #endregion
    }
}
