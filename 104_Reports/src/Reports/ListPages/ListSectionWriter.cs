/*
 * Writes two list sections for the entry in gc.strDwgcBH, each with a title, a caption and a
 * six-column table filled from one query. Both use the same table layout, query and fields; they
 * differ in the section title and in how the last column is rounded. Cells are added through the
 * PDFGenerate instance, so CreateListTable writes the header before any data row. The table is
 * added to the section after the loop.
 */
namespace Reports.ListPages
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;

    internal class ListSectionWriter
    {
        /// <summary>
        /// Relative widths 1:3:4:4:2:2 sum to 16, so the first column takes 6.25% of the width.
        /// HeaderRows = 1 makes iTextSharp repeat the header row on every page the table covers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateListTable(PDFGenerate i)
        {
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 9f, 1);
            float[] widths = new float[] { 1f, 3f, 4f, 4f, 2f, 2f };
            PdfPTable table = i.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            i.AddToCell2(ResourceStrings.bclAlprsGL(2134));
            i.AddToCell2(ResourceStrings.bclAlprsGL(10656));
            i.AddToCell2(ResourceStrings.bclAlprsGL(2142));
            i.AddToCell2(ResourceStrings.bclAlprsGL(10668));
            i.AddToCell2(ResourceStrings.bclAlprsGL(10054));
            i.AddToCell2(ResourceStrings.bclAlprsGL(10684));
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddListSection(PDFGenerate i, ElvaLio.GlobalCache gc)
        {
            // The row number for the first column starts at 1 and is increased after each record
            // is written.
            int num = 1;
            string wise1;
            string wise3;
            string wise4;
            string wise5;
            double wise6;
            Section section = i.CreateSection(ResourceStrings.bclAlprsGL(169600), 1, gc.chap);
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 18f, 1);
            i.AddInSection(i.CreateParagraph(1, ResourceStrings.bclAlprsGL(169600)), section);
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 9f);
            Phrase item = i.CreatePhrase(ResourceStrings.bclAlprsGL(2190));
            Chunk chunk2 = i.CreateChunk((((gc.strDwgcMC + ResourceStrings.bclAlprsGL(2204)) + gc.strDwgcBH) + ResourceStrings.bclAlprsGL(2210)));
            i.AddInSection(i.AddChunk(item, chunk2), section);
            PdfPTable table = CreateListTable(i);
            // Returns to the plain 9-point font so data cells do not keep the header style.
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 9f);
            // The query text wraps gc.strDwgcBH with single quotes doubled, keeping it inside a
            // quoted literal, and null becomes empty. A query with no rows leaves the table with
            // only its header.
            DataTable table2 = DataQuery.GetDataTable(gc, ((ResourceStrings.bclAlprsGL(167766) + (gc.strDwgcBH ?? "").Replace("'", "''")) + ResourceStrings.bclAlprsGL(170058)));
            foreach (DataRow row in table2.Rows)
            {
                wise1 = row[ResourceStrings.bclAlprsGL(10840)].ToString();
                wise4 = row[ResourceStrings.bclAlprsGL(3210)].ToString();
                wise5 = row[ResourceStrings.bclAlprsGL(10800)].ToString();
                wise3 = row[ResourceStrings.bclAlprsGL(8438)].ToString();
                // Empty values are swapped for a fallback resource string before parsing. Any
                // value that does not parse as a double makes double.Parse throw and stops the
                // section.
                wise6 = double.Parse((row[ResourceStrings.bclAlprsGL(8446)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : row[ResourceStrings.bclAlprsGL(8446)].ToString());
                i.AddToCell2(num.ToString());
                i.AddToCell2(wise1);
                i.AddToCell2_Left(wise4, 1, 1);
                i.AddToCell2_Left(wise5, 1, 1);
                i.AddToCell2(wise3);
                // Two-digit rounding uses the default banker's rounding, so 0.125 becomes 0.12.
                i.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(wise6, 2).ToString()), 1, 1);
                num++;
            }
            i.AddInSection(table, section);
            i.NewSectionPage(section);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddListSectionPrecise(PDFGenerate i, ElvaLio.GlobalCache gc)
        {
            int num = 1;
            string wise1;
            string wise3;
            string wise4;
            string wise5;
            double wise6;
            Section section = i.CreateSection(ResourceStrings.bclAlprsGL(60540), 1, gc.chap);
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 18f, 1);
            i.AddInSection(i.CreateParagraph(1, ResourceStrings.bclAlprsGL(60540)), section);
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 9f);
            Phrase item = i.CreatePhrase(ResourceStrings.bclAlprsGL(2190));
            Chunk chunk2 = i.CreateChunk((((gc.strDwgcMC + ResourceStrings.bclAlprsGL(2204)) + gc.strDwgcBH) + ResourceStrings.bclAlprsGL(2210)));
            i.AddInSection(i.AddChunk(item, chunk2), section);
            // Reuses the same headers and column widths as AddListSection.
            PdfPTable table = CreateListTable(i);
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 9f);
            DataTable table2 = DataQuery.GetDataTable(gc, ((ResourceStrings.bclAlprsGL(167766) + (gc.strDwgcBH ?? "").Replace("'", "''")) + ResourceStrings.bclAlprsGL(170058)));
            foreach (DataRow row in table2.Rows)
            {
                wise1 = row[ResourceStrings.bclAlprsGL(10840)].ToString();
                wise4 = row[ResourceStrings.bclAlprsGL(3210)].ToString();
                wise5 = row[ResourceStrings.bclAlprsGL(10800)].ToString();
                wise3 = row[ResourceStrings.bclAlprsGL(8438)].ToString();
                wise6 = double.Parse((row[ResourceStrings.bclAlprsGL(8446)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : row[ResourceStrings.bclAlprsGL(8446)].ToString());
                i.AddToCell2(num.ToString());
                i.AddToCell2(wise1);
                i.AddToCell2_Left(wise4, 1, 1);
                i.AddToCell2_Left(wise5, 1, 1);
                i.AddToCell2(wise3);
                // Midpoint values round away from zero at three digits, so 0.0625 becomes 0.063
                // where the default rounding would give 0.062.
                i.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(wise6, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                num++;
            }
            i.AddInSection(table, section);
            i.NewSectionPage(section);
        }
    }
}
