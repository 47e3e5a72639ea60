/*
 * Writes a PDF report section under globalCache.chap: two heading paragraphs, a label followed by
 * globalCache.strDwgcMC, and a nine-column table with one numbered row for each element that the
 * XPath selects from globalCache.doc_temp. CreateHeaderTable creates the table and its single
 * header row, and WriteCbrZjxx then appends the element rows. pdfGenerate holds the current font
 * and receives the cells without a table argument, so the steps have to run in the order shown.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    public class CapitalDetailPageAlt
    {
        /// <summary>
        /// Creates the nine-column table at 9 points. HeaderRows = 1 tells iTextSharp to repeat the
        /// first row on every page the table spans, and that row is the nine cells added here.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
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
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(136872), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(136672)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(136934)), section);
            // Resets the font from the 18-point heading size to 9 points before the label and the
            // table are written.
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            // An empty result still adds the table, which then holds only its header row.
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.VG969pDU4y(136736));
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];
                // The cast fails with InvalidCastException for a selected node that is not an
                // element. A missing attribute reads as an empty string and leaves its cell blank.
                XmlElement pdfNodeObj = (XmlElement)node;
                pdfGenerate.AddToCell2((i + 1).ToString());
                // The second column joins two attributes with a fixed separator string between
                // them.
                pdfGenerate.AddToCell2_Left(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(2370)) + StringResources.StringTable.VG969pDU4y(114) + pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(40)), 1, 1);
                pdfGenerate.AddToCell2(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(52)));
                // The blank fourth cell keeps each row at nine cells, so the columns stay aligned.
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
