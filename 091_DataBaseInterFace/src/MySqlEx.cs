/*
 * Inserts every row of a DataTable into the MySQL table named by its TableName, using one
 * multi-row INSERT inside a transaction. The column names form the column list, and each cell
 * becomes its own numbered parameter. The single statement therefore carries rows × columns
 * parameters.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;

namespace DataBaseInterFace
{
    public static class MySqlEx
    {
        /// <summary>将dataTable批量插入MySql</summary>
        public static void SaveTable_MySql(DataTable dtSource, DbConnection conn)
        {
            try
            {
                // Null or empty tables return before any transaction starts.
                if (dtSource == null)
                {
                    return;
                }
                if (dtSource.Rows.Count == 0)
                {
                    return;
                }

                // The connection must already be open. Disposing the transaction without Commit
                // rolls the insert back.
                using var tran = conn.BeginTransaction();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandTimeout = 60 * 60;
                    cmd.Connection = conn;
                    cmd.Transaction = tran;
                    StringBuilder sb_col = new StringBuilder();
                    foreach (DataColumn col in dtSource.Columns)
                    {
                        string colName = col.ColumnName;
                        sb_col.Append(colName + ",");
                    }
                    StringBuilder sb_Values = new StringBuilder();

                    int iRow = 0;
                    foreach (DataRow row in dtSource.Rows)
                    {
                        if (iRow > 0)
                        {
                            sb_Values.Append(",");
                        }
                        sb_Values.Append("(");
                        int iCol = 0;
                        foreach (DataColumn col in dtSource.Columns)
                        {
                            if (iCol > 0)
                            {
                                sb_Values.Append(",");
                            }
                            var op = cmd.CreateParameter();
                            // Names come from the running parameter count. With 3 columns, row 0
                            // uses @p0 to @p2 and row 1 starts at @p3, so every name in the
                            // statement is unique.
                            op.ParameterName = "@p" + cmd.Parameters.Count;
                            // Int32, decimal and double keep their typed value. Every other type,
                            // including DateTime, goes as ToString text, so a DBNull cell becomes
                            // an empty string.
                            if (col.DataType == typeof(Int32) || col.DataType == typeof(decimal) || col.DataType == typeof(double))
                            {
                                op.Value = row[col];
                            }
                            else
                            {
                                op.Value = row[col].ToString();
                            }
                            cmd.Parameters.Add(op);
                            sb_Values.Append(op.ParameterName);
                            iCol++;
                        }
                        sb_Values.Append(")");
                        iRow++;
                    }

                    // For columns A and B with two rows, this gives INSERT INTO T(A,B) VALUES
                    // (@p0,@p1),(@p2,@p3).
                    cmd.CommandText = string.Format("INSERT INTO {0}({1}) VALUES {2}", dtSource.TableName, sb_col.ToString().TrimEnd(','), sb_Values.ToString());
                    cmd.ExecuteNonQuery();
                }
                // Reached only after the insert succeeds; an exception skips it.
                tran.Commit();

            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
