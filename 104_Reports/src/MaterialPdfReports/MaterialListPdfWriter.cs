/*
 * Builds PDF sections that list the rows of one query keyed on cache.strDwgcBH and end with a
 * total row. Both public methods open a section under cache.chap with a heading and a caption from
 * strDwgcMC and strDwgcBH. Each then starts a six-column table through a private helper and writes
 * cells through pdf in column order. Each row shows a running number, a name and rounded values.
 * An amount joins the total only when two fields pass a check, yet every row is still printed. The
 * notes variant writes a leading label row and puts a per-row value in the third column.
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

namespace MaterialPdfReports
{
    internal class MaterialListPdfWriter
    {
        /// <summary>
        /// Starts the six-column table and writes one header row, which iTextSharp repeats on each
        /// page the table spans.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTable(PDFGenerate pdf)
        {
            // The header font is set before the header cells are added. AddMaterialSection resets
            // it to the two-argument form before writing data rows.
            pdf.SetFont(ResourceStrings.NLSwjrOs9f(2344), 9, 1);
            // Holds six weights, which must match the 6 passed to CreatePDFTable.
            float[] width = { 1f,   //序号
                            3f,
                            3f,
                            2f,
                            2f,
                            2f
                             };
            PdfPTable t = pdf.CreatePDFTable(6, width);
            t.HeaderRows = 1;
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(2352));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(3360));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(15382));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(15394));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(2372));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(13388));
            return t;
        }

        /// <summary>
        /// Writes the heading, the caption and a row per query result, then a total row. It
        /// finishes by adding the table to the section and calling NewSectionPage.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddMaterialSection(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            Section sectionXsgc = pdf.CreateSection(ResourceStrings.NLSwjrOs9f(48184), 1, cache.chap);
            pdf.SetFont(ResourceStrings.NLSwjrOs9f(2344), 18, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, ResourceStrings.NLSwjrOs9f(48184)), sectionXsgc);
            pdf.SetFont(ResourceStrings.NLSwjrOs9f(2344), 9);
            Phrase ph = pdf.CreatePhrase(ResourceStrings.NLSwjrOs9f(2432));
            Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + ResourceStrings.NLSwjrOs9f(2446) + cache.strDwgcBH + ResourceStrings.NLSwjrOs9f(2452));
            pdf.AddInSection(pdf.AddChunk(ph, chunk), sectionXsgc);
            PdfPTable table = CreateTable(pdf);
            pdf.SetFont(ResourceStrings.NLSwjrOs9f(2344), 9);
            var j = 1;
            // Both public methods send this same query text. A null strDwgcBH becomes empty, and
            // single quotes are doubled, so a'b is sent as a''b.
            System.Data.DataTable dt = DataQueries.GetDataTable(cache, ResourceStrings.NLSwjrOs9f(6584) + (cache.strDwgcBH ?? "").Replace("'", "''") + ResourceStrings.NLSwjrOs9f(259994));

            // The per-row values are overwritten on each pass; only sum carries across rows.
            string name;
            double se = 0.0;
            double dwhj = 0.0;
            double je = 0.0;
            double sum = 0.0;
            foreach (DataRow dr in dt.Rows)
            {
                name = dr[ResourceStrings.NLSwjrOs9f(7464)].ToString();
                dwhj = Convert.ToDouble(dr[ResourceStrings.NLSwjrOs9f(260050)].ToString() == "" ? ResourceStrings.NLSwjrOs9f(2552) : dr[ResourceStrings.NLSwjrOs9f(260050)].ToString());
                se = Convert.ToDouble(dr[ResourceStrings.NLSwjrOs9f(174310)].ToString() == "" ? ResourceStrings.NLSwjrOs9f(2552) : dr[ResourceStrings.NLSwjrOs9f(174310)].ToString());
                je = Convert.ToDouble(dr[ResourceStrings.NLSwjrOs9f(6734)].ToString() == "" ? ResourceStrings.NLSwjrOs9f(2552) : dr[ResourceStrings.NLSwjrOs9f(6734)].ToString());
                // je joins the total only when field 260070 differs from the fallback string and
                // field 171854 differs from NLSwjrOs9f(176034). Rows that fail this check are
                // still printed, so the total can be less than the sum of the printed amounts.
                if (dr[ResourceStrings.NLSwjrOs9f(260070)].ToString() != ResourceStrings.NLSwjrOs9f(2552) && dr[ResourceStrings.NLSwjrOs9f(171854)].ToString() != ResourceStrings.NLSwjrOs9f(176034))
                {
                    sum += je;
                }

                // Each row writes six cells in header order, which keeps the columns aligned.
                pdf.AddToCell2((j++).ToString());
                pdf.AddToCell2_Left(name, 1, 1);
                pdf.AddToCell2_Left("", 1, 1);
                // se is shown multiplied by 100, rounded to two places and formatted by ConvertFl.
                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(se * 100, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // AwayFromZero rounds midpoints outward, so a je of 10.125 prints as 10.13 where
                // the default to-even rule would give 10.12.
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(je, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2(dr[ResourceStrings.NLSwjrOs9f(260086)].ToString());
            }
            // In the total row, the label cell takes the arguments 1, 4, followed by the sum and
            // one empty cell. The sum falls under the fifth column, where each row's je appears,
            // only if the label covers the first four columns.
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(260108), 1, 4);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            // The table goes into the section only after the total row, so the total is its last
            // row.
            pdf.AddInSection(table, sectionXsgc);
            pdf.NewSectionPage(sectionXsgc);
        }

        /// <summary>
        /// Writes the same six headers and widths as CreateTable. The two helpers are separate, so
        /// a change to one does not reach the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateNotesTable(PDFGenerate pdf)
        {
            pdf.SetFont(ResourceStrings.NLSwjrOs9f(2344), 9, 1);
            float[] width = { 1f,   //序号
                            3f,
                            3f,
                            2f,
                            2f,
                            2f
                             };
            PdfPTable t = pdf.CreatePDFTable(6, width);
            t.HeaderRows = 1;
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(2352));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(3360));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(15382));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(15394));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(2372));
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(13388));
            return t;
        }

        /// <summary>
        /// Follows the same flow as AddMaterialSection under a different section title. It adds a
        /// leading label row and shows dwhj in the third column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddMaterialSectionWithNotes(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
        {
            Section sectionXsgc = pdf.CreateSection(ResourceStrings.NLSwjrOs9f(46964), 1, cache.chap);
            pdf.SetFont(ResourceStrings.NLSwjrOs9f(2344), 18, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, ResourceStrings.NLSwjrOs9f(46964)), sectionXsgc);
            pdf.SetFont(ResourceStrings.NLSwjrOs9f(2344), 9);
            Phrase ph = pdf.CreatePhrase(ResourceStrings.NLSwjrOs9f(2432));
            Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + ResourceStrings.NLSwjrOs9f(2446) + cache.strDwgcBH + ResourceStrings.NLSwjrOs9f(2452));
            pdf.AddInSection(pdf.AddChunk(ph, chunk), sectionXsgc);
            PdfPTable table = CreateNotesTable(pdf);
            pdf.SetFont(ResourceStrings.NLSwjrOs9f(2344), 9);
            var j = 1;
            System.Data.DataTable dt = DataQueries.GetDataTable(cache, ResourceStrings.NLSwjrOs9f(6584) + (cache.strDwgcBH ?? "").Replace("'", "''") + ResourceStrings.NLSwjrOs9f(259994));

            string name;
            double dwhj = 0.0;
            double se = 0.0;
            double je = 0.0;
            double sum = 0.0;

            // Writes a full six-cell row before the data: a blank number, a left-aligned label and
            // four blanks. It does not advance j, so the first data row is still numbered 1.
            pdf.AddToCell2("");
            pdf.AddToCell2_Left(ResourceStrings.NLSwjrOs9f(27080), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");

            foreach (DataRow dr in dt.Rows)
            {
                name = dr[ResourceStrings.NLSwjrOs9f(7464)].ToString();
                dwhj = Convert.ToDouble(dr[ResourceStrings.NLSwjrOs9f(260050)].ToString() == "" ? ResourceStrings.NLSwjrOs9f(2552) : dr[ResourceStrings.NLSwjrOs9f(260050)].ToString());
                se = Convert.ToDouble(dr[ResourceStrings.NLSwjrOs9f(174310)].ToString() == "" ? ResourceStrings.NLSwjrOs9f(2552) : dr[ResourceStrings.NLSwjrOs9f(174310)].ToString());
                je = Convert.ToDouble(dr[ResourceStrings.NLSwjrOs9f(6734)].ToString() == "" ? ResourceStrings.NLSwjrOs9f(2552) : dr[ResourceStrings.NLSwjrOs9f(6734)].ToString());
                // Applies the same inclusion rule as AddMaterialSection: rows left out of sum are
                // still printed.
                if (dr[ResourceStrings.NLSwjrOs9f(260070)].ToString() != ResourceStrings.NLSwjrOs9f(2552) && dr[ResourceStrings.NLSwjrOs9f(171854)].ToString() != ResourceStrings.NLSwjrOs9f(176034))
                {
                    sum += je;
                }

                pdf.AddToCell2((j++).ToString());
                pdf.AddToCell2_Left(name, 1, 1);
                // dwhj is rounded to two places away from zero and formatted by ConvertJE, filling
                // the third column.
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dwhj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertFl(Math.Round(se * 100, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(je, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2(dr[ResourceStrings.NLSwjrOs9f(260086)].ToString());
            }
            // The total row is built the same way as in AddMaterialSection, with the sum under the
            // fifth column and an empty last cell.
            pdf.AddToCell2(ResourceStrings.NLSwjrOs9f(260108), 1, 4);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddInSection(table, sectionXsgc);
            pdf.NewSectionPage(sectionXsgc);
        }
    }
}
