/*
 * Writes an item-list section: a heading and project line, then a five-column PdfPTable filled
 * from a DataTable queried from the cache. Cells are added with no row or column position, so the
 * header and each data row make five calls in column order. HeaderRows = 1 makes iTextSharp repeat
 * the first row on each page the table spans, and this method has no page-fit loop of its own.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfToolkit;
using System;
using System.Data;
using GlobalCache = ElvaLio.GlobalCache;

namespace App.Reports.Items
{
    internal class ItemListWriter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateItemTable(PDFGenerate pdf)
        {
            pdf.SetFont(StringTable.Get(0), 9f, 1);
            float[] widths = new float[] {1f, 4f, 4f, 2f, 2f};
            PdfPTable table = pdf.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            pdf.AddToCell2(StringTable.Get(8));
            pdf.AddToCell2(StringTable.Get(8454));
            pdf.AddToCell2(StringTable.Get(15054));
            pdf.AddToCell2(StringTable.Get(3436));
            pdf.AddToCell2(StringTable.Get(558));
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteItemSection(PDFGenerate pdf, GlobalCache cache)
        {
            string name, unit, spec;
            double quantity;
            Section section =
                pdf.CreateSection(StringTable.Get(15036), 1, cache.chap);
            pdf.SetFont(StringTable.Get(0), 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringTable.Get(15036)), section);
            pdf.SetFont(StringTable.Get(0), 9f);
            Phrase projectPhrase = pdf.CreatePhrase(StringTable.Get(232));
            Chunk projectChunk = pdf.CreateChunk(cache.strDwgcMC + StringTable.Get(246) + cache.strDwgcBH + StringTable.Get(252));
            pdf.AddInSection(pdf.AddChunk(projectPhrase, projectChunk), section);
            PdfPTable table = CreateItemTable(pdf);
            pdf.SetFont(StringTable.Get(0), 9f);
            DataTable items = DocumentHelper.QueryDataTable(cache,
                StringTable.Get(29002) + cache.strDwgcBH + StringTable.Get(8250));
            int rowIndex = 1;
            foreach (DataRow row in items.Rows)
            {
                name = row[StringTable.Get(422)].ToString();
                spec = row[StringTable.Get(436)].ToString();
                unit = row[StringTable.Get(708)].ToString();
                // An empty quantity is replaced by entry 408 before double.Parse, which throws
                // FormatException on any other non-numeric text. The value is then rounded to 3
                // places with ties away from zero, so 0.0625 becomes 0.063.
                quantity = double.Parse(row[StringTable.Get(716)].ToString() == "" ? StringTable.Get(408) : row[StringTable.Get(716)].ToString());
                // The post-increment shows 1 in the first row, then 2, 3 and so on.
                pdf.AddToCell2(rowIndex++.ToString());
                pdf.AddToCell2_Left(name, 1, 1);
                pdf.AddToCell2_Left(spec, 1, 1);
                pdf.AddToCell2(unit);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            }

            // A closing row is added after the loop even when the query returned no rows.
            pdf.AddToCell2("");
            pdf.AddToCell2(StringTable.Get(496), 1, 4);
            pdf.AddInSection(table, section);
        }
    }
}
