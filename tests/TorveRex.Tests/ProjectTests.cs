using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace TorveRex.Tests
{
    /// <summary>Behind the licence check: a project opened in the work area, saved and closed (ProjectJob).</summary>
    public class ProjectTests
    {
        /// <summary>
        /// A tender file of the area's shape (文化中心.EtbZF): the header beside the Base64 zip of PBZB.xml
        /// (the tender's document and drawing, the bid's nodes 投标函 and 已标价工程量清单) and those files.
        /// </summary>
        static string MakeTenderFile()
        {
            string pbzb = "<XiangMuInfo XiangMuMC='文化中心' XiangMuBM='XM01' BiaoDuanType='1'><JingJiBiao/><BiaoShu>" +
                "<ZBFileTender><ZBFile TenderLx='2' TenderName='招标文件正文.pdf' FileName='招标文件正文.pdf'/></ZBFileTender><ZBFileCAD><CADMuLu MuLuName='图纸' Xh='1'><CAD CADTenderName='site.dwg' CADFileName='site.dwg' CADFileLx='1' NO='1'/></CADMuLu></ZBFileCAD><NetFile/>" +
                "<TBFileTender><TBFileMx FileName='投标函' FileLx='1' FileCatalog='1' DisplayType='23' FileBase64='aGk='/>" +
                "<TBFileMx FileName='已标价工程量清单' FileLx='3' FileCatalog='2' DisplayType='3'/></TBFileTender></BiaoShu></XiangMuInfo>";
            MemoryStream ms = new MemoryStream();
            using (ZipOutputStream zip = new ZipOutputStream(ms))
            {
                foreach (KeyValuePair<string, string> entry in new Dictionary<string, string> { { "PBZB.xml", pbzb }, { "招标文件正文.pdf", "%PDF-1.4\n%%EOF\n" }, { "site.dwg", "dwg" } })
                {
                    zip.PutNextEntry(new ZipEntry(entry.Key));
                    byte[] bytes = Encoding.UTF8.GetBytes(entry.Value);
                    zip.Write(bytes, 0, bytes.Length);
                }
            }
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "文化中心.EtbZF");
            File.WriteAllText(file, "<ZBFileInfo><BiaoDuanName>一标段</BiaoDuanName><BiaoDuanNo>BD-01</BiaoDuanNo><ZBGuid>G-1</ZBGuid><Version>1.0</Version>" +
                "<ZBRPublicKey>AA==</ZBRPublicKey><ZBRQianMing>AA==</ZBRQianMing><ZBFileContent>" + Convert.ToBase64String(ms.ToArray()) + "</ZBFileContent></ZBFileInfo>");
            return file;
        }

        [Fact]
        public void OpeningAProject_ListsItsNodes_AndTheTenderViewShowsTheTendersDocuments()
        {
            Dictionary<string, string> v = ChildProgram.Run("project", MakeTenderFile());

            Assert.Equal("查看招标文件,投标函,已标价工程量清单,生成投标文件", v["nodes"]);
            Assert.Equal("招标文件,招标基本信息,招标文件正文,设计图纸,site.dwg", v["zbfile"]);
            Assert.Equal("BD-01", v["bdno"]);
        }

        [Fact]
        public void OpeningAProjectWhileOneIsOpen_SavesAndClosesItFirst()
        {
            Dictionary<string, string> v = ChildProgram.Run("project", MakeTenderFile(), "reopen");

            Assert.Equal("True", v["saved"]);
            Assert.Equal("查看招标文件,投标函,已标价工程量清单,生成投标文件|查看招标文件,投标函,已标价工程量清单,生成投标文件", v["nodes"]);
        }

        [Fact]
        public void SaveAndCloseProject_SaveTheFile_AndReturnToTheDesk()
        {
            Dictionary<string, string> v = ChildProgram.Run("project", MakeTenderFile(), "close");

            Assert.Equal("True", v["saved"]);
            Assert.Equal("HomeDeskCtl", v["content"]);
            Assert.Equal("False", v["isopened"]);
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
