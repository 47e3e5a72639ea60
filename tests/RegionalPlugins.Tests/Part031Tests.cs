using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>031 (MiriRix): the bid information confirmation of the 安吉 AJBZXEFB template opens the items the bidder must fill in.</summary>
    public class Part031Tests
    {
        class AreaContext : TBContext
        {
            public BasicDB Db;
            public override BasicDB BasicDB => Db;
        }

        [Fact]
        public void Bid_information_confirmation_opens_an_unfilled_item_for_input()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p031_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string basic = Path.Combine(dir, "BasicDB.db3");
            string db = Path.Combine(dir, "Project.db3");
            using (var conn = new SQLiteConnection("Data Source=" + basic + ";Version=3;"))
            {
                conn.Open();
                new SQLiteCommand("create table KaiBiaoInfo (id integer, SoftWare text, BiaoDuanType text, DataType text, TempType text, KeyName text, keyExt text, Attribute text, AtrrPath text)", conn).ExecuteNonQuery();
            }
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                new SQLiteCommand("create table TBYiLanBiao (MC text, Type text, Value text, AttributeBeiZhu text, DW text);"
                    + "create table TBFileForm (FileName text, FileCatalog text, DisplayType text, FileLX text);"
                    + "insert into TBYiLanBiao values ('投标人名称','1','安吉建设公司','',''),('工期','0','','','天')", conn).ExecuteNonQuery();
            }
            var ctx = new AreaContext { Db = new BasicDB(basic) { SoftWareArea = "MiriRix" }, TemplateTmpPath = dir + "/", DQInfo = "DQAnJi" };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db };
            ctx.ProjectFileInfo.CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { UseZBTempCode = "AJBZXEFB" };

            using (var form = new TorveRex.UI.MiriRix.BiaoShuInfoConfirm { TBContext = ctx })
            {
                form.Show();
                var grid = (DataGridView)form.Controls.Find("dgvInfo", true)[0];

                Assert.Equal(2, grid.Rows.Count);
                Assert.True(grid.Rows[0].Cells[1].ReadOnly);
                Assert.False(grid.Rows[1].Cells[1].ReadOnly);
            }
        }
    }
}
