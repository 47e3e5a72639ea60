/*
 * Builds two variants of a detail section for the entry in gc.strDwgcBH. Each creates a section
 * under gc.chap, writes a title and a caption line, and builds a table header. It then runs one
 * query and writes one table row per returned record. Cells are added through the PDFGenerate
 * instance rather than to the returned PdfPTable, so the header must be written before any data
 * row, and the table goes into the section only after the loop. Both variants share the query and
 * the fields they read; they differ in column layout and in how the numeric column is rounded.
 */
namespace Reports.DetailPages
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;

    internal class DetailSectionWriter
    {
        /// <summary>
        /// Relative widths 1:4:4:2:2 sum to 13, so the first column gets about 7.7% of the table
        /// width. The font is set before the five header cells so they use style argument 1.
        /// HeaderRows = 1 makes iTextSharp repeat that row on every page the table spans.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateDetailTable(PDFGenerate i)
        {
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 9f, 1);
            float[] widths = new float[] { 1f, 4f, 4f, 2f, 2f };
            PdfPTable table = i.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            i.AddToCell2(ResourceStrings.bclAlprsGL(2134));
            i.AddToCell2(ResourceStrings.bclAlprsGL(2142));
            i.AddToCell2(ResourceStrings.bclAlprsGL(14972));
            i.AddToCell2(ResourceStrings.bclAlprsGL(10054));
            i.AddToCell2(ResourceStrings.bclAlprsGL(153512));
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddDetailSection(PDFGenerate i, ElvaLio.GlobalCache gc)
        {
            // The row number for the first column starts at 1 and rises once per record, so
            // numbering follows the order the query returns.
            int num = 1;
            string wise1;
            string wise2;
            string wise3;
            double wise4;
            Section section = i.CreateSection(ResourceStrings.bclAlprsGL(169578), 1, gc.chap);
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 18f, 1);
            i.AddInSection(i.CreateParagraph(1, ResourceStrings.bclAlprsGL(169578)), section);
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 9f);
            Phrase item = i.CreatePhrase(ResourceStrings.bclAlprsGL(2190));
            // The caption joins gc.strDwgcMC and gc.strDwgcBH between resource-string separators;
            // C# concatenation treats a null operand as empty.
            Chunk chunk2 = i.CreateChunk((((gc.strDwgcMC + ResourceStrings.bclAlprsGL(2204)) + gc.strDwgcBH) + ResourceStrings.bclAlprsGL(2210)));
            i.AddInSection(i.AddChunk(item, chunk2), section);
            PdfPTable table = CreateDetailTable(i);
            // Resets to the plain 9-point font so data cells do not inherit the header style.
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 9f);
            // Single quotes in gc.strDwgcBH are doubled so the value stays inside a quoted literal
            // in the query text, and null becomes empty. If no rows come back, the table keeps
            // only its header.
            foreach (DataRow row in DataQuery.GetDataTable(gc, ((ResourceStrings.bclAlprsGL(165436) + (gc.strDwgcBH ?? "").Replace("'", "''")) + ResourceStrings.bclAlprsGL(165640))).Rows)
            {
                wise1 = row[ResourceStrings.bclAlprsGL(3210)].ToString();
                wise3 = row[ResourceStrings.bclAlprsGL(165736)].ToString();
                wise2 = row[ResourceStrings.bclAlprsGL(8438)].ToString();
                // An empty value is replaced by a fallback resource string before parsing. Any
                // value that does not parse as a double makes double.Parse throw, and the section
                // is never added.
                wise4 = double.Parse((row[ResourceStrings.bclAlprsGL(8446)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : row[ResourceStrings.bclAlprsGL(8446)].ToString());
                i.AddToCell2(num.ToString());
                i.AddToCell2_Left(wise1, 1, 1);
                i.AddToCell2_Left(wise3, 1, 1);
                i.AddToCell2(wise2);
                // Two-digit Math.Round uses banker's rounding, so 0.125 becomes 0.12 rather than
                // 0.13 before ConvertJE formats it.
                i.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(wise4, 2).ToString()), 1, 1);
                num++;
            }
            i.AddInSection(table, section);
            i.NewSectionPage(section);
        }

        /// <summary>
        /// Same header approach with six columns at relative widths 1:3:4:4:2:2 (sum 16, so the
        /// first column gets 6.25%).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreatePreciseDetailTable(PDFGenerate i)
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
        public static void AddDetailSectionPrecise(PDFGenerate i, ElvaLio.GlobalCache gc)
        {
            int num = 1;
            string wise1;
            string wise2;
            string wise3;
            double wise4;
            Section section = i.CreateSection(ResourceStrings.bclAlprsGL(10736), 1, gc.chap);
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 18f, 1);
            i.AddInSection(i.CreateParagraph(1, ResourceStrings.bclAlprsGL(10736)), section);
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 9f);
            Phrase item = i.CreatePhrase(ResourceStrings.bclAlprsGL(2190));
            Chunk chunk2 = i.CreateChunk((((gc.strDwgcMC + ResourceStrings.bclAlprsGL(2204)) + gc.strDwgcBH) + ResourceStrings.bclAlprsGL(2210)));
            i.AddInSection(i.AddChunk(item, chunk2), section);
            PdfPTable table = CreatePreciseDetailTable(i);
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 9f);
            foreach (DataRow row in DataQuery.GetDataTable(gc, ((ResourceStrings.bclAlprsGL(165436) + (gc.strDwgcBH ?? "").Replace("'", "''")) + ResourceStrings.bclAlprsGL(165640))).Rows)
            {
                wise1 = row[ResourceStrings.bclAlprsGL(3210)].ToString();
                wise3 = row[ResourceStrings.bclAlprsGL(165736)].ToString();
                wise2 = row[ResourceStrings.bclAlprsGL(8438)].ToString();
                wise4 = double.Parse((row[ResourceStrings.bclAlprsGL(8446)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : row[ResourceStrings.bclAlprsGL(8446)].ToString());
                i.AddToCell2(num.ToString());
                // The second column is left empty on every row, keeping six cells per row to match
                // the six-column table.
                i.AddToCell2("");
                i.AddToCell2_Left(wise1, 1, 1);
                i.AddToCell2_Left(wise3, 1, 1);
                i.AddToCell2(wise2);
                // Rounds to three digits with midpoints away from zero, so 0.0625 gives 0.063
                // instead of 0.062. This cell uses plain AddToCell2, not the right-aligned
                // variant.
                i.AddToCell2(PDFGenerate.ConvertJE(Math.Round(wise4, 3, MidpointRounding.AwayFromZero).ToString()));
                num++;
            }
            i.AddInSection(table, section);
            i.NewSectionPage(section);
        }
    }
}
