using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.WPF.ZaoJia.Jssh.ViewModel.Gchz;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>The settlement audit's unit-summary page (086 GchzViewModel_Jssh on 044's GchzViewModel).</summary>
    public class SettlementSummaryTests
    {
        [Fact]
        public void Loading_the_settlement_summary_shows_the_summary_of_the_unit_project_named_by_the_guid()
        {
            var top = new ZaoJia_GC_Dwhz { FyMc = "工程造价" };
            var child = new ZaoJia_GC_Dwhz { FyMc = "分部分项", Parent = top };
            var gchz = new Data_Gchz
            {
                gDicDwhz = new ObservableCollection<FeeGroupRow> { top, child },
                gDicQfbl = new Dictionary<string, ZaoJia_GC_Qfblb> { { "Z0", new ZaoJia_GC_Qfblb() } },
            };
            var unit = new ZaoJia_Property { GcGuid = "unit-1", dwgc_data = new Dwgc_Data { gGchz = gchz } };
            var other = new ZaoJia_Property { GcGuid = "unit-2", dwgc_data = new Dwgc_Data { gGchz = new Data_Gchz() } };
            var project = new XmProject_Data { gGcList = new ObservableCollection<ZaoJia_Property> { other, unit } };
            GlobalZaoJia.LstXm.Add(project);
            try
            {
                var vm = new GchzViewModel_Jssh();
                vm.LoadData("unit-1");

                Assert.Equal("unit-1", vm.Dwhz.Guid);
                Assert.Equal(new FeeGroupRow[] { top, child }, vm.UIDatasource.ToArray());
                Assert.Equal(new FeeGroupRow[] { top }, vm.UITreeSource_Dwhz.ToArray());
                Assert.Single(vm.UITreeSource_Fylb);

                vm.LoadData("no-such-unit");
                Assert.Empty(vm.UIDatasource);
            }
            finally
            {
                GlobalZaoJia.LstXm.Remove(project);
            }
        }
    }
}
