using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

/// <summary>
/// The interface for all database-specific interactions.
/// This is used to abstract the variations in SQL generation for Insert.
/// </summary>
public interface ISqlAdapter {
    /// <summary>
    /// columnList and parameterList arrive as prebuilt text; a null commandTimeout leaves the
    /// timeout choice to the implementation.
    /// </summary>
    int Insert(System.Data.IDbConnection connection, System.Data.IDbTransaction transaction, System.Nullable<int> commandTimeout, string tableName, string columnList, string parameterList, System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> keyProperties, object entityToInsert);
}
