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

        [Fact]
        public void The_HX_viewer_gets_its_file_in_the_page_address_and_other_viewers_by_command()
        {
            var basic = AreaConfig.Read("限额", "投标工具", "V1");
            var helper = new TorveRex.Bizlogic.限额.PDFShowHelper();
            var view = new System.Collections.Generic.Dictionary<string, string> { { "FilePath", @"C:\bid\a.pdf" }, { "PDFViewMode", "6" } };
            AreaConfig.AsInstance(basic, () =>
            {
                basic.BZT_PdfOpenType = "65";
                Assert.Equal("?filepath=C:/bid/a.pdf&pview=true", helper.GetViewHtmlParams(view));
                view["PDFViewMode"] = "7";
                Assert.Equal("?filepath=C:/bid/a.pdf", helper.GetViewHtmlParams(view));
                Assert.Equal("", helper.GetOpenFileCmd(@"C:\bid\a.pdf"));

                basic.BZT_PdfOpenType = "63";
                Assert.Equal("", helper.GetViewHtmlParams(view));
                Assert.StartsWith("epTools.openFile(", helper.GetOpenFileCmd(@"C:\bid\a.pdf"));
            });
        }
    }
}
