// Stand-in for the Dapper.Contrib.Extensions the callers use: Insert<T> inserts one entity, GetList<T>
// selects the rows matching a where/order clause. The table is the type's name (the callers' own SQL
// names the same table, e.g. MyProject); the key property "Id" is left to the database. Values go as
// parameters through Dapper.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Dapper.Contrib.Extensions
{
    public static class SqlMapperExtensions
    {
        /// <summary>Returns the number of rows inserted.</summary>
        public static long Insert<T>(this IDbConnection connection, T entityToInsert, IDbTransaction transaction = null, int? commandTimeout = null) where T : class
        {
            Type type = typeof(T);
            string tableName = type.Name;
            List<PropertyInfo> columns = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .Where(p => !string.Equals(p.Name, "Id", StringComparison.OrdinalIgnoreCase))
                .Where(p => IsSimple(p.PropertyType))
                .ToList();
            string sql = "insert into " + tableName + " (" + string.Join(", ", columns.Select(c => c.Name)) + ") values ("
                + string.Join(", ", columns.Select(c => "@" + c.Name)) + ")";
            return connection.Execute(sql, entityToInsert, transaction, commandTimeout);
        }

        /// <summary>Rows of T's table matching the clause ("where ... order by ..."), with its parameters.</summary>
        public static IEnumerable<T> GetList<T>(this IDbConnection connection, string conditions, object parameters = null, IDbTransaction transaction = null, int? commandTimeout = null)
        {
            return connection.Query<T>("select * from " + typeof(T).Name + " " + conditions, parameters, transaction, true, commandTimeout);
        }

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(byte[]);
        }
    }
}
