/*
 * Writes a PDF section whose table rows are read from an XML node in globalCache.doc_temp rather
 * than passed in. WriteDrawingSheets adds the heading lines, gets the five-column header row from
 * CreateTable, copies each child element's attributes into one row, and adds the table to the
 * section.
 */
namespace Reports.Pdf
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;

    public class DrawingSheetTenWriter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            pdf.SetFont(StringTable.Get(320), 9f, 1);
            // Relative widths summing to 9: the first column takes 1/9 of the width, the other
            // four 2/9 each.
            float[] widths = new float[5] { 1f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(5, widths);
            // One header row, which iTextSharp repeats on each page the table spans.
            table.HeaderRows = 1;
            pdf.AddToCell2(StringTable.Get(328));
            pdf.AddToCell2(StringTable.Get(22536));
            pdf.AddToCell2(StringTable.Get(360));
            pdf.AddToCell2(StringTable.Get(22544));
            pdf.AddToCell2(StringTable.Get(412));
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDrawingSheets(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(StringTable.Get(22560), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.Get(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(22560)), section);
            pdfGenerate.SetFont(StringTable.Get(320), 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(1184)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, $"{StringTable.Get(13444)}{globalCache.strDwgcBH}"), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, $"{StringTable.Get(524)}{globalCache.strDwgcMC}"), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(1184)), section);
            PdfPTable table = CreateTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont(StringTable.Get(320), 9f);
            // If the query finds no node, the table keeps only its header row and is still added
            // to the section.
            System.Xml.XmlNode listNode = globalCache.doc_temp.SelectSingleNode(StringTable.Get(22580));
            if (listNode != null && listNode.ChildNodes != null)
            {
                // The row number comes from an attribute rather than a counter, and every child
                // must be an element, since the foreach casts each one to XmlElement and a
                // non-element child throws InvalidCastException.
                foreach (System.Xml.XmlElement row in listNode.ChildNodes)
                {
                    pdfGenerate.AddToCell2(row.GetAttribute(StringTable.Get(328)));
                    pdfGenerate.AddToCell2_Left(row.GetAttribute(StringTable.Get(22536)), 1, 1);
                    pdfGenerate.AddToCell2(row.GetAttribute(StringTable.Get(1500)));
                    // Right-aligned amount cell, passed through PDFGenerate.ConvertJE first.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringTable.Get(2348))), 1, 1);
                    pdfGenerate.AddToCell2_Left(row.GetAttribute(StringTable.Get(412)), 1, 1);
                }
            }

            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
