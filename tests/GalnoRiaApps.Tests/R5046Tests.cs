using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Gzycz.ViewModels;
using Alvorio.WPF.ZaoJia.Gzycz.ViewModels.HelpWindow;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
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

        [Fact]
        public void A_data_replacement_of_the_cclf_type_replays_the_recorded_row_before_the_records_are_dropped()
        {
            var saved = ProjectData.ZaoJia_GC_Zhys;
            try
            {
                var row = new ZaoJia_GC_Zhys { dzxf = "A", dwgcqx = "1", dzm = "a", debm = "old" };
                ProjectData.ZaoJia_GC_Zhys = new List<ZaoJia_GC_Zhys> { row };
                var vm = new Csfy07YlViewModel();
                Assert.True(vm.InitDataView(new ZaoJia_Property { dzqxxf = "A", dwgcqx = "1" }));
                var records = (List<UndoRedoInfo>)typeof(UndoRedoData).GetField("_infos", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UndoRedoData.Singleton);
                records.Add(new UndoRedoInfo { COut = true, Info = new ZaoJia_GC_Zhys { dzxf = "A", dwgcqx = "1", dzm = "a", debm = "new" } });
                KJSL_LeftModel.ClType = EnumClType.cclf;

                vm.ToggleItem(new GzyczModel(row) { Clip = new ZaoJia_GC_Zhys { dzxf = "A", dwgcqx = "1", dzm = "a", gclqx = "A", debm = "old" } });

                // The recorded row replaces the stored one.
                Assert.True(SpinWait.SpinUntil(() => ProjectData.ZaoJia_GC_Zhys[0].debm == "new", 5000));
            }
            finally
            {
                KJSL_LeftModel.ClType = null;
                UndoRedoData.Singleton.Clear();
                ProjectData.ZaoJia_GC_Zhys = saved;
            }
        }
    }
}
