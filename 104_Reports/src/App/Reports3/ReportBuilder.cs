/*
 * Builds two PDF report sections, a summary and a detail section, each with a heading, a caption
 * line and an eight-column table. Each public method creates its section under hcl.chap, gets its
 * header-only table from a private builder, then queries a group table keyed by hcl.strDwgcBH. If
 * groups exist, it queries item rows per group; otherwise it queries item rows keyed by strDwgcBH
 * itself. Cells are added through PDF calls that are not passed the table, so each table must be
 * created before its rows are written, and the font set just before the rows is the font they use.
 */
using System;
using System.Text;
using System.Data;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataAccess;
using StringResources;

namespace App.Reports3
{
    internal class ReportBuilder
    {
        /// <summary>
        /// Writes the header row of the summary table: five single cells, then a nested
        /// three-column table placed across the last three columns. The nested table's heading cell
        /// is created with arguments 1 and 3, followed by three sub-heading cells. The widths 1, 3,
        /// 4, 2, 2, 2, 2, 2 give the five single headers 12 of the 20 width units and the nested
        /// block the last 6. HeaderRows = 1 makes iTextSharp repeat the first row on every page the
        /// table spans.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateSummaryTable(PDFGenerate PDF)
        {
            PDF.SetFont(StringTable.GetString(0), 9f, 1);
            float[] relativeWidths = { 1f, 3f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = PDF.CreatePDFTable(8, relativeWidths);
            table.HeaderRows = 1;

            PDF.AddToCell2(StringTable.GetString(102));


            PDF.AddToCell2(StringTable.GetString(4434));
            PDF.AddToCell2(StringTable.GetString(4532));
            PDF.AddToCell2(StringTable.GetString(4458));
            PDF.AddToCell2(StringTable.GetString(168));
            float[] relativeWidths2 = { 2f, 2f, 2f };
            PdfPTable table1 = PDF.CreatePDFTable(relativeWidths2);
            table1.AddCell(PDF.CreateCell2(StringTable.GetString(130), 1, 3));
            table1.AddCell(PDF.CreateCell2(StringTable.GetString(4582)));
            table1.AddCell(PDF.CreateCell2(StringTable.GetString(54)));
            table1.AddCell(PDF.CreateCell2(StringTable.GetString(4594)));

            PDF.AddToCell2(table1, 1, 3);
            return table;
        }

        /// <summary>
        /// Lays out the summary section: an 18-point title, a 9-point caption built from
        /// hcl.strDwgcMC and hcl.strDwgcBH, then the table. The section is closed with
        /// NewSectionPage.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddSummarySection(PDFGenerate PDF, PdfWriterDialog.GlobalCache hcl)
        {
            Section qdgc_section = PDF.CreateSection(StringTable.GetString(12142), 1, hcl.chap);
            PDF.SetFont(StringTable.GetString(0), 18f, 1);
            PDF.AddInSection(PDF.CreateParagraph(1, StringTable.GetString(12142)), qdgc_section);

            PDF.SetFont(StringTable.GetString(0), 9f);
            Phrase phrase4 = PDF.CreatePhrase(StringTable.GetString(1086));
            Chunk chunk4 = PDF.CreateChunk(hcl.strDwgcMC + StringTable.GetString(4198) + hcl.strDwgcBH + StringTable.GetString(4204));
            PDF.AddInSection(PDF.AddChunk(phrase4, chunk4), qdgc_section);

            // The header is written with the builder's style argument 1; the SetFont call after it
            // resets the font to plain 9-point for the data rows.
            PdfPTable table = ReportBuilder.CreateSummaryTable(PDF);

            PDF.SetFont(StringTable.GetString(0), 9f);


            // count_all numbers the item rows from 1 and keeps counting across all groups instead
            // of restarting in each group.
            int count_all = 1;
            double total_price = 0;

            // Single quotes are doubled before the key is spliced into the query text, and a null
            // key becomes an empty string.
            DataTable dt_gc_3 = ReportQueries.GetDataTable(hcl, StringTable.GetString(11352) + (hcl.strDwgcBH ?? "").Replace("'", "''") + StringTable.GetString(11668));
            if (dt_gc_3.Rows.Count > 0)
            {
                foreach (DataRow dr3 in dt_gc_3.Rows)
                {
                    string strEvaCellSectionSubID = dr3[StringTable.GetString(11724)].ToString();

                    // The group row is one cell spanning all eight columns.
                    PDF.AddToCell2(dr3[StringTable.GetString(6756)].ToString(), 1, 8);

                    DataTable dt_gc_4 = ReportQueries.GetDataTable(hcl, StringTable.GetString(12172) + strEvaCellSectionSubID.Replace("'", "''") + StringTable.GetString(11868));
                    foreach (DataRow dr4 in dt_gc_4.Rows)
                    {
                        // An empty price field is replaced by a string-table default before
                        // parsing. double.Parse uses the current culture and throws
                        // FormatException on any other non-numeric text. total_price holds only
                        // the current row's value.
                        total_price = double.Parse(dr4[StringTable.GetString(11920)].ToString() == "" ? StringTable.GetString(386) : dr4[StringTable.GetString(11920)].ToString());

                        // Each item row is exactly eight cells: number, two text fields, a
                        // left-aligned field, another text field, the price and three blanks. Any
                        // other count would shift every later row.
                        PDF.AddToCell2((count_all++).ToString());
                        PDF.AddToCell2(dr4[StringTable.GetString(8284)].ToString());
                        PDF.AddToCell2_Left(dr4[StringTable.GetString(6756)].ToString(), 1, 1);
                        PDF.AddToCell2(dr4[StringTable.GetString(5036)].ToString());
                        // The price is rounded to three decimals with ties going away from zero.
                        // For example, 0.0625 becomes 0.063, where the default to-even rounding
                        // would give 0.062.
                        PDF.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total_price, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        PDF.AddToCell2("");
                        PDF.AddToCell2("");
                        PDF.AddToCell2("");

                    }

                }
            }
            else
            {
                // With no group rows, the item query is keyed by the report key itself, and the
                // items are listed flat without group rows.
                DataTable dt_gc_4 = ReportQueries.GetDataTable(hcl, StringTable.GetString(12172) + (hcl.strDwgcBH ?? "").Replace("'", "''") + StringTable.GetString(11868));

                foreach (DataRow dr4 in dt_gc_4.Rows)
                {
                    total_price = double.Parse(dr4[StringTable.GetString(11920)].ToString() == "" ? StringTable.GetString(386) : dr4[StringTable.GetString(11920)].ToString());

                    PDF.AddToCell2((count_all++).ToString());
                    PDF.AddToCell2(dr4[StringTable.GetString(8284)].ToString());
                    PDF.AddToCell2_Left(dr4[StringTable.GetString(6756)].ToString(), 1, 1);
                    PDF.AddToCell2(dr4[StringTable.GetString(5036)].ToString());
                    PDF.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total_price, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    PDF.AddToCell2("");
                    PDF.AddToCell2("");
                    PDF.AddToCell2("");

                }
            }

            // The closing row has a cell spanning five columns plus three blanks, which fills all
            // eight columns.
            PDF.AddToCell2(StringTable.GetString(11028), 1, 5);
            PDF.AddToCell2("");
            PDF.AddToCell2("");
            PDF.AddToCell2("");

            // The table is added only after all rows are written, and then the section is closed
            // with NewSectionPage.
            PDF.AddInSection(table, qdgc_section);
            PDF.NewSectionPage(qdgc_section);

        }

        /// <summary>
        /// Builds the detail table's header the same way as the summary header. The only difference
        /// is the string entry used for the fourth column.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateDetailTable(PDFGenerate PDF)
        {
            PDF.SetFont(StringTable.GetString(0), 9f, 1);

            float[] relativeWidths = { 1f, 3f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = PDF.CreatePDFTable(8, relativeWidths);
            table.HeaderRows = 1;

            PDF.AddToCell2(StringTable.GetString(102));

            PDF.AddToCell2(StringTable.GetString(4434));
            PDF.AddToCell2(StringTable.GetString(4532));
            PDF.AddToCell2(StringTable.GetString(4554));
            PDF.AddToCell2(StringTable.GetString(168));
         
            float[] relativeWidths2 = { 2f, 2f, 2f };
            PdfPTable table1 = PDF.CreatePDFTable(relativeWidths2);
            table1.AddCell(PDF.CreateCell2(StringTable.GetString(130), 1, 3));
            table1.AddCell(PDF.CreateCell2(StringTable.GetString(4582)));
            table1.AddCell(PDF.CreateCell2(StringTable.GetString(54)));
            table1.AddCell(PDF.CreateCell2(StringTable.GetString(4594)));

            PDF.AddToCell2(table1, 1, 3);
            return table;
        }

        /// <summary>
        /// Does the same as AddSummarySection but with the detail title and its own pair of
        /// queries. It also writes the price unrounded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddDetailSection(PDFGenerate PDF, PdfWriterDialog.GlobalCache hcl)
        {
            Section zcs_section = PDF.CreateSection(StringTable.GetString(4612), 1, hcl.chap);
            PDF.SetFont(StringTable.GetString(0), 18f, 1);
            PDF.AddInSection(PDF.CreateParagraph(1, StringTable.GetString(4612)), zcs_section);

            PDF.SetFont(StringTable.GetString(0), 9f);
            Phrase phrase4 = PDF.CreatePhrase(StringTable.GetString(1086));
            Chunk chunk4 = PDF.CreateChunk(hcl.strDwgcMC+ StringTable.GetString(4198) + hcl.strDwgcBH + StringTable.GetString(4204));
            PDF.AddInSection(PDF.AddChunk(phrase4, chunk4), zcs_section);

            PdfPTable table = ReportBuilder.CreateDetailTable(PDF);

            PDF.SetFont(StringTable.GetString(0), 9f);


            int count_all = 1;
            double total_price = 0;

            // The group query is keyed by hcl.strDwgcBH with its quotes doubled. When it returns
            // no rows, the else branch runs the item query on that same key.
            DataTable dt_gc_3 = ReportQueries.GetDataTable(hcl, StringTable.GetString(12260) + (hcl.strDwgcBH ?? "").Replace("'", "''") + StringTable.GetString(11668));
            if (dt_gc_3.Rows.Count > 0)
            {
                foreach (DataRow dr3 in dt_gc_3.Rows)
                {
                    string strEvaCellSectionSubID = dr3[StringTable.GetString(11724)].ToString();

                    // The group heading spans all eight columns, and count_all keeps counting
                    // across groups.
                    PDF.AddToCell2(dr3[StringTable.GetString(6756)].ToString(), 1, 8);

                    DataTable dt_gc_4 = ReportQueries.GetDataTable(hcl, StringTable.GetString(12366) + strEvaCellSectionSubID.Replace("'", "''") + StringTable.GetString(11868));
                    foreach (DataRow dr4 in dt_gc_4.Rows)
                    {
                        // An empty price field falls back to the string-table default. Any other
                        // non-numeric value makes double.Parse throw.
                        total_price = double.Parse(dr4[StringTable.GetString(11920)].ToString() == "" ? StringTable.GetString(386) : dr4[StringTable.GetString(11920)].ToString());

                        PDF.AddToCell2((count_all++).ToString());
                        PDF.AddToCell2(dr4[StringTable.GetString(8284)].ToString());
                        PDF.AddToCell2_Left(dr4[StringTable.GetString(6756)].ToString(), 1, 1);
                        PDF.AddToCell2(dr4[StringTable.GetString(5036)].ToString());
                        // Unlike the summary section, total_price is passed to ConvertJE as the
                        // full default ToString of the double, with no rounding.
                        PDF.AddToCell2_Right(PDFGenerate.ConvertJE(total_price.ToString()), 1, 1);
                        PDF.AddToCell2("");
                        PDF.AddToCell2("");
                        PDF.AddToCell2("");

                    }

                }
            }
            else
            {
                // Fallback when no groups exist: items are queried directly by the report key and
                // listed without group rows.
                DataTable dt_gc_4 = ReportQueries.GetDataTable(hcl, StringTable.GetString(12366) + (hcl.strDwgcBH ?? "").Replace("'", "''") + StringTable.GetString(11868));

                foreach (DataRow dr4 in dt_gc_4.Rows)
                {
                    total_price = double.Parse(dr4[StringTable.GetString(11920)].ToString() == "" ? StringTable.GetString(386) : dr4[StringTable.GetString(11920)].ToString());

                    PDF.AddToCell2((count_all++).ToString());
                    PDF.AddToCell2(dr4[StringTable.GetString(8284)].ToString());
                    PDF.AddToCell2_Left(dr4[StringTable.GetString(6756)].ToString(), 1, 1);
                    PDF.AddToCell2(dr4[StringTable.GetString(5036)].ToString());
                    PDF.AddToCell2_Right(PDFGenerate.ConvertJE(total_price.ToString()), 1, 1);
                    PDF.AddToCell2("");
                    PDF.AddToCell2("");
                    PDF.AddToCell2("");

                }
            }

            // The closing cell spans six columns here, and two blanks complete the eight-column
            // row.
            PDF.AddToCell2(StringTable.GetString(11028), 1, 6);
            PDF.AddToCell2("");
            PDF.AddToCell2("");

            // The table is added after its rows are complete, and then NewSectionPage closes the
            // section.
            PDF.AddInSection(table, zcs_section);
            PDF.NewSectionPage(zcs_section);


        }


    }

}
