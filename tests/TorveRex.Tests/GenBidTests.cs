using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace TorveRex.Tests
{
    /// <summary>Behind the licence check: the work area's 生成投标文件 (019's GenTouBiaoFile on 052's base) for a project made by 新建工程.</summary>
    public class GenBidTests
    {
        /// <summary>The program's backup folder of the section's bid files (019: &lt;exe folder&gt;\标书备份\&lt;GCBH&gt;).</summary>
        static readonly string Backup = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "标书备份");

        /// <summary>GenBidJob on a project made by NewProjectTests.New in a new folder (its nodes' PDFs: "all" or "letter").</summary>
        static Dictionary<string, string> Gen(string folder, string pdfs)
        {
            NewProjectTests.New(folder, false);
            return ChildProgram.Run("genbid", Path.Combine(folder, "BD-01.Etbp"), pdfs, folder);
        }

        /// <summary>The entries of a bid file, listed by its central directory as a zip reader lists them, with GBK names (039's ZipFile.UnZipFile: GBK).</summary>
        static Dictionary<string, byte[]> Unzip(string file)
        {
            ICSharpCode.SharpZipLib.Zip.ZipStrings.CodePage = System.Text.Encoding.GetEncoding("GBK").CodePage;
            Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>();
            using (ICSharpCode.SharpZipLib.Zip.ZipFile zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(file))
            {
                foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry entry in zip)
                {
                    using (Stream input = zip.GetInputStream(entry))
                    using (MemoryStream stream = new MemoryStream())
                    {
                        input.CopyTo(stream);
                        entries[entry.Name.Replace('\\', '/')] = stream.ToArray();
                    }
                }
            }
            return entries;
        }

        [Fact]
        public void SignAndGenerate_WithEveryNodesPdfAndNoCAKey_SignAsksForTheCertification_GenerateWritesTheUnencryptedBidFile_AndViewShowsItsPreview()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                Dictionary<string, string> v = Gen(folder, "all");

                Assert.Equal("1.01 投标函 已转换|1.02 已标价工程量清单 已转换", v["row"]);
                // 签章 with no CA key: no way of certification is chosen.
                // Then 查看's preview, with its line above the document.
                Assert.Equal("请先选择证书认证方式！|未检测到CA锁，将无法生成加密文件！是否继续？|文件生成成功!|此处预览将不会显示签章信息以及图纸文件，不会影响正常投标。 如果需要打印带章的文件，请在下面列表中点击查看！", v["message"]);
                // Kept in the program's backup folder and copied to the folder chosen: a zip of the
                // manifest TB.xml, the bid's bill and each node's PDF.
                string file = Path.Combine(Backup, "BD-01", "BD-01(不加密).nEtbTF");
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(folder, "BD-01(不加密).nEtbTF")));
                Dictionary<string, byte[]> bid = Unzip(file);
                string manifest = System.Text.Encoding.UTF8.GetString(bid["TB.xml"]);
                Assert.Contains("BiaoDuanBM=\"BD-01\"", manifest);
                Assert.Contains("FileName=\"已标价工程量清单\"", manifest);
                Assert.Contains("TenderName=\"已标价工程量清单.pdf\"", manifest);
                Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "投标清单.xml")), bid["JingJibiao/Echo.xml"]);
                Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "1.01.pdf")), bid["BiaoShu/投标函.pdf"]);
                Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "1.02.pdf")), bid["BiaoShu/已标价工程量清单.pdf"]);
                // 查看: the merged preview, its table of contents and the two nodes' pages.
                Assert.Equal("投标文件(预览).pdf", v["view"]);
                Assert.Equal("3", v["pages"]);
                // It is seen in the window's body, without the signing prompt.
                Assert.Equal("viewer", v["seen"]);
                Assert.Equal("False", v["prompt"]);
            }
            finally
            {
                Directory.Delete(folder, true);
                if (Directory.Exists(Backup)) Directory.Delete(Backup, true);
            }
        }

        [Fact]
        public void Generate_WithANodeLackingItsPdf_NamesItAndWritesNothing()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                Dictionary<string, string> v = Gen(folder, "letter");

                Assert.Equal("1.01 投标函 已转换|1.02 已标价工程量清单 未转换", v["row"]);
                Assert.Equal("请先选择证书认证方式！|以下节点尚未生成PDF，请先完成： 1.02 已标价工程量清单", v["message"]);
                Assert.False(Directory.Exists(Path.Combine(Backup, "BD-01")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
