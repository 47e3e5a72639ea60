/*
 * Builds two summary sections of a PDF report for the project whose number is held in
 * globalCache.strDwgcBH. Each public method follows the same steps. It opens a section under
 * globalCache.chap and writes a title and a line with the project name and number. It then builds
 * a bold header table and sums a base total and an extra total from database queries. Last, it
 * writes three summary rows (base, extra, their sum) and adds the table to the section before
 * starting a new page. The cell calls take no table argument, so they rely on objPDF's own state.
 * For that reason the header table must be created before any summary cell is written, and the
 * current font set on objPDF applies to whatever is added next.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing;
using DataAccess;
using PdfWriterDialog;
using Alvorio.ZTB.Core;
namespace Reports
{
    partial class ReportBuilder
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal that is built
        /// by string concatenation; for example O'Neil becomes O''Neil. A null input returns null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateFirstHeaderTable(PDFGenerate objPDF)
        {
            objPDF.SetFont(StringResources.StringTable.GetString(0), 9, iTextSharp.text.Font.BOLD);
            float[] columnwidth = new float[] { 1, 4, 4 };
            PdfPTable pdfPTable = objPDF.CreatePDFTable(3, columnwidth);
            // Marks the first row as a header row, which iTextSharp repeats at the top of each
            // page the table spills onto.
            pdfPTable.HeaderRows = 1;
            objPDF.AddToCell2(StringResources.StringTable.GetString(102));
            objPDF.AddToCell2(StringResources.StringTable.GetString(144));
            objPDF.AddToCell2(StringResources.StringTable.GetString(130));
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFirstSection(PDFGenerate objPDF, GlobalCache globalCache)
        {
            iTextSharp.text.Section section1_3 = objPDF.CreateSection(StringResources.StringTable.GetString(38248), 1, globalCache.chap);
            objPDF.SetFont(StringResources.StringTable.GetString(0), 18, iTextSharp.text.Font.BOLD);
            objPDF.AddInSection(objPDF.CreateParagraph(1, StringResources.StringTable.GetString(38248)), section1_3);
            objPDF.SetFont(StringResources.StringTable.GetString(0), 9);
            Phrase phrase = objPDF.CreatePhrase(StringResources.StringTable.GetString(1086));
            Chunk chunk = objPDF.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(4198) + globalCache.strDwgcBH + StringResources.StringTable.GetString(4204));
            objPDF.AddInSection(objPDF.AddChunk(phrase, chunk), section1_3);
            // The helper switches the font to bold for the header cells, so the next line restores
            // regular 9-point for the summary rows.
            PdfPTable pdfPTable = CreateFirstHeaderTable(objPDF);
            objPDF.SetFont(StringResources.StringTable.GetString(0), 9);
            double quantity = 0;
            double amount = 0;
            double baseTotal = 0;
            double extraTotal = 0;
            // The first query is built from two fixed fragments with the escaped project number in
            // between. Every returned row's amount field is added to baseTotal without rounding.
            DataTable tableEng = ReportQueries.GetTableEng(globalCache, StringResources.StringTable.GetString(11352) + EscapeSql(globalCache.strDwgcBH) + StringResources.StringTable.GetString(38672));
            foreach (DataRow row in tableEng.Rows)
            {
                // An empty field is replaced by a fixed fallback string before double.Parse, which
                // uses the current culture. Text that does not parse throws a FormatException and
                // ends the whole section.
                amount = double.Parse(row[StringResources.StringTable.GetString(5068)].ToString() == "" ? StringResources.StringTable.GetString(386) : row[StringResources.StringTable.GetString(5068)].ToString());
                baseTotal += amount;
            }

            // This query decides how the extra items are found. If it returns rows, each row's
            // field value becomes the key for a separate item query. If it returns none, the items
            // are queried directly by the project number.
            tableEng = ReportQueries.GetTableEng(globalCache, StringResources.StringTable.GetString(11352) + EscapeSql(globalCache.strDwgcBH) + StringResources.StringTable.GetString(11668));
            if (tableEng.Rows.Count > 0)
            {
                foreach (DataRow row in tableEng.Rows)
                {
                    string regName = row[StringResources.StringTable.GetString(11724)].ToString();
                    DataTable dataTable = ReportQueries.GetTableEng(globalCache, StringResources.StringTable.GetString(12172) + EscapeSql(regName) + StringResources.StringTable.GetString(11868));
                    foreach (DataRow itemRow in dataTable.Rows)
                    {
                        quantity = double.Parse(itemRow[StringResources.StringTable.GetString(11920)].ToString() == "" ? StringResources.StringTable.GetString(386) : itemRow[StringResources.StringTable.GetString(11920)].ToString());
                        amount = double.Parse(itemRow[StringResources.StringTable.GetString(5068)].ToString() == "" ? StringResources.StringTable.GetString(386) : itemRow[StringResources.StringTable.GetString(5068)].ToString());
                        // Each line's amount times quantity is rounded to 2 decimals, with
                        // midpoints away from zero, before it is added. Two lines of 0.125 × 3 =
                        // 0.375 each round to 0.38, which gives 0.76, whereas rounding their raw
                        // sum of 0.75 would give 0.75.
                        extraTotal += Math.Round((amount * quantity), 2, MidpointRounding.AwayFromZero);
                    }
                }
            }
            else
            {
                // This is the fallback when the previous query returned no rows. It runs the same
                // item query and per-line rounding, keyed on the project number itself.
                DataTable dataTable = ReportQueries.GetTableEng(globalCache, StringResources.StringTable.GetString(12172) + EscapeSql(globalCache.strDwgcBH) + StringResources.StringTable.GetString(11868));
                foreach (DataRow itemRow in dataTable.Rows)
                {
                    quantity = double.Parse(itemRow[StringResources.StringTable.GetString(11920)].ToString() == "" ? StringResources.StringTable.GetString(386) : itemRow[StringResources.StringTable.GetString(11920)].ToString());
                    amount = double.Parse(itemRow[StringResources.StringTable.GetString(5068)].ToString() == "" ? StringResources.StringTable.GetString(386) : itemRow[StringResources.StringTable.GetString(5068)].ToString());
                    extraTotal += Math.Round((amount * quantity), 2, MidpointRounding.AwayFromZero);
                }
            }

            // The first two summary rows each have three cells: a label, left-aligned text and a
            // right-aligned amount. The amount is rounded to 2 decimals, turned into text with the
            // current culture, and then formatted by PDFGenerate.ConvertJE.
            objPDF.AddToCell2(StringResources.StringTable.GetString(2308));
            objPDF.AddToCell2_Left(StringResources.StringTable.GetString(38520), 1, 1);
            objPDF.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(baseTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            objPDF.AddToCell2(StringResources.StringTable.GetString(2314));
            objPDF.AddToCell2_Left(StringResources.StringTable.GetString(38546), 1, 1);
            objPDF.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(extraTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // This label is called with the extra arguments 1, 2 and is followed by only one more
            // cell. In a three-column table, this makes the label cover the first two columns of
            // the total row.
            objPDF.AddToCell2(StringResources.StringTable.GetString(5426), 1, 2);
            // The grand total is rounded once from the raw sum of both totals, not added up from
            // the two amounts already printed.
            objPDF.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(baseTotal + extraTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is added to the section only after all its cells are written. The section
            // then ends with a page break.
            objPDF.AddInSection(pdfPTable, section1_3);
            objPDF.NewSectionPage(section1_3);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateSecondHeaderTable(PDFGenerate objPDF)
        {
            objPDF.SetFont(StringResources.StringTable.GetString(0), 9, iTextSharp.text.Font.BOLD);
            float[] columnwidth = new float[] { 1, 4, 4 };
            PdfPTable pdfPTable = objPDF.CreatePDFTable(3, columnwidth);
            pdfPTable.HeaderRows = 1;
            objPDF.AddToCell2(StringResources.StringTable.GetString(102));
            objPDF.AddToCell2(StringResources.StringTable.GetString(144));
            objPDF.AddToCell2(StringResources.StringTable.GetString(130));
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSecondSection(PDFGenerate objPDF, GlobalCache globalCache)
        {
            var section = objPDF.CreateSection(StringResources.StringTable.GetString(38248), 1, globalCache.chap);
            objPDF.SetFont(StringResources.StringTable.GetString(0), 18, iTextSharp.text.Font.BOLD);
            objPDF.AddInSection(objPDF.CreateParagraph(1, StringResources.StringTable.GetString(38248)), section);
            objPDF.SetFont(StringResources.StringTable.GetString(0), 9);
            var phrase1 = objPDF.CreatePhrase(StringResources.StringTable.GetString(1086));
            var chunk1 = objPDF.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(4198) + globalCache.strDwgcBH + StringResources.StringTable.GetString(4204));
            objPDF.AddInSection(objPDF.AddChunk(phrase1, chunk1), section);
            var pretable = CreateSecondHeaderTable(objPDF);
            objPDF.SetFont(StringResources.StringTable.GetString(0), 9);
            double quantity = 0;
            double amount = 0;
            Double baseTotal = 0, extraTotal = 0;
            // Sums the base amounts from a different query on the escaped project number, using
            // the same empty-field fallback and parsing as the first section.
            DataTable tableAllEng = ReportQueries.GetTableEng(globalCache, StringResources.StringTable.GetString(38572) + EscapeSql(globalCache.strDwgcBH) + StringResources.StringTable.GetString(38672));
            foreach (DataRow dr in tableAllEng.Rows)
            {
                amount = double.Parse(dr[StringResources.StringTable.GetString(5068)].ToString() == "" ? StringResources.StringTable.GetString(386) : dr[StringResources.StringTable.GetString(5068)].ToString());
                baseTotal += amount;
            }

            // Rows from this query switch between per-row item queries and the direct query by
            // project number, as in the first section.
            DataTable getPriceEng = ReportQueries.GetTableEng(globalCache, StringResources.StringTable.GetString(37782) + EscapeSql(globalCache.strDwgcBH) + StringResources.StringTable.GetString(11668));
            if (getPriceEng.Rows.Count > 0)
            {
                foreach (DataRow dr in getPriceEng.Rows)
                {
                    string str_section = dr[StringResources.StringTable.GetString(11724)].ToString();
                    // Each row's field value is escaped and used as the key for its own item
                    // query. Every item line is rounded to 2 decimals before it is added to
                    // extraTotal.
                    DataTable itemTable = ReportQueries.GetTableEng(globalCache, StringResources.StringTable.GetString(38730) + EscapeSql(str_section) + StringResources.StringTable.GetString(11868));
                    foreach (DataRow itemRow in itemTable.Rows)
                    {
                        quantity = double.Parse(itemRow[StringResources.StringTable.GetString(11920)].ToString() == "" ? StringResources.StringTable.GetString(386) : itemRow[StringResources.StringTable.GetString(11920)].ToString());
                        amount = double.Parse(itemRow[StringResources.StringTable.GetString(5068)].ToString() == "" ? StringResources.StringTable.GetString(386) : itemRow[StringResources.StringTable.GetString(5068)].ToString());
                        extraTotal += Math.Round((amount * quantity), 2, MidpointRounding.AwayFromZero);
                    }
                }
            }
            else
            {
                // When the previous query returned no rows, items are fetched directly by the
                // project number with the same per-line rounding.
                DataTable itemTable = ReportQueries.GetTableEng(globalCache, StringResources.StringTable.GetString(38730) + EscapeSql(globalCache.strDwgcBH) + StringResources.StringTable.GetString(11868));
                foreach (DataRow itemRow in itemTable.Rows)
                {
                    quantity = double.Parse(itemRow[StringResources.StringTable.GetString(11920)].ToString() == "" ? StringResources.StringTable.GetString(386) : itemRow[StringResources.StringTable.GetString(11920)].ToString());
                    amount = double.Parse(itemRow[StringResources.StringTable.GetString(5068)].ToString() == "" ? StringResources.StringTable.GetString(386) : itemRow[StringResources.StringTable.GetString(5068)].ToString());
                    extraTotal += Math.Round((amount * quantity), 2, MidpointRounding.AwayFromZero);
                }
            }

            // Writes the same three summary rows as the first section, with this section's own
            // labels for the base and extra rows.
            objPDF.AddToCell2(StringResources.StringTable.GetString(2308));
            objPDF.AddToCell2_Left(StringResources.StringTable.GetString(38846), 1, 1);
            objPDF.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(baseTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            objPDF.AddToCell2(StringResources.StringTable.GetString(2314));
            objPDF.AddToCell2_Left(StringResources.StringTable.GetString(38866), 1, 1);
            objPDF.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(extraTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            objPDF.AddToCell2(StringResources.StringTable.GetString(5426), 1, 2);
            objPDF.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(baseTotal + extraTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Cells are complete at this point, so the table is attached to the section and a new
            // page follows.
            objPDF.AddInSection(pretable, section);
            objPDF.NewSectionPage(section);
        }
    }
}
