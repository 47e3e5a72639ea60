// Own code no part holds (the WebBuilder CMS business library), written from 011's calls.
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.WebbuilderInfo.Bizlogic
{
    public class Tools
    {
        /// <summary>
        /// Page PageIndex (from 1) of PageSize rows of the table, with the fields, filtered by the
        /// condition (with or without WHERE) and sorted by OrderBy (with ORDER BY; the unique field
        /// when empty); TotalNum gets the number of rows meeting the condition.
        /// </summary>
        public DataTable GetData_Page(string ConnectionString, string Fields, int PageSize, int PageIndex, string TableName, string UniqueField, string Where, string OrderBy, ref int TotalNum)
        {
            Database db = Alvorio.MisBizLogic2.Conn.CreateDatabase(ConnectionString);
            string where = string.IsNullOrEmpty(Where) || Where.Trim() == "" ? "" : (Where.Trim().StartsWith("where", StringComparison.OrdinalIgnoreCase) ? " " + Where.Trim() : " WHERE " + Where.Trim());
            string orderBy = string.IsNullOrEmpty(OrderBy) || OrderBy.Trim() == "" ? " ORDER BY " + UniqueField : " " + OrderBy.Trim();
            TotalNum = Convert.ToInt32(db.ExecuteScalar(db.GetSqlStringCommand("SELECT COUNT(*) FROM " + TableName + where)));
            DataTable page = new DataTable(TableName);
            DbCommand cmd = db.GetSqlStringCommand("SELECT " + Fields + " FROM " + TableName + where + orderBy);
            using (DbConnection connection = db.CreateConnection())
            using (DbDataAdapter adapter = db.GetDataAdapter())
            {
                cmd.Connection = connection;
                adapter.SelectCommand = cmd;
                adapter.Fill(Math.Max(PageIndex - 1, 0) * PageSize, PageSize, page);
            }
            return page;
        }
    }
}
