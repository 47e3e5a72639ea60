/*
 * Builds a chapter holding a three-column table. Each row shows an index, a name from one query,
 * and an amount fetched by a second query run for that row, and a final row gives the total.
 * Amounts are summed unrounded and shown through FormatAmount, which rounds to two places. The
 * chapter is added to the document only after its heading, label line and table are complete.
 */
using System;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.SqlClient;
using Alvorio.ZTB.Core;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Reports.Summary
{
    partial class SummaryReport
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateSummaryHeaderTable(PDFGenerate perf)
        {
            perf.SetFont(ResourceStrings.StringResources.KbVRRKVRGU(320), 9, Font.BOLD);
            float[] w = new float[] { 1, 5, 2 };
            PdfPTable tableSum = perf.CreatePDFTable(3, w);
            // One header row means iTextSharp repeats the column titles at the top of each page
            // the table spills onto.
            tableSum.HeaderRows = 1;
            perf.AddToCell2(ResourceStrings.StringResources.KbVRRKVRGU(328));

            perf.AddToCell2(ResourceStrings.StringResources.KbVRRKVRGU(129776));
            perf.AddToCell2(ResourceStrings.StringResources.KbVRRKVRGU(610));

            return tableSum;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static string FormatAmount(string v)
        {
            try
            {
                decimal jexx = Convert.ToDecimal(v);
                jexx = Math.Round(jexx, 2);
                return jexx.ToString(ResourceStrings.StringResources.KbVRRKVRGU(5990));

            }
            catch
            {
                return v;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GenerateSummaryChapter(PDFGenerate pdfOper, ElvaLio.GlobalCache cache)
        {
            string yiqi;
            int setIndex2 = 1;
            decimal lingE = 0;
            decimal hejiLingE = 0;
            Chapter chap = pdfOper.CreateChapter(ResourceStrings.StringResources.KbVRRKVRGU(136544));
            pdfOper.SetFont(ResourceStrings.StringResources.KbVRRKVRGU(320), 18, Font.BOLD);
            pdfOper.AddInChapter(pdfOper.CreateParagraph(Element.ALIGN_CENTER, ResourceStrings.StringResources.KbVRRKVRGU(136544)), chap);
            // The heading used an 18-point bold font, so the smaller regular font is set before
            // the label line.
            pdfOper.SetFont(ResourceStrings.StringResources.KbVRRKVRGU(320), 9);

            Phrase phrase = pdfOper.CreatePhrase(ResourceStrings.StringResources.KbVRRKVRGU(516));
            Chunk underline = pdfOper.CreateChunk(DataAccess.DataTableQuery.GetValue(cache, ResourceStrings.StringResources.KbVRRKVRGU(133488)));
            pdfOper.AddInChapter(pdfOper.AddChunk(phrase, underline), chap);

            PdfPTable tableSum = CreateSummaryHeaderTable(pdfOper);
            // Restores the regular weight, because CreateSummaryHeaderTable left bold set on
            // pdfOper.
            pdfOper.SetFont(ResourceStrings.StringResources.KbVRRKVRGU(320), 9);

            DataTable dataList = DataAccess.DataTableQuery.GetDataTable(cache, ResourceStrings.StringResources.KbVRRKVRGU(136908));
            foreach (DataRow dr in dataList.Rows)
            {
                yiqi = dr[ResourceStrings.StringResources.KbVRRKVRGU(24860)].ToString();
                // The per-row query runs twice, once to test for an empty result and once to
                // convert it; an empty result counts as the fallback value.
                lingE = Convert.ToDecimal(DataAccess.DataTableQuery.GetValue(cache, ResourceStrings.StringResources.KbVRRKVRGU(136948) + dr[ResourceStrings.StringResources.KbVRRKVRGU(24844)].ToString() + ResourceStrings.StringResources.KbVRRKVRGU(137020)).ToString() == "" ? ResourceStrings.StringResources.KbVRRKVRGU(688) : DataAccess.DataTableQuery.GetValue(cache, ResourceStrings.StringResources.KbVRRKVRGU(136948) + dr[ResourceStrings.StringResources.KbVRRKVRGU(24844)].ToString() + ResourceStrings.StringResources.KbVRRKVRGU(137020)).ToString());
                // The running total uses unrounded amounts. Two rows of 0.005 each show 0.00,
                // which is 0.005 rounded to even, yet the total of 0.010 shows 0.01.
                hejiLingE += lingE;

                pdfOper.AddToCell2(setIndex2.ToString());
                pdfOper.AddToCell2_Left(yiqi, 1, 1);
                pdfOper.AddToCell2_Right(FormatAmount(lingE.ToString()), 1, 1);
                setIndex2++;
            }

            // The total row leaves the index cell blank so the three cells still fill one full
            // row.
            pdfOper.AddToCell2("");
            pdfOper.AddToCell2_Left(ResourceStrings.StringResources.KbVRRKVRGU(1134), 1, 1);
            pdfOper.AddToCell2_Right(FormatAmount(hejiLingE.ToString()), 1, 1);

            pdfOper.AddInChapter(tableSum, chap);
            // Added last, so everything placed in the chapter above is already in it when it
            // reaches the document.
            pdfOper.AddInChapter(chap, true);
        }
    }
}
