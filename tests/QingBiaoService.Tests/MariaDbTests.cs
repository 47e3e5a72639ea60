using System;
using System.Data;
using DataBaseInterFace;
using Xunit;

namespace QingBiaoService.Tests
{
    /// <summary>
    /// DBHelper's MySQL path against MariaDB on 127.0.0.1 (database qingbiao_test, user qbtest;
    /// another server through the variable QB_MYSQL_CONN). Needs the server running.
    /// </summary>
    public class MariaDbTests
    {
        static string ConnStr => Environment.GetEnvironmentVariable("QB_MYSQL_CONN")
            ?? "Server=127.0.0.1;Port=3306;Database=qingbiao_test;Uid=qbtest;Pwd=qbtest;CharSet=utf8mb4;";

        static DBHelper OpenWithVersion(string version)
        {
            // The schema-version table DBHelper.Open checks (the suite's database scripts are not in
            // the repo; the table is made here with the columns UpdateDB reads).
            var setup = new DBHelper(ConnStr, DbProviderType.MySql, new ClassLog(TestFiles.NewDir()));
            setup.Open();   // fails the version check on an empty database, but the connection is open
            setup.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS QD_DBVersion (Row_ID INT AUTO_INCREMENT PRIMARY KEY, Version VARCHAR(20))");
            setup.ExecuteNonQuery("DELETE FROM QD_DBVersion");
            setup.ExecuteNonQuery("INSERT INTO QD_DBVersion (Version) VALUES (@v)", new[] { setup.CreateDbParameter("@v", version) });
            setup.Close();
            return new DBHelper(ConnStr, DbProviderType.MySql, new ClassLog(TestFiles.NewDir()));
        }

        [Fact]
        public void ExecDBSaveTable_ThenExecuteDataTable_ReadsTheRowsBack()
        {
            DBHelper db = OpenWithVersion("1.23");
            Assert.True(db.Open());
            try
            {
                db.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS QB_SaveTest (Guid VARCHAR(40), Mc VARCHAR(100), Sl DECIMAL(18,4), Xh INT)");
                string guid = Guid.NewGuid().ToString();
                var dt = new DataTable("QB_SaveTest");
                dt.Columns.Add("Guid", typeof(string));
                dt.Columns.Add("Mc", typeof(string));
                dt.Columns.Add("Sl", typeof(decimal));
                dt.Columns.Add("Xh", typeof(int));
                dt.Rows.Add(guid, "平整场地", 100.5m, 1);
                dt.Rows.Add(guid, "O'Brien 土方", 60m, 2);

                db.ExecDBSaveTable(dt);

                DataTable back = db.ExecuteDataTable("SELECT Mc, Sl, Xh FROM QB_SaveTest WHERE Guid = @1 ORDER BY Xh",
                    new[] { db.CreateDbParameter("@1", guid) });
                Assert.Equal(2, back.Rows.Count);
                Assert.Equal("平整场地", back.Rows[0]["Mc"]);
                Assert.Equal(100.5m, Convert.ToDecimal(back.Rows[0]["Sl"]));
                Assert.Equal("O'Brien 土方", back.Rows[1]["Mc"]);
            }
            finally
            {
                db.Close();
            }
        }

        [Fact]
        public void Open_SchemaOlderThan123_Fails()
        {
            DBHelper db = OpenWithVersion("1.22");
            Assert.False(db.Open());
            db.Close();

            DBHelper current = OpenWithVersion("1.23");   // the same server passes at 1.23
            Assert.True(current.Open());
            current.Close();
        }
    }
}
