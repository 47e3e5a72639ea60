/*
 * Builds a PDF section that lists each group of a project together with its detail rows and
 * per-unit cost breakdown. GenerateProjectSections queries the groups for the project code held in
 * the cache, adds a titled section, and calls WriteSectionDetails for each group row.
 * WriteSectionDetails writes a two-column summary table, then a twelve-column detail table filled
 * from a second query keyed by that group's pack id. The cell-adding calls take no table argument,
 * so every table's cells are added right after it is created and before the next table is made.
 * Empty database fields fall back to a fixed resource string before decimal conversion.
 */
using System;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.SqlClient;
using Alvorio.ZTB.Core;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Reports.Sections
{
    class SectionReport
    {
        /// <summary>
        /// Creates the twelve-column detail table and fills its header row. It returns with the
        /// bold 9-point font still set, so callers must reset the font before adding data cells.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable CreateDetailHeaderTable(PDFGenerate perf)
        {
            perf.SetFont(ResourceStrings.StringResources.KbVRRKVRGU(320), 9, Font.BOLD);
            // These are relative widths: 1 + 2 + 5 + nine times 1.5 gives 21.5, so the third
            // column gets 5/21.5, about 23% of the table, and each of the last nine columns gets
            // about 7%.
            float[] w = new float[] { 1, 2, 5, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f };
            PdfPTable tableSum = perf.CreatePDFTable(12, w); ;

            // There are exactly twelve header cells, one per column, so the data rows that follow
            // start on a fresh row.
            perf.AddToCell2(ResourceStrings.StringResources.KbVRRKVRGU(328));
            perf.AddToCell2(ResourceStrings.StringResources.KbVRRKVRGU(127812));
            perf.AddToCell2(ResourceStrings.StringResources.KbVRRKVRGU(4488));
            perf.AddToCell2(ResourceStrings.StringResources.KbVRRKVRGU(1418));
            perf.AddToCell2(ResourceStrings.StringResources.KbVRRKVRGU(1184));
            perf.AddToCell2(ResourceStrings.StringResources.KbVRRKVRGU(4508));
            perf.AddToCell2(ResourceStrings.StringResources.KbVRRKVRGU(4518));
            perf.AddToCell2(ResourceStrings.StringResources.KbVRRKVRGU(4528));
            perf.AddToCell2(ResourceStrings.StringResources.KbVRRKVRGU(4538));
            perf.AddToCell2(ResourceStrings.StringResources.KbVRRKVRGU(4548));
            perf.AddToCell2(ResourceStrings.StringResources.KbVRRKVRGU(4556));
            perf.AddToCell2(ResourceStrings.StringResources.KbVRRKVRGU(4814));

            return tableSum;
        }

        /// <summary>
        /// Writes the whole section: its title paragraph, then one summary-plus-detail block per
        /// group row returned by the query. Groups appear in the query's row order, and an empty
        /// result leaves only the title.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GenerateProjectSections(PDFGenerate pdfOper, ElvaLio.GlobalCache cache)
        {
            string groupName, groupCode;
            decimal quantity = 0, total = 0, packId = 0;
            string groupAmount;
            // Single quotes in the project code are doubled so the value stays inside a quoted
            // literal in the query text. A null code becomes an empty string rather than throwing.
            DataTable dataListGroup = DataAccess.DataTableQuery.GetDataTable(cache, ResourceStrings.StringResources.KbVRRKVRGU(3602) + (cache.strDwgcBH ?? "").Replace("'", "''") + ResourceStrings.StringResources.KbVRRKVRGU(134840));
            Section sech = pdfOper.CreateSection(ResourceStrings.StringResources.KbVRRKVRGU(134868), 1, cache.chap);
            pdfOper.SetFont(ResourceStrings.StringResources.KbVRRKVRGU(320), 18, Font.BOLD);
            pdfOper.AddInSection(pdfOper.CreateParagraph(Element.ALIGN_CENTER, ResourceStrings.StringResources.KbVRRKVRGU(134868)), sech);

            foreach (DataRow drGroup in dataListGroup.Rows)
            {
                // A database null renders as "" through ToString, so null and empty fields both
                // take the resource fallback string instead of being passed to Convert.ToDecimal.
                packId = Convert.ToDecimal(drGroup[ResourceStrings.StringResources.KbVRRKVRGU(134894)].ToString() == "" ? ResourceStrings.StringResources.KbVRRKVRGU(688) : drGroup[ResourceStrings.StringResources.KbVRRKVRGU(134894)].ToString());
                groupName = drGroup[ResourceStrings.StringResources.KbVRRKVRGU(1060)].ToString();
                groupCode = drGroup[ResourceStrings.StringResources.KbVRRKVRGU(444)].ToString();
                groupAmount = drGroup[ResourceStrings.StringResources.KbVRRKVRGU(1068)].ToString();
                quantity = Convert.ToDecimal(drGroup[ResourceStrings.StringResources.KbVRRKVRGU(452)].ToString() == "" ? ResourceStrings.StringResources.KbVRRKVRGU(688) : drGroup[ResourceStrings.StringResources.KbVRRKVRGU(452)].ToString());

                total = Convert.ToDecimal(drGroup[ResourceStrings.StringResources.KbVRRKVRGU(4726)].ToString() == "" ? ResourceStrings.StringResources.KbVRRKVRGU(688) : drGroup[ResourceStrings.StringResources.KbVRRKVRGU(4726)].ToString());
                WriteSectionDetails(pdfOper, cache, packId, groupCode, groupName, groupAmount, quantity, total, sech);
            }
            // A new page is started only once, after all groups have been written.
            pdfOper.NewSectionPage(sech);
        }

        /// <summary>
        /// Writes one group's block into sSection: a summary table with the project name and code,
        /// the group code and the rounded total, followed by the detail table for rows matching
        /// lastpackidlast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteSectionDetails(PDFGenerate pdfOper, ElvaLio.GlobalCache cache, decimal lastpackidlast, string gcbdbhlast, string yyylast, string jeAllast, decimal quantityLast, decimal totalLast, Section sSection)
        {
            pdfOper.SetFont(ResourceStrings.StringResources.KbVRRKVRGU(320), 9);
            float[] widths2 = new float[] { 5, 2 };

            PdfPTable tableSum = pdfOper.CreatePDFTable(2, widths2);
            pdfOper.AddToCell2_NoBoard_Left(ResourceStrings.StringResources.KbVRRKVRGU(516) + cache.strDwgcMC + ResourceStrings.StringResources.KbVRRKVRGU(84) + cache.strDwgcBH + ResourceStrings.StringResources.KbVRRKVRGU(90));

            pdfOper.AddToCell2_NoBoard_Left(ResourceStrings.StringResources.KbVRRKVRGU(134910) + gcbdbhlast.ToString());
            // This blank cell makes the four cells form two full rows of the two-column table.
            pdfOper.AddToCell2_NoBoard_Left("");
            // The total is rounded to two decimal places before it is formatted by ConvertJE.
            pdfOper.AddToCell2_NoBoard_Left(ResourceStrings.StringResources.KbVRRKVRGU(134924) + Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(totalLast, 2).ToString()));
            pdfOper.AddInSection(tableSum, sSection);

            tableSum = CreateDetailHeaderTable(pdfOper);
            // The header builder left the font bold, so it is reset to regular 9-point for the
            // data rows.
            pdfOper.SetFont(ResourceStrings.StringResources.KbVRRKVRGU(320), 9);
            int rowIndex = 1;
            string detailCode, detailName, detailUnit;
            decimal detailQuantity = 0;
            decimal cost1 = 0, cost2 = 0, cost3 = 0, cost4 = 0, cost5 = 0, cost6 = 0;
            decimal unitTotal = 0;
            decimal unit1 = 0, unit2 = 0, unit3 = 0, unit4 = 0, unit5 = 0, unit6 = 0;
            // The detail rows are selected by the group's pack id and the escaped project code.
            DataTable dataList2 = DataAccess.DataTableQuery.GetDataTable(cache, ResourceStrings.StringResources.KbVRRKVRGU(134724) + lastpackidlast.ToString() + ResourceStrings.StringResources.KbVRRKVRGU(134938) + (cache.strDwgcBH ?? "").Replace("'", "''") + ResourceStrings.StringResources.KbVRRKVRGU(1790));

            foreach (DataRow dr in dataList2.Rows)
            {
                detailCode = dr[ResourceStrings.StringResources.KbVRRKVRGU(134964)].ToString();
                detailName = dr[ResourceStrings.StringResources.KbVRRKVRGU(1068)].ToString();
                detailUnit = dr[ResourceStrings.StringResources.KbVRRKVRGU(444)].ToString();
                detailQuantity = Convert.ToDecimal(dr[ResourceStrings.StringResources.KbVRRKVRGU(452)].ToString() == "" ? ResourceStrings.StringResources.KbVRRKVRGU(688) : dr[ResourceStrings.StringResources.KbVRRKVRGU(452)]);
                cost1 = Convert.ToDecimal(dr[ResourceStrings.StringResources.KbVRRKVRGU(4668)].ToString() == "" ? ResourceStrings.StringResources.KbVRRKVRGU(688) : dr[ResourceStrings.StringResources.KbVRRKVRGU(4668)]);
                cost2 = Convert.ToDecimal(dr[ResourceStrings.StringResources.KbVRRKVRGU(4678)].ToString() == "" ? ResourceStrings.StringResources.KbVRRKVRGU(688) : dr[ResourceStrings.StringResources.KbVRRKVRGU(4678)]);
                cost3 = Convert.ToDecimal(dr[ResourceStrings.StringResources.KbVRRKVRGU(4688)].ToString() == "" ? ResourceStrings.StringResources.KbVRRKVRGU(688) : dr[ResourceStrings.StringResources.KbVRRKVRGU(4688)]);
                cost4 = Convert.ToDecimal(dr[ResourceStrings.StringResources.KbVRRKVRGU(4698)].ToString() == "" ? ResourceStrings.StringResources.KbVRRKVRGU(688) : dr[ResourceStrings.StringResources.KbVRRKVRGU(4698)]);
                cost5 = Convert.ToDecimal(dr[ResourceStrings.StringResources.KbVRRKVRGU(4708)].ToString() == "" ? ResourceStrings.StringResources.KbVRRKVRGU(688) : dr[ResourceStrings.StringResources.KbVRRKVRGU(4708)]);
                cost6 = Convert.ToDecimal(dr[ResourceStrings.StringResources.KbVRRKVRGU(4716)].ToString() == "" ? ResourceStrings.StringResources.KbVRRKVRGU(688) : dr[ResourceStrings.StringResources.KbVRRKVRGU(4716)]);
                // A zero quantity gives zero unit costs instead of dividing by zero. For example,
                // cost1 = 150 with quantity 4 gives unit1 = 37.5.
                if (detailQuantity != 0)
                {
                    unit1 = cost1 / detailQuantity;
                    unit2 = cost2 / detailQuantity;
                    unit3 = cost3 / detailQuantity;
                    unit4 = cost4 / detailQuantity;
                    unit5 = cost5 / detailQuantity;
                    unit6 = cost6 / detailQuantity;
                }
                else
                {
                    unit1 = 0;
                    unit2 = 0;
                    unit3 = 0;
                    unit4 = 0;
                    unit5 = 0;
                    unit6 = 0;
                }

                // The unit total sums the unrounded unit costs, so it can differ from the sum of
                // the rounded figures shown. With three units of 1/3, each displays 0.33, while
                // the total is cut to 0.999 and displays as 1.00.
                unitTotal = unit1 + unit2 + unit3 + unit4 + unit5 + unit6;
                // The decimal text is split at '.' so that its fractional digits can be truncated
                // rather than rounded.
                string[] strJe = unitTotal.ToString().Split('.');
                // When the text has no '.', as for a whole number or a culture with another
                // separator, the value is converted back from its own text and stays unchanged.
                if (strJe.Length < 2)
                {
                    unitTotal = Convert.ToDecimal(unitTotal.ToString() == "" ? ResourceStrings.StringResources.KbVRRKVRGU(688) : unitTotal.ToString());
                }
                else
                {
                    string xiaoShuBuFen = strJe[1];
                    // Only the first three fractional digits are kept. For example, 12.34567
                    // becomes 12.345 before the two-place rounding at display.
                    if (xiaoShuBuFen.Length > 3)
                    {
                        xiaoShuBuFen = xiaoShuBuFen.Substring(0, 3);
                    }
                    xiaoShuBuFen = strJe[0] + ResourceStrings.StringResources.KbVRRKVRGU(9282) + xiaoShuBuFen;
                    unitTotal = Convert.ToDecimal(xiaoShuBuFen == "" ? ResourceStrings.StringResources.KbVRRKVRGU(688) : xiaoShuBuFen);
                }

                // Each data row adds exactly twelve cells to match the header's columns: a running
                // index from 1, code, name, unit, quantity, the six unit costs and their total.
                pdfOper.AddToCell2(rowIndex.ToString());
                pdfOper.AddToCell2(detailCode);
                pdfOper.AddToCell2_Left(detailName, 1, 1);
                pdfOper.AddToCell2(detailUnit);
                pdfOper.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(detailQuantity, 2).ToString()), 1, 1);
                pdfOper.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(unit1, 2).ToString()), 1, 1);
                pdfOper.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(unit2, 2).ToString()), 1, 1);
                pdfOper.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(unit3, 2).ToString()), 1, 1);
                pdfOper.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(unit4, 2).ToString()), 1, 1);
                pdfOper.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(unit5, 2).ToString()), 1, 1);
                pdfOper.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(unit6, 2).ToString()), 1, 1);
                pdfOper.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(unitTotal, 2).ToString()), 1, 1);
                rowIndex++;
            }

            // The detail table is added to the section only after all rows are filled. If the
            // query returns no rows, the table holds only its header.
            pdfOper.AddInSection(tableSum, sSection);
        }
    }
}
