using Alvorio.Provice.ZenbeNo.Core.HunCommon;
using Alvorio.Provice.ZenbeNo.ViewModel;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaApps.Tests
{
    /// <summary>
    /// The ZenbeNo province's quota functions (DezcFunctions_Hun.SetFixRowValue): with the machinery lock set, a
    /// fixed row's machinery fee is cleared while its installation fee stays, and a main-material row (DH_ZCLX)
    /// gets the text of its machinery-tax flag.
    /// </summary>
    public class G065vmTests
    {
        private class Quota : DezcFunctions_Hun
        {
            public void Fix(CostItem row, string display)
            {
                SetFixRowValue(row, display, null, null, null);
            }
        }

        [Fact]
        public void A_locked_machinery_fee_is_cleared_and_the_installation_fee_kept()
        {
            HunConfig.HunFunSetting.LockJh = "1";
            try
            {
                var row = new CostItem { Jxf = 12m, Zcazf = 3m, Jxbhs = 1 };

                new Quota().Fix(row, "DH_ZCLX");

                Assert.Equal(0m, row.Jxf);
                Assert.Equal(3m, row.Zcazf);
                Assert.Contains("辅材", row.Jxbhsqfexpress);
            }
            finally
            {
                HunConfig.HunFunSetting.LockJh = null;
            }
        }
    }
}
