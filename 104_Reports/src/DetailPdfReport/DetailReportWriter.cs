/*
 * Renders one PDF section that lists the elements selected from cache.doc_temp as rows of a
 * nine-column table. WriteDetailSection creates a section under cache.chap, adds a bold title and
 * a caption followed by cache.strDwgcMC, and gets the header row from CreateTable. It then writes
 * one row per element and adds the finished table to the section. Cells are written through pdf,
 * not through the table object, so the order of the calls decides which column each value lands
 * in.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace DetailPdfReport
{
    internal class DetailReportWriter
    {
        /// <summary>
        /// Builds the nine-column table. The first six header cells take one column each; the last
        /// three columns are covered by one nested table, whose widths 2, 2, 2 match those three
        /// outer columns.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringLookup.StringTable.HyV5tqOUGb(0), 9f);
            float[] widths = new float[9] { 1f, 3f, 3f, 4f, 1f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(9, widths);
            // In iTextSharp, HeaderRows of 1 repeats the first row at the top of every page the
            // table breaks onto.
            table.HeaderRows = 1;
            pdf.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(3354));
            pdf.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(16140));
            pdf.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(148902));
            pdf.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(148914));
            pdf.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(148930));
            pdf.AddToCell2(StringLookup.StringTable.HyV5tqOUGb(8198));
            widths = new float[3] { 2f, 2f, 2f };
            PdfPTable amountHeader = pdf.CreatePDFTable(widths);
            amountHeader.AddCell(pdf.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(148944), 1, 3));
            amountHeader.AddCell(pdf.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(8226), 2, 1));
            amountHeader.AddCell(pdf.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(7076), 2, 1));
            amountHeader.AddCell(pdf.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(148956)));
            amountHeader.AddCell(pdf.CreateCell2(StringLookup.StringTable.HyV5tqOUGb(4118)));
            pdf.AddToCell2(amountHeader, 1, 3);
            return table;
        }

        public static void WriteDetailSection(PDFGenerate pdf, ElvaLio.GlobalCache cache)
        {
            Section section = pdf.CreateSection(StringLookup.StringTable.HyV5tqOUGb(149076), 1, cache.chap);
            pdf.SetFont(StringLookup.StringTable.HyV5tqOUGb(0), 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringLookup.StringTable.HyV5tqOUGb(394)), section);
            pdf.SetFont(StringLookup.StringTable.HyV5tqOUGb(0), 9f);
            Phrase caption = pdf.CreatePhrase(StringLookup.StringTable.HyV5tqOUGb(3458));
            Chunk unitName = pdf.CreateChunk(cache.strDwgcMC);
            pdf.AddInSection(pdf.AddChunk(caption, unitName), section);
            PdfPTable table = CreateTable(pdf);
            // If the query matches nothing, the loop never runs and the section gets a table with
            // only its header.
            XmlNodeList entries = cache.doc_temp.SelectNodes(StringLookup.StringTable.HyV5tqOUGb(148670));
            for (int i = 0; i < entries.Count; i++)
            {
                // The cast needs every selected node to be an element; any other node type throws
                // InvalidCastException.
                XmlElement entry = (XmlElement)entries[i];
                pdf.AddToCell2(entry.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3708)));
                pdf.AddToCell2(entry.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(17114)));
                // Each row adds exactly nine cells, one per column. Adding or removing a call
                // shifts every later value into the wrong column.
                pdf.AddToCell2_Left(entry.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3676)), 1, 1);
                pdf.AddToCell2_Left(entry.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(8314)), 1, 1);
                pdf.AddToCell2(entry.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(6900)));
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(entry.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(6908))), 1, 1);
                pdf.AddToCell2_Right("", 1, 1);
                pdf.AddToCell2_Right("", 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(entry.GetAttribute(StringLookup.StringTable.HyV5tqOUGb(3692))), 1, 1);
            }
            // The table joins the section only after all rows are written, and NewSectionPage is
            // called after that.
            pdf.AddInSection(table, section);
            pdf.NewSectionPage(section);
        }
    }
}
