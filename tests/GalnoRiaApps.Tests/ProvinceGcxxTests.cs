using Alvorio.Provice.ZenbeNo.ViewModel.Gcxx;
using Xunit;

// The cost model keeps the open project and its services in statics: the test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalnoRiaApps.Tests
{
    /// <summary>
    /// The ZenbeNo province's road overview grid (ZaoJia_Gc_Szdlgc) keeps one value per key and sheet, and
    /// only while the setting allows their editing.
    /// </summary>
    public class ProvinceGcxxTests
    {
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
