/*
 * Builds one report section that lists each row returned for the key s.strDwgcBH, together with
 * that row's own sub-rows, in a 13-column PDF table. WriteDetailSection creates the section under
 * s.chap. It writes a heading and a line carrying s.strDwgcMC and s.strDwgcBH, then gets the table
 * and its header row from CreateDetailTable. Body cells are added through o rather than to the
 * returned table object. Because of this, the table must be created before the loop, and cells
 * must be added in exact column order, with spanned cells counted.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using ElvaLio;
namespace PdfReports.Detail
{
    internal class DetailSectionWriter
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted literal in SQL text
        /// built by concatenation. Null comes back as null, which string concatenation then treats
        /// as empty.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateDetailTable(PDFGenerate o)
        {
            o.SetFont(StringTable.Get(0), 10f, 1);
            float[] array = new float[]
            {
                1f,
                2f,
                4f,
                4f,
                3f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            // The array holds thirteen widths for thirteen columns, and the header below adds
            // exactly thirteen cells, one per column.
            PdfPTable pdfPTable = o.CreatePDFTable(13, array);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
            // table runs onto.
            pdfPTable.HeaderRows = 1;
            o.AddToCell2(StringTable.Get(8));
            o.AddToCell2(StringTable.Get(13702));
            o.AddToCell2(StringTable.Get(4014));
            o.AddToCell2(StringTable.Get(3424));
            o.AddToCell2(StringTable.Get(3412));
            o.AddToCell2(StringTable.Get(3436));
            o.AddToCell2(StringTable.Get(3444));
            o.AddToCell2(StringTable.Get(3454));
            o.AddToCell2(StringTable.Get(3464));
            o.AddToCell2(StringTable.Get(3474));
            o.AddToCell2(StringTable.Get(3484));
            o.AddToCell2(StringTable.Get(3492));
            o.AddToCell2(StringTable.Get(5970));
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDetailSection(PDFGenerate o, GlobalCache s)
        {
            // Running number printed in the first column of each parent row. It starts at 1 and
            // rises once per parent row.
            int num = 1;
            Section section = o.CreateSection(StringTable.Get(7110), 1, s.chap);
            o.SetFont(StringTable.Get(8638), 16f, 1);
            o.AddInSection(o.CreateParagraph(1, StringTable.Get(7110)), section);
            o.SetFont(StringTable.Get(8638), 12f, 1);
            Phrase phrase = o.CreatePhrase(StringTable.Get(232));
            o.SetFont(StringTable.Get(8646), 12f);
            // The heading line is a phrase in the first font followed by a chunk in the font set
            // just before it, built from the name, the key and two fixed separator strings.
            Chunk c = o.CreateChunk(s.strDwgcMC + StringTable.Get(246) + s.strDwgcBH + StringTable.Get(252));
            o.AddInSection(o.AddChunk(phrase, c), section);
            PdfPTable pdfPTable = DetailSectionWriter.CreateDetailTable(o);
            // The body font is set only after the table is built, so the header cells keep the
            // font set inside CreateDetailTable.
            o.SetFont(StringTable.Get(0), 11f);
            // Each row of this query becomes one parent entry. The key is escaped before it is
            // spliced into the SQL text.
            foreach (System.Data.DataRow dataRow in DataQueries.GetTable(s, StringTable.Get(13714) + EscapeSql(s.strDwgcBH) + StringTable.Get(13780)).Rows)
            {
                string text = dataRow[StringTable.Get(6226)].ToString();
                string text2 = dataRow[StringTable.Get(422)].ToString();
                string text3 = dataRow[StringTable.Get(6238)].ToString();
                string text4 = dataRow[StringTable.Get(708)].ToString();
                // An empty value, which is also what DBNull gives from ToString, is replaced by a
                // fixed StringTable value before double.Parse. Any other non-numeric text still
                // throws FormatException, and parsing follows the current culture.
                double num2 = double.Parse((dataRow[StringTable.Get(6840)].ToString() == "") ? StringTable.Get(408) : dataRow[StringTable.Get(6840)].ToString());
                double num3 = double.Parse((dataRow[StringTable.Get(6850)].ToString() == "") ? StringTable.Get(408) : dataRow[StringTable.Get(6850)].ToString());
                double num4 = double.Parse((dataRow[StringTable.Get(6860)].ToString() == "") ? StringTable.Get(408) : dataRow[StringTable.Get(6860)].ToString());
                double num5 = double.Parse((dataRow[StringTable.Get(6870)].ToString() == "") ? StringTable.Get(408) : dataRow[StringTable.Get(6870)].ToString());
                double num6 = double.Parse((dataRow[StringTable.Get(6880)].ToString() == "") ? StringTable.Get(408) : dataRow[StringTable.Get(6880)].ToString());
                double num7 = double.Parse((dataRow[StringTable.Get(11422)].ToString() == "") ? StringTable.Get(408) : dataRow[StringTable.Get(11422)].ToString());
                double num8 = double.Parse((dataRow[StringTable.Get(6286)].ToString() == "") ? StringTable.Get(408) : dataRow[StringTable.Get(6286)].ToString());
                // Span for the first four columns is one for the parent row plus one per sub-row;
                // for example, 2 sub-rows give a span of 3.
                int num9 = 1;
                System.Data.DataTable dataTable;
                // Sub-rows are fetched with one query per parent, filtered by both the parent's
                // first field and the section key.
                dataTable = DataQueries.GetTable(s, StringTable.Get(13804) + EscapeSql(text) + StringTable.Get(13880) + EscapeSql(s.strDwgcBH) + StringTable.Get(8724));
                num9 += dataTable.Rows.Count;
                // These four cells get num9 as their span so they stand beside the parent row and
                // all of its sub-rows. The parent row's remaining nine cells follow.
                o.AddToCell2(num.ToString(), num9, 1);
                o.AddToCell2(text, num9, 1);
                o.AddToCell2_Left(text2, num9, 1);
                o.AddToCell2_Left(text3, num9, 1);
                o.AddToCell2("");
                o.AddToCell2(text4);
                // Rounding to two digits uses the default to-even rule, so 0.125 becomes 0.12,
                // before the text goes to ConvertJE.
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num4, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num6, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num7, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num8, 2).ToString()), 1, 1);
                // Each sub-row fills only the nine columns not covered by the spanned first four
                // cells: two text cells, six amounts, and a blank for the seventh amount column.
                foreach (System.Data.DataRow dataRow2 in dataTable.Rows)
                {
                    string text5 = dataRow2[StringTable.Get(13908)].ToString();
                    string text6 = dataRow2[StringTable.Get(708)].ToString();
                    double num10 = double.Parse((dataRow2[StringTable.Get(6840)].ToString() == "") ? StringTable.Get(408) : dataRow2[StringTable.Get(6840)].ToString());
                    double num11 = double.Parse((dataRow2[StringTable.Get(6850)].ToString() == "") ? StringTable.Get(408) : dataRow2[StringTable.Get(6850)].ToString());
                    double num12 = double.Parse((dataRow2[StringTable.Get(6860)].ToString() == "") ? StringTable.Get(408) : dataRow2[StringTable.Get(6860)].ToString());
                    double num13 = double.Parse((dataRow2[StringTable.Get(6870)].ToString() == "") ? StringTable.Get(408) : dataRow2[StringTable.Get(6870)].ToString());
                    double num14 = double.Parse((dataRow2[StringTable.Get(6880)].ToString() == "") ? StringTable.Get(408) : dataRow2[StringTable.Get(6880)].ToString());
                    double num15 = double.Parse((dataRow2[StringTable.Get(11422)].ToString() == "") ? StringTable.Get(408) : dataRow2[StringTable.Get(11422)].ToString());
                    o.AddToCell2_Left(text5, 1, 1);
                    o.AddToCell2(text6);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num10, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num11, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num12, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num13, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num14, 2).ToString()), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num15, 2).ToString()), 1, 1);
                    // This blank fills the thirteenth column. Without it, every later cell would
                    // shift one column to the left.
                    o.AddToCell2("");
                }
                num++;
            }
            // The table is placed in the section only after all rows are added, and NewSectionPage
            // is then called for that section.
            o.AddInSection(pdfPTable, section);
            o.NewSectionPage(section);
        }
    }
}
