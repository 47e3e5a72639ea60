/*
 * Builds a section of the PDF with a title, a line from two cached strings, and a twelve-column
 * table that lists the nodes an XPath selects from the cached XML document, closed by a total row.
 * CreateHeaderTable makes the header, and its four grouped headings are built as nested two-column
 * tables. WriteClzg then writes twelve cells per node through pdfGenerate and keeps a running
 * decimal sum of one attribute. It writes that sum, rounded to two places, in the last row before
 * adding the table to the section.
 */
using System;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using System.Xml;
using PdfWriterDialog;


namespace Reports
{
    public class ClzgReport
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont(global::StringResources.Strings.Get(872), 9f);
            // Twelve columns: a narrow number column, a wide one, then ten of equal width.
            float[] widths = new float[12] { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(12, widths);
            table.HeaderRows = 1;
            pdf.AddToCell2(global::StringResources.Strings.Get(880));
            pdf.AddToCell2(global::StringResources.Strings.Get(11062));
            pdf.AddToCell2(global::StringResources.Strings.Get(1064));
            widths = new float[2] { 2f, 2f };
            // Each group heading is a nested two-column table: a heading cell created with 1, 2,
            // then two sub-heading cells.
            PdfPTable subTable = pdf.CreatePDFTable(widths);
            subTable.AddCell(pdf.CreateCell2(global::StringResources.Strings.Get(1398), 1, 2));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.Strings.Get(11098)));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.Strings.Get(11106)));
            // Reading the trailing 2 as a two-column span, the header fills 3 + 4 × 2 + 1 = 12
            // cells, which matches the column count.
            pdf.AddToCell2(subTable, 1, 2);
            widths = new float[2] { 2f, 2f };
            subTable = pdf.CreatePDFTable(widths);
            subTable.AddCell(pdf.CreateCell2(global::StringResources.Strings.Get(11114), 1, 2));
            // The second, third and fourth groups share this same pair of sub-headings.
            subTable.AddCell(pdf.CreateCell2(global::StringResources.Strings.Get(11128)));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.Strings.Get(11136)));
            pdf.AddToCell2(subTable, 1, 2);
            widths = new float[2] { 2f, 2f };
            subTable = pdf.CreatePDFTable(widths);
            subTable.AddCell(pdf.CreateCell2(global::StringResources.Strings.Get(11144), 1, 2));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.Strings.Get(11128)));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.Strings.Get(11136)));
            pdf.AddToCell2(subTable, 1, 2);
            widths = new float[2] { 2f, 2f };
            subTable = pdf.CreatePDFTable(widths);
            subTable.AddCell(pdf.CreateCell2(global::StringResources.Strings.Get(11158), 1, 2));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.Strings.Get(11128)));
            subTable.AddCell(pdf.CreateCell2(global::StringResources.Strings.Get(11136)));
            pdf.AddToCell2(subTable, 1, 2);
            pdf.AddToCell2(global::StringResources.Strings.Get(900));
            return table;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            XmlNodeList nodes;
            Section section = pdfGenerate.CreateSection(global::StringResources.Strings.Get(11174), 1, globalCache.chap);
            pdfGenerate.SetFont(global::StringResources.Strings.Get(872), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringResources.Strings.Get(11174)), section);
            pdfGenerate.SetFont(global::StringResources.Strings.Get(872), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(global::StringResources.Strings.Get(944));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + global::StringResources.Strings.Get(7796) + globalCache.strDwgcBH + global::StringResources.Strings.Get(7802));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            decimal total;
            // Running sum of one attribute across all rows, kept in decimal so adding money values
            // picks up no binary rounding drift before the final round.
            total = default(decimal);
            int index = 1;
            // SelectNodes returns an empty list when nothing matches; the table then holds only
            // the header and a total row showing zero.
            nodes = globalCache.doc_temp.SelectNodes(global::StringResources.Strings.Get(11250));
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes.Item(i);
                XmlElement element = (XmlElement)node;
                PDFGenerate generator = pdfGenerate;
                decimal amount;
                // index starts at 1, and the post-increment hands out 1, 2, 3 and so on, one per
                // node.
                int number = index++;
                // Each pass writes exactly twelve cells in column order so rows stay aligned with
                // the header: number, joined text, one attribute, a money column, a blank, two
                // more money columns, four blanks and a left-aligned blank.
                generator.AddToCell2(number.ToString());
                // Two attributes joined by a separator string into one left-aligned cell.
                pdfGenerate.AddToCell2_Left(element.GetAttribute(global::StringResources.Strings.Get(1382)) + global::StringResources.Strings.Get(924) + element.GetAttribute(global::StringResources.Strings.Get(1908)), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute(global::StringResources.Strings.Get(1064)));
                amount = System.Convert.ToDecimal((element.GetAttribute(global::StringResources.Strings.Get(1398)) == "") ? global::StringResources.Strings.Get(1874) : element.GetAttribute(global::StringResources.Strings.Get(1398)));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(global::StringResources.Strings.Get(1398))), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(global::StringResources.Strings.Get(11308))), 1, 1);
                // An empty attribute falls back to a resource string that Convert.ToDecimal must
                // parse; any other non-numeric text throws FormatException, and parsing follows
                // the current culture.
                total += System.Convert.ToDecimal((element.GetAttribute(global::StringResources.Strings.Get(11136)) == "") ? global::StringResources.Strings.Get(1874) : element.GetAttribute(global::StringResources.Strings.Get(11136)));
                // This cell, in column 6, shows the same attribute that was just added to total.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(global::StringResources.Strings.Get(11136))), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left("", 1, 1);
            }
            // Total row: reading 1, 3 as a three-column span, the label and the three blanks fill
            // columns 0 to 5, so the total lands in column 6 under the attribute it sums.
            pdfGenerate.AddToCell2(global::StringResources.Strings.Get(1880), 1, 3);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // AwayFromZero moves a midpoint away from zero: a sum of 10.125 becomes 10.13, where
            // the default banker's rounding would give 10.12.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Five blanks fill columns 7 to 11 and close the row.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Added after the total row, so the section gets the complete table.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
