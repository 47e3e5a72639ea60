using System.Collections.Generic;
using Alvorio.ZtbMis.Bizlogic.Sys;
using Xunit;

namespace ZtbMis.Tests
{
    [Collection("database")]
    public class DataAccessTests
    {
        private readonly TestDatabase db;

        public DataAccessTests(TestDatabase db)
        {
            this.db = db;
        }

        [Fact]
        public void AutoNumber_counts_up_per_name_and_prefix()
        {
            Assert.Equal("P0001", DB_AutoNumber.AutoNumber("test-serial", "P", 4));
            Assert.Equal("P0002", DB_AutoNumber.AutoNumber("test-serial", "P", 4));
            Assert.Equal("Q01", DB_AutoNumber.AutoNumber("test-serial", "Q", 2));
        }

        [Fact]
        public void AutoNumber_in_one_transaction_counts_on_from_its_own_uncommitted_number()
        {
            var database = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase("AlvorioMis_ConnectionString");
            using (var con = database.CreateConnection())
            {
                con.Open();
                using (var trans = con.BeginTransaction())
                {
                    Assert.Equal("T01", DB_AutoNumber.AutoNumber("test-trans-serial", "T", 2, database, trans));
                    Assert.Equal("T02", DB_AutoNumber.AutoNumber("test-trans-serial", "T", 2, database, trans));
                    trans.Commit();
                }
            }
        }

        [Fact]
        public void UpdateJieSuanInfo_of_the_task_manager_writes_the_settlement_amount()
        {
            string guid = System.Guid.NewGuid().ToString();
            DB_CaiWu_JieSuanDzLog log = new DB_CaiWu_JieSuanDzLog();
            log.InsertDuiZhangGuid(guid, new System.DateTime(2024, 5, 6));

            log.UpdateJieSuanInfo(guid, 100m, 2, 40m, 30m, 20m, 10m, 95m);

            Assert.Equal("95", System.Convert.ToString(db.Scalar("select JieSuanMoney from CaiWu_JieSuanDzLog where RowGuid='" + guid + "'")));
        }

        [Fact]
        public void An_encrypted_log_longer_than_2000_characters_is_stored_decryptable_and_cut_to_2000()
        {
            string content = new string('解', 2100);

            Dictionary<string, string> v = ChildProgram.Run("oplog", db.Folder, "long-log", content);

            Assert.Equal(content.Substring(0, 2000), v["dec.OperateContent"]);
        }

        [Fact]
        public void Judge_counts_a_section_decrypted_by_flag_or_by_an_unencrypted_tender_method()
        {
            db.Execute("insert into JSGC_BiaoDuanInfo values ('bd-flag', '1', 'G')");
            db.Execute("insert into JSGC_BiaoDuanInfo values ('bd-open', '0', 'Q')");
            db.Execute("insert into JSGC_BiaoDuanInfo values ('bd-closed', '0', 'G')");
            db.Execute("insert into JSGC_ZBFileAndBD values ('file-closed', 'bd-closed')");

            Dictionary<string, string> v = ChildProgram.Run("judge", db.Folder, "bd-flag:JSGC", "bd-open:JSGC", "bd-closed:JSGC", "file-closed:JSGC:J070", "bd-flag:99");

            Assert.Equal("True", v["bd-flag:JSGC"]);
            Assert.Equal("True", v["bd-open:JSGC"]);
            Assert.Equal("False", v["bd-closed:JSGC"]);
            Assert.Equal("False", v["file-closed:JSGC:J070"]);
            Assert.Equal("False", v["bd-flag:99"]);
        }
    }
}
