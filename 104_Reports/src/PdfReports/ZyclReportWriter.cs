/*
 * Writes one report section as an eight-column PDF table. WriteZycl creates the section and gets
 * the table with its heading block from WriteTableHead. It then writes a numbered row for each
 * selected element of globalCache.doc_temp whose attribute 6178 equals lookup string 5044. There
 * is no totals row; the table goes into the section and a new section page follows.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportStrings;

namespace PdfReports
{
    public class ZyclReportWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable WriteTableHead(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            pdfGenerate.SetFont(StringLookup.GetString(0), 10f, 1);
            // The eight relative widths sum to 20, so each of the two widest columns takes 4/20, a
            // fifth of the table width.
            float[] widths = new float[] { 1f, 3f, 4f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(8, widths);
            TableEvent1 tableEvent1 = new TableEvent1(pdfPTable, pdfGenerate);
            tableEvent1.ShowPageInfoFormat(480, 763, StringLookup.GetString(306), 10f);
            pdfPTable.TableEvent = tableEvent1;
            // iTextSharp repeats the first table row after every page break, and no footer row is
            // kept.
            pdfPTable.HeaderRows = 1;
            pdfPTable.FooterRows = 0;
            pdfPTable.SkipLastFooter = true;
            pdfGenerate.SetFont(StringLookup.GetString(96), 16f, 1);
            PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(widths);
            pdfPTable2.AddCell(pdfGenerate.CreateCell2_NoBorder(StringLookup.GetString(6128), 1, 8));
            pdfGenerate.SetFont(StringLookup.GetString(96), 12f, 1);
            // The second heading line joins both globalCache names with their lookup prefixes and
            // spans all eight columns.
            pdfPTable2.AddCell(pdfGenerate.CreateCell2_NoBorder_Left(StringLookup.GetString(2532) + globalCache.strDXGCMC + StringLookup.GetString(2558) + globalCache.strDwgcMC, 1, 8));
            pdfGenerate.SetFont(StringLookup.GetString(0), 10f, 1);
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(8)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(6158)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(16)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(6166)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(28)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(36)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(424)));
            pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.GetString(438)));
            pdfGenerate.AddToCell2_NoBorder(pdfPTable2, 1, 8);
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZycl(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            XmlNodeList xmlNodeList;
            Section section = pdfGenerate.CreateSection(StringLookup.GetString(6128), 1, globalCache.chap);
            PdfPTable pdfPTable = ZyclReportWriter.WriteTableHead(pdfGenerate, globalCache);
            pdfGenerate.SetFont(StringLookup.GetString(0), 10f);
            // Every selected node is cast to XmlElement, so the path must match elements only or
            // the cast throws InvalidCastException.
            xmlNodeList = globalCache.doc_temp.SelectNodes(StringLookup.GetString(4820));
            // Here d is the visible row number, not a sum, so it starts at 1.
            decimal d = 1;
            for (int i = 0; i < xmlNodeList.Count; ++i)
            {
                XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                // Elements failing this test produce no cells and do not advance the counter.
                if (xmlElement.GetAttribute(StringLookup.GetString(6178)) == StringLookup.GetString(5044))
                {
                    // The counter fills the first column, so numbering has no gaps. For three
                    // elements where only the first and third match, the rows show 1 and 2.
                    pdfGenerate.AddToCell2(d.ToString());
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringLookup.GetString(6194)));
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringLookup.GetString(184)), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringLookup.GetString(486)), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringLookup.GetString(192)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xmlElement.GetAttribute(StringLookup.GetString(282))), 1, 1);
                    pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringLookup.GetString(290)), 1, 1);
                    // This column's attribute is read by a literal name rather than through
                    // StringLookup.
                    pdfGenerate.AddToCell2(xmlElement.GetAttribute("qd5fc7f899784245ef970161899437c222"));
                    d++;
                }
            }
            // This call passes 0, while the three sections that end in a totals row pass 1.
            pdfGenerate.AddEmptyRowToFill(0);
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
