// Stands in for Microsoft.Practices.EnterpriseLibrary.Data.Database and GenericDatabase (Enterprise
// Library's data access block, as the callers use it, with the suite's own ExecuteDataView): commands
// and parameters are made by the provider's DbProviderFactory, and every Execute call opens its own
// connection (or uses the transaction's) and hands the work on to ADO.NET.
using System;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public abstract class Database
    {
        private readonly string connectionString;
        private readonly DbProviderFactory dbProviderFactory;

        protected Database(string connectionString, DbProviderFactory dbProviderFactory)
        {
            if (string.IsNullOrEmpty(connectionString)) throw new ArgumentException("connectionString");
            if (dbProviderFactory == null) throw new ArgumentNullException("dbProviderFactory");
            this.connectionString = connectionString;
            this.dbProviderFactory = dbProviderFactory;
        }

        public string ConnectionString { get { return connectionString; } }

        public DbProviderFactory DbProviderFactory { get { return dbProviderFactory; } }

        /// <summary>A new, closed connection on the connection string.</summary>
        public virtual DbConnection CreateConnection()
        {
            DbConnection connection = dbProviderFactory.CreateConnection();
            connection.ConnectionString = ConnectionString;
            return connection;
        }

        public virtual DbCommand GetSqlStringCommand(string query)
        {
            return CreateCommand(CommandType.Text, query);
        }

        public virtual DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            return CreateCommand(CommandType.StoredProcedure, storedProcedureName);
        }

        /// <summary>Parameter values are not derived from the procedure here; none may be given.</summary>
        public virtual DbCommand GetStoredProcCommand(string storedProcedureName, params object[] parameterValues)
        {
            if (parameterValues != null && parameterValues.Length > 0)
                throw new NotSupportedException("Parameter discovery is not supported; add the parameters by name.");
            return GetStoredProcCommand(storedProcedureName);
        }

        private DbCommand CreateCommand(CommandType type, string text)
        {
            DbCommand command = dbProviderFactory.CreateCommand();
            command.CommandType = type;
            command.CommandText = text;
            return command;
        }

        /// <summary>The name as the provider writes it in a command's parameter list.</summary>
        public virtual string BuildParameterName(string name)
        {
            return name;
        }

        public virtual void AddParameter(DbCommand command, string name, DbType dbType, int size, ParameterDirection direction, bool nullable, byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = BuildParameterName(name);
            parameter.DbType = dbType;
            parameter.Size = size;
            parameter.Direction = direction;
            parameter.IsNullable = nullable;
            ((IDbDataParameter)parameter).Precision = precision;
            ((IDbDataParameter)parameter).Scale = scale;
            parameter.SourceColumn = sourceColumn;
            parameter.SourceVersion = sourceVersion;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        public void AddParameter(DbCommand command, string name, DbType dbType, ParameterDirection direction, string sourceColumn, DataRowVersion sourceVersion, object value)
        {
            AddParameter(command, name, dbType, 0, direction, false, 0, 0, sourceColumn, sourceVersion, value);
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            AddParameter(command, name, dbType, ParameterDirection.Input, string.Empty, DataRowVersion.Default, value);
        }

        public void AddOutParameter(DbCommand command, string name, DbType dbType, int size)
        {
            AddParameter(command, name, dbType, size, ParameterDirection.Output, true, 0, 0, string.Empty, DataRowVersion.Default, DBNull.Value);
        }

        public virtual int ExecuteNonQuery(DbCommand command)
        {
            using (DbConnection connection = OpenConnection(command))
                return command.ExecuteNonQuery();
        }

        public virtual int ExecuteNonQuery(DbCommand command, DbTransaction transaction)
        {
            Enlist(command, transaction);
            return command.ExecuteNonQuery();
        }

        public virtual object ExecuteScalar(DbCommand command)
        {
            using (DbConnection connection = OpenConnection(command))
                return command.ExecuteScalar();
        }

        /// <summary>The reader closes its connection when it is closed.</summary>
        public virtual IDataReader ExecuteReader(DbCommand command)
        {
            DbConnection connection = OpenConnection(command);
            try
            {
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                connection.Close();
                throw;
            }
        }

        public virtual DataSet ExecuteDataSet(DbCommand command)
        {
            using (DbConnection connection = OpenConnection(command))
                return Fill(command);
        }

        public virtual DataSet ExecuteDataSet(DbCommand command, DbTransaction transaction)
        {
            Enlist(command, transaction);
            return Fill(command);
        }

        /// <summary>The first table of the command's result, as a view.</summary>
        public virtual DataView ExecuteDataView(DbCommand command)
        {
            return ExecuteDataSet(command).Tables[0].DefaultView;
        }

        public DbDataAdapter GetDataAdapter()
        {
            return dbProviderFactory.CreateDataAdapter();
        }

        private DataSet Fill(DbCommand command)
        {
            DataSet dataSet = new DataSet();
            dataSet.Locale = System.Globalization.CultureInfo.InvariantCulture;
            using (DbDataAdapter adapter = GetDataAdapter())
            {
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);
            }
            return dataSet;
        }

        private DbConnection OpenConnection(DbCommand command)
        {
            DbConnection connection = CreateConnection();
            connection.Open();
            command.Connection = connection;
            return connection;
        }

        private static void Enlist(DbCommand command, DbTransaction transaction)
        {
            command.Connection = transaction.Connection;
            command.Transaction = transaction;
        }
    }

    /// <summary>A Database for any ADO.NET provider, named by its factory.</summary>
    public class GenericDatabase : Database
    {
        public GenericDatabase(string connectionString, DbProviderFactory dbProviderFactory)
            : base(connectionString, dbProviderFactory)
        {
        }
    }
}
