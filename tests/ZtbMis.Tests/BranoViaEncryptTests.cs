using System;
using System.Collections.Generic;
using Xunit;

namespace ZtbMis.Tests
{
    [Collection("database")]
    public class BranoViaEncryptTests
    {
        private readonly TestDatabase db;

        public BranoViaEncryptTests(TestDatabase db)
        {
            this.db = db;
        }

        [Fact]
        public void EncryoRow_then_DecryoRow_round_trips_the_listed_columns_only()
        {
            string guid = Guid.NewGuid().ToString();
            db.Execute("insert into jsgc_toubiaodanwei values ('" + guid + "', 'bd1', '甲建设公司', '张三', '13900000000', '李四', '0')");

            Dictionary<string, string> v = ChildProgram.Run("row", db.Folder, guid);

            Assert.NotEqual("张三", v["enc.LianXiRen"]);
            Assert.NotEqual("13900000000", v["enc.LiXiMobile"]);
            Assert.Equal("甲建设公司", v["enc.DanWeiName"]);
            Assert.Equal("张三", v["dec.LianXiRen"]);
            Assert.Equal("13900000000", v["dec.LiXiMobile"]);
            Assert.Equal("李四", v["dec.PMName"]);
            // Every decryption outside a request is audited with the calling module's name.
            Assert.Equal(1L, db.Scalar("select count(*) from Sys_ValidateLog where VMethod='DecryoRow' and VUrl='ZtbMis.Tests.exe'"));
        }

        [Fact]
        public void GM_table_encryption_round_trips_leaves_other_tables_alone_and_needs_a_key()
        {
            Dictionary<string, string> v = ChildProgram.Run("gm", db.Folder, "0123456789abcdef");

            Assert.NotEqual("王五", v["enc.LianXiRen"]);
            Assert.Equal("乙公司", v["enc.DanWeiName"]);
            Assert.Equal("王五", v["other.LianXiRen"]);
            Assert.Equal("王五", v["dec.LianXiRen"]);
            Assert.Contains("DownAttachGMEncryKey", v["nokey"]);
        }

        [Fact]
        public void DecryStrNew_without_a_database_reads_the_key_on_the_default_connection()
        {
            Dictionary<string, string> v = ChildProgram.Run("decrynew", db.Folder, "bd-nokey");

            Assert.NotEqual("赵六", v["enc"]);
            Assert.Equal("赵六", v["dec"]);
        }
    }
}
