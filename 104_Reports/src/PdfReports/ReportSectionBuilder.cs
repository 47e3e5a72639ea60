/*
 * Two public methods each add one section to a PDF built through a shared generator object. Each
 * section has a large heading, a line naming the unit held in the cache, and a three-column table
 * of totals read from data queries. One total sums a single column over the unit's rows. The other
 * sums rounded products of two columns over detail rows, reached through the unit's related codes
 * or, when there are none, through the unit code itself. The generator keeps state between calls,
 * so a font change applies to whatever is added next and cells go in call order.
 */
using System;
using Resources;

namespace PdfReports
{
    /// <summary>
    /// Holds no state: every member is static, and all data comes from the generator and cache
    /// passed in.
    /// </summary>
    internal class ReportSectionBuilder
    {
        /// <summary>
        /// Makes a three-column table with widths 1:4:4 and adds its three header cells in the
        /// header font. Callers reset the font afterwards, because the header font stays in effect
        /// for later cells.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateSettlementTable(Alvorio.ZTB.Core.PDFGenerate pdf)
        {
            pdf.SetFont(StringLookup.Get(3062), 9.0f, 1);
            float[] widths = new float[3] { 1.0f, 4.0f, 4.0f };
            iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(3, widths);
            // With HeaderRows at 1, iTextSharp repeats the first row on each page the table spans,
            // so the three cells below must be the first cells added.
            table.HeaderRows = 1;
            pdf.AddToCell2(StringLookup.Get(3070));
            pdf.AddToCell2(StringLookup.Get(3078));
            pdf.AddToCell2(StringLookup.Get(3090));
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSettlementSection(Alvorio.ZTB.Core.PDFGenerate pdf, global::ReportWriterDialog.GlobalCache cache)
        {
            // The same lookup key gives both the section title and the heading paragraph added
            // under it.
            iTextSharp.text.Section section = pdf.CreateSection(StringLookup.Get(50076), 1, cache.chap);
            pdf.SetFont(StringLookup.Get(3062), 18.0f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringLookup.Get(50076)), section);
            pdf.SetFont(StringLookup.Get(3062), 9.0f);
            iTextSharp.text.Phrase phrase = pdf.CreatePhrase(StringLookup.Get(3150));
            // Joins the cache's two unit strings with fixed text between and after them. A null in
            // either adds nothing, since string concatenation treats null as empty.
            iTextSharp.text.Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + StringLookup.Get(3164) + cache.strDwgcBH + StringLookup.Get(3170));
            pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);
            // The table is created before the queries run but filled only afterwards, since each
            // body row needs a finished total.
            iTextSharp.text.pdf.PdfPTable table = CreateSettlementTable(pdf);
            pdf.SetFont(StringLookup.Get(3062), 9.0f);
            // Single quotes in the unit code are doubled before the code is spliced into query
            // text. A null code stays null and adds an empty string to the query.
            string unitCode = cache.strDwgcBH == null ? null : cache.strDwgcBH.Replace("'", "''");
            double factor = 0;
            double value = 0;
            double valueTotal = 0.0;
            double weightedTotal = 0.0;
            // The first total is a plain sum of one column over every row of this query, rounded
            // only when written. For example, 10.004 and 5.003 give 15.007, printed as 15.01.
            System.Data.DataTable rows = DataQueries.GetTable(cache, StringLookup.Get(6194) + unitCode + StringLookup.Get(6286));
            foreach (System.Data.DataRow row in rows.Rows)
            {
                // A blank cell is parsed from the fallback string instead; a database null counts
                // as blank, since its ToString is empty. Text that double.Parse cannot read under
                // the current culture throws and ends the method before the table is added.
                value = double.Parse(row[StringLookup.Get(6344)].ToString() == "" ? StringLookup.Get(6188) : row[StringLookup.Get(6344)].ToString());
                valueTotal += value;
            }
            rows = DataQueries.GetTable(cache, StringLookup.Get(6194) + unitCode + StringLookup.Get(6358));
            // The row count of the related-code query decides where the detail rows come from.
            if (rows.Rows.Count > 0)
            {
                foreach (System.Data.DataRow row in rows.Rows)
                {
                    // Each related code is quote-doubled and keys its own detail query, so one
                    // query runs per related row.
                    string code = row[StringLookup.Get(6414)].ToString().Replace("'", "''");
                    System.Data.DataTable details = DataQueries.GetTable(cache, StringLookup.Get(6422) + code + StringLookup.Get(6510));
                    foreach (System.Data.DataRow detailRow in details.Rows)
                    {
                        factor = double.Parse(detailRow[StringLookup.Get(6562)].ToString() == "" ? StringLookup.Get(6188) : detailRow[StringLookup.Get(6562)].ToString());
                        value = double.Parse(detailRow[StringLookup.Get(6344)].ToString() == "" ? StringLookup.Get(6188) : detailRow[StringLookup.Get(6344)].ToString());
                        // Each product is rounded to two places away from zero before it is added.
                        // For example, value 0.5 and factor 0.25 give 0.125, added as 0.13 rather
                        // than the 0.12 that banker's rounding gives.
                        weightedTotal += Math.Round(value * factor, 2, MidpointRounding.AwayFromZero);
                    }
                }
            }
            else
            {
                // With no related rows, one detail query runs with the unit code in place of a
                // related code, and the products are summed the same way.
                System.Data.DataTable details = DataQueries.GetTable(cache, StringLookup.Get(6422) + unitCode + StringLookup.Get(6510));
                foreach (System.Data.DataRow detailRow in details.Rows)
                {
                    factor = double.Parse(detailRow[StringLookup.Get(6562)].ToString() == "" ? StringLookup.Get(6188) : detailRow[StringLookup.Get(6562)].ToString());
                    value = double.Parse(detailRow[StringLookup.Get(6344)].ToString() == "" ? StringLookup.Get(6188) : detailRow[StringLookup.Get(6344)].ToString());
                    weightedTotal += Math.Round(value * factor, 2, MidpointRounding.AwayFromZero);
                }
            }
            // Each body row has three cells: a first cell, a left-aligned label and a
            // right-aligned amount rounded to two places before ConvertJE.
            pdf.AddToCell2(StringLookup.Get(6712));
            pdf.AddToCell2_Left(StringLookup.Get(297774), 1, 1);
            pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(valueTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2(StringLookup.Get(6756));
            pdf.AddToCell2_Left(StringLookup.Get(297800), 1, 1);
            pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(weightedTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Unlike the earlier rows, the first cell here gets the extra arguments 1, 2. The
            // amount is the rounded sum of both totals: 15.007 plus 0.13 gives 15.137, printed as
            // 15.14.
            pdf.AddToCell2(StringLookup.Get(12892), 1, 2);
            pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(valueTotal + weightedTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is attached only once its last cell is in, and NewSectionPage is the final
            // call on the section.
            pdf.AddInSection(table, section);
            pdf.NewSectionPage(section);
        }

        /// <summary>
        /// Has the same widths, header keys and font as CreateSettlementTable, but a change to one
        /// does not reach the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateBalanceTable(Alvorio.ZTB.Core.PDFGenerate pdf)
        {
            pdf.SetFont(Resources.StringLookup.Get(3062), 9.0f, 1);
            float[] widths = new float[3] { 1.0f, 4.0f, 4.0f };
            iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(3, widths);
            table.HeaderRows = 1;
            pdf.AddToCell2(Resources.StringLookup.Get(3070));
            pdf.AddToCell2(Resources.StringLookup.Get(3078));
            pdf.AddToCell2(Resources.StringLookup.Get(3090));
            return table;
        }

        /// <summary>
        /// Follows the settlement method step for step, with the same queries and rounding. Only
        /// the label keys of the first two body rows differ, so a calculation change there must be
        /// made here too.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteBalanceSection(Alvorio.ZTB.Core.PDFGenerate pdf, global::ReportWriterDialog.GlobalCache cache)
        {
            iTextSharp.text.Section section = pdf.CreateSection(Resources.StringLookup.Get(50076), 1, cache.chap);
            pdf.SetFont(Resources.StringLookup.Get(3062), 18.0f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, Resources.StringLookup.Get(50076)), section);
            pdf.SetFont(Resources.StringLookup.Get(3062), 9.0f);
            iTextSharp.text.Phrase phrase = pdf.CreatePhrase(Resources.StringLookup.Get(3150));
            iTextSharp.text.Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + Resources.StringLookup.Get(3164) + cache.strDwgcBH + Resources.StringLookup.Get(3170));
            pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);
            iTextSharp.text.pdf.PdfPTable table = CreateBalanceTable(pdf);
            pdf.SetFont(Resources.StringLookup.Get(3062), 9.0f);
            string unitCode = cache.strDwgcBH == null ? null : cache.strDwgcBH.Replace("'", "''");
            double factor = 0;
            double value = 0;
            double valueTotal = 0.0;
            double weightedTotal = 0.0;
            System.Data.DataTable rows = DataQueries.GetTable(cache, Resources.StringLookup.Get(6194) + unitCode + Resources.StringLookup.Get(6286));
            foreach (System.Data.DataRow row in rows.Rows)
            {
                value = double.Parse(row[Resources.StringLookup.Get(6344)].ToString() == "" ? Resources.StringLookup.Get(6188) : row[Resources.StringLookup.Get(6344)].ToString());
                valueTotal += value;
            }
            // When this query returns rows, detail queries run per related code. An empty result
            // leads to a single detail query keyed by the unit code.
            rows = DataQueries.GetTable(cache, Resources.StringLookup.Get(6194) + unitCode + Resources.StringLookup.Get(6358));
            if (rows.Rows.Count > 0)
            {
                foreach (System.Data.DataRow row in rows.Rows)
                {
                    string code = row[Resources.StringLookup.Get(6414)].ToString().Replace("'", "''");
                    System.Data.DataTable details = DataQueries.GetTable(cache, Resources.StringLookup.Get(6422) + code + Resources.StringLookup.Get(6510));
                    foreach (System.Data.DataRow detailRow in details.Rows)
                    {
                        factor = double.Parse(detailRow[Resources.StringLookup.Get(6562)].ToString() == "" ? Resources.StringLookup.Get(6188) : detailRow[Resources.StringLookup.Get(6562)].ToString());
                        value = double.Parse(detailRow[Resources.StringLookup.Get(6344)].ToString() == "" ? Resources.StringLookup.Get(6188) : detailRow[Resources.StringLookup.Get(6344)].ToString());
                        weightedTotal += Math.Round(value * factor, 2, MidpointRounding.AwayFromZero);
                    }
                }
            }
            else
            {
                System.Data.DataTable details = DataQueries.GetTable(cache, Resources.StringLookup.Get(6422) + unitCode + Resources.StringLookup.Get(6510));
                foreach (System.Data.DataRow detailRow in details.Rows)
                {
                    factor = double.Parse(detailRow[Resources.StringLookup.Get(6562)].ToString() == "" ? Resources.StringLookup.Get(6188) : detailRow[Resources.StringLookup.Get(6562)].ToString());
                    value = double.Parse(detailRow[Resources.StringLookup.Get(6344)].ToString() == "" ? Resources.StringLookup.Get(6188) : detailRow[Resources.StringLookup.Get(6344)].ToString());
                    weightedTotal += Math.Round(value * factor, 2, MidpointRounding.AwayFromZero);
                }
            }
            pdf.AddToCell2(Resources.StringLookup.Get(6712));
            // This label key differs from the settlement section's first-row label.
            pdf.AddToCell2_Left(Resources.StringLookup.Get(297826), 1, 1);
            pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(valueTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2(Resources.StringLookup.Get(6756));
            // This label key differs from the settlement section's second-row label.
            pdf.AddToCell2_Left(Resources.StringLookup.Get(297846), 1, 1);
            pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(weightedTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2(Resources.StringLookup.Get(12892), 1, 2);
            // The grand total is rounded once after the two totals are added. The weighted total
            // is already a sum of two-place values, so this rounding mainly affects the plain
            // total's digits.
            pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(valueTotal + weightedTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddInSection(table, section);
            pdf.NewSectionPage(section);
        }
    }
}
