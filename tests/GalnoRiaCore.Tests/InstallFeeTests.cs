using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaCore.Tests
{
    public class InstallFeeTests
    {
        private static CostSourceData Row(int id, string name, string jsxs, string rgxs)
        {
            var row = new CostSourceData { FyID = id, fymc = name, bm = "AZ" + id, jsxs = jsxs, rgxs = rgxs, clxs = "0", jxxs = "0", info = "按人工费计取" };
            row.info_ntype.Add(3);
            return row;
        }

        [Fact]
        public void FeeValues_TakeACoefficientMarkedFeeFromTheReferencedRow_AndAreKeptOncePerFeeAndLocation()
        {
            var source = new CostSourceData { areas = "全省" };
            source.lst_deazfy.Add(Row(1, "超高增加费", "0.5", "[费]2"));
            source.lst_deazfy.Add(Row(2, "脚手架搭拆费", "0.04", "0.25"));
            var basis = new PricingBasis { loc = "1", Mx = "无" };
            var values = new List<CostValue>();
            int bm = 1;

            CostValue.GetValueFromDeAzfy(ref values, source, basis, ref bm);

            Assert.Equal(2, values.Count);
            Assert.Equal(0.5m, values[0].CalcAmount);
            Assert.Equal(0.25m, values[0].LaborAmount);   // "[费]2": fee 2's labour coefficient
            Assert.Equal("AZ1", values[0].ItemCode);
            Assert.Equal("全省", source.lst_deazfy[0].areas);

            CostValue.GetValueFromDeAzfy(ref values, source, basis, ref bm);
            Assert.Equal(2, values.Count);

            CostValue.GetValueFromDeAzfy(ref values, source, new PricingBasis { loc = "2" }, ref bm);
            Assert.Equal(4, values.Count);
        }
    }
}
