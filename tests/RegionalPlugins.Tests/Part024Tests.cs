using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>024 (黑龙江, TellaFen): the tender-file view of a made project lists the tender's rounds in its DSkin tree and shows a file's content when its node is chosen.</summary>
    public class Part024Tests
    {
        class Area : TBContext
        {
            public BasicDB Db;
            public override BasicDB BasicDB => Db;
        }

        class View : TorveRex.UI.TellaFen.frmViewZBFile
        {
            public DSkinTreeView Tree => tvZBFile;
            public string Shown => fileShowCtl.strNewFileName;
            public FlowLayoutPanel Left => leftFlowPanel;
        }

        [Fact]
        public void Tender_view_lists_the_rounds_and_shows_a_chosen_file()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p024_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string db = Path.Combine(dir, "Project.db3");
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(
                    "create table TBFiles (ID text, FileName text, RealName text, FileCatalog text, FileType text, FileLx text, ZBDYTimes integer, BinFile blob, SignatureType text, FileGuid text);" +
                    "insert into TBFiles values ('1','招标文件正文.pdf','招标文件正文.pdf','-1','0','1',0,@pdf,'',''),('2','工程量清单.xml','工程量清单.xml','-1','0','1',0,@pdf,'',''),('3','答疑纪要.pdf','答疑纪要.pdf','-1','0','1',1,@pdf,'','');" +
                    "create table CADFile (ID text, RealName text, NodeDepth integer, ZBDYTimes text, BinFile blob)", conn))
                {
                    cmd.Parameters.AddWithValue("@pdf", System.Text.Encoding.ASCII.GetBytes("%PDF-1.4\n%%EOF\n"));
                    cmd.ExecuteNonQuery();
                }
            }
            BasicDB basic = AreaConfig.Read("黑龙江", "投标工具", "V1");
            var ctx = new Area { Db = basic, IsMock = true, BinPath = dir, TemplateSavaPath = Path.Combine(dir, "save") + "\\" };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { IsZGYS = 0 } };
            AreaConfig.AsInstance(basic, () =>
            {
                using (var view = new View { TBContext = ctx })
                {
                    view.ShowLoad();

                    Assert.Equal(new[] { "答疑文件（第1次）", "招标文件" }, view.Tree.Nodes.Select(n => n.Text).ToArray());
                    DSkinTreeViewNode tender = view.Tree.Nodes[1];
                    Assert.Equal(new[] { "招标基本信息", "评标办法", "招标文件正文" }, tender.Nodes.Select(n => n.Text).ToArray());
                    Assert.Equal("TbFiles★招标文件正文.pdf★0★", tender.Nodes[2].Tag);
                    Assert.Contains(view.Left.Controls.Cast<Control>(), c => c.Text == "导入答疑文件");

                    view.Tree.SelectedNode = tender.Nodes[2];
                    Assert.EndsWith("招标文件正文.pdf", view.Shown);
                    Assert.True(File.Exists(view.Shown));
                }
            });
        }
    }
}
