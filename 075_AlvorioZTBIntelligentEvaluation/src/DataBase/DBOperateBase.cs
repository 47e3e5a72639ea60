/*
 * Wraps one ADO.NET connection chosen by provider (OLE DB for Access, SQLite, or SQL Server) and
 * runs raw SQL text on it. Its general Execute methods open the shared connection, dispatch on
 * DBProviderType to a provider-specific helper that casts the connection to its concrete class,
 * and close the connection in finally, so each call is a separate open and close cycle. The
 * provider helpers do not open or close the connection themselves. Results come back as a
 * DataView, as a scalar converted to int or string, or not at all for non-queries.
 */
using System;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Data.SqlClient;
namespace Alvorio.ZTBIntelligentEvaluation.DataBase
{
    public class DBOperateBase
    {
        private ProviderType _dbPrividerType;
        private string _connectionString = string.Empty;
        private IDbConnection connection;

        public DBOperateBase(string dbPath)
        {
            // A path such as a.db becomes Data Source=a.db. This constructor does not assign the
            // provider field, so it keeps its default value.
            _connectionString = "Data Source=" + dbPath;
            connection = new SQLiteConnection(_connectionString);
        }
        public DBOperateBase(string connectionString, ProviderType ProviderType)
        {
            _connectionString = connectionString;
            _dbPrividerType = ProviderType;

            // The provider decides which concrete connection class is created. Every later helper
            // casts Connection back to that same class, so the provider and the connection type
            // must agree.
            switch (DBProviderType)
            {
                case ProviderType.Access2007:
                    connection = new OleDbConnection(_connectionString);
                    break;
                case ProviderType.Sqlite:
                    connection = new SQLiteConnection(_connectionString);
                    break;
                case ProviderType.SqlClient:
                    connection = new SqlConnection(_connectionString);
                    break;
                case ProviderType.OracleClient:
                    break;
            }
        }
        public ProviderType DBProviderType
        {
            get
            {
                return _dbPrividerType;
            }
        }
        public string ConnectionString
        {
            get
            {
                return _connectionString;
            }
        }

