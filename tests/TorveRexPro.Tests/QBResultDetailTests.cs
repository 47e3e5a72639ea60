using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TalreNex.Controls;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Pro.Component.QingBiao;
using Xunit;

namespace TorveRexPro.Tests
{
    /// <summary>
    /// The bid-check result of one page (CtrQBResult2Detail) puts each checked item as a label
    /// "name：value" under the automatic checks (isRenGong empty) or the manual ones ("1"); an
    /// item marked otherwise is shown in neither.
    /// </summary>
    public class QBResultDetailTests
    {
        [Fact]
        public void ItemsAreSplitIntoAutomaticAndManualChecks()
        {
            var page = new QBCheckResultItem
            {
                sitename = "投标函",
                nodes = new List<QBCheckResultItemNode>
                {
                    new QBCheckResultItemNode { NodeName = "字体", NodeValue = "{\"value\":\"宋体\"}", isRenGong = "", CheckResult = "fail" },
                    new QBCheckResultItemNode { NodeName = "签章", NodeValue = "null", isRenGong = "1", CheckResult = "1" },
                    new QBCheckResultItemNode { NodeName = "页码", NodeValue = "3", isRenGong = "2", CheckResult = "1" },
                }
            };
            Dictionary<string, List<string>> shown = null;
            string header = null;
            XDisplay.RunUi(() =>
            {
                using (var detail = new CtrQBResult2Detail(page, 1, 900))
                {
                    detail.BindResult();
                    header = detail.Controls.Find("headerSitename", true).Single().Text;
                    shown = new[] { "pnlResultZD", "pnlResultRG" }.ToDictionary(p => p,
                        p => detail.Controls.Find(p, true).Single().Controls.OfType<CtrQBResultLabel>()
                            .Select(l => Descendants(l).OfType<ContentLabel>().Single().Text).ToList());
                }
            });

            Assert.Equal("1. 投标函", header);
            Assert.Equal(new[] { "字体：宋体" }, shown["pnlResultZD"]);
            Assert.Equal(new[] { "签章" }, shown["pnlResultRG"]);
        }

        private static IEnumerable<Control> Descendants(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));
        }
    }
}
