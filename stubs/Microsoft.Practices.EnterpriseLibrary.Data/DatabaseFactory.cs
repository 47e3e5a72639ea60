// Stands in for Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory: makes the Database for a
// connection-string name from the program's configuration, or for a connection string and an
// ADO.NET provider's invariant name.
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SQLite;
using Microsoft.Practices.EnterpriseLibrary.Data.Oracle;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public static class DatabaseFactory
    {
        /// <summary>
        /// The database the configuration's dataConfiguration section names as its defaultDatabase.
        /// </summary>
        public static Database CreateDatabase()
        {
            var settings = ConfigurationManager.GetSection(Configuration.DatabaseSettings.SectionName) as Configuration.DatabaseSettings;
            if (settings == null || string.IsNullOrEmpty(settings.DefaultDatabase))
                throw new ConfigurationErrorsException("The dataConfiguration section names no defaultDatabase.");
            return CreateDatabase(settings.DefaultDatabase);
        }

        /// <summary>
        /// The argument is the name of a connectionStrings entry (its providerName picks the
        /// provider, SqlClient when empty) or, when no entry has that name, a SqlClient connection
        /// string itself.
        /// </summary>
        public static Database CreateDatabase(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
                return CreateDatabase(name, "System.Data.SqlClient");
            string provider = string.IsNullOrEmpty(settings.ProviderName) ? "System.Data.SqlClient" : settings.ProviderName;
            return CreateDatabase(settings.ConnectionString, provider);
        }

        /// <summary>
        /// A Database on the connection string through the provider named by its invariant name:
        /// System.Data.SqlClient, System.Data.OracleClient, System.Data.OleDb, System.Data.SQLite,
        /// MySql.Data.MySqlClient (when MySql.Data is beside the program), or any provider the
        /// configuration registers.
        /// </summary>
        public static Database CreateDatabase(string connectionString, string providerName)
        {
            switch (providerName)
            {
                case "System.Data.SqlClient":
                    return new SqlDatabase(connectionString);
                case "System.Data.OracleClient":
                    return new OracleDatabase(connectionString);
                case "System.Data.OleDb":
                    return new GenericDatabase(connectionString, OleDbFactory.Instance);
                case "System.Data.SQLite":
                    return new GenericDatabase(connectionString, SQLiteFactory.Instance);
                case "MySql.Data.MySqlClient":
                    Type mySql = Type.GetType("MySql.Data.MySqlClient.MySqlClientFactory, MySql.Data", true);
                    return new GenericDatabase(connectionString, (DbProviderFactory)mySql.GetField("Instance").GetValue(null));
                default:
                    return new GenericDatabase(connectionString, DbProviderFactories.GetFactory(providerName));
            }
        }
    }
}
