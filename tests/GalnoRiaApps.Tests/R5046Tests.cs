using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.ZaoJia.Gzycz.ViewModels;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaApps.Tests
{
    /// <summary>046 Csfy07YlViewModel: the fee add-on list of a unit project.</summary>
    public class R5046Tests
    {
        [Fact]
        public void The_fee_list_holds_the_unit_projects_rows_but_kinds_4_and_8()
        {
            var saved = ProjectData.ZaoJia_GC_Zhys;
            try
            {
                ProjectData.ZaoJia_GC_Zhys = new List<ZaoJia_GC_Zhys>
                {
                    new ZaoJia_GC_Zhys { dzxf = "A", dwgcqx = "1", dzm = "a", dzlb = "1" },
                    new ZaoJia_GC_Zhys { dzxf = "A", dwgcqx = "1", dzm = "b", dzlb = "4" },
                    new ZaoJia_GC_Zhys { dzxf = "A", dwgcqx = "1", dzm = "c", dzlb = "8" },
                    new ZaoJia_GC_Zhys { dzxf = "A", dwgcqx = "2", dzm = "d", dzlb = "1" },
                };
                var vm = new Csfy07YlViewModel();

                Assert.False(vm.InitDataView(null));
                Assert.True(vm.InitDataView(new ZaoJia_Property { dzqxxf = "A", dwgcqx = "1" }));
                Assert.Equal(new[] { "a" }, vm.ItemList.Select(m => m.dzm).ToArray());
            }
            finally
            {
                ProjectData.ZaoJia_GC_Zhys = saved;
            }
        }
    }
}
