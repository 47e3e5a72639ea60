/*
 * Builds one chapter section of a PDF report from a cache: a heading, two labelled lines taken
 * from cache fields, and a four-column table filled from XML records selected from cache.doc_temp.
 * Records with one attribute value are not listed. Their amounts are summed instead, and the sum
 * appears in a closing total row.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;
using Resources;

namespace PdfReport2
{
    internal class DrawingSectionWriter
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateItemTable(PDFGenerate o)
        {
            o.SetFont(StringTable.kuuppCnvBT(320), 9);
            float[] widths = { 2, 4, 2, 2 };
            // The second column gets a width value of 4, twice that of each other column.
            PdfPTable current_pdfTable = o.CreatePDFTable(4, widths);
            // These four cells form the header row. Each data row below must also add exactly four
            // cells so the columns stay aligned.
            o.AddToCell2(StringTable.kuuppCnvBT(328));
            o.AddToCell2(StringTable.kuuppCnvBT(598));
            o.AddToCell2(StringTable.kuuppCnvBT(610));
            o.AddToCell2(StringTable.kuuppCnvBT(412));
            return current_pdfTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDrawingSection(PDFGenerate o, ElvaLio.GlobalCache cache)
        {
            //定义章节
            Section current_section = o.CreateSection(StringTable.kuuppCnvBT(10154), 1, cache.chap);
            o.SetFont(StringTable.kuuppCnvBT(320), 18, 1);
            o.AddInSection(o.CreateParagraph(1, StringTable.kuuppCnvBT(10154)), current_section);
            o.SetFont(StringTable.kuuppCnvBT(320), 9);
            o.AddInSection(o.CreateParagraph(0, StringTable.kuuppCnvBT(1076)), current_section);
            o.AddInSection(o.CreateParagraph(0, StringTable.kuuppCnvBT(8694) + cache.strDwgcBH), current_section);
            o.AddInSection(o.CreateParagraph(0, StringTable.kuuppCnvBT(516) + cache.strDwgcMC), current_section);
            o.AddInSection(o.CreateParagraph(0, StringTable.kuuppCnvBT(1076)), current_section);
            PdfPTable current_pdfTable = CreateItemTable(o);
            // A decimal keeps the summed amounts free of binary floating-point error.
            decimal je_count = 0;
            XmlNodeList records = cache.doc_temp.SelectNodes(StringTable.kuuppCnvBT(10212));
            for (int i = 0; i < records.Count; i++)
            {
                XmlNode record = records[i];
                XmlElement xel = (XmlElement)record;
                if (xel.GetAttribute(StringTable.kuuppCnvBT(10252)) == StringTable.kuuppCnvBT(688))
                {
                    // An empty amount falls back to the same table entry used in the comparison
                    // above. Non-numeric text makes Convert.ToDecimal throw a FormatException.
                    je_count += Convert.ToDecimal(xel.GetAttribute(StringTable.kuuppCnvBT(4066)) == "" ? StringTable.kuuppCnvBT(688) : xel.GetAttribute(StringTable.kuuppCnvBT(4066)));
                }
                else
                {
                    // This branch adds four cells in header order, one full row per record.
                    o.AddToCell2(xel.GetAttribute(StringTable.kuuppCnvBT(328)));
                    o.AddToCell2_Left(xel.GetAttribute(StringTable.kuuppCnvBT(598)), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(xel.GetAttribute(StringTable.kuuppCnvBT(4066))), 1, 1);
                    o.AddToCell2_Left(xel.GetAttribute(StringTable.kuuppCnvBT(412)), 1, 1);
                }
            }
            o.AddToCell2(StringTable.kuuppCnvBT(1134), 1, 2);
            // The total is rounded to two places, away from zero, so 12.345 becomes 12.35 rather
            // than the banker's 12.34.
            o.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(je_count, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            o.AddToCell2("");
            // The table is added only after all its rows are written.
            o.AddInSection(current_pdfTable, current_section);
            o.NewSectionPage(current_section);
        }
    }
}
