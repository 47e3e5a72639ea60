using System.Collections.Generic;
using Xunit;

namespace TorveRex.Tests
{
    /// <summary>Behind the licence check: the home window and a module of the area plug-in.</summary>
    public class HomeWindowTests
    {
        [Fact]
        public void HomeWindow_OpensTheAreaPluginsModuleRegisteredUnderItsCode()
        {
            Dictionary<string, string> v = ChildProgram.Run("home", "M_ExpZBFile");

            Assert.Equal("TorveRex.Bizlogic.山西新点.TBContext", v["area"]);
            Assert.Equal("TorveRex.frmHomePro", v["home"]);
            Assert.Equal("LorroLin.ExpFile.山西新点.ZBFileExp", v["registered"]);
            Assert.Contains("选择文件", v["opened"].Split('|'));
        }
    }
}
