/*
 * Builds two report sections from the same query rows keyed by s.strDwgcBH: a three-column listing
 * and a five-column listing that ends with a total line. Each row's category field decides its
 * layout. Two fixed category values print the category text itself with no amount, and any other
 * row prints a prefixed name and its rounded amount. In the totals section, one further category
 * value is summed into the closing total and prints no row. Both writers create the section under
 * s.chap, write a heading and a name/key line, and build the header through their table helper.
 * They then add cells through o, so the cells must be added in column order.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using ElvaLio;
namespace PdfReports.Summary
{
    internal class SummarySectionWriter
    {
        /// <summary>
        /// Doubles each single quote so the key can be spliced into a quoted SQL literal; null
        /// stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateSummaryTable(PDFGenerate o)
        {
            o.SetFont(StringTable.Get(0), 9f, 1);
            float[] array = new float[]
            {
                1f,
                5f,
                2f
            };
            PdfPTable pdfPTable = o.CreatePDFTable(3, array);
            // Repeats the header row on every page the table spans.
            pdfPTable.HeaderRows = 1;
            o.AddToCell2(StringTable.Get(8));
            o.AddToCell2(StringTable.Get(4014));
            o.AddToCell2(StringTable.Get(4052));
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSummarySection(PDFGenerate o, GlobalCache s)
        {
            Section section = o.CreateSection(StringTable.Get(14298), 1, s.chap);
            o.SetFont(StringTable.Get(0), 18f, 1);
            o.AddInSection(o.CreateParagraph(1, StringTable.Get(14298)), section);
            // The phrase and the chunk both use this 9-point font, set once before either is
            // created.
            o.SetFont(StringTable.Get(0), 9f);
            Phrase phrase = o.CreatePhrase(StringTable.Get(232));
            Chunk c = o.CreateChunk(s.strDwgcMC + StringTable.Get(246) + s.strDwgcBH + StringTable.Get(252));
            o.AddInSection(o.AddChunk(phrase, c), section);
            PdfPTable pdfPTable = SummarySectionWriter.CreateSummaryTable(o);
            o.SetFont(StringTable.Get(0), 9f);
            // Uses the same query text as WriteTotalsSection, so both sections list the same rows
            // in the same order.
            foreach (System.Data.DataRow dataRow in DataQueries.GetTable(s, StringTable.Get(14320) + EscapeSql(s.strDwgcBH) + StringTable.Get(8250)).Rows)
            {
                // Every branch adds exactly three cells, which keeps each row aligned with the
                // three columns.
                if (dataRow[StringTable.Get(8280)].ToString() == StringTable.Get(504))
                {
                    string text = StringTable.Get(504);
                    string text2 = dataRow[StringTable.Get(422)].ToString();
                    o.AddToCell2(text);
                    o.AddToCell2_Left(text2, 1, 1);
                    o.AddToCell2_Right("", 1, 1);
                }
                else if (dataRow[StringTable.Get(8280)].ToString() == StringTable.Get(4898))
                {
                    string text = StringTable.Get(4898);
                    string text2 = dataRow[StringTable.Get(422)].ToString();
                    o.AddToCell2(text);
                    o.AddToCell2_Left(text2, 1, 1);
                    o.AddToCell2_Right("", 1, 1);
                }
                else
                {
                    // Other rows get a blank first cell, the name prefixed with a fixed string,
                    // and an amount rounded with the default to-even rule.
                    string text2 = StringTable.Get(4890) + dataRow[StringTable.Get(422)].ToString();
                    string text = "";
                    // A blank amount is replaced by a fixed StringTable value before parsing.
                    // Non-numeric text still throws FormatException.
                    double num = double.Parse((dataRow[StringTable.Get(4302)].ToString() == "") ? StringTable.Get(408) : dataRow[StringTable.Get(4302)].ToString());
                    o.AddToCell2(text);
                    o.AddToCell2_Left(text2, 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2).ToString()), 1, 1);
                }
            }
            o.AddInSection(pdfPTable, section);
            o.NewSectionPage(section);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTotalsTable(PDFGenerate o)
        {
            o.SetFont(StringTable.Get(0), 9f, 1);
            float[] array = new float[]
            {
                2f,
                3f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = o.CreatePDFTable(5, array);
            pdfPTable.HeaderRows = 1;
            o.AddToCell2(StringTable.Get(8));
            o.AddToCell2(StringTable.Get(4014));
            o.AddToCell2(StringTable.Get(546));
            o.AddToCell2(StringTable.Get(4052));
            o.AddToCell2(StringTable.Get(90));
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteTotalsSection(PDFGenerate o, GlobalCache s)
        {
            // Running total of the rows that match the third category test. It starts at zero, so
            // with no such rows the closing line shows zero.
            double num = 0.0;
            Section section = o.CreateSection(StringTable.Get(14386), 1, s.chap);
            o.SetFont(StringTable.Get(0), 18f, 1);
            o.AddInSection(o.CreateParagraph(1, StringTable.Get(14386)), section);
            o.SetFont(StringTable.Get(0), 9f);
            Phrase phrase = o.CreatePhrase(StringTable.Get(232));
            Chunk c = o.CreateChunk(s.strDwgcMC + StringTable.Get(246) + s.strDwgcBH + StringTable.Get(252));
            o.AddInSection(o.AddChunk(phrase, c), section);
            PdfPTable pdfPTable = SummarySectionWriter.CreateTotalsTable(o);
            o.SetFont(StringTable.Get(0), 9f);
            foreach (System.Data.DataRow dataRow in DataQueries.GetTable(s, StringTable.Get(14320) + EscapeSql(s.strDwgcBH) + StringTable.Get(8250)).Rows)
            {
                // Each printed branch adds five cells: label, name, a blank, an amount or a blank,
                // and the field read into text3.
                if (dataRow[StringTable.Get(8280)].ToString() == StringTable.Get(504))
                {
                    string text = StringTable.Get(504);
                    string text2 = dataRow[StringTable.Get(422)].ToString();
                    string text3 = dataRow[StringTable.Get(474)].ToString();
                    o.AddToCell2(text);
                    o.AddToCell2_Left(text2, 1, 1);
                    o.AddToCell2("");
                    o.AddToCell2_Right("", 1, 1);
                    o.AddToCell2_Left(text3, 1, 1);
                }
                else if (dataRow[StringTable.Get(8280)].ToString() == StringTable.Get(4898))
                {
                    string text = StringTable.Get(4898);
                    string text2 = dataRow[StringTable.Get(422)].ToString();
                    string text3 = dataRow[StringTable.Get(474)].ToString();
                    o.AddToCell2(text);
                    o.AddToCell2_Left(text2, 1, 1);
                    o.AddToCell2("");
                    o.AddToCell2_Right("", 1, 1);
                    o.AddToCell2_Left(text3, 1, 1);
                }
                else if (dataRow[StringTable.Get(8280)].ToString() == StringTable.Get(5124))
                {
                    // Rows in this category add no cells. Their amount only goes into num, so they
                    // appear solely in the closing total.
                    double num2 = double.Parse((dataRow[StringTable.Get(4302)].ToString() == "") ? StringTable.Get(408) : dataRow[StringTable.Get(4302)].ToString());
                    num += num2;
                }
                else
                {
                    string text2 = StringTable.Get(4890) + dataRow[StringTable.Get(422)].ToString();
                    string text = "";
                    string text3 = dataRow[StringTable.Get(474)].ToString();
                    double num3 = double.Parse((dataRow[StringTable.Get(4302)].ToString() == "") ? StringTable.Get(408) : dataRow[StringTable.Get(4302)].ToString());
                    o.AddToCell2(text);
                    o.AddToCell2_Left(text2, 1, 1);
                    o.AddToCell2("");
                    // Rounds away from zero, unlike the summary section, so 0.125 becomes 0.13
                    // here but 0.12 there.
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    o.AddToCell2_Left(text3, 1, 1);
                }
            }
            // The closing label spans three columns, so with the total and one trailing blank the
            // last row fills all five columns.
            o.AddToCell2(StringTable.Get(14414), 1, 3);
            // The total is rounded away from zero only once, after summing, so the unrounded
            // amounts are what get added up.
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            o.AddToCell2("");
            o.AddInSection(pdfPTable, section);
            o.NewSectionPage(section);
        }
    }
}
