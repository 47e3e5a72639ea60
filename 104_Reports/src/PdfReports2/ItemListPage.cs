/*
 * Writes a PDF report section under globalCache.chap that lists chosen elements of
 * globalCache.doc_temp in a six-column table. WriteQtxm adds one heading, a label followed by
 * globalCache.strDwgcMC, and the header row from CreateHeaderTable. It then adds a row only for
 * elements whose attribute matches one of three fixed values, and ends with a closing row that
 * holds a single label. Rows are numbered by their own counter, not by the loop index, so skipped
 * elements leave no gaps in the numbering.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    public class ItemListPage
    {
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            float[] widths = new float[] { 1, 4, 3, 2, 2, 2 };
            // Six columns with one width each; each row added below must supply exactly six cells.
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1608));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(135958));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(135970));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(2280));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1620));
            return table;
        }

        public static void WriteQtxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // The same string is used as the section title and as the heading paragraph below.
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(135984), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(135984)), section);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.VG969pDU4y(136018));
            int rowNumber = 1;
            // Trace: for elements that match, do not match, then match, the rows are numbered 1
            // and 2, because rowNumber only advances inside a branch.
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];
                XmlElement pdfNodeObj = (XmlElement)node;
                // The first two values share one row layout with the same fixed third-column text.
                // An element that matches none of the three values adds no cells.
                if (pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(136054)) == StringResources.StringTable.VG969pDU4y(136066) || pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(136054)) == StringResources.StringTable.VG969pDU4y(136084))
                {
                    // Post-increment prints the current number, then raises it for the next
                    // written row.
                    pdfGenerate.AddToCell2((rowNumber++).ToString());
                    pdfGenerate.AddToCell2_Left(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(1608)), 1, 1);
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(136110), 1, 1);
                    // The amount is passed through ConvertFl and right-aligned; the fifth column
                    // stays empty.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(135830))), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(1620)), 1, 1);
                }
                else if (pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(136054)) == StringResources.StringTable.VG969pDU4y(136144))
                {
                    // This value differs from the branch above only in the fixed text of the third
                    // column.
                    pdfGenerate.AddToCell2((rowNumber++).ToString());
                    pdfGenerate.AddToCell2_Left(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(1608)), 1, 1);
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(136166), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(135830))), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(1620)), 1, 1);
                }
            }
            // Closing row: a blank number cell, a fixed label in the second column and four
            // blanks, six cells in all so the row is complete. It is written even when no element
            // matched.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(136184), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
