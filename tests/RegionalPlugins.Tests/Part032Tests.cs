using System;
using System.Data;
using System.IO;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>032 (中铝): a tender without XXPS/TechPS gives its scoring items from the CBPS node of type 7.</summary>
    public class Part032Tests
    {
        [Fact]
        public void Tender_without_TechPS_takes_the_type_7_CBPS_items()
        {
            string pbzb = Path.Combine(Path.GetTempPath(), "p032_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(pbzb,
                "<XiangMuInfo><BiaoShu><PFMethod>" +
                "<CBPS PSType='3'><P PSYS='报价' Xh='1' MaxDF='60' MinDF='0' PFDMapUrl='' PFDMapDesp='' /></CBPS>" +
                "<CBPS PSType='7'><P PSYS='质量' Xh='1.2' MaxDF='8' MinDF='0' PFDMapUrl='' PFDMapDesp='' />" +
                "<P PSYS='安全' Xh='1.1' MaxDF='6' MinDF='0' PFDMapUrl='' PFDMapDesp='' /></CBPS>" +
                "</PFMethod></BiaoShu></XiangMuInfo>");

            var zb = new TorveRex.Bizlogic.中铝.ZBFileInfo(Path.GetTempPath()) { PBZBPath = pbzb };
            DataView items = zb.GetTechPS();

            Assert.Equal(2, items.Count);
            Assert.Equal("安全", items[0]["PSYS"]);
            Assert.Equal("质量", items[1]["PSYS"]);
        }
    }
}
