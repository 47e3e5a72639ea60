// Written from its caller (OldQingBiaoDataHelper.DataTableToDB): writes the rows
// of a DataTable into the table of that name in a SQLite file, creating the table (text columns)
// when it is not there.
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace Alvorio.QB.QingBiaoHelper
{
    public class DataTableDbAccess
    {
        private readonly DataTable table;
        private readonly string tableName;

        public DataTableDbAccess(DataTable dt, string tableName)
        {
            this.table = dt;
            this.tableName = tableName;
        }

        public void loadDataTable2DB(DataTable dt, string dbPath)
        {
            dt = dt ?? table;
            List<string> cols = dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbPath))
            {
                conn.Open();
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    using (SQLiteCommand create = conn.CreateCommand())
                    {
                        create.CommandText = "CREATE TABLE IF NOT EXISTS [" + tableName + "] (" + string.Join(",", cols.Select(c => "[" + c + "] TEXT")) + ")";
                        create.ExecuteNonQuery();
                    }
                    string sql = "INSERT INTO [" + tableName + "] (" + string.Join(",", cols.Select(c => "[" + c + "]")) + ") VALUES (" + string.Join(",", cols.Select((c, i) => "@p" + i)) + ")";
                    foreach (DataRow row in dt.Rows)
                    {
                        using (SQLiteCommand cmd = conn.CreateCommand())
                        {
                            cmd.CommandText = sql;
                            for (int i = 0; i < cols.Count; i++) cmd.Parameters.AddWithValue("@p" + i, row[i]);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    tran.Commit();
                }
            }
        }
    }
}
