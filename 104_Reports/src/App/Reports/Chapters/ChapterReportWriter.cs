/*
 * Builds one chapter of the PDF: a centred title, a label line followed by two cached values, and
 * a four-column table with one row per element read from the cache plus a closing total row.
 * WriteChapterReport drives the flow. It calls CreateHeaderTable once, then AddRow once per
 * element, all through the same pdfGenerate, and changes the font before each part. Amounts are
 * summed as doubles while the rows are written, so the total row can only be added after the loop.
 */
using System.Xml;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using Alvorio.ZTB;
using ElvaLio;
using static LocalizedStrings.StringLookup;

#nullable enable

namespace App.Reports.Chapters
{
    class ChapterReportWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
        {

            pdfGenerate.SetFont(l29Qe7kagr(910), 10f, 1);
            float[] widths = new float[] { 1f, 4f, 2f, 2f };
            // The relative widths 1:4:2:2 give the second column half of the table width. Header
            // cells go in row 0, and the data rows written by AddRow start at 1.
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(4, widths);
            pdfGenerate.AddToCell2(l29Qe7kagr(9324), 0, 0, 1, 1, 1);
            pdfGenerate.AddToCell2(l29Qe7kagr(926), 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(l29Qe7kagr(1544), 0, 2, 1, 1, 1);
            pdfGenerate.AddToCell2(l29Qe7kagr(938), 0, 3, 1, 1, 1);
            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AddRow(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, string code, int row, string name, double amount, string remark)
        {

            pdfGenerate.SetFont(l29Qe7kagr(910), 11f);
            pdfGenerate.AddToCell2(code, row, 0, 1, 1, 1, 1);
            pdfGenerate.AddToCell2(name, row, 1, 1, 1, 0, 1);
            // The amount is printed with the default double format of the current culture, with no
            // rounding to a fixed number of decimals.
            pdfGenerate.AddToCell2(amount.ToString(), row, 2, 1, 1, 2, 1);
            pdfGenerate.AddToCell2(remark, row, 3, 1, 1, 2, 1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteChapterReport(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            string remark = "";
            string name = "";
            string code = "";
            int rowIndex = 1;
            double amount = 0.0;
            double total = 0.0;
            iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter(l29Qe7kagr(1558));
            pdfGenerate.SetFont(l29Qe7kagr(1238), 16f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, l29Qe7kagr(1558)), chapter);
            pdfGenerate.SetFont(l29Qe7kagr(1238), 12f, 1);
            string labelText = l29Qe7kagr(982);
            iTextSharp.text.Phrase phrase0 = pdfGenerate.CreatePhrase(labelText);
            pdfGenerate.SetFont(l29Qe7kagr(9256), 12f);
            iTextSharp.text.Chunk chunk0 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + l29Qe7kagr(9264) + globalCache.strDwgcBH + l29Qe7kagr(9270));
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase0, chunk0), chapter);
            iTextSharp.text.pdf.PdfPTable table = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(l29Qe7kagr(910), 11f);
            XmlNodeList xmlNodeList = globalCache.ReadNodes(l29Qe7kagr(9332));
            foreach (XmlElement xmlElement in xmlNodeList)
            {
                code = xmlElement.GetAttribute(l29Qe7kagr(9212));
                name = xmlElement.GetAttribute(l29Qe7kagr(52));
                // An empty attribute is replaced by a fallback string before parsing. Any other
                // text that is not a number in the current culture makes double.Parse throw, which
                // ends the report partway through the table.
                amount = double.Parse((xmlElement.GetAttribute(l29Qe7kagr(2906)) == "") ? l29Qe7kagr(1654) : xmlElement.GetAttribute(l29Qe7kagr(2906)));
                remark = xmlElement.GetAttribute(l29Qe7kagr(1134));
                total = total + amount;
                ChapterReportWriter.AddRow(pdfGenerate, code, rowIndex, name, amount, remark);
                rowIndex++;
            }
            // rowIndex started at 1 because row 0 holds the headers. With two elements of amounts
            // 1.5 and 2, the data rows are 1 and 2, and this total row is 3 and shows 3.5. With no
            // elements, the total row lands in row 1 and shows 0.
            ChapterReportWriter.AddRow(pdfGenerate, "", rowIndex, l29Qe7kagr(9378), total, "");
            // The table is placed in the chapter only after every row is written, and the chapter
            // itself is added after that.
            pdfGenerate.AddInChapter(table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
