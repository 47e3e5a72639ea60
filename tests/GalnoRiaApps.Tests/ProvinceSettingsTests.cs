using System;
using System.IO;
using System.Linq;
using Alvorio.Provice.ZenbeNo.Ribbon;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaApps.Tests
{
    /// <summary>
    /// The ZenbeNo province's settings page (SettingsViewModel_Hun.LoadData): its bid codes are read from the user
    /// configuration's expand settings under the province's "Hun_" names; a code not set there is empty.
    /// </summary>
    public class ProvinceSettingsTests
    {
        [Fact]
        public void The_settings_page_takes_the_provinces_bid_codes_from_the_user_configuration()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string lower = Path.Combine(dir, "admin", "softInfo.xml");
            if (!File.Exists(lower))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(lower));
                File.Copy(Path.Combine(dir, "Admin", "SoftInfo.xml"), lower, true);
            }
            Settings.getInstance();
            string saved = SystemPath.UserConfigPath;
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(path, "<Config><UserEvdebex_Expand Hun_bidsectionCode=\"ZB-2024-07\" Hun_contractSection=\"A3\" /></Config>");
            SystemPath.UserConfigPath = path;
            try
            {
                var vm = new SettingsViewModel_Hun();
                vm.LoadData(0);

                Assert.Equal("ZB-2024-07", vm.EvdebexBasicSetExpand.Single(o => o.Evdebex_Name == "bidsectionCode").Evdebex_Value);
                Assert.Equal("A3", vm.EvdebexBasicSetExpand.Single(o => o.Evdebex_Name == "contractSection").Evdebex_Value);
                Assert.Equal("", vm.EvdebexBasicSetExpand.Single(o => o.Evdebex_Name == "aimbookCode").Evdebex_Value);
            }
            finally
            {
                SystemPath.UserConfigPath = saved;
                File.Delete(path);
            }
        }
    }
}
