using System.IO;
using System.Xml;
using Ocx4PDF;
using Xunit;

namespace CertPdf.Tests
{
    public class PdfOperTests
    {
        [Fact]
        public void GetInfo_QRCodePng_AndBack()
        {
            string dir = PdfFiles.NewDir();
            string png = Path.Combine(dir, "qr.png");
            var op = new PDFOper();

            string reply = op.GetInfo("<JR_XML><Head><OperName>GetInfo</OperName></Head><Data>"
                + "<GetPng4TwoDimensionCode IsNeed='1' data='BID-2026-001' TwoDimensionCodeType='QR_CODE' fnPNG='" + png + "'/></Data></JR_XML>");
            var d = new XmlDocument();
            d.LoadXml(reply);
            Assert.Equal("0", d.SelectSingleNode("JR_XML/Response/Code").InnerText);
            Assert.Equal("72.0000", d.SelectSingleNode("JR_XML/Response/TDHeight").InnerText); // 300 px at 300 dpi
            Assert.True(File.Exists(png));

            reply = op.GetInfo("<JR_XML><Head><OperName>GetInfo</OperName></Head><Data>"
                + "<GetData4TwoDimensionCodePng IsNeed='1' fnPNG='" + png + "'/></Data></JR_XML>");
            d.LoadXml(reply);
            Assert.Equal("0", d.SelectSingleNode("JR_XML/Response/Code").InnerText);
            Assert.Equal("BID-2026-001", d.SelectSingleNode("JR_XML/Response/data").InnerText);
            Assert.Equal("QR_CODE", d.SelectSingleNode("JR_XML/Response/TwoDimensionCodeType").InnerText);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void GetInfo_WrongOperName_RepliesError()
        {
            string reply = new PDFOper().GetInfo("<JR_XML><Head><OperName>SetInfo</OperName></Head><Data/></JR_XML>");
            Assert.Equal("2147549183", Ocx4ZALDERATests.Code(reply));
        }

        [Fact]
        public void SetInfo_WatermarkAndBookmarks_ThenGetInfoReportsThem()
        {
            string dir = PdfFiles.NewDir();
            string src = PdfFiles.TwoPagePdf(dir);
            string png = PdfFiles.Png(dir);
            string dst = Path.Combine(dir, "out.pdf");
            var op = new PDFOper();

            string reply = op.SetInfo("<JR_XML><Head><OperName>SetInfo</OperName></Head><Data>"
                + "<PDF Orifn='" + src + "' Desfn='" + dst + "'/>"
                + "<SetWatermarks IsNeed='1' Kind='2'><Kind2 fnPNG='" + png + "'/></SetWatermarks>"
                + "<SetBookmarks IsNeed='1'><B T='Part A' F='A' P='2'/></SetBookmarks>"
                + "</Data></JR_XML>");
            Assert.Equal("0", Ocx4ZALDERATests.Code(reply));

            reply = op.GetInfo("<JR_XML><Head><OperName>GetInfo</OperName></Head><Data>"
                + "<PDF fn='" + dst + "'/><BookmarksInfo IsNeed='1'/><SealsInfo IsNeed='1'/></Data></JR_XML>");
            var d = new XmlDocument();
            d.LoadXml(reply);
            Assert.Equal("0", d.SelectSingleNode("JR_XML/Response/Code").InnerText);
            Assert.Equal("Part A", ((XmlElement)d.SelectSingleNode("JR_XML/Response/Bookmarks/BookMark")).GetAttribute("Title"));
            Assert.Empty(d.SelectNodes("JR_XML/Response/SealsInfo/SealInfo"));
            Directory.Delete(dir, true);
        }
    }
}
