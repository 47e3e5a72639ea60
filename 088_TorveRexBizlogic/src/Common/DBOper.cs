// Written for TorveRex.Bizlogic: DBOper, the database operations over the project's connection
// that 034's GetHuiYuanInfo imports the member credentials with (ExecuteDataView, ExecuteNonQuery,
// InsertBatch between Open and Close). The work is Alvorio.Data.DB's on the connection's database;
// Open/Close hold the connection open for the whole import.
using System.Data;
using Alvorio.Data;

namespace TorveRex.Bizlogic
{
    public class DBOper : DB
    {
        private readonly IDbConnection connection;

        public DBOper(IDbConnection connection)
            : base(connection.ConnectionString, connection.GetType().Name.StartsWith("OleDb") ? ProviderType.Access2007 : ProviderType.Sqlite)
        {
            this.connection = connection;
        }

        public void Open()
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
        }

        public void Close()
        {
            connection.Close();
        }
    }
}
