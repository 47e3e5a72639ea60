/*
 * Both public methods render the same kind of PDF chapter: a centred title, a project-name line
 * and a cost summary table with one row per `DANWDuiXiangMC` node read from the cached XML,
 * followed by a totals row. `WriteDxhz` produces a five-column table and `WriteDxhz_Zjht` a
 * seven-column one. Each calls its private header builder first, because the later `AddToCell2*`
 * calls take no table argument and keep filling the table that `pdfGenerate` is building. Each
 * cell shows the attribute text formatted by `ConvertJE`, while the totals are summed as decimals
 * and rounded to two places.
 */
namespace PdfReports2
{
    using Alvorio.ZTB.Core;
    using System;
    using System.Xml;
    using System.Xml.Xsl;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Data.SqlClient;
    using PdfWriterDialog;
    using iTextSharp.text.pdf;
    using iTextSharp.text;
    using iTextSharp.text.html;

    public partial class SummaryReportWriter
    {
        //工程造价汇总表
        private static PdfPTable createXMTable(PDFGenerate pdfGenerate)
        {
            // Header text is set in bold here, so callers must switch the font back before adding
            // body rows.
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9, iTextSharp.text.Font.BOLD);
            float[] w1 = new float[] { 1, 5, 3, 3, 3 };
            // The widths 1,5,3,3,3 are relative. The name column gets five fifteenths of the
            // width.
            PdfPTable table = pdfGenerate.CreatePDFTable(5, w1);
            // Marks the first row as a header row, so iTextSharp repeats it on each new page.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单项工程名称");
            pdfGenerate.AddToCell2("金额（元）");

            float[] w2 = new float[] { 2, 2 };
            PdfPTable xjTable = pdfGenerate.CreatePDFTable(w2);

            // The "其中" cell spans both columns of the nested table. The two sub-headings below it
            // then form a second line inside the same outer header cell.
            xjTable.AddCell(pdfGenerate.CreateCell2("其中", 1, 2));
            xjTable.AddCell(pdfGenerate.CreateCell2("人工费(元)"));
            xjTable.AddCell(pdfGenerate.CreateCell2("暂估价(元)"));

            // Three header cells are already placed, so this cell spanning two columns completes
            // the five-column header row.
            pdfGenerate.AddToCell2(xjTable, 1, 2);
            return table;
        }

        /// <summary>
        /// 单项工程费用汇总表
        /// </summary>
        public static void WriteDxhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter("单项工程费用汇总表");
            pdfGenerate.SetFont(BaseFont.HELVETICA, 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(iTextSharp.text.Element.ALIGN_CENTER, "单项工程费用汇总表"), chapter);

