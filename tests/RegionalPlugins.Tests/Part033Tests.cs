using System;
using System.Data;
using System.IO;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>033 (限额): the evaluation parts of a tender (PBZB.xml) are named through the
    /// PBBFSet Remark map: the commercial (CBPS) nodes first, then types 1, 2, 3 and 9.</summary>
    public class Part033Tests
    {
        [Fact]
        public void Evaluation_parts_are_named_from_the_remark_map_of_the_tender()
        {
            string pbzb = Path.Combine(Path.GetTempPath(), "p033_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(pbzb,
                "<XiangMuInfo><BiaoShu><PFMethod>" +
                "<PBBFSet Remark='4:商务标; 1:技术标;2:经济标' PBBFCode='ZHPGF' />" +
                "<CBPS PSType='4' /><CBPS PSType='7' />" +
                "</PFMethod></BiaoShu></XiangMuInfo>");

            DataTable parts = new TorveRex.UI.MibeZo.ProjectFileInfoEM().GetParentPFDName(pbzb, null);

            Assert.Equal(3, parts.Rows.Count);
            Assert.Equal(new object[] { "商务标", "4" }, parts.Rows[0].ItemArray);
            Assert.Equal(new object[] { "技术标", "1" }, parts.Rows[1].ItemArray);
            Assert.Equal(new object[] { "经济标", "2" }, parts.Rows[2].ItemArray);
        }
    }
}
