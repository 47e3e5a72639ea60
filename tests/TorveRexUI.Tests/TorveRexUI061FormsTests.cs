using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace TorveRexUI.Tests
{
    /// <summary>061's IxriRen node forms: the technical bid's chapter tree, the preview's choice of entries, the bid summary's page.</summary>
    public partial class TorveRexUI061Tests
    {
        [Fact]
        public void Technical_bid_tree_shows_the_chapters_of_the_review_items_and_marks_empty_ones_red()
        {
            string dir = Path.Combine(Path.GetTempPath(), "t061t_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string db = Path.Combine(dir, "Project.db3");
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                new System.Data.SQLite.SQLiteCommand("create table TechTreeList (ID text, NodeName text, nodedepth integer, nodetype text, FileName text);"
                    + "create table TechTreeList1 (TreeName text, NodeType text, FileName text, PFDInTree text);"
                    + "insert into TechTreeList values ('1','技术标',0,'0',''),('2','施工组织',1,'2',''),('3','其他',1,'3',''),"
                    + "('4','进度计划',2,'2',''),('5','质量保证',2,'2',''),('6','安全措施',2,'2','安全.pdf'),('7','附表',2,'3','');"
                    + "insert into TechTreeList1 values ('质量保证','1','g1','质量')", conn).ExecuteNonQuery();
            }
            var ctx = new AreaContext { Db = new BasicDB("BasicDB.db3") };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db };

            TreeNode root = null;
            RunUi(() =>
            {
                using (var form = new TorveRex.UI.IxriRen.TechManualMake2_JS { TBContext = ctx })
                {
                    typeof(TorveRex.UI.IxriRen.TechManualMake2_JS).GetMethod("LoadTree", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                    var tree = (TreeView)typeof(TorveRex.UI.Tech.TechManualMake2).GetField("TechTree", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    root = tree.Nodes[0];
                }
            });

            Assert.Equal("技术标", root.Text);
            // with chapters below the categories only the categories of kind 2 and 5 are listed
            Assert.Equal(new[] { "施工组织" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            TreeNode[] leaves = root.Nodes[0].Nodes.Cast<TreeNode>().ToArray();
            Assert.Equal(new[] { "进度计划", "质量保证", "安全措施" }, leaves.Select(n => n.Text).ToArray());
            // a chapter with neither its own file nor an imported one is red
            Assert.Equal(System.Drawing.Color.Red, leaves[0].ForeColor);
            Assert.NotEqual(System.Drawing.Color.Red, leaves[1].ForeColor);
            Assert.NotEqual(System.Drawing.Color.Red, leaves[2].ForeColor);
        }

        [Fact]
        public void Bid_preview_leaves_out_payment_and_attachment_entries_and_takes_scans_only_from_file()
        {
            var table = new DataTable();
            table.Columns.Add("DisplayType");
            table.Columns.Add("FileLX");
            Func<string, string, DataRowView> entry = (type, lx) =>
            {
                table.Rows.Add(type, lx);
                return table.DefaultView[table.Rows.Count - 1];
            };
            var normal = TorveRex.Bizlogic.@global.BiaoShuManage.GenType.Normal;
            var fromFile = TorveRex.Bizlogic.@global.BiaoShuManage.GenType.FromFile;
            bool[] left = null;
            RunUi(() =>
            {
                using (var form = new TorveRex.UI.IxriRen.PreviewBSFile())
                {
                    left = new[]
                    {
                        form.TBFileNodeFilter(normal, entry("5", "1")),
                        form.TBFileNodeFilter(normal, entry("5", "9")),
                        form.TBFileNodeFilter(fromFile, entry("5", "1")),
                        form.TBFileNodeFilter(fromFile, entry("5", "9")),
                        form.TBFileNodeFilter(normal, entry("-1", "9")),
                        form.TBFileNodeFilter(normal, entry("31", "66")),
                        form.TBFileNodeFilter(normal, entry("-210", "1")),
                        form.TBFileNodeFilter(normal, entry("-109", "1")),
                    };
                }
            });
            // a normal preview keeps made documents, not scans; one from the files keeps only scans and attachments
            Assert.Equal(new[] { false, true, true, false, false, true, true, true }, left);
        }

        [Fact]
        public void Bid_summary_page_takes_the_area_template_of_its_code_and_refuses_to_open_without_one()
        {
            string dir = Path.Combine(Path.GetTempPath(), "t061y_" + Guid.NewGuid().ToString("N"));
            string area = Path.Combine(dir, "lorvenia", "TbWordFile", "TZJLWFB-SG");
            Directory.CreateDirectory(area);
            File.WriteAllText(Path.Combine(area, "投标函附录.html"), "<html>附录</html>");
            string db = Path.Combine(dir, "Project.db3");
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                new System.Data.SQLite.SQLiteCommand("create table ProjectInforEx (KeyName text, KeyValue text, ExternVal text);"
                    + "create table TBFiles (RealName text, FileCatalog text, FileType text, ZBDYTimes integer, BinFile blob)", conn).ExecuteNonQuery();
            }
            var ctx = new AreaContext { Db = new BasicDB("BasicDB.db3") { SoftWareArea = "lorvenia" }, IsMock = true, BinPath = dir, TemplateTmpPath = Path.Combine(dir, "tmp") + "/", TemplateSavaPath = Path.Combine(dir, "save") + "/" };
            Directory.CreateDirectory(ctx.TemplateTmpPath);
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { UseZBTempCode = "TZJLWFB-SG" } };

            bool opened = false, refused = false;
            RunUi(() =>
            {
                using (var form = new TorveRex.UI.IxriRen.TBYLBFrm { TBContext = ctx, OpenNodeName = "开标一览表", FileCatalog = "3" })
                {
                    opened = form.OnPrepareOpen();
                }
                // another template code has no page of its own and the area has no default one
                ctx.ProjectFileInfo.CurrentProject.UseZBTempCode = "SG";
                using (var form = new TorveRex.UI.IxriRen.TBYLBFrm { TBContext = ctx, OpenNodeName = "开标一览表", FileCatalog = "3" })
                {
                    CloseForms(() => refused = !form.OnPrepareOpen(), f => { });
                }
            });

            // a template code with TZJLWFB shows the bid letter's appendix, copied from the area's folder of that code
            Assert.True(opened);
            Assert.Equal("<html>附录</html>", File.ReadAllText(ctx.TemplateTmpPath + "投标函附录.html"));
            Assert.True(refused);
            Assert.False(File.Exists(ctx.TemplateTmpPath + "开标一览表.html"));
        }

        [Fact]
        public void Material_import_tip_names_the_size_limit_and_the_larger_one_of_the_design_document()
        {
            var ctx = new AreaContext { Db = new BasicDB("BasicDB.db3") { FileSize = 20, EnableCompressWordImage = true } };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { UseZBTempCode = "SG" } };
            string[] tips = null;
            RunUi(() =>
            {
                Func<string, string, string> tip = (code, node) =>
                {
                    ctx.ProjectFileInfo.CurrentProject.UseZBTempCode = code;
                    using (var form = new TorveRex.UI.IxriRen.MeterialImport { TBContext = ctx, OpenNodeName = node, DisplayType = "8" })
                    {
                        form.ShowSizeLimitTip();
                        var bar = (FlowLayoutPanel)typeof(TorveRex.UI.WordShow.MaterialImport).GetField("fpanTip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                        return bar.Controls.OfType<Label>().Single().Text;
                    }
                };
                tips = new[] { tip("SG", "施工组织设计"), tip("JSBZGCZBHSHA001java", "方案设计文件") };
            });
            // equal limits with Word compression on: the tool compresses what is larger
            Assert.Equal("导入文档时如大于20M工具可自行压缩", tips[0]);
            Assert.Equal("请导入不大于200M的文件", tips[1]);
        }
    }
}
