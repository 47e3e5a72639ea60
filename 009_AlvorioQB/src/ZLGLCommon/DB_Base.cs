/*
 * Wraps one SQLite connection, opened through Dapper's Execute extension. The parameterless
 * constructor points it at a fixed database file beside the executable. The other constructor
 * points it at a differently named file inside the folder the caller passes.
 */
using System;
using Dapper;
using System.Data.SQLite;
using System.Data;

namespace Alvorio.QB.ZLGLCommon
{
    public class DB_Base
    {

        public IDbConnection connection;
        public DB_Base()
        {
            connection = new SQLiteConnection("Data Source=" + System.Windows.Forms.Application.StartupPath + "\\bidinfo_new_bak.db;" +
            "Version=3;New=True;Compress=True;");
        }

        public DB_Base(string dbPath)
        {
            connection = new SQLiteConnection("Data Source=" + dbPath + "\\BidEval_InPut.db;" +
            "Version=3;New=True;Compress=True;");
        }

        public void Execute(string sql)
        {
            connection.Execute(sql);
        }

    }

}
