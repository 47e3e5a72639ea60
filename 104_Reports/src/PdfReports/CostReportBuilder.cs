/*
 * Builds one PDF section that summarises a project segment's costs in a four-column table, for the
 * segment whose code is cache.strDwgcBH. Both public methods follow the same path: open a section
 * with a title and a project-name line, start the table through CreateTotalsTable, run filtered
 * queries through DrawingDataAccess.GetDataTable to build four running totals, then write one
 * block of summary rows per LIST row, attach the table to the section and call NewSectionPage. All
 * cells go through the pdf object, so its current font is shared state and the order of AddToCell2
 * calls decides each cell's column. The two methods differ in which code lists filter the package
 * and labour totals and in the extra rows the second one writes.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace PdfReports
{
    /// <summary>
    /// Has no fields and keeps nothing between calls, so each method queries again everything it
    /// prints.
    /// </summary>
    internal class CostReportBuilder
    {
        /// <summary>
        /// Creates the four-column totals table with column widths in the ratio 1:4:2:2 and writes
        /// its header row. It must run after the section exists and before any body cell is added,
        /// because the header cells are written through pdf right here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateTotalsTable(PDFGenerate pdf)
        {
            pdf.SetFont(BaseFont.COURIER, 9f, 1);
            float[] widths = new float[4] { 1f, 4f, 2f, 2f };
            PdfPTable table = pdf.CreatePDFTable(4, widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row on every page the table spills
            // onto, so the four header cells below must be the first cells written.
            table.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("工程项目名称");
            pdf.AddToCell2("金额(元)");
            pdf.AddToCell2("小写金额");
            return table;
        }

        /// <summary>
        /// Writes the summary section for the group-filtered mode. When editMode is
        /// "EDIT_OPEN_MODUST_FILTR" and flag is "1", package and labour totals count only bid codes
        /// whose UNIT_PROVIDER_GROUP is 1. Any other pair of values, null included, counts all bid
        /// codes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteBudgetSection(PDFGenerate pdf, GlobalCache cache, string editMode, string flag)
        {
            Section section = pdf.CreateSection("工程量清单计价表", 1, cache.chap);
            pdf.SetFont(BaseFont.COURIER, 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, "工程量清单计价表"), section);
            pdf.SetFont(BaseFont.COURIER, 9f);
            Phrase phrase = pdf.CreatePhrase("工程名称：");
            // The segment code shown here is the same value that keys every query below.
            Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + "（标段：" + cache.strDwgcBH + "）");
            pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateTotalsTable(pdf);
            // Sets the body font again after the header's call, since the font on pdf stays in
            // effect for every cell added afterwards.
            pdf.SetFont(BaseFont.COURIER, 9f);
            // Each total stays zero when its query returns no rows, so an empty segment prints
            // zero amounts rather than failing.
            double measureTotal = 0.0;
            double itemTotal = 0.0;
            double laborTotal = 0.0;
            double packageTotal = 0.0;
            string strsql_hb = "";
            string strsql_rg = "";
            if (editMode == "EDIT_OPEN_MODUST_FILTR" && flag == "1")
            {
                strsql_hb = "&&SEGMENT_ID=" + cache.strDwgcBH + "&AND PACKAGE_CONTENT_CODE IN(SELECT GLJ_BZ FROM tbl_TZ_BID_DEC_TABLE WHERE UNIT_PROVIDER_GROUP=1)";
                strsql_rg = "&&SEGMENT_ID=" + cache.strDwgcBH + "&AND ITEM_CODE IN(SELECT GLJ_RG FROM tbl_TZ_BID_DEC_TABLE WHERE UNIT_PROVIDER_GROUP=1)";
            }
            else
            {
                strsql_hb = "&&SEGMENT_ID=" + cache.strDwgcBH + "&AND PACKAGE_CONTENT_CODE IN(SELECT GLJ_BZ FROM tbl_TZ_BID_DEC_TABLE )";
                strsql_rg = "&&SEGMENT_ID=" + cache.strDwgcBH + "&AND ITEM_CODE IN(SELECT GLJ_RG FROM tbl_TZ_BID_DEC_TABLE )";
            }
            // Only the first row of each result is read, from ITEM_TOTAL_2, so these filters are
            // expected to return one aggregate row. Any extra rows are ignored.
            DataTable packageTable = DataAccess.DrawingDataAccess.GetDataTable(cache, strsql_hb);
            DataTable laborTable = DataAccess.DrawingDataAccess.GetDataTable(cache, strsql_rg);
            if (packageTable.Rows.Count > 0)
            {
                // An empty field, including a database null (DBNull converts to an empty string),
                // is parsed as "0". Any other non-numeric text makes double.Parse throw, which
                // aborts the whole section.
                packageTotal = double.Parse(packageTable.Rows[0]["ITEM_TOTAL_2"].ToString() == "" ? "0" : packageTable.Rows[0]["ITEM_TOTAL_2"].ToString());
            }

            if (laborTable.Rows.Count > 0)
            {
                laborTotal = double.Parse(laborTable.Rows[0]["ITEM_TOTAL_2"].ToString() == "" ? "0" : laborTable.Rows[0]["ITEM_TOTAL_2"].ToString());
            }

            // The measure total is a plain sum of ITEM_QUANTITY over rows that have a package
            // content code and a content type other than 'CB'. Unlike the item total, it is only
            // rounded when printed.
            DataTable measureTable = DataAccess.DrawingDataAccess.GetDataTable(cache, "&&SEGMENT_ID=" + cache.strDwgcBH + "&AND (PACKAGE_CONTENT_CODE IS NOT NULL AND PACKAGE_CONTENT_TYPE<>'CB')");
            foreach (DataRow measureRow in measureTable.Rows)
            {
                double quantity = double.Parse(measureRow["ITEM_QUANTITY"].ToString() == "" ? "0" : measureRow["ITEM_QUANTITY"].ToString());
                measureTotal += quantity;
            }

            DataTable itemTable = DataAccess.DrawingDataAccess.GetDataTable(cache, "&&SEGMENT_ID=" + cache.strDwgcBH + "&AND (ITEM_CODE is not null and ITEM_MCODE is  not null)");
            if (itemTable.Rows.Count > 0)
            {
                foreach (DataRow itemRow in itemTable.Rows)
                {
                    string itemCode = itemRow["ITEM_MCODE"].ToString();
                    // One detail query runs per item row, with ITEM_MCODE put unquoted into the
                    // filter text, so the number of queries grows with the item count.
                    DataTable detailTable = DataAccess.DrawingDataAccess.GetDataTable(cache, "&&TZ_ITEM_CODE IN(SELECT detail_item_code  FROM tbl_TZ_DETAIL_L_TABLE  WHERE TZ_ITEM_CODE=" + itemCode + ")");
                    foreach (DataRow detailRow in detailTable.Rows)
                    {
                        double price = double.Parse(detailRow["TZ_PRICE"].ToString() == "" ? "0" : detailRow["TZ_PRICE"].ToString());
                        double detailQuantity = double.Parse(detailRow["ITEM_QUANTITY"].ToString() == "" ? "0" : detailRow["ITEM_QUANTITY"].ToString());
                        // Each quantity × price product is rounded to cents before it is added, so
                        // the sum can differ from rounding the final total. For example, quantity
                        // 2.5 at price 1.25 gives 3.125, which is stored as 3.13; two such lines
                        // give 6.26 rather than 6.25.
                        itemTotal += Math.Round(detailQuantity * price, 2, MidpointRounding.AwayFromZero);
                    }
                }
            }

            // Every LIST row emits a complete block of summary rows, so two LIST rows print the
            // block twice in the same table. With no LIST row, the table holds only its header.
            DataTable listTable = DataAccess.DrawingDataAccess.GetDataTable(cache, "&&TBL_NAME=LIST&SEGMENT_ID=" + cache.strDwgcBH + "&ORDER BY SN ASC");
            foreach (DataRow listRow in listTable.Rows)
            {
                double serialNumber = double.Parse(listRow["SN"].ToString() == "" ? "0" : listRow["SN"].ToString());
                // Each table row takes exactly four cell calls in the order: number, name, amount,
                // second amount. A missing or extra call shifts every later cell into the wrong
                // column.
                pdf.AddToCell2("01");
                pdf.AddToCell2_Left("单位工程费汇总表", 1, 1);
                // Stored amounts go to ConvertJE as their raw text. Computed totals are first
                // rounded to two places with midpoint away from zero, so 0.125 becomes 0.13.
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(listRow["ITEM_TOTAL_2"].ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(packageTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2("02");
                pdf.AddToCell2_Left("土地临时占用费汇总表", 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(listRow["ITEM_TOTAL_3"].ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(laborTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2("03");
                pdf.AddToCell2_Left("措施费汇总表", 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(measureTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // Row 03 has no second amount, so this empty cell fills its fourth column.
                pdf.AddToCell2("");
                pdf.AddToCell2("04");
                pdf.AddToCell2_Left("分部分项费汇总表", 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(itemTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(laborTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2("05");
                pdf.AddToCell2_Left("工程量清单报价表", 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(listRow["ITEM_TOTAL_2"].ToString()), 1, 1);
                pdf.AddToCell2_Right("", 1, 1);
                double feeAmount = 0.0;
                int feeIndex = 1;
                // This reassigns listTable while the outer foreach is still running. The foreach
                // already holds the enumerator of the original LIST table, so the outer loop still
                // walks the LIST rows, and the fee rows are fetched again for each of them.
                listTable = DataAccess.DrawingDataAccess.GetDataTable(cache, "&&TBL_NAME=FEE_QNAME&&SEGMENT_ID=" + cache.strDwgcBH + "&AND ITEM_TOTAL_2_RATE<>0");
                foreach (DataRow feeRow in listTable.Rows)
                {
                    feeAmount = double.Parse(feeRow["ITEM_TOTAL_2_TAX"].ToString() == "" ? "0" : feeRow["ITEM_TOTAL_2_TAX"].ToString());
                    // Fee rows are numbered from 1 inside each block, so three fees with a nonzero
                    // ITEM_TOTAL_2_RATE are labelled 1, 2 and 3 after the square mark.
                    int feeNumber = feeIndex++;
                    pdf.AddToCell2("□ " + feeNumber.ToString());
                    pdf.AddToCell2_Left("  其中:规费-" + feeRow["OUTPUT_NAME"].ToString(), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(feeAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdf.AddToCell2_Right("", 1, 1);
                }

                pdf.AddToCell2("06");
                pdf.AddToCell2_Left("  其中:税金", 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(listRow["ITEM_TOTAL_3"].ToString()), 1, 1);
                pdf.AddToCell2_Right("", 1, 1);
                pdf.AddToCell2("07");
                pdf.AddToCell2_Left("  其中:不含税价", 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(listRow["ITEM_TOTAL_4"].ToString()), 1, 1);
                pdf.AddToCell2_Right("", 1, 1);
                pdf.AddToCell2("往上汇总", 1, 2);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(listRow["ITEM_TOTAL_2"].ToString()), 1, 1);
                // The package and labour totals are added before rounding. For example, 1.004 +
                // 2.004 prints as 3.01, although the two parts print as 1.00 and 2.00.
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(packageTotal + laborTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            }

            // The table joins the section only after all rows are written, and NewSectionPage is
            // called last, on the finished section.
            pdf.AddInSection(table, section);
            pdf.NewSectionPage(section);
        }

        /// <summary>
        /// Writes the same summary section for the labour-based mode and adds rows taken from
        /// TECH_NAME records. When editMode is "EDIT_USER_TYPE" and flag is "1", both totals count
        /// only codes in tbl_TZ_BID_DEC_LABOR_TABLE with UNIT_PROVIDER_FOREMAN equal to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteBudgetSectionWithItems(PDFGenerate pdf, GlobalCache cache, string editMode, string flag)
        {
            Section section = pdf.CreateSection("工程量清单计价表", 1, cache.chap);
            pdf.SetFont(BaseFont.COURIER, 18f, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, "工程量清单计价表"), section);
            pdf.SetFont(BaseFont.COURIER, 9f);
            Phrase phrase = pdf.CreatePhrase("工程名称：");
            Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + "（标段：" + cache.strDwgcBH + "）");
            pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);
            PdfPTable table = CreateTotalsTable(pdf);
            pdf.SetFont(BaseFont.COURIER, 9f);
            double measureTotal = 0.0;
            double itemTotal = 0.0;
            double laborTotal = 0.0;
            double packageTotal = 0.0;
            string strsql_hb = "";
            string strsql_rg = "";
            if (editMode == "EDIT_USER_TYPE" && flag == "1")
            {
                strsql_hb = "&&SEGMENT_ID=" + cache.strDwgcBH + "&AND PACKAGE_CONTENT_CODE IN(SELECT GLJ_BZ FROM tbl_TZ_BID_DEC_LABOR_TABLE WHERE UNIT_PROVIDER_FOREMAN=1)";
                strsql_rg = "&&SEGMENT_ID=" + cache.strDwgcBH + "&AND ITEM_CODE IN(SELECT GLJ_RG FROM tbl_TZ_BID_DEC_LABOR_TABLE WHERE UNIT_PROVIDER_FOREMAN=1)";
            }
            else
            {
                // In the fallback, the package filter reads GLJ_BZ from tbl_TZ_BID_DEC_TABLE,
                // while the labour filter reads GLJ_RG from tbl_TZ_BID_DEC_LABOR_TABLE, so the two
                // totals come from different code lists.
                strsql_hb = "&&SEGMENT_ID=" + cache.strDwgcBH + "&AND PACKAGE_CONTENT_CODE IN(SELECT GLJ_BZ FROM tbl_TZ_BID_DEC_TABLE )";
                strsql_rg = "&&SEGMENT_ID=" + cache.strDwgcBH + "&AND ITEM_CODE IN(SELECT GLJ_RG FROM tbl_TZ_BID_DEC_LABOR_TABLE )";
            }
            DataTable packageTable = DataAccess.DrawingDataAccess.GetDataTable(cache, strsql_hb);
            DataTable laborTable = DataAccess.DrawingDataAccess.GetDataTable(cache, strsql_rg);
            if (packageTable.Rows.Count > 0)
            {
                packageTotal = double.Parse(packageTable.Rows[0]["ITEM_TOTAL_2"].ToString() == "" ? "0" : packageTable.Rows[0]["ITEM_TOTAL_2"].ToString());
            }

            if (laborTable.Rows.Count > 0)
            {
                laborTotal = double.Parse(laborTable.Rows[0]["ITEM_TOTAL_2"].ToString() == "" ? "0" : laborTable.Rows[0]["ITEM_TOTAL_2"].ToString());
            }

            DataTable measureTable = DataAccess.DrawingDataAccess.GetDataTable(cache, "&&SEGMENT_ID=" + cache.strDwgcBH + "&AND (PACKAGE_CONTENT_CODE IS NOT NULL AND PACKAGE_CONTENT_TYPE<>'CB')");
            foreach (DataRow measureRow in measureTable.Rows)
            {
                double quantity = double.Parse(measureRow["ITEM_QUANTITY"].ToString() == "" ? "0" : measureRow["ITEM_QUANTITY"].ToString());
                measureTotal += quantity;
            }

            DataTable itemTable = DataAccess.DrawingDataAccess.GetDataTable(cache, "&&SEGMENT_ID=" + cache.strDwgcBH + "&AND (ITEM_CODE is not null and ITEM_MCODE is  not null)");
            if (itemTable.Rows.Count > 0)
            {
                foreach (DataRow itemRow in itemTable.Rows)
                {
                    string itemCode = itemRow["ITEM_MCODE"].ToString();
                    // As in the first method, this runs one detail query per item row, and each
                    // product is rounded to cents before it is summed.
                    DataTable detailTable = DataAccess.DrawingDataAccess.GetDataTable(cache, "&&TZ_ITEM_CODE IN(SELECT detail_item_code  FROM tbl_TZ_DETAIL_L_TABLE  WHERE TZ_ITEM_CODE=" + itemCode + ")");
                    foreach (DataRow detailRow in detailTable.Rows)
                    {
                        double price = double.Parse(detailRow["TZ_PRICE"].ToString() == "" ? "0" : detailRow["TZ_PRICE"].ToString());
                        double detailQuantity = double.Parse(detailRow["ITEM_QUANTITY"].ToString() == "" ? "0" : detailRow["ITEM_QUANTITY"].ToString());
                        itemTotal += Math.Round(detailQuantity * price, 2, MidpointRounding.AwayFromZero);
                    }
                }
            }

            DataTable listTable = DataAccess.DrawingDataAccess.GetDataTable(cache, "&&TBL_NAME=LIST&SEGMENT_ID=" + cache.strDwgcBH + "&ORDER BY SN ASC");
            foreach (DataRow listRow in listTable.Rows)
            {
                double serialNumber = double.Parse(listRow["SN"].ToString() == "" ? "0" : listRow["SN"].ToString());
                pdf.AddToCell2("01");
                pdf.AddToCell2_Left("单位工程费汇总表", 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(listRow["ITEM_TOTAL_2"].ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(packageTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2("02");
                pdf.AddToCell2_Left("土地临时占用费汇总表", 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(listRow["ITEM_TOTAL_3"].ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(laborTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2("03");
                pdf.AddToCell2_Left("措施费汇总表", 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(measureTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2("");
                pdf.AddToCell2("04");
                pdf.AddToCell2_Left("分部分项费汇总表", 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(itemTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(laborTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdf.AddToCell2("05");
                pdf.AddToCell2_Left("工程量清单报价表", 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(listRow["ITEM_TOTAL_2"].ToString()), 1, 1);
                pdf.AddToCell2_Right("", 1, 1);
                double feeAmount = 0.0;
                int feeIndex = 1;
                listTable = DataAccess.DrawingDataAccess.GetDataTable(cache, "&&TBL_NAME=FEE_QNAME&&SEGMENT_ID=" + cache.strDwgcBH + "&AND ITEM_TOTAL_2_RATE<>0");
                foreach (DataRow feeRow in listTable.Rows)
                {
                    feeAmount = double.Parse(feeRow["ITEM_TOTAL_2_TAX"].ToString() == "" ? "0" : feeRow["ITEM_TOTAL_2_TAX"].ToString());
                    int feeNumber = feeIndex++;
                    pdf.AddToCell2("□ " + feeNumber.ToString());
                    pdf.AddToCell2_Left("  其中:规费-" + feeRow["OUTPUT_NAME"].ToString(), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(feeAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdf.AddToCell2_Right("", 1, 1);
                }

                pdf.AddToCell2("06");
                pdf.AddToCell2_Left("  其中:税金", 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(listRow["ITEM_TOTAL_3"].ToString()), 1, 1);
                pdf.AddToCell2_Right("", 1, 1);
                // Every TECH_NAME row for the segment, in SN order, gets a row labelled 07 with
                // its ITEM_TOTAL_3 amount, so several such rows all share that label.
                listTable = DataAccess.DrawingDataAccess.GetDataTable(cache, "&&TBL_NAME=TECH_NAME&&SEGMENT_ID=" + cache.strDwgcBH + "&ORDER BY SN ASC");
                foreach (DataRow techRow in listTable.Rows)
                {
                    double techAmount = double.Parse(techRow["ITEM_TOTAL_3"].ToString() == "" ? "0" : techRow["ITEM_TOTAL_3"].ToString());
                    pdf.AddToCell2("07");
                    pdf.AddToCell2_Left(techRow["OUTPUT_NAME"].ToString() ?? "", 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(techAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdf.AddToCell2_Right("", 1, 1);
                }

                // A second pass over the TECH_NAME rows that have a nonzero ITEM_TOTAL_2_RATE
                // numbers them from 6 upward, so two such rows are labelled 6 and 7. These rows
                // can repeat rows already written under 07.
                int rowNumber = 6;
                listTable = DataAccess.DrawingDataAccess.GetDataTable(cache, "&&TBL_NAME=TECH_NAME&&SEGMENT_ID=" + cache.strDwgcBH + "&AND ITEM_TOTAL_2_RATE<>0");
                foreach (DataRow numberedRow in listTable.Rows)
                {
                    double numberedAmount = double.Parse(numberedRow["ITEM_TOTAL_3"].ToString() == "" ? "0" : numberedRow["ITEM_TOTAL_3"].ToString());
                    int number = rowNumber++;
                    pdf.AddToCell2(number.ToString());
                    pdf.AddToCell2_Left(numberedRow["OUTPUT_NAME"].ToString() ?? "", 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(numberedAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdf.AddToCell2_Right("", 1, 1);
                }

                // The net-price row comes after both TECH_NAME passes and takes 08, since the
                // passes above already use 07.
                pdf.AddToCell2("08");
                pdf.AddToCell2_Left("  其中:不含税价", 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(listRow["ITEM_TOTAL_4"].ToString()), 1, 1);
                pdf.AddToCell2_Right("", 1, 1);
                pdf.AddToCell2("往上汇总", 1, 2);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(listRow["ITEM_TOTAL_2"].ToString()), 1, 1);
                pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(packageTotal + laborTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            }

            // As in the first method, the table is attached only once every LIST block has been
            // written.
            pdf.AddInSection(table, section);
            pdf.NewSectionPage(section);
        }
    }
}
