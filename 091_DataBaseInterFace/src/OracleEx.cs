/*
 * Inserts a DataTable into Oracle with array binding. Each column gets one parameter whose value
 * is an array of that column's cells, and a single INSERT then runs once for all rows.
 * ArrayBindCount is set by reflection, so the code needs only the generic DbCommand type.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;

namespace DataBaseInterFace
{
    public static class OracleEx
    {
        /// <param name="dtSource">原始数据源</param>
        /// <param name="conn"></param>
        public static void SaveTable_OracleDataAccess(DataTable dtSource, DbConnection conn)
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
                var cmd = conn.CreateCommand();
                // Must equal the row count, which is also the length of each parameter array.
                // GetProperty returns null on a command without this property, and this line then
                // throws.
                cmd.GetType().GetProperty("ArrayBindCount").SetValue(cmd, dtSource.Rows.Count, null);


                using (var tran = conn.BeginTransaction())
                {
                    var p1 = dtSource.Columns[""];
                    StringBuilder sbCol = new StringBuilder();
                    foreach (DataColumn col in dtSource.Columns)
                    {
                        string colName = col.ColumnName;
                        sbCol.Append(colName + ",");
                        var op = cmd.CreateParameter();
                        op.ParameterName = colName;
                        // Only int columns bind as Int32. All others, including decimal and
                        // DateTime, bind as String.
                        if (col.DataType == typeof(int))
                        {
                            op.DbType = DbType.Int32;
                        }
                        else
                        {
                            op.DbType = DbType.String;
                        }
                        op.Direction = ParameterDirection.Input;
                        // One slot per row, e.g. 3 rows give three slots, filled by the loop below
                        // in row order.
                        op.Value = new object[dtSource.Rows.Count];
                        cmd.Parameters.Add(op);
                        for (int i = 0; i < dtSource.Rows.Count; i++)
                        {
                            ((object[])op.Value)[i] = dtSource.Rows[i][colName];
                        }
                    }

                    string sCol = sbCol.ToString().TrimEnd(',');
                    // Columns A and B give insert into T(A,B) values(:A,:B). Each :name matches a
                    // parameter name set above.
                    cmd.CommandText = "insert into " + dtSource.TableName + "(" + sCol + ") values(:" + sCol.Replace(",", ",:") + ")";

                    //执行数值绑定插入
                    cmd.ExecuteNonQuery();
                    tran.Commit();

                }
                cmd.Dispose();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
