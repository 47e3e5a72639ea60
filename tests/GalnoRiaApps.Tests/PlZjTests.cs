using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.View.Rcjhz.PlZj;
using Xunit;

namespace GalnoRiaApps.Tests
{
    /// <summary>
    /// The batch price adjustment (089 AdjustPrice_PlZj) fixes the price-difference flag of a quota with three
    /// layers, and shows the travel totals once a part has an asking price: both read from the rows it swaps in.
    /// </summary>
    public class PlZjTests
    {
        [Fact]
        public void The_adjustment_finds_a_quotas_third_layer_and_an_asking_price_in_its_rows()
        {
            var sub = new Rcj_Plzj { Id = 12, DecompId = 11, SourceFeeId = 5, FeeState = "定额定价" };
            QdhsCalculateBase.PlZjRcjList = new List<Rcj_Plzj>
            {
                new Rcj_Plzj { Id = 11, DecompId = 5, SourceFeeId = 5, FeeState = "定额定价" },
                sub,
                new Rcj_Plzj { Id = 21, DecompId = 6, SourceFeeId = 6, FeeState = "定额市价" },
            };
            try
            {
                // Quota 5: row 12 hangs under row 11, which hangs under the quota; quota 6 has two layers.
                Assert.True(QdhsCalculateBase.CheckIfQuotaContainsThreeLayer(5));
                Assert.False(QdhsCalculateBase.CheckIfQuotaContainsThreeLayer(6));
                Assert.False(QdhsCalculateBase.CheckIfAnyPartSetAskingPrice());

                sub.FeeState = "市价";
                Assert.True(QdhsCalculateBase.CheckIfAnyPartSetAskingPrice());
            }
            finally
            {
                QdhsCalculateBase.PlZjRcjList = new List<Rcj_Plzj>();
            }
        }
    }
}
