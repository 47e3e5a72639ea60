using System.Collections.Generic;
using System.Windows.Forms;
using TorveRex.UI.TechCheck;
using Xunit;

namespace TorveRexUI.Tests
{
    /// <summary>A row of the technical-bid check list (needs a display: run under xvfb-run).</summary>
    public class TechCheckRowTests
    {
        [Fact]
        public void OnlyAFailedCheckOffersItsResultView_AndHiddenRowsShowNoResult()
        {
            using (Form host = new Form())
            {
                TechCheckControl row = new TechCheckControl(new Dictionary<string, string>())
                {
                    CheckTag = "-3",
                    CheckName = "分包检测",
                    CheckRequirement = "要求",
                };
                row.Init();
                host.Controls.Add(row);
                host.Show();

                Assert.Equal("-3", row.Tag);

                row.SetImage(1);
                Assert.True(row.lblView.Visible);
                Assert.True(row.lblResult.Visible);

                row.SetImage(2);
                Assert.False(row.lblView.Visible);

                row.SetImage(3);
                Assert.False(row.lblResult.Visible);
                row.SetImage(1);
                Assert.False(row.lblResult.Visible);
            }
        }
    }
}
