/*
 * Writes one report section as a six-column PDF table. WriteSection creates the section, takes the
 * table and its heading block from WriteTableHead, and writes a row for every element the path
 * selects from globalCache.doc_temp. It sums one attribute over those elements into a closing
 * totals row, then adds the table to the section and starts a new section page.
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
    public class ZcbfwfReportWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable WriteTableHead(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            pdfGenerate.SetFont(StringLookup.GetString(0), 10f, 1);
            // Six relative widths summing to 12: the second column gets 3/12, a quarter of the
            // width, and each later column gets 2/12.
            float[] widths = new float[] { 1f, 3f, 2f, 2f, 2f, 2f };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, widths);
            TableEvent1 tableEvent1 = new TableEvent1(pdfPTable, pdfGenerate);
            tableEvent1.ShowPageInfoFormat(480, 763, StringLookup.GetString(306), 10f);
            pdfPTable.TableEvent = tableEvent1;
            pdfPTable.HeaderRows = 1;
            pdfPTable.FooterRows = 0;
            pdfPTable.SkipLastFooter = true;
            pdfGenerate.SetFont(StringLookup.GetString(96), 16f, 1);
            PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(widths);
            pdfPTable2.AddCell(pdfGenerate.CreateCell2_NoBorder(StringLookup.GetString(5936), 1, 6));
            pdfGenerate.SetFont(StringLookup.GetString(96), 12f, 1);
            pdfPTable2.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(StringLookup.GetString(104) + globalCache.strDwgcMC, 1, 6));
            pdfGenerate.SetFont(StringLookup.GetString(0), 10f, 1);
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(8)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(2576)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(5972)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(5990)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(2886)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(2900)));
            pdfGenerate.AddToCell2_NoBorder(pdfPTable2, 1, 6);
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSection(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            XmlNodeList xmlNodeList;
            Section section = pdfGenerate.CreateSection(StringLookup.GetString(5936), 1, globalCache.chap);
            PdfPTable pdfPTable = ZcbfwfReportWriter.WriteTableHead(pdfGenerate, globalCache);
            pdfGenerate.SetFont(StringLookup.GetString(0), 10f);
            // The selected nodes must all be elements, because each is cast to XmlElement and any
            // other node type throws InvalidCastException.
            xmlNodeList = globalCache.doc_temp.SelectNodes(StringLookup.GetString(3820));
            decimal d = default;
            for (int i = 0; i < xmlNodeList.Count; ++i)
            {
                XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                // There is no filter here: every selected element gets a row and is added to the
                // total.
                pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringLookup.GetString(176)));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringLookup.GetString(184)), 1, 1);
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringLookup.GetString(6002)), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringLookup.GetString(6014)), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringLookup.GetString(2996))), 1, 1);
                // The cell shows the attribute after ConvertJE, while the total below converts the
                // raw attribute text itself.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringLookup.GetString(2970))), 1, 1);
                // An empty or missing attribute is replaced by lookup string 2978 before
                // conversion; non-numeric text throws FormatException and aborts the section.
                d += Convert.ToDecimal(xmlElement.GetAttribute(StringLookup.GetString(2970)) == "" ? StringLookup.GetString(2978) : xmlElement.GetAttribute(StringLookup.GetString(2970)));
            }
            // The label spans the first five columns and the sum takes the sixth, so 5 + 1 fills
            // the row without a trailing blank cell.
            pdfGenerate.AddToCell2(StringLookup.GetString(2824), 1, 5);
            // Half-way values round to even, so a total of 7.005 prints as 7.00 and 7.015 as 7.02.
            pdfGenerate.AddToCell2_Right(Math.Round(d, 2).ToString(), 1, 1);
            pdfGenerate.AddEmptyRowToFill(1);
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
