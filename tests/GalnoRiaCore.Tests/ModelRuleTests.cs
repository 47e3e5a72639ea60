using System.Linq;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaCore.Tests
{
    public class ModelRuleTests
    {
        [Fact]
        public void MaterialCostItem_MatchesASummaryRowTreatingNullAndEmptyAlike()
        {
            var item = new MaterialCostItem { Name = "Cement", Unit = "t", Spec = "", QuotaPrice = 420m, Supplier = null };
            var row = new ResourceSummary { Mc = "Cement", Dw = "t", Gg = null, Dej = 420m, Gys = "" };

            Assert.True(item.isEqual(row));
            row.Dej = 421m;
            Assert.False(item.isEqual(row));
        }

        [Fact]
        public void DezcComparer_GroupsOnlyPercentItems()
        {
            var comparer = new DezcComparerClass();
            var a = new ZaoJia_GC_Dezc { Bh = "1-1", Dw = "%", Desl = 2m };
            var b = new ZaoJia_GC_Dezc { Bh = "1-1", Dw = "%", Desl = 2m };
            var c = new ZaoJia_GC_Dezc { Bh = "1-2", Dw = "m3", Desl = 2m };
            var d = new ZaoJia_GC_Dezc { Bh = "1-2", Dw = "m3", Desl = 2m };

            Assert.True(comparer.Equals(a, b));
            Assert.False(comparer.Equals(c, d));
            Assert.Equal(3, new[] { a, b, c, d }.Distinct(comparer).Count());
        }
    }
}
