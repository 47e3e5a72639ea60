using System;
using System.IO;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.Model.DbDatas;
using Xunit;

namespace GalnoRiaCore.Tests
{
    public class GcxxAutoDataTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "gcxxauto-" + Guid.NewGuid().ToString("N"));

        public GcxxAutoDataTests()
        {
            Directory.CreateDirectory(dir);
            ProjectManager.Instance.projectItem.DBPath = dir;
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void AutoItems_AreStoredLookedUpUpdatedAndDeletedInTheProjectsDb()
        {
            var data = new GcxxAutoData();
            var item = new GcxxAutoItem { GUID = "g-1", Name = "面积", Value = "12.5", Key = "O'Brien" };
            data.Add(item);

            Assert.True(File.Exists(Path.Combine(dir, "ProjectInfo.db")));
            Assert.True(data.IsExist(item));
            Assert.Equal("g-1", data.GetGUID(item));

            item.Key = "mj";
            item.Value = "99";
            data.Update(item);
            var rows = data.GetItems("g-1");
            Assert.Single(rows);
            Assert.Equal("mj", rows[0].Key);
            Assert.Equal("12.5", rows[0].Value);   // Update writes Key only

            data.Delete(item);
            Assert.False(data.IsExist(item));
            Assert.Empty(data.GetItems("g-1"));
        }

        [Fact]
        public void ReopeningAProjectDb_KeepsItsRows()
        {
            new GcxxAutoData().Add(new GcxxAutoItem { GUID = "g-2", Name = "n", Value = "v", Key = "k" });
            var again = new GcxxAutoData();
            Assert.Equal("g-2", again.GetGUID(new GcxxAutoItem { Key = "k" }));
        }
    }
}
