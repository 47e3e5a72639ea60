/*
 * Writes a six-column summary with one row per sub-section element under 工程/子标段情况 in the cached
 * temporary document, followed by a total of the last column. Unlike the other detail reports, it
 * reads only the direct children of that node with no recursion. It also takes each row's order
 * number from the data rather than from a counter.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Drawing.Printing;

namespace PdfReports2
{
    public class SixColumnDetailReport
    {
        /// <summary>
        /// The widths 1:3:4:4:2:2 sum to 16. HeaderRows = 1 repeats the header row on each page.
        /// </summary>
        private static PdfPTable CreateTableHead(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(@"宋体", 9f,1);
            float[] widths = new float[6]{1,3,4,4,2,2};
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths); table.HeaderRows = 1;
            pdfGenerate.AddToCell2(@"序号");
            pdfGenerate.AddToCell2(@"分标段名称");
            pdfGenerate.AddToCell2(@"投标人名称");
            pdfGenerate.AddToCell2(@"服务期限（天）");
            pdfGenerate.AddToCell2(@"中标价（元）");
            pdfGenerate.AddToCell2(@"评审价（元）");
            return table;
        }
        public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section任务单详细 = pdfGenerate.CreateSection(@"各个标段中标候选情况", 1, globalCache.chap);
            pdfGenerate.SetFont(@"宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, @"各个标段中标候选情况"), section任务单详细);

            pdfGenerate.SetFont(@"宋体", 9);
            Phrase ptitle = pdfGenerate.CreatePhrase(@"                          ");
            Chunk Ctitle = pdfGenerate.CreateChunk(globalCache.strDwgcMC + @"                                       " + globalCache.strDwgcBH + @"                         ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ptitle, Ctitle), section任务单详细);

            //内容
            PdfPTable table = CreateTableHead(pdfGenerate);
            pdfGenerate.SetFont(@"宋体", 9);

            //======
            //读取收集
            //======
            XmlNode posetGly = globalCache.doc_temp.SelectSingleNode(@"工程/子标段情况");
            decimal sumqze1;
            sumqze1 = 0;
            foreach (XmlNode childNode in posetGly.ChildNodes)
            {
                // Every child must be an element; a comment or text node would make this cast
                // throw an InvalidCastException.
                XmlElement xnTenderee = (XmlElement)childNode;
                // The row number is the stored order attribute, so any gaps or duplicates in the
                // data appear as they are.
                pdfGenerate.AddToCell2(xnTenderee.GetAttribute(C.TB.strOrder));
                pdfGenerate.AddToCell2(xnTenderee.GetAttribute(@"子标段名称"));
                pdfGenerate.AddToCell2_Left(xnTenderee.GetAttribute(C.TB.strWinOrder1Name));
                pdfGenerate.AddToCell2_Right(xnTenderee.GetAttribute(@"服务期限天"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xnTenderee.GetAttribute(C.TB.strWinOrder1JE)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xnTenderee.GetAttribute(C.TB.strWinOrder1PSJ)));
                // Values are summed as decimal, with empty attributes counted as 0, so amounts add
                // up without binary rounding error. Non-numeric text throws a FormatException.
                sumqze1 += Convert.ToDecimal(xnTenderee.GetAttribute(C.TB.strWinOrder1PSJ) == "" ? "0" : xnTenderee.GetAttribute(C.TB.strWinOrder1PSJ));
            }
            // The label spans five columns, leaving the total under the sixth column.
            pdfGenerate.AddToCell2(@"合  计", 1, 5);
            // The total is rounded to two decimals away from zero and printed without ConvertJE;
            // for example, 10.125 becomes 10.13.
            pdfGenerate.AddToCell2_Right(Math.Round(sumqze1, 2, MidpointRounding.AwayFromZero).ToString());

            pdfGenerate.AddInSection(table, section任务单详细);
            pdfGenerate.NewSectionPage(section任务单详细);
        }

    }
}
