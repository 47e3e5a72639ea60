using System.IO;
using TorveRex.UI.TelmeLin;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>020 (TelmeLin): the project code is read from the tender package's PBZB.xml.</summary>
    public class Part020Tests
    {
        [Fact]
        public void Project_code_comes_from_the_XiangMuInfo_root()
        {
            string pbzb = Path.GetTempFileName();
            File.WriteAllText(pbzb, "<?xml version=\"1.0\" encoding=\"utf-8\"?><XiangMuInfo XiangMuBM=\"XM-2024-017\" XiangMuMC=\"道路工程\" />");
            string other = Path.GetTempFileName();
            File.WriteAllText(other, "<?xml version=\"1.0\"?><BiaoDuanInfo XiangMuBM=\"X\" />");

            var reader = new GainXiangMuBM();
            Assert.Equal("XM-2024-017", reader.getXiangMuBM(pbzb));
            Assert.Equal("", reader.getXiangMuBM(other));
        }
    }
}
