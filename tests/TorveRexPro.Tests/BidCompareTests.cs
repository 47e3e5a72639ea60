using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using TorveRex.Pro.Component;
using Xunit;

namespace TorveRexPro.Tests
{
    /// <summary>
    /// Bid compare (MutipleFileCompare's result list ucTBResult): bids read from their files are listed
    /// with the others made on the same machine (TB.xml's MachineKey, its MAC address first) or with
    /// the same dongle; a bid that shares neither shows "/" and "无".
    /// </summary>
    public class BidCompareTests
    {
        static TBFileInfo Bid(string dir, string name, string bidder, string machineKey, string dongle)
        {
            string content = Path.Combine(dir, name + "-content");
            Directory.CreateDirectory(content);
            File.WriteAllText(Path.Combine(content, "TB.xml"), "<XiangMuInfo XiangMuMC=\"P\" BiaoDuanBM=\"B1\" TBDW=\"" + bidder + "\" MachineKey=\"" + machineKey + "\" />");
            string file = Path.Combine(dir, name + ".tbfile");
            ZipFile.CreateFromDirectory(content, file);
            TBFileInfo info = new TBFileInfo(Path.Combine(dir, name + "-tmp"));
            info.InitTBInfo(file);
            info.QdLock = dongle;
            return info;
        }

        /// <summary>Shows the bids in ucTBResult on a form and gives the list's table.</summary>
        static DataTable Show(Dictionary<string, TBFileInfo> map)
        {
            DataTable table = null;
            XDisplay.RunUi(() =>
            {
                using (var form = new Form { Width = 1000, Height = 700 })
                {
                    var result = new ucTBResult { mapTBInfo = map, NeedQB = false, Dock = DockStyle.Fill };
                    form.Controls.Add(result);
                    form.Show();
                    Application.DoEvents();
                    table = (DataTable)result.rowMergeViewTBResult.DataSource;
                    form.Close();
                }
            });
            return table;
        }

        [Fact]
        public void BidsMadeOnOneMachineOrWithOneDongleAreListedTogether()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bidcompare-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            var map = new Dictionary<string, TBFileInfo>
            {
                { "1", Bid(dir, "one", "Bidder One", "AA-01@disk1@cpu1@board1", "D1") },
                { "2", Bid(dir, "two", "Bidder Two", "AA-01@disk2@cpu2@board2", "") },
                { "3", Bid(dir, "three", "Bidder Three", "BB-02@disk3@cpu3@board3", "D1") },
            };

            DataTable table = Show(map);

            Assert.Equal(new object[] { "Bidder One", "Bidder Two", "Bidder Three" }, new[] { table.Rows[0]["Tbdw"], table.Rows[1]["Tbdw"], table.Rows[2]["Tbdw"] });
            Assert.Equal("AA-01(one,two,)", table.Rows[0]["SameMacAddressAndName"]);
            Assert.Equal("2", table.Rows[1]["Count"]);
            Assert.Equal("/", table.Rows[2]["SameMacAddressAndName"]);
            Assert.Equal("D1(three,one,)", table.Rows[2]["SameDogNumAndName"]);
            Assert.Equal("无", table.Rows[1]["CountS"]);
        }

        [Fact]
        public void BidsWithoutAMachineAddressAreNotListedTogether()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bidcompare-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            var map = new Dictionary<string, TBFileInfo>
            {
                { "1", Bid(dir, "one", "Bidder One", "", "") },
                { "2", Bid(dir, "two", "Bidder Two", "", "") },
            };

            DataTable table = Show(map);

            Assert.Equal("/", table.Rows[0]["SameMacAddressAndName"]);
            Assert.Equal("无", table.Rows[1]["Count"]);
        }
    }
}
