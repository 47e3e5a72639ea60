using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using AlvorioWinLib.Common;
using Xunit;

namespace AlvorioWinLib.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void MenuFile_ListsTheModulesTheMainWindowsHandle()
        {
            XmlNodeList nodes = ResourceHelper.ReadMenuBarXml_From_Resource().SelectNodes("/Application/EpModules/EpModule");
            List<string> codes = new List<string>();
            foreach (XmlNode node in nodes)
            {
                codes.Add(node.Attributes["ModuleCode"].Value);
            }

            foreach (string code in new[] { "M_Desk", "M_OpenFile", "M_SaveProj", "M_CloseProj", "sys_update", "M_About", "M_KaiP", "M_MyOrder", "M_ToolOrder", "M_ToolOrderNew", "M_ViewTool", "Setting" })
            {
                Assert.Contains(code, codes);
            }
            Assert.Equal(codes.Count, new HashSet<string>(codes).Count);
        }
    }
}
