using System;
using System.Data;
using System.IO;
using Alvorio.Data;
using Xunit;

namespace NorvoBex.Tests
{
    public class AlvorioDataTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "alvorio-data-" + Guid.NewGuid().ToString("N") + ".db");

        public AlvorioDataTests()
        {
            // Connection strings of Alvorio.Data carry FailIfMissing=True: the file must exist.
            File.WriteAllBytes(file, new byte[0]);
        }

        public void Dispose()
        {
            try { File.Delete(file); } catch (IOException) { }
        }

        [Fact]
        public void DB_CreatesWritesAndReadsSqliteFile()
        {
            DB db = new DB(file, "", ProviderType.Sqlite);
            db.ExecuteNonQuery("create table Firm (Guid text primary key, Name text, Score integer)");
            db.ExecuteNonQuery("insert into Firm (Guid, Name, Score) values (@Guid, @Name, @Score)", new { Guid = "g1", Name = "甲公司", Score = 90 });
            db.ExecuteNonQuery("insert into Firm (Guid, Name, Score) values ('g2', 'B', 70)");

            DataView dv = db.ExecuteDataView("select * from Firm order by Score desc");
            Assert.Equal(2, dv.Count);
            Assert.Equal("甲公司", dv[0]["Name"]);
            Assert.Equal("B", db.ExecuteToString("select Name from Firm where Guid=@Guid", new { Guid = "g2" }));
            db.CloseConn();
        }
    
        [Fact]
        public void ExecuteToInt_ReturnsTheQuerysValue()
        {
            DB db = new DB(file, "", ProviderType.Sqlite);
            db.ExecuteNonQuery("create table TBFiles (ZBDYTimes integer)");
            db.ExecuteNonQuery("insert into TBFiles values (3)");
            db.ExecuteNonQuery("insert into TBFiles values (5)");
            Assert.Equal(2, db.ExecuteToInt("select count(*) from TBFiles"));
            Assert.Equal(5, db.ExecuteToInt("select max(ZBDYTimes) from TBFiles"));
            db.CloseConn();
        }

        public class Stamp
        {
            public long Ms { get; set; }
        }

        [Fact]
        public void ConvertDv_2_EntityList_ReadsAnIntegerAboveTheInt32RangeIntoALong()
        {
            DB db = new DB(file, "", ProviderType.Sqlite);
            db.ExecuteNonQuery("create table Log (Ms integer)");
            db.ExecuteNonQuery("insert into Log values (1700000000000)");
            Assert.Equal(1700000000000L, EntityHelper.ConvertDv_2_EntityList<Stamp>(db.ExecuteDataView("select Ms from Log"))[0].Ms);
            db.CloseConn();
        }

        [Fact]
        public void CmdSwitch_ForAccess_TurnsATwoArgumentIsNullIntoIif()
        {
            DB db = new DB { DBProviderType = ProviderType.Access2007 };
            Assert.Equal("select IIF(ISNULL(Name),'无',Name) from Firm", db.CmdSwitch("select ISNULL(Name,'无') from Firm"));
        }

        [Fact]
        public void CmdSwitch_ForAccess_TurnsDatalengthIntoLen()
        {
            DB db = new DB { DBProviderType = ProviderType.Access2007 };
            Assert.Equal("select LEN(Name) from Firm", db.CmdSwitch("select datalength(Name) from Firm"));
        }
    }
}
