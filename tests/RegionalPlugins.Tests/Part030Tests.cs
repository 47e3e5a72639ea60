using System;
using System.Data;
using System.IO;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>030 (alreto): the technical scoring items of a tender, read by the area's ZBFileInfo.</summary>
    public class Part030Tests
    {
        [Fact]
        public void Tender_scoring_items_are_listed_in_outline_order()
        {
            string pbzb = Path.Combine(Path.GetTempPath(), "p030_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(pbzb,
                "<XiangMuInfo><BiaoShu><PFMethod><XXPS><TechPS>" +
                "<P Psys='工期' Xh='10' MaxDF='5' MinDF='0' PFDMapUrl='u10' PFDMapDesp='d10' />" +
                "<P Psys='施工方案' Xh='2' MaxDF='20' MinDF='1' PFDMapUrl='u2' PFDMapDesp='d2' />" +
                "</TechPS></XXPS></PFMethod></BiaoShu></XiangMuInfo>");

            var zb = new TorveRex.Bizlogic.alreto.ZBFileInfo(Path.GetTempPath()) { PBZBPath = pbzb };
            DataView items = zb.GetTechPS();

            Assert.Equal(2, items.Count);
            Assert.Equal("2", items[0]["XH"]);
            Assert.Equal("施工方案", items[0]["PSYS"]);
            Assert.Equal("20", items[0]["MaxDF"]);
            Assert.Equal("10", items[1]["XH"]);
            Assert.Equal("u10", items[1]["MapUrl"]);
        }
    }
}
