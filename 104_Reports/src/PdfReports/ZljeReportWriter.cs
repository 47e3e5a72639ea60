/*
 * Writes one report section as a five-column PDF table. WriteZlje creates the section, gets the
 * table and heading block from WriteTableHead, and writes five cells per element selected from
 * globalCache.doc_temp. It adds up attribute 6116 into an unrounded totals row, then places the
 * table in the section and opens a new section page.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportStrings;

namespace PdfReports
{
    public class ZljeReportWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable WriteTableHead(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            pdfGenerate.SetFont(StringLookup.GetString(0), 10f, 1);
            // The widths are relative: 1 + 4 + 2 + 2 + 3 = 12, so the second column is a third of
            // the table width.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 3f };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(5, widths);
            TableEvent1 tableEvent1 = new TableEvent1(pdfPTable, pdfGenerate);
            tableEvent1.ShowPageInfoFormat(480, 763, StringLookup.GetString(306), 10f);
            pdfPTable.TableEvent = tableEvent1;
            // iTextSharp repeats the table's first row on each new page, and no footer row is
            // drawn.
            pdfPTable.HeaderRows = 1;
            pdfPTable.FooterRows = 0;
            pdfPTable.SkipLastFooter = true;
            pdfGenerate.SetFont(StringLookup.GetString(96), 16f, 1);
            PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(widths);
            pdfPTable2.AddCell(pdfGenerate.CreateCell2_NoBorder(StringLookup.GetString(6026), 1, 5));
            pdfGenerate.SetFont(StringLookup.GetString(96), 12f, 1);
            pdfPTable2.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(StringLookup.GetString(104) + globalCache.strDwgcMC, 1, 5));
            pdfGenerate.SetFont(StringLookup.GetString(0), 10f, 1);
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(8)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(2576)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(412)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(6058)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(438)));
            pdfGenerate.AddToCell2_NoBorder(pdfPTable2, 1, 5);
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZlje(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            XmlNodeList xmlNodeList;
            Section section = pdfGenerate.CreateSection(StringLookup.GetString(6026), 1, globalCache.chap);
            PdfPTable pdfPTable = ZljeReportWriter.WriteTableHead(pdfGenerate, globalCache);
            pdfGenerate.SetFont(StringLookup.GetString(0), 10f);
            // The cast below needs the path to select elements only; any other node type throws
            // InvalidCastException.
            xmlNodeList = globalCache.doc_temp.SelectNodes(StringLookup.GetString(6076));
            decimal d = default;
            for (int i = 0; i < xmlNodeList.Count; ++i)
            {
                XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringLookup.GetString(176)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringLookup.GetString(184)), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringLookup.GetString(192)));
                // The total is updated before the amount cell is written, so an attribute that is
                // not a number throws FormatException before its cell appears. A missing value
                // reads as "" and is replaced by lookup string 2978.
                d += Convert.ToDecimal(xmlElement.GetAttribute(StringLookup.GetString(6116)) == "" ? StringLookup.GetString(2978) : xmlElement.GetAttribute(StringLookup.GetString(6116)));
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringLookup.GetString(6116)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringLookup.GetString(498)), 1, 1);
            }
            // Totals row: the label spans three columns, the sum fills the fourth and the empty
            // cell the fifth, 3 + 1 + 1 = 5.
            pdfGenerate.AddToCell2(StringLookup.GetString(2824), 1, 3);
            // The total is not rounded, and decimal addition keeps the larger scale: "1.50" plus
            // "2" prints as 3.50, and "0.125" plus "1" as 1.125.
            pdfGenerate.AddToCell2_Right(d.ToString(), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddEmptyRowToFill(1);
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
