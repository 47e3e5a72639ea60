using System;
using System.IO;
using System.Linq;
using System.Text;
using Alvorio.ZTB.Core;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Summary tables and bill sheets of 104 over bids with more than one section or heading: each
    /// row reads its own section, every heading's rows are listed, and a blank amount is no error.
    /// </summary>
    [Collection("iTextSharp")]
    public class DetailAndDrawingReportTests
    {
        /// <summary>Writes the PDF with <paramref name="write"/> and gives the text of all its pages, spaces removed.</summary>
        private static string WritePdf(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write)
        {
            return ReportPdf.Text(ReportPdf.Write(bidXml, write, unitName: null));
        }

        /// <summary>
        /// The registration summary (DocumentCovers.SummaryReportWriter.WriteDxhz) over two units:
        /// each row shows its own unit's deposit, and the totals add both units.
        /// </summary>
        [Fact]
        public void RegistrationSummaryReadsEachUnitsOwnRow()
        {
            string table = "<Table 单位名称=\"{0}\"><TableRow 实缴保证金=\"{1}\" 提供不合格报价文件或提供虚假备案=\"1\" 尚未发放=\"{1}\" /></Table>";
            string xml = "<Root><BLOCK>" + string.Format(table, "UnitA", "10") + string.Format(table, "UnitB", "20") + "</BLOCK></Root>";
            string text = WritePdf(xml, (pdf, cache) => DocumentCovers.SummaryReportWriter.WriteDxhz(pdf, cache));
            Assert.Contains("1UnitA10.001.0010.00", text);
            Assert.Contains("2UnitB20.001.0020.00", text);
            Assert.Contains("合计30.002.000.0030.00", text);
        }

        /// <summary>
        /// The cover (Reports.tCover_FY_BH) of a bid whose SCALE is blank is written, with the lot
        /// field and the amount in words left empty.
        /// </summary>
        [Fact]
        public void CoverTakesABlankScale()
        {
            string xml = "<Root><Table PROJECT_NAME=\"Lot7\" /><zbwj INVITEDCORP_NAME=\"AcmeBuild\" SCALE=\"\" /></Root>";
            string text = WritePdf(xml, (pdf, cache) => global::Reports.tCover_FY_BH.WriteCover(pdf, cache));
            Assert.Contains("Lot7", text);
            Assert.Contains("投标造价", text);
        }

        /// <summary>
        /// The bill converter (ElvaLio.TELLANOCreate.ConvertTELLANO) over a unit work with two bill
        /// headings (QdBt Lb="1"): the item list, the material and the equipment sheets list the
        /// rows of both headings.
        /// </summary>
        [Fact]
        public void BillSheetsListTheRowsOfEveryHeading()
        {
            string heading = "<QdBt Lb=\"1\" Name=\"{0}00\" Je=\"100\"><QdMx Qdbm=\"{0}01\" Name=\"Group{0}\" Zhhj=\"100\">" +
                             "<QdMx Qdbm=\"{0}01-1\" Name=\"Item{0}\" Dw=\"m\" Sl=\"1\" Zhdj=\"100\" Zhhj=\"100\"><Qdxdezj>" +
                             "<QdxdezjMx Iszd=\"true\" Delb=\"3\" Mc=\"Pipe{0}\" Dw=\"m\" Sl=\"2\" Dj=\"5\" Hj=\"10\" />" +
                             "<QdxdezjMx Iszd=\"true\" Delb=\"5\" Mc=\"Pump{0}\" Dw=\"set\" Sl=\"1\" Dj=\"90\" Hj=\"90\" />" +
                             "</Qdxdezj></QdMx></QdMx></QdBt>";
            string xml = "<JingJiBiao Xmmc=\"Road X\"><Dxgcxx Dxgcbh=\"DX1\" Dxgcmc=\"Main line\">" +
                         "<Dwgcxx Dwgcbh=\"01\" Dwgcmc=\"Subgrade\"><QdXm>" + string.Format(heading, "1") + string.Format(heading, "2") +
                         "</QdXm></Dwgcxx></Dxgcxx></JingJiBiao>";
            string dir = Path.Combine(Path.GetTempPath(), "reports-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string xmlPath = Path.Combine(dir, "qd.xml");
            string outPdf = Path.Combine(dir, "out.pdf");
            File.WriteAllText(xmlPath, xml, Encoding.UTF8);
            BillConverterTests.Convert(new BillConverterTests.BillForm(), xmlPath, "", outPdf);

            string[] pages = ReportPdf.Pages(File.ReadAllBytes(outPdf));
            Directory.Delete(dir, true);
            string items = pages.First(p => p.Contains("工程量清单表"));
            Assert.Contains("101-1Item1", items);
            Assert.Contains("201-1Item2", items);
            string materials = pages.First(p => p.Contains("材料暂估价表"));
            Assert.Contains("Pipe1", materials);
            Assert.Contains("Pipe2", materials);
            string equipment = pages.First(p => p.Contains("工程设备暂估价表"));
            Assert.Contains("Pump1", equipment);
            Assert.Contains("Pump2", equipment);
        }
    }
}
