using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using Newtonsoft.Json;
using TorveRex.Pro.Component;
using TorveRex.Pro.Component.QingBiao;
using Xunit;

namespace TorveRexPro.Tests
{
    /// <summary>
    /// The intelligent bid-check result (CtrQBResult2) reads the check's result file, whose
    /// checkResult and bsCheckProResult are JSON texts nested in JSON, and lists each checked page
    /// that has items, in order, under the group "清标检查项"; a page with no items is left out.
    /// </summary>
    public class QBResult2Tests
    {
        [Fact]
        public void PagesWithItemsAreListedInOrder()
        {
            var pages = new object[]
            {
                new { sitename = "投标函", nodes = new[] { new { NodeName = "签章", NodeValue = "", isRenGong = "", CheckResult = "no" } } },
                new { sitename = "封面", nodes = new object[0] },
                new { sitename = "目录", nodes = new[] { new { NodeName = "页码", NodeValue = "", isRenGong = "", CheckResult = "1" } } },
            };
            string inner = JsonConvert.SerializeObject(new Dictionary<string, object> { { "bsCheckProResult", JsonConvert.SerializeObject(pages) } });
            string file = Path.Combine(Path.GetTempPath(), "qbresult_" + Path.GetRandomFileName() + ".json");
            File.WriteAllText(file, JsonConvert.SerializeObject(new Dictionary<string, object> { { "checkResult", inner } }));

            List<string> listed = null;
            string group = null;
            XDisplay.RunUi(() =>
            {
                using (var form = new Form { Width = 1000, Height = 700 })
                {
                    var result = new CtrQBResult2 { resultPath = file, Dock = DockStyle.Fill };
                    form.Controls.Add(result);
                    form.Show();
                    var tree = (DSkinTreeView)result.Controls.Find("BSJCTreeView", true).Single();
                    group = tree.Nodes[0].Text;
                    listed = tree.Nodes[0].Nodes.Select(n => n.Text).ToList();
                    form.Close();
                }
            });

            Assert.Equal("清标检查项", group);
            Assert.Equal(new[] { "投标函", "目录" }, listed);
        }
    }
}
