/*
 * Renders into a PDF section one table per qualifying item of a unit project: an item header row,
 * a two-row column heading, one row per child line and a footer of totals. WriteZhdj_YC is the
 * entry point. It builds the section and fonts, then calls the private helpers in a fixed order
 * (InsertXM_YC, InsertDeBt_YC, InsertDeData_YC, then a detail helper), and all of them append to
 * the same PdfPTable. The table has twelve equal columns and cells are placed left to right, so
 * the colspans each helper uses must keep every row twelve columns wide. Amounts come from string
 * fields in DicData and from resource prices looked up in gc.ListRcjhzMx.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriting;
using ReportModels;
using Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// 写直接费单位工程汇总表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZhdj_YC(ReportData gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            // Units flagged "否" get nothing. The method returns before SetContinuous or
            // AddSection2, so no section, title or page break is written.
            if (gc.DicData["是否上网单位工程"] == "否")
            {
                return;
            }
            pdfCommon.SetContinuous(1);
            Section section = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
            // The title uses the report's configured title font and is centred (Alignment 1). The
            // unit line below uses fixed 9pt 宋体 and is left-aligned (Alignment 0).
            Paragraph praTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.GetFont(report.ReportTitle.Font
                , report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            praTitle.Alignment = 1;
            section.Add(praTitle);
            Paragraph praUnitInfo = new Paragraph("建设单位：" + gc.Mc + "             单位代码：" + gc.Bh + "    "
                , pdfCommon.GetFont("宋体", 9f, 0, Color.BLACK));
            praUnitInfo.Alignment = 0;
            section.Add(praUnitInfo);

            // Twelve equal relative widths. Every helper fills rows by colspan, e.g. InsertXM_YC
            // uses 2+2+2+2+1+1+1+1 = 12, so changing this count means changing the spans in every
            // helper.
            float[] col = new float[12]
            {
                    1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f,1f
            };
            PdfPTable table = null;
            Font fontTableHeader = pdfCommon.GetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize
                , report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontTableContent = pdfCommon.GetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize
                , report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            List<QingBiaoData> listFbfx = gc.ListRcjhzMx;
            // The whole body is skipped when ListRcjhzMx is null or empty, which leaves only the
            // title and unit line before the page break.
            if (gc.ListRcjhzMx != null && listFbfx.Count != 0)
            {
                // Each ListFbfx item with at least one resource in ListRcj gets its own table. The
                // call order fixes the row order: item header, the full-width "工程量清单" band, the
                // two-row heading, the child rows and footer, then the rows from InsertClfMx_YC.
                foreach (QingBiaoData fbfxQd in gc.ListFbfx.Where(n => n.ListRcj != null && n.ListRcj.Count > 0))
                {
                    table = pdfCommon.CreateTable(col);
                    InsertXM_YC(pdfCommon, table, fbfxQd, fontTableHeader);
                    pdfCommon.AddTableCell(table, "工程量清单", 1, 12, 1, 5, fontTableContent);
                    InsertDeBt_YC(pdfCommon, table, fontTableContent);
                    InsertDeData_YC(gc, pdfCommon, table, fbfxQd, fontTableContent);
                    InsertClfMx_YC(gc, pdfCommon, table, fbfxQd, fontTableContent);
                    pdfCommon.AddElementToSection(table, section);
                }
                // ListCsxm items with a nonzero Dj follow the same sequence, but end with
                // InsertCsClfMx_YC instead of InsertClfMx_YC.
                foreach (QingBiaoData fbfxQd in gc.ListCsxm.Where(n => n.Dj != 0))
                {
                    table = pdfCommon.CreateTable(col);
                    if (fbfxQd.Dj != 0)
                    {
                        // These items are written only if ListQtxmEx has at least one entry with
                        // ZyBm "03"; otherwise none of them reach the section.
                        if (gc.ListQtxmEx.Where(n => n.ZyBm == "03").Count() > 0)
                        {
                            InsertXM_YC(pdfCommon, table, fbfxQd, fontTableHeader);
                            pdfCommon.AddTableCell(table, "工程量清单", 1, 12, 1, 5, fontTableContent);
                            InsertDeBt_YC(pdfCommon, table, fontTableContent);
                            InsertDeData_YC(gc, pdfCommon, table, fbfxQd, fontTableContent);
                            InsertCsClfMx_YC(gc, pdfCommon, table, fbfxQd, fontTableContent);
                            pdfCommon.AddElementToSection(table, section);
                        }
                    }
                }
            }
            // Ends the section with a page break, so whatever is written next starts on a fresh
            // page.
            section.NewPage();
        }

        /// <summary>
        /// 写单位
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertXM_YC(PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // One 12-column row of label/value pairs: the first three pairs span two columns each
            // and the last two pairs span one each. The value after "主管部门" is taken from
            // DicData["单位"].
            pdfCommon.AddTableCell(table, "单位", 1, 2, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, fbfxQd.DicData["序号"], 1, 2, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "名称", 1, 2, 1, 5, tableFont);
            pdfCommon.AddTableCellWithFontName(table, fbfxQd.DicData["名称"], 1, 2, 1, 5, tableFont, "宋体");
            pdfCommon.AddTableCell(table, "主管部门", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCellWithFontName(table, fbfxQd.DicData["单位"], 1, 1, 1, 5, tableFont, "宋体");
            pdfCommon.AddTableCell(table, "隶属系统", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, fbfxQd.DicData["隶属系统"], 1, 1, 1, 5, tableFont);
        }

        /// <summary>
        /// 写表头部分
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertDeBt_YC(PdfReportWriter pdfCommon, PdfPTable table, Font tableFont)
        {
            // The third argument is the rowspan and the fourth the colspan, as the full-width call
            // with 12 shows. The four leading cells span two rows, so the eight single cells of
            // the second heading row fall under the two four-column groups 各项费用金额 and 含税意见价.
            pdfCommon.AddTableCell(table, "序号", 2, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "项目编码", 2, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "项目名称", 2, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "单位", 2, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "各项费用金额", 1, 4, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "含税意见价", 1, 4, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "人工费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "材料费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "机械费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "数量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "人工费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "材料费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "机械费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "数量", 1, 1, 1, 5, tableFont);
        }

        /// <summary>
        /// 写表格数据主体
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertDeData_YC(ReportData gc, PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            //人工费
            decimal fbHrf = 0;
            //物料合计
            decimal fbClf = 0;
            //机械合计
            decimal fbJxf = 0;
            //设备合计
            decimal fbWdj = 0;
            // fbJxpJe and fbJxpSl are reset for each child, while fbHrfDc, fbRgfKyzc and
            // fbHrfTotal accumulate across all children for the footer.
            decimal fbJxpJe = 0;
            decimal fbJxpSl = 0;
            decimal fbHrfDc = 0;
            decimal fbRgfKyzc = 0;
            decimal fbHrfTotal = 0;
            decimal fbSbjeTotal = 0;
            // Only children flagged IsSlfbfxChild produce rows. Each row holds three text cells, a
            // quantity ratio and eight amounts, twelve cells in all.
            foreach (QingBiaoData childItem in fbfxQd.Children.Where(n => n.IsSlfbfxChild == true))
            {
                pdfCommon.AddTableCell(table, childItem.DicData["序号"], 1, 1, 1, 5, tableFont);
                pdfCommon.AddTableCellWithFontName(table, childItem.DicData["名称"], 1, 1, 0, 5, tableFont, "宋体");
                pdfCommon.AddTableCellWithFontName(table, childItem.DicData["单位"], 1, 1, 1, 5, tableFont, "宋体");
                decimal decFbDw = childItem.Sl;
                decimal decSl = fbfxQd.Sl;
                //取出分部分项的人工费 物料合计 机械合计 设备合计
                fbHrf = Convert.ToDecimal(fbfxQd.DicData["人工费"] == "" ? "0" : fbfxQd.DicData["人工费"]);
                fbClf = Convert.ToDecimal(fbfxQd.DicData["物料合计"] == "" ? "0" : fbfxQd.DicData["物料合计"]);
                fbJxf = Convert.ToDecimal(fbfxQd.DicData["机械合计"] == "" ? "0" : fbfxQd.DicData["机械合计"]);
                fbWdj = Convert.ToDecimal(fbfxQd.DicData["设备合计"] == "" ? "0" : fbfxQd.DicData["设备合计"]);

                // The ratio is child quantity over parent quantity, e.g. child Sl 3 and parent Sl
                // 12 give 0.25, rounded to 6 places. A zero parent quantity yields 0 instead of a
                // division by zero.
                if (decSl != 0)
                {
                    decFbDw = decFbDw / decSl;
                }
                else
                {
                    decFbDw = 0;
                }
                decFbDw = Math.Round(decFbDw, 6, MidpointRounding.AwayFromZero);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(decFbDw.ToString()), 1, 1, 2, 5, tableFont);

                //人工费
                decimal decRgf = 0;
                //材料费小计
                decimal decCllXjTotal = 0;
                //物料合计
                decimal decCll = 0;
                //设备合计
                decimal decSbf = 0;
                //机械费与设备费合计
                decimal decJxfXjTotal = 0;
                List<QingBiaoData> listMc = gc.ListRcjhzMx;
                decimal decSsFblgyjf = 0;
                decimal decWdj = 0;
                fbJxpJe = 0;
                fbJxpSl = 0;
                // Resource costing runs only when the price list has entries. Otherwise
                // decCllXjTotal stays 0 and this child adds nothing to fbHrfDc or fbRgfKyzc.
                if (listMc != null && listMc.Count != 0)
                {
                    foreach (QingBiaoData rcjItem in childItem.ListRcj)
                    {
                        // Each resource is matched to the first ListRcjhzMx entry with the same
                        // Dwbm; a resource with no match adds to no sum.
                        QingBiaoData qdMxGrf = gc.ListRcjhzMx.Where(n => n.Dwbm == rcjItem.Dwbm).FirstOrDefault();
                        QingBiaoData qdMxJxf = gc.ListRcjhzMx.Where(n => n.Dwbm == rcjItem.Dwbm).FirstOrDefault();
                        if (qdMxGrf != null)
                        {
                            // A resource whose matched Bh equals one of six codes from
                            // NativeCryptoHelper.DecryptPayloadText goes to decSsFblgyjf, and
                            // every other one goes to decWdj. Both add Dj × Sl rounded to 6
                            // places, e.g. Dj 2.5 with Sl 4 adds 10.
                            if (qdMxGrf.Bh == NativeCryptoHelper.DecryptPayloadText(26588)
                                || qdMxGrf.Bh == NativeCryptoHelper.DecryptPayloadText(26612)
                                || qdMxGrf.Bh == NativeCryptoHelper.DecryptPayloadText(26636)
                                || qdMxGrf.Bh == NativeCryptoHelper.DecryptPayloadText(26660)
                                || qdMxGrf.Bh == NativeCryptoHelper.DecryptPayloadText(26684)
                                || qdMxGrf.Bh == NativeCryptoHelper.DecryptPayloadText(26708))
                            {
                                decimal decJe = qdMxGrf.Dj;
                                decimal decRcjSl = rcjItem.Sl;
                                decSsFblgyjf = decSsFblgyjf + Math.Round(decJe * decRcjSl, 6, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                decimal decJe = qdMxGrf.Dj;
                                decimal decRcjSl = rcjItem.Sl;
                                decWdj = decWdj + Math.Round(decJe * decRcjSl, 6, MidpointRounding.AwayFromZero);
                            }
                        }
                        // Every matched resource, whichever bucket it fell into, also adds its
                        // quantity to fbJxpSl and its unrounded Dj × Sl to fbJxpJe.
                        if (qdMxJxf != null)
                        {
                            decimal decJe = qdMxJxf.Dj;
                            decimal decMcSl = rcjItem.Sl;
                            fbJxpSl = fbJxpSl + decMcSl;
                            fbJxpJe = fbJxpJe + decJe * decMcSl;
                        }
                    }
                    // The coded bucket is rounded to 2 places and the rest to 6 before they are
                    // summed, and the printed cell then rounds the sum to 2 places again.
                    decCllXjTotal = Math.Round(decSsFblgyjf, 2, MidpointRounding.AwayFromZero) + Math.Round(decWdj, 6, MidpointRounding.AwayFromZero);
                    // The per-child sums are scaled by the child's quantity before being added.
                    // For example, resource quantity 2 and amount 6 on a child with Sl 3 add 6 to
                    // fbHrfDc and 18 to fbRgfKyzc.
                    fbHrfDc = fbHrfDc + fbJxpSl * childItem.Sl;
                    fbRgfKyzc = fbRgfKyzc + fbJxpJe * childItem.Sl;
                }

                decRgf = Convert.ToDecimal(childItem.DicData["人工费"] == "" ? "0" : childItem.DicData["人工费"]);
                decCll = Convert.ToDecimal(childItem.DicData["物料合计"] == "" ? "0" : childItem.DicData["物料合计"]);
                decimal decJxfTotal = Convert.ToDecimal(childItem.DicData["机械合计"] == "" ? "0" : childItem.DicData["机械合计"]);
                decSbf = Convert.ToDecimal(childItem.DicData["设备合计"] == "" ? "0" : childItem.DicData["设备合计"]);
                // The fourth amount column combines 机械合计 and 设备合计.
                decJxfXjTotal = decJxfTotal + decSbf;
                // The first four amounts print the child's own values. The next four print the
                // same values multiplied by decFbDw, e.g. 人工费 100 with ratio 0.25 prints 25.00.
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(decRgf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(decCllXjTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(decCll, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(decJxfXjTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(decRgf * decFbDw, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(decCllXjTotal * decFbDw, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(decCll * decFbDw, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(decJxfXjTotal * decFbDw, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                // fbHrfTotal sums the scaled resource total exactly as printed (rounded to 2
                // places), and the footer shows it in its second amount cell.
                fbHrfTotal = fbHrfTotal + Math.Round(decCllXjTotal * decFbDw, 2, MidpointRounding.AwayFromZero);
                fbSbjeTotal = fbSbjeTotal + (Convert.ToDecimal(childItem.DicData["设备金额"] == "" ? "0" : childItem.DicData["设备金额"]));
            }
            // Footer layout is 4+4 labels, then 4 amounts and a 3-wide ratio cell, then 4+5 for
            // the contingency row and 8+4 for the closing row.
            pdfCommon.AddTableCell(table, "其中：设备费", 1, 4, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, "其中：主要材料费", 1, 4, 1, 5, tableFont);

            // With twelve columns, the eight label columns above and these four amounts complete
            // one footer row. The 3-wide ratio cell then opens the next row, beside the 预备费 label
            // and price.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(fbHrf, 2)).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(fbHrfTotal, 2)).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(fbClf, 2)).ToString()), 1, 1, 2, 5, tableFont);
            // The fourth footer amount is the parent's 机械合计 plus 设备合计, as read on the last loop
            // pass.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(fbJxf + fbWdj, 2)).ToString()), 1, 1, 2, 5, tableFont);
            decimal fbRgfPercent = 0;
            // This is a quantity-weighted average of Dj across all children, e.g. 18 / 6 = 3. It
            // is printed with "%" appended and no scaling by 100, and it is 0 when no resource
            // quantity was summed.
            if (fbHrfDc == 0)
            {
                fbRgfPercent = 0;
            }
            else
            {
                fbRgfPercent = fbRgfKyzc / fbHrfDc;
            }
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe((WriteCommon.MathRound(fbRgfPercent, 2)).ToString()) + "%", 1, 3, 1, 5, tableFont);

            pdfCommon.AddTableCell(table, "预备费(直接费)", 1, 4, 1, 5, tableFont);

            decimal decSjfPrice = 0;
            decimal decSjfQdl = 0;
            // The parent's 预备费单价 is divided by its quantity, e.g. 500 over Sl 20 prints 25.00; a
            // zero quantity prints 0.
            decSjfPrice = Convert.ToDecimal(fbfxQd.DicData["预备费单价"] == "" ? "0" : fbfxQd.DicData["预备费单价"]);
            decSjfQdl = fbfxQd.Sl;
            if (decSjfQdl != 0)
            {
                decSjfPrice = decSjfPrice / decSjfQdl;
            }
            else
            {
                decSjfPrice = 0;
            }
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(Math.Round(decSjfPrice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 5, 2, 5, tableFont);
            // The closing row is an 8-column caption followed by the 索引页码 value in the remaining
            // four columns.
            pdfCommon.AddTableCell(table, "施工-设备（直接费单位工程汇总表）", 1, 8, 1, 5, tableFont);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["索引页码"]), 1, 4, 2, 5, tableFont);
        }
    }
}
