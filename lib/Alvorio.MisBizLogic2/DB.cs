// Own code no part holds (the MIS framework's static SQL helper), written from 011's calls: runs the
// SQL text it is given on the AlvorioMis_ConnectionString database (or on the connection string
// given) through the Enterprise Library stand-in.
using System;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.MisBizLogic2
{
    public class DB
    {
        private const string DefaultName = "AlvorioMis_ConnectionString";

        private static Database GetDatabase(string connectionString)
        {
            return Conn.CreateDatabase(string.IsNullOrEmpty(connectionString) ? Conn.GetConnectionString(DefaultName) : connectionString);
        }

        public static DataView ExecuteDataView(string strSql)
        {
            return ExecuteDataView(strSql, null);
        }

        public static DataView ExecuteDataView(string strSql, string ConnectionString)
        {
            Database db = GetDatabase(ConnectionString);
            return db.ExecuteDataView(db.GetSqlStringCommand(strSql));
        }

        /// <summary>The first column of the first row as text; "" when there is no row or it is null.</summary>
        public static string ExecuteToString(string strSql)
        {
            return ExecuteToString(strSql, null);
        }

        public static string ExecuteToString(string strSql, string ConnectionString)
        {
            Database db = GetDatabase(ConnectionString);
            object value = db.ExecuteScalar(db.GetSqlStringCommand(strSql));
            return value == null || value == DBNull.Value ? "" : Convert.ToString(value);
        }

        /// <summary>The first column of the first row as a number; 0 when there is no row or it is null.</summary>
        public static int ExecuteToInt(string strSql)
        {
            return ExecuteToInt(strSql, null);
        }

        public static int ExecuteToInt(string strSql, string ConnectionString)
        {
            string value = ExecuteToString(strSql, ConnectionString);
            return value == "" ? 0 : Convert.ToInt32(Convert.ToDecimal(value));
        }

        public static int ExecuteNonQuery(string strSql)
        {
            return ExecuteNonQuery(strSql, null);
        }

        public static int ExecuteNonQuery(string strSql, string ConnectionString)
        {
            Database db = GetDatabase(ConnectionString);
            return db.ExecuteNonQuery(db.GetSqlStringCommand(strSql));
        }

        /// <summary>Whether the table has a row meeting the condition.</summary>
        public static bool Check_Item_Exist(string TableName, string Condition)
        {
            string where = string.IsNullOrEmpty(Condition) ? "" : " WHERE " + Condition;
            return ExecuteToInt("SELECT COUNT(1) FROM " + TableName + where) > 0;
        }

        /// <summary>A value made safe for a quoted SQL string literal.</summary>
        public static string SQL_Encode(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>Runs the SQL inside the caller's SQL Server transaction.</summary>
        public static int Execute_Trans_SQL(string strSql, SqlTransaction trans, SqlConnection conn)
        {
            using (SqlCommand cmd = new SqlCommand(strSql, conn, trans))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>Runs the SQL inside the caller's Oracle transaction.</summary>
        public static int Execute_Trans_Oracle(string strSql, OracleTransaction trans, OracleConnection conn)
        {
            using (OracleCommand cmd = new OracleCommand(strSql, conn, trans))
                return cmd.ExecuteNonQuery();
        }
    }
}
