using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace TorveRex.Tests
{
    /// <summary>Behind the licence check: the home window's 解开招标文件 (019's ZBFileExp) on a tender file of the area.</summary>
    public class UnpackTests
    {
        [Fact]
        public void UnpackTile_WritesTheTendersDocumentsAndBillIntoASectionFolderOfTheChosenFolder()
        {
            string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string folder = Path.Combine(work, "out");
            Directory.CreateDirectory(folder);
            string tender = Path.Combine(work, "文化中心.EtbZF");
            File.WriteAllText(tender, Tender());
            try
            {
                Dictionary<string, string> v = ChildProgram.Run("unpack", tender, folder);

                string[] dialogs = v["dialog"].Split('|');
                Assert.StartsWith("选择文件", dialogs[0]);
                Assert.Contains("请选择解开后文件存放目录", dialogs[1]);
                Assert.Contains("文件解开成功", dialogs[2]);
                string section = Assert.Single(Directory.GetDirectories(folder));
                Assert.Matches(@"^\d{6}一标段$", Path.GetFileName(section));
                Assert.Equal(new[] { "site.dwg", "tech.doc", "工程量清单.xml", "招标文件正文.pdf" }, Directory.GetFiles(section).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
                Assert.Equal("%PDF-1.4", File.ReadAllText(Path.Combine(section, "招标文件正文.pdf")));
                Assert.Contains("<TouBiaoXx Tbzj=\"100\" />", File.ReadAllText(Path.Combine(section, "工程量清单.xml")));
            }
            finally
            {
                Directory.Delete(work, true);
            }
        }

        /// <summary>A tender file of the area: header elements beside the Base64 of a zip holding PBZB.xml and the files it names.</summary>
        internal static string Tender()
        {
            MemoryStream zip = new MemoryStream();
            using (ZipOutputStream stream = new ZipOutputStream(zip))
            {
                foreach (KeyValuePair<string, string> entry in new Dictionary<string, string>
                {
                    { "PBZB.xml", "<XiangMuInfo XiangMuMC='文化中心' BiaoDuanType='1' ProjectType='1'><JingJiBiao><TouBiaoXx Tbzj='100'/></JingJiBiao><BiaoShu>" +
                        "<ZBFileTender><ZBFile TenderLx='1' TenderName='招标文件正文.pdf'/><ZBFile TenderLx='3' TenderName='tech.doc'/></ZBFileTender>" +
                        "<ZBFileCAD><CADMuLu MuLuName='图纸' Xh='1'><CAD CADTenderName='site.dwg' CADFileName='site.dwg' CADFileLx='1' NO='1'/></CADMuLu></ZBFileCAD>" +
                        "<TBFileTender><TBFileMx FileName='投标函' FileLx='1' FileCatalog='1.01' DisplayType='23'/>" +
                        "<TBFileMx FileName='已标价工程量清单' FileLx='3' FileCatalog='1.02' DisplayType='3'/></TBFileTender></BiaoShu></XiangMuInfo>" },
                    { "招标文件正文.pdf", "%PDF-1.4" }, { "tech.doc", "tech" }, { "site.dwg", "dwg" },
                })
                {
                    stream.PutNextEntry(new ZipEntry(entry.Key) { IsUnicodeText = true });
                    byte[] bytes = Encoding.UTF8.GetBytes(entry.Value);
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            return "<?xml version='1.0' encoding='utf-8'?><ZBFileInfo><BiaoDuanName>一标段</BiaoDuanName><BiaoDuanNo>BD-01</BiaoDuanNo><ZBGuid>G-1</ZBGuid>" +
                "<Version>3.0</Version><ZBRPublicKey>UEs=</ZBRPublicKey><ZBFileContent>" + Convert.ToBase64String(zip.ToArray()) + "</ZBFileContent></ZBFileInfo>";
        }
    }
}
