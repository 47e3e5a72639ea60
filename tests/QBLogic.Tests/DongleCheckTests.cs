using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.ZLGLSenDog5;
using Xunit;

namespace QBLogic.Tests
{
    /// <summary>009: the dongle licence check; with no dongle present it refuses.</summary>
    [Collection("QB services")]
    public class DongleCheckTests
    {
        [Fact]
        public void LicenceIsRefusedWithoutADongle()
        {
            Assert.True(GlobalQingBiao.InitQingBiao().isSuccess);
            GlobalQingBiao.gPro.CityCode = "000000";

            var validate = Sense5.ReadValidate(1001u);
            Assert.False(validate.IfReadSuccess);
            Assert.False(string.IsNullOrEmpty(validate.ErrMsg));
        }
    }
}
