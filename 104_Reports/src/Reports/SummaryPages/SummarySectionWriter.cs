/*
 * Writes a summary section: a title, a caption built from gc.strDwgcMC and gc.strDwgcBH, and a
 * five-column table. The table holds one numbered row per record from a query on gc.strDwgcBH,
 * followed by one closing row. Cells go through the PDFGenerate instance, so CreateSummaryTable
 * writes the header before the loop, and the table is added to the section only afterwards.
 */
namespace Reports.SummaryPages
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;

    internal class SummarySectionWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateSummaryTable(PDFGenerate i)
        {
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 9f, 1);
            // Relative widths 1:4:4:2:2 sum to 13. HeaderRows = 1 repeats the header row on each
            // page the table spans.
            float[] widths = new float[] { 1f, 4f, 4f, 2f, 2f };
            PdfPTable table = i.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            i.AddToCell2(ResourceStrings.bclAlprsGL(2134));
            i.AddToCell2(ResourceStrings.bclAlprsGL(8324));
            i.AddToCell2(ResourceStrings.bclAlprsGL(168920));
            i.AddToCell2(ResourceStrings.bclAlprsGL(8360));
            i.AddToCell2(ResourceStrings.bclAlprsGL(8368));
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddSummarySection(PDFGenerate i, ElvaLio.GlobalCache gc)
        {
            string wise1;
            string wise2;
            string wise3;
            double wise4;
            Section section = i.CreateSection(ResourceStrings.bclAlprsGL(60570), 1, gc.chap);
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 18f, 1);
            i.AddInSection(i.CreateParagraph(1, ResourceStrings.bclAlprsGL(60570)), section);
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 9f);
            Phrase item = i.CreatePhrase(ResourceStrings.bclAlprsGL(2190));
            Chunk chunk2 = i.CreateChunk((((gc.strDwgcMC + ResourceStrings.bclAlprsGL(2204)) + gc.strDwgcBH) + ResourceStrings.bclAlprsGL(2210)));
            i.AddInSection(i.AddChunk(item, chunk2), section);
            PdfPTable table = CreateSummaryTable(i);
            i.SetFont(ResourceStrings.bclAlprsGL(2126), 9f);
            // Single quotes in gc.strDwgcBH are doubled for the quoted literal in the query, and
            // null becomes empty.
            DataTable table2 = DataQuery.GetDataTable(gc, ((ResourceStrings.bclAlprsGL(169622) + (gc.strDwgcBH ?? "").Replace("'", "''")) + ResourceStrings.bclAlprsGL(164150)));
            int num = 1;
            foreach (DataRow row in table2.Rows)
            {
                wise1 = row[ResourceStrings.bclAlprsGL(3210)].ToString();
                wise3 = row[ResourceStrings.bclAlprsGL(8426)].ToString();
                wise2 = row[ResourceStrings.bclAlprsGL(8438)].ToString();
                wise4 = double.Parse((row[ResourceStrings.bclAlprsGL(8446)].ToString() == "") ? ResourceStrings.bclAlprsGL(628) : row[ResourceStrings.bclAlprsGL(8446)].ToString());
                PDFGenerate generate2 = i;
                // Post-increment hands the current number to the cell and then advances it, so the
                // first row is numbered 1.
                int num2 = num++;
                generate2.AddToCell2(num2.ToString());
                i.AddToCell2_Left(wise1, 1, 1);
                i.AddToCell2_Left(wise3, 1, 1);
                i.AddToCell2(wise2);
                // Rounds to three digits with midpoints away from zero, so 0.0625 gives 0.063.
                i.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(wise4, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            }
            // After the data rows, one more row starts with an empty cell and continues with a
            // resource string passed with arguments 1 and 4.
            i.AddToCell2("");
            i.AddToCell2(ResourceStrings.bclAlprsGL(3780), 1, 4);
            i.AddInSection(table, section);
        }
    }
}