            // The 9-point font set here applies to the project-name phrase and chunk created next.
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9);

            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strXMMC); ;

            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase1, chunk1), chapter);

            // Must run before the row loop, because the rows below are added without naming
            // `DWTable` and rely on this table being the one `pdfGenerate` is filling.
            PdfPTable DWTable = createXMTable(pdfGenerate);

            decimal total = 0;//合计
            decimal totalRGF = 0;//人工费
            decimal totalETJ = 0;//暂估价
            int index = 1;//序号

            XmlNodeList nodes = null;

            // Resets the font to regular, since `createXMTable` left it bold for the header.
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9);
            // If no nodes match, the table holds only the header and a totals row of zeros.
            nodes = globalCache.ReadNodes("/DataSource/DANWDuiXiangMC");
            foreach (XmlNode node in nodes)
            {
                XmlElement element = (XmlElement)node;

                pdfGenerate.AddToCell2((index++).ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Value"), 1, 1);

                // An empty or missing attribute is turned into "0" before `ToDecimal`, so such
                // rows add nothing to the totals. The displayed cell below still receives the raw
                // empty text.
                decimal decRGF = GlobalCache.ToDecimal(element.GetAttribute("DANWGCZaoJia_RenGongFei") == "" ? "0" : element.GetAttribute("DANWGCZaoJia_RenGongFei"));
                decimal decETJ = GlobalCache.ToDecimal(element.GetAttribute("DANWGCZaoJia_ZanGuJia") == "" ? "0" : element.GetAttribute("DANWGCZaoJia_ZanGuJia"));
                decimal decJE = GlobalCache.ToDecimal(element.GetAttribute("DANWGCZaoJia_HeJi") == "" ? "0" : element.GetAttribute("DANWGCZaoJia_HeJi"));

                // The column order here (total, labour, provisional sum) matches the three amount
                // headers.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("DANWGCZaoJia_HeJi")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("DANWGCZaoJia_RenGongFei")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("DANWGCZaoJia_ZanGuJia")), 1, 1);

                total = total + decJE;
                totalRGF = totalRGF + decRGF;
                totalETJ = totalETJ + decETJ;

            }
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            // Rounding uses two places with midpoints away from zero, so 1234.565 becomes 1234.57
            // and -0.005 becomes -0.01, before `ConvertJE` formats it.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalRGF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalETJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is added to the chapter only after every row, including the totals row,
            // has been written.
            pdfGenerate.AddInSection(DWTable, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }

        //工程造价汇总表2
        private static PdfPTable createXMTable_Zjht(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9, iTextSharp.text.Font.BOLD);
            // Seven relative widths: sequence number, name, the total amount, and four sub-columns
            // for the nested header.
            float[] w1 = new float[] { 1, 5, 3, 3, 3 , 3,3};
            PdfPTable table = pdfGenerate.CreatePDFTable(7, w1);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单项工程名称");
            pdfGenerate.AddToCell2("金额（元）");

            float[] w2 = new float[] { 2, 2, 2, 2 };
            PdfPTable xjTable = pdfGenerate.CreatePDFTable(w2);

            // "其中" spans all four sub-columns, with the four headings placed beneath it.
            xjTable.AddCell(pdfGenerate.CreateCell2("其中", 1, 4));
            xjTable.AddCell(pdfGenerate.CreateCell2("分部分项"));
            xjTable.AddCell(pdfGenerate.CreateCell2("安全防护、文明施工措"));
            xjTable.AddCell(pdfGenerate.CreateCell2("创优质粗奖增加费"));
            xjTable.AddCell(pdfGenerate.CreateCell2("确认暂定金额"));

            // Three cells plus this one spanning four columns fill the seven-column header.
            pdfGenerate.AddToCell2(xjTable, 1, 4);
            return table;
        }
        /// <summary>
        /// 单项工程费用汇总表
        /// </summary>
        public static void WriteDxhz_Zjht(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter("单项工程费用汇总表");
            pdfGenerate.SetFont(BaseFont.HELVETICA, 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(iTextSharp.text.Element.ALIGN_CENTER, "单项工程费用汇总表"), chapter);

            pdfGenerate.SetFont(BaseFont.HELVETICA, 9);

            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strXMMC); ;

            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase1, chunk1), chapter);

            // As in `WriteDxhz`, this must precede the row loop so the rows land in `DWTable`.
            PdfPTable DWTable = createXMTable_Zjht(pdfGenerate);

            decimal total = 0;             //合计
            decimal totalRGF = 0;           //分部分项
            decimal totalETJ = 0;           //安全防护、文明施工措施项目费
            decimal totalQdgrjjZjf = 0;     //创优质粗奖增加费
            decimal totalQdzdJE = 0;        //暂定金额
            int index = 1;//序号


            XmlNodeList nodes = null;

            // Restores regular weight after the bold header.
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9);
            nodes = globalCache.ReadNodes("/DataSource/DANWDuiXiangMC");
            foreach (XmlNode node in nodes)
            {
                XmlElement element = (XmlElement)node;

                pdfGenerate.AddToCell2((index++).ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute("Value"), 1, 1);

                decimal decHeJi = GlobalCache.ToDecimal(element.GetAttribute("DANWGCZaoJia_HeJi") == "" ? "0" : element.GetAttribute("DANWGCZaoJia_HeJi"));
                decimal decFBFX = GlobalCache.ToDecimal(element.GetAttribute("DANWGCZaoJia_FBFX") == "" ? "0" : element.GetAttribute("DANWGCZaoJia_FBFX"));
                decimal decCSF = GlobalCache.ToDecimal(element.GetAttribute("DANWGCZaoJia_CSF") == "" ? "0" : element.GetAttribute("DANWGCZaoJia_CSF"));
                decimal decZDJE = GlobalCache.ToDecimal(element.GetAttribute("DANWGCZaoJia_ZDJE") == "" ? "0" : element.GetAttribute("DANWGCZaoJia_ZDJE"));
                decimal decRGF = GlobalCache.ToDecimal(element.GetAttribute("DANWGCZaoJia_RenGongFei") == "" ? "0" : element.GetAttribute("DANWGCZaoJia_RenGongFei"));

                // Row cells are written in this order: `HeJi`, `FBFX`, `CSF`, `RenGongFei`,
                // `ZDJE`. The totals row must follow the same order to line up with these columns.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("DANWGCZaoJia_HeJi")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("DANWGCZaoJia_FBFX")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("DANWGCZaoJia_CSF")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("DANWGCZaoJia_RenGongFei")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("DANWGCZaoJia_ZDJE")), 1, 1);

                // Each accumulator follows the attribute it sums, not its name. `totalRGF` sums
                // `FBFX`, `totalETJ` sums `CSF`, and `totalQdgrjjZjf` sums `RenGongFei`.
                totalRGF = totalRGF + decFBFX;
                total = total + decHeJi;
                totalETJ = totalETJ + decCSF;
                totalQdgrjjZjf = totalQdgrjjZjf + decRGF;
                totalQdzdJE = totalQdzdJE + decZDJE;
            }
            // A blank number cell and the "合计" label take the first two columns, so the five
            // rounded totals fill the five amount columns.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            // The totals appear in the same order as the row cells: `HeJi`, `FBFX`, `CSF`,
            // `RenGongFei`, `ZDJE`. Each is rounded to two places with midpoints away from zero.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalRGF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalETJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalQdgrjjZjf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalQdzdJE, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(DWTable, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }

    }
}
