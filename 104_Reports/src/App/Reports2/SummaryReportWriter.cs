/*
 * Builds the unit summary chapter of a PDF report. WriteDwhz adds a title and the project name,
 * gets a six-column table with its header from CreateDWHZTable, writes one row per bid summary XML
 * node and then a totals row, and adds the chapter to the document. Cells are added through
 * pdfGenerate in row order, so the cell calls must follow the header's column order.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace App.Reports2
{
    /// <summary>
    /// 单位汇总
    /// </summary>
    public partial class SummaryReportWriter
    {
        /// <summary>
        /// The header has three single cells plus a nested three-column table laid across the last
        /// three columns, six columns in all. HeaderRows = 1 repeats this row on each new page.
        /// </summary>
        static PdfPTable CreateDWHZTable(PDFGenerate pdfGenerate)
        {
            // The bold header font is set before the header cells are added. WriteDwhz switches
            // back to plain 9pt before the data rows.
            pdfGenerate.SetFont(BaseFont.STSONG, 9F, Font.BOLD);
            var columns = new[] { 1f, 5f, 3f, 2f, 2f, 2f };
            var table = pdfGenerate.CreatePDFTable(6, columns); ;
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");

            pdfGenerate.AddToCell2("单位名称");
            pdfGenerate.AddToCell2("投标报价（元）");
            columns = new[] { 2f, 2f, 2f };
            var table2 = pdfGenerate.CreatePDFTable(columns);
            // 其中 fills the nested table's first row across its three columns, with the three
            // sub-headings below it.
            table2.AddCell(pdfGenerate.CreateCell2("其中", 1, 3));
            table2.AddCell(pdfGenerate.CreateCell2("单价合价"));
            table2.AddCell(pdfGenerate.CreateCell2("单列项目"));
            table2.AddCell(pdfGenerate.CreateCell2("失效值费用"));
            pdfGenerate.AddToCell2(table2, 1, 3);
            return table;
        }

        /// <summary>
        /// 单位汇总
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteDwhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Chapter chpDwhzTitle = pdfGenerate.CreateChapter("单位汇总");
            pdfGenerate.SetFont(BaseFont.STSONG, 18F, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "单位汇总"), chpDwhzTitle);
            pdfGenerate.SetFont(BaseFont.STSONG, 9F);
            Phrase pm = pdfGenerate.CreatePhrase("项目名称：");
            Chunk cm = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(pm, cm), chpDwhzTitle);


            PdfPTable table = CreateDWHZTable(pdfGenerate);

            pdfGenerate.SetFont(BaseFont.STSONG, 9F);

            XmlNodeList dwhzDatalist = globalCache.ReadNodes(
          "业务数据/综合评审汇总表/投标报价汇总");
            // The row counter starts at 1. The four decimals collect the column totals for the
            // final row.
            int nDwhzCount = 1;
            decimal dAZFXSL = 0;
            decimal dAZFHJ = 0;
            decimal dAZFDL = 0;
            decimal dAZFZF = 0;

            foreach (XmlNode it in dwhzDatalist)
            {
                XmlElement elem = (XmlElement)it;

                pdfGenerate.AddToCell2((nDwhzCount++).ToString());
                pdfGenerate.AddToCell2_Left(elem.GetAttribute("单位名称"), 1, 1);//C1
                // GetAttribute gives "" for a missing attribute, and both missing and empty count
                // as 0. For example, 单价合价 "100.5" and an empty 单列合价 give 100.5. Other non-numeric
                // text makes Convert.ToDecimal throw.
                decimal hj = Convert.ToDecimal(elem.GetAttribute("单价合价") == "" ? "0" : elem.GetAttribute("单价合价"))
                + Convert.ToDecimal(elem.GetAttribute("单列合价") == "" ? "0" : elem.GetAttribute("单列合价"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem.GetAttribute("投标报价")), 1, 1);

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(hj.ToString()), 1, 1);

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem.GetAttribute("安措费下浮率")), 1, 1);

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem.GetAttribute("安措费虚假值费用")), 1, 1);

                // The totals follow the same empty-as-zero rule, while the row cells pass the raw
                // attribute strings to ConvertJE.
                dAZFXSL += Convert.ToDecimal(elem.GetAttribute("投标报价") == "" ? "0" : elem.GetAttribute("投标报价"));
                dAZFHJ += hj;
                dAZFDL += Convert.ToDecimal(elem.GetAttribute("安措费下浮率") == "" ? "0" : elem.GetAttribute("安措费下浮率"));
                dAZFZF += Convert.ToDecimal(elem.GetAttribute("安措费虚假值费用") == "" ? "0" : elem.GetAttribute("安措费虚假值费用"));

            }
            // The empty cell spans the number and name columns so the four totals line up under
            // their columns. Each total is rounded to two places away from zero, so 1.005 becomes
            // 1.01.
            pdfGenerate.AddToCell2("", 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dAZFXSL, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dAZFHJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dAZFDL, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dAZFZF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInChapter(table, chpDwhzTitle);

            // The table is put into the chapter first, then the finished chapter is added.
            pdfGenerate.AddInChapter(chpDwhzTitle, true);
        }
    }
}
