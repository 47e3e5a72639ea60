using System.Collections.Generic;
using System.IO;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.TelmeLin;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>020 (TelmeLin): the project code is read from the tender package's PBZB.xml.</summary>
    public class Part020Tests
    {
        [Fact]
        public void Project_code_comes_from_the_XiangMuInfo_root()
        {
            string pbzb = Path.GetTempFileName();
            File.WriteAllText(pbzb, "<?xml version=\"1.0\" encoding=\"utf-8\"?><XiangMuInfo XiangMuBM=\"XM-2024-017\" XiangMuMC=\"道路工程\" />");
            string other = Path.GetTempFileName();
            File.WriteAllText(other, "<?xml version=\"1.0\"?><BiaoDuanInfo XiangMuBM=\"X\" />");

            var reader = new GainXiangMuBM();
            Assert.Equal("XM-2024-017", reader.getXiangMuBM(pbzb));
            Assert.Equal("", reader.getXiangMuBM(other));
        }
    }

    /// <summary>020 (TelmeLin): its new-project form makes the project from a tender file and opens it in the work area.</summary>
    public class Part020NewProjectTests
    {
        [Fact]
        public void New_project_from_a_tender_file_is_written_and_opened()
        {
            List<string> dialogs;
            TBContext ctx = NewProject.Make("Alvorio.TorveRex.UI.TelmeLin.dll", "通用", ".TLTB", out dialogs);

            Assert.True(dialogs.Count == 0, string.Join("\n", dialogs));
            Assert.True(File.Exists(ctx.ProjectFilePathName));
            Assert.True(ctx.IsOpened);
            Assert.Equal("BD-01", ctx.ProjectFileInfo.CurrentProject.GCBH);
        }
    }
}
