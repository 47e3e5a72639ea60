/*
 * Writes a PDF report section under globalCache.chap: a heading, a label followed by
 * globalCache.strDwgcMC, and a six-column table of chosen elements from globalCache.doc_temp.
 * CreateHeaderTable supplies the table and its repeating header row. WriteQtxm compares one
 * attribute of each element against three fixed values, and each value has its own fixed texts for
 * the third and last columns. Elements that match none of the values are skipped. A closing row
 * with a single label always ends the table before it goes into the section.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
    public class ItemListPageAlt
    {
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            float[] widths = new float[] { 1, 4, 3, 2, 2, 2 };
            // Six columns; every branch below and the closing row each add exactly six cells.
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
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(135984), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(135984)), section);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.VG969pDU4y(136018));
            // rowNumber advances only when a row is written, so elements that are skipped leave no
            // gap: a matching, skipped, matching sequence gives rows 1 and 2.
            int rowNumber = 1;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];
                XmlElement pdfNodeObj = (XmlElement)node;
                // This check stands apart from the if/else-if that follows, so every element is
                // also tested there. Because each branch needs the attribute to equal a different
                // compared value, an element whose compared values differ still yields at most one
                // row.
                if (pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(136054)) == StringResources.StringTable.VG969pDU4y(136066))
                {
                    pdfGenerate.AddToCell2((rowNumber++).ToString());
                    pdfGenerate.AddToCell2_Left(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(1608)), 1, 1);
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(136110), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(135830))), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    // Rows for this value end with a fixed text in the last column instead of an
                    // attribute of the element.
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(136194), 1, 1);
                }

                // Same layout as the row above, but with a different fixed text in the last
                // column.
                if (pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(136054)) == StringResources.StringTable.VG969pDU4y(136084))
                {
                    pdfGenerate.AddToCell2((rowNumber++).ToString());
                    pdfGenerate.AddToCell2_Left(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(1608)), 1, 1);
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(136110), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(135830))), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(136210), 1, 1);
                }
                else if (pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(136054)) == StringResources.StringTable.VG969pDU4y(136144))
                {
                    // Third value: its own fixed text goes in the third column.
                    pdfGenerate.AddToCell2((rowNumber++).ToString());
                    pdfGenerate.AddToCell2_Left(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(1608)), 1, 1);
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(136166), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(pdfNodeObj.GetAttribute(StringResources.StringTable.VG969pDU4y(135830))), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Left(pdfNodeObj.GetAttribute(""), 1, 1);
                }
            }
            // Closing row: a blank cell, the fixed label and four blanks make up the six cells. It
            // is added even when no element matched, so the table is never empty below its header.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(136184));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
