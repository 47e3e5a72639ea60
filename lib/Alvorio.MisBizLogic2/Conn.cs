// Own code no part holds (the MIS framework's connection helper), written from 011's calls: the
// connection string for a configured name, through Alvorio.Frame.Common's DatabaseOperate (its
// registration check included), and the Enterprise Library Database for it.
using System;
using System.Configuration;
using Alvorio.Frame.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.MisBizLogic2
{
    public class Conn
    {
        /// <summary>The connection string for a connectionStrings name (a session value under the name wins).</summary>
        public static string GetConnectionString(string ConnectionStringName)
        {
            return DatabaseOperate.GetConnectionString(ConnectionStringName);
        }

        /// <summary>The connectionStrings name actually in use for a configured name.</summary>
        public static string GetConnectionStringName(string ConnectionStringName)
        {
            return DatabaseOperate.GetConnectionStringName(ConnectionStringName);
        }

        /// <summary>
        /// The Database for a connection string: the provider is the one of the connectionStrings entry
        /// holding that string (SqlClient when none does), so a configured SQLite or Oracle database is
        /// reached through its own provider.
        /// </summary>
        public static Database CreateDatabase(string connectionString)
        {
            foreach (ConnectionStringSettings settings in ConfigurationManager.ConnectionStrings)
            {
                if (settings.ConnectionString == connectionString && !string.IsNullOrEmpty(settings.ProviderName))
                    return DatabaseFactory.CreateDatabase(connectionString, settings.ProviderName);
            }
            return DatabaseFactory.CreateDatabase(connectionString, "System.Data.SqlClient");
        }

        /// <summary>The parameter marker of the database's provider (":" for Oracle, else "@").</summary>
        public static string ParameterMarker(Database db)
        {
            return db.DbProviderFactory.GetType().Name.IndexOf("Oracle", StringComparison.OrdinalIgnoreCase) >= 0 ? ":" : "@";
        }
    }
}
