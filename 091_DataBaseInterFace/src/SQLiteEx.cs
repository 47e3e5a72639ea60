/*
 * Writes a DataTable into the table of the same name one row at a time. A single parameterised
 * INSERT is built from the column names and then executed once per row inside one transaction. The
 * parameters are created while handling the first row; after that, only their values are replaced.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;

namespace DataBaseInterFace
{
    public static class SQLiteEx
    {
        public static void ExecDBSaveTable(DataTable dtSource, DbConnection conn)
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

                // Needs an open connection. If an exception occurs before Commit, disposing the
                // transaction rolls every row back.
                using var tran = conn.BeginTransaction();
                var cmd = conn.CreateCommand();
                StringBuilder sbField = new StringBuilder();
                StringBuilder sbValues = new StringBuilder();
                int i = 0;
                foreach (DataColumn col in dtSource.Columns)
                {
                    string colName = col.ColumnName;
                    if (i > 0)
                    {
                        sbField.Append(", ");
                        sbValues.Append(", ");
                    }
                    // Brackets quote the column names, so names with spaces still work; the @
                    // parameter names use the raw column name.
                    sbField.AppendFormat("[{0}]", colName);
                    sbValues.AppendFormat("@{0}", colName);
                    i++;
                }
                // Columns Id and Name give INSERT INTO [T] ([Id], [Name]) VALUES (@Id, @Name).
                cmd.CommandText = string.Format("INSERT INTO [{0}] ({1}) VALUES ({2})", dtSource.TableName, sbField.ToString(), sbValues.ToString());
                cmd.CommandTimeout = int.MaxValue;
                cmd.Transaction = tran;
                cmd.Connection = conn;
                i = 0;
                foreach (DataRow row in dtSource.Rows)
                {
                    foreach (DataColumn col in dtSource.Columns)
                    {
                        string colName = col.ColumnName;
                        // i counts rows. Row 0 adds the parameters; later rows look each one up by
                        // column name and overwrite its Value.
                        if (i == 0)
                        {
                            var op = cmd.CreateParameter();
                            op.ParameterName = colName;
                            op.Value = row[colName];
                            cmd.Parameters.Add(op);
                        }
                        else
                        {
                            cmd.Parameters[colName].Value = row[colName];
                        }

                    }
                    cmd.ExecuteNonQuery();
                    i++;
                }

                tran.Commit();
                cmd.Dispose();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
