/*
 * Builds one chapter of the PDF report: a title, a label followed by globalCache.strXMMC, and a
 * five-column table with one row per node read from globalCache. Each row's three amounts are not
 * single attributes. They are gathered from the node's children: two child sets are scanned, and
 * attribute comparisons decide which column a child feeds. BiaoTou creates the table and header
 * first, then rows and a total row are written through pdfGenerate, and the table and chapter are
 * added last. Row values are rounded for display, while the grand totals sum the unrounded values.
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
    public class NestedItemsReport
    {
        public static void WriteDwhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Chapter chapter_dwhz = pdfGenerate.CreateChapter(Resources.StringTable.GetString(178116));
            //设置字体
            pdfGenerate.SetFont(Resources.StringTable.GetString(320), 18, 1);
            //增加主标题
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, Resources.StringTable.GetString(178116)), chapter_dwhz);
            pdfGenerate.SetFont(Resources.StringTable.GetString(320), 9);
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringTable.GetString(516));
            iTextSharp.text.Chunk chinck = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chinck), chapter_dwhz);
            iTextSharp.text.pdf.PdfPTable table = NestedItemsReport.BiaoTou(pdfGenerate);
            pdfGenerate.SetFont(Resources.StringTable.GetString(320), 9);
            XmlNodeList xlstNodes_1 = globalCache.ReadNodes(Resources.StringTable.GetString(72636));
            int nOrdinal = 1;
            // Grand totals collect the unrounded per-row values and are rounded once, at the end.
            decimal SUM1, SUM2, SUM3;
            SUM1 = SUM2 = SUM3 = 0;
            foreach (XmlNode xn in xlstNodes_1)
            {
                // The cast throws InvalidCastException if a returned node is not an element.
                XmlElement xe1 = (XmlElement)xn;
                pdfGenerate.AddToCell2((nOrdinal++).ToString());
                pdfGenerate.AddToCell2_Left(xe1.GetAttribute(Resources.StringTable.GetString(24860)));
                // The per-row amounts restart at zero for each element, so an element with no
                // matching children shows 0.00 in all three columns.
                decimal hjbj, nsf, gklb;
                hjbj = nsf = gklb = 0;
                // Each child matches at most one branch. The first and third branches assign, so
                // among duplicates the last matching child wins. The second branch adds, so
                // duplicates accumulate.
                foreach (XmlNode xn2 in xn.SelectNodes(Resources.StringTable.GetString(136992)))
                {
                    XmlElement xe2 = (XmlElement)xn2;
                    if (xe2.GetAttribute(Resources.StringTable.GetString(5384)) == Resources.StringTable.GetString(11840))
                    {
                        hjbj = Convert.ToDecimal(xe2.GetAttribute(Resources.StringTable.GetString(5982)) == "" ? Resources.StringTable.GetString(688) : xe2.GetAttribute(Resources.StringTable.GetString(5982)));
                    }
                    else if (xe2.GetAttribute(Resources.StringTable.GetString(5384)) == Resources.StringTable.GetString(1142))
                    {
                        // This branch reads a different amount attribute key than the other two
                        // branches.
                        nsf += Convert.ToDecimal(xe2.GetAttribute(Resources.StringTable.GetString(128206)) == "" ? Resources.StringTable.GetString(688) : xe2.GetAttribute(Resources.StringTable.GetString(128206)));
                    }
                    else if (xe2.GetAttribute(Resources.StringTable.GetString(5384)) == Resources.StringTable.GetString(5142))
                    {
                        gklb = Convert.ToDecimal(xe2.GetAttribute(Resources.StringTable.GetString(5982)) == "" ? Resources.StringTable.GetString(688) : xe2.GetAttribute(Resources.StringTable.GetString(5982)));
                    }
                }
                // A second child set adds more amounts into nsf, so that column combines both
                // child sets. Children whose attribute does not match are skipped.
                foreach (XmlNode xn2 in xn.SelectNodes(Resources.StringTable.GetString(137018)))
                {
                    XmlElement xe2 = (XmlElement)xn2;
                    if (xe2.GetAttribute(Resources.StringTable.GetString(15350)) == Resources.StringTable.GetString(4310))
                    {
                        nsf += Convert.ToDecimal(xe2.GetAttribute(Resources.StringTable.GetString(5982)) == "" ? Resources.StringTable.GetString(688) : xe2.GetAttribute(Resources.StringTable.GetString(5982)));
                    }
                }
                // Rounding happens here only for display. For example, two rows of 0.004 each show
                // 0.00, but their total of 0.008 rounds to 0.01.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hjbj, 2, MidpointRounding.AwayFromZero).ToString()));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(nsf, 2, MidpointRounding.AwayFromZero).ToString()));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(gklb, 2, MidpointRounding.AwayFromZero).ToString()));
                SUM1 += hjbj;
                SUM2 += nsf;
                SUM3 += gklb;
            }
            // The total label takes the arguments 1, 2 and is followed by three amount cells,
            // matching the three amounts per row.
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(1134), 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SUM1, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SUM2, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(SUM3, 2, MidpointRounding.AwayFromZero).ToString()));
            // The table is added only after the total row is complete.
            pdfGenerate.AddInChapter(table, chapter_dwhz);
            pdfGenerate.AddInChapter(chapter_dwhz, true);
        }

        /// <summary>
        /// Same layout as the flat report's header, with a different resource for the second
        /// column's heading: relative widths 1:5:3:2:2, the first row repeated per page, and a
        /// nested two-column cell.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable BiaoTou(PDFGenerate o)
        {
            //创建表格
            o.SetFont(Resources.StringTable.GetString(320), 9, 1);
            float[] widths = { 1, 5, 3, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table = o.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            //创建表头
            o.AddToCell2(Resources.StringTable.GetString(328));
            o.AddToCell2(Resources.StringTable.GetString(129912));
            o.AddToCell2(Resources.StringTable.GetString(610));
            widths = new float[] { 2, 2 };
            iTextSharp.text.pdf.PdfPTable cellChild = o.CreatePDFTable(widths);
            cellChild.AddCell(o.CreateCell2(Resources.StringTable.GetString(136962), 1, 2));
            cellChild.AddCell(o.CreateCell2(Resources.StringTable.GetString(4114)));
            cellChild.AddCell(o.CreateCell2(Resources.StringTable.GetString(136978)));
            o.AddToCell2(cellChild, 1, 2);
            return table;
        }
    }

}
