using System;
using Alvorio.Provice.ZenbeNo.ViewModel.Gcxx;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

// The cost model keeps the open project and its services in statics: the test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalnoRiaApps.Tests
{
    /// <summary>
    /// The ZenbeNo province's project-overview grids: ZaoJia_Gc_Szqlgc keeps its values in the open unit project,
    /// dates as days only, an unset amount showing as 0; ZaoJia_Gc_Szdlgc keeps one value per key and sheet, and
    /// only while the setting allows their editing.
    /// </summary>
    public class ProvinceGcxxTests
    {
        [Fact]
        public void Overview_values_are_kept_in_the_open_unit_project()
        {
            var unit = new ZaoJia_Property(3);
            TreeParameter.CurrentGcxx = unit;
            var grid = new ZaoJia_Gc_Szqlgc();

            Assert.Equal(0d, grid.ZszbGcZj);
            grid.ZszbKgRq = new DateTime(2024, 3, 5, 14, 30, 0);
            grid.ZszbGcZj = 12.5;

            // Another grid over the same unit project reads what the first stored; the time of day is dropped.
            var again = new ZaoJia_Gc_Szqlgc();
            Assert.Equal(new DateTime(2024, 3, 5), again.ZszbKgRq);
            Assert.Equal(12.5, again.ZszbGcZj);
            Assert.Equal("2024-03-05", unit.DicProperty["ZSZB"].Find(p => p.Bm == "ZszbKgRq").Value);
        }

        [Fact]
        public void The_road_grid_keeps_extra_values_only_while_their_editing_is_on()
        {
            var grid = new ZaoJia_Gc_Szdlgc();
            var setting = grid.ModelRoot.Settings.QdDeGljd;
            try
            {
                setting.MCYDeEdit = true;
                grid.SetValue("Lfmj", "ZSZB", "1");
                grid.SetValue("Lfmj", "ZSZB", "2");
                Assert.Equal("2", grid.GetValue("Lfmj", "ZSZB"));
                Assert.Null(grid.GetValue("Lfmj", "GC"));

                setting.MCYDeEdit = false;
                Assert.Null(grid.GetValue("Lfmj", "ZSZB"));
                Assert.True(grid.SetValue("Lfmj", "ZSZB", "3"));
                setting.MCYDeEdit = true;
                Assert.Equal("2", grid.GetValue("Lfmj", "ZSZB"));
            }
            finally
            {
                setting.MCYDeEdit = true;
            }
        }
    }
}
