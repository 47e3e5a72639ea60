using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Alvorio.WPF.ZaoJia.Core.Model.Ztb;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>The tender-file lists of the bid export (077 Ztb: ZaoJia_Gc_HA rows, the ZtbFile tree).</summary>
    public class TenderFileTests
    {
        [Fact]
        public void A_unit_project_row_takes_the_units_code_and_name_and_a_project_without_units_none()
        {
            var project = new ZaoJia_Property { Lb = 1, Items = new List<ZaoJia_Property>() };
            var unit = new ZaoJia_Property { Lb = 3, Mc = "土建", GcGuid = "u-1", Parent = project };
            project.Items.Add(unit);

            var row = new ZaoJia_Gc_HA(unit);
            Assert.Equal("u-1", row.DwgcBh);
            Assert.Equal("土建", row.DwgcMc);
            Assert.Same(unit, row.XmGc);

            var bare = new ZaoJia_Gc_HA(new ZaoJia_Property { Lb = 1, Mc = "空项目" });
            Assert.Equal("", bare.DwgcBh);
            Assert.Equal("", bare.DwgcMc);
        }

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
                Assert.Contains(group, library.Items);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
