/*
 * Wraps System.Data.OracleClient behind one class that holds a connection string and a single
 * shared OracleConnection for stored-procedure calls. Stored procedures go through CreateCommand
 * or CreateAdapter. These use the shared connection, add the caller's parameters, then add one
 * Int32 return-value parameter. The SQL-text methods do one of three things: build and dispose a
 * connection per call from the stored string, do the same from a string the caller passes, or run
 * on a connection object the caller owns. Results come back as a disconnected DataTable, its
 * DefaultView, or the first cell of the result. Most SQL-text methods rethrow failures as a plain
 * Exception whose message holds the SQL text and the original exception's text.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OracleClient;
using System.Runtime.CompilerServices;

namespace DataAccess2
{
	internal class OracleDatabase : IDisposable
	{
		/// <summary>
		/// The shared connection for stored-procedure calls. OpenConnection, FillView and
		/// FillViewWithParams create it lazily. CloseConnection closes it but keeps the object.
		/// Dispose is the only place that sets it back to null.
		/// </summary>
		private OracleConnection connection = null;

		/// <summary>
		/// Read only when OpenConnection creates a new shared connection and by the SQL-text
		/// methods that do not take their own connection string. Changing it has no effect on a
		/// shared connection that already exists.
		/// </summary>
		private string connectionString;

		public string ConnectionString
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return connectionString;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// An argument equal to whypibP9yf(155) is not stored as given. The setter stores
				// the AppSettings entry keyed by whypibP9yf(23542) instead. Any other value, null
				// included, is stored unchanged.
				if (value == Resources.StringLookup.whypibP9yf(155))
				{
					connectionString = ConfigurationManager.AppSettings[Resources.StringLookup.whypibP9yf(23542)];
				}
				else
				{
					connectionString = value;
				}
			}
		}

		/// <summary>
		/// A caller may assign its own connection here. OpenConnection and the FillView methods
		/// then use it as it is and ignore connectionString until Dispose clears the field.
		/// </summary>
		public OracleConnection Connection
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return connection;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				connection = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleDatabase()
		{
			Bootstrap.Bootstrapper.MaHaHpIzkfyJ8();
			// This first assignment is always replaced by the AppSettings lookup on the next line.
			// If that key is missing, AppSettings returns null and the field ends up null.
			connectionString = Resources.StringLookup.whypibP9yf(160);
			connectionString = ConfigurationManager.AppSettings[Resources.StringLookup.whypibP9yf(23578)];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleDatabase(string connString)
		{
			Bootstrap.Bootstrapper.MaHaHpIzkfyJ8();
			connectionString = Resources.StringLookup.whypibP9yf(156);
			// Assigning through the property rather than the field runs the setter's check. The
			// value from whypibP9yf(156) above therefore survives only until this line.
			ConnectionString = connString;
		}

		/// <summary>
		/// Runs a stored procedure with no caller parameters and returns its Int32 return value.
		/// The return-value parameter that CreateCommand appends is filled once ExecuteNonQuery
		/// completes, so it can still be read after the connection is closed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int ExecuteProcedureReturn(string procedureName)
		{
			OracleCommand command = CreateCommand(procedureName, null);
			command.ExecuteNonQuery();
			// This closes the connection but leaves the field set, so the next OpenConnection
			// reopens the same object.
			CloseConnection();
			// The cast unboxes, so it needs the parameter's Value to be a boxed int. Any other
			// type, or DBNull, throws InvalidCastException.
			return (int)command.Parameters[Resources.StringLookup.whypibP9yf(23614)].Value;
		}

		/// <summary>
		/// Same flow as ExecuteProcedureReturn, but the caller's parameters are added to the
		/// command first. Output parameters among them can be read back from the same
		/// OracleParameter objects after this returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int ExecuteProcedureReturnWithParams(string procedureName, OracleParameter[] parameters)
		{
			OracleCommand command = CreateCommand(procedureName, parameters);
			command.ExecuteNonQuery();
			CloseConnection();
			return (int)command.Parameters[Resources.StringLookup.whypibP9yf(23640)].Value;
		}

		/// <summary>
		/// The reader is handed to the caller still open on the shared connection. Until the caller
		/// closes it, that connection is busy.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExecuteReader(string procedureName, out OracleDataReader reader)
		{
			OracleCommand command = CreateCommand(procedureName, null);
			// With CommandBehavior.CloseConnection, closing the reader closes the shared
			// connection. The object stays in the field, and the next OpenConnection reopens it.
			reader = command.ExecuteReader(CommandBehavior.CloseConnection);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExecuteReaderWithParams(string procedureName, OracleParameter[] parameters, out OracleDataReader reader)
		{
			OracleCommand command = CreateCommand(procedureName, parameters);
			reader = command.ExecuteReader(CommandBehavior.CloseConnection);
		}

		/// <summary>
		/// Fills a DataTable from a stored procedure without using CreateCommand, so no
		/// return-value parameter is added here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FillView(string procedureName, out DataView view)
		{
			// When no shared connection exists, this builds one from the AppSettings entry keyed
			// by whypibP9yf(23666), not from connectionString. The new connection is then kept in
			// the field for later calls.
			if (connection == null)
			{
				connection = new OracleConnection(ConfigurationManager.AppSettings[Resources.StringLookup.whypibP9yf(23666)]);
			}
			// The adapter opens a closed connection for Fill and closes it again afterwards. The
			// shared connection is therefore left in the state it was found in.
			OracleDataAdapter adapter = new OracleDataAdapter(procedureName, connection);
			adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
			DataTable table = new DataTable();
			adapter.Fill(table);
			view = table.DefaultView;
		}

		/// <summary>
		/// Unlike FillView, the command is built by CreateAdapter. That adds the caller's
		/// parameters and then the Int32 return-value parameter before Fill runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FillViewWithParams(string procedureName, OracleParameter[] parameters, out DataView view)
		{
			if (connection == null)
			{
				connection = new OracleConnection(ConfigurationManager.AppSettings[Resources.StringLookup.whypibP9yf(23702)]);
			}
			OracleDataAdapter adapter = CreateAdapter(procedureName, parameters);
			DataTable table = new DataTable();
			adapter.Fill(table);
			view = table.DefaultView;
		}

		/// <summary>
		/// Builds a stored-procedure command on the shared connection, opening it first through
		/// OpenConnection. The caller's parameters are added in array order, and one Int32
		/// return-value parameter goes last. A null array adds nothing but the return-value
		/// parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private OracleCommand CreateCommand(string procedureName, OracleParameter[] parameters)
		{
			OracleCommand command = null;
			OracleParameter parameter = default(OracleParameter);
			// Everything that builds the command runs only when FJFpshJLXt(164) returns false.
			if (!Resources.StringLookup.FJFpshJLXt(164))
			{
				OpenConnection();
				command = new OracleCommand(procedureName, connection);
				command.CommandType = CommandType.StoredProcedure;
				if (parameters != null)
				{
					OracleParameter[] list = parameters;
					for (int i = 0; i < list.Length; i++)
					{
						parameter = list[i];
						command.Parameters.Add(parameter);
					}
				}
			}
			// The arguments are name, OracleType.Int32, size 4, ReturnValue direction, not
			// nullable, precision 0, scale 0, no source column, DataRowVersion.Default and a null
			// initial value.
			command.Parameters.Add(new OracleParameter(Resources.StringLookup.whypibP9yf(23738), OracleType.Int32, 4, ParameterDirection.ReturnValue, false, 0, 0, string.Empty, DataRowVersion.Default, null));
			return command;
		}

		/// <summary>
		/// Like CreateCommand, but it builds an adapter whose SelectCommand receives the
		/// parameters. It does not open the connection itself; Fill does that.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private OracleDataAdapter CreateAdapter(string procedureName, OracleParameter[] parameters)
		{
			OracleDataAdapter adapter = null;
			OracleParameter parameter = default(OracleParameter);
			if (!Resources.StringLookup.FJFpshJLXt(168))
			{
				adapter = new OracleDataAdapter(procedureName, connection);
				adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
				if (parameters != null)
				{
					OracleParameter[] list = parameters;
					for (int i = 0; i < list.Length; i++)
					{
						parameter = list[i];
						adapter.SelectCommand.Parameters.Add(parameter);
					}
				}
			}
			// This return-value parameter is added after the caller's parameters. It uses the same
			// settings as in CreateCommand and the name from whypibP9yf(23764).
			adapter.SelectCommand.Parameters.Add(new OracleParameter(Resources.StringLookup.whypibP9yf(23764), OracleType.Int32, 4, ParameterDirection.ReturnValue, false, 0, 0, string.Empty, DataRowVersion.Default, null));
			return adapter;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleParameter CreateInputParameter(string name, OracleType type, int size, object value)
		{
			return CreateParameter(name, type, size, ParameterDirection.Input, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleParameter CreateOutputParameter(string name, OracleType type, int size)
		{
			return CreateParameter(name, type, size, ParameterDirection.Output, null);
		}

		/// <summary>
		/// CreateInputParameter and CreateOutputParameter both funnel into this method. They differ
		/// only in direction and in whether a value is passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleParameter CreateParameter(string name, OracleType type, int size, ParameterDirection direction, object value)
		{
			OracleParameter parameter;
			// A size of zero or less selects the constructor without a size. For example, size 0
			// with OracleType.Int32 gives a parameter whose size is left to the provider.
			if (size > 0)
			{
				parameter = new OracleParameter(name, type, size);
			}
			else
			{
				parameter = new OracleParameter(name, type);
			}
			parameter.Direction = direction;
			// Value is skipped only for an Output parameter with a null value, which is the case
			// for every CreateOutputParameter call. An Input parameter with null still gets Value
			// set to null.
			if (direction != ParameterDirection.Output || value != null)
			{
				parameter.Value = value;
			}
			return parameter;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenConnection()
		{
			// A connection is created only when none exists yet. An existing one is opened again
			// when it is not open.
			if (connection == null)
			{
				connection = new OracleConnection(connectionString);
			}
			if (connection.State != ConnectionState.Open)
				connection.Open();
		}

		/// <summary>
		/// Closes without discarding the object, so the next OpenConnection reuses it with its
		/// existing connection string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CloseConnection()
		{
			if (connection != null)
				connection.Close();
		}

		/// <summary>
		/// Setting the field to null after disposing means the next OpenConnection builds a new
		/// connection from connectionString. FillView and FillViewWithParams build it from their
		/// AppSettings entries instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			if (connection != null)
			{
				connection.Dispose();
				connection = null;
			}
		}

		/// <summary>
		/// Runs a SQL statement on a connection created from connectionString and disposed before
		/// returning. It runs only when FJFpshJLXt(172) returns true; otherwise the call does
		/// nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExecuteNonQuery(string sql)
		{
			if (Resources.StringLookup.FJFpshJLXt(172))
			{
				using (OracleConnection conn = new OracleConnection(connectionString))
				{
					using (OracleCommand command = new OracleCommand(sql, conn))
					{
						try
						{
							if (conn.State != ConnectionState.Open)
								conn.Open();
							command.ExecuteNonQuery();
						}
						catch (Exception ex)
						{
							// The new Exception has no InnerException. Its message is
							// whypibP9yf(23790), the SQL text, whypibP9yf(23810) and the full text
							// of the original exception. Callers catching OracleException will not
							// see one here.
							throw new Exception(Resources.StringLookup.whypibP9yf(23790) + sql + Resources.StringLookup.whypibP9yf(23810) + ex.ToString());
						}
						finally
						{
							command.Dispose();
							conn.Close();
							conn.Dispose();
						}
					}
				}
			}
		}

		/// <summary>
		/// Same per-call connection as ExecuteNonQuery, but it returns without doing anything when
		/// FJFpshJLXt(176) is true. This is the reverse sense of the check used there.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExecuteCommandWithParams(string sql, object parameters)
		{
			if (Resources.StringLookup.FJFpshJLXt(176))
				return;
			using (OracleConnection conn = new OracleConnection(connectionString))
			{
				using (OracleCommand command = new OracleCommand(sql, conn))
				{
					try
					{
						if (conn.State != ConnectionState.Open)
							conn.Open();
						// The object must be an OracleParameter[]. Other types fail the cast
						// inside the try and are wrapped. Null entries in the array are skipped,
						// so a sparse array is allowed.
						OracleParameter[] list = (OracleParameter[])parameters;
						command.Parameters.Clear();
						for (int i = 0; i < list.Length; i++)
						{
							if (list[i] != null)
							{
								command.Parameters.Add(list[i]);
							}
						}
						command.ExecuteNonQuery();
						// Clearing after execution detaches the caller's OracleParameter objects
						// from this command. An OracleParameter can belong to only one parameter
						// collection, so this lets the caller add the same objects to another
						// command.
						command.Parameters.Clear();
					}
					catch (Exception ex)
					{
						throw new Exception(Resources.StringLookup.whypibP9yf(23830) + sql + Resources.StringLookup.whypibP9yf(23850) + ex.ToString());
					}
					finally
					{
						command.Dispose();
						conn.Close();
						conn.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Runs on a connection the caller passes as an object, cast to OracleConnection. It opens
		/// that connection if needed but only disposes the command, so the connection is left open
		/// for the caller to close.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExecuteOnConnection(object connectionObject, string sql)
		{
			if (Resources.StringLookup.FJFpshJLXt(180))
			{
				OracleConnection conn = (OracleConnection)connectionObject;
				using (OracleCommand command = new OracleCommand(sql, conn))
				{
					try
					{
						// The command was built on conn, so command.Connection is the same object
						// being opened here.
						if (conn.State != ConnectionState.Open)
							command.Connection.Open();
						command.ExecuteNonQuery();
					}
					catch (Exception ex)
					{
						throw new Exception(Resources.StringLookup.whypibP9yf(23870) + sql + Resources.StringLookup.whypibP9yf(23882) + ex.ToString());
					}
					finally
					{
						command.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Same as ExecuteNonQuery, except that the connection is built from connString rather than
		/// the stored connection string. It is gated by FJFpshJLXt(184) being true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExecuteWithConnectionString(string connString, string sql)
		{
			if (Resources.StringLookup.FJFpshJLXt(184))
			{
				using (OracleConnection conn = new OracleConnection(connString))
				{
					using (OracleCommand command = new OracleCommand(sql, conn))
					{
						try
						{
							if (conn.State != ConnectionState.Open)
								command.Connection.Open();
							command.ExecuteNonQuery();
						}
						catch (Exception ex)
						{
							throw new Exception(Resources.StringLookup.whypibP9yf(23902) + sql + Resources.StringLookup.whypibP9yf(23914) + ex.ToString());
						}
						finally
						{
							command.Dispose();
							conn.Close();
							conn.Dispose();
						}
					}
				}
			}
		}

		/// <summary>
		/// Combines a per-call connection from connString with the parameter handling of
		/// ExecuteCommandWithParams. It runs only when FJFpshJLXt(188) returns true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExecuteWithConnectionStringAndParams(string connString, string sql, object parameters)
		{
			if (Resources.StringLookup.FJFpshJLXt(188))
			{
				using (OracleConnection conn = new OracleConnection(connString))
				{
					using (OracleCommand command = new OracleCommand(sql, conn))
					{
						try
						{
							OracleParameter[] list = (OracleParameter[])parameters;
							if (conn.State != ConnectionState.Open)
								command.Connection.Open();
							command.Parameters.Clear();
							for (int i = 0; i < list.Length; i++)
							{
								if (list[i] != null)
								{
									command.Parameters.Add(list[i]);
								}
							}
							command.ExecuteNonQuery();
							command.Parameters.Clear();
						}
						catch (Exception ex)
						{
							throw new Exception(Resources.StringLookup.whypibP9yf(23934) + sql + Resources.StringLookup.whypibP9yf(23954) + ex.ToString());
						}
						finally
						{
							command.Dispose();
							conn.Close();
							conn.Dispose();
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs parameterized SQL on a caller-owned connection and leaves it open. It returns early
		/// when FJFpshJLXt(192) is true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExecuteOnConnectionWithParams(object connectionObject, string sql, object parameters)
		{
			if (Resources.StringLookup.FJFpshJLXt(192))
				return;
			OracleConnection conn = (OracleConnection)connectionObject;
			using (OracleCommand command = new OracleCommand(sql, conn))
			{
				// This open happens before the try. A failure to open therefore reaches the caller
				// as the provider's own exception, not wrapped with the SQL text.
				if (conn.State != ConnectionState.Open)
					conn.Open();
				try
				{
					OracleParameter[] list = (OracleParameter[])parameters;
					command.Parameters.Clear();
					for (int i = 0; i < list.Length; i++)
					{
						if (list[i] != null)
						{
							command.Parameters.Add(list[i]);
						}
					}
					command.ExecuteNonQuery();
					command.Parameters.Clear();
				}
				catch (Exception ex)
				{
					throw new Exception(Resources.StringLookup.whypibP9yf(23974) + sql + Resources.StringLookup.whypibP9yf(23994) + ex.ToString());
				}
				finally
				{
					command.Dispose();
				}
			}
		}

		/// <summary>
		/// Runs a query on a per-call connection from connectionString, which Fill opens and
		/// closes. The DataTable is disconnected, so its DefaultView stays usable after the
		/// connection is disposed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataView QueryView(string sql)
		{
			using (OracleConnection conn = new OracleConnection(connectionString))
			{
				using (OracleDataAdapter adapter = new OracleDataAdapter(sql, conn))
				{
					DataTable table = new DataTable();
					try
					{
						adapter.Fill(table);
					}
					catch (Exception ex)
					{
						throw new Exception(Resources.StringLookup.whypibP9yf(24014) + sql + Resources.StringLookup.whypibP9yf(24034) + ex.ToString());
					}
					return table.DefaultView;
				}
			}
		}

		/// <summary>
		/// Fills a DataTable from parameterized SQL on a per-call connection and returns its
		/// DefaultView. The parameters are cast from object, and null entries are skipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataView QueryViewWithParams(string sql, object parameters)
		{
			using (OracleConnection conn = new OracleConnection(connectionString))
			{
				using (OracleDataAdapter adapter = new OracleDataAdapter(sql, conn))
				{
					OracleParameter[] list = (OracleParameter[])parameters;
					adapter.SelectCommand.Parameters.Clear();
					int i = 0;
					for (; i < list.Length; i++)
					{
						if (list[i] != null)
						{
							adapter.SelectCommand.Parameters.Add(list[i]);
						}
					}
					DataTable table = new DataTable();
					try
					{
						adapter.Fill(table);
						// Clearing after Fill releases the caller's parameter objects from this
						// adapter's command so they can be reused elsewhere.
						adapter.SelectCommand.Parameters.Clear();
					}
					catch (Exception ex)
					{
						throw new Exception(Resources.StringLookup.whypibP9yf(24054) + sql + Resources.StringLookup.whypibP9yf(24074) + ex.ToString());
					}
					return table.DefaultView;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataView QueryViewOnConnection(string connString, string sql)
		{
			using (OracleConnection conn = new OracleConnection(connString))
			{
				using (OracleDataAdapter adapter = new OracleDataAdapter(sql, conn))
				{
					DataTable table = new DataTable();
					try
					{
						adapter.Fill(table);
					}
					catch (Exception ex)
					{
						throw new Exception(Resources.StringLookup.whypibP9yf(24094) + sql + Resources.StringLookup.whypibP9yf(24114) + ex.ToString());
					}
					return table.DefaultView;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataView QueryViewOnConnectionWithParams(string connString, string sql, object parameters)
		{
			using (OracleConnection conn = new OracleConnection(connString))
			{
				using (OracleDataAdapter adapter = new OracleDataAdapter(sql, conn))
				{
					OracleParameter[] list = (OracleParameter[])parameters;
					adapter.SelectCommand.Parameters.Clear();
					int i = 0;
					for (; i < list.Length; i++)
					{
						if (list[i] != null)
						{
							adapter.SelectCommand.Parameters.Add(list[i]);
						}
					}
					DataTable table = new DataTable();
					try
					{
						adapter.Fill(table);
						adapter.SelectCommand.Parameters.Clear();
					}
					catch (Exception ex)
					{
						throw new Exception(Resources.StringLookup.whypibP9yf(24134) + sql + Resources.StringLookup.whypibP9yf(24154) + ex.ToString());
					}
					return table.DefaultView;
				}
			}
		}

		/// <summary>
		/// The adapter uses the caller's connection. Fill opens it only if closed and then restores
		/// that state. An already open connection is left open, and no connection is disposed here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataView QueryViewFromConnection(object connectionObject, string sql)
		{
			using (OracleDataAdapter adapter = new OracleDataAdapter(sql, (OracleConnection)connectionObject))
			{
				DataTable table = new DataTable();
				try
				{
					adapter.Fill(table);
				}
				catch (Exception ex)
				{
					throw new Exception(Resources.StringLookup.whypibP9yf(24174) + sql + Resources.StringLookup.whypibP9yf(24194) + ex.ToString());
				}
				return table.DefaultView;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataView QueryViewFromConnectionWithParams(object connectionObject, string sql, object parameters)
		{
			using (OracleDataAdapter adapter = new OracleDataAdapter(sql, (OracleConnection)connectionObject))
			{
				OracleParameter[] list = (OracleParameter[])parameters;
				adapter.SelectCommand.Parameters.Clear();
				int i = 0;
				for (; i < list.Length; i++)
				{
					if (list[i] != null)
					{
						adapter.SelectCommand.Parameters.Add(list[i]);
					}
				}
				DataTable table = new DataTable();
				try
				{
					adapter.Fill(table);
					adapter.SelectCommand.Parameters.Clear();
				}
				catch (Exception ex)
				{
					throw new Exception(Resources.StringLookup.whypibP9yf(24214) + sql + Resources.StringLookup.whypibP9yf(24226) + ex.ToString());
				}
				return table.DefaultView;
			}
		}

		/// <summary>
		/// Same as QueryView but returns the DataTable itself. The QueryTable overloads below
		/// mirror the QueryView overloads one for one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable QueryTable(string sql)
		{
			using (OracleConnection conn = new OracleConnection(connectionString))
			{
				using (OracleDataAdapter adapter = new OracleDataAdapter(sql, conn))
				{
					DataTable table = new DataTable();
					try
					{
						adapter.Fill(table);
					}
					catch (Exception ex)
					{
						throw new Exception(Resources.StringLookup.whypibP9yf(24246) + sql + Resources.StringLookup.whypibP9yf(24266) + ex.ToString());
					}
					return table;
				}
			}
		}

		/// <summary>
		/// Works on a caller-owned connection, as QueryViewFromConnection does. The connection's
		/// open or closed state is the same after the call as before.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable QueryTableFromConnection(object connectionObject, string sql)
		{
			using (OracleDataAdapter adapter = new OracleDataAdapter(sql, (OracleConnection)connectionObject))
			{
				DataTable table = new DataTable();
				try
				{
					adapter.Fill(table);
				}
				catch (Exception ex)
				{
					throw new Exception(Resources.StringLookup.whypibP9yf(24286) + sql + Resources.StringLookup.whypibP9yf(24306) + ex.ToString());
				}
				return table;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable QueryTableOnConnection(string connString, string sql)
		{
			using (OracleConnection conn = new OracleConnection(connString))
			{
				using (OracleDataAdapter adapter = new OracleDataAdapter(sql, conn))
				{
					DataTable table = new DataTable();
					try
					{
						adapter.Fill(table);
					}
					catch (Exception ex)
					{
						throw new Exception(Resources.StringLookup.whypibP9yf(24326) + sql + Resources.StringLookup.whypibP9yf(24346) + ex.ToString());
					}
					return table;
				}
			}
		}

		/// <summary>
		/// Parameters are attached before Fill and cleared after a successful Fill, as in
		/// QueryViewWithParams.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable QueryTableWithParams(string sql, object parameters)
		{
			using (OracleConnection conn = new OracleConnection(connectionString))
			{
				using (OracleDataAdapter adapter = new OracleDataAdapter(sql, conn))
				{
					OracleParameter[] list = (OracleParameter[])parameters;
					adapter.SelectCommand.Parameters.Clear();
					int i = 0;
					for (; i < list.Length; i++)
					{
						if (list[i] != null)
						{
							adapter.SelectCommand.Parameters.Add(list[i]);
						}
					}
					DataTable table = new DataTable();
					try
					{
						adapter.Fill(table);
						adapter.SelectCommand.Parameters.Clear();
					}
					catch (Exception ex)
					{
						throw new Exception(Resources.StringLookup.whypibP9yf(24366) + sql + Resources.StringLookup.whypibP9yf(24378) + ex.ToString());
					}
					return table;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable QueryTableFromConnectionWithParams(object connectionObject, string sql, object parameters)
		{
			using (OracleDataAdapter adapter = new OracleDataAdapter(sql, (OracleConnection)connectionObject))
			{
				OracleParameter[] list = (OracleParameter[])parameters;
				adapter.SelectCommand.Parameters.Clear();
				int i = 0;
				for (; i < list.Length; i++)
				{
					if (list[i] != null)
					{
						adapter.SelectCommand.Parameters.Add(list[i]);
					}
				}
				DataTable table = new DataTable();
				try
				{
					adapter.Fill(table);
					adapter.SelectCommand.Parameters.Clear();
				}
				catch (Exception ex)
				{
					throw new Exception(Resources.StringLookup.whypibP9yf(24398) + sql + Resources.StringLookup.whypibP9yf(24410) + ex.ToString());
				}
				return table;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable QueryTableOnConnectionWithParams(string connString, string sql, object parameters)
		{
			using (OracleConnection conn = new OracleConnection(connString))
			{
				using (OracleDataAdapter adapter = new OracleDataAdapter(sql, conn))
				{
					OracleParameter[] list = (OracleParameter[])parameters;
					adapter.SelectCommand.Parameters.Clear();
					int i = 0;
					for (; i < list.Length; i++)
					{
						if (list[i] != null)
						{
							adapter.SelectCommand.Parameters.Add(list[i]);
						}
					}
					DataTable table = new DataTable();
					try
					{
						adapter.Fill(table);
						adapter.SelectCommand.Parameters.Clear();
					}
					catch (Exception ex)
					{
						throw new Exception(Resources.StringLookup.whypibP9yf(24430) + sql + Resources.StringLookup.whypibP9yf(24440) + ex.ToString());
					}
					return table;
				}
			}
		}

		/// <summary>
		/// Returns the first column of the first row as a string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string QueryScalarString(string sql)
		{
			using (OracleConnection conn = new OracleConnection(connectionString))
			{
				using (OracleDataAdapter adapter = new OracleDataAdapter(sql, conn))
				{
					DataTable table = new DataTable();
					// Fill sits outside the try, so database errors propagate as thrown. Only
					// reading and converting the cell is wrapped with the SQL text.
					adapter.Fill(table);
					DataView view = table.DefaultView;
					try
					{
						// An empty result makes view[0] throw, and that error is wrapped with the
						// SQL text. A DBNull cell converts to an empty string rather than null.
						return Convert.ToString(view[0][0]);
					}
					catch (Exception ex)
					{
						throw new Exception(Resources.StringLookup.whypibP9yf(24460) + sql + Resources.StringLookup.whypibP9yf(24472) + ex.ToString());
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string QueryScalarStringOnConnection(string connString, string sql)
		{
			using (OracleConnection conn = new OracleConnection(connString))
			{
				using (OracleDataAdapter adapter = new OracleDataAdapter(sql, conn))
				{
					DataTable table = new DataTable();
					adapter.Fill(table);
					DataView view = table.DefaultView;
					try
					{
						return Convert.ToString(view[0][0]);
					}
					catch (Exception ex)
					{
						throw new Exception(Resources.StringLookup.whypibP9yf(24490) + sql + Resources.StringLookup.whypibP9yf(24502) + ex.ToString());
					}
				}
			}
		}

		/// <summary>
		/// Returns the first column of the first row converted to int.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int QueryScalarInt(string sql)
		{
			using (OracleConnection conn = new OracleConnection(connectionString))
			{
				using (OracleDataAdapter adapter = new OracleDataAdapter(sql, conn))
				{
					DataTable table = new DataTable();
					adapter.Fill(table);
					DataView view = table.DefaultView;
					try
					{
						// A DBNull cell throws InvalidCastException and a value outside Int32
						// range throws OverflowException; both are wrapped. A decimal cell is
						// rounded to even, so 2.5 gives 2 and 3.5 gives 4.
						return Convert.ToInt32(view[0][0]);
					}
					catch (Exception ex)
					{
						throw new Exception(Resources.StringLookup.whypibP9yf(24520) + sql + Resources.StringLookup.whypibP9yf(24532) + ex.ToString());
					}
				}
			}
		}

		/// <summary>
		/// Same conversion rules as QueryScalarInt, but the per-call connection is built from
		/// connString.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int QueryScalarIntOnConnection(string connString, string sql)
		{
			using (OracleConnection conn = new OracleConnection(connString))
			{
				using (OracleDataAdapter adapter = new OracleDataAdapter(sql, conn))
				{
					DataTable table = new DataTable();
					adapter.Fill(table);
					DataView view = table.DefaultView;
					try
					{
						return Convert.ToInt32(view[0][0]);
					}
					catch (Exception ex)
					{
						throw new Exception(Resources.StringLookup.whypibP9yf(24550) + sql + Resources.StringLookup.whypibP9yf(24562) + ex.ToString());
					}
				}
			}
		}
	}
}
