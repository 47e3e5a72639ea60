/*
 * Builds one PDF report section, placed under globalCache.chap, that lists every element selected
 * from globalCache.doc_temp as a numbered nine-column table. WriteCbrZjxx writes two heading
 * paragraphs and a label followed by globalCache.strDwgcMC. It then gets the table and its header
 * row from CreateHeaderTable and adds one nine-cell row per element. Cells are added through
 * pdfGenerate calls that name no table, so the table must exist before any row is added and must
 * go into the section only after the last row.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    public class CapitalDetailPage
    {
        /// <summary>
        /// Sets the 9-point font before the table is created so the header text uses it. HeaderRows
        /// = 1 makes iTextSharp repeat the first row when the table is split across pages, and the
        /// nine cells below fill exactly that row.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            // Nine widths, one per column; keep them in step with the count 9 and with the nine
            // cells that every row adds.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(136228));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(52));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(74));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(136528));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(136546));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(136566));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(136586));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1620));
            return table;
        }

        public static void WriteCbrZjxx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(136612), 1, globalCache.chap);
            // This 18-point, style 1 font covers both heading paragraphs; the 9-point call after
            // them resets it for the label and the table.
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(136672)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(136706)), section);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.VG969pDU4y(136736));
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];
                // The cast throws InvalidCastException if the XPath selects anything other than an
                // element. GetAttribute returns an empty string for a missing attribute, so absent
                // data gives blank cells.
                XmlElement pdfNodeObj = (XmlElement)node;
                // Row numbers are the 1-based loop position, so the third selected element is
                // numbered 3.
                pdfGenerate.AddToCell2((i + 1).ToString());
                pdfGenerate.AddToCell2_Left(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(2370)) + StringResources.StringTable.VG969pDU4y(114) + pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(40)), 1, 1);
                pdfGenerate.AddToCell2(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(52)));
                // The fourth column is written blank so each row still has nine cells; leaving
                // this call out would shift every later cell one column left.
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(136816))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(136828))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(136840))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(136852))), 1, 1);
                pdfGenerate.AddToCell2_Left(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(1620)), 1, 1);
            }
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
