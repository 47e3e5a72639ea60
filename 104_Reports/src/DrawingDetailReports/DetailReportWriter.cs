/*
 * Renders the investment and financing plan execution section of a PDF report for the project in
 * gc.strDwgcBH. WriteDetailSections reads the summary rows for that project. For each row,
 * WriteDetailRow prints a borderless info block and then a 12-column detail table whose amounts
 * are scaled to that row's total. Cell calls on i name no table, so each run of them depends on
 * the CreatePDFTable call just before it and on the font last set on i.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using StringLookup;

namespace DrawingDetailReports
{
    class DetailReportWriter
    {
        /// <summary>
        /// Builds the header row in style 1, which is iTextSharp's Font.BOLD value. The twelve
        /// labels must match the column count so that the header row closes exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateDetailTable(Alvorio.ZTB.Core.PDFGenerate i)
        {
            i.SetFont("qt", 9, 1);
            // Widths are relative: they sum to 22, so the third column gets 5/22 of the table
            // width.
            float[] widths = { 1.0f, 2.0f, 5, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f };
            PdfPTable table = i.CreatePDFTable(12, widths);
            // Marks the first row as a header that iTextSharp repeats when the table breaks across
            // pages.
            table.HeaderRows = 1;
            i.AddToCell2("序号");
            i.AddToCell2("工程部位");
            i.AddToCell2("建设内容");
            i.AddToCell2(StringResources.vEUNq35YOe(8360));
            i.AddToCell2("投产单位");
            i.AddToCell2("上年年底累计完成投资");
            i.AddToCell2("年度计划投资");
            i.AddToCell2("1季度完成投资");
            i.AddToCell2("2季度完成投资");
            i.AddToCell2("3季度完成投资");
            i.AddToCell2("4季度完成投资");
            i.AddToCell2("累计完成投资");
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DetailReportWriter()
        {
        }

        /// <summary>
        /// Doubles each single quote, so a'b becomes a''b and stays inside the quoted SQL literal
        /// it is concatenated into; null is returned as null.
        /// </summary>
        static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Reads the summary rows, writes the section heading, emits one detail block per row, and
        /// then starts a new page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDetailSections(Alvorio.ZTB.Core.PDFGenerate i, PdfWriterDialog.GlobalCache gc)
        {
            // tcnd is computed in SQL as je1+je2+je3+je4. Under SQL NULL rules, one NULL term
            // makes tcnd NULL, which reaches the loop as an empty string and is read as 0.
            DataTable Dt = DataAccess.DataQueries.GetDataTable(gc, "select kjnr,dwmc,bh,je1+je2+je3+je4 tcnd,je0 from (select * from T_BDC_TRZjhzx where proid='" + EscapeSql(gc.strDwgcBH) + "' and type='1')  hz order by bh");
            string ZBBH, DWMC, GCBW;
            double TCNDJE, TCNDJE2;

            iTextSharp.text.Section section_main = i.CreateSection("六、投融资计划执行情况", 1, gc.chap);
            i.SetFont("qt", 18, Font.BOLD);
            i.AddInSection(i.CreateParagraph(1, "六、投融资计划执行情况"), section_main);
            // With no rows, only the heading is written before the new page.
            foreach (DataRow Dr in Dt.Rows)
            {
                GCBW = Dr["kjnr"].ToString();
                DWMC = Dr[StringResources.vEUNq35YOe(3210)].ToString();
                ZBBH = Dr[StringResources.vEUNq35YOe(8438)].ToString();
                // An empty string, which is what a DBNull value converts to, is parsed as 0
                // instead of throwing.
                TCNDJE = double.Parse(Dr["tcnd"].ToString() == "" ? "0" : Dr["tcnd"].ToString());
                TCNDJE2 = double.Parse(Dr["je0"].ToString() == "" ? "0" : Dr["je0"].ToString());
                WriteDetailRow(i, gc, GCBW, ZBBH, DWMC, TCNDJE, TCNDJE2, section_main);
            }
            i.NewSectionPage(section_main);
        }
        /// <summary>
        /// TCNDJE is the summary row's tcnd and is the total that the detail amounts are scaled to.
        /// TCNDJE2 is its je0 and is printed both in the info block and in the total row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDetailRow(Alvorio.ZTB.Core.PDFGenerate i, PdfWriterDialog.GlobalCache gc, string GCBW, string ZBBH, string DWMC, double TCNDJE, double TCNDJE2, iTextSharp.text.Section section_main)
        {
            int k = 1;
            i.SetFont("qt", 9);
            string DWSX, KJNR, DWMC_KJNR;
            double TCND, NDJHTZ, SDJD, XDJD, DDJD, SNNDLSWCTZ, LJWCTZ, SBYWCTZ;
            float[] widths2 = { 5.0f, 2.0f };
            // Two columns with widths 5:2, so the six left-aligned cells below fill three rows.
            PdfPTable t11 = i.CreatePDFTable(2, widths2);
            i.AddToCell2_NoBoard_Left(StringResources.vEUNq35YOe(2190) + gc.strDwgcMC + "-" + gc.strDwgcBH + "）如下：");
            i.AddToCell2_NoBoard_Left("施工合同标段编号：" + ZBBH.ToString());
            i.AddToCell2_NoBoard_Left("施工单位工程部位：" + GCBW.ToString());
            i.AddToCell2_NoBoard_Left(StringResources.vEUNq35YOe(161940) + TCNDJE.ToString());
            i.AddToCell2_NoBoard_Left("施工单位名称：" + DWMC);
            i.AddToCell2_NoBoard_Left("年度总数量：" + Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(TCNDJE2, 2).ToString()));
            i.AddInSection(t11, section_main);
            PdfPTable t13 = CreateDetailTable(i);
            // Switches back from the style-1 header font before the data cells are added.
            i.SetFont("qt", 9);
            DataTable Dt1 = DataAccess.DataQueries.GetDataTable(gc, StringResources.vEUNq35YOe(167018) + EscapeSql(GCBW) + StringResources.vEUNq35YOe(167094) + EscapeSql(gc.strDwgcBH) + StringResources.vEUNq35YOe(10436));
            foreach (DataRow Dr1 in Dt1.Rows)
            {
                DWSX = Dr1[StringResources.vEUNq35YOe(3210)].ToString();
                KJNR = Dr1["KJNR"].ToString();
                DWMC_KJNR = Dr1[StringResources.vEUNq35YOe(8438)].ToString();
                TCND = double.Parse(Dr1["tcnd"].ToString() == "" ? "0" : Dr1["tcnd"].ToString());
                NDJHTZ = double.Parse(Dr1[StringResources.vEUNq35YOe(10162)].ToString() == "" ? "0" : Dr1[StringResources.vEUNq35YOe(10162)].ToString());
                SDJD = double.Parse(Dr1["je1"].ToString() == "" ? "0" : Dr1["je1"].ToString());
                XDJD = double.Parse(Dr1["je2"].ToString() == "" ? "0" : Dr1["je2"].ToString());
                DDJD = double.Parse(Dr1["je3"].ToString() == "" ? "0" : Dr1["je3"].ToString());
                SNNDLSWCTZ = double.Parse(Dr1["je01"].ToString() == "" ? "0" : Dr1["je01"].ToString());
                SBYWCTZ = double.Parse(Dr1["je00"].ToString() == "" ? "0" : Dr1["je00"].ToString());
                LJWCTZ = double.Parse(Dr1[StringResources.vEUNq35YOe(8454)].ToString() == "" ? "0" : Dr1[StringResources.vEUNq35YOe(8454)].ToString());
                // A zero tcnd would make the ratio below divide by zero, which gives infinity or
                // NaN in double arithmetic, so every amount on that row is printed as 0 instead.
                if (TCND == 0)
                {
                    NDJHTZ = 0;
                    SDJD = 0;
                    XDJD = 0;
                    DDJD = 0;
                    SNNDLSWCTZ = 0;
                    SBYWCTZ = 0;
                    LJWCTZ = 0;
                }
                else
                {
                    // Each amount is rescaled by TCNDJE/TCND: with TCNDJE 50, TCND 200 and NDJHTZ
                    // 80, the printed value is 80*50/200 = 20.
                    NDJHTZ = NDJHTZ * TCNDJE / TCND;
                    SDJD = SDJD * TCNDJE / TCND;
                    XDJD = XDJD * TCNDJE / TCND;
                    DDJD = DDJD * TCNDJE / TCND;
                    SNNDLSWCTZ = SNNDLSWCTZ * TCNDJE / TCND;
                    SBYWCTZ = SBYWCTZ * TCNDJE / TCND;
                    LJWCTZ = LJWCTZ * TCNDJE / TCND;
                }
                i.AddToCell2(k.ToString());
                i.AddToCell2(KJNR);
                i.AddToCell2_Left(DWSX, 1, 1);
                i.AddToCell2(DWMC_KJNR);
                // TCND is printed unscaled and rounded to three decimals; the scaled amounts after
                // it use two.
                i.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(TCND, 3).ToString()), 1, 1);
                i.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(NDJHTZ, 2).ToString()), 1, 1);
                i.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(SDJD, 2).ToString()), 1, 1);
                i.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(XDJD, 2).ToString()), 1, 1);
                i.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(DDJD, 2).ToString()), 1, 1);
                i.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(SNNDLSWCTZ, 2).ToString()), 1, 1);
                i.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(SBYWCTZ, 2).ToString()), 1, 1);
                i.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(LJWCTZ, 2).ToString()), 1, 1);
                // k numbers the rows from 1 in the first column.
                k = k + 1;
            }
            // The label cell takes the arguments 1 and 11 and is followed by one amount cell,
            // matching the table's 12 columns. The total shown is TCNDJE2, not a sum of the rows
            // above.
            i.AddToCell2("合计| Total", 1, 11);
            i.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(TCNDJE2, 2).ToString()), 1, 1);
            i.AddInSection(t13, section_main);
        }
    }
}
