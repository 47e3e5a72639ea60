using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaCore.Tests
{
    public class CloudPricingTests
    {
        [Fact]
        public void QuantityPricing_MakesOneEntryPerItemWithItsCosts_AndLabelsALoneEntry()
        {
            var item = new CostItem3 { rgf = 120m, jxf = 30m, clf = 50m };
            var one = CloudInterface.Yunzj_GetZjFromCdkj(new List<CostItem3> { item }, "按实物量计价", "k");
            Assert.Single(one);
            Assert.Equal(120m, one[0].Qd.wzgcpj);
            Assert.Equal(30m, one[0].Qd.FeioLabAndMachPri);
            Assert.Equal(50m, one[0].Qd.FeioMatePri);
            Assert.Empty(one[0].listcloudDelist_Ck);
            Assert.Equal("分部工程合计", one[0].gclmcmc);

            var two = CloudInterface.Yunzj_GetZjFromCdkj(new List<CostItem3> { item, new CostItem3() }, "按实物量计价", "k");
            Assert.Equal(2, two.Count);
            Assert.Null(two[0].gclmcmc);

            Assert.Empty(CloudInterface.Yunzj_GetZjFromCdkj(new List<CostItem3> { item }, "其他", "k"));
        }
    }
}
