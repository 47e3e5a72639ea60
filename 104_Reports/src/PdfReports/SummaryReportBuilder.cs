/*
 * Builds a summary table of budget prices for a PDF report, headed "标底条件下招评标情况表", from the cached
 * `Table_BDDXHZ` XML rows. `WriteDxhz` first adds a chapter title and the project-name line. It
 * then calls `CreateTableHeader` and writes one six-cell row per XML node while it keeps running
 * totals. After the loop it writes a totals row and places the table in the chapter.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
    /// <summary>
    /// 定义：评审报告-标底-标底一览表
    /// </summary>
    public class SummaryReportBuilder
    {
        /// <summary>
        /// 表头
        /// </summary>
        /// <returns></returns>
        private static PdfPTable CreateTableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.STSONG, 9);
            // The six relative widths give the 序号 column 1 share and the name column 5 shares, out
            // of 15 in total.
            float[] headerWidths = { 1.0f, 5f, 3f, 2f, 2f, 2f };
            var table = pdfGenerate.CreatePDFTable(6, headerWidths);
            // Marking one header row lets the first row repeat when the table runs onto a new
            // page.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单项（单位工程或分部工程）名称");
            pdfGenerate.AddToCell2("扩大编码");

            // The nested three-column table fills the last three of the six outer columns, with
            // the unit caption on top and the three price labels below it.
            float[] headerWidths1 = { 2f, 2f, 2f };
            var table1 = pdfGenerate.CreatePDFTable(headerWidths1);
            table1.AddCell(pdfGenerate.CreateCell2("（万元）", 1, 3));
            table1.AddCell(pdfGenerate.CreateCell2("预算价"));
            table1.AddCell(pdfGenerate.CreateCell2("拟定价"));
            table1.AddCell(pdfGenerate.CreateCell2("最高投标限价"));

            pdfGenerate.AddToCell2(table1, 1, 3);
            return table;
        }

        public static void WriteDxhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            var chapterOne = pdfGenerate.CreateChapter("标底条件下招评标情况表");
            //创建认可章节的标题
            pdfGenerate.SetFont(BaseFont.STSONG, 18, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1,"标底条件下招评标情况表"), chapterOne);
            pdfGenerate.SetFont(BaseFont.STSONG, 9);
            var Paragraph = pdfGenerate.CreatePhrase("项目名称：");
            var strtest = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(Paragraph, strtest), chapterOne);
            PdfPTable table1 = CreateTableHeader(pdfGenerate);
            decimal ysj = 0;
            decimal nzj = 0;
            decimal zgtb = 0;
            decimal kdbm = 0;
            // Row numbers start at 1 and increase once per XML node.
            var itmeIndex = 1;
            XmlNodeList xmlNodeList = globalCache.ReadNodes("//Table_BDDXHZ");
            foreach (XmlNode selectSingleNode in xmlNodeList)
            {
                var element1 = (XmlElement)selectSingleNode;
                // An empty attribute counts as 0, so YSJHSJ "100.5" with an empty QTF gives 100.5.
                // Text that is not a number makes `Convert.ToDecimal` throw, and the report stops.
                decimal dxhj = Convert.ToDecimal(element1.GetAttribute("YSJHSJ") == "" ? "0" : element1.GetAttribute("YSJHSJ")) +
                    Convert.ToDecimal(element1.GetAttribute("QTF") == "" ? "0" : element1.GetAttribute("QTF")); ;
                //序号
                pdfGenerate.AddToCell2(itmeIndex++.ToString());
                //项目名称
                pdfGenerate.AddToCell2_Left(element1.GetAttribute("DWGC"), 1, 1);
                //扩大编码
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute("KDBM")), 1, 1);
                //预算价
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dxhj.ToString()), 1, 1);
                //拟定价
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute("YSJ")), 1, 1);
                //最高投标限价
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute("ZGTBXJ")), 1, 1);
                // Each total adds the full unrounded values, so the 2-decimal rounding is applied
                // only once, to the sum.
                kdbm += Convert.ToDecimal(element1.GetAttribute("KDBM") == "" ? "0" : element1.GetAttribute("KDBM"));
                nzj += dxhj;
                ysj += Convert.ToDecimal(element1.GetAttribute("YSJ") == "" ? "0" : element1.GetAttribute("YSJ"));
                zgtb += Convert.ToDecimal(element1.GetAttribute("ZGTBXJ") == "" ? "0" : element1.GetAttribute("ZGTBXJ"));
            }

            // The label takes the first two columns, so the four totals that follow line up under
            // columns three to six.
            pdfGenerate.AddToCell2("合计", 1, 2);
            // AwayFromZero rounding turns 2.345 into 2.35, where default banker's rounding would
            // give 2.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(kdbm, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(nzj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ysj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zgtb, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            
            // The table is added only after all rows and totals exist. The chapter is then
            // committed to the document.
            pdfGenerate.AddInSection(table1, chapterOne);
            pdfGenerate.AddInChapter(chapterOne, true);
        }

    }

}
