/*
 * Writes a report section with a title, a labeled line carrying globalCache.strDwgcMC, and a
 * six-column table. The table lists only those elements, among the ones an XPath query selects
 * from globalCache.doc_temp, whose tested attribute holds one of two values. A first pass counts
 * them, so that a single note cell written after the first of them can be given that count as its
 * row span before the later rows exist. Each counted element writes five cells, and a settings
 * element read from the same document picks the text of the third cell.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports
{
    public partial class ItemListWriter
    {
        /// <summary>
        /// The relative widths sum to 16, so the third column gets 5/16 of the table width. The
        /// sixth heading sits over the column that the note cell in WriteCsxm1 fills.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            float[] widths = new float[6]
            {
                1f,
                3f,
                5f,
                3f,
                2f,
                2f
            };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(133856));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(135590));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(135602));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(2280));
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(1620));
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // The same table entry serves as both the section title and the title paragraph.
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(135862), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(135862)), section);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateTable(pdfGenerate);
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes(StringResources.StringTable.VG969pDU4y(135662));
            // The settings node must exist whenever any counted element is present. If it is
            // missing, the cast yields null and the first GetAttribute call on it throws
            // NullReferenceException. With no counted elements it is never read.
            XmlElement settings = (XmlElement)globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.VG969pDU4y(135752));
            int rowCount = 0;
            bool noteAdded = false;
            // Counting runs before any row is written because the note's span is fixed at the
            // moment the note is written. foreach casts each node to XmlElement, so a non-element
            // node throws InvalidCastException here.
            foreach (XmlElement item in nodes)
            {
                if (item.GetAttribute(StringResources.StringTable.VG969pDU4y(135764)) == StringResources.StringTable.VG969pDU4y(135776) || item.GetAttribute(StringResources.StringTable.VG969pDU4y(135764)) == StringResources.StringTable.VG969pDU4y(135838))
                {
                    rowCount++;
                }
            }

            for (int i = 0; i < nodes.Count; i++)
            {
                XmlElement element = (XmlElement)nodes[i];
                // Both branches write the same five cells and differ only in the constant text of
                // the first cell. The settings test gives the same result for every row, since
                // settings does not change in the loop.
                if (element.GetAttribute(StringResources.StringTable.VG969pDU4y(135764)) == StringResources.StringTable.VG969pDU4y(135776))
                {
                    pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(2400));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(135806)), 1, 1);
                    if (settings.GetAttribute(StringResources.StringTable.VG969pDU4y(135818)) == StringResources.StringTable.VG969pDU4y(3750))
                    {
                        pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(4932), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(4882), 1, 1);
                    }
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute(StringResources.StringTable.VG969pDU4y(135830))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.VG969pDU4y(133130))), 1, 1);
                }
                else if (element.GetAttribute(StringResources.StringTable.VG969pDU4y(135764)) == StringResources.StringTable.VG969pDU4y(135838))
                {
                    pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(135852));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(StringResources.StringTable.VG969pDU4y(135806)), 1, 1);
                    if (settings.GetAttribute(StringResources.StringTable.VG969pDU4y(135818)) == StringResources.StringTable.VG969pDU4y(3750))
                    {
                        pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(4932), 1, 1);
                    }
                    else
                    {
                        pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(4882), 1, 1);
                    }
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(element.GetAttribute(StringResources.StringTable.VG969pDU4y(135830))), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(StringResources.StringTable.VG969pDU4y(133130))), 1, 1);
                }
                else
                {
                    // Elements of other types write no cells.
                    continue;
                }
                // The note goes in after the first counted element's cells; with one
                // five-cell row first, it fills the sixth column and spans rowCount rows, so later
                // rows take only five cells.
                if (!noteAdded && rowCount > 0)
                {
                    // Example: tested values A, other, B, A give rowCount 3. The first A writes
                    // five cells and then the note spanning 3 rows. The other element is skipped,
                    // and B and A write five cells each, so the table gets three data rows.
                    // noteAdded stops any later element from writing a second note.
                    pdfGenerate.AddToCell2_Left(StringResources.StringTable.VG969pDU4y(135918), rowCount, 1);
                    noteAdded = true;
                }
            }
            // With no counted elements, no note is written and the table holds only its header
            // row.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
