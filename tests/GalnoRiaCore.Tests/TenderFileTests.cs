using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Alvorio.WPF.ZaoJia.Core.Model.Ztb;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>The tender-file list of the bid export (077 Ztb: the ZtbFile tree).</summary>
    public class TenderFileTests
    {
        [Fact]
        public void Rebuilding_the_file_list_puts_one_library_node_over_the_lots_of_the_last_group_folder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ztb-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "02 二标段"));
            Directory.CreateDirectory(Path.Combine(dir, "01 一标段"));
            try
            {
                var file = new ZtbFile { Bh = "f1", Lb = 0 };
                var group = new ZtbFile { Bh = "g", Lb = 1, path = dir };
                var list = new ObservableCollection<ZtbFile> { group, file };

                ZtbFile.RebuildParentChildren(list);

                Assert.Equal(2, list.Count);
                Assert.Same(file, list[0]);
                ZtbFile library = list[1];
                Assert.Equal("分标招标人库", library.Bh);
                Assert.Equal(dir, library.path);
                var lots = library.Items.Where(i => i.Lb == 2).ToList();
                Assert.Equal(new[] { "01", "02" }, lots.Select(l => l.Bh));
                Assert.Equal(new[] { "一标段", "二标段" }, lots.Select(l => l.Mc));
                Assert.All(lots, l => Assert.Same(library, l.Parent));
                Assert.DoesNotContain(group, library.Items);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
