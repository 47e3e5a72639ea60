using Alvorio.Provice.ZenbeNo.Common;
using Alvorio.Provice.ZenbeNo.Core.CoreFunctions;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaApps.Tests
{
    /// <summary>
    /// The ZenbeNo province's fee rates of a pricing procedure (JjcxFunctions_Hun.AddQfbl) on a made unit work: the
    /// procedure takes the project's ratio limit, gains the agent's rate of that ratio when its bidder has none, and
    /// drops the rates the province's table no longer holds.
    /// </summary>
    public class ProvinceJjcxTests
    {
        /// <summary>The procedure of a unit work of tender T9 in the project (ratio limit 3), holding the listed rates, after AddQfbl against the province's table.</summary>
        private static ZaoJia_GC_JjcxList AddQfbl(string project, ZaoJia_GC_Qfblb[] table, params ZaoJia_GC_Qfblb[] listed)
        {
            CoreConstant.GetCommoncontrolManagement(project, CategoryCode.extbidder).zdbfb = 3m;
            CommFunction.Client.Ratios.Clear();
            CommFunction.Client.Ratios.AddRange(table);
            var jjcx = new ZaoJia_GC_JjcxList();
            foreach (var rate in listed)
                jjcx.ListQfb.Add(rate);

            new JjcxFunctions_Hun().AddQfbl(jjcx, new ZaoJia_Property { PROJECT_CODE = project, TENDER_CODE = "T9" });
            return jjcx;
        }

        [Fact]
        public void The_procedure_gains_the_agents_rate_of_the_projects_ratio_and_drops_rates_no_longer_issued()
        {
            var agent5 = new ZaoJia_GC_Qfblb { KEY_NAME = "招标代理机构印鉴", FLOAT_RATIO = 5m, TBJZG_CODE = "T9" };
            var agent3 = new ZaoJia_GC_Qfblb { KEY_NAME = "招标代理机构印鉴", FLOAT_RATIO = 3m, TBJZG_CODE = "T9" };
            var builder = new ZaoJia_GC_Qfblb { KEY_NAME = "施工单位", FLOAT_RATIO = 3m, TBJZG_CODE = "C1" };

            var jjcx = AddQfbl("P-JJCX-1", new[] { agent5, agent3, builder }, builder, new ZaoJia_GC_Qfblb { KEY_NAME = "已撤销", TBJZG_CODE = "X" });

            Assert.Equal(3m, jjcx.emqfzdbfb);
            Assert.Equal(new[] { builder, agent3 }, jjcx.ListQfb);
        }

        [Fact]
        public void A_ratio_that_leaves_out_the_agents_seal_adds_no_agent_rate()
        {
            var builder = new ZaoJia_GC_Qfblb { KEY_NAME = "施工单位", FLOAT_RATIO = 3m, TBJZG_CODE = "C1" };

            var jjcx = AddQfbl("P-JJCX-2", new[] { new ZaoJia_GC_Qfblb { KEY_NAME = "招标代理机构印鉴", FLOAT_RATIO = 5m }, builder }, builder);

            Assert.Equal(new[] { builder }, jjcx.ListQfb);
        }
    }
}
