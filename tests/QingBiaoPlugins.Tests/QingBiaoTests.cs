using System;
using System.Data;
using System.Linq;
using QingBiao_Core.Controllers;
using Xunit;

namespace QingBiaoPlugins.Tests
{
    /// <summary>The QingBiao plug-in (Alvorio.QingBiao_Core) through the service's qb verb: tender in, bid checked, errors into MariaDB.</summary>
    public class QingBiaoTests
    {
        static DataTable RunQb(string tbFile, string bd, string dw)
        {
            PluginArea.EnsureWithTables();
            int ret = new ValuesController().Post(new[] { PluginArea.Name, "qb", "MySql", PluginArea.ConnStr,
                PluginArea.File("zb.xml"), PluginArea.File(tbFile), bd, dw, "投标人" });
            Assert.Equal(0, ret);
            return PluginArea.Query("SELECT * FROM QD_Eval_Errors WHERE BiaoDuanGuid = @p", bd);
        }

        [Fact]
        public void Qb_TotalOffByNoMoreThanTheTolerance_IsNoError()
        {
            DataTable errors = RunQb("tb_tol.xml", "QB" + Guid.NewGuid().ToString("N").Substring(0, 12), "DW3");
            Assert.Equal(0, errors.Rows.Count);
        }

        [Fact]
        public void Qb_ListsTheArithmeticErrorTheChangedQuantityAndTheWrongSummaryRow()
        {
            string bd = "QB" + Guid.NewGuid().ToString("N").Substring(0, 12);
            DataTable errors = RunQb("tb_err.xml", bd, "DW2");

            var rows = errors.Rows.Cast<DataRow>().ToList();
            Assert.Contains(rows, r => (string)r["Summary"] == "清单合价不等于工程量乘综合单价" && (string)r["Mc"] == "挖一般土方");
            Assert.Contains(rows, r => (string)r["Summary"] == "分部分项清单与招标不一致" && (string)r["Mc"] == "砖基础");
            Assert.Contains(rows, r => (string)r["Summary"] == "费用汇总金额与计算公式不符" && (string)r["Bh"] == "F3");
            Assert.DoesNotContain(rows, r => (string)r["Mc"] == "平整场地" || (string)r["Bh"] == "F2");
            Assert.All(rows, r => Assert.Equal("DW2", r["DanWeiGuid"]));
        }
    }
}
