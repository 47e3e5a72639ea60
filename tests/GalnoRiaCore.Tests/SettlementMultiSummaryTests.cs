using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Jssh.ViewModel.Gchz;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>The settlement audit's multi-unit summary page (086 GchzMultiViewModel_Jssh on 044's GchzMultiViewModel).</summary>
    public class SettlementMultiSummaryTests
    {
        [Fact]
        public void Loading_a_procedure_selects_the_marked_summary_row_else_the_first_taken_in_or_coded_104_to_106()
        {
            var plain = new ZaoJia_GC_Dwhz { S00DwbhWd = "101" };
            var coded = new ZaoJia_GC_Dwhz { S00DwbhWd = "105" };
            var marked = new ZaoJia_GC_Dwhz { S00DwbhWd = "102", Sffwbj = true, SfzDj = true };
            var jjcx = new ZaoJia_GC_JjcxList();
            var data = new Dwgc_Data
            {
                JjcxInfo = new Data_Jjcx { gJjcxList = new ObservableCollection<ZaoJia_GC_JjcxList> { jjcx } },
                gGchz = new Data_Gchz { gDicDwhz = new ObservableCollection<FeeGroupRow> { plain, coded, marked } },
            };
            var project = new XmProject_Data { gGcList = new ObservableCollection<ZaoJia_Property> { new ZaoJia_Property { dwgc_data = data } } };
            ZaoJia_GC_Dwhz selected = null;
            foreach (var row in new[] { plain, coded, marked })
                row.Selected += (s, e) => selected = (ZaoJia_GC_Dwhz)s;
            GlobalZaoJia.LstXm.Add(project);
            try
            {
                var vm = new GchzMultiViewModel_Jssh();
                vm.LoadGchzByJjcx(jjcx);
                Assert.Equal(3, vm.DwhzList.Count);
                Assert.Same(marked, selected);

                marked.SfzDj = false;
                vm.LoadGchzByJjcx(jjcx);
                Assert.Same(coded, selected);
            }
            finally
            {
                GlobalZaoJia.LstXm.Remove(project);
            }
        }
    }
}
