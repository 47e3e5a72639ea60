using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AlvorioWinLib.Common.Entity;
using ICSharpCode.SharpZipLib.Zip;
using TorveRex.Bizlogic.@global;
using TorveRex.Pro.ProForm.FileView;
using Xunit;

namespace TorveRexPro.Tests
{
    /// <summary>
    /// The file viewer (FileViewForm, as 088's FileViewHelper.OpenFile opens it with the file in the
    /// module's Introduce) over a made tender file: the tree lists the main information and the
    /// tender's documents, and the main-information page shows the section.
    /// </summary>
    public class FileViewTests
    {
        [Fact]
        public void ATenderFileShowsItsMainInformationAndDocuments()
        {
            string root, info;
            string[] nodes = View("招标文件.zbp", out root, out info);

            Assert.Equal(new[] { "主体信息", "qd.pdf" }, nodes.Where(n => n != "保证金缴纳信息").ToArray());
            Assert.Contains("BD-01", info.Split('|'));
        }

        [Fact]
        public void APlainTenderFileIsAnOrdinaryTender_AndAWFileShowsNoDepositNode()
        {
            string root, info;
            View("招标文件.zbp", out root, out info);
            Assert.Equal("普通招标", root);

            string[] nodes = View("招标文件.zbpw", out root, out info);
            Assert.Equal("电子评标", root);
            Assert.DoesNotContain("保证金缴纳信息", nodes);
        }

        /// <summary>Makes a tender file of that name in a new folder and opens it in the viewer: gives the
        /// tree's first-level nodes, the root's text and the main information shown for the first node.</summary>
        static string[] View(string name, out string root, out string info)
        {
            string dir = Path.Combine(Path.GetTempPath(), "fileview_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (var conn = new SQLiteConnection("Data Source=" + Path.Combine(dir, "BasicDB.db3")))
            {
                conn.Open();
                new SQLiteCommand("create table DQBasicInfo (SoftWare text, AreaAliasName text); insert into DQBasicInfo values ('T1', '区域甲');", conn).ExecuteNonQuery();
            }
            TBContext.Instance = new TBContext { IsMock = true, BinPath = dir, TempPath = dir, TemplateTmpPath = dir };
            string pbzb = "<?xml version='1.0' encoding='utf-8'?><XiangMuInfo XiangMuMC='道路工程' XiangMuBM='XM01' AreaName='T1' ProjectType='1'>"
                + "<BiaoShu><ZBFileTender><ZBFile TenderLx='2' TenderName='qd.pdf' FileName='招标清单'/></ZBFileTender></BiaoShu></XiangMuInfo>";
            var ms = new MemoryStream();
            using (var zip = new ZipOutputStream(ms))
            {
                zip.PutNextEntry(new ZipEntry("PBZB.xml"));
                byte[] b = Encoding.UTF8.GetBytes(pbzb);
                zip.Write(b, 0, b.Length);
                zip.CloseEntry();
            }
            string file = Path.Combine(dir, name);
            File.WriteAllText(file, "<?xml version='1.0' encoding='utf-8'?><ZBFileInfo><ZBFile><BiaoDuanName>一标段</BiaoDuanName></ZBFile><BiaoDuanNo>BD-01</BiaoDuanNo>"
                + "<ZBGuid>G-1</ZBGuid><Version>3.0</Version><ZBFileContent>" + Convert.ToBase64String(ms.ToArray()) + "</ZBFileContent></ZBFileInfo>");

            string[] nodes = null;
            string rootText = null, shown = null;
            XDisplay.RunUi(() =>
            {
                // As Program.Main's global handler: the tree's Windows-only scroll-bar call (user32
                // ShowScrollBar, in 013's EpTreeViewEx) fails here and must not stop the window.
                Application.ThreadException += (o, e) => { };
                using (var form = new FileViewForm { TBContext = TBContext.Instance, moduleItem = new EpModule { Introduce = file } })
                {
                    form.ShowLoad();
                    form.Show();
                    Application.DoEvents();
                    TreeView tree = (TreeView)form.Controls.Find("treeViewFile", true)[0];
                    rootText = tree.Nodes[0].Text;
                    nodes = tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    Application.DoEvents();
                    DataGridView grid = (DataGridView)form.Controls.Find("ZBXXDataGridView", true)[0];
                    shown = string.Join("|", grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[1].Value)));
                    form.Close();
                }
            });
            root = rootText;
            info = shown;
            return nodes;
        }
    }
}
