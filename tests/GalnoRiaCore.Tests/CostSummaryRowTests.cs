using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>The summary row's edit view (044's CostSummaryViewModel): reads round to two places, writes keep the value.</summary>
    public class CostSummaryRowTests
    {
        [Fact]
        public void Prices_ReadRounded_StoreAsEntered_AndNoRecordReadsZero()
        {
            var vm = new CostSummaryViewModel();
            vm.InfoPrice = 3.456m;
            Assert.Equal(0m, vm.InfoPrice);

            var row = new CostLineItem();
            vm.CostRecord = row;
            vm.InfoPrice = 3.456m;
            vm.AdjustmentFactor = 1.005m;
            Assert.Equal(3.456m, row.XinXiJia);
            Assert.Equal(3.46m, vm.InfoPrice);
            Assert.Equal(1.00m, vm.AdjustmentFactor);
        }
    }
}
