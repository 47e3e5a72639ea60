using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using TorveRex.Pro.Component;
using Xunit;

namespace TorveRexPro.Tests
{
    /// <summary>
    /// The bill-check result (ucQBResult) lists the bill errors two bids share: the intersection of
    /// both bids' comparison errors under MyQBComparer.
    /// </summary>
    public class QBCompareTests
    {
        private static QDCompareInfo Err(string qdNo, string errorType, string a)
        {
            return new QDCompareInfo
            {
                DanweiGCNo = "01",
                DanweiGCName = "土建工程",
                QingDanNo = qdNo,
                QingDanName = "挖一般土方",
                ErrorType = errorType,
                CompareErr = "综合单价不一致",
                A = a
            };
        }

        [Fact]
        public void SharedErrorsAreThoseEqualInEveryField()
        {
            var bidA = new List<QDCompareInfo>
            {
                Err("010101001001", "单价错误", "12.50"),
                Err("010101002001", "单价错误", "8.00"),
                Err("010101003001", "工程量错误", "3.00"),
            };
            var bidB = new List<QDCompareInfo>
            {
                Err("010101001001", "单价错误", "12.50"),   // the same error in both bids
                Err("010101002001", "单价错误", "8.10"),    // same item, other value
                Err("010101003001", "单价错误", "3.00"),    // same item, other error type
            };

            List<QDCompareInfo> shared = bidA.Intersect(bidB, new MyQBComparer()).ToList();

            Assert.Single(shared);
            Assert.Equal("010101001001", shared[0].QingDanNo);
        }

        [Fact]
        public void LoadingTheResultDropsTheCommaFromErrorReasons()
        {
            var map = new Dictionary<string, TBFileInfo>();
            foreach (string name in new[] { "one", "two" })
            {
                var bid = new TBFileInfo { TBFileName = name + ".tbfile", CompareFileGuid = name };
                bid.QBData.Add(new QDCompareResult { DanweiGCNo = "01", QingDanNo = "010101001001", ErrorType = "单价错误，偏高", CompareErr = "圈内未圈出" });
                map.Add(name, bid);
            }

            XDisplay.RunUi(() =>
            {
                using (var form = new Form { Width = 1000, Height = 700 })
                {
                    form.Controls.Add(new ucQBResult { mapTBInfo = map, Dock = DockStyle.Fill });
                    form.Show();
                    Application.DoEvents();
                    form.Close();
                }
            });

            Assert.Equal("单价错误偏高", map["one"].QBData[0].ErrorType);
        }
    }
}
