/*
 * Builds a PDF section from the tb_zjzccbb elements under /root in the cached XML document. Each
 * element becomes a three-column row (sequence, name, amount), and a final row holds the sum of
 * all amounts. CreateTable adds the header cells to the table that pdfGenerate holds. WriteQtxm
 * appends the body and total cells to that same table before placing it in the section.
 */
using System;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Xml;
namespace PdfReports
{
    public class ReportPdfWriter
    {
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BF.YaHeiHalf, 9, 1);
            // The relative widths 1:4:2 give the name column a little less room than the
            // database-driven version gives it.
            float[] widths = new float[] { 1.0f, 4.0f, 2.0f };
            PdfPTable table = pdfGenerate.CreatePDFTable(3, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("\u5e8f\u53f7");


            pdfGenerate.AddToCell2("\u5176\u4ed6\u8d39\u7528\u540d\u79f0");

            pdfGenerate.AddToCell2("\u6295\u6807\u4eba\u62a5\u4ef7\u91d1\u989d(\u5143)");
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section mainSection = pdfGenerate.CreateSection("\u5176\u4ed6", 1, globalCache.chap);
            pdfGenerate.SetFont(BF.YaHeiHalf, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "\u5176\u4ed6"), mainSection);
            pdfGenerate.SetFont(BF.YaHeiHalf, 9);
            Phrase phrase = pdfGenerate.CreatePhrase("\u9879\u76ee\u540d\u79f0\uff1a");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "  \u9879\u76ee\u7f16\u53f7\uff1a" + globalCache.strDwgcBH + Resources.StringTable.kuuppCnvBT(90));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), mainSection);
            PdfPTable tableFBDQ = CreateTable(pdfGenerate);
            pdfGenerate.SetFont(BF.YaHeiHalf, 9);
            // GetAttribute returns an empty string for a missing attribute, so absent values show
            // as blank cells.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/root/tb_zjzccbb");
            decimal dChaoBaoBiJ = 0;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode row = xmlNodeList[i];
                XmlElement tableItem = (XmlElement)row;
                pdfGenerate.AddToCell2(tableItem.GetAttribute("Xuh"));
                pdfGenerate.AddToCell2_Left(tableItem.GetAttribute("Name"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE( tableItem.GetAttribute("Dj")),1,1);
                // An empty Dj adds 0 to the sum; non-numeric text makes Convert.ToDecimal throw.
                // Row amounts are shown as given, and only the total is rounded.
                dChaoBaoBiJ += Convert.ToDecimal(tableItem.GetAttribute("Dj") == "" ? "0" : tableItem.GetAttribute("Dj"));
            }
            //数据合计
            pdfGenerate.AddToCell2("\u5408\u8ba1", 1, 2);
            // Rounds away from zero, so a sum of 10.005 prints from "10.01". The table has three
            // columns, so the label above must cover two of them for this value to fall under the
            // amount column.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dChaoBaoBiJ,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(tableFBDQ, mainSection);
            pdfGenerate.NewSectionPage(mainSection);
        }

    }
}
