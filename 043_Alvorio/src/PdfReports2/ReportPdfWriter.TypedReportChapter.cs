/*
 * Renders a PDF chapter of unit-cost tables from report data, using iTextSharp through the
 * PdfReportWriter helper. BuildReportChapter adds a section with a centred title and an info line.
 * For every top-level item of ListFbfx, and then of ListCsxm, it builds one 15-column table by
 * calling the helpers in a fixed order: item row, title row, column headings, child rows with
 * totals, then WriteRcjRows. All helpers append cells left to right to the same table, so each row
 * they write must total 15 spans or later cells shift into the wrong row. Numbers arrive as
 * strings in each item's DicData and are converted, rounded and formatted through WriteCommon.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriting;
using ReportModels;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        #region 单位成本表

        /// <summary>
        /// 写入单位成本表
        /// </summary>
        /// <param name="reportData"></param>
        /// <param name="chapter"></param>
        /// <param name="reportEntry"></param>
        /// <param name="writer"></param>
        /// <param name="reportType"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildReportChapter(ReportData reportData, iTextSharp.text.Chapter chapter, ReportEntry reportEntry, PdfReportWriter writer, string reportType)
        {
            #region 绑定数据

            // Called with 1 before any section or table is created; the section is then attached
            // to the passed chapter under the entry's chapter text.
            writer.BeginReport(1);
            Section section = writer.AddSection2(reportEntry.ReportChapter, 1, chapter);
            // Font, size, style and colour all come from the entry's title settings.
            Paragraph paragraph_title = new Paragraph(reportEntry.ReportTitle.Title, writer.CreateFont(reportEntry.ReportTitle.Font, reportEntry.ReportTitle.FontSize, reportEntry.ReportTitle.FontStyle, reportEntry.ReportTitle.FontColor));
            paragraph_title.Alignment = Element.ALIGN_CENTER;
            section.Add(paragraph_title);
            //基本信息
            Paragraph paragraph_date = new Paragraph("                                        " + reportData.Mc +
                "                                        " + reportData.Bh +
                "                              ", writer.CreateFont("SimSun", 9, 0, Color.BLACK));
            // Name and number are placed by fixed runs of spaces rather than by alignment, so the
            // line stays left-aligned.
            paragraph_date.Alignment = Element.ALIGN_LEFT;
            section.Add(paragraph_date);


            // Fifteen equal-weight columns; every row the helpers write adds up to 15 spans, e.g.
            // the item row 2+2+2+3+2+1+1+2.
            float[] widths = new float[]{1f,1f,1f,1f,1f,1f,1f
                                        ,1f,1f,1f,1f,1f,1f,1f
                                        ,1f};

            // Reassigned for each top-level item, so every item gets its own table and never
            // continues the previous one's rows.
            PdfPTable table = null;

            // Both fonts are created once and reused by every table; the header font is used only
            // for the item row.
            Font headerFont = writer.CreateFont(reportEntry.ReportTableHeader.Font, reportEntry.ReportTableHeader.FontSize, reportEntry.ReportTableHeader.FontStyle, reportEntry.ReportTableHeader.FontColor);
            Font contentFont = writer.CreateFont(reportEntry.ReportTableContent.Font, reportEntry.ReportTableContent.FontSize, reportEntry.ReportTableContent.FontStyle, reportEntry.ReportTableContent.FontColor);

            // Only level-0 entries start a table; their level-1 children become rows inside
            // AddChildRowsAndTotals.
            foreach (QingBiaoData qingBiaoData in reportData.ListFbfx.Where(r => r.ChildrenLevel == 0))
            {
                table = writer.CreateTable(widths);
                AddItemDetailRows(writer, table, qingBiaoData, headerFont);

                // Span 15 makes this title cell fill a complete row on its own.
                writer.AddTableCell(table, "单位成本表", 1, 15, Element.ALIGN_CENTER, 5, contentFont);

                // These calls must keep this order because each one appends rows to the same
                // table: headings, then child rows and totals, then the rows from WriteRcjRows.
                AddReportHeaderTables(writer, table, contentFont);

                AddChildRowsAndTotals(writer, table, qingBiaoData, contentFont, reportType);

                WriteRcjRows(reportData, writer, table, qingBiaoData, contentFont);

                // The table is added to the section only after all of its rows are filled.
                writer.AddElementToSection(table, section);

            }

            // ListCsxm items are written after all ListFbfx items, using the identical call
            // sequence, so both lists produce the same table layout.
            foreach (QingBiaoData qingBiaoData in reportData.ListCsxm.Where(r => r.ChildrenLevel == 0))
            {
                table = writer.CreateTable(widths);
                AddItemDetailRows(writer, table, qingBiaoData, headerFont);

                writer.AddTableCell(table, "单位成本表", 1, 15, Element.ALIGN_CENTER, 5, contentFont);

                AddReportHeaderTables(writer, table, contentFont);

                AddChildRowsAndTotals(writer, table, qingBiaoData, contentFont, reportType);

                WriteRcjRows(reportData, writer, table, qingBiaoData, contentFont);

                writer.AddElementToSection(table, section);

            }


            // Runs even when neither list has level-0 items, in which case the section holds only
            // the title and info line.
            section.NewPage();

            #endregion
        }

        /// <summary>
        /// 单位成本表头
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="table"></param>
        /// <param name="qingBiaoData"></param>
        /// <param name="font"></param>
        private static void AddItemDetailRows(PdfReportWriter writer, iTextSharp.text.pdf.PdfPTable table, QingBiaoData qingBiaoData, iTextSharp.text.Font font)
        {
            // Label and value cells alternate with spans 2,2,2,3,2,1,1,2, which total 15, so the
            // item fills exactly one row.
            writer.AddTableCell(table, "报价代号", 1, 2, 1, 5, font);
            writer.AddTableCell(table, qingBiaoData.DicData["GCBH"], 1, 2, 1, 5, font);
            writer.AddTableCell(table, "工料机库", 1, 2, 1, 5, font);
            writer.AddTextCell(table, qingBiaoData.DicData["MC"], 1, 3, 1, 5, font);
            writer.AddTableCell(table, "序号", 1, 2, 1, 5, font);
            writer.AddTextCell(table, qingBiaoData.DicData["SL"], 1, 1, 1, 5, font);
            writer.AddTableCell(table, "量", 1, 1, 1, 5, font);
            writer.AddTableCell(table, qingBiaoData.DicData["XXSL"], 1, 2, 1, 5, font);
        }


        /// <summary>
        /// 单位成本表中间2个表
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="table"></param>
        /// <param name="contentFont"></param>
        private static void AddReportHeaderTables(PdfReportWriter writer, iTextSharp.text.pdf.PdfPTable table, iTextSharp.text.Font contentFont)
        {

            // These headings span 1+2+1+1=5; the two nested tables added below span 5 each,
            // completing the 15-column row.
            writer.AddTableCell(table, "费    用    类    别", 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table, "费      用      内       容", 1, 2, 1, 5, contentFont);
            writer.AddTableCell(table, "备     注", 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table, "取      费     基      础", 1, 1, 1, 5, contentFont);

            // Each nested table has five equal columns: one caption cell spanning all 5, then five
            // single labels, giving two inner rows.
            float[] widths2 = new float[] { 1f, 1f, 1f, 1f, 1f };
            PdfPTable table2;
            table2 = writer.CreateTable(widths2);
            writer.AddTableCell(table2, "商   品   混   凝  土", 1, 5, 1, 5, contentFont);
            writer.AddTableCell(table2, "直接工程费", 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table2, "夜  间", 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table2, "风  雨", 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table2, "临时设施", 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table2, "运  杂", 1, 1, 1, 5, contentFont);
            // The whole nested table becomes one cell of the outer table, spanning 5 columns.
            writer.AddElementCell(table, table2, 1, 5);

            PdfPTable table3;
            table3 = writer.CreateTable(widths2);
            writer.AddTableCell(table3, "设   备    摊   销   费", 1, 5, 1, 5, contentFont);
            writer.AddTableCell(table3, "直接工程费", 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table3, "夜  间", 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table3, "风  雨", 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table3, "临时设施", 1, 1, 1, 5, contentFont);
            writer.AddTableCell(table3, "运  杂", 1, 1, 1, 5, contentFont);
            // Same five labels under a second caption, standing above the second block of five
            // values in each child row.
            writer.AddElementCell(table, table3, 1, 5);

        }
        /// <summary>
        /// 单位成本表主体
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="table"></param>
        /// <param name="qingBiaoData"></param>
        /// <param name="contentFont"></param>
        /// <param name="reportType"></param>
        private static void AddChildRowsAndTotals(PdfReportWriter writer, iTextSharp.text.pdf.PdfPTable table, QingBiaoData qingBiaoData, iTextSharp.text.Font contentFont, string reportType)
        {

            #region 计算中间5个表的合计
            // Per-child values are overwritten on every pass, while the *hj totals start at zero
            // and accumulate across all children.
            decimal zjgfwbf;
            decimal zjgfsb;
            decimal zjgfsgdy;
            decimal zjgfyJ;
            decimal zjgfFY;
            decimal zjgfYZ;
            decimal zjgfhj;
            decimal zjgfwbfhj = 0;
            decimal zjgfsbhj = 0;
            decimal zjgfsgdyhj = 0;
            decimal zjgfyJhj = 0;
            decimal zjgfFYhj = 0;
            decimal zjgfYZhj = 0;
            decimal zcb;
            string zych;//主要材料合计


            // Each level-1 child writes one full row: 5 description cells (spans 1+2+1+1), five
            // rates and five amounts. With no children only the footer is written, with totals of
            // zero.
            foreach (var item in qingBiaoData.Children.Where(r => r.ChildrenLevel == 1))
            {
                #region 绑定数据
                //工料机库
                writer.AddTableCell(table, item.DicData["GCBH"], 1, 1, 1, 5, contentFont);
                // The name is left-aligned (0), codes are centred (1) and money cells are
                // right-aligned (2).
                writer.AddTextCell(table, item.DicData["MC"], 1, 2, 0, 5, contentFont);
                //序号
                writer.AddTextCell(table, item.DicData["SL"], 1, 1, 1, 5, contentFont);
                // Multiplier for the amounts: for report type "03-09表-1" (compared after lowering)
                // it is the quantity XXSL, otherwise DJ2.
                decimal dj;
                //单价
                if (reportType.ToLower() == "03-09表-1")
                {
                    dj = WriteCommon.ConvertToDecimal(item.DicData["XXSL"]);
                }
                else
                {
                    dj = WriteCommon.ConvertToDecimal(item.DicData["DJ2"]);
                }

                writer.AddTableCell(table, WriteCommon.ConvertToJe(dj.ToString()), 1, 1, 2, 5, contentFont);

                #region 中间5个表格
                //直接工程费
                zjgfwbf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["ZJGF_WBF"]), 2);
                // Each rate is rounded to 2 decimals before it is printed and multiplied, e.g. a
                // ZJGF_WBF of 12.346 becomes 12.35.
                zjgfsb = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["ZJGF_SB"]), 2);
                zjgfsgdy = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["ZJGF_DY"]), 2);
                zjgfyJ = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["ZJGF_YJ"]), 2);
                zjgfFY = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["ZJGF_FY"]), 2);
                zjgfhj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["ZCJEJSE"]), 2);
                zjgfYZ = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["ZJGF_ZZ"]), 2);
                // Printed in the heading order 直接工程费, 夜间, 风雨, 临时设施, 运杂, so ZJGF_DY appears fourth,
                // under 临时设施.
                writer.AddTableCell(table, WriteCommon.ConvertToJe(zjgfwbf.ToString()), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(zjgfyJ.ToString()), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(zjgfFY.ToString()), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(zjgfsgdy.ToString()), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(zjgfYZ.ToString()), 1, 1, 2, 5, contentFont);

                //合计
                zjgfwbfhj += WriteCommon.MathRound(zjgfwbf * dj, 2);
                // Each product is rounded to 2 decimals before it is added, so a total equals the
                // sum of the amounts shown: rate 12.35 with dj 3 gives 37.05 per row, and two such
                // children give 74.10.
                zjgfsbhj += WriteCommon.MathRound(zjgfsb * dj, 2);
                zjgfsgdyhj += WriteCommon.MathRound(zjgfsgdy * dj, 2);
                zjgfyJhj += WriteCommon.MathRound(zjgfyJ * dj, 2);
                zjgfFYhj += WriteCommon.MathRound(zjgfFY * dj, 2);
                zjgfYZhj += WriteCommon.MathRound(zjgfYZ * dj, 2);
                // The same rounded products are printed as the third block of five, in the same
                // column order as the rates.
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjgfwbf * dj, 2).ToString()), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjgfyJ * dj, 2).ToString()), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjgfFY * dj, 2).ToString()), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjgfsgdy * dj, 2).ToString()), 1, 1, 2, 5, contentFont);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjgfYZ * dj, 2).ToString()), 1, 1, 2, 5, contentFont);


                #endregion
                #endregion
            }
            #endregion
            #region 绑定数据

            // First footer row: blank span 3 + label span 7 + five totals = 15, so each total sits
            // under its amount column.
            writer.AddTableCell(table, "    ", 1, 3, 1, 5, contentFont);

            writer.AddTableCell(table, "  合    计 (元)", 1, 7, 1, 5, contentFont);
            // Rounding again leaves the totals unchanged, since every addend already has at most 2
            // decimals.
            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjgfwbfhj, 2).ToString()), 1, 1, 2, 5, contentFont);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjgfyJhj, 2).ToString()), 1, 1, 2, 5, contentFont);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjgfFYhj, 2).ToString()), 1, 1, 2, 5, contentFont);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjgfsgdyhj, 2).ToString()), 1, 1, 2, 5, contentFont);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjgfYZhj, 2).ToString()), 1, 1, 2, 5, contentFont);

            //各自的单位+含运输损耗
            zcb = WriteCommon.ConvertToDecimal(qingBiaoData.DicData["LCBALL"]);
            // The parent's LCBALL at 4 decimals with "元/" appended; with the blank span 7 and the
            // span-5 sum that follow, it forms the second 15-column footer row.
            writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zcb, 4).ToString()) + "元/", 1, 3, 1, 5, contentFont);

            writer.AddTableCell(table, "    ", 1, 7, 1, 5, contentFont);

            // Sum of the parent's ZCJEJSE and ZB_ZCJE, turned into a string by concatenating ""
            // because ConvertToJe takes a string; e.g. 100.5 and 20 give "120.5".
            zych = WriteCommon.ConvertToDecimal(qingBiaoData.DicData["ZCJEJSE"]) + WriteCommon.ConvertToDecimal(qingBiaoData.DicData["ZB_ZCJE"]) + "";
            writer.AddTableCell(table, WriteCommon.ConvertToJe(zych), 1, 5, 2, 5, contentFont);
            // Last row: a blank span 10, then LCBJJJSE, which goes to ConvertToJe as the raw
            // string with no decimal conversion or rounding.
            writer.AddTableCell(table, "    ", 1, 10, 1, 5, contentFont);
            writer.AddTableCell(table, WriteCommon.ConvertToJe(qingBiaoData.DicData["LCBJJJSE"]), 1, 5, 2, 5, contentFont);
            #endregion
        }

        #endregion
    }
}
