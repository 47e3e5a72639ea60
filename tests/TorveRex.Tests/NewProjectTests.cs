using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace TorveRex.Tests
{
    /// <summary>Behind the licence check: the home window's 新建工程 (019's frmNew on LorroLin.frmNew) from a tender file of the area.</summary>
    public class NewProjectTests
    {
        [Fact]
        public void NewProjectTile_WithTheTenderFileAndAFolder_WritesTheProjectFileAndOpensItsWorkArea()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                Dictionary<string, string> v = New(folder, false);

                Assert.Equal("BD-01", v["name"]);   // named after the section number
                Assert.Equal("True", v["enabled"]);
                Assert.Contains("文化中心.EtbZF", v["file"].Split('|'));
                Assert.Contains("BD-01.Etbp", v["file"].Split('|'));
                Assert.Equal("LorroLin.MainForm " + Path.Combine(folder, "BD-01.Etbp"), v["work"].Replace('\\', '/'));
                Assert.Equal("投标函|已标价工程量清单", v["node"]);
                Assert.EndsWith("提示", v["dialog"]);   // 019's own opening ran (its tip)
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void NewButton_WithoutAProjectName_ShowsItsWarningAndWritesNothing()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                Dictionary<string, string> v = New(folder, true);

                Assert.Equal("投标工程文件名称未填写，请修改!", v["message"]);
                Assert.Equal("文化中心.EtbZF", v["file"]);
                Assert.Equal("", v["work"]);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>The job with the area's tender file (as the unpack test makes it) in the folder; the name cleared before 新建 when asked.</summary>
        internal static Dictionary<string, string> New(string folder, bool clearName)
        {
            string tender = Path.Combine(folder, "文化中心.EtbZF");
            File.WriteAllText(tender, UnpackTests.Tender());
            return clearName ? ChildProgram.Run("newproject", tender, folder, "noname") : ChildProgram.Run("newproject", tender, folder);
        }
    }
}
