using System.Windows.Forms;
using System.Xml;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using AlvorioWinLib.Common.Enum;
using Xunit;

namespace AlvorioWinLib.Tests
{
    /// <summary>The window rules (these need a display: run under xvfb-run).</summary>
    public class FormTests
    {
        [Fact]
        public void MenuNode_SetsTheModulesProperties_AndTargetSpellingsMeetOnTheHandledTargets()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<EpModules><EpModule ModuleCode=\"M_X\" ModuleName=\"X\" Target=\"Dialog_Big\" IfOutLine=\"1\" OrderNum=\"12\" Unknown=\"u\" />"
                + "<EpModule ModuleCode=\"M_Y\" Target=\"TragetWigetHome\" IfOutLine=\"0\" OrderNum=\"x\" /></EpModules>");
            using (EpHomeBase home = new EpHomeBase())
            {
                EpModule x = home.parseXmlNode2EpModule(doc.DocumentElement.ChildNodes[0]);
                EpModule y = home.parseXmlNode2EpModule(doc.DocumentElement.ChildNodes[1]);

                Assert.Equal("M_X", x.ModuleCode);
                Assert.Equal(FormTarget.DIALOG, x.Target);
                Assert.True(x.IfOutLine);
                Assert.Equal(12, x.OrderNum);
                Assert.Equal(FormTarget.MAIN, y.Target);
                Assert.False(y.IfOutLine);
                Assert.Equal(0, y.OrderNum);
            }
        }

        [Fact]
        public void TabHome_KeepsOneTabPerModuleCode_AndClosingRemovesTabAndPage()
        {
            using (frmTabHomeBase home = new frmTabHomeBase())
            {
                EpModule module = new EpModule { ModuleCode = "M_ViewTool", ModuleName = "文件查看" };
                home.OpenFormInTab(new Form(), module.ModuleCode);
                var first = home.AddMenuTabItem(module, true);
                var again = home.AddMenuTabItem(new EpModule { ModuleCode = "M_ViewTool", ModuleName = "查看" }, true);
                home.ResetTabSelected(first, true);

                Assert.Same(first, again);
                Assert.Equal("查看", first.Text);
                Assert.Single(home.tabBar.Items);
                Assert.Same(home.mainTabControl.TabPages["M_ViewTool"], first.TabPage);
                Assert.True(first.IsSelected);

                home.CloseTabPageWithTabItem("M_ViewTool");

                Assert.Empty(home.tabBar.Items);
                Assert.Equal(0, home.mainTabControl.TabPages.Count);
            }
        }

        [Fact]
        public void CountDownBox_ClosesItselfWithTheGivenResult()
        {
            DialogResult result = MsgBox.ShowCountDownInformation("将自动关闭", null, "提示", 1, DialogResult.Yes, "确定", "");

            Assert.Equal(DialogResult.Yes, result);
        }
    }
}
