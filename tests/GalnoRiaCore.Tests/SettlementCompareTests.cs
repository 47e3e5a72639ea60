using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.WPF.ZaoJia.Jssh;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>The settlement audit's contract/settlement comparison (086 CompareHTDataViewModel).</summary>
    public class SettlementCompareTests
    {
        private static ZaoJia_GC_Zhys Row(int node, string root, decimal sl, decimal dj, bool discount = false, decimal factor = 1m, bool del = false, bool sum = false)
        {
            return new ZaoJia_GC_Zhys { Zhys_NodeId = node, Zhys_RootCode = root, Zhys_Zhsl = sl, Zhys_Zhdj = dj, Zhys_IsDiscount = discount, Zhys_DiscountFactor = factor, Zhys_IsDel = del, Zhys_IsSum = sum };
        }

        [Fact]
        public void Each_item_compares_its_contract_and_settlement_totals_and_marks_the_difference()
        {
            var contract = new ObservableCollection<ZaoJia_GC_Zhys>
            {
                Row(2, "A", 10m, 20m, discount: true, factor: 0.9m),
                Row(3, "A", 1m, 50m),
                Row(4, "A", 99m, 99m, del: true),
                Row(5, "B", 2m, 10m),
            };
            var settlement = new ObservableCollection<ZaoJia_GC_Zhys>
            {
                Row(2, "A", 10m, 20m),
                Row(3, "A", 1m, 50m, sum: true),
                Row(5, "B", 2m, 10m),
            };
            var items = new ObservableCollection<ZaoJia_GC_Zhys> { Row(2, "A", 0m, 0m), Row(5, "B", 0m, 0m) };
            var vm = new CompareHTDataViewModel();

            vm.LoadData(new ZaoJia_Property(), contract, settlement, items);
            vm.IsShowDifOnly = false;

            CompareThreeParty a = vm.Comparelst.Single(c => c.Gczt.Zhys_RootCode == "A");
            Assert.Equal(230m, a.Qdprice);   // 10 × 20 × 0.9 + 1 × 50; the deleted row is left out
            Assert.Equal(200m, a.Sxprice);   // the summary row is left out
            Assert.Equal(30m, a.RQH);
            Assert.Equal("#FFFF99CC", a.ShowItemColor);
            CompareThreeParty b = vm.Comparelst.Single(c => c.Gczt.Zhys_RootCode == "B");
            Assert.Equal(0m, b.RQH);
            Assert.Equal("Black", b.ShowItemColor);
        }

        [Fact]
        public void Showing_differences_only_hides_the_items_whose_totals_agree()
        {
            var contract = new ObservableCollection<ZaoJia_GC_Zhys> { Row(2, "A", 10m, 20m), Row(5, "B", 2m, 10m) };
            var settlement = new ObservableCollection<ZaoJia_GC_Zhys> { Row(2, "A", 10m, 18m), Row(5, "B", 2m, 10m) };
            var items = new ObservableCollection<ZaoJia_GC_Zhys> { Row(2, "A", 0m, 0m), Row(5, "B", 0m, 0m) };
            var vm = new CompareHTDataViewModel();
            vm.LoadData(new ZaoJia_Property(), contract, settlement, items);
            CompareThreeParty a = vm.Comparelst.Single(c => c.Gczt.Zhys_RootCode == "A");
            CompareThreeParty b = vm.Comparelst.Single(c => c.Gczt.Zhys_RootCode == "B");

            vm.IsShowDifOnly = true;
            Assert.True(a.IsShowItem);
            Assert.False(b.IsShowItem);

            vm.IsShowDifOnly = false;
            Assert.True(b.IsShowItem);
        }
    }
}
