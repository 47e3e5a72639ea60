/*
 * Builds a PDF chapter with a title, a project-name line and a five-column summary table read from
 * cached XML. The table gets one row per node, then a totals row. Each row shows a running number,
 * a name, two amounts taken straight from attributes, and a fifth amount. That fifth amount sums
 * child nodes whose type attribute matches one of three values. All output goes through the shared
 * PDFGenerate instance, so the order of the calls after CreateTable fixes the cell order.
 */
using iTextSharp.text.pdf;
using iTextSharp.text;
using System;
using System.Xml;

namespace PdfReports
{
    /// <summary>
    /// 比对单项汇总表
    /// </summary>
    public class SummaryReportWriterLegacy
    {
        /// <summary>
        /// Relative widths 1:4:2:2:2 make the name column twice as wide as each amount column.
        /// Three single header cells plus a nested two-column table make up the five columns.
        /// </summary>
        private static PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont(StringResources.StringTable.VG969pDU4y(0), 9);
            float[] s = new float[] { 1, 4, 2, 2, 2 };
            PdfPTable x = o.CreatePDFTable(5, s);
            // 标头
            x.HeaderRows = 1;
            o.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
            o.AddToCell2(StringResources.StringTable.VG969pDU4y(142622));
            o.AddToCell2(StringResources.StringTable.VG969pDU4y(2280));

            s = new float[] { 2, 2 };
            // The nested table holds one heading cell and two sub-heading cells under it.
            PdfPTable y = o.CreatePDFTable(s);
            y.AddCell(o.CreateCell2(StringResources.StringTable.VG969pDU4y(237674), 1, 2));
            y.AddCell(o.CreateCell2(StringResources.StringTable.VG969pDU4y(237690)));
            y.AddCell(o.CreateCell2(StringResources.StringTable.VG969pDU4y(142400)));
            o.AddToCell2(y, 1, 2);
            return x;
        }
        /// <summary>
        /// 导出比对单项报价汇总表
        /// </summary>
        public static void WriteDxhz(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Chapter chapter = null;
            chapter = pdfGenerate.CreateChapter(StringResources.StringTable.VG969pDU4y(237722));
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(237722)), chapter);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9);
            Phrase p1 = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
            Chunk c1 = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(p1, c1), chapter);
            PdfPTable table = CreateTable(pdfGenerate);


            // baseSJSUM sums the attribute shown in column four, and bjSJSUM sums the per-node
            // child totals shown in column five.
            decimal baseSJSUM = 0;
            decimal bjSJSUM = 0;
            int iCount = 1;
            XmlNodeList xmlNodeList = globalCache.ReadNodes(StringResources.StringTable.VG969pDU4y(237760));
            foreach (XmlNode node in xmlNodeList)
            {
                XmlElement element = (XmlElement)node;
                // Postfix increment numbers the rows 1, 2, 3 and so on.
                pdfGenerate.AddToCell2(iCount++.ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(142622)), 1, 1);
                // These two amounts are passed to ConvertJE as raw attribute text and are not
                // rounded, unlike column five.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.VG969pDU4y(197042))), 1, 1);//合价
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.VG969pDU4y(135776))), 1, 1);//合价


                // Reset for each node so that child sums do not carry over between rows.
                decimal data_bj = 0;
                XmlNodeList xmlNodeList1 = node.SelectNodes(StringResources.StringTable.VG969pDU4y(136018));
                foreach (XmlNode node1 in xmlNodeList1)
                {
                    XmlElement element1 = (XmlElement)node1;
                    if (element1.GetAttribute(StringResources.StringTable.VG969pDU4y(136054)) == StringResources.StringTable.VG969pDU4y(145038) || element1.GetAttribute(StringResources.StringTable.VG969pDU4y(136054)) == StringResources.StringTable.VG969pDU4y(145052) || element1.GetAttribute(StringResources.StringTable.VG969pDU4y(136054)) == StringResources.StringTable.VG969pDU4y(145070))
                    {
                        // An empty amount is replaced by a fallback string before parsing. A
                        // non-numeric value makes Convert.ToDecimal throw, which stops the export.
                        data_bj += Convert.ToDecimal(element1.GetAttribute(StringResources.StringTable.VG969pDU4y(133130)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : element1.GetAttribute(StringResources.StringTable.VG969pDU4y(133130)));
                    }
                }


                // For example, child amounts 10.005 and 2 sum to 12.005, which rounds away from
                // zero to 12.01.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(data_bj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // Same attribute as column four, parsed here only for the grand total.
                decimal data_sj = Convert.ToDecimal(element.GetAttribute(StringResources.StringTable.VG969pDU4y(135776)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : element.GetAttribute(StringResources.StringTable.VG969pDU4y(135776)));
                baseSJSUM += data_sj;
                bjSJSUM += data_bj;
            }

            // Total label with arguments 1 and 3, so that it and the two sums fill the five
            // columns.
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(3872), 1, 3);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(baseSJSUM, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(bjSJSUM, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is attached only after all rows are added, and the chapter is added last.
            pdfGenerate.AddInSection(table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
