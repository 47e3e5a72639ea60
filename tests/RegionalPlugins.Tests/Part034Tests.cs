using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>034 (gartano): a tender (PBZB.xml) is split into its economic and technical copies
    /// and the project fields are read from the technical one.</summary>
    public class Part034Tests
    {
        [Fact]
        public void Tender_is_split_and_a_JXGL_template_makes_the_project_type_2()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p034_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "ZB"));
            string pbzb = Path.Combine(dir, "PBZB.xml");
            File.WriteAllText(pbzb,
                "<XiangMuInfo JianSheDW='建设单位' ZhaoBiaoDL='代理' ProjectType='01' UseZBTempName='模板' " +
                "UseZBTempCode='JXGL-01' XiangMuMC='道路工程' AreaName='gartano'>" +
                "<BiaoShu><PFMethod><PBBFSet PBBFCode='ZHPGF' TechAB='A' IsAllowZGYS='0' TechPFLX='1' /></PFMethod>" +
                "<ZBFileTender><ZBFile TenderLx='1' TenderName='招标文件.pdf' /><ZBFile TenderLx='2' TenderName='清单.xml' />" +
                "<ZBFile TenderLx='8' TenderName='答疑.pdf' /></ZBFileTender></BiaoShu>" +
                "<JingJiBiao /></XiangMuInfo>");

            var zb = new TorveRex.Bizlogic.gartano.ZBFileInfo(dir);
            zb.SpearetePBZB(pbzb);

            var eco = new XmlDocument();
            eco.Load(Path.Combine(dir, "ZB", "EcoMain.xml"));
            Assert.Null(eco.SelectSingleNode("/XiangMuInfo/BiaoShu"));
            Assert.NotNull(eco.SelectSingleNode("/XiangMuInfo/JingJiBiao"));
            var tech = new XmlDocument();
            tech.Load(Path.Combine(dir, "ZB", "ZB_Tech.xml"));
            Assert.Null(tech.SelectSingleNode("/XiangMuInfo/JingJiBiao"));

            Assert.Equal("2", zb.ProjectType);
            Assert.Equal("道路工程", zb.XiangMuMC);
            Assert.Equal("ZHPGF", zb.PBBF);
            Assert.Equal("招标文件.pdf", zb.ZBMoBanFileName);
            Assert.Equal("清单.xml", zb.ZBQDFileName);
        }

        class Area : TorveRex.Bizlogic.@global.TBContext
        {
            public TorveRex.Bizlogic.@global.BasicDB Db;
            public override TorveRex.Bizlogic.@global.BasicDB BasicDB => Db;
        }

        class Check : TorveRex.UI.DorneVik.CheckBSForm
        {
            public TreeView Tree => leftTree;
        }

        /// <summary>The bid check (-101) of a type-2 project outside check area "0" shows its three roots and opens on the summary.</summary>
        [Fact]
        public void Bid_check_of_a_type_2_project_outside_check_area_0_opens_on_the_summary()
        {
            var basic = AreaConfig.Read("gartano", "投标工具", "V1");
            basic.XSDCheckArea = "1";
            var ctx = new Area { Db = basic };
            ctx.ProjectFileInfo = new TorveRex.Bizlogic.@global.ProjectFileInfo { context = ctx, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { XMType = "2" } };
            using (var form = new Check { TBContext = ctx })
            {
                form.ShowLoad();
                Assert.Equal(3, form.Tree.Nodes.Count);
                Assert.Equal("QBHZ", form.Tree.SelectedNode.Tag);
            }
        }

        /// <summary>Clearing a suggested weight of the price-index weight table (26) gives its share back to the fixed part.</summary>
        [Fact]
        public void Clearing_a_weight_gives_its_share_back_to_the_fixed_part()
        {
            string db = Path.Combine(Path.GetTempPath(), "p034_" + Guid.NewGuid().ToString("N") + ".db3");
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(
                    "create table JX_JiaGeQuanZhong (ID integer, DZName text, JGDaiHao text, JGZhiShu text, QZDaiHao text, MinValue text, MaxValue text, TBJYZhi text, JGLaiYuan text);" +
                    "insert into JX_JiaGeQuanZhong (ID, DZName, MinValue, MaxValue, TBJYZhi) values (1, '定值部分', null, null, '0.7'), (2, '人工', '0.1', '0.6', '0.3'), (3, '合计', null, null, '1');" +
                    "create table TBFiles (RealName text, IsPdfMarked integer, IsQianZhang integer)", conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            var ctx = new Area { Db = AreaConfig.Read("gartano", "投标工具", "V1"), IsMock = true };
            ctx.ProjectFileInfo = new TorveRex.Bizlogic.@global.ProjectFileInfo { context = ctx, ProjectFile = db, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor() };
            using (var form = new TorveRex.UI.DorneVik.frmJGQZTable { TBContext = ctx })
            {
                form.ShowLoad();
                var grid = (DataGridView)form.Controls.Find("dgvList", true)[0];
                grid.Rows[1].Cells["TBJYZhi"].Value = "";
                Assert.Equal("1", grid.Rows[0].Cells["TBJYZhi"].Value);
            }
        }
    }
}
