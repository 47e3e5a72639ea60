/*
 * Copies a DataTable into the SQL Server table of the same name with SqlBulkCopy, inside a new
 * TransactionScope limited to one hour. Columns are mapped by matching names, so the column order
 * in the DataTable need not match the table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

namespace DataBaseInterFace
{
    public static class SqlServerEx
    {
        /// <summary>使用sqlBulkCopy将dataTable倒库</summary>
        public static void SaveTable_SqlBulkCopy(DataTable dtSource, SqlConnection conn)
        {
            try
            {
                if (dtSource == null)
                {
                    return;
                }
                if (dtSource.Rows.Count == 0)
                {
                    return;
                }
                TransactionOptions txOption;
                txOption = new TransactionOptions();
                // TimeSpan(1, 0, 0) is one hour, and it covers the whole scope, including the
                // copy.
                txOption.Timeout = new TimeSpan(1, 0, 0);//设置超时时间
                using (var scope = new TransactionScope(TransactionScopeOption.RequiresNew, txOption))
                {
                    // The connection must already be open; it is enlisted in this scope explicitly.
                    conn.EnlistTransaction(Transaction.Current);
                    // Uses the passed connection, which joined the scope's transaction just above.
                    // The rows therefore commit or roll back with the scope.
                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(conn))
                    {
                        bulkCopy.DestinationTableName = dtSource.TableName;//服务器上目标表的名称
                        bulkCopy.BulkCopyTimeout = int.MaxValue;

                        if (dtSource != null && dtSource.Rows.Count != 0)
                        {
                            //BulkCopy上传数据之前确立数据映射
                            foreach (DataColumn column in dtSource.Columns)
                            {
                                // A source column that is missing from the destination table makes
                                // WriteToServer throw.
                                bulkCopy.ColumnMappings.Add(column.ColumnName, column.ColumnName);//数据库源和目标字段的映射           
                            }
                            bulkCopy.WriteToServer(dtSource);//将Dt1中的数据写到数据源中
                        }
                        // Marks the scope to commit when it is disposed. An exception before this
                        // line skips it, so the scope rolls back.
                        scope.Complete();
                    }
                }


            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
}
