using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.Other;
using TorveRex.UI.QDManage;
using Xunit;

namespace TorveRexUI.Tests
{
    /// <summary>052's node forms (need a display: run under xvfb-run).</summary>
    public class NodeFormTests
    {
        class Context : TBContext
        {
            public BasicDB Db = new BasicDB("BasicDB.db3");
            public override BasicDB BasicDB => Db;
        }

        class PaymentProject : ProjectFileInfo
        {
            public int GenInfoDeleted;
            public override string GetProjectInforEx(string keyName) => keyName == "PayOrderTag" ? "1" : "";
            public override void DeleteGenInfo() => GenInfoDeleted++;
        }

        [Fact]
        public void Opening_the_payment_order_keeps_the_generated_files_and_a_change_of_type_drops_them()
        {
            var project = new PaymentProject();
            var ctx = new Context { ProjectFileInfo = project };
            ctx.Db.PaymentType = "业主办保函";
            // the form's guarantee service reads BasicDB.Instance when it is made
            FieldInfo instance = typeof(BasicDB).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static);
            object previous = instance.GetValue(null);
            instance.SetValue(null, ctx.Db);
            try
            {
                using (var form = new PaymentOrder { TBContext = ctx })
                {
                    form.ShowRadioButton();
                    Assert.True(((RadioButton)form.Controls.Find("radioButton1", true)[0]).Checked);
                    Assert.Equal(0, project.GenInfoDeleted);

                    ((RadioButton)form.Controls.Find("radioButton0", true)[0]).Checked = true;
                    Assert.True(project.GenInfoDeleted > 0);
                }
            }
            finally
            {
                instance.SetValue(null, previous);
            }
        }
    
        class FeeProject : ProjectFileInfo
        {
            public string Pbzb;
            public override string PbzbPath => Pbzb;
        }

        class FeeForm : fmFXBJB
        {
            public DataGridView Grid => dgvFxbj;
            public string Html(System.Data.DataTable dt) => ExportDatatableToHtml(dt);
        }

        [Fact]
        public void Fee_table_page_shows_a_value_with_angle_brackets_as_text()
        {
            var dt = new System.Data.DataTable();
            dt.Columns.Add("mc");
            dt.Rows.Add("L<5m & W>2m");
            using (var form = new FeeForm { OpenNodeName = "取费表" })
            {
                string html = form.Html(dt);

                Assert.Contains("L&lt;5m &amp; W&gt;2m", html);
            }
        }

        [Fact]
        public void Fee_table_of_a_catalog_with_columns_but_no_rows_yet_opens_empty()
        {
            string dir = Path.Combine(Path.GetTempPath(), "t052f_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string pbzb = Path.Combine(dir, "PBZB.xml");
            string cols = "<fxbjInfoCols><fxbjInfoCol header='名称' field='mc' align='left' width='100' readOnly='false' type='text'/></fxbjInfoCols>";
            File.WriteAllText(pbzb, "<FxbjInfos>"
                + "<FxbjInfo fxMingCheng='A' type='0' iszjl='' jsfs='' jsl=''>" + cols + "<fxbjInfoRows><fxbjInfoRow mc='甲'/></fxbjInfoRows></FxbjInfo>"
                + "<FxbjInfo fxMingCheng='B' type='0' iszjl='' jsfs='' jsl=''>" + cols + "</FxbjInfo>"
                + "</FxbjInfos>");
            var ctx = new Context { ProjectFileInfo = new FeeProject { Pbzb = pbzb }, TemplateSavaPath = dir + "/" };
            using (var form = new FeeForm { TBContext = ctx, FileCatalog = "B", OpenNodeName = "取费表" })
            {
                form.Init();

                Assert.Equal("mc", form.Grid.Columns[0].Name);
                Assert.Equal(0, ((System.Data.DataTable)form.Grid.DataSource).Rows.Count);
            }
        }
    
        [Fact]
        public void Scan_files_imported_several_times_are_listed_by_file_and_a_chosen_file_finishes_its_category()
        {
            string dir = Path.Combine(Path.GetTempPath(), "t052s_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string db = Path.Combine(dir, "Project.db3");
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                new System.Data.SQLite.SQLiteCommand("create table zb_scanfile_content (guid text, filename text, fileId text, catalogguid text);"
                    + "create table zb_scanfile_fileselect (scanfielguid text, fileid text);"
                    + "insert into zb_scanfile_content values ('c1','营业执照','f1','Z1');"
                    + "insert into zb_scanfile_fileselect values ('c1','f1');", conn).ExecuteNonQuery();
            }
            var ctx = new Context { IntelligentPath = dir + "/" };
            ctx.Db.ZiZhiCodes = "Z1;";
            ctx.Db.ScanFileUploadMultipleImport = true;
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db };
            using (var form = new ScanFileImport { TBContext = ctx })
            {
                form.LoadScanFileForm();

                var tree = (TreeView)typeof(ScanFileImport).GetField("ScanFileFormTree", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                TreeNode file = tree.Nodes[0].Nodes[0];
                Assert.Equal("营业执照", file.Text);
                Assert.Equal("Z1*f1", file.Tag);
                Assert.True((bool)typeof(ScanFileImport).GetMethod("IsAllNodesFinish", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null));
            }
        }
    }
}
