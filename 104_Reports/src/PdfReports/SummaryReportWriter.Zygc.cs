/*
 * Writes a PDF section holding a five-column list read from the cached working XML document,
 * closed by a row with the sum of one attribute. WriteSummarySection gets the table from
 * WriteZygcTable, whose first content carries the title, caption and column headings. It then
 * writes five cells per element and the total row, adds the table to the section and starts a new
 * page.
 */
using System;
using System.Xml;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using ElvaLio;
using ReportStrings;

namespace PdfReports
{
    public partial class SummaryReportWriter
    {
        private static PdfPTable WriteZygcTable(PDFGenerate pdfGenerate, GlobalCache gc)
        {
            pdfGenerate.SetFont(StringLookup.jij5T50caT(0), 10, Font.BOLD);
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 3f };
            PdfPTable pTable = pdfGenerate.CreatePDFTable(5, widths);

            // The table event receives the table and the generator and is configured through
            // ShowPageInfoFormat. Once attached, iTextSharp calls it as the table is laid out on
            // each page.
            TableEvent1 e1 = new TableEvent1(pTable, pdfGenerate);

            e1.ShowPageInfoFormat(480, 763, StringLookup.jij5T50caT(306), 10);

            pTable.TableEvent = e1;
            pTable.HeaderRows = 1;
            pTable.FooterRows = 0;
            pTable.SkipLastFooter = true;



            // The title, caption and column headings are built in a nested table with the same
            // widths, so the headings line up with the data columns. This nested table goes in as
            // the first content of pTable, and HeaderRows at 1 repeats the row it occupies on
            // every page.
            pdfGenerate.SetFont(StringLookup.jij5T50caT(96), 16, iTextSharp.text.Font.BOLD);
            PdfPTable tempTable;
            tempTable = pdfGenerate.CreatePDFTable(widths);
            tempTable.AddCell(pdfGenerate.CreateCell2_NoBorder(StringLookup.jij5T50caT(6208), 1, 5));
            pdfGenerate.SetFont(StringLookup.jij5T50caT(96), 12, iTextSharp.text.Font.BOLD);
            tempTable.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(StringLookup.jij5T50caT(104) + gc.strDwgcMC, 1, 5));
            pdfGenerate.SetFont(StringLookup.jij5T50caT(0), 10, iTextSharp.text.Font.BOLD);
            tempTable.AddCell(pdfGenerate.CreateCell2(StringLookup.jij5T50caT(8)));
            tempTable.AddCell(pdfGenerate.CreateCell2(StringLookup.jij5T50caT(4464)));
            tempTable.AddCell(pdfGenerate.CreateCell2(StringLookup.jij5T50caT(6242)));
            tempTable.AddCell(pdfGenerate.CreateCell2(StringLookup.jij5T50caT(2900)));
            tempTable.AddCell(pdfGenerate.CreateCell2(StringLookup.jij5T50caT(438)));
            pdfGenerate.AddToCell2_NoBorder(tempTable, 1, 5);
            return pTable;
        }

        public static void WriteSummarySection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringLookup.jij5T50caT(6208), 1, globalCache.chap);
            PdfPTable mTable = WriteZygcTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont(StringLookup.jij5T50caT(0), 10);
            XmlNodeList list = globalCache.doc_temp.SelectNodes(StringLookup.jij5T50caT(6254));
            // decimal keeps the scale of its inputs, so the values 12.50 and 3 sum to 15.50 and
            // print that way.
            decimal total = 0;
            for (int i = 0; i < list.Count; i++)
            {
                XmlElement element = (XmlElement)list[i];
                pdfGenerate.AddToCell2(element.GetAttribute(StringLookup.jij5T50caT(176)));
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringLookup.jij5T50caT(184)), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringLookup.jij5T50caT(6302)), 1, 1);
                // An empty attribute is replaced by a fallback lookup string before conversion.
                // Any other value must parse with Convert.ToDecimal under the current culture, or
                // a FormatException stops the report. The cell shows the raw attribute string, not
                // the parsed value.
                total += Convert.ToDecimal(element.GetAttribute(StringLookup.jij5T50caT(2970)) == "" ? StringLookup.jij5T50caT(2978) : element.GetAttribute(StringLookup.jij5T50caT(2970)));
                pdfGenerate.AddToCell2_Right(element.GetAttribute(StringLookup.jij5T50caT(2970)), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(StringLookup.jij5T50caT(498)), 1, 1);
            }
            // The closing row holds a label, the accumulated total and an empty cell. With no
            // selected elements, the total stays 0.
            pdfGenerate.AddToCell2(StringLookup.jij5T50caT(2824), 1, 3);
            pdfGenerate.AddToCell2_Right(total.ToString(), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddEmptyRowToFill(1);
            pdfGenerate.AddInSection(mTable, section);

            pdfGenerate.NewSectionPage(section);
        }
    }
}
