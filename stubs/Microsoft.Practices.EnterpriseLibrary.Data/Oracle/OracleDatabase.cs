// Stands in for Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase: a Database over the
// framework's System.Data.OracleClient, with the AddParameter overload that takes an OracleType.
using System;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;

namespace Microsoft.Practices.EnterpriseLibrary.Data.Oracle
{
    public class OracleDatabase : Database
    {
        public OracleDatabase(string connectionString)
            : base(connectionString, OracleClientFactory.Instance)
        {
        }

        public void AddParameter(DbCommand command, string name, OracleType oracleType, int size, ParameterDirection direction, bool nullable, byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
        {
            OracleParameter parameter = new OracleParameter(name, oracleType, size, direction, nullable, precision, scale, sourceColumn, sourceVersion, value ?? DBNull.Value);
            command.Parameters.Add(parameter);
        }
    }
}
