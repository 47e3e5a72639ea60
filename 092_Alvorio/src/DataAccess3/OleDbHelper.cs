/*
 * Runs SQL through OLE DB, either as non-query commands or as queries whose results come back as a
 * DataTable, a DataView, a string or an int. Each method gets its connection in one of three ways:
 * it builds one from the instance connection string, builds one from a connection string passed
 * in, or uses an OleDbConnection the caller passes as object. Connections a method builds are
 * opened and disposed inside that call, while caller-supplied ones are left open for the caller.
 * Errors are rethrown as a plain Exception whose message joins looked-up text, the SQL and the
 * original exception text.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Configuration;
namespace DataAccess3
{
    /// <summary>
    /// Holds two independent pieces of state. The connection string feeds every method without its
    /// own connection argument. The _connection field is used only by SetConnection, GetConnection,
    /// OpenConnection, CloseConnection and Dispose, and no execute or query method reads it.
    /// </summary>
    class OleDbHelper : IDisposable
    {
        /// <summary>
        /// Connection held across calls and released by Dispose. A connection given to
        /// SetConnection becomes owned here, so disposing the helper disposes it.
        /// </summary>
        private OleDbConnection _connection;
        /// <summary>
        /// Connection string used by ExecuteCommand, ExecuteCommandWithParameters, GetDataView,
        /// GetDataViewWithParameters, GetDataTable, GetDataTableWithParameters, GetScalarString and
        /// GetScalarInt. It may be null when the app-settings key is missing, because AppSettings
        /// returns null for an absent key.
        /// </summary>
        private string _connectionString;
        public string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                // Only the exact empty string falls back to app settings; null or whitespace is
                // stored as given.
                if (value == "")
                {
                    // Reads the setting named by whypibP9yf(22680), which is a different lookup
                    // index from the one the parameterless constructor uses.
                    _connectionString = ConfigurationManager.AppSettings[Resources.StringLookup.whypibP9yf(22680)];
                }
                else
                {
                    _connectionString = value;
                }
            }
        }

        /// <summary>
        /// Replaces the held connection without closing or disposing the previous one.
        /// </summary>
        public void SetConnection(OleDbConnection c)
        {
            _connection = c;
        }

        public OleDbConnection GetConnection()
        {
            return _connection;
        }

        /// <summary>
        /// Initializes the connection string straight from app settings, bypassing the
        /// ConnectionString setter.
        /// </summary>
        public OleDbHelper()
        {
            _connectionString = "";
            // AppSettings yields null if the key is absent, so the earlier empty assignment does
            // not survive in that case.
            _connectionString = System.Configuration.ConfigurationManager.AppSettings[Resources.StringLookup.whypibP9yf(22716)];

        }

        /// <summary>
        /// Routes the argument through the setter, so passing "" loads the string from app settings
        /// instead of keeping it empty.
        /// </summary>
        public OleDbHelper(string c)
        {
            _connectionString = "";
            ConnectionString = c;
        }

        private void OpenConnection()
        {
            if (_connection == null)
            {
                _connection = new OleDbConnection(_connectionString);
                _connection.Open();
            }

        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        public void CloseConnection()
        {
            // Closes but keeps the object, so the same connection can be reopened later. Only
            // Dispose sets the field back to null.
            if (_connection != null)
                _connection.Close();
        }

        /// <summary>
        /// Safe to call repeatedly, because the field is nulled after the first disposal.
        /// </summary>
        public void Dispose()
        {
            if (_connection != null)
            {
                _connection.Dispose();
                _connection = null;
            }
        }

        /// <summary>
        /// 执行SQL语句，无参数
        /// </summary>
        /// <param name="connection">SQL语句</param>
        public void ExecuteCommand(string connection)
        {
            // The command runs only when FJFpshJLXt(140) returns true. Otherwise the method
            // returns without touching the database and without signalling anything to the caller.
            if (!Resources.StringLookup.FJFpshJLXt(140)) return;
            using (OleDbConnection con = new OleDbConnection(_connectionString))
            {
                using (OleDbCommand cmd = new OleDbCommand(connection, con))
                {
                    try
                    {
                        // The connection was just created, so it is always closed here and Open
                        // always runs.
                        if (con.State != ConnectionState.Open)
                            con.Open();
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // The original exception is embedded as text only and not set as
                        // InnerException. Callers therefore cannot catch OleDbException here; they
                        // receive a plain Exception whose message carries the SQL and the failure
                        // details.
                        throw new Exception(Resources.StringLookup.whypibP9yf(22752) + connection + Resources.StringLookup.whypibP9yf(22772) + ex.ToString());
                    }
                    finally
                    {
                        cmd.Dispose();
                        con.Close();
                        con.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// 参数化执行SQL语句
        /// </summary>
        /// <param name="connection">SQL语句</param>
        /// <param name="sqlParamTable">参数数组</param>
        public void ExecuteCommandWithParameters(string connection, object sqlParamTable)
        {
            // Runs only when FJFpshJLXt(144) returns true, the same pattern as ExecuteCommand.
            if (!Resources.StringLookup.FJFpshJLXt(144)) return;
            using (OleDbConnection con = new OleDbConnection(_connectionString))
            {
                using (OleDbCommand cmd = new OleDbCommand(connection, con))
                {
                    try
                    {
                        if (con.State != ConnectionState.Open)
                            con.Open();
                        // The object argument must really be an OleDbParameter[]. Any other type
                        // throws InvalidCastException inside the try, and that is wrapped like a
                        // database error. A null array fails with NullReferenceException in the
                        // same way.
                        OleDbParameter[] thisParam = (OleDbParameter[])sqlParamTable;
                        cmd.Parameters.Clear();
                        for (int j = 0; j < thisParam.Length; j++)
                        {
                            // Null slots are skipped, so an array such as {p1, null, p2} sends two
                            // parameters. OLE DB binds parameters by position, so the remaining
                            // order must match the ? markers.
                            if (thisParam[j] != null)
                            {

                                cmd.Parameters.Add(thisParam[j]);
                            }
                        }
                        cmd.ExecuteNonQuery();
                        // An OleDbParameter can belong to only one parameter collection at a time.
                        // Clearing after success lets the same array be passed to another call.
                        cmd.Parameters.Clear();
                    }
                    catch (Exception ex)
                    {
                        // Same wrapping as above, built with a different pair of lookup strings.
                        throw new Exception(Resources.StringLookup.whypibP9yf(22792) + connection + Resources.StringLookup.whypibP9yf(22812) + ex.ToString());
                    }
                    finally
                    {
                        cmd.Dispose();
                        con.Close();
                        con.Dispose();
                    }
                }
            }
        }
        public void ExecuteCommandOnConnection(object con, string sqlString)
        {
            // Unlike the instance-string methods, this returns early when FJFpshJLXt(148) is true.
            // The command runs only when that result is false.
            if (Resources.StringLookup.FJFpshJLXt(148)) return;
            // The caller owns this connection. It is opened here if needed but never closed, so
            // after the call it stays open for further commands.
            OleDbConnection Testcon = (OleDbConnection)con;
            using (OleDbCommand cmd = new OleDbCommand(sqlString, Testcon))
            {
                try
                {

                    // Testcon and cmd.Connection are the same object, so this opens the caller's
                    // connection.
                    if (Testcon.State != System.Data.ConnectionState.Open)
                        cmd.Connection.Open();
                    cmd.ExecuteNonQuery();

                }
                catch (Exception ex)
                {
                    throw new Exception(Resources.StringLookup.whypibP9yf(22832) + sqlString + Resources.StringLookup.whypibP9yf(22844) + ex.ToString());
                }
                finally
                {
                    // Disposing the command leaves the connection untouched.
                    cmd.Dispose();
                }
            }
        }

        public void ExecuteCommandOnConnectionString(string connectUrl, string sqlString)
        {
            // Returns without running when FJFpshJLXt(152) is true.
            if (Resources.StringLookup.FJFpshJLXt(152)) return;
            // The connection comes from the argument, not the instance string, and lives only for
            // this call.
            using (OleDbConnection con = new OleDbConnection(connectUrl))
            {
                using (OleDbCommand cmd = new OleDbCommand(sqlString, con))
                {
                    try
                    {
                        if (con.State != System.Data.ConnectionState.Open)
                            cmd.Connection.Open();
                        cmd.ExecuteNonQuery();

                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Resources.StringLookup.whypibP9yf(22864) + sqlString + Resources.StringLookup.whypibP9yf(22876) + ex.ToString());
                    }
                    finally
                    {
                        cmd.Dispose();
                        con.Close();
                        con.Dispose();
                    }
                }
            }
        }

        public void ExecuteCommandWithParametersOnConnectionString(string connectUrl, string sqlString, object thisParam)
        {
            // Returns without running when FJFpshJLXt(156) is true.
            if (Resources.StringLookup.FJFpshJLXt(156)) return;
            using (OleDbConnection con = new OleDbConnection(connectUrl))
            {
                using (OleDbCommand cmd = new OleDbCommand(sqlString, con))
                {
                    try
                    {
                        if (con.State != System.Data.ConnectionState.Open)
                            cmd.Connection.Open();
                        // Null entries are skipped and the collection is cleared after success, as
                        // in ExecuteCommandWithParameters.
                        OleDbParameter[] tempvar = (OleDbParameter[])thisParam;
                        cmd.Parameters.Clear();
                        for (int i = 0; i < tempvar.Length; i++)
                        {
                            if (tempvar[i] != null)
                            {

                                cmd.Parameters.Add(tempvar[i]);
                            }
                        }
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }

                    catch (Exception ex)
                    {
                        throw new Exception(Resources.StringLookup.whypibP9yf(22896) + sqlString + Resources.StringLookup.whypibP9yf(22916) + ex.ToString());
                    }
                    finally
                    {
                        cmd.Dispose();
                        con.Close();
                        con.Dispose();
                    }
                }
            }
        }
        #region

        public void ExecuteCommandWithParametersOnConnection(object con, string sqlString, object thisParam)
        {
            // Here the work happens only when FJFpshJLXt(160) is true. When it is false the method
            // does nothing.
            if (Resources.StringLookup.FJFpshJLXt(160))
            {
                OleDbConnection Testcon = (OleDbConnection)con;

                using (OleDbCommand cmd = new OleDbCommand(sqlString, Testcon))
                {
                    // Opening happens outside the try, so a failure to open propagates as the raw
                    // exception rather than the wrapped one. The connection stays open after the
                    // call.
                    if (Testcon.State != System.Data.ConnectionState.Open)
                        Testcon.Open();
                    {
                        try
                        {
                            // A wrong argument type or a null array fails inside the try and is
                            // wrapped.
                            OleDbParameter[] tempvar = (OleDbParameter[])thisParam;
                            cmd.Parameters.Clear();
                            for (int i = 0; i < tempvar.Length; i++)
                            {
                                if (tempvar[i] != null)
                                {
                                    cmd.Parameters.Add(tempvar[i]);
                                }
                            }
                            cmd.ExecuteNonQuery();
                            // Detaches the parameters so the array can be reused. The caller's
                            // connection is left open.
                            cmd.Parameters.Clear();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(Resources.StringLookup.whypibP9yf(22936) + sqlString + Resources.StringLookup.whypibP9yf(22956) + ex.ToString());
                        }
                        finally
                        {
                            cmd.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 无参数查询 返回:DataView
        /// </summary>
        /// <param name="type">SQL语句</param>
        /// <returns></returns>
        public DataView GetDataView(string type)
        {
            // No open call is needed, because Fill opens a closed connection and closes it again
            // when done.
            using (OleDbConnection con = new OleDbConnection(_connectionString))
            {
                //创建一个数据适配器
                using (OleDbDataAdapter oda = new OleDbDataAdapter(type, con))
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        // For a statement that returns no rows, Fill leaves an empty table with
                        // its columns and does not throw.
                        oda.Fill(dt);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Resources.StringLookup.whypibP9yf(22976) + type + Resources.StringLookup.whypibP9yf(22996) + ex.ToString());
                    }
                    // The view keeps its table reachable after the adapter and connection are
                    // disposed, so the rows stay usable.
                    return dt.DefaultView;
                }
            }
        }

        /// <summary>
        /// 带参数查询 返回:DataView
        /// </summary>
        /// <param name="type">SQL语句</param>
        /// <param name="thisParam">参数数组</param>
        /// <returns></returns>
        public DataView GetDataViewWithParameters(string type, object thisParam)
        {
            // Parameters are attached before the try. A non-OleDbParameter[] argument or a null
            // array therefore throws unwrapped, while Fill failures are wrapped.
            using (OleDbConnection con = new OleDbConnection(_connectionString))
            {
                //创建一个数据适配器
                using (OleDbDataAdapter oda = new OleDbDataAdapter(type, con))
                {
                    // The cast and null skipping follow ExecuteCommandWithParameters; parameters
                    // go to the adapter's SelectCommand.
                    OleDbParameter[] tempvar = (OleDbParameter[])thisParam;
                    oda.SelectCommand.Parameters.Clear();
                    for (int j = 0; j < tempvar.Length; j++)
                    {
                        if (tempvar[j] != null)
                        {
                            oda.SelectCommand.Parameters.Add(tempvar[j]);
                        }
                    }
                    DataTable dt = new DataTable();
                    try
                    {
                        oda.Fill(dt);
                        // Clearing happens only after a successful Fill. The parameters are
                        // detached so the caller can reuse them.
                        oda.SelectCommand.Parameters.Clear();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Resources.StringLookup.whypibP9yf(23016) + type + Resources.StringLookup.whypibP9yf(23036) + ex.ToString());
                    }
                    return dt.DefaultView;
                }
            }
        }

        /// <summary>
        /// 无参数查询 返回:DataView
        /// </summary>
        /// <param name="connection">连接字符串</param>
        /// <param name="type">SQL语句</param>
        /// <returns></returns>
        public DataView GetDataViewFromConnectionString(string connection, string type)
        {
            // The same flow as GetDataView, using the connection string given per call.
            using (OleDbConnection con = new OleDbConnection(connection))
            {
                //创建一个数据适配器
                using (OleDbDataAdapter oda = new OleDbDataAdapter(type, con))
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        oda.Fill(dt);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Resources.StringLookup.whypibP9yf(23056) + type + Resources.StringLookup.whypibP9yf(23076) + ex.ToString());
                    }
                    return dt.DefaultView;
                }
            }
        }

        /// <summary>
        /// 带参数查询 返回:DataView
        /// </summary>
        /// <param name="connection">连接字符串</param>
        /// <param name="type">SQL语句</param>
        /// <param name="thisParam">参数数组</param>
        /// <returns></returns>
        public DataView GetDataViewFromConnectionStringWithParameters(string connection, string type, object thisParam)
        {
            // The same flow as GetDataViewWithParameters, using the per-call connection string.
            // The cast and parameter adding likewise happen outside the try.
            using (OleDbConnection con = new OleDbConnection(connection))
            {
                //创建一个数据适配器
                using (OleDbDataAdapter oda = new OleDbDataAdapter(type, con))
                {
                    OleDbParameter[] tempvar = (OleDbParameter[])thisParam;
                    oda.SelectCommand.Parameters.Clear();
                    for (int j = 0; j < tempvar.Length; j++)
                    {
                        if (tempvar[j] != null)
                        {
                            oda.SelectCommand.Parameters.Add(tempvar[j]);
                        }
                    }
                    DataTable dt = new DataTable();
                    try
                    {
                        oda.Fill(dt);
                        oda.SelectCommand.Parameters.Clear();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Resources.StringLookup.whypibP9yf(23096) + type + Resources.StringLookup.whypibP9yf(23116) + ex.ToString());
                    }
                    return dt.DefaultView;
                }
            }
        }

        /// <summary>
        /// 无参数查询 返回:DataView
        /// </summary>
        /// <param name="Testcon">数据库连接</param>
        /// <param name="type">SQL语句</param>
        /// <returns></returns>
        public DataView GetDataViewFromConnection(object Testcon, string type)
        {
            // Fill restores the connection's previous state. An open connection stays open, and a
            // closed one is opened only for the fill and then closed again.
            OleDbConnection con = (OleDbConnection)Testcon;
            //创建一个数据适配器
            using (OleDbDataAdapter oda = new OleDbDataAdapter(type, con))
            {
                DataTable dt = new DataTable();
                try
                {
                    // Running on the caller's connection lets the query see work done earlier on
                    // it, such as by ExecuteCommandOnConnection.
                    oda.Fill(dt);
                }
                catch (Exception ex)
                {
                    throw new Exception(Resources.StringLookup.whypibP9yf(23136) + type + Resources.StringLookup.whypibP9yf(23156) + ex.ToString());
                }
                return dt.DefaultView;
            }
        }

        /// <summary>
        /// 带参数查询 返回:DataView
        /// </summary>
        /// <param name="Testcon">数据库连接</param>
        /// <param name="type">SQL语句</param>
        /// <param name="thisParam">参数数组</param>
        /// <returns></returns>
        public DataView GetDataViewFromConnectionWithParameters(object Testcon, string type, object thisParam)
        {
            // The caller's connection is not disposed; only the adapter is. Parameter preparation
            // happens outside the try.
            OleDbConnection con = (OleDbConnection)Testcon;
            {
                //创建一个数据适配器
                using (OleDbDataAdapter oda = new OleDbDataAdapter(type, con))
                {
                    OleDbParameter[] tempvar = (OleDbParameter[])thisParam;
                    oda.SelectCommand.Parameters.Clear();
                    for (int j = 0; j < tempvar.Length; j++)
                    {
                        if (tempvar[j] != null)
                        {
                            oda.SelectCommand.Parameters.Add(tempvar[j]);
                        }
                    }
                    DataTable dt = new DataTable();
                    try
                    {
                        oda.Fill(dt);
                        oda.SelectCommand.Parameters.Clear();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Resources.StringLookup.whypibP9yf(23176) + type + Resources.StringLookup.whypibP9yf(23188) + ex.ToString());
                    }
                    return dt.DefaultView;
                }
            }
        }
        #endregion


        /// <summary>
        ///  Sql DataAdater 无参数查询 返回:Table
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string sql)
        {
            // This is GetDataView returning the table itself instead of its DefaultView.
            using (OleDbConnection con = new OleDbConnection(_connectionString))
            {
                using (OleDbDataAdapter Command = new OleDbDataAdapter(sql, con))
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        Command.Fill(dt);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Resources.StringLookup.whypibP9yf(23208) + sql + Resources.StringLookup.whypibP9yf(23228) + ex.ToString());
                    }
                    return dt;
                }
            }
        }

        /// <summary>
        ///  Sql DataAdater 无参数查询 返回：Table
        /// </summary>
        /// <param name="Testcon"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataTable GetDataTableFromConnection(object Testcon, string type)
        {
            // The caller's connection keeps its open or closed state across the fill, and the
            // adapter is disposed on exit.
            OleDbConnection Conn = (OleDbConnection)Testcon;
            using (OleDbDataAdapter Command = new OleDbDataAdapter(type, Conn))
            {
                DataTable dt = new DataTable();
                try
                {
                    Command.Fill(dt);
                }
                catch (Exception ex)
                {
                    throw new Exception(Resources.StringLookup.whypibP9yf(23248) + type + Resources.StringLookup.whypibP9yf(23268) + ex.ToString());
                }
                return dt;

            }
        }

        /// <summary>
        /// Sql DataAdater 无参数查询 返回：Table
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataTable GetDataTableFromConnectionString(string connection, string type)
        {
            // Uses the per-call connection string, which is disposed on return.
            using (OleDbConnection Conn = new OleDbConnection(connection))
            {
                using (OleDbDataAdapter Command = new OleDbDataAdapter(type, Conn))
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        Command.Fill(dt);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Resources.StringLookup.whypibP9yf(23288) + type + Resources.StringLookup.whypibP9yf(23308) + ex.ToString());
                    }
                    return dt;
                }
            }
        }

        /// <summary>
        /// Sql DataAdater 带参数查询 返回：Table
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="type"></param>
        /// <param name="thisParam"></param>
        /// <returns></returns>
        public DataTable GetDataTableFromConnectionStringWithParameters(string connection, string type, object thisParam)
        {
            // Null parameters are skipped and the collection is cleared after success. A wrong
            // argument type escapes unwrapped because the cast runs before the try.
            using (OleDbConnection con = new OleDbConnection(connection))
            {
                //创建一个数据适配器
                using (OleDbDataAdapter oda = new OleDbDataAdapter(type, con))
                {
                    OleDbParameter[] tempvar = (OleDbParameter[])thisParam;
                    oda.SelectCommand.Parameters.Clear();
                    for (int j = 0; j < tempvar.Length; j++)
                    {
                        if (tempvar[j] != null)
                        {
                            oda.SelectCommand.Parameters.Add(tempvar[j]);
                        }
                    }
                    DataTable dt = new DataTable();
                    try
                    {
                        oda.Fill(dt);
                        oda.SelectCommand.Parameters.Clear();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Resources.StringLookup.whypibP9yf(23392) + type + Resources.StringLookup.whypibP9yf(23402) + ex.ToString());
                    }
                    return dt;
                }
            }
        }

        /// <summary>
        ///  Sql DataAdater 带参数查询 返回:Table
        /// </summary>
        /// <param name="type"></param>
        /// <param name="thisParam"></param>
        /// <returns></returns>
        public DataTable GetDataTableWithParameters(string type, object thisParam)
        {
            // This is GetDataViewWithParameters returning the table instead of a view.
            using (OleDbConnection con = new OleDbConnection(_connectionString))
            {
                //创建一个数据适配器
                using (OleDbDataAdapter oda = new OleDbDataAdapter(type, con))
                {
                    OleDbParameter[] tempvar = (OleDbParameter[])thisParam;
                    oda.SelectCommand.Parameters.Clear();
                    for (int j = 0; j < tempvar.Length; j++)
                    {
                        if (tempvar[j] != null)
                        {
                            oda.SelectCommand.Parameters.Add(tempvar[j]);
                        }
                    }
                    DataTable dt = new DataTable();
                    try
                    {
                        oda.Fill(dt);
                        oda.SelectCommand.Parameters.Clear();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Resources.StringLookup.whypibP9yf(23328) + type + Resources.StringLookup.whypibP9yf(23340) + ex.ToString());
                    }
                    return dt;
                }
            }
        }

        /// <summary>
        ///  Sql DataAdater 带参数查询 返回：Table
        /// </summary>
        /// <param name="Testcon"></param>
        /// <param name="type"></param>
        /// <param name="thisParam"></param>
        /// <returns></returns>
        public DataTable GetDataTableFromConnectionWithParameters(object Testcon, string type, object thisParam)
        {
            // Uses the caller's connection, whose state Fill restores. The parameter array is
            // handled as in the other parameter methods.
            OleDbConnection con = (OleDbConnection)Testcon;

            //创建一个数据适配器
            using (OleDbDataAdapter oda = new OleDbDataAdapter(type, con))
            {
                OleDbParameter[] tempvar = (OleDbParameter[])thisParam;
                oda.SelectCommand.Parameters.Clear();
                for (int j = 0; j < tempvar.Length; j++)
                {
                    if (tempvar[j] != null)
                    {
                        oda.SelectCommand.Parameters.Add(tempvar[j]);
                    }
                }
                DataTable dt = new DataTable();

                try
                {
                    oda.Fill(dt);
                    oda.SelectCommand.Parameters.Clear();
                }
                catch (Exception ex)
                {
                    throw new Exception(Resources.StringLookup.whypibP9yf(23360) + type + Resources.StringLookup.whypibP9yf(23372) + ex.ToString());
                }
                return dt;
            }
        }

        #region
        /// <summary>
        ///  Sql DataAdater 无参数查询 返回:字符串
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GetScalarString(string type)
        {
            // Reads a single value by filling a whole table and taking the first column of the
            // first row. Any further rows and columns are loaded but ignored.
            using (OleDbConnection con = new OleDbConnection(_connectionString))
            {
                //创建一个数据适配器
                using (OleDbDataAdapter oda = new OleDbDataAdapter(type, con))
                {
                    DataTable dt = new DataTable();
                    // Fill sits outside the try, so database errors here propagate unwrapped. Only
                    // the conversion step below is wrapped.
                    oda.Fill(dt);
                    DataView view = dt.DefaultView;
                    try
                    {
                        // With no rows, view[0] throws and the error is wrapped. A database NULL
                        // becomes "", because Convert.ToString turns DBNull into an empty string.
                        // A value of 42 becomes "42".
                        return Convert.ToString(view[0][0]);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Resources.StringLookup.whypibP9yf(23422) + type + Resources.StringLookup.whypibP9yf(23434) + ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        ///  Sql DataAdater 无参数查询 返回：字符串
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GetScalarStringFromConnectionString(string connection, string type)
        {
            // The same as GetScalarString, using the per-call connection string. Fill errors
            // propagate unwrapped, and an empty result is wrapped.
            using (OleDbConnection con = new OleDbConnection(connection))
            {
                //创建一个数据适配器
                using (OleDbDataAdapter oda = new OleDbDataAdapter(type, con))
                {
                    DataTable dt = new DataTable();
                    oda.Fill(dt);
                    DataView view = dt.DefaultView;
                    try
                    {
                        return Convert.ToString(view[0][0]);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Resources.StringLookup.whypibP9yf(23452) + type + Resources.StringLookup.whypibP9yf(23464) + ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        ///  Sql DataAdater 无参数查询 返回:Int
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int GetScalarInt(string type)
        {
            // Reads the first cell of the first row like GetScalarString, then converts it to int.
            using (OleDbConnection con = new OleDbConnection(_connectionString))
            {
                //创建一个数据适配器
                using (OleDbDataAdapter oda = new OleDbDataAdapter(type, con))
                {
                    DataTable dt = new DataTable();
                    oda.Fill(dt);
                    DataView view = dt.DefaultView;
                    try
                    {
                        // An empty result or DBNull throws inside the try and is wrapped; DBNull
                        // fails in Convert.ToInt32. A decimal 2.5 converts to 2, because Convert
                        // rounds halves to even, and 3.5 becomes 4. A value outside the int range
                        // throws OverflowException, which is also wrapped.
                        return Convert.ToInt32(view[0][0]);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Resources.StringLookup.whypibP9yf(23482) + type + Resources.StringLookup.whypibP9yf(23494) + ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Sql DataAdater 无参数查询 返回：Int
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public int GetScalarIntFromConnectionString(string connection, string type)
        {
            // The same as GetScalarInt, using the per-call connection string. An empty result, a
            // NULL or an overflowing value is wrapped, while Fill errors propagate as they are.
            using (OleDbConnection con = new OleDbConnection(connection))
            {
                //创建一个数据适配器
                using (OleDbDataAdapter oda = new OleDbDataAdapter(type, con))
                {
                    DataTable dt = new DataTable();
                    oda.Fill(dt);
                    DataView view = dt.DefaultView;
                    try
                    {
                        return Convert.ToInt32(view[0][0]);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Resources.StringLookup.whypibP9yf(23512) + type + Resources.StringLookup.whypibP9yf(23524) + ex.ToString());
                    }
                }
            }
        }
        #endregion
    }
}
