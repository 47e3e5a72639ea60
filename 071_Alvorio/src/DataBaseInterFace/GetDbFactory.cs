/*
 * Maps a DbProviderType value to an ADO.NET DbProviderFactory. SQL Server uses the SqlClient
 * factory linked into the build. MySQL, both SQLite values and Oracle load a provider DLL from the
 * folder holding this assembly and read that DLL's static Instance field. Any other value gives
 * null.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace DataBaseInterFace
{
    class GetDbFactory
    {
        /// <summary>
        /// Callers get null for provider types not named in the switch.
        /// </summary>
        internal static DbProviderFactory GetFactory(DbProviderType providerType)
        {
            DbProviderFactory factory = null;
            switch (providerType)
            {
                case DbProviderType.SqlServer:
                    factory = System.Data.SqlClient.SqlClientFactory.Instance;
                    break;
                case DbProviderType.MySql:
                case DbProviderType.SQLite:
                case DbProviderType.SQLite_Mem:
                case DbProviderType.Oracle:
                    factory = GetAssemblyByReflect(providerType);
                    break;
                default:
                    break;
            }
            return factory;
        }

        private static DbProviderFactory GetAssemblyByReflect(DbProviderType providerType)
        {
            // Provider DLLs are looked for beside the assembly that defines DbProviderType, not in
            // the working directory.
            string path = typeof(DbProviderType).Assembly.Location;
            path = System.IO.Path.GetDirectoryName(path);
            string assemblyPath = null;
            string classFullName = null;
            DbProviderFactory factory = null;
            switch (providerType)
            {
                case DbProviderType.MySql:
                    assemblyPath = System.IO.Path.Combine(path, "MySql.Data.dll");
                    classFullName = "MySql.Data.MySqlClient.MySqlClientFactory";
                    break;
                case DbProviderType.SQLite:
                case DbProviderType.SQLite_Mem:
                    assemblyPath = System.IO.Path.Combine(path, "System.Data.SQLite.dll");
                    classFullName = "System.Data.SQLite.SQLiteFactory";
                    break;
                case DbProviderType.Oracle:
                    assemblyPath = System.IO.Path.Combine(path, "Oracle.ManagedDataAccess.dll");
                    classFullName = "Oracle.ManagedDataAccess.Client.OracleClientFactory";
                    break;
                default:
                    break;
            }

            // If the DLL is absent, LoadFile throws. Nothing here catches the exception, so it
            // reaches the caller of GetFactory.
            System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFile(assemblyPath);
            Type cls = assembly.GetType(classFullName);
            // Passing null to GetValue reads a static field. If the named class is absent, cls is
            // null and this line throws.
            factory = cls.GetField("Instance").GetValue(null) as DbProviderFactory;
            return factory;
        }
    }
}
