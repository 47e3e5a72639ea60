using AlvorioWinLib.Common;
using Xunit;

namespace AlvorioWinLib.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ConfigGetValue_ReadsTheRunningProgramsConfig_AndNullForAMissingKey()
        {
            Assert.Equal("首页提示", AppSetting.ConfigGetValue("HomePageTip"));
            Assert.Null(AppSetting.ConfigGetValue("NoSuchKey"));
        }
    }
}
