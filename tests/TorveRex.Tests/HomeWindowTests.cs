using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace TorveRex.Tests
{
    /// <summary>Behind the licence check: the home window and a module of the area plug-in.</summary>
    public class HomeWindowTests
    {
        [Fact]
        public void HomeDesk_ShowsTheFunctionTiles_AndATilesClickOpensTheAreaPluginsModule()
        {
            Dictionary<string, string> v = ChildProgram.Run("home", "M_ExpZBFile");

            Assert.Equal("TorveRex.Bizlogic.山西新点.TBContext", v["area"]);
            Assert.Equal("TorveRex.frmHomePro", v["home"]);
            Assert.Equal(new[] { "新建工程", "打开工程", "解开招标文件", "文件查看" }, v["tile"].Split('|'));
            Assert.Equal("LorroLin.ExpFile.山西新点.ZBFileExp", v["registered"]);
            Assert.Contains("选择文件", v["opened"].Split('|'));
        }

        [Fact]
        public void QuickMenuRunner_OperationManual_ShowsTheAreasManual()
        {
            // The area's manual, config\<area>_platform_instructions.pdf in the program folder.
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");
            Directory.CreateDirectory(config);
            string manual = Path.Combine(config, "山西新点_platform_instructions.pdf");
            File.WriteAllText(manual, "%PDF-1.4\n%%EOF\n");
            try
            {
                Dictionary<string, string> v = ChildProgram.Run("home", "OperationManual", "TorveRex.Pro", "TorveRex.Pro.QuickMenu.OperationManual");
                Assert.Equal("平台操作说明", v["opened"]);

                File.Delete(manual);
                v = ChildProgram.Run("home", "OperationManual", "TorveRex.Pro", "TorveRex.Pro.QuickMenu.OperationManual");
                Assert.False(v.ContainsKey("opened"));
            }
            finally
            {
                Directory.Delete(config, true);
            }
        }
    }
}
