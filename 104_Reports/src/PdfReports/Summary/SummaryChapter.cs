/*
 * Writes the summary chapter of a PDF report: a titled section, a line naming the project, and a
 * nine-column table ending in a totals row. The table has one line per row of a query on the
 * project code. WriteSummaryChapter drives the work. CreateTableHeader builds the header with a
 * three-column block nested under a shared caption. FormatAmount and FormatQuantity turn numbers
 * into display strings. Rows flagged as separators show only their name and are left out of the
 * numbering and totals.
 */
using System;
using System.Data;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using DataAccess;
using ResourceStrings;

namespace PdfReports.Summary
{
    internal class SummaryChapter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateTableHeader(PDFGenerate o)
        {
            o.SetFont(StringResources.GetString(320), 9, 1);
            // Nine widths for nine columns: six direct captions plus the nested table spanning
            // three columns make nine.
            float[] widths = new float[] { 1F, 4F, 4F, 4F, 2F, 2F, 2F, 2F, 2F }; // length = 9
            PdfPTable pdfTable = o.CreatePDFTable(9, widths);
            pdfTable.HeaderRows = 1; // header row
            o.AddToCell2(StringResources.GetString(328));
            o.AddToCell2(StringResources.GetString(336));
            o.AddToCell2(StringResources.GetString(598));
            o.AddToCell2(StringResources.GetString(137584));
            o.AddToCell2(StringResources.GetString(360));
            o.AddToCell2(StringResources.GetString(372));
            // The inner table has three columns. Its first cell spans all three and holds the
            // shared caption, and the next three cells form a second row under it.
            widths = new float[] { 2F, 2F, 2F };
            PdfPTable pdfTable2 = o.CreatePDFTable(widths);
            pdfTable2.AddCell(o.CreateCell2(StringResources.GetString(610), 1, 3));
            pdfTable2.AddCell(o.CreateCell2(StringResources.GetString(4054)));
            pdfTable2.AddCell(o.CreateCell2(StringResources.GetString(4066)));
            pdfTable2.AddCell(o.CreateCell2(StringResources.GetString(134588)));
            // A column span of 3 lets the nested table fill the last three columns of the header
            // row.
            o.AddToCell2(pdfTable2, 1, 3);
            return pdfTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static string FormatAmount(string orgn)
        {
            try
            {
                decimal num2 = Convert.ToDecimal(orgn);
                // Zero amounts print as an empty cell rather than a formatted zero.
                if (num2 == 0)
                {
                    return "";
                }
                // Math.Round on decimal rounds halves to even, so 12.345 becomes 12.34 before
                // formatting with resource format 5990.
                num2 = System.Math.Round(num2, 2);
                return num2.ToString(StringResources.GetString(5990));
            }
            catch
            {
                // Text that Convert.ToDecimal rejects, such as the exponent notation
                // double.ToString can produce, is returned unchanged.
                return orgn;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static string FormatQuantity(string orgn)
        {
            try
            {
                decimal num2 = Convert.ToDecimal(orgn);
                // Unlike FormatAmount, zero is not blanked. Three decimals are kept, with halves
                // rounded to even.
                num2 = System.Math.Round(num2, 3);
                return num2.ToString(StringResources.GetString(129986));
            }
            catch
            {
                return orgn;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSummaryChapter(PDFGenerate o, ElvaLio.GlobalCache cacheData)
        {
            int num = 1; // row number
            string strMC, strJLDW, strSBXHMC, strFHBZ;
            double istrVal, istrVal2, istrVal3, istrVal4;
            // num2 and num3 accumulate the two totals printed in the last row.
            double num2 = 0.0;
            double num3 = 0.0;
            Section subSection = o.CreateSection(StringResources.GetString(4124), 1, cacheData.chap);
            o.SetFont(StringResources.GetString(320), 18, 1);
            o.AddInSection(o.CreateParagraph(1, StringResources.GetString(4124)), subSection);
            o.SetFont(StringResources.GetString(320), 9);
            Phrase content = o.CreatePhrase(StringResources.GetString(516));
            Chunk content2 = o.CreateChunk(cacheData.strDwgcMC + StringResources.GetString(84) + cacheData.strDwgcBH + StringResources.GetString(90));
            o.AddInSection(o.AddChunk(content, content2), subSection);
            PdfPTable pdfTable4 = CreateTableHeader(o);
            o.SetFont(StringResources.GetString(320), 9);
            // The project code has its single quotes doubled before being placed in the query.
            // Each returned row becomes one table line.
            DataTable dataTable = DataTableQuery.GetDataTable(cacheData, StringResources.GetString(4234) + (cacheData.strDwgcBH ?? "").Replace("'", "''") + StringResources.GetString(1512));
            foreach (DataRow dataRow2 in dataTable.Rows)
            {
                strSBXHMC = dataRow2[StringResources.GetString(4198)].ToString();
                strMC = dataRow2[StringResources.GetString(1068)].ToString();
                strJLDW = dataRow2[StringResources.GetString(4210)].ToString();
                strFHBZ = dataRow2[StringResources.GetString(444)].ToString();
                // Empty cells are replaced by resource string 688 before double.Parse.
                // double.Parse reads the text with the current culture and throws on anything it
                // cannot parse.
                istrVal = double.Parse((dataRow2[StringResources.GetString(452)].ToString() == "") ? StringResources.GetString(688) : dataRow2[StringResources.GetString(452)].ToString());
                istrVal2 = double.Parse((dataRow2[StringResources.GetString(4726)].ToString() == "") ? StringResources.GetString(688) : dataRow2[StringResources.GetString(4726)].ToString());
                istrVal4 = double.Parse((dataRow2[StringResources.GetString(8920)].ToString() == "") ? StringResources.GetString(688) : dataRow2[StringResources.GetString(8920)].ToString());
                istrVal3 = double.Parse((dataRow2[StringResources.GetString(4668)].ToString() == "") ? StringResources.GetString(688) : dataRow2[StringResources.GetString(4668)].ToString());
                // Rows whose column 4302 equals resource 4310 are written as separators: nine
                // cells with only the name filled. The continue then skips the row number and both
                // totals.
                if (dataRow2[StringResources.GetString(4302)].ToString() == StringResources.GetString(4310))
                {
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2_Left(strMC, 1, 1);
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    continue;
                }
                o.AddToCell2(num.ToString());
                o.AddToCell2(strSBXHMC);
                o.AddToCell2_Left(strMC, 1, 1);
                o.AddToCell2_Left(strJLDW, 1, 1);
                o.AddToCell2_Left(strFHBZ, 1, 1);
                // Columns six to nine show istrVal to three places, istrVal2 through
                // FormatQuantity, istrVal4 through FormatAmount, and the product istrVal3 *
                // istrVal to two places. The product rounds halves away from zero, so 3 * 0.125 =
                // 0.375 shows as 0.38.
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(istrVal, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                o.AddToCell2_Right(FormatQuantity(istrVal2.ToString()), 1, 1);
                o.AddToCell2_Right(FormatAmount(istrVal4.ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(istrVal3 * istrVal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // Totals add unrounded values, so the product total can differ from the sum of the
                // printed cells. Two rows of 0.125 each print 0.13, yet their total prints as
                // 0.25.
                num2 += istrVal4;
                num3 += istrVal3 * istrVal;
                num++;
            }
            // The caption spans seven columns, leaving the last two for the totals under the
            // amount and product columns.
            o.AddToCell2(StringResources.GetString(1134), 1, 7);
            o.AddToCell2_Right(FormatAmount(num2.ToString()), 1, 1);
            o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            o.AddInSection(pdfTable4, subSection);
            // Called once, after the finished table has been added to the section.
            o.NewSectionPage(subSection);
        }
    }
}
