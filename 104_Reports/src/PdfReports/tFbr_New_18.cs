/*
 * Writes one PDF section with a centred title, a caption line and an eight-column table of records
 * read from XML. WriteFbrCl adds the section to the cached chapter and picks the title from Jsfs.
 * Table4data sets the font and header row, and every element selected from doc_temp then becomes
 * one row. Each row has eight cells, one per column.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using StringResources;
using System.Text;
using System.Xml;

namespace PdfReports
{
    public class tFbr_New_18
    {
        /// <summary>
        /// Header cells are written through the generator, not through t, so they must precede the
        /// data rows that the loop adds afterwards.
        /// </summary>
        private static PdfPTable Table4data(PDFGenerate p, GlobalCache e)
        {
            p.SetFont(StringTable.GetString(0), 9); float[] r = { 1f, 4f, 1f, 2f, 2f, 3f, 3f, 2f }; PdfPTable t = p.CreatePDFTable(8, r);
            t.HeaderRows = 1;
            p.AddToCell2(StringTable.GetString(8));
            p.AddToCell2(StringTable.GetString(149744));
            p.AddToCell2(StringTable.GetString(52));
            p.AddToCell2(StringTable.GetString(74));
            p.AddToCell2(StringTable.GetString(7620));
            p.AddToCell2(StringTable.GetString(143378));
            p.AddToCell2(StringTable.GetString(143392));
            p.AddToCell2(StringTable.GetString(1620));
            return t;
        }
        public static void WriteFbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
        {
            iTextSharp.text.Section sfbr = pdfGenerate.CreateSection(StringTable.GetString(143540), iTextSharp.text.Element.ALIGN_CENTER, globalCache.chap);
            pdfGenerate.SetFont(StringTable.GetString(0), 18, iTextSharp.text.Font.BOLD);
            // The title depends on whether Jsfs equals resource string 2130; every other value
            // selects the second title.
            if (Jsfs == StringTable.GetString(2130))
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(iTextSharp.text.Element.ALIGN_CENTER, StringTable.GetString(143582)), sfbr);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(iTextSharp.text.Element.ALIGN_CENTER, StringTable.GetString(143638)), sfbr);
            pdfGenerate.SetFont(StringTable.GetString(0), 9);
            Phrase p = pdfGenerate.CreatePhrase(StringTable.GetString(134));
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(137546));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), sfbr);
            PdfPTable table4 = Table4data(pdfGenerate, globalCache);
            // An empty node list leaves a table that holds only its header row.
            XmlNodeList xnl = globalCache.doc_temp.SelectNodes(StringTable.GetString(149782));

            for (int i = 0; i < xnl.Count; i++)
            {
                XmlElement xe = (XmlElement)xnl[i];
                pdfGenerate.AddToCell2(xe.GetAttribute(StringTable.GetString(137284)));
                // Each row makes exactly eight cell calls; adding or removing one would shift
                // every later cell into the wrong column.
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(140332)), 1, 1);
                pdfGenerate.AddToCell2(xe.GetAttribute(StringTable.GetString(139864)));
                // The two amount columns pass through ConvertJE and are right-aligned; an empty
                // attribute is passed on unchanged.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringTable.GetString(139872))), 1, 1);

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringTable.GetString(137328))), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(149842)), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(149854)), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(135448)), 1, 1);
            }
            // The table goes into the section after all rows are filled, and the page break after
            // it starts the next content on a fresh page.
            pdfGenerate.AddInSection(table4, sfbr);
            pdfGenerate.NewSectionPage(sfbr);
        }
    }
}
