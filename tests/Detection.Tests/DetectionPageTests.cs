using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MessageObject;
using TorveRex.Detection.Component;
using Xunit;

namespace Detection.Tests
{
    /// <summary>057's detection page: the checker's results land on the check items it listed.</summary>
    public class DetectionPageTests
    {
        static object Call(DetectionPage page, string name, params object[] args)
        {
            return typeof(DetectionPage).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, args);
        }

        [Fact]
        public void A_failed_check_shows_in_the_error_list_with_its_reason_and_a_passed_one_does_not()
        {
            using (var form = new Form())
            using (var page = new DetectionPage())
            {
                form.Controls.Add(page);
                form.Show();
                // the check list the checker sends first, as the page reads it
                DataSet list = new DataSet();
                DataTable t = list.Tables.Add();
                foreach (var c in new[] { "checkitemtype", "checkitemclass", "checkitemname", "checkitemordernum" }) t.Columns.Add(c);
                t.Rows.Add("2", "A.B.CaCheck", "证书驱动", "1");
                t.Rows.Add("2", "A.B.NetCheck", "网络", "2");
                typeof(DetectionPage).GetField("dt_CheckList", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, list);
                Call(page, "DrawCheckItems", t);
                Call(page, "DrawWrongCheckItems", t);

                Call(page, "SetCheckOrFixUserControlsImage", new KeyValuePair<string, IpcMsg>("CaCheck",
                    new IpcMsg { rtnResut = "2", rtnExtends = new Dictionary<string, string> { { "resValue", "驱动@&未安装" } } }));
                Call(page, "SetCheckOrFixUserControlsImage", new KeyValuePair<string, IpcMsg>("NetCheck", new IpcMsg { rtnResut = "1" }));

                var items = page.Controls.Find("DetectionControlItemCaCheck", true).OfType<CheckOrFixUserControls>().Single();
                var wrongCa = page.Controls.Find("DetectionControlItemCaCheck_Wrong", true).OfType<CheckOrFixUserControls>().Single();
                var wrongNet = page.Controls.Find("DetectionControlItemNetCheck_Wrong", true).OfType<CheckOrFixUserControls>().Single();
                Assert.Equal(2, items.CheckJobStatus);
                Assert.True(wrongCa.Visible);
                Assert.Equal("驱动未安装", Label2(wrongCa));
                Assert.False(wrongNet.Visible);
            }
        }

        [Fact]
        public void A_repair_whose_checker_exits_without_the_end_message_still_returns()
        {
            using (var row = new CheckOrFixUserControls())
            {
                ChannelQueue.qMsg.Clear();
                var repair = System.Threading.Tasks.Task.Run(() => typeof(CheckOrFixUserControls)
                    .GetMethod("EnvironmentRepair_Sigle", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(row, new object[] { "NetCheck" }));
                Assert.True(repair.Wait(20000), "the repair still waits for the checker");
            }
        }

        [Fact]
        public void A_repaired_item_whose_reason_starts_with_the_separator_shows_no_reason()
        {
            using (var item = new NewCheckItem())
            {
                item.SetItemStatue(2, "#E12");
                Assert.Equal("", ((Control)typeof(NewCheckItem).GetField("lblResult", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item)).Text);
            }
        }

        static string Label2(CheckOrFixUserControls c)
        {
            return ((Control)typeof(CheckOrFixUserControls).GetField("label2", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(c)).Text;
        }
    }
}
