/*
 * Writes a PDF section listing drawing entries from a dictionary of XML nodes as a five-column
 * table. WriteDrawingList adds the heading lines, gets the header row from CreateTable, then
 * writes one numbered row per qualifying entry before adding the table to the section.
 */
namespace Reports.Pdf
{
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System.Collections.Generic;

    public class DrawingListWriter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            pdf.SetFont(StringTable.Get(320), 9f, 1);
            // Widths are relative and sum to 9, so the number column gets 1/9 of the table width
            // and each other column 2/9.
            float[] widths = new float[5] { 1f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(5, widths);
            // iTextSharp repeats this first row at the top of each page the table spans.
            table.HeaderRows = 1;
            pdf.AddToCell2(StringTable.Get(328));
            pdf.AddToCell2(StringTable.Get(22536));
            pdf.AddToCell2(StringTable.Get(360));
            pdf.AddToCell2(StringTable.Get(22544));
            pdf.AddToCell2(StringTable.Get(412));
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDrawingList(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, System.Collections.Generic.Dictionary<string, System.Xml.XmlNode> MxList)
        {
            Section section = pdfGenerate.CreateSection(StringTable.Get(22560), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.Get(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(22560)), section);
            // Back to the plain 9-point font for the heading lines; each SetFont call comes before
            // the paragraphs it is meant to style.
            pdfGenerate.SetFont(StringTable.Get(320), 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(1184)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, $"{StringTable.Get(13444)}{globalCache.strDwgcBH}"), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, $"{StringTable.Get(524)}{globalCache.strDwgcMC}"), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.Get(1184)), section);
            PdfPTable table = CreateTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont(StringTable.Get(320), 9f);
            int rowNumber = 1;
            // Values are visited in dictionary enumeration order, and each must be an XmlElement
            // or the cast below throws InvalidCastException.
            System.Collections.Generic.Dictionary<string, System.Xml.XmlNode>.ValueCollection.Enumerator enumerator = MxList.Values.GetEnumerator();
            while (enumerator.MoveNext())
            {
                System.Xml.XmlElement row = (System.Xml.XmlElement)enumerator.Current;
                // Only entries whose attribute equals the looked-up value are written, and
                // rowNumber advances only for them: with three entries where the second fails the
                // test, the printed numbers are 1 and 2.
                if (row.GetAttribute(StringTable.Get(18860)) == StringTable.Get(990))
                {
                    PDFGenerate generator = pdfGenerate;
                    int number = rowNumber++;
                    generator.AddToCell2($"{number}");
                    pdfGenerate.AddToCell2_Left(row.GetAttribute((StringTable.Get(1484))), 1, 1);
                    pdfGenerate.AddToCell2(row.GetAttribute(StringTable.Get(444)));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute(StringTable.Get(19008))), 1, 1);
                    pdfGenerate.AddToCell2_Left(row.GetAttribute((StringTable.Get(476))), 1, 1);
                }
            }

            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
