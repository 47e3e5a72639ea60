/*
 * Builds the bidder price and panel score summary chapter of a PDF report from database query
 * results, in two near-identical variants. Each public writer adds a title and a project-name line
 * to a new chapter, then gets a six-column table with its header row from its private table
 * builder. It then walks the bidder rows, running two nested queries per bidder to add up detail
 * scores before writing that bidder's table row. A totals row closes the table, the table goes
 * into the chapter, and the chapter goes into the document. Text takes the font set by the latest
 * SetFont call before it.
 */
namespace App.Reports.Legacy
{
    using DataAccess;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PdfWriterDialog;
    using StringResources;
    using System;
    using System.Data;

    internal class LegacyReportWriter
    {
        /// <summary>
        /// Builds the six-column table and its single header row, with widths 1:4:2:2:2:2 giving
        /// the name column the most room. The header has three plain cells plus a nested
        /// three-column table spanning the last three columns, so 1 + 1 + 1 + 3 = 6 columns. Inside
        /// the nested table, a cell spanning all three columns sits above three sub-headers.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            // The header font is set here, so the caller must set its body font again after this
            // returns.
            pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9.0f, 1);
            iTextSharp.text.pdf.PdfPTable tb = pdfGenerate.CreatePDFTable(6, new float[] { 1f, 4f, 2f, 2f, 2f, 2f });
            // One header row lets iTextSharp repeat the header on every page the table crosses.
            tb.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("投标人名称");
            pdfGenerate.AddToCell2("投标报价(元)");
            iTextSharp.text.pdf.PdfPTable tb2 = pdfGenerate.CreatePDFTable(new float[] { 2f, 2f, 2f });
            tb2.AddCell(pdfGenerate.CreateCell2("评审组成员", 1, 3));
            tb2.AddCell(pdfGenerate.CreateCell2("暗标得分"));
            tb2.AddCell(pdfGenerate.CreateCell2("明标得分"));
            tb2.AddCell(pdfGenerate.CreateCell2("总分"));
            pdfGenerate.AddToCell2(tb2, 1, 3);
            return tb;
        }

        /// <summary>
        /// Per bidder, sums the detail scores found by two nested lookups, prints the price and
        /// three score columns rounded to two places, and keeps running totals for the closing row.
        /// </summary>
        public static void WriteSummaryReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter("投标人报价及评审成员评分汇总表");
            pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 18.0f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "投标人报价及评审成员评分汇总表"), chapter);
            pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9.0f);
            Phrase ph = pdfGenerate.CreatePhrase("项目名称：");
            // The project name comes from a single-value lookup whose text is held in StringTable.
            Chunk ck = pdfGenerate.CreateChunk(ReportQueries.GetValue(globalCache, StringTable.SHhuG63R74(7184)));
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(ph, ck), chapter);
            PdfPTable tb = CreateTable(pdfGenerate);
            // Resets the body font, because CreateTable left the header font in place.
            pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9.0f);
            int index = 1;
            double totalPrice = 0.0;
            double totalMarkSecret = 0.0;
            double totalMarkBright = 0.0;
            double totalDetailSecret = 0.0;
            double totalDetailBright = 0.0;
            // Grouping by all five displayed columns gives one row per distinct combination, with
            // max(F_SHXH) as its key. Rows sort by the first character of F_BMC_mark6 as text,
            // then by price descending; for example, mark6 values "85" and "9" put "85" first
            // because '8' precedes '9'.
            DataTable dataTable = ReportQueries.GetDataTable(globalCache, "SELECT max(F_SHXH) F_SHXH, F_BMC_mark3, F_BMC_mark4, F_BMC_mark5,F_BMC_mark6, F_BMC_mark8 FROM Y_EVL_TRule_Guangming_Total WHERE 1=1 GROUP BY F_BMC_mark3, F_BMC_mark4, F_BMC_mark5,F_BMC_mark6, F_BMC_mark8  ORDER BY substr(F_BMC_mark6,1,1) asc, F_BMC_mark5 desc");
            foreach (DataRow row in dataTable.Rows)
            {
                // This value keys the second query; the column name comes from StringTable.
                string userNoMark3 = row[StringTable.SHhuG63R74(11724)].ToString();
                string tbName = row["F_BMC_mark4"].ToString();
                // An empty cell becomes "0" before parsing, so a blank price counts as zero; other
                // non-numeric text makes double.Parse throw, which ends the whole report. Parsing
                // uses the current culture.
                double price = double.Parse(((row["F_BMC_mark5"].ToString() == "") ? "0" : row["F_BMC_mark5"].ToString()));
                totalPrice += price;
                double markSecret = double.Parse(((row["F_BMC_mark6"].ToString() == "") ? "0" : row["F_BMC_mark6"].ToString()));
                totalMarkSecret += markSecret;
                double markBright = double.Parse(((row["F_BMC_mark8"].ToString() == "") ? "0" : row["F_BMC_mark8"].ToString()));
                totalMarkBright += markBright;
                // Detail totals restart for each bidder and collect scores from every row the
                // nested queries return.
                double markSecret_ = 0.0;
                double markBright_ = 0.0;
                // Apostrophes are doubled so the key stays inside the quoted SQL literal between
                // the two StringTable fragments. This adds one query per bidder, plus one more for
                // each row it returns.
                DataTable dataTable2 = ReportQueries.GetDataTable(globalCache, StringTable.SHhuG63R74(50258) + userNoMark3.Replace("'", "''") + StringTable.SHhuG63R74(50344));
                foreach (DataRow row2 in dataTable2.Rows)
                {
                    string shz = row2[StringTable.SHhuG63R74(11724)].ToString();
                    DataTable dataTable3 = ReportQueries.GetDataTable(globalCache, StringTable.SHhuG63R74(15706) + shz.Replace("'", "''") + StringTable.SHhuG63R74(49776));
                    foreach (DataRow row3 in dataTable3.Rows)
                    {
                        // The two name checks are independent, so a row adds its F_DEFEN score to
                        // the secret total, the bright total, or neither; a blank score adds zero.
                        if (row3["F_EVALUATE_NAME"].ToString() == "得分明细")
                        {
                            markSecret_ += double.Parse((row3["F_DEFEN"].ToString() == "") ? "0" : row3["F_DEFEN"].ToString());
                        }
                        if (row3["F_EVALUATE_NAME"].ToString() == StringTable.SHhuG63R74(14948))
                        {
                            markBright_ += double.Parse((row3["F_DEFEN"].ToString() == "") ? "0" : row3["F_DEFEN"].ToString());
                        }
                    }
                }
                totalDetailSecret += markSecret_;
                totalDetailBright += markBright_;

                // Each row must write exactly six cells to keep the table aligned: index, name,
                // price, then the detail sum, F_BMC_mark6 and F_BMC_mark8. Values are rounded half
                // away from zero to two places, so 3.125 becomes 3.13 before ConvertJE formats it.
                pdfGenerate.AddToCell2(index.ToString());
                pdfGenerate.AddToCell2_Left(tbName, 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(price, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(markSecret_ + markBright_, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(markSecret, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(markBright, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                index++;
            }
            // The label spans the index and name columns, so with four value cells the totals row
            // also fills six columns. Totals are summed from unrounded values and rounded only
            // here.
            pdfGenerate.AddToCell2("合计", 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalDetailSecret + totalDetailBright, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalMarkSecret, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalMarkBright, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is added only after its last row is written; the chapter then goes to the
            // document with the second argument true.
            pdfGenerate.AddInChapter(tb, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }

        /// <summary>
        /// Same layout as CreateTable; the legacy writer uses this copy.
        /// </summary>
        private static PdfPTable CreateLegacyTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9.0f, 1);
            iTextSharp.text.pdf.PdfPTable tb = pdfGenerate.CreatePDFTable(6, new float[] { 1f, 4f, 2f, 2f, 2f, 2f });
            tb.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("投标人名称");
            pdfGenerate.AddToCell2("投标报价(元)");
            iTextSharp.text.pdf.PdfPTable tb2 = pdfGenerate.CreatePDFTable(new float[] { 2f, 2f, 2f });
            tb2.AddCell(pdfGenerate.CreateCell2("评审组成员", 1, 3));
            tb2.AddCell(pdfGenerate.CreateCell2("暗标得分"));
            tb2.AddCell(pdfGenerate.CreateCell2("明标得分"));
            tb2.AddCell(pdfGenerate.CreateCell2("总分"));
            pdfGenerate.AddToCell2(tb2, 1, 3);
            return tb;
        }

        /// <summary>
        /// Same flow as WriteSummaryReport, except that the bidder query and the third query's
        /// prefix come from StringTable, and the per-row price and group scores print unrounded.
        /// </summary>
        public static void WriteLegacySummaryReport(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter("投标人报价及评审成员评分汇总表");
            pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 18.0f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "投标人报价及评审成员评分汇总表"), chapter);
            pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9.0f);
            Phrase ph = pdfGenerate.CreatePhrase("项目名称：");
            Chunk ck = pdfGenerate.CreateChunk(ReportQueries.GetValue(globalCache, StringTable.SHhuG63R74(7184)));
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(ph, ck), chapter);
            PdfPTable tb = CreateLegacyTable(pdfGenerate);
            pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9.0f);
            int index = 1;
            double totalPrice = 0.0;
            double totalMarkSecret = 0.0;
            double totalMarkBright = 0.0;
            double totalDetailSecret = 0.0;
            double totalDetailBright = 0.0;
            // Unlike the other writer, the whole outer query text is held in StringTable.
            DataTable dataTable = ReportQueries.GetDataTable(globalCache, StringTable.SHhuG63R74(50694));
            foreach (DataRow row in dataTable.Rows)
            {
                string userNoMark3 = row[StringTable.SHhuG63R74(11724)].ToString();
                string tbName = row["F_BMC_mark4"].ToString();
                double price = double.Parse(((row["F_BMC_mark5"].ToString() == "") ? "0" : row["F_BMC_mark5"].ToString()));
                totalPrice += price;
                double markSecret = double.Parse(((row["F_BMC_mark6"].ToString() == "") ? "0" : row["F_BMC_mark6"].ToString()));
                totalMarkSecret += markSecret;
                double markBright = double.Parse(((row["F_BMC_mark8"].ToString() == "") ? "0" : row["F_BMC_mark8"].ToString()));
                totalMarkBright += markBright;
                double markSecret_ = 0.0;
                double markBright_ = 0.0;
                DataTable dataTable2 = ReportQueries.GetDataTable(globalCache, StringTable.SHhuG63R74(50258) + userNoMark3.Replace("'", "''") + StringTable.SHhuG63R74(50344));
                foreach (DataRow row2 in dataTable2.Rows)
                {
                    string shz = row2[StringTable.SHhuG63R74(11724)].ToString();
                    // Only this query prefix differs from the other writer; the suffix and the two
                    // score names match.
                    DataTable dataTable3 = ReportQueries.GetDataTable(globalCache, StringTable.SHhuG63R74(48884) + shz.Replace("'", "''") + StringTable.SHhuG63R74(49776));
                    foreach (DataRow row3 in dataTable3.Rows)
                    {
                        if (row3["F_EVALUATE_NAME"].ToString() == "得分明细")
                        {
                            markSecret_ += double.Parse((row3["F_DEFEN"].ToString() == "") ? "0" : row3["F_DEFEN"].ToString());
                        }
                        if (row3["F_EVALUATE_NAME"].ToString() == StringTable.SHhuG63R74(14948))
                        {
                            markBright_ += double.Parse((row3["F_DEFEN"].ToString() == "") ? "0" : row3["F_DEFEN"].ToString());
                        }
                    }
                }
                totalDetailSecret += markSecret_;
                totalDetailBright += markBright_;

                pdfGenerate.AddToCell2(index.ToString());
                pdfGenerate.AddToCell2_Left(tbName, 1, 1);
                // Price, F_BMC_mark6 and F_BMC_mark8 go out through plain ToString, so a price of
                // 3.125 keeps all three decimals, while the detail sum and every total are still
                // rounded to two places.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(price.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(markSecret_ + markBright_, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(markSecret.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(markBright.ToString()), 1, 1);
                index++;
            }
            pdfGenerate.AddToCell2("合计", 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalDetailSecret + totalDetailBright, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalMarkSecret, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalMarkBright, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInChapter(tb, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
