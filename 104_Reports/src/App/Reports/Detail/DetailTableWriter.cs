/*
 * Builds one PDF section that lists database query rows as a nine-column table. WriteDetailSection
 * creates a titled section and a caption from globalCache.strDwgcMC and strDwgcBH, gets the header
 * table from CreateHeaderTable, then queries rows filtered by strDwgcBH and writes nine cells per
 * row, numbering rows from 1. Three numeric columns are rounded to three, three and two places;
 * the last two go through FormatThreeDecimals and FormatTwoDecimals, which return the input text
 * when conversion fails. The table is placed in the section only after all rows are written, and
 * then NewSectionPage is called.
 */
using System;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Data;
using iTextSharp.text;
using log4net;
using ElvaLio;
using Resources;
using DataAccess;

namespace App.Reports.Detail
{
    internal class DetailTableWriter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 9f, 1);
            // Nine widths, one for each header cell added below and for each cell a body row
            // writes; the third column's entry of 3 is six times the first column's 0.5.
            float[] array = new float[9] { 0.5f, 1f, 3f, 2f, 1f, 1f, 1f, 1f, 1f };
            PdfPTable pdft = pdfGenerate.CreatePDFTable(9, array);
            // Marks the first row as the header, so iTextSharp repeats it at the top of each page
            // the table spans.
            pdft.HeaderRows = 1;
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(328));
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(1550));
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(1382));
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(1394));
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(1418));
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(1184));
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(139478));
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(139494));
            pdfGenerate.AddToCell2(StringTable.kuuppCnvBT(412));
            return pdft;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string FormatTwoDecimals(string value)
        {
            try
            {
                // Convert.ToDecimal parses using the current culture. Math.Round on a decimal with
                // no rounding mode rounds midpoints to even, so 2.345 becomes 2.34 and 2.355
                // becomes 2.36.
                decimal num = Convert.ToDecimal(value);
                num = Math.Round(num, 2);
                return num.ToString(StringTable.kuuppCnvBT(5990));
            }
            catch
            {
                // Any conversion failure, such as non-numeric text or a value too large for
                // decimal, returns the input unchanged instead of throwing.
                return value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string FormatThreeDecimals(string value)
        {
            try
            {
                decimal num = Convert.ToDecimal(value);
                // This works like FormatTwoDecimals but keeps three places, still rounding
                // midpoints to even: 1.0005 becomes 1.000 and 1.0015 becomes 1.002.
                num = Math.Round(num, 3);
                return num.ToString(StringTable.kuuppCnvBT(130122));
            }
            catch
            {
                return value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDetailSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The row counter fills the first column. It starts at 1 and goes up by one for each
            // data row, whatever the row holds.
            int num = 1;
            Section section = pdfGenerate.CreateSection(StringTable.kuuppCnvBT(139436), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.kuuppCnvBT(139436)), section);
            pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase(StringTable.kuuppCnvBT(516));
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.kuuppCnvBT(84) + globalCache.strDwgcBH + StringTable.kuuppCnvBT(90));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdft = CreateHeaderTable(pdfGenerate);
            // Makes the 9-point call without the third argument again, after CreateHeaderTable's
            // styled call and before any body cells are added.
            pdfGenerate.SetFont(StringTable.kuuppCnvBT(320), 9f);
            // strDwgcBH goes between two fixed query fragments. A null becomes empty, and each
            // single quote is doubled, which is how a quote is written inside a SQL string
            // literal.
            DataTable dataTable = DataQuery.GetDataTable(globalCache, StringTable.kuuppCnvBT(1720) + (globalCache.strDwgcBH ?? "").Replace("'", "''") + StringTable.kuuppCnvBT(1512));
            
            foreach (DataRow dataRow in dataTable.Rows)
            {
                string text = dataRow[StringTable.kuuppCnvBT(4190)].ToString();
                string text2 = dataRow[StringTable.kuuppCnvBT(1068)].ToString();
                string text3 = dataRow[StringTable.kuuppCnvBT(444)].ToString();
                string text4 = dataRow[StringTable.kuuppCnvBT(1082)].ToString();
                // A DBNull or empty cell turns into an empty string, which is replaced by a fixed
                // table string before double.Parse. Any other non-numeric text throws out of this
                // method.
                double num2 = double.Parse((dataRow[StringTable.kuuppCnvBT(452)].ToString() == "") ? StringTable.kuuppCnvBT(688) : dataRow[StringTable.kuuppCnvBT(452)].ToString());
                double num3 = double.Parse((dataRow[StringTable.kuuppCnvBT(460)].ToString() == "") ? StringTable.kuuppCnvBT(688) : dataRow[StringTable.kuuppCnvBT(460)].ToString());
                double num4 = double.Parse((dataRow[StringTable.kuuppCnvBT(468)].ToString() == "") ? StringTable.kuuppCnvBT(688) : dataRow[StringTable.kuuppCnvBT(468)].ToString());
                // Cells follow the header order: counter, text, text2, text4, text3, then the
                // three numbers, and finally an empty ninth cell.
                pdfGenerate.AddToCell2(num.ToString());
                pdfGenerate.AddToCell2(text);
                pdfGenerate.AddToCell2_Left(text2, 1, 1);
                pdfGenerate.AddToCell2_Left(text4, 1, 1);
                pdfGenerate.AddToCell2(text3);
                // Only num2 is rounded away from zero here. num3 and num4 are rounded to even
                // inside their helpers, after a trip through double-to-string conversion.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(FormatThreeDecimals(num3.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(FormatTwoDecimals(num4.ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
                num++;
            }

            pdfGenerate.AddInSection(pdft, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
