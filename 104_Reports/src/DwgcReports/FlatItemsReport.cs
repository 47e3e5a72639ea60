/*
 * Builds one chapter of the PDF report: a title, a label followed by globalCache.strXMMC, and a
 * five-column table with one row per node that globalCache.ReadNodes returns. WriteDxhz calls
 * BiaoTou to create the table and its header, then writes each node as five cells through
 * pdfGenerate, and then adds a total row. Finally it places the table in the chapter and the
 * chapter in the document. SetFont runs before each block, so the header is built after the
 * three-argument call and the rows after the two-argument one.
 */
using System;
using Alvorio.ZTB.Core;
using System.Text;
using Alvorio.PingBiao.QingBiao;
using System.Data;
using System.Xml;
using PdfWriterDialog;
using System.Security.Permissions;

namespace DwgcReports
{
    public class FlatItemsReport
    {
        public static void WriteDxhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Chapter chapter_dxhz = pdfGenerate.CreateChapter(Resources.StringTable.GetString(178086));
            //设置字体
            pdfGenerate.SetFont(Resources.StringTable.GetString(320), 18, 1);
            //增加主标题
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, Resources.StringTable.GetString(178086)), chapter_dxhz);
            pdfGenerate.SetFont(Resources.StringTable.GetString(320), 9);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringTable.GetString(516));
            iTextSharp.text.Chunk chinck = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chinck), chapter_dxhz);
            // BiaoTou must run before the row loop. No cell is added to table directly here: rows
            // go only through pdfGenerate calls, and table is handed to the chapter at the end.
            iTextSharp.text.pdf.PdfPTable table = FlatItemsReport.BiaoTou(pdfGenerate);
            // Resets the font after BiaoTou, which left the three-argument header font set.
            pdfGenerate.SetFont(Resources.StringTable.GetString(320), 9);
            XmlNodeList xlstNodes_1 = globalCache.ReadNodes(Resources.StringTable.GetString(18528));
            decimal SUM2 = 0;
            decimal SUM3 = 0;
            decimal SUM4 = 0;
            // The ordinal is post-incremented, so the first row shows 1, the second 2, and so on.
            int nOrdinal_1 = 1;
            for (int i = 0; i < xlstNodes_1.Count; i++)
            {
                XmlElement xe1 = (XmlElement)xlstNodes_1[i];
                pdfGenerate.AddToCell2((nOrdinal_1++).ToString());
                pdfGenerate.AddToCell2_Left(xe1.GetAttribute(Resources.StringTable.GetString(128580)));
                // An empty attribute is swapped for a resource string before conversion. A
                // non-numeric value still makes Convert.ToDecimal throw FormatException, which
                // leaves the method before the chapter is added.
                SUM2 += Convert.ToDecimal(xe1.GetAttribute(Resources.StringTable.GetString(5982)) == "" ? Resources.StringTable.GetString(688) : xe1.GetAttribute(Resources.StringTable.GetString(5982)));
                SUM3 += Convert.ToDecimal(xe1.GetAttribute(Resources.StringTable.GetString(128206)) == "" ? Resources.StringTable.GetString(688) : xe1.GetAttribute(Resources.StringTable.GetString(128206)));
                SUM4 += Convert.ToDecimal(xe1.GetAttribute(Resources.StringTable.GetString(137688)) == "" ? Resources.StringTable.GetString(688) : xe1.GetAttribute(Resources.StringTable.GetString(137688)));
                // Row cells pass the raw attribute text to ConvertJE, while the totals use the
                // parsed decimals. The displayed row and the summed value therefore come from
                // different forms of the same attribute.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(Resources.StringTable.GetString(5982))));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(Resources.StringTable.GetString(128206))));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe1.GetAttribute(Resources.StringTable.GetString(137688))));
            }
            // The total label takes the arguments 1, 2 and is followed by three amount cells,
            // matching the three amounts in each data row.
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(1134), 1, 2);
            // Totals are rounded to two places away from zero: 12.345 becomes 12.35, where the
            // default banker's rounding would give 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SUM2, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SUM3, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SUM4, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddInSection(table, chapter_dxhz);
            pdfGenerate.AddInChapter(chapter_dxhz, true);

        }

        /// <summary>
        /// Creates the five-column table and writes its header. The relative widths sum to 13, so
        /// the second column gets 5/13 of the table width and the first gets 1/13.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable BiaoTou(PDFGenerate o)
        {
            //创建表格
            o.SetFont(Resources.StringTable.GetString(320), 9, 1);
            float[] widths = { 1, 5, 3, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table = o.CreatePDFTable(5, widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
            // table spans.
            table.HeaderRows = 1;
            //创建表头
            o.AddToCell2(Resources.StringTable.GetString(328));
            o.AddToCell2(Resources.StringTable.GetString(128464));
            o.AddToCell2(Resources.StringTable.GetString(610));
            widths = new float[] { 2, 2 };
            // The nested table's widths {2, 2} mirror the last two outer widths. It is added as a
            // single header cell with the arguments 1, 2.
            iTextSharp.text.pdf.PdfPTable cellChild = o.CreatePDFTable(widths);
            cellChild.AddCell(o.CreateCell2(Resources.StringTable.GetString(136962), 1, 2));
            cellChild.AddCell(o.CreateCell2(Resources.StringTable.GetString(4114)));
            cellChild.AddCell(o.CreateCell2(Resources.StringTable.GetString(136978)));
            o.AddToCell2(cellChild, 1, 2);
            return table;
        }
    }

}
