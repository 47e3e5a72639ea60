using System;
using Alvorio.Provice.ZenbeNo.ViewModel.Gcxx;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaApps.Tests
{
    /// <summary>
    /// The ZenbeNo province's project-overview grid (ZaoJia_Gc_Szqlgc): its values are kept in the open unit
    /// project, dates as days only, and an unset amount shows as 0.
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
    }
}
