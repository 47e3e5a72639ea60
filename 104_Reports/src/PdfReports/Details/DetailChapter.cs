/*
 * Builds the detail chapter of a PDF report. One query lists the groups for the current project
 * code, and for each group a second query lists item rows. Those rows go into a 12-column table
 * whose value columns are rescaled by the group's value relative to each row's own value.
 * WriteDetailChapter opens a titled section and hands each group row to WriteEquipmentGroup.
 * WriteEquipmentGroup adds a two-column caption table and then the item table, whose header row
 * comes from CreateTableHeader. The font is set on the shared PDFGenerate object before each block
 * of cells, so these calls depend on their order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataAccess;
using ResourceStrings;

namespace PdfReports.Details
{
    /// <summary>
    /// Holds no state of its own; all output goes through the PDFGenerate instance passed in.
    /// </summary>
    internal class DetailChapter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateTableHeader(PDFGenerate o)
        {
            o.SetFont(StringResources.GetString(320), 9, 1);
            // Twelve relative widths for twelve columns, with the third column getting the most
            // room. Changing the count means changing the column count on the next line, the
            // twelve captions below and the twelve cells WriteEquipmentGroup writes per row.
            float[] widths = new float[] { 1F, 2F, 5F, 1.5F, 1.5F, 1.5F, 1.5F, 1.5F, 1.5F, 1.5F, 1.5F, 1.5F }; // length = 12
            PdfPTable pdfTable = o.CreatePDFTable(12, widths);
            // In iTextSharp, a header row repeats when the table breaks across pages.
            pdfTable.HeaderRows = 1; // header row
            // The captions must stay in this order to line up with the cells written per row in
            // WriteEquipmentGroup.
            o.AddToCell2(StringResources.GetString(328));
            o.AddToCell2(StringResources.GetString(127812));
            o.AddToCell2(StringResources.GetString(4488));
            o.AddToCell2(StringResources.GetString(1418));
            o.AddToCell2(StringResources.GetString(1184));
            o.AddToCell2(StringResources.GetString(4508));
            o.AddToCell2(StringResources.GetString(4518));
            o.AddToCell2(StringResources.GetString(4528));
            o.AddToCell2(StringResources.GetString(4538));
            o.AddToCell2(StringResources.GetString(4548));
            o.AddToCell2(StringResources.GetString(4556));
            o.AddToCell2(StringResources.GetString(4814));
            return pdfTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDetailChapter(PDFGenerate o, ElvaLio.GlobalCache cacheData)
        {
            string sFHBZ;
            decimal num, strVal4;
            string strJLDW, strVal3;
            // Single quotes in the project code are doubled so it can sit inside a quoted literal
            // of the query text, and a null code becomes an empty string. Each returned row
            // describes one group.
            DataTable dataTable = DataTableQuery.GetDataTable(cacheData, StringResources.GetString(4602) + (cacheData.strDwgcBH ?? "").Replace("'", "''") + StringResources.GetString(1790));
            // Every later caption and item table goes into this section, which is created under
            // cacheData.chap.
            Section subSection = o.CreateSection(StringResources.GetString(138406), 1, cacheData.chap);
            o.SetFont(StringResources.GetString(320), 18, 1);
            o.AddInSection(o.CreateParagraph(1, StringResources.GetString(138406)), subSection);
            foreach (DataRow dataRow2 in dataTable.Rows)
            {
                strJLDW = dataRow2[StringResources.GetString(4198)].ToString();
                sFHBZ = dataRow2[StringResources.GetString(444)].ToString();
                strVal3 = dataRow2[StringResources.GetString(1068)].ToString();
                // An empty cell is swapped for resource string 688 before conversion, because
                // Convert.ToDecimal cannot parse an empty string. Any other non-numeric text
                // throws.
                num = Convert.ToDecimal((dataRow2[StringResources.GetString(452)].ToString() == "") ? StringResources.GetString(688) : dataRow2[StringResources.GetString(452)]);
                strVal4 = Convert.ToDecimal((dataRow2[StringResources.GetString(4726)].ToString() == "") ? StringResources.GetString(688) : dataRow2[StringResources.GetString(4726)]);
                // Arguments are positional. The column-4198 value becomes strMC, which filters the
                // item query, and the column-444 value becomes strJLDW, shown in the caption. num
                // is the scaling numerator and strVal4 is the amount shown in the caption.
                WriteEquipmentGroup(o, cacheData, strJLDW, sFHBZ, strVal3, num, strVal4, subSection);
            }
            // Called once, after every group has been written into the section.
            o.NewSectionPage(subSection);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteEquipmentGroup(PDFGenerate o, ElvaLio.GlobalCache cacheData, string strMC, string strJLDW, string sFHBZ, decimal num, decimal num2, Section subSection)
        {
            // Running row number, starting at 1 and printed in the first column.
            int num3 = 1;
            o.SetFont(StringResources.GetString(320), 9);
            string sbxhmc, strMC2, strJLDW2;
            decimal num6, num8, num9, num10, num11, num12, num13, num14, num15;
            float[] widths = new float[] { 5F, 2F };
            PdfPTable pdfTable4 = o.CreatePDFTable(2, widths);
            // Four cells fill the two columns in two rows. The first row holds the project name
            // and code with strJLDW, and the second holds an empty cell and num2 rounded to two
            // places.
            o.AddToCell2_NoBoard_Left(StringResources.GetString(516) + cacheData.strDwgcMC + StringResources.GetString(84) + cacheData.strDwgcBH + StringResources.GetString(90));
            o.AddToCell2_NoBoard_Left(StringResources.GetString(134910) + strJLDW.ToString());
            o.AddToCell2_NoBoard_Left("");
            o.AddToCell2_NoBoard_Left(StringResources.GetString(134924) + PDFGenerate.ConvertJE(Math.Round(num2, 2).ToString()));
            o.AddInSection(pdfTable4, subSection);
            // The variable is reused for the item table once the caption table is in the section.
            // The header call sets a different font style, so the plain 9-point font is set again
            // afterwards.
            pdfTable4 = CreateTableHeader(o);
            o.SetFont(StringResources.GetString(320), 9);
            // Item rows are filtered by strMC and the project code, both with single quotes
            // doubled.
            DataTable dataTable = DataTableQuery.GetDataTable(cacheData, StringResources.GetString(4738) + (strMC ?? "").Replace("'", "''") + StringResources.GetString(138442) + (cacheData.strDwgcBH ?? "").Replace("'", "''") + StringResources.GetString(1790));
            foreach (DataRow dataRow2 in dataTable.Rows)
            {
                sbxhmc = dataRow2[StringResources.GetString(134964)].ToString();
                strMC2 = dataRow2[StringResources.GetString(1068)].ToString();
                strJLDW2 = dataRow2[StringResources.GetString(444)].ToString();
                num6 = Convert.ToDecimal((dataRow2[StringResources.GetString(452)].ToString() == "") ? StringResources.GetString(688) : dataRow2[StringResources.GetString(452)]);
                num8 = Convert.ToDecimal((dataRow2[StringResources.GetString(4668)].ToString() == "") ? StringResources.GetString(688) : dataRow2[StringResources.GetString(4668)]);
                num9 = Convert.ToDecimal((dataRow2[StringResources.GetString(4678)].ToString() == "") ? StringResources.GetString(688) : dataRow2[StringResources.GetString(4678)]);
                num10 = Convert.ToDecimal((dataRow2[StringResources.GetString(4688)].ToString() == "") ? StringResources.GetString(688) : dataRow2[StringResources.GetString(4688)]);
                num11 = Convert.ToDecimal((dataRow2[StringResources.GetString(4698)].ToString() == "") ? StringResources.GetString(688) : dataRow2[StringResources.GetString(4698)]);
                num12 = Convert.ToDecimal((dataRow2[StringResources.GetString(4708)].ToString() == "") ? StringResources.GetString(688) : dataRow2[StringResources.GetString(4708)]);
                num13 = Convert.ToDecimal((dataRow2[StringResources.GetString(4716)].ToString() == "") ? StringResources.GetString(688) : dataRow2[StringResources.GetString(4716)]);
                // num14 stays unscaled and its scaled value goes into num15, while the other
                // components are scaled in place.
                num14 = Convert.ToDecimal((dataRow2[StringResources.GetString(460)].ToString() == "") ? StringResources.GetString(688) : dataRow2[StringResources.GetString(460)]);
                // A zero row value would make the decimal division below throw
                // DivideByZeroException, so every scaled column is printed as zero instead.
                if (num6 == 0)
                {
                    num8 = 0;
                    num9 = 0;
                    num10 = 0;
                    num11 = 0;
                    num12 = 0;
                    num13 = 0;
                    num15 = 0;
                }
                else
                {
                    // Each component is scaled by num / num6, the group value over this row's
                    // value. With num 10, num6 4 and num8 2, num8 becomes 2 * 10 / 4 = 5.
                    num8 = num8 * num / num6;
                    num9 = num9 * num / num6;
                    num10 = num10 * num / num6;
                    num11 = num11 * num / num6;
                    num12 = num12 * num / num6;
                    num13 = num13 * num / num6;
                    num15 = num14 * num / num6;
                }
                o.AddToCell2(num3.ToString());
                o.AddToCell2(sbxhmc);
                o.AddToCell2_Left(strMC2, 1, 1);
                o.AddToCell2(strJLDW2);
                // num6 itself is printed unscaled. Math.Round on decimal rounds halves to even, so
                // 2.345 becomes 2.34 before ConvertJE.
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num6, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num8, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num9, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num10, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num11, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num12, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num13, 2).ToString()), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num15, 2).ToString()), 1, 1);
                num3++;
            }
            // The item table is added only after all its rows are filled.
            o.AddInSection(pdfTable4, subSection);
        }
    }
}
