// Stands in for Microsoft.Practices.EnterpriseLibrary.Data.DBOperate, the suite's paging helper that
// its callers use when the database is not SQL Server (there they call the DBPaging procedure): one
// page of a table or view, and the total row count.
using System;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public class DBOperate
    {
        private string connectionStringName = "AlvorioMis_ConnectionString";

        /// <summary>The connectionStrings entry of the database; AlvorioMis_ConnectionString by default.</summary>
        public string ConnectionStringName
        {
            get { return connectionStringName; }
            set { connectionStringName = value; }
        }

        /// <summary>
        /// Page CurrPage (from 1) of PageSize rows of TableName, filtered by Where and sorted by
        /// OrderBy (by UniqueField when OrderBy is empty); either may be given with or without its
        /// WHERE / ORDER BY keyword. RoleName is not applied here: the role filter belongs to the
        /// SQL Server paging procedure.
        /// </summary>
        public DataTable GetData_Page(string RoleName, int PageSize, int CurrPage, string TableName, string UniqueField, string Where, string OrderBy, out int TotalNum)
        {
            Database db = DatabaseFactory.CreateDatabase(ConnectionStringName);
            string where = Clause(Where, "WHERE");
            string orderBy = Clause(string.IsNullOrEmpty(OrderBy) || OrderBy.Trim() == "" ? UniqueField : OrderBy, "ORDER BY");

            TotalNum = Convert.ToInt32(db.ExecuteScalar(db.GetSqlStringCommand("SELECT COUNT(*) FROM " + TableName + where)));

            DataTable page = new DataTable(TableName);
            DbCommand command = db.GetSqlStringCommand("SELECT * FROM " + TableName + where + orderBy);
            using (DbConnection connection = db.CreateConnection())
            using (DbDataAdapter adapter = db.GetDataAdapter())
            {
                command.Connection = connection;
                adapter.SelectCommand = command;
                adapter.Fill(Math.Max(CurrPage - 1, 0) * PageSize, PageSize, page);
            }
            return page;
        }

        private static string Clause(string text, string keyword)
        {
            if (string.IsNullOrEmpty(text) || text.Trim() == "")
                return "";
            text = text.Trim();
            return text.StartsWith(keyword, StringComparison.OrdinalIgnoreCase) ? " " + text : " " + keyword + " " + text;
        }
    }
}
