using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Total rows and item rows of the material (Clzg) and cost writers of 104, each written from
    /// a made XML as the ElvaLio drivers drive them and read back with PdfPig.
    /// </summary>
    [Collection("iTextSharp")]
    public class ClzgAndCostWriterTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> (a section writer fills cache.chap, which is then added as the driver adds it) and gives the text of all pages.</summary>
        private static string WritePdf(string xml, Action<PDFGenerate, ElvaLio.GlobalCache> write)
        {
            return ReportPdf.Text(ReportPdf.Write(xml, write, addChapter: true, unitNumber: "U-1"));
        }

        /// <summary>
        /// The measures table (PdfReports.ClzgReportWriter2, 12 columns): the totals row carries the
        /// sum of the rows' 安全文明施工费 in column 7, the column that shows that fee on each row.
        /// </summary>
        [Fact]
        public void MeasuresTotalsRowShowsTheFeeSum()
        {
            string xml = "<措施项目计价表>" +
                         "<单项清单分公司 单位工程名称=\"Works1\" 安全文明施工费=\"10.25\" />" +
                         "<单项清单分公司 单位工程名称=\"Works2\" 安全文明施工费=\"20.25\" />" +
                         "</措施项目计价表>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports.ClzgReportWriter2.WriteClzg(pdf, cache));
            Assert.Contains("Works2", text);
            Assert.Contains("30.50", text);
        }

        /// <summary>
        /// The material certificate table (PdfReports.ClzgSummaryReport, 7 columns): the total row
        /// (label over five columns, the sum of 合价, a blank) is printed whole.
        /// </summary>
        [Fact]
        public void CertificateTotalRowIsPrinted()
        {
            string xml = "<R><投标人用户><CLZGZM_tccl_Rlist>" +
                         "<CLZGZM_tccl 序号=\"1\" 采购名称=\"Steel\" 单价=\"1\" 合价=\"100\" />" +
                         "<CLZGZM_tccl 序号=\"2\" 采购名称=\"Cement\" 单价=\"2\" 合价=\"23.45\" />" +
                         "</CLZGZM_tccl_Rlist></投标人用户></R>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports.ClzgSummaryReport.WriteClzgJY(pdf, cache));
            Assert.Contains("Cement", text);
            Assert.Contains("123.45", text);
        }

        /// <summary>
        /// The price table (PdfReports.DetailPageWriter.WriteCsxm1): the bill items under QDXM1,
        /// printed as 工程量清单项目, count in group one and in the grand total beside the
        /// provisional sums (ZZH).
        /// </summary>
        [Fact]
        public void PriceTableGroupOneCountsTheBillItems()
        {
            string xml = "<XSGCL><QDBQ>" +
                         "<QDXM1><工程量清单项目 KCMSXBM=\"B01\" KCMSXMC=\"Digging\" GCL=\"2\" Temp01=\"100\" />" +
                         "<暂估 ZZH=\"40\" /></QDXM1>" +
                         "<QDXM2 />" +
                         "</QDBQ></XSGCL>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports.DetailPageWriter.WriteCsxm1(pdf, cache));
            Assert.Contains("Digging", text);
            Assert.Contains("140.00", text);
        }

        /// <summary>
        /// The provisional price table (PdfReports.DetailReportWriter.WriteRcjhz): a bill item
        /// whose ID has no material is skipped, and the rows are ordered by their source number
        /// as a number, highest first (10 before 9).
        /// </summary>
        [Fact]
        public void ProvisionalPriceTableSkipsUnknownItemsAndSortsByNumber()
        {
            XmlDocument materials = new XmlDocument();
            materials.LoadXml("<M>" +
                              "<R Name=\"Alpha\" SourceID=\"9\" MaterialType=\"0\" Unit=\"t\" Quantity=\"1\" UnitPrice=\"5\" ZZ_HSJJJTZ=\"5\" />" +
                              "<R Name=\"Beta\" SourceID=\"10\" MaterialType=\"0\" Unit=\"t\" Quantity=\"1\" UnitPrice=\"6\" ZZ_HSJJJTZ=\"6\" />" +
                              "</M>");
            Dictionary<string, XmlElement> rcjlst = new Dictionary<string, XmlElement>
            {
                { "A", (XmlElement)materials.DocumentElement.ChildNodes[0] },
                { "B", (XmlElement)materials.DocumentElement.ChildNodes[1] }
            };
            Dictionary<string, string> chaiFen = new Dictionary<string, string> { { "A", "0" }, { "B", "0" } };
            string xml = "<BoQBill><BoQBillItem ID=\"A\" /><BoQBillItem ID=\"X\" /><BoQBillItem ID=\"B\" /></BoQBill>";
            string text = WritePdf(xml, (pdf, cache) => PdfReports.DetailReportWriter.WriteRcjhz(pdf, cache, "0", rcjlst, new ArrayList(), chaiFen));
            Assert.Contains("Alpha", text);
            Assert.Contains("Beta", text);
            Assert.True(text.IndexOf("Beta", StringComparison.Ordinal) < text.IndexOf("Alpha", StringComparison.Ordinal), text);
        }
    }
}
