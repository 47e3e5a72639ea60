using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace PdfReports
{
    /// <summary>
    /// 比对单项汇总表
    /// </summary>
    public partial class SummaryReportWriter
    {
        /// <summary>
        /// Builds the five-column grid whose widths are 1:4:2:2:2. The three plain header cells
        /// plus a nested table spanning two columns fill one header row of five.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont(StringResources.StringTable.VG969pDU4y(0), 9);
            float[] s = new float[] { 1, 4, 2, 2, 2 };
            PdfPTable x = o.CreatePDFTable(5, s);
            // 标头
            x.HeaderRows = 1;
            o.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
            o.AddToCell2(StringResources.StringTable.VG969pDU4y(142622));
            o.AddToCell2(StringResources.StringTable.VG969pDU4y(2280));

            // The nested header is two columns wide. Its first cell spans both columns, and the
            // next two cells sit beneath it, giving a two-level caption over the amount columns.
            s = new float[] { 2, 2 };
            PdfPTable y = o.CreatePDFTable(s);
            y.AddCell(o.CreateCell2(StringResources.StringTable.VG969pDU4y(237674), 1, 2));
            y.AddCell(o.CreateCell2(StringResources.StringTable.VG969pDU4y(237690)));
            y.AddCell(o.CreateCell2(StringResources.StringTable.VG969pDU4y(142400)));
            // Spans two columns, so the header row totals 1+1+1+2 = 5 cells and matches the data
            // rows.
            o.AddToCell2(y, 1, 2);
            return x;
        }

        /// <summary>
        /// 导出比对单项报价汇总表
        /// </summary>
        public static void WriteDxhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Chapter chapter = null;
            chapter = pdfGenerate.CreateChapter(StringResources.StringTable.VG969pDU4y(237722));
            // Font is switched to 18 for the title, then back to 9 before any body text.
            // CreateTable sets 9 again because the cells pick up whatever font is current.
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(237722)), chapter);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9);
            Phrase p1 = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
            Chunk c1 = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(p1, c1), chapter);
            PdfPTable table = CreateTable(pdfGenerate);
            decimal baseSJSUM = 0;  //基准总价
            decimal bjSJSUM = 0;    //报价总价
            int iCount = 1;
            XmlNodeList xmlNodeList = globalCache.ReadNodes(StringResources.StringTable.VG969pDU4y(237760));
            // Each item writes exactly five cells, so rows stay aligned in the five-column table.
            foreach (XmlNode node in xmlNodeList)
            {
                XmlElement element = (XmlElement)node;
                pdfGenerate.AddToCell2(iCount.ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(142622)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.VG969pDU4y(197042))), 1, 1);//合价
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.VG969pDU4y(135776))), 1, 1);//合价
                pdfGenerate.AddToCell2_Right("", 1, 1);
                // An empty attribute is replaced before conversion, because Convert.ToDecimal
                // throws on "". A non-numeric value still throws FormatException and stops the
                // whole chapter.
                decimal baseSJ = Convert.ToDecimal(element.GetAttribute(StringResources.StringTable.VG969pDU4y(197042)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : element.GetAttribute(StringResources.StringTable.VG969pDU4y(197042)));
                decimal data_sj = Convert.ToDecimal(element.GetAttribute(StringResources.StringTable.VG969pDU4y(135776)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : element.GetAttribute(StringResources.StringTable.VG969pDU4y(135776)));
                // Totals accumulate unrounded values, and rounding happens once at the end, so
                // per-item display rounding does not drift the total.
                bjSJSUM += data_sj;
                baseSJSUM += baseSJ;
                int jCount = 1;
                XmlNodeList xmlNodeList2 = node.SelectNodes(StringResources.StringTable.VG969pDU4y(135752));
                foreach (XmlNode node2 in xmlNodeList2)
                {
                    XmlElement element2 = (XmlElement)node2;
                    // Sub-item numbers combine the parent and child counters. For example, the
                    // third child of item 2 is "2" + separator + "3". jCount restarts at 1 for
                    // each item.
                    pdfGenerate.AddToCell2(iCount.ToString() + StringResources.StringTable.VG969pDU4y(2062) + (jCount++).ToString());
                    pdfGenerate.AddToCell2_Left(element2.GetAttribute(StringResources.StringTable.VG969pDU4y(28766)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(StringResources.StringTable.VG969pDU4y(197042))), 1, 1);//合价
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element2.GetAttribute(StringResources.StringTable.VG969pDU4y(135776))), 1, 1);//合价
                    pdfGenerate.AddToCell2("");
                }
                // iCount is incremented only after the children are written, because they need the
                // parent's number.
                iCount++;
            }
            // The label spans two columns, and with two totals and one blank cell the row has
            // 2+1+1+1 = 5 cells.
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(3872), 1, 2);
            // AwayFromZero makes 1.005 show as 1.01, where the default banker's rounding would
            // give 1.00.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(baseSJSUM, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//基准总价
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(bjSJSUM, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//报价总价
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
