using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alvorio.Data;
using Xunit;

namespace NorvoBex.Tests
{
    public class Firm
    {
        public string Guid { get; set; }
        public string Name { get; set; }
        public string Area { get; set; }
    }

    public class CommonDataRowTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "alvorio-row-" + System.Guid.NewGuid().ToString("N") + ".db");

        public CommonDataRowTests()
        {
            File.WriteAllBytes(file, new byte[0]);
            DB db = new DB(file, "", ProviderType.Sqlite);
            db.ExecuteNonQuery("create table Firm (Guid text primary key, Name text, Area text)");
            db.CloseConn();
        }

        public void Dispose()
        {
            try { File.Delete(file); } catch (IOException) { }
        }

        private CommonDataRow Row(string guid)
        {
            return new CommonDataRow("Firm", new DataField("Guid", typeof(string), guid), file, "", ProviderType.Sqlite);
        }

        [Fact]
        public void InsertUpdateSelect_GoThroughTheDatabaseStandIn()
        {
            CommonDataRow row = Row("g1");
            Assert.False(row.R_HasFilled);
            row["Name"] = "甲公司";
            row["Area"] = "北区";
            Assert.True(row.Insert());

            CommonDataRow loaded = Row("g1");
            Assert.True(loaded.R_HasFilled);
            Assert.Equal("甲公司", loaded["Name"]);

            loaded["Name"] = "乙公司";
            Assert.True(loaded.Update());

            System.Data.DataView dv = loaded.Select("Name, Area", "where Guid='g1'");
            Assert.Single(dv.Cast<System.Data.DataRowView>());
            Assert.Equal("乙公司", dv[0]["Name"]);
            Assert.Equal("北区", dv[0]["Area"]);
        }

        [Fact]
        public void Insert_OfADuplicateKey_ThrowsWithTheSql()
        {
            CommonDataRow row = Row("g1");
            row["Name"] = "A";
            Assert.True(row.Insert());

            // A row loaded for an existing key, inserted again: the key is not unique.
            Exception ex = Assert.Throws<Exception>(() => Row("g1").Insert());
            Assert.Contains("INSERT INTO Firm", ex.Message);
        }

        [Fact]
        public void Insert_AfterTheKeyFieldIsAssigned_StoresTheKeysValue()
        {
            CommonDataRow row = Row(null);
            row.R_KeyField = new DataField("Guid", typeof(string), "g3");
            row["Name"] = "丁公司";
            Assert.True(row.Insert());

            Assert.Equal("丁公司", Row("g3")["Name"]);
        }

        [Fact]
        public void Indexer_OfARowBuiltFromAKeyDictionary_ReadsTheField()
        {
            CommonDataRow row = Row("g4");
            row["Name"] = "戊公司";
            row.Insert();

            CommonDataRow loaded = new CommonDataRow("Firm", new Dictionary<string, string> { { "Guid", "g4" } }, file);
            Assert.Equal("戊公司", loaded["Name"]);
        }

        [Fact]
        public void Delete_OfARowWhoseKeyWasNeverSet_LeavesTheTable()
        {
            CommonDataRow row = Row("g1");
            row["Name"] = "A";
            row.Insert();

            Assert.True(Row(null).Delete());
            Assert.True(Row("g1").R_HasFilled);
        }

        [Fact]
        public void Update_OfARowWhoseKeyWasNeverSet_LeavesTheOtherRows()
        {
            CommonDataRow row = Row("g1");
            row["Name"] = "A";
            row.Insert();

            CommonDataRow keyless = Row(null);
            keyless["Name"] = "B";
            keyless.Update();
            Assert.Equal("A", Row("g1")["Name"]);
        }

        [Fact]
        public void CommonDataRow2_LoadsTheRowIntoItsEntityAndSavesIt()
        {
            CommonDataRow row = Row("g2");
            row["Name"] = "丙公司";
            row["Area"] = "南区";
            row.Insert();

            CommonDataRow2<Firm> firm = new CommonDataRow2<Firm>("Firm", "Guid", "g2", file, "", ProviderType.Sqlite);
            firm.Init();
            Assert.Equal("丙公司", firm.POCO_Entity.Name);

            firm.POCO_Entity.Area = "东区";
            Assert.True(firm.SaveEntity());
            Assert.Equal("东区", Row("g2")["Area"]);
        }
    }
}
