using System.Linq;
using TorveRex.Bizlogic.Profile;
using Xunit;

namespace TorveRexCore.Tests
{
    public class HistoryTests
    {
        [Fact]
        public void Pinned_files_and_folders_are_listed_newest_first_once_each()
        {
            var h = new ProHistory();
            string a = Db.TempDir() + "/a.zbf", b = Db.TempDir();
            h.InsertCommonHistory(a, "文件");
            h.InsertCommonHistory(b, "文件夹");
            h.InsertCommonHistory(a, "文件");          // pinned again: moves first, no second entry
            var list = h.ShowCommonHistory();
            Assert.Equal(a, list.Keys.First());
            Assert.Equal("文件夹", list[b]);
            h.RemoveCommonHistory(a);
            h.RemoveCommonHistory(b);
            Assert.False(h.ShowCommonHistory().ContainsKey(a));
        }
    }
}
