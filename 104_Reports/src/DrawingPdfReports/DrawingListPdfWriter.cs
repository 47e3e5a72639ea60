/*
 * Builds PDF sections that list the rows of one query keyed on cache.strDwgcBH, with one numbered
 * table row per data row. Each public method opens a section under cache.chap and writes a heading
 * and a caption made from strDwgcMC and strDwgcBH. A private helper then starts a table with a
 * repeating header row, and the method fills it row by row. Cells are written through pdf rather
 * than through the returned table, so the order of the AddToCell2 calls decides which column each
 * value lands in.
 */
using iTextSharp.text;
using Alvorio.ZTB.Core;
using System;
using iTextSharp.text.pdf;
using System.Data;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using DataAccess;
using Resources;

namespace DrawingPdfReports
{
    internal class DrawingListPdfWriter
    {
        /// <summary>
        /// Starts a five-column table and writes its header row. HeaderRows = 1 makes iTextSharp
        /// repeat that first row on each page the table spans.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdf)
        {
            // The header font is set before any header cell is added. AddDrawingSection switches
            // back to the two-argument form before writing data rows.
            pdf.SetFont(ResourceStrings.NLSwjrOs9f(2344), 9, 1);
            // Holds one weight per column, so the length must stay equal to the 5 passed to
            // CreatePDFTable. The second column gets the largest weight.
            float[] width = { 1f,   //序号
                            4f,
                            2f,
                            2f,
                            2f
                             };
            PdfPTable t = pdf.CreatePDFTable(5, width);
            t.HeaderRows = 1;
            // Header cells are written in call order, one per column, and must match the five
            // cells each data row adds.
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(2352));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(258152));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(14010));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(13360));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(13388));
            return t;
        }

        /// <summary>
        /// Writes the section in fixed order: heading, caption, header row, one row per query
        /// result, then the table itself, and finally NewSectionPage on the section.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddDrawingSection(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            Section sectionXsgc = pdf.CreateSection(ResourceStrings.NLSwjrOs9f(46890), 1, cache.chap);
            pdf.SetFont(ResourceStrings.NLSwjrOs9f(2344), 18, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, ResourceStrings.NLSwjrOs9f(46890)), sectionXsgc);
            pdf.SetFont(ResourceStrings.NLSwjrOs9f(2344), 9);
            Phrase ph = pdf.CreatePhrase(ResourceStrings.NLSwjrOs9f(2432));
            // A null strDwgcMC or strDwgcBH concatenates as an empty string, so the caption is
            // still built.
            Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + ResourceStrings.NLSwjrOs9f(2446) + cache.strDwgcBH + ResourceStrings.NLSwjrOs9f(2452));
            pdf.AddInSection(pdf.AddChunk(ph, chunk), sectionXsgc);
            PdfPTable table = CreateTable(pdf);
            // Resets the font because CreateTable leaves its header font active. Without this,
            // data cells would use the header font.
            pdf.SetFont(ResourceStrings.NLSwjrOs9f(2344), 9);
            // The row counter starts at 1, so the first data row is numbered 1.
            var j = 1;
            // strDwgcBH is spliced into the query text. A null value becomes empty, and each
            // single quote is doubled, so a'b is sent as a''b.
            System.Data.DataTable dt = DataQueries.GetDataTable(cache, ResourceStrings.NLSwjrOs9f(258314) + (cache.strDwgcBH ?? "").Replace("'", "''") + ResourceStrings.NLSwjrOs9f(258404));
            foreach (DataRow dr in dt.Rows)
            {
                pdf.AddToCell2((j++).ToString());
                // Each row adds five cells in header order. Only the fourth is right-aligned and
                // passed through ConvertJE.
                pdf.AddToCell2_Left(dr[ResourceStrings.NLSwjrOs9f(7464)].ToString(), 1, 1);
                pdf.AddToCell2(dr[ResourceStrings.NLSwjrOs9f(258464)].ToString());
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(dr[ResourceStrings.NLSwjrOs9f(6734)].ToString()), 1, 1);
                pdf.AddToCell2_Left(dr[ResourceStrings.NLSwjrOs9f(36840)].ToString(), 1, 1);
            }
            // The table is added to the section only after every row has been written to it.
            pdf.AddInSection(table, sectionXsgc);
            pdf.NewSectionPage(sectionXsgc);
        }

        /// <summary>
        /// Starts a seven-column table. It keeps the first three headers and the last header of
        /// CreateTable, with three other headers placed between them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreatePercentTable(PDFGenerate pdf)
        {
            pdf.SetFont(ResourceStrings.NLSwjrOs9f(2344), 9, 1);
            float[] width = { 1f,   //序号
                            4f,
                            2f,
                            2f,
                            2f,
                            2f,
                            2f
                             };
            PdfPTable t = pdf.CreatePDFTable(7, width);
            t.HeaderRows = 1;
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(2352));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(258152));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(14010));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(258216));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(258234));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(258252));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(13388));
            return t;
        }

        /// <summary>
        /// Follows the same steps as AddDrawingSection, but uses the seven-column table and adds
        /// two computed cells to each row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddDrawingSectionWithPercent(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            Section sectionXsgc = pdf.CreateSection(ResourceStrings.NLSwjrOs9f(46890), 1, cache.chap);
            pdf.SetFont(ResourceStrings.NLSwjrOs9f(2344), 18, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, ResourceStrings.NLSwjrOs9f(46890)), sectionXsgc);
            pdf.SetFont(ResourceStrings.NLSwjrOs9f(2344), 9);
            Phrase ph = pdf.CreatePhrase(ResourceStrings.NLSwjrOs9f(2432));
            Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + ResourceStrings.NLSwjrOs9f(2446) + cache.strDwgcBH + ResourceStrings.NLSwjrOs9f(2452));
            pdf.AddInSection(pdf.AddChunk(ph, chunk), sectionXsgc);
            PdfPTable table = CreatePercentTable(pdf);
            pdf.SetFont(ResourceStrings.NLSwjrOs9f(2344), 9);
            var j = 1;
            System.Data.DataTable dt = DataQueries.GetDataTable(cache, ResourceStrings.NLSwjrOs9f(258314) + (cache.strDwgcBH ?? "").Replace("'", "''") + ResourceStrings.NLSwjrOs9f(258404));
            foreach (DataRow dr in dt.Rows)
            {
                pdf.AddToCell2((j++).ToString());
                pdf.AddToCell2_Left(dr[ResourceStrings.NLSwjrOs9f(7464)].ToString(), 1, 1);
                pdf.AddToCell2(dr[ResourceStrings.NLSwjrOs9f(258464)].ToString());
                // This extra field is formatted by ConvertJE ahead of the 6734 field, so the seven
                // cells line up with the seven headers.
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(dr[ResourceStrings.NLSwjrOs9f(258482)].ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(dr[ResourceStrings.NLSwjrOs9f(6734)].ToString()), 1, 1);
                // An empty field is replaced by the fallback string NLSwjrOs9f(2552) before
                // double.Parse, which uses the current culture and throws on text it can't read.
                // The value is then scaled by 100, so 0.123456 becomes 12.3456.
                var zgjds = double.Parse(dr[ResourceStrings.NLSwjrOs9f(42290)].ToString() == "" ? ResourceStrings.NLSwjrOs9f(2552) : dr[ResourceStrings.NLSwjrOs9f(42290)].ToString()) * 100;
                // Math.Round here uses the default to-even rule at midpoints, unlike the
                // away-from-zero rounding in the material report. For example, 12.3456 becomes
                // 12.35 and is then passed to ConvertJE.
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zgjds, 2).ToString()), 1, 1);
                pdf.AddToCell2_Left(dr[ResourceStrings.NLSwjrOs9f(36840)].ToString(), 1, 1);
            }
            pdf.AddInSection(table, sectionXsgc);
            pdf.NewSectionPage(sectionXsgc);
        }
    }
}
