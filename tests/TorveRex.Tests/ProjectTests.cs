using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace TorveRex.Tests
{
    /// <summary>Behind the licence check: a project opened in the work area, saved and closed (ProjectJob).</summary>
    public class ProjectTests
    {
        /// <summary>A project made by 新建工程 (NewProjectTests.New) from the area's tender file.</summary>
        static string MakeProject()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            NewProjectTests.New(dir, false);
            return Path.Combine(dir, "BD-01.Etbp");
        }

        [Fact]
        public void OpeningAProject_ListsItsNodes_AndTheTenderViewShowsTheTendersDocuments()
        {
            Dictionary<string, string> v = ChildProgram.Run("project", MakeProject());

            Assert.Equal("查看招标文件,投标函,已标价工程量清单,生成投标文件", v["nodes"]);
            Assert.Equal("招标文件,招标基本信息,招标文件正文,tech,设计图纸,site.dwg", v["zbfile"]);
            Assert.Equal("BD-01", v["bdno"]);
            // The basic information's list is what is seen in the middle of its pane, not an empty panel over it.
            Assert.Equal("dgvList", v["inforseen"]);
        }

        [Fact]
        public void OpeningAProjectWhileOneIsOpen_SavesAndClosesItFirst()
        {
            Dictionary<string, string> v = ChildProgram.Run("project", MakeProject(), "reopen");

            Assert.Equal("True", v["saved"]);
            Assert.Equal("查看招标文件,投标函,已标价工程量清单,生成投标文件|查看招标文件,投标函,已标价工程量清单,生成投标文件", v["nodes"]);
        }

        [Fact]
        public void SaveAndCloseProject_SaveTheFile_AndReturnToTheDesk()
        {
            Dictionary<string, string> v = ChildProgram.Run("project", MakeProject(), "close");

            Assert.Equal("True", v["saved"]);
            Assert.Equal("HomeDeskCtl", v["content"]);
            Assert.Equal("False", v["isopened"]);
        }

        [Fact]
        public void TheProjectsNameShowsInTheTopBarWhileTheProjectIsOpen()
        {
            Dictionary<string, string> v = ChildProgram.Run("project", MakeProject(), "close");

            Assert.Equal("True|False", v["curbd"]);
        }

        [Fact]
        public void SavingWhileTheProjectFileIsLocked_ShowsTheError()
        {
            string project = MakeProject();

            Dictionary<string, string> v = ChildProgram.Run("project", project, "locked");

            // The save's error names the file it could not write.
            Assert.Contains(Path.GetFileName(project), v.ContainsKey("opened") ? v["opened"] : "");
        }

        [Fact]
        public void OpeningAFileThatIsNoProject_ShowsItsError()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".Etbp");
            File.WriteAllText(file, "no project");

            Dictionary<string, string> v = ChildProgram.Run("project", file);

            Assert.Contains("打开工程文件失败！", v["opened"].Split('|'));
            Assert.Equal("", v["nodes"]);
        }
    }
}
