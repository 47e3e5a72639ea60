/*
 * Runs SQL Server stored procedures and SQL text, and returns return codes, data readers,
 * DataViews, DataTables or single scalar values. The procedure methods share one SqlConnection
 * held in a field. CreateCommand builds that connection lazily from connectionString, opens it and
 * attaches an @Return parameter; the return-value methods close it after running, and the readers
 * close it when the caller closes them. The statement methods in the region never touch that
 * field. Each one either opens and releases its own connection, from the instance string or a
 * string argument, or works on a connection the caller passes in as object and leaves it for the
 * caller to close. In those methods, parameter arrays arrive as object and are cast to
 * SqlParameter[]; null entries are skipped, and the parameters are detached again after a
 * successful run.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;


namespace DataAccess
{
    /// <summary>
    /// SqlDataAccess 的摘要说明。
    /// </summary>
    internal class SqlDataAccess : IDisposable
    {
        /// <summary>
        /// Shared connection for the stored-procedure methods. OpenConnection or the DataView
        /// methods create it lazily from connectionString, SetConnection can replace it, and only
        /// Dispose sets it back to null.
        /// </summary>
        private SqlConnection connection;
        /// <summary>
        /// Connection string used wherever no connection or string is passed in. It is null when
        /// the app setting key is absent.
        /// </summary>
        private string connectionString;

        public string ConnectionString
        {
            get
            {
                return connectionString;
            }
            set
            {
                // Only the exact empty string falls back to the ConnectionString app setting. Null
                // is stored as null, and whitespace is kept as given.
                if (value=="")
                {
                    connectionString = ConfigurationManager.AppSettings["ConnectionString"];
                }
                else
                {
                    connectionString = value;
                }
            }
        }

        /// <summary>
        /// Replaces the shared connection without closing or disposing the old one. A connection
        /// given here is later closed by the return-value methods and disposed by Dispose.
        /// </summary>
        public void SetConnection(SqlConnection conn)
        {
            connection = conn;
        }

        public SqlConnection GetConnection()
        {
            return connection;
        }
		
        public SqlDataAccess()
        {
            this.connectionString = "";
            // Read straight from configuration rather than through the setter, which gives the
            // same value the setter uses as its fallback for an empty string.
            connectionString = ConfigurationManager.AppSettings["ConnectionString"];
		}
		
        public SqlDataAccess(string connString)
        {
            this.connectionString = "";
            // Assigned through the property, so passing an empty string selects the configured
            // connection string.
            this.ConnectionString=connString;
        }

        /*
         * 无参数、返回@Return值的存储过程
         * */
        public int ExecuteWithReturnValue(string spath)
        {
            // CreateCommand opens the shared connection and appends the @Return parameter, so the
            // command runs with no further setup.
            SqlCommand cmd= CreateCommand(spath, null);
            cmd.ExecuteNonQuery();
            // Closing before reading the result works because the return-value parameter is filled
            // once ExecuteNonQuery finishes. The connection object stays in the field, and the
            // next CreateCommand reopens it.
            this.CloseConnection();
            //执行完成之后关闭连接
            return (int)cmd.Parameters["@Return"].Value; ;
        }

        /*
         * 带参数、返回@Return值的存储过程
         * */
        public int ExecuteWithParametersReturnValue(string spath, SqlParameter[] cParms)
        {
            // Caller parameters are added ahead of @Return. Output parameters in cParms can be
            // read by the caller after this returns, because the same ExecuteNonQuery fills them.
            SqlCommand cmd = CreateCommand(spath, cParms);
            cmd.ExecuteNonQuery();
            this.CloseConnection();
            //执行完成之后关闭连接
            return (int)cmd.Parameters["@Return"].Value;
		}


        //无参数有datareader
        public void ExecuteReader(string spath, out SqlDataReader dr)
        {
            SqlCommand cmd = CreateCommand(spath, null);
            // CommandBehavior.CloseConnection ties the shared connection's lifetime to the reader:
            // it stays open and busy until the caller closes dr, and then it closes as well.
            dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /*
         * 带参数，有datareader
         * */

        public void ExecuteReaderWithParameters(string spath, SqlParameter[] cParms, out SqlDataReader dr)
        {
            SqlCommand cmd = CreateCommand(spath, cParms);
            // As in ExecuteReader, the caller must close dr to close the shared connection. Output
            // parameters in cParms are filled only after the reader has been closed.
            dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /*
         * 无参数返回dataview
         * */

        public void GetDataView(string spath, out DataView view)
        {
            // When no connection exists yet, this uses the connectionString field.
            if (connection == null)
                connection = new SqlConnection(connectionString);
            // Fill opens a closed connection itself and closes it again afterwards, so no
            // OpenConnection call is needed; an already open shared connection is left open. No
            // @Return parameter is attached on this path.
            SqlDataAdapter DA = new SqlDataAdapter(spath, connection);
            DA.SelectCommand.CommandType = CommandType.StoredProcedure;
            DataSet DS = new DataSet();
            // The first result set lands in a table named "Temp". Any further result sets from the
            // procedure go to tables named Temp1, Temp2 and so on, and this method does not return
            // them.
            DA.Fill(DS, "Temp");
            // The view stays usable after the method returns, because the DataSet holds its rows
            // in memory without a live link to the database.
            view = DS.Tables["Temp"].DefaultView;
        }

        /*
         * 带参数 dataview
         * */
		public void GetDataViewWithParameters(string spath,SqlParameter[] cParms,out DataView view)
		{
            // This null check must run first, because CreateDataAdapter hands the connection field
            // straight to the adapter without creating it.
            if (connection == null)
                connection=new SqlConnection(connectionString);
            // The adapter also carries an @Return parameter, but this method does not hand its
            // value back to the caller.
            SqlDataAdapter da = CreateDataAdapter(spath, cParms);
            DataSet DS = new DataSet();
            da.Fill(DS, "Temp");
            view = DS.Tables["Temp"].DefaultView;	
		}


        //create command
        private SqlCommand CreateCommand(string spath, SqlParameter[] cParms)
        {
            // Opening here means every command built by this method runs on an already open shared
            // connection.
            this.OpenConnection();
            SqlCommand returnValue = new SqlCommand(spath, connection);
            returnValue.CommandType = CommandType.StoredProcedure;
            if (cParms != null)
            {
                foreach (SqlParameter parameter in cParms)
                {
                    // The caller's parameter objects themselves are added, not copies, so output
                    // values written by the server show up in the caller's array.
                    returnValue.Parameters.Add(parameter);
                }
            }

            // The return-value parameter is named @Return and is always added last.
            // ExecuteWithReturnValue and ExecuteWithParametersReturnValue read it back by this
            // name after execution.
            returnValue.Parameters.Add(new SqlParameter("@Return", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), string.Empty, DataRowVersion.Default, (System.Object)null));
            return returnValue;
        }


        /*
         * 创建dataadapter
         * */

        private SqlDataAdapter CreateDataAdapter(string spath, SqlParameter[] cParms)
        {
            // Unlike CreateCommand, this does not open the connection, because Fill handles
            // opening and closing.
            SqlDataAdapter returnValue = new SqlDataAdapter(spath, connection);
            returnValue.SelectCommand.CommandType = CommandType.StoredProcedure;
            if (cParms != null)
            {
                foreach (SqlParameter parameter in cParms)
                {
                    returnValue.SelectCommand.Parameters.Add(parameter);
                }
            }
            returnValue.SelectCommand.Parameters.Add(new SqlParameter("@Return", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), string.Empty, DataRowVersion.Default, (System.Object)null));
            return returnValue;
        }


        /*
         * 创建一个sql参数
         * */

        public SqlParameter CreateInputParameter(string pName,SqlDbType pType,int pSize,object value)
        {
            // Input parameter carrying the given value. A pSize of 0 or less creates it without an
            // explicit size.
            return CreateParameter(pName, pType, pSize, ParameterDirection.Input, value);
        }

        public SqlParameter CreateOutputParameter(string pName,SqlDbType pType,int pSize)
        {
            return CreateParameter(pName, pType, pSize, ParameterDirection.Output, null);
        }
        public SqlParameter CreateParameter(string pName,SqlDbType pType,int pSize,ParameterDirection pDirection,object pValue)
        {
            SqlParameter returnValue;
					
            if (pSize>0)
                returnValue = new SqlParameter(pName,pType,pSize);
            else
                returnValue = new SqlParameter(pName,pType);
					
            returnValue.Direction = pDirection;
            // Value is skipped only for an Output parameter with a null value, leaving it unset
            // for the server to fill. Every other case, including an Input with null, assigns
            // pValue as it is, without turning null into DBNull.Value.
            if (!(pDirection==ParameterDirection.Output && pValue == null))
                returnValue.Value = pValue;

            return returnValue;			
        }

        private void OpenConnection()
        {
            // Creates the shared connection from the current connectionString. Changing
            // ConnectionString after this point does not affect the existing connection object.
            if (connection == null)
                connection = new SqlConnection(connectionString);
            // Any state other than Open triggers Open, so repeated CreateCommand calls reuse a
            // connection that is already open.
            if (connection.State != ConnectionState.Open)
                connection.Open();
        }

        public void CloseConnection()
        {
            // Close keeps the connection object in the field for reuse. It does nothing before any
            // connection exists.
            if (connection != null)
                connection.Close();
        }

        /// <summary>
        /// Releases only the shared connection; the statement methods' own connections are already
        /// released by their using blocks.
        /// </summary>
        public void Dispose()
        {
            if (connection != null)
            {
                // Disposing and nulling the field means a later procedure call on this instance
                // starts a new connection from connectionString.
                connection.Dispose();
                connection = null;
            }
        }

        #region 带事务的执行语句

		/// <summary>
		/// 执行一句sql语句
		/// </summary>
		/// <param name="strSql"></param>
        public void ExecuteStatement(string strSql)
        {
            // Each call opens and releases its own connection from the instance string,
            // independent of the shared field. strSql runs with the default text command type.
            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                using (SqlCommand cmd = new SqlCommand(strSql, conn))
                {
                    if (conn.State != ConnectionState.Open)
                        conn.Open();
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (System.Exception E)
                    {
                        // Failures are rethrown as a plain Exception whose message holds the SQL
                        // text and the full text of the original exception. The original is not
                        // attached as InnerException, so callers cannot catch a SqlException from
                        // here.
                        throw new Exception("执行SQL语句失败！SQL语句为" + strSql + "" + E.ToString());
                    }
                    finally
                    {
                        cmd.Dispose();
                        conn.Close();
                        conn.Dispose();
                    }

                }
            }
        }
		/// <summary>
		/// 执行sql语句,带参数
		/// </summary>
		/// <param name="transCommand"></param>
		/// <param name="transParameters"></param>
        public void ExecuteProcedure(string transCommand, object transParameters)
        {
            // Uses a per-call connection like ExecuteStatement and binds the caller's parameters
            // to transCommand, which runs with the default text command type.
            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                using (SqlCommand cmd = new SqlCommand(transCommand, conn))
                {
                    if (conn.State != ConnectionState.Open)
                        conn.Open();
                    try
                    {
                        // The cast is inside try, so a non-array argument, or null failing at
                        // cParms.Length, surfaces as the wrapped Exception rather than the raw
                        // one.
                        SqlParameter[] cParms = (SqlParameter[])transParameters;
                        cmd.Parameters.Clear();
                        for (int i = 0; i < cParms.Length; i++)
                        {
                            // Null slots are skipped, so an array such as {p1, null, p3} binds
                            // only p1 and p3.
                            if (cParms[i] != null)
                            {
                                cmd.Parameters.Add(cParms[i]);
                            }
                        }
                        cmd.ExecuteNonQuery();
                        // Clearing detaches the parameters, because a SqlParameter can belong to
                        // only one parameter collection at a time; this lets the same objects be
                        // passed to another call. It runs only when execution succeeds.
                        cmd.Parameters.Clear();
                        
                    }
                    catch (System.Exception E)
                    {
                        throw new Exception("执行SQL语句失败！SQL语句为" + transCommand + "" + E.ToString());
                    }
                    finally
                    {
                        cmd.Dispose();
                        conn.Close();
                        conn.Dispose();
                    }

                }
            }
		}
		/// <summary>
		/// exesql,交易
		/// </summary>
		/// <param name="trans"></param>
		/// <param name="strSql"></param>
        public void ExecuteStatementOnConnection(object trans, string strSql)
        {
            // trans must be a SqlConnection; any other type fails this cast with an
            // InvalidCastException before the try block starts.
            SqlConnection conn = (SqlConnection)trans;
			using(SqlCommand cmd=new SqlCommand(strSql, conn))
			{
                // A closed connection is opened and then left open. Closing and disposing it is
                // the caller's job, which lets several statements share one connection.
                if (conn.State != ConnectionState.Open)
                    cmd.Connection.Open(); ;
				try
				{
					cmd.ExecuteNonQuery();
				}
				catch (System.Exception E)
				{
                    throw new Exception("执行SQL语句失败！SQL语句为" + strSql + "" + E.ToString());
				}
				finally
				{
					cmd.Dispose();
				}
			}
		}



		/// <summary>
		/// exesql
		/// </summary>
		/// <param name="ConnectionString"></param>
		/// <param name="strSql"></param>
        public void ExecuteStatementFromConnectionString(string ConnectionString, string strSql)
        {
            // ConnectionString here is the argument, which hides the instance property, so the
            // instance string is not used.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand(strSql, conn))
                {
                    if (conn.State != ConnectionState.Open)
                        cmd.Connection.Open();;
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (System.Exception E)
                    {
                        throw new Exception("执行SQL语句失败！SQL语句为" + strSql + "" + E.ToString());
                    }
                    finally
                    {
                        cmd.Dispose();
                        conn.Close();
                        conn.Dispose();
                    }

                }
            }
		}

		/// <summary>
		/// exesql,带参数
		/// </summary>
		/// <param name="ConnectionString"></param>
		/// <param name="CommandText"></param>
		/// <param name="CommandParameters"></param>
        public void ExecuteProcedureFromConnectionString(string ConnectionString, string CommandText, object CommandParameters)
        {
            // Combines an argument connection string with the parameter handling of
            // ExecuteProcedure, including wrapping cast failures in the exception message.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand(CommandText, conn))
                {
                    if (conn.State != ConnectionState.Open)
                        cmd.Connection.Open();
                    try
                    {
                        SqlParameter[] cParms = (SqlParameter[])CommandParameters;
                        cmd.Parameters.Clear();
                        for (int i = 0; i < cParms.Length; i++)
                        {
                            if (cParms[i] != null)
                            {
                                cmd.Parameters.Add(cParms[i]);
                            }
                        }
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                        
                    }
                    catch (System.Exception E)
                    {
                        throw new Exception("执行SQL语句失败！SQL语句为" + CommandText + "" + E.ToString());
                    }
                    finally
                    {
                        cmd.Dispose();
                        conn.Close();
                        conn.Dispose();
                    }

                }
            }
		}

		/// <summary>
		/// exesql
		/// </summary>
		/// <param name="trans"></param>
		/// <param name="strSql"></param>
		/// <param name="CommandParameters"></param>
        public void ExecuteProcedureOnConnection(object trans, string strSql, object CommandParameters)
        {
            // Works on a caller-owned connection as in ExecuteStatementOnConnection. It opens the
            // connection if needed, leaves it open afterwards and disposes only the command.
            SqlConnection conn = (SqlConnection)trans;
            using (SqlCommand cmd = new SqlCommand(strSql, conn))
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                try
                {
                    SqlParameter[] cParms = (SqlParameter[])CommandParameters;
                    cmd.Parameters.Clear();
                    for (int i = 0; i < cParms.Length; i++)
                    {
                        if (cParms[i] != null)
                        {
                            cmd.Parameters.Add(cParms[i]);
                        }
                    }
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    
                }
                catch (System.Exception E)
                {
                    throw new Exception("执行SQL语句失败！,,,,,,,,,,,SQL语句为" + strSql + "" + E.ToString());
                }
                finally
                {
                    cmd.Dispose();
                }
            }

		}

		/// <summary>
		/// getdataview
		/// </summary>
		/// <param name="strSql"></param>
		/// <returns></returns>
        public DataView GetView(string strSql)
        {
            // Fill opens the closed connection and closes it again, so no explicit Open is needed.
            // strSql runs as text without parameters.
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                using (SqlDataAdapter da = new SqlDataAdapter(strSql, conn))
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        da.Fill(dt);
                    }
                    catch (System.Exception E)
                    {
                        throw new Exception(" sql = " + strSql + " " + E.ToString());
                    }
					
                    // Returning the DefaultView after the using blocks end works because the
                    // DataTable holds its rows in memory.
                    return dt.DefaultView;
                }
            }
		}

		/// <summary>
		/// exesqldv
		/// </summary>
		/// <param name="strSql"></param>
		/// <param name="CommandParameters"></param>
		/// <returns></returns>
        public DataView GetViewWithParameters(string strSql, object CommandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                using (SqlDataAdapter da = new SqlDataAdapter(strSql, conn))
                {
                    // Unlike ExecuteProcedure, the cast and the loop sit outside try, so a wrong
                    // type or a null argument throws its own exception, unwrapped.
                    SqlParameter[] cParms = (SqlParameter[])CommandParameters;
                    da.SelectCommand.Parameters.Clear();
                    for (int i = 0; i < cParms.Length; i++)
                    {
                        if (cParms[i] != null)
                        {
                            da.SelectCommand.Parameters.Add(cParms[i]);
                        }
                    }
                    DataTable dt = new DataTable();
                    try
                    {
                        da.Fill(dt);
                        // Detaches the parameters so the objects can be added to another command;
                        // this step is reached only after a successful fill.
                        da.SelectCommand.Parameters.Clear();
                    }

                    catch (System.Exception E)
                    {
                        throw new Exception("查询SQL语句失败！SQL语句为" + strSql + "" + E.ToString());
                    }
                    return dt.DefaultView;
                }
            }
		}
	
		/// <summary>
		/// getdataviewext
		/// </summary>
		/// <param name="ConnectionString"></param>
		/// <param name="strSql"></param>
		/// <returns></returns>
        public DataView GetViewFromConnectionString(string ConnectionString, string strSql)
        {
            // Same as GetView, but it connects with the argument string instead of the instance
            // one.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                using (SqlDataAdapter da = new SqlDataAdapter(strSql, conn))
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        da.Fill(dt);
                    }
                    catch (System.Exception E)
                    {
                        throw new Exception(" sql = " + strSql + " " + E.ToString());
                    }
                    return dt.DefaultView;
                }
            }
		}

		/// <summary>
		/// exesqldvext
		/// </summary>
		/// <param name="ConnectionString"></param>
		/// <param name="strSql"></param>
		/// <param name="CommandParameters"></param>
		/// <returns></returns>
        public DataView GetViewFromConnectionStringWithParameters(string ConnectionString, string strSql, object CommandParameters)
        {
            // Same as GetViewWithParameters, but it connects with the argument string.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                using (SqlDataAdapter da = new SqlDataAdapter(strSql, conn))
                {
                    SqlParameter[] cParms = (SqlParameter[])CommandParameters;
                    da.SelectCommand.Parameters.Clear();

                    for (int i = 0; i < cParms.Length; i++)
                    {
                        if (cParms[i] != null)
                        {
                            da.SelectCommand.Parameters.Add(cParms[i]);
                        }
                    }
            
                    DataTable dt = new DataTable();
                    try
                    {
                        da.Fill(dt);
                        da.SelectCommand.Parameters.Clear();
                    }

                    catch (System.Exception E)
                    {
                        throw new Exception("查询SQL语句失败！SQL语句为" + strSql + "" + E.ToString());
                    }
                    return dt.DefaultView;
                }
            }
		}

		/// <summary>
		/// exesqldvext
		/// </summary>
		/// <param name="trans"></param>
		/// <param name="strSql"></param>
		/// <returns></returns>
        public DataView GetViewOnConnection(object trans, string strSql)
        {
            // Fill opens the caller's connection if it is closed and closes it again afterwards.
            // An already open connection is left open, so the caller controls its lifetime.
            using (SqlDataAdapter da = new SqlDataAdapter(strSql, (SqlConnection)trans))
            {
                DataTable dt = new DataTable();
                try
                {
                    da.Fill(dt);
                }
                catch (System.Exception E)
                {
                    throw new Exception(" sql = " + strSql + " " + E.ToString());
                }
					
                return dt.DefaultView;
            }
		}

		/// <summary>
		/// exedvtans
		/// </summary>
		/// <param name="trans"></param>
		/// <param name="strSql"></param>
		/// <param name="CommandParameters"></param>
		/// <returns></returns>
        public DataView GetViewOnConnectionWithParameters(object trans, string strSql, object CommandParameters)
        {
            using (SqlDataAdapter da = new SqlDataAdapter(strSql, (SqlConnection)trans))
            {
                // The cast sits outside try as in GetViewWithParameters; only the fill is wrapped.
                SqlParameter[] cParms = (SqlParameter[])CommandParameters;
                da.SelectCommand.Parameters.Clear();
                for (int i = 0; i < cParms.Length; i++)
                {
                    if (cParms[i] != null)
                    {
                        da.SelectCommand.Parameters.Add(cParms[i]);
                    }
                }

                DataTable dt = new DataTable();
                try
                {
                    da.Fill(dt);
                    da.SelectCommand.Parameters.Clear();
                }

                catch (System.Exception E)
                {
                    throw new Exception(" sql = " + strSql + " " + E.ToString());
                }
                return dt.DefaultView;
            }
		}

        /// <summary>
        /// Same as GetView, but it hands back the DataTable itself instead of its view.
        /// </summary>
        public DataTable GetTable(string strSql)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                using (SqlDataAdapter da = new SqlDataAdapter(strSql, conn))
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        da.Fill(dt);
                    }
                    catch (System.Exception E)
                    {
                        throw new Exception("执行SQL语句失败！SQL语句为: " + strSql + " -> " + E.ToString());
                    }
					
                    return dt;
                }
            }
		}

        /// <summary>
        /// Uses a caller-supplied connection as in GetViewOnConnection and returns the table.
        /// </summary>
        public DataTable GetTableOnConnection(object trans, string strSql)
        {
            using (SqlDataAdapter da = new SqlDataAdapter(strSql, (SqlConnection)trans))
            {
                DataTable dt = new DataTable();
                try
                {
                    da.Fill(dt);
                }
                catch (System.Exception E)
                {
                    throw new Exception(" sql = " + strSql + " " + E.ToString());
                }

                return dt;
            }
		}

		/// <summary>
		/// exesql,返回datatable
		/// </summary>
		/// <param name="ConnectionString"></param>
		/// <param name="strSql"></param>
        public DataTable GetTableFromConnectionString(string ConnectionString, string strSql)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                using (SqlDataAdapter da = new SqlDataAdapter(strSql, conn))
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        da.Fill(dt);
                    }
                    catch (System.Exception E)
                    {
                        throw new Exception("执行SQL语句失败！SQL语句为" + strSql + "" + E.ToString());
                    }
                    return dt;
                }
            }
		}

        /// <summary>
        /// Parameterised table query on a per-call connection. The cast and the binding loop throw
        /// unwrapped, and only Fill errors are wrapped.
        /// </summary>
        public DataTable GetTableWithParameters(string strSql, object CommandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                using (SqlDataAdapter da = new SqlDataAdapter(strSql, conn))
                {
                    SqlParameter[] cParms = (SqlParameter[])CommandParameters;
                    da.SelectCommand.Parameters.Clear();
                    for (int i = 0; i < cParms.Length; i++)
                    {
                        if (cParms[i] != null)
                        {
                            da.SelectCommand.Parameters.Add(cParms[i]);
                        }
                    }

                    DataTable dt = new DataTable();
                    try
                    {
                        da.Fill(dt);
                        da.SelectCommand.Parameters.Clear();
                    }

                    catch (System.Exception E)
                    {
                        throw new Exception("查询SQL语句失败！SQL语句为" + strSql + "" + E.ToString());
                    }
                    return dt;
                }
            }
		}



        /// <summary>
        /// Same as GetTableWithParameters, but it runs on the caller's connection and leaves that
        /// connection's open state as it found it.
        /// </summary>
        public DataTable GetTableOnConnectionWithParameters(object trans, string strSql, object CommandParameters)
        {
            using (SqlDataAdapter da = new SqlDataAdapter(strSql, (SqlConnection)trans))
            {
                SqlParameter[] cParms = (SqlParameter[])CommandParameters;
                da.SelectCommand.Parameters.Clear();
                for (int i = 0; i < cParms.Length; i++)
                {
                    if (cParms[i] != null)
                    {
                        da.SelectCommand.Parameters.Add(cParms[i]);
                    }
                }
                DataTable dt = new DataTable();
                try
                {
                    da.Fill(dt);
                    da.SelectCommand.Parameters.Clear();
                }

                catch (System.Exception E)
                {
                    throw new Exception("查询SQL语句失败！SQL语句为" + strSql + "" + E.ToString());
                }
                return dt;
            }
        }



		/// <summary>
		/// exesqldv,返回datatable
		/// </summary>
		/// <param name="ConnectionString"></param>
		/// <param name="strSql"></param>
		/// <param name="CommandParameters"></param>
		/// <returns></returns>
        public DataTable GetTableFromConnectionStringWithParameters(string ConnectionString, string strSql, object CommandParameters)
        {
            // Same as GetTableWithParameters, but it connects with the argument string.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                using (SqlDataAdapter da = new SqlDataAdapter(strSql, conn))
                {
                    SqlParameter[] cParms = (SqlParameter[])CommandParameters;
                    da.SelectCommand.Parameters.Clear();
                    for (int i = 0; i < cParms.Length; i++)
                    {
                        if (cParms[i] != null)
                        {
                            da.SelectCommand.Parameters.Add(cParms[i]);
                        }
                    }
                    DataTable dt = new DataTable();
                    try
                    {
                        da.Fill(dt);
                        da.SelectCommand.Parameters.Clear();
                    }

                    catch (System.Exception E)
                    {
                        throw new Exception("查询SQL语句失败！SQL语句为" + strSql + "" + E.ToString());
                    }
                    return dt;
                }
            }
		}

        /// <summary>
        /// Returns the first column of the first row as text. Fill sits outside try, so query
        /// errors propagate unwrapped.
        /// </summary>
        public string GetString(string strSql)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                using (SqlDataAdapter da = new SqlDataAdapter(strSql, conn))
                {
                    DataTable dt = new DataTable();

                    da.Fill(dt);
                    DataView dataView = dt.DefaultView;

                    try
                    {
                        // With zero rows, dataView[0] throws and the method returns an empty
                        // string. A DBNull cell also converts to an empty string, so an empty
                        // result and SQL NULL look the same.
                        return Convert.ToString(dataView[0][0]);
                    }
                    catch (System.Exception E1)
                    {
                        return "";
                    }
                }
            }
		}
        /// <summary>
        /// 直接返回value而不是datatable的方法
        /// </summary>
        public string GetStringFromConnectionString(string ConnectionString, string strSql)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                using (SqlDataAdapter da = new SqlDataAdapter(strSql, conn))
                {
                    DataTable dt = new DataTable();

                    da.Fill(dt);
                    DataView dataView = dt.DefaultView;
                  
                    try
                    {
                        // Same reading rules as GetString, but it connects with the argument
                        // string.
                        return Convert.ToString(dataView[0][0]);
                    }
                    catch (System.Exception E1)
                    {
                        return "";
                    }
                }
            }
		}

        /// <summary>
        /// Integer counterpart of GetString: converts the first cell with Convert.ToInt32, and Fill
        /// errors propagate unwrapped.
        /// </summary>
        public int GetInt(string strSql)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                using (SqlDataAdapter da = new SqlDataAdapter(strSql, conn))
                {
                    DataTable dt = new DataTable();

                    da.Fill(dt);
                    DataView dataView = dt.DefaultView;

                    try
                    {
                        // Any failure here returns 0: zero rows, a DBNull cell or text such as
                        // "abc" all give 0, the same as a real 0. A decimal 3.7 becomes 4, and 2.5
                        // becomes 2, because Convert.ToInt32 rounds halves to even.
                        return Convert.ToInt32(dataView[0][0]);
                    }
                    catch (System.Exception E1)
                    {
                        return 0;
                    }
                }
            }
		}
        public int GetIntFromConnectionString(string ConnectionString, string strSql)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                using (SqlDataAdapter da = new SqlDataAdapter(strSql, conn))
                {
                    DataTable dt = new DataTable();

                    da.Fill(dt);
                    DataView dataView = dt.DefaultView;
                    try
                    {
                        // Same conversion and fallback rules as GetInt, but it connects with the
                        // argument string.
                        return Convert.ToInt32(dataView[0][0]);
                    }
                    catch (System.Exception E1)
                    {
                        return 0;
                    }
                }
            }
		}

        #endregion
    }
}
