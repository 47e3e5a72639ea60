/*
 * Builds one PDF section that lists the rows returned for the current code in a six-column table.
 * The rows are split into three groups by a category column, and each group is closed by a summary
 * row. Both public methods follow the same flow: create a section under gc.chap with a heading and
 * an identifying line, build the header row, query a DataTable once, scan it three times (once per
 * category), add the closing rows, attach the table and call NewSectionPage. WriteRoundedSection
 * rounds the two numeric columns to three and two decimals, while WriteSection prints them as
 * parsed. Both depend on state held in the PDFGenerate object, namely the current font set by
 * SetFont and the table that the AddToCell2 calls fill, so call order decides how each element
 * looks and where each cell lands.
 */
using System;
using System.Text;

using System.Data;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace PdfReports5
{
    /// <summary>
    /// Holds only static methods and keeps no state of its own, so everything shared between calls
    /// lives in the PDFGenerate and GlobalCache passed in.
    /// </summary>
    class DrawingReportBuilder
    {
        /// <summary>
        /// Sets the header font first because the header cells take pdf's current font. It then
        /// creates a six-column table with relative widths 1,5,2,2,2,2, which gives the second
        /// column 5/14 of the width and each of the last four 2/14. HeaderRows = 1 makes iTextSharp
        /// repeat the first row on each page the table spans. The AddToCell2 calls take no table
        /// argument, so they fill the table pdf is building, and six of them complete exactly one
        /// row.
        /// </summary>
        private static PdfPTable CreateRoundedTableHeader(PDFGenerate pdf)
        {
            pdf.SetFont(StringResources.StringTable.GetString(0), 9, 1);
            float[] tableSizes = new float[6] { 1, 5, 2, 2, 2, 2 };
            PdfPTable table = pdf.CreatePDFTable(6, tableSizes);
            table.HeaderRows = 1;
            pdf.AddToCell2(StringResources.StringTable.GetString(102));
            pdf.AddToCell2(StringResources.StringTable.GetString(14970));
            pdf.AddToCell2(StringResources.StringTable.GetString(30));
            pdf.AddToCell2(StringResources.StringTable.GetString(14994));
            pdf.AddToCell2(StringResources.StringTable.GetString(4582));
            pdf.AddToCell2(StringResources.StringTable.GetString(54));
            return table;
        }

        /// <summary>
        /// Fills the table from one query and rounds the two amount columns. The section is created
        /// under gc.chap, so that parent must be set before the call.
        /// </summary>
        public static void WriteRoundedSection(PDFGenerate pdf, PdfWriterDialog.GlobalCache gc)
        {
            string strDwgcMC = gc.strDwgcMC;
            string strDwgcBH = gc.strDwgcBH;

            // The same string table entry serves as the section title and as the heading paragraph
            // added right after it.
            Section chap_报价表 = pdf.CreateSection(StringResources.StringTable.GetString(15006), 1, gc.chap);
            pdf.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringResources.StringTable.GetString(15006)), chap_报价表);
            // Drops back to size 9 before the phrase and chunk are created, so the identifying
            // line is not drawn at heading size.
            pdf.SetFont(StringResources.StringTable.GetString(0), 9);
            Phrase p = pdf.CreatePhrase(StringResources.StringTable.GetString(1086));
            // Joins the name and code from gc with one fixed fragment between them and one after.
            // A null name or code is concatenated as empty text.
            Chunk c = pdf.CreateChunk(strDwgcMC + StringResources.StringTable.GetString(4198) + strDwgcBH + StringResources.StringTable.GetString(4204));
            pdf.AddInSection(pdf.AddChunk(p, c), chap_报价表);

            // The header builder leaves a different font set, so the next line resets it before
            // any data cell is added.
            PdfPTable table = CreateRoundedTableHeader(pdf);
            pdf.SetFont(StringResources.StringTable.GetString(0), 9);

            // jexh and jexj are reused across all three passes. Every matching row overwrites both
            // before they are printed, so no value carries from one row to the next.
            double jexh = 0; ;
            double jexj = 0;
            // Numbers only regular rows within a group. Label rows do not advance it.
            int i = 1;
            // Splices the code between two query fragments, with single quotes doubled so a quote
            // inside the code stays within the quoted literal. A null code becomes empty text. The
            // query runs once, and its rows are rescanned by each of the three passes below.
            DataTable dt = DataAccess.ReportQueries.QueryTable(gc, StringResources.StringTable.GetString(15706) + (strDwgcBH ?? "").Replace("'", "''") + StringResources.StringTable.GetString(15798));
            foreach (DataRow dr in dt.Rows)
            {
                // This pass takes only rows whose category column equals the first group's value.
                // A row matching none of the three values never appears in the table. Order within
                // a group follows the DataTable order.
                if (dr[StringResources.StringTable.GetString(8284)].ToString() == StringResources.StringTable.GetString(15440))
                {
                    // An empty cell is replaced by a fixed string table value before parsing. Any
                    // other text must parse as a double under the current culture, or double.Parse
                    // throws and the section is left unfinished.
                    jexh = double.Parse(dr[StringResources.StringTable.GetString(4996)].ToString() == "" ? StringResources.StringTable.GetString(386) : dr[StringResources.StringTable.GetString(4996)].ToString());
                    jexj = double.Parse(dr[StringResources.StringTable.GetString(6724)].ToString() == "" ? StringResources.StringTable.GetString(386) : dr[StringResources.StringTable.GetString(6724)].ToString());
                    // The test compares the raw cell text, not the substituted value. A row takes
                    // the label branch only when the cell literally holds that value.
                    if (dr[StringResources.StringTable.GetString(4996)].ToString() == StringResources.StringTable.GetString(386))
                    {
                        // Six cells keep the row aligned to the six columns: a fixed first-column
                        // text, a fixed left-aligned text and four blanks.
                        pdf.AddToCell2(StringResources.StringTable.GetString(1984));
                        pdf.AddToCell2_Left(StringResources.StringTable.GetString(15870), 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                    }
                    else
                    {
                        // Post-increment prints the current number, then advances it. With rows A
                        // (regular), B (label) and C (regular) in a group, A shows 1 and C shows
                        // 2.
                        pdf.AddToCell2(i++.ToString());
                        pdf.AddToCell2_Left(dr[StringResources.StringTable.GetString(6756)].ToString(), 1, 1);
                        pdf.AddToCell2(dr[StringResources.StringTable.GetString(5036)].ToString());
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jexh, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jexj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2("");
                    }
                }
            }
            // Closes the first group with a summary text cell followed by one blank cell.
            pdf.AddToCell2(StringResources.StringTable.GetString(15878), 1, 5);
            pdf.AddToCell2("");
            // Numbering restarts at 1 for the second group.
            i = 1;
            foreach (DataRow dr in dt.Rows)
            {
                // The second pass applies the same parsing, label and numbering rules to rows of
                // the second category value.
                if (dr[StringResources.StringTable.GetString(8284)].ToString() == StringResources.StringTable.GetString(15460))
                {
                    jexh = double.Parse(dr[StringResources.StringTable.GetString(4996)].ToString() == "" ? StringResources.StringTable.GetString(386) : dr[StringResources.StringTable.GetString(4996)].ToString());
                    jexj = double.Parse(dr[StringResources.StringTable.GetString(6724)].ToString() == "" ? StringResources.StringTable.GetString(386) : dr[StringResources.StringTable.GetString(6724)].ToString());
                    if (dr[StringResources.StringTable.GetString(4996)].ToString() == StringResources.StringTable.GetString(386))
                    {
                        pdf.AddToCell2(StringResources.StringTable.GetString(2004));
                        pdf.AddToCell2_Left(StringResources.StringTable.GetString(15896), 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                    }
                    else
                    {
                        pdf.AddToCell2(i++.ToString());
                        pdf.AddToCell2_Left(dr[StringResources.StringTable.GetString(6756)].ToString(), 1, 1);
                        pdf.AddToCell2(dr[StringResources.StringTable.GetString(5036)].ToString());
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jexh, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jexj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2("");
                    }
                }
            }
            pdf.AddToCell2(StringResources.StringTable.GetString(15904), 1, 5);
            pdf.AddToCell2("");
            i = 1;
            foreach (DataRow dr in dt.Rows)
            {
                // The third pass follows the same rules for the third category value, with its own
                // label text.
                if (dr[StringResources.StringTable.GetString(8284)].ToString() == StringResources.StringTable.GetString(15480))
                {
                    jexh = double.Parse(dr[StringResources.StringTable.GetString(4996)].ToString() == "" ? StringResources.StringTable.GetString(386) : dr[StringResources.StringTable.GetString(4996)].ToString());
                    jexj = double.Parse(dr[StringResources.StringTable.GetString(6724)].ToString() == "" ? StringResources.StringTable.GetString(386) : dr[StringResources.StringTable.GetString(6724)].ToString());
                    if (dr[StringResources.StringTable.GetString(4996)].ToString() == StringResources.StringTable.GetString(386))
                    {
                        pdf.AddToCell2(StringResources.StringTable.GetString(2024));
                        pdf.AddToCell2_Left(StringResources.StringTable.GetString(15922), 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                    }
                    else
                    {
                        pdf.AddToCell2(i++.ToString());
                        pdf.AddToCell2_Left(dr[StringResources.StringTable.GetString(6756)].ToString(), 1, 1);
                        pdf.AddToCell2(dr[StringResources.StringTable.GetString(5036)].ToString());
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jexh, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jexj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdf.AddToCell2("");
                    }
                }
            }
            // After the third group's summary comes one final closing row, again a text cell
            // followed by a blank.
            pdf.AddToCell2(StringResources.StringTable.GetString(15652), 1, 5);
            pdf.AddToCell2("");
            pdf.AddToCell2(StringResources.StringTable.GetString(15526), 1, 5);
            pdf.AddToCell2("");
            // The table is attached only after every cell has been added, and NewSectionPage is
            // called on the section as the last step.
            pdf.AddInSection(table, chap_报价表);

            pdf.NewSectionPage(chap_报价表);
        }

        /// <summary>
        /// Builds the same header as CreateRoundedTableHeader: the same font, widths, repeated
        /// header row and six titles.
        /// </summary>
        private static PdfPTable CreateTableHeader(PDFGenerate pdf)
        {
            pdf.SetFont(StringResources.StringTable.GetString(0), 9, 1);
            float[] tableSizes = new float[6] { 1, 5, 2, 2, 2, 2 };
            PdfPTable table = pdf.CreatePDFTable(6, tableSizes);
            table.HeaderRows = 1;
            pdf.AddToCell2(StringResources.StringTable.GetString(102));
            pdf.AddToCell2(StringResources.StringTable.GetString(14970));
            pdf.AddToCell2(StringResources.StringTable.GetString(30));
            pdf.AddToCell2(StringResources.StringTable.GetString(14994));
            pdf.AddToCell2(StringResources.StringTable.GetString(4582));
            pdf.AddToCell2(StringResources.StringTable.GetString(54));
            return table;
        }

        /// <param name="pdf"></param>
        /// <param name="gc"></param>
        public static void WriteSection(PDFGenerate pdf, PdfWriterDialog.GlobalCache gc)
        {
            // Follows the same flow as WriteRoundedSection but uses its own leading query fragment
            // and summary texts. It prints amounts unrounded and adds one fixed row before the
            // final closing row.
            string strDwgcMC = gc.strDwgcMC;
            string strDwgcBH = gc.strDwgcBH;

            Section chap_报价表 = pdf.CreateSection(StringResources.StringTable.GetString(15006), 1, gc.chap);
            pdf.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, StringResources.StringTable.GetString(15006)), chap_报价表);
            pdf.SetFont(StringResources.StringTable.GetString(0), 9);
            Phrase p = pdf.CreatePhrase(StringResources.StringTable.GetString(1086));
            Chunk c = pdf.CreateChunk(strDwgcMC + StringResources.StringTable.GetString(4198) + strDwgcBH + StringResources.StringTable.GetString(4204));
            pdf.AddInSection(pdf.AddChunk(p, c), chap_报价表);

            // The header builder changes the font, so the next line restores size 9 for the data
            // cells.
            PdfPTable table = CreateTableHeader(pdf);
            pdf.SetFont(StringResources.StringTable.GetString(0), 9);

            double jexh = 0; ;
            double jexj = 0;
            int i = 1;
            // Only the leading query fragment differs from the rounded variant. The code is
            // escaped and spliced in the same way, and the rows are scanned three times.
            DataTable dt = DataAccess.ReportQueries.QueryTable(gc, StringResources.StringTable.GetString(15934) + (strDwgcBH ?? "").Replace("'", "''") + StringResources.StringTable.GetString(15798));
            foreach (DataRow dr in dt.Rows)
            {
                if (dr[StringResources.StringTable.GetString(8284)].ToString() == StringResources.StringTable.GetString(15440))
                {
                    // An empty cell is parsed as the fixed string table value. Non-numeric text
                    // makes double.Parse throw here as well.
                    jexh = double.Parse(dr[StringResources.StringTable.GetString(4996)].ToString() == "" ? StringResources.StringTable.GetString(386) : dr[StringResources.StringTable.GetString(4996)].ToString());
                    jexj = double.Parse(dr[StringResources.StringTable.GetString(6724)].ToString() == "" ? StringResources.StringTable.GetString(386) : dr[StringResources.StringTable.GetString(6724)].ToString());
                    if (dr[StringResources.StringTable.GetString(4996)].ToString() == StringResources.StringTable.GetString(386))
                    {
                        pdf.AddToCell2(StringResources.StringTable.GetString(1984));
                        pdf.AddToCell2_Left(StringResources.StringTable.GetString(15870), 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                    }
                    else
                    {
                        // Label rows leave i unchanged, so regular rows in a group are numbered 1,
                        // 2, 3 without gaps.
                        pdf.AddToCell2(i++.ToString());
                        pdf.AddToCell2_Left(dr[StringResources.StringTable.GetString(6756)].ToString(), 1, 1);
                        pdf.AddToCell2(dr[StringResources.StringTable.GetString(5036)].ToString());
                        // No rounding is applied, so the parsed value goes to ConvertJE without
                        // the fixed decimal places used in WriteRoundedSection. For example,
                        // 0.0625 is passed on as 0.0625 rather than 0.063.
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(jexh.ToString()), 1, 1);
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(jexj.ToString()), 1, 1);
                        pdf.AddToCell2("");
                    }
                }
            }
            // The first group's summary uses a different text entry from the rounded variant.
            pdf.AddToCell2(StringResources.StringTable.GetString(15448), 1, 5);
            pdf.AddToCell2("");
            // Numbering restarts at 1 for the second group.
            i = 1;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr[StringResources.StringTable.GetString(8284)].ToString() == StringResources.StringTable.GetString(15460))
                {
                    jexh = double.Parse(dr[StringResources.StringTable.GetString(4996)].ToString() == "" ? StringResources.StringTable.GetString(386) : dr[StringResources.StringTable.GetString(4996)].ToString());
                    jexj = double.Parse(dr[StringResources.StringTable.GetString(6724)].ToString() == "" ? StringResources.StringTable.GetString(386) : dr[StringResources.StringTable.GetString(6724)].ToString());
                    if (dr[StringResources.StringTable.GetString(4996)].ToString() == StringResources.StringTable.GetString(386))
                    {
                        pdf.AddToCell2(StringResources.StringTable.GetString(2004));
                        pdf.AddToCell2_Left(StringResources.StringTable.GetString(15896), 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                    }
                    else
                    {
                        pdf.AddToCell2(i++.ToString());
                        pdf.AddToCell2_Left(dr[StringResources.StringTable.GetString(6756)].ToString(), 1, 1);
                        pdf.AddToCell2(dr[StringResources.StringTable.GetString(5036)].ToString());
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(jexh.ToString()), 1, 1);
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(jexj.ToString()), 1, 1);
                        pdf.AddToCell2("");
                    }
                }
            }
            pdf.AddToCell2(StringResources.StringTable.GetString(15468), 1, 5);
            pdf.AddToCell2("");
            // Numbering restarts at 1 for the third group.
            i = 1;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr[StringResources.StringTable.GetString(8284)].ToString() == StringResources.StringTable.GetString(15480))
                {
                    jexh = double.Parse(dr[StringResources.StringTable.GetString(4996)].ToString() == "" ? StringResources.StringTable.GetString(386) : dr[StringResources.StringTable.GetString(4996)].ToString());
                    jexj = double.Parse(dr[StringResources.StringTable.GetString(6724)].ToString() == "" ? StringResources.StringTable.GetString(386) : dr[StringResources.StringTable.GetString(6724)].ToString());
                    if (dr[StringResources.StringTable.GetString(4996)].ToString() == StringResources.StringTable.GetString(386))
                    {
                        pdf.AddToCell2(StringResources.StringTable.GetString(2024));
                        // This label row uses a different text entry from the rounded variant's
                        // third-group label.
                        pdf.AddToCell2_Left(StringResources.StringTable.GetString(16080), 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                    }
                    else
                    {
                        pdf.AddToCell2(i++.ToString());
                        pdf.AddToCell2_Left(dr[StringResources.StringTable.GetString(6756)].ToString(), 1, 1);
                        pdf.AddToCell2(dr[StringResources.StringTable.GetString(5036)].ToString());
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(jexh.ToString()), 1, 1);
                        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(jexj.ToString()), 1, 1);
                        pdf.AddToCell2("");
                    }
                }
            }
            // Closes the third group before the extra fixed row and the final closing row.
            pdf.AddToCell2(StringResources.StringTable.GetString(15488), 1, 5);
            pdf.AddToCell2("");
            // A fixed row with no data behind it: first-column text, left-aligned text and four
            // blanks, six cells in all.
            pdf.AddToCell2(StringResources.StringTable.GetString(15500));
            pdf.AddToCell2_Left(StringResources.StringTable.GetString(15506), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2(StringResources.StringTable.GetString(15526), 1, 5);
            pdf.AddToCell2("");
            // The finished table is attached to the section, then NewSectionPage is called on that
            // section.
            pdf.AddInSection(table, chap_报价表);

            pdf.NewSectionPage(chap_报价表);
        }
    }
}
