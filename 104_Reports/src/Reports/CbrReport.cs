/*
 * Builds one section of the PDF report: a title, a line made from two strings held on the global
 * cache, and a nine-column table. WriteCbrCl drives the flow. It gets the header row from
 * CreateHeaderTable, then walks the child elements of one node in the cached XML document and
 * hands each one that passes a four-attribute filter to WriteRow. The table goes into the section
 * only after every row is written, and a new section page follows.
 */
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using PdfWriterDialog;


namespace Reports
{
    public class CbrReport
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            // The header style is set before the table is made so that the header cells pick it
            // up; WriteCbrCl sets a different font before the data rows.
            pdf.SetFont(global::StringResources.Strings.Get(872), 9f, 1);
            // Nine relative widths, one per column; the count must match the 9 passed to
            // CreatePDFTable.
            float[] widths = new float[] { 1f, 2f, 3f, 3f, 1f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(9, widths);
            // HeaderRows = 1 makes iText repeat row 0 at the top of each page the table spans.
            table.HeaderRows = 1;
            // Header cells are placed by explicit position, row 0 and columns 0 to 8; data rows
            // start at row 1 in WriteRow.
            pdf.AddToCell2(global::StringResources.Strings.Get(880), 0, 0, 1, 1, 1);
            pdf.AddToCell2(global::StringResources.Strings.Get(7478), 0, 1, 1, 1, 1);
            pdf.AddToCell2(global::StringResources.Strings.Get(1896), 0, 2, 1, 1, 1);
            pdf.AddToCell2(global::StringResources.Strings.Get(14968), 0, 3, 1, 1, 1);
            pdf.AddToCell2(global::StringResources.Strings.Get(1390), 0, 4, 1, 1, 1);
            pdf.AddToCell2(global::StringResources.Strings.Get(1398), 0, 5, 1, 1, 1);
            pdf.AddToCell2(global::StringResources.Strings.Get(5468), 0, 6, 1, 1, 1);
            pdf.AddToCell2(global::StringResources.Strings.Get(6532), 0, 7, 1, 1, 1);
            pdf.AddToCell2(global::StringResources.Strings.Get(900), 0, 8, 1, 1, 1);
            return table;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteRow(XmlElement element, int row, PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            // Column 0 shows the row index itself, so rows read 1, 2, 3 in the order their
            // elements pass the filter.
            pdf.AddToCell2(row.ToString(), row, 0, 1, 1, 1, 1);
            pdf.AddToCell2(element.GetAttribute(global::StringResources.Strings.Get(5784)), row, 1, 1, 1, 0, 1);
            pdf.AddToCell2(element.GetAttribute(global::StringResources.Strings.Get(1028)), row, 2, 1, 1, 0, 1);
            pdf.AddToCell2(element.GetAttribute(global::StringResources.Strings.Get(2322)), row, 3, 1, 1, 0, 1);
            pdf.AddToCell2(element.GetAttribute(global::StringResources.Strings.Get(1228)), row, 4, 1, 1, 1, 1);
            // The three numeric columns go through ConvertToDouble with the same fallback string;
            // column 5 passes 4 where columns 6 and 7 pass 2.
            pdf.AddToCell2(PDFGenerate.ConvertToDouble(element.GetAttribute(global::StringResources.Strings.Get(1236)), 4, global::StringResources.Strings.Get(1874)), row, 5, 1, 1, 2, 1);
            pdf.AddToCell2(PDFGenerate.ConvertToDouble(element.GetAttribute(global::StringResources.Strings.Get(3250)), 2, global::StringResources.Strings.Get(1874)), row, 6, 1, 1, 2, 1);
            pdf.AddToCell2(PDFGenerate.ConvertToDouble(element.GetAttribute(global::StringResources.Strings.Get(4818)), 2, global::StringResources.Strings.Get(1874)), row, 7, 1, 1, 2, 1);
            // Column 8 is written empty so every row fills all nine columns.
            pdf.AddToCell2("", row, 8, 1, 1, 0, 1);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCbrCl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            XmlNode parent;
            // Row 0 is the header, so data rows count from 1, and only elements that pass the
            // filter advance the count.
            int row = 1;
            Section section = pdfGenerate.CreateSection(global::StringResources.Strings.Get(14992), 1, globalCache.chap);
            pdfGenerate.SetFont(global::StringResources.Strings.Get(1044), 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringResources.Strings.Get(14992)), section);
            pdfGenerate.SetFont(global::StringResources.Strings.Get(1044), 12f, 1);
            Phrase phrase = pdfGenerate.CreatePhrase(global::StringResources.Strings.Get(944));
            pdfGenerate.SetFont(global::StringResources.Strings.Get(10346), 12f);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + global::StringResources.Strings.Get(7796) + globalCache.strDwgcBH + global::StringResources.Strings.Get(7802));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont(global::StringResources.Strings.Get(872), 9f);
            // The XPath must match a node: SelectSingleNode returns null otherwise, and reading
            // ChildNodes then throws.
            parent = globalCache.doc_temp.SelectSingleNode(global::StringResources.Strings.Get(15020));
            foreach (XmlNode child in parent.ChildNodes)
            {
                // Every child is cast to XmlElement, so a comment or text node under parent would
                // throw InvalidCastException.
                XmlElement element = (XmlElement)child;
                // All four comparisons must hold for a row to be written; a missing attribute
                // reads as an empty string from GetAttribute.
                if (element.GetAttribute(global::StringResources.Strings.Get(3200)) == global::StringResources.Strings.Get(1324) && element.GetAttribute(global::StringResources.Strings.Get(7032)) == global::StringResources.Strings.Get(3236) && element.GetAttribute(global::StringResources.Strings.Get(15046)) == global::StringResources.Strings.Get(3236) && element.GetAttribute(global::StringResources.Strings.Get(15060)) == global::StringResources.Strings.Get(4040))
                {
                    WriteRow((XmlElement)child, row, pdfGenerate, globalCache);
                    row++;
                }
            }
            // The table joins the section only after the loop, so it carries the header and every
            // matching row.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
