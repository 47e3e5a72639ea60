using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Print.ViewModels;
using Xunit;

namespace GalnoRiaApps.Tests
{
    /// <summary>The print's bill-combination choice (060 QdzhSelViewModel).</summary>
    public class BillCombinationSelectionTests
    {
        private static ZaoJia_GC_Zhys Group(int pysid, string name, bool hasBills)
        {
            var g = new ZaoJia_GC_Zhys { PYSID = pysid, PYSMC = name, YSMC = name + " 项" };
            var qd = new ZaoJia_GC_Zhys();
            if (hasBills) qd.Child.Add(new ZaoJia_GC_Zhys());
            g.Child.Add(qd);
            return g;
        }

        [Fact]
        public void The_dialog_offers_one_entry_per_group_with_bills_and_returns_the_ticked_one()
        {
            var unit = new ZaoJia_Property();
            unit.Child.Add(Group(1, "土建", true));
            unit.Child.Add(Group(1, "土建", true));
            unit.Child.Add(Group(2, "安装", true));
            unit.Child.Add(Group(3, "市政", false));
            var vm = new QdzhSelViewModel(unit);
            bool closed = false;
            vm.WindowClosed += (s, ok) => closed = ok;

            Assert.Equal(new[] { 1, 2 }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(vm.QdzhSelList, q => q.pysid)));

            vm.QdzhSelList[1].issel = true;
            vm.OkClick();

            Assert.Same(vm.QdzhSelList[1], vm.QdzhSel);
            Assert.Equal(System.Windows.Forms.DialogResult.OK, vm.DialogResult);
            Assert.True(closed);
        }
    }
}
