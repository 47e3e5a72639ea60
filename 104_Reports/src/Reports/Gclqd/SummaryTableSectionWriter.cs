/*
 * Writes one PDF section: a title, a label line that includes strDwgcMC and strDwgcBH, and a
 * ten-column table with one row per element selected from globalCache.doc_temp. The middle of the
 * header is made of two nested two-column tables, each under a caption that spans both of its
 * columns. An element is skipped when attribute 75770 is 3820 or 5496 and attribute 75784 also
 * equals a third value; every other element becomes a row. No running sum is kept, and the table
 * ends with its last data row.
 */
using System;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Xml;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using ResourceStrings;

namespace Reports.Gclqd
{
    public class SummaryTableSectionWriter
    {
        
        /// <summary>
        /// Header tally: five single cells, two nested tables added with 1, 2, and one final cell,
        /// which gives the ten columns passed to CreatePDFTable(10, widths).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(1694), 10, 1);
            float[] widths = new float[] { 1f, 2f, 3f, 1f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(10, widths);
            // The first row repeats on every page the table spans.
            table.HeaderRows = 1;
            PdfPCell firstHeaderCell = pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(1746));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(78396));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(1922));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(2964));
            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(3518));

            float[] widthsbbb2 = new float[] { 2f, 2f };
            // The caption cell is created with 1, 2 and sits above two sub-headings, 1988 and
            // 1996. These cells go in through AddCell on the nested table itself, not through
            // AddToCell2.
            PdfPTable tableInnerbbb2 = pdfGenerate.CreatePDFTable(widthsbbb2);
            tableInnerbbb2.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(78404), 1, 2));
            tableInnerbbb2.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(1988)));
            tableInnerbbb2.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(1996)));
            pdfGenerate.AddToCell2(tableInnerbbb2, 1, 2);


            // The variables are reassigned only after the first nested table has been passed to
            // AddToCell2.
            widthsbbb2 = new float[] { 2f, 2f };
            tableInnerbbb2 = pdfGenerate.CreatePDFTable(widthsbbb2);
            tableInnerbbb2.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(78414), 1, 2));
            tableInnerbbb2.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(1988)));
            tableInnerbbb2.AddCell(pdfGenerate.CreateCell2(StringTable.WeKvfEoA11(1996)));
            pdfGenerate.AddToCell2(tableInnerbbb2, 1, 2);


            pdfGenerate.AddToCell2(StringTable.WeKvfEoA11(78424));

            return table;
        }

       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteRcjhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section ybCljsbbbbPage = pdfGenerate.CreateSection(StringTable.WeKvfEoA11(78432), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(3760), 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.WeKvfEoA11(78432)), ybCljsbbbbPage);

            pdfGenerate.SetFont(StringTable.WeKvfEoA11(3760), 12, 1);
            Phrase p31 = pdfGenerate.CreatePhrase(StringTable.WeKvfEoA11(3788));
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(71536), 12);
            Chunk c321 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.WeKvfEoA11(7798) + globalCache.strDwgcBH + StringTable.WeKvfEoA11(7878));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p31, c321), ybCljsbbbbPage);

            PdfPTable tablezbb99 = CreateHeaderTable(pdfGenerate, globalCache);

            // A 9-point body font, set after the header is built, is used for the data rows.
            pdfGenerate.SetFont(StringTable.WeKvfEoA11(1694), 9);
            XmlNodeList cpzbNode = globalCache.doc_temp.SelectNodes(StringTable.WeKvfEoA11(75726));
            // An index loop over the XmlNodeList; each node is cast to XmlElement, so every node
            // must be an element.
            for (int i = 0; i < cpzbNode.Count; i++)
            {

                XmlNode cpzbNodebbb = cpzbNode[i];
                XmlElement cpzbEle = (XmlElement)cpzbNodebbb;
                // Both parts must hold for a skip: an element with 75770 of 3820 but a different
                // 75784 is still listed.
                if ((cpzbEle.GetAttribute(StringTable.WeKvfEoA11(75770)) == StringTable.WeKvfEoA11(3820) || cpzbEle.GetAttribute(StringTable.WeKvfEoA11(75770)) == StringTable.WeKvfEoA11(5496)) && cpzbEle.GetAttribute(StringTable.WeKvfEoA11(75784)) == StringTable.WeKvfEoA11(74442))
                {
                    continue;
                }

                // Four text cells come first, then the amount, then attributes 71492 and 71500
                // twice, once under each nested header pair, and an empty last cell. That makes
                // ten cells per row, matching the header.
                pdfGenerate.AddToCell2(cpzbEle.GetAttribute(StringTable.WeKvfEoA11(76618)));
                pdfGenerate.AddToCell2(cpzbEle.GetAttribute(StringTable.WeKvfEoA11(78082)));
                pdfGenerate.AddToCell2(cpzbEle.GetAttribute(StringTable.WeKvfEoA11(74232)));
                pdfGenerate.AddToCell2(cpzbEle.GetAttribute(StringTable.WeKvfEoA11(71476)));

                decimal je_jrgcl = Convert.ToDecimal(cpzbEle.GetAttribute(StringTable.WeKvfEoA11(71484)) == "" ? StringTable.WeKvfEoA11(1930) : cpzbEle.GetAttribute(StringTable.WeKvfEoA11(71484)));
                //价格
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(cpzbEle.GetAttribute(StringTable.WeKvfEoA11(71484))), 1, 1);
                // Only the amount cell is right-aligned; the four repeated values use plain
                // AddToCell2.
                pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(cpzbEle.GetAttribute(StringTable.WeKvfEoA11(71492))));
                pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(cpzbEle.GetAttribute(StringTable.WeKvfEoA11(71500))));
                pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(cpzbEle.GetAttribute(StringTable.WeKvfEoA11(71492))));
                pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(cpzbEle.GetAttribute(StringTable.WeKvfEoA11(71500))));
                pdfGenerate.AddToCell2("");
            }
            // The table is attached to the section once all rows are written.
            pdfGenerate.AddInSection(tablezbb99, ybCljsbbbbPage);

            pdfGenerate.NewSectionPage(ybCljsbbbbPage);

        }
    }
}
