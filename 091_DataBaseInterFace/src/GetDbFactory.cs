/*
 * Resolves a DbProviderType to its DbProviderFactory singleton. It loads the provider assembly
 * from the folder that holds this library and reads the static Instance field of the factory type.
 * SqlServer, MySql and Oracle go through reflection, SQLite throws, and any other value returns
 * null.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Reflection;

namespace DataBaseInterFace
{
    class GetDbFactory
    {
        /// <summary>
        /// 获取数据库提供程序工厂。
        /// </summary>
        /// <param name="providerType"></param>
        /// <returns></returns>
        internal static DbProviderFactory GetFactory(DbProviderType providerType)
        {
            DbProviderFactory provider = null;
            switch (providerType)
            {
                // SQLite_Mem has no case here, so it returns null and Open then fails when it
                // calls CreateConnection.
                case DbProviderType.SqlServer:
                case DbProviderType.MySql:
                case DbProviderType.Oracle:
                    provider = GetAssemblyByReflect(providerType);
                    break;
                case DbProviderType.SQLite:
                    throw new Exception("net core平台不支持sqlite数据库。");
            }
            return provider;
        }

        /// <summary>
        /// 如果需要加载不同的组件，就必须使用这种方法来加载。
        /// </summary>
        /// <param name="providerType">数据库类型。你必须指定一个类型。</param>
        /// <returns>返回分配好的类型。</returns>
        private static DbProviderFactory GetAssemblyByReflect(DbProviderType providerType)
        {
            // Location of the assembly that defines DbProviderType. The provider DLLs are looked
            // up in the same directory.
            var baseLocation = typeof(DbProviderType).Assembly.Location;
            baseLocation = Path.GetDirectoryName(baseLocation);
            string assemblyFile = null;
            string typeStr = null;
            switch (providerType)
            {
                case DbProviderType.MySql:
                    assemblyFile = Path.Combine(baseLocation, "MySql.Data.dll");
                    typeStr = "MySql.Data.MySqlClient.MySqlClientFactory";
                    break;
                case DbProviderType.SqlServer:
                    assemblyFile = Path.Combine(baseLocation, "System.Data.SqlClient.dll");
                    typeStr = "System.Data.SqlClient.SqlClientFactory";
                    break;
                case DbProviderType.Oracle:
                    assemblyFile = Path.Combine(baseLocation, "Oracle.ManagedDataAccess.dll");
                    typeStr = "Oracle.ManagedDataAccess.Client.OracleClientFactory";
                    break;
            }
            // LoadFrom throws if the file is missing. GetType returns null if the type name isn't
            // found, and the next step then throws.
            Assembly asm = Assembly.LoadFrom(assemblyFile);
            var type = asm.GetType(typeStr);
            //获取实例字段
            FieldInfo Instance = type.GetField("Instance");
            //获取对象实例
            object objvalue = Instance.GetValue(null);
            // Instance is a static field, hence GetValue(null). The as cast yields null if the
            // object isn't a DbProviderFactory.
            return objvalue as DbProviderFactory;
        }
    }
}
