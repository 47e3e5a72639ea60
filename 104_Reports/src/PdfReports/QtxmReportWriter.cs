/*
 * Writes one report section as a five-column PDF table. WriteQtxm opens a section under
 * globalCache.chap and gets an empty table with its heading block from WriteTableHead. It then
 * adds one row per element selected from globalCache.doc_temp and a closing totals row, and only
 * then places the table in the section and starts a new section page.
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
    public class QtxmReportWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable WriteTableHead(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            pdfGenerate.SetFont(StringLookup.GetString(0), 10f, 1);
            // The relative widths sum to 12, so the second column takes 4/12, a third of the table
            // width, and the first takes 1/12.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 3f };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(5, widths);
            TableEvent1 tableEvent1 = new TableEvent1(pdfPTable, pdfGenerate);
            tableEvent1.ShowPageInfoFormat(480, 763, StringLookup.GetString(306), 10f);
            pdfPTable.TableEvent = tableEvent1;
            // iTextSharp repeats the first HeaderRows rows after each page break; with FooterRows
            // 0 and SkipLastFooter set, no footer row is drawn.
            pdfPTable.HeaderRows = 1;
            pdfPTable.FooterRows = 0;
            pdfPTable.SkipLastFooter = true;
            pdfGenerate.SetFont(StringLookup.GetString(96), 16f, 1);
            PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(widths);
            pdfPTable2.AddCell(pdfGenerate.CreateCell2_NoBorder(StringLookup.GetString(5898), 1, 5));
            pdfGenerate.SetFont(StringLookup.GetString(96), 12f, 1);
            pdfPTable2.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(StringLookup.GetString(104) + globalCache.strDwgcMC, 1, 5));
            pdfGenerate.SetFont(StringLookup.GetString(0), 10f, 1);
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(8)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(2576)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(412)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(2900)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(438)));
            // The nested heading table is handed to pdfGenerate spanning all five columns; only
            // the outer table is returned for the data rows.
            pdfGenerate.AddToCell2_NoBorder(pdfPTable2, 1, 5);
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            XmlNodeList xmlNodeList;
            Section section = pdfGenerate.CreateSection(StringLookup.GetString(5898), 1, globalCache.chap);
            PdfPTable pdfPTable = QtxmReportWriter.WriteTableHead(pdfGenerate, globalCache);
            // Each selected node is cast to XmlElement below, so a path that matched any other
            // node type would throw InvalidCastException.
            xmlNodeList = globalCache.doc_temp.SelectNodes(StringLookup.GetString(3508));
            pdfGenerate.SetFont(StringLookup.GetString(0), 10f);
            decimal d = default;
            for (int i = 0; i < xmlNodeList.Count; ++i)
            {
                XmlElement xmlEle = (XmlElement)xmlNodeList[i];
                // The display test and the sum test below read the same attribute but are
                // independent. An element equal to lookup string 2978 gets no row yet can still
                // count toward the total, and a shown row is left out of the total when the
                // attribute contains lookup string 3004.
                if (xmlEle.GetAttribute(StringLookup.GetString(200)) != StringLookup.GetString(2978))
                {
                    pdfGenerate.AddToCell2(xmlEle.GetAttribute(StringLookup.GetString(176)));
                    pdfGenerate.AddToCell2_Left(xmlEle.GetAttribute(StringLookup.GetString(184)), 1, 1);
                    pdfGenerate.AddToCell2(xmlEle.GetAttribute(StringLookup.GetString(192)));
                    pdfGenerate.AddToCell2_Right(xmlEle.GetAttribute(StringLookup.GetString(2970)), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlEle.GetAttribute(StringLookup.GetString(498)), 1, 1);
                }
                if (xmlEle.GetAttribute(StringLookup.GetString(200)).IndexOf(StringLookup.GetString(3004)) < 0)
                {
                    // A missing attribute reads as "" and is replaced by lookup string 2978; any
                    // other non-numeric text makes Convert.ToDecimal throw FormatException, which
                    // ends the section.
                    d += Convert.ToDecimal(xmlEle.GetAttribute(StringLookup.GetString(2970)) == "" ? StringLookup.GetString(2978) : xmlEle.GetAttribute(StringLookup.GetString(2970)));
                }
            }
            // The label spans three columns, the sum fills the fourth and the empty cell the
            // fifth: 3 + 1 + 1 = 5.
            pdfGenerate.AddToCell2(StringLookup.GetString(2824), 1, 3);
            // Decimal Math.Round rounds half to even, so 10.125 prints as 10.12 and 10.135 as
            // 10.14.
            pdfGenerate.AddToCell2_Right(Math.Round(d, 2).ToString(), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddEmptyRowToFill(1);
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
