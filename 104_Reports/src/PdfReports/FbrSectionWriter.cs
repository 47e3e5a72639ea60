/*
 * Builds one PDF section that lists XML records as a table. WriteFbrCl adds the section to the
 * chapter held in the cache, writes a bold 18-point title chosen by the Jsfs argument, then a
 * 9-point caption line built from the cache's strDwgcMC value. Table4data then creates an
 * eight-column table with its header row. Each element selected from the cache's doc_temp document
 * becomes one row, and the finished table is added to the section before a new page is started.
 */
using System;
using System.Text;
using PdfWriterDialog;
using StringResources;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace PdfReports
{
    public class FbrSectionWriter
    {
        /// <summary>
        /// Sets the 9-point font, creates the table and writes its eight header cells. The header
        /// cells go through the generator rather than through t, so this must run before any data
        /// row is written.
        /// </summary>
        private static PdfPTable Table4data(PDFGenerate p, GlobalCache e)
        {
            // The eight relative widths split the page in the ratio 1:4:1:2:2:3:3:2, so the second
            // column takes 4 of 20 parts, or a fifth of the width.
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
            // A Jsfs equal to the resource string gives the first title; any other value, null
            // included, gives the second.
            if (Jsfs == StringTable.GetString(2050))
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(iTextSharp.text.Element.ALIGN_CENTER, StringTable.GetString(143582)), sfbr);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(iTextSharp.text.Element.ALIGN_CENTER, StringTable.GetString(143638)), sfbr);
            pdfGenerate.SetFont(StringTable.GetString(0), 9);
            Phrase p = pdfGenerate.CreatePhrase(StringTable.GetString(134));
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(137546));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), sfbr);
            PdfPTable table4 = Table4data(pdfGenerate, globalCache);
            // One row per matched element; if nothing matches, the table holds only its header.
            XmlNodeList xnl = globalCache.doc_temp.SelectNodes(StringTable.GetString(143694));

            decimal NHSLCompare;
            for (int i = 0; i < xnl.Count; i++)
            {
                XmlElement xe = (XmlElement)xnl[i];
                pdfGenerate.AddToCell2(xe.GetAttribute(StringTable.GetString(196)));
                // The second column joins two attributes with no separator between them.
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(216)) + xe.GetAttribute(StringTable.GetString(3332)), 1, 1);
                pdfGenerate.AddToCell2(xe.GetAttribute(StringTable.GetString(236)));
                // An empty attribute is replaced by a resource string before conversion; any other
                // text that is not a number makes Convert.ToDecimal throw, which stops the
                // section.
                NHSLCompare = Convert.ToDecimal(xe.GetAttribute(StringTable.GetString(252)) == "" ? StringTable.GetString(2130) : xe.GetAttribute(StringTable.GetString(252)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringTable.GetString(252))), 1, 1);

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringTable.GetString(244))), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(143746)), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(143758)), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringTable.GetString(1714)), 1, 1);
            }
            // The table is added only after every row is written, and the page break comes last so
            // the section ends on its own page.
            pdfGenerate.AddInSection(table4, sfbr);
            pdfGenerate.NewSectionPage(sfbr);
        }
    }
}