        public IDbConnection Connection
        {
            get
            {
                return connection;
            }
        }
        public void OpenConn()
        {
            try
            {
                // Each Execute wrapper calls this first and calls CloseConn in finally, so the
                // connection stays open only for the length of one statement.
                connection.Open();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public void CloseConn()
        {
            try
            {
                connection.Close();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public DataView ExecuteDataView(string strSql)
        {
            try
            {
                OpenConn();
                // Providers without a case fall through to return null. The finally block still
                // closes the connection before either the result or an exception leaves the
                // method.
                switch (this.DBProviderType)
                {
                    case ProviderType.Access2007:
                        return this.ExecuteDataView_Access(strSql);
                    case ProviderType.Sqlite:
                        return this.ExecuteDataView_SQLite(strSql);
                    case ProviderType.SqlClient:
                        return this.ExecuteDataView_SQL(strSql);
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConn();
            }
        }
     
        public int ExecuteToInt(string strSql)
        {
            try
            {
                OpenConn();
                switch (this.DBProviderType)
                {
                    case ProviderType.Access2007:
                        return this.ExecuteToInt_Access(strSql);
                    case ProviderType.Sqlite:
                        return this.ExecuteToInt_SQLite(strSql);
                    case ProviderType.SqlClient:
                        return this.ExecuteToInt_SQL(strSql);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConn();
            }
            // Reached only when no provider case matched, in which case the method returns 0
            // instead of a query result.
            return 0;
        }
        public string ExecuteToString(string strSql)
        {
            try
            {
                OpenConn();
                switch (this.DBProviderType)
                {
                    case ProviderType.Access2007:
                        return this.ExecuteToString_Access(strSql);
                    case ProviderType.Sqlite:
                        return this.ExecuteToString_SQLite(strSql);
                    case ProviderType.SqlClient:
                        return this.ExecuteToString_SQL(strSql);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConn();
            }
            // Reached only for providers without a case. The matched helpers never return null,
            // because Convert.ToString turns a null scalar into an empty string.
            return null;
        }
        public void ExecuteNonQuery(string strSql)
        {
            try
            {
                OpenConn();
                // The SQLite and SQL Server statements run inline here rather than through helper
                // methods. The Access statement goes through ExecuteNoQuery_Access, and its
                // affected-row count is discarded.
                switch (DBProviderType)
                {
                    case ProviderType.Access2007:
                        this.ExecuteNoQuery_Access(strSql);
                        break;
                    case ProviderType.Sqlite:
                        SQLiteCommand command = new SQLiteCommand(strSql, (SQLiteConnection)connection);
                        command.ExecuteNonQuery();
                        break;
                    case ProviderType.SqlClient:
                        SqlCommand cmd = new SqlCommand(strSql, (SqlConnection)connection);
                        cmd.ExecuteNonQuery();
                        break;
                    case ProviderType.OracleClient:
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConn();
            }
        }

        public void ExecuteNonQuerySqlLite(string strSql)
        {
            try
            {
                OpenConn();

                // This method issues the statement as SQLite whatever DBProviderType is, so the
                // connection must be a SQLiteConnection or the cast throws InvalidCastException.
                SQLiteCommand command = new SQLiteCommand(strSql, (SQLiteConnection)connection);
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseConn();
            }
        }

        internal int ExecuteNoQuery_Access(string strSql)
        {
            using (OleDbCommand command = new OleDbCommand(strSql, (OleDbConnection)connection))
            {
                try
                {
                    // Returns the number of affected rows. An OleDbException is rewrapped as a
                    // plain Exception that carries only its message, so callers cannot catch the
                    // OLE DB type.
                    return command.ExecuteNonQuery();
                }
                catch (OleDbException ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        internal DataView ExecuteDataView_Access(string strSql)
        {
            DataSet ds = new DataSet();
            try
            {
                OleDbDataAdapter da = new OleDbDataAdapter(strSql, (OleDbConnection)connection);
                // The filled table is named "ds", and the method returns the default view of the
                // first table in the set.
                da.Fill(ds, "ds");
            }
            catch (OleDbException ex)
            {
                throw new Exception(ex.Message);
            }
            return ds.Tables[0].DefaultView;
        }
        internal int ExecuteToInt_Access(string strSql)
        {
            try
            {
                // Convert.ToInt32 turns a null scalar, which is what ExecuteScalar returns for an
                // empty result, into 0.
                return Convert.ToInt32(new OleDbCommand(strSql, (OleDbConnection)connection).ExecuteScalar());
            }
            catch (OleDbException ex)
            {
                throw new Exception(ex.Message);
            }
        }
        internal string ExecuteToString_Access(string strSql)
        {
            try
            {
                return Convert.ToString(new OleDbCommand(strSql, (OleDbConnection)connection).ExecuteScalar());
            }
            catch (OleDbException ex)
            {
                throw new Exception(ex.Message);
            }
        }
        internal void Execute_Trans_SQLite(string strSql, SQLiteTransaction trans)
        {
            // Runs on the connection the caller has already opened. The transaction is attached
            // only when one is passed, and this method never opens, commits or closes anything.
            SQLiteCommand command = new SQLiteCommand();
            command.Connection = (SQLiteConnection)connection;
            command.CommandText = strSql;
            if (trans != null)
            {
                command.Transaction = trans;
            }
            command.ExecuteNonQuery();
        }
        public DataView ExecuteDataView_SQLite(string strSql)
        {
            // Unlike the other SQLite helpers, this one is public and does not call OpenConn.
            // DbDataAdapter.Fill opens a closed connection for the fill and closes it again
            // afterwards.
            SQLiteDataAdapter da = new SQLiteDataAdapter(strSql, (SQLiteConnection)connection);
            da.SelectCommand.CommandTimeout = 600; //超时时间10分钟
            DataTable dt = new DataTable();
            da.Fill(dt);
            return dt.DefaultView;
        }

        internal int ExecuteToInt_SQLite(string strSql)
        {
            // An empty result gives a null scalar, which Convert.ToInt32 turns into 0.
            return Convert.ToInt32(new SQLiteCommand(strSql, (SQLiteConnection)connection).ExecuteScalar());
        }
        internal string ExecuteToString_SQLite(string strSql)
        {
            // An empty result gives a null scalar, which Convert.ToString turns into an empty
            // string.
            return Convert.ToString(new SQLiteCommand(strSql, (SQLiteConnection)connection).ExecuteScalar());
        }
        internal void Execute_Trans_SQL(string strSql, SqlTransaction trans)
        {
            // Works the same way as the SQLite transaction helper: it uses the open connection as
            // given and enlists the transaction only when it is non-null.
            SqlCommand command = new SqlCommand();
            command.Connection = (SqlConnection)connection;
            command.CommandText = strSql;
            if (trans != null)
            {
                command.Transaction = trans;
            }
            command.ExecuteNonQuery();
        }
        internal DataView ExecuteDataView_SQL(string strSql)
        {
            SqlDataAdapter da = new SqlDataAdapter(strSql, (SqlConnection)connection);
            // Uses the same 600-second command timeout as the SQLite path.
            da.SelectCommand.CommandTimeout = 600;
            DataTable dt = new DataTable();
            da.Fill(dt);
            return dt.DefaultView;
        }
        internal int ExecuteToInt_SQL(string strSql)
        {
            return Convert.ToInt32(new SqlCommand(strSql, (SqlConnection)connection).ExecuteScalar());
        }
        internal string ExecuteToString_SQL(string strSql)
        {
            return Convert.ToString(new SqlCommand(strSql, (SqlConnection)connection).ExecuteScalar());
        }
    }
}
