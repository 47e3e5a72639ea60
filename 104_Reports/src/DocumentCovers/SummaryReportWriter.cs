/*
 * Builds one summary chapter of a PDF report: a title, the project name from globalCache, and a
 * six-column table with one row per Table element under the BLOCK node, followed by a total row.
 * WriteDxhz drives the sequence: CreateTable3 writes the header, FormatnotinWriteUTF writes the
 * detail rows, and then the totals are written. Row numbers and the four running sums live in
 * static fields. FormatnotinWriteUTF adds to them, and WriteDxhz reads and then resets them, so
 * these steps must run in that order within one call.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace DocumentCovers
{
    public class SummaryReportWriter
    {
        /// <summary>
        /// Running sums of the four money columns. FormatnotinWriteUTF adds to them row by row, and
        /// WriteDxhz zeroes them after writing the total row.
        /// </summary>
        static decimal dczxje;
        static decimal tbje;
        static decimal bndbje;
        static decimal kssk;
        /// <summary>
        /// Next row number. It starts at 1, increments once per Table element, and is set back to 1
        /// after each summary table.
        /// </summary>
        static int indexNum = 1;
        /// <summary>
        /// Writes the header row: three plain cells plus a nested three-column table added with 1,
        /// 3, which together cover the six columns set by widths. Inside the nested table, the
        /// first cell spans its three sub-columns and sits above three sub-headers.
        /// </summary>
        static PdfPTable CreateTable3(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont("黑体", 9, 1);
            float[] widths = new float[] { 1f, 5f, 3f, 3f, 3f, 3f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单位名称");
            pdfGenerate.AddToCell2("报名合计金额（万元）");         
            widths = new float[] { 2f, 2f, 2f };
            PdfPTable table2 = pdfGenerate.CreatePDFTable(widths);
            table2.AddCell(pdfGenerate.CreateCell2("推荐报名", 1, 3));
            table2.AddCell(pdfGenerate.CreateCell2("已发放"));
            table2.AddCell(pdfGenerate.CreateCell2("拟不予发放"));
            table2.AddCell(pdfGenerate.CreateCell2("未发放"));
            pdfGenerate.AddToCell2(table2, 1, 3);
            return table;
        }

        public static void WriteDxhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter("列队评委登记表（汇总）");
            pdfGenerate.SetFont("黑体", 18, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "列队评委登记表（汇总）"), chapter);
            pdfGenerate.SetFont("黑体", 9);

            Phrase phrase11 = pdfGenerate.CreatePhrase("项目名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase11, chunk), chapter);

            PdfPTable table3 = CreateTable3(pdfGenerate, globalCache);
            // Restores the regular font after CreateTable3 switched to the three-argument setting,
            // so the detail rows use the regular one.
            pdfGenerate.SetFont("黑体", 9);
            XmlNode node = globalCache.ReadNode("//BLOCK");
            FormatnotinWriteUTF(pdfGenerate, globalCache, node);

            // The total label is passed 1, 2 to cover the index and name columns, leaving four
            // cells for the totals in the same order as the detail columns.
            pdfGenerate.AddToCell2("合计", 1, 2);


            // AwayFromZero turns a midpoint such as 1.225 into 1.23 rather than the default 1.22.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dczxje, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(tbje, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(bndbje, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(kssk, 2, MidpointRounding.AwayFromZero).ToString()));

            // The reset comes after the totals are written, so the next call starts numbering at 1
            // and its sums at 0.
            indexNum = 1;
            //清零
            dczxje = 0;
            tbje = 0;
            bndbje = 0;
            kssk = 0;

            pdfGenerate.AddInSection(table3, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }

        /// <summary>
        /// 详情
        /// </summary>
        static void FormatnotinWriteUTF(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode node)
        {
            foreach (XmlNode subNode in node.SelectNodes("Table"))
            {
                decimal xmbmd = 0;
                decimal dwtbje = 0;
                XmlElement ele = (XmlElement)subNode;
                pdfGenerate.AddToCell2((indexNum++).ToString());
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("单位名称"));
                // The path starts with ".//", so it searches only within this Table; each row
                // reads the first TableRow found under its own Table.
                XmlNode node11 = subNode.SelectSingleNode(".//TableRow");
                if (node11 != null)
                {
                    XmlElement ele11 = (XmlElement)node11;
                    // Empty attributes are replaced by "0" because Convert.ToDecimal throws on an
                    // empty string. Other text is parsed with the current culture, and a
                    // non-number throws.
                    xmbmd = Convert.ToDecimal(ele11.GetAttribute("项目编码单价（万元）") == "" ? "0" : ele11.GetAttribute("项目编码单价（万元）"));
                    dwtbje = Convert.ToDecimal(ele11.GetAttribute("提供不合格报价文件或提供虚假备案") == "" ? "0" : ele11.GetAttribute("提供不合格报价文件或提供虚假备案"));
                    // The displayed cells pass the raw attribute to ConvertJE, so an empty value
                    // is shown as given, while the totals below count it as 0.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele11.GetAttribute("实缴保证金")));
                    // Shows the sum of the two parsed values; for example, 1.2 and 0.025 give
                    // 1.225, which is rounded to 1.23.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dwtbje + xmbmd, 2, MidpointRounding.AwayFromZero).ToString()));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele11.GetAttribute("已将保证金解冻，无需发放")));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele11.GetAttribute("尚未发放")));

                    dczxje += Convert.ToDecimal(ele11.GetAttribute("实缴保证金") == "" ? "0" : ele11.GetAttribute("实缴保证金"));
                    tbje += dwtbje + xmbmd;
                    bndbje += Convert.ToDecimal(ele11.GetAttribute("已将保证金解冻，无需发放") == "" ? "0" : ele11.GetAttribute("已将保证金解冻，无需发放"));
                    kssk += Convert.ToDecimal(ele11.GetAttribute("尚未发放") == "" ? "0" : ele11.GetAttribute("尚未发放"));
                }                
                else
                {
                    // A Table with no TableRow still gets four blank cells, so the row stays six
                    // cells wide, and it adds nothing to the totals.
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                }                
            }
        }
    }
}
