using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Xml.XPath;
using DataBaseInterFace;
using QingBiao_Core.Controllers;
using Xunit;

namespace QingBiaoPlugins.Tests
{
    /// <summary>The ImportDB plug-in (Alvorio.ImportDB_Core) through the service's zb2db and tb2db verbs, into MariaDB.</summary>
    public class ImportDbTests
    {
        static string Bd() => "BD" + Guid.NewGuid().ToString("N").Substring(0, 12);

        [Fact]
        public void Zb2db_ImportsTheTenderProjectUnitsAndBillItems()
        {
            PluginArea.EnsureWithTables();
            string bd = Bd();

            int ret = new ValuesController().Post(new[] { PluginArea.Name, "zb2db", "MySql", PluginArea.ConnStr, PluginArea.File("zb.xml"), bd, "true" });

            Assert.Equal(0, ret);
            DataTable project = PluginArea.Query("SELECT XiangMuBm, XiangMuMc FROM QD_BiaoDuan WHERE BiaoDuanGuid = @p", bd);
            Assert.Equal("插件测试工程", project.Rows[0]["XiangMuMc"]);
            DataTable items = PluginArea.Query("SELECT Qdbt, Qdbm, Mc, Dw, Sl, DanWeiGCNo FROM QD_ZB_QingDan WHERE BiaoDuanGuid = @p ORDER BY Qdbm", bd);
            Assert.Equal(3, items.Rows.Count);
            Assert.Equal("平整场地", items.Rows[0]["Mc"]);
            Assert.Equal("010401001001", items.Rows[2]["Qdbm"]);
            Assert.Equal(20m, Convert.ToDecimal(items.Rows[2]["Sl"]));
            Assert.Equal("DW01", items.Rows[2]["DanWeiGCNo"]);
            DataTable titles = PluginArea.Query("SELECT Mc FROM QD_ZB_QingDanBt WHERE BiaoDuanGuid = @p", bd);
            Assert.Equal(2, titles.Rows.Count);
        }

        [Fact]
        public void Tb2db_ImportsTheBidUnderItsBidder_AndAReimportReplacesIt()
        {
            PluginArea.EnsureWithTables();
            string bd = Bd();
            var controller = new ValuesController();

            Assert.Equal(0, controller.Post(new[] { PluginArea.Name, "tb2db", "MySql", PluginArea.ConnStr, PluginArea.File("tb.xml"), bd, "true", "DWA", "投标人甲", "false" }));
            Assert.Equal(0, controller.Post(new[] { PluginArea.Name, "tb2db", "MySql", PluginArea.ConnStr, PluginArea.File("tb.xml"), bd, "true", "DWA", "投标人甲", "false" }));

            DataTable items = PluginArea.Query("SELECT Mc, Sl, Zhdj, Hj, DanWeiGuid, DanWeiName FROM QD_TB_QingDan WHERE BiaoDuanGuid = @p ORDER BY Qdbm", bd);
            Assert.Equal(3, items.Rows.Count);                       // isDelData: the second import replaced the first
            Assert.Equal("DWA", items.Rows[0]["DanWeiGuid"]);
            Assert.Equal("投标人甲", items.Rows[0]["DanWeiName"]);
            Assert.Equal(6000m, Convert.ToDecimal(items.Rows[2]["Hj"]));
            DataTable unit = PluginArea.Query("SELECT GCType, Je FROM QD_TB_DanWeiGc WHERE BiaoDuanGuid = @p AND DanWeiGCNo = 'DW01'", bd);
            Assert.Equal("3", unit.Rows[0]["GCType"]);
            Assert.Equal(9300m, Convert.ToDecimal(unit.Rows[0]["Je"]));
        }
    
        [Fact]
        public void Tb2db_WithoutDeletingFirst_AddsToTheRowsAlreadyThere()
        {
            PluginArea.EnsureWithTables();
            string bd = Bd();
            var controller = new ValuesController();

            Assert.Equal(0, controller.Post(new[] { PluginArea.Name, "tb2db", "MySql", PluginArea.ConnStr, PluginArea.File("tb.xml"), bd, "false", "DWB", "投标人乙", "false" }));
            Assert.Equal(0, controller.Post(new[] { PluginArea.Name, "tb2db", "MySql", PluginArea.ConnStr, PluginArea.File("tb.xml"), bd, "false", "DWB", "投标人乙", "false" }));

            Assert.Equal(6, PluginArea.Query("SELECT Mc FROM QD_TB_QingDan WHERE BiaoDuanGuid = @p", bd).Rows.Count);
        }

        [Fact]
        public void SingleTableXml_WritesEveryNodeOfAChildIterator()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<r><p><i V=\"1\" /><i V=\"2\" /><i V=\"3\" /></p></r>");
            XPathNavigator nav = doc.CreateNavigator();
            nav.MoveToFirstChild();
            nav.MoveToFirstChild();
            Type type = typeof(Alvorio.Import.TBImport).Assembly.GetType("Alvorio.Import.ImportCommon");
            object common = Activator.CreateInstance(type, new object[] { null });

            string xml = (string)type.GetMethod("GetSigleXML").Invoke(common, new object[] { new DBHelper("", DbProviderType.MySql, null), "rows",
                nav.SelectChildren(XPathNodeType.Element), new Dictionary<string, string>(), new Dictionary<string, string> { { "V", "@V" } }, 0, "" });

            Assert.Equal("<rows><Row V=\"1\" /><Row V=\"2\" /><Row V=\"3\" /></rows>", xml);
        }
    }
}
