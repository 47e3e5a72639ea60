/*
 * Writes one PDF section holding an analysis table for a single project unit: a 12-column
 * iTextSharp table whose last six header cells come from a nested table. WriteZhdj_GX makes two
 * passes. First it walks gc.ListFbfx. Then, for each child of each gc.ListJjcx entry, it prints
 * the matching Cslb 2 items from gc.ListCsxm. Each pass writes heading rows, one numbered row per
 * quota item and un-numbered rows for that item's children. A single running sequence number is
 * shared by both passes, and the material column of every row is the sum of Clf, Zcf and Sbf.
 * GetPartInfo is a separate recursive helper that reduces an item tree to two totals.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {
        /// <summary>
        /// Returns a two-element list for an item tree. Index 0 is the sum of Hj and index 1 is the
        /// sum of Zgcldj times DicData["Sl"], both taken only from 定额 nodes. Any other node adds
        /// nothing of its own and just sums its children, so a non-定额 node with no children yields
        /// [0, 0]. Both paths add exactly two values, so callers can always read indexes 0 and 1.
        /// </summary>
        private static List<decimal> GetPartInfo(QingBiaoData ch)
        {
            List<decimal> ld = new List<decimal>();
            // A 定额 node is treated as a leaf: its own Children are never visited, so the recursion
            // stops here even when it has children.
            if (ch.DataType == EnumDataType.定额)
            {
                decimal qd = WriteCommon.ConvertToDecimal(ch.DicData["Zgcldj"]);
                // The quantity comes from the DicData entry "Sl", not from the Sl property that
                // the table rows in WriteZhdj_GX print.
                decimal rj = WriteCommon.ConvertToDecimal(ch.DicData["Sl"]);
                // Each product is rounded to two places before it is summed, with midpoints going
                // away from zero: 0.125 becomes 0.13, where banker's rounding would give 0.12. The
                // total is therefore a sum of rounded line amounts, not a rounded sum.
                decimal sj = Math.Round((qd * rj), 2, MidpointRounding.AwayFromZero);
                // The order matters: the recursive branch below reads index 0 as the Hj total and
                // index 1 as the rounded amount.
                ld.Add(ch.Hj);
                ld.Add(sj);
                return ld;
            }
            // Running totals for a non-定额 node. For example, children returning [100, 12.35] and
            // [50, 0.13] give [150, 12.48].
            decimal yj = 0;
            decimal zj = 0;
            foreach (var p in ch.Children)
            {
                // The recursion goes as deep as the tree, and each child's pair is added to the
                // totals position by position.
                var lf = GetPartInfo(p);
                yj += lf[0];
                zj += lf[1];
            }
            ld.Add(yj);
            ld.Add(zj);
            return ld;
        }
        /// <summary>
        /// The whole table is built in memory and added to the new section only at the end, after
        /// the header, the sub-item pass and the measures pass. Every row must therefore be written
        /// before the table is handed to the section.
        /// </summary>
        public static void WriteZhdj_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)//综合单价分析表
        {
            pdfCommon.NewPage(1);

            // Everything goes into this section in order: title, project name line, then the
            // table.
            var section_ZhdjGX = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph para_Title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para_Title.Alignment = Element.ALIGN_CENTER;
            section_ZhdjGX.Add(para_Title);
            var header_font = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            // The project name line uses a fixed 9-point 宋体 font rather than the fonts configured
            // in report.
            Phrase dwmc = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0));
            Chunk dwmc_ck = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0));
            dwmc.Add(dwmc_ck);
            section_ZhdjGX.Add(dwmc);
            // Twelve relative widths, one per column, with the widest share for the name column.
            // Every row below adds 12 cells, or cells whose spans add up to 12, so a change here
            // must be matched in each row.
            float[] columnWidths = new float[] { 2, 4, 5, 2, 2, 2, 2, 2, 2, 2, 2, 2 };

            PdfPTable table = pdfCommon.CreatePDFTable(columnWidths);
            // The first row is marked as the header row, which iTextSharp repeats on each page the
            // table breaks onto.
            table.HeaderRows = 1;
            // Six single header cells; the nested table added below covers the other six columns,
            // giving 12 in all.
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, header_font);
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, header_font);
            pdfCommon.AddToCell(table, "项目名称及项目特征描述", 1, 1, 1, 5, header_font);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, header_font);
            pdfCommon.AddToCell(table, "工程量", 1, 1, 1, 5, header_font);
            pdfCommon.AddToCell(table, "综合单价(元)", 1, 1, 1, 5, header_font);
            // Six equal widths for the nested header table, one per cost column under the shared
            // caption.
            columnWidths = new float[] { 2, 2, 2, 2, 2, 2 };
            PdfPTable innerTable = pdfCommon.CreatePDFTable(columnWidths);

            // The caption spans all six nested columns, so the nested table has two rows: the
            // caption, then the six cost labels.
            pdfCommon.AddToCell(innerTable, "综合单价分析", 1, 6, 1, 5, header_font);
            pdfCommon.AddToCell(innerTable, "人工费", 1, 1, 1, 5, header_font);
            pdfCommon.AddToCell(innerTable, "材料费", 1, 1, 1, 5, header_font);
            pdfCommon.AddToCell(innerTable, "机械费", 1, 1, 1, 5, header_font);
            pdfCommon.AddToCell(innerTable, "管理费", 1, 1, 1, 5, header_font);
            pdfCommon.AddToCell(innerTable, "利润", 1, 1, 1, 5, header_font);
            pdfCommon.AddToCell(innerTable, "其中：\r暂估价", 1, 1, 1, 5, header_font);
            // The nested table goes in as one cell spanning the last six outer columns, completing
            // the 12-column header row.
            pdfCommon.AddToCell(table, (iTextSharp.text.IElement)innerTable, 1, 6);

            // All body rows, headings included, use the report's table content font.
            var cell_font = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // xuhao numbers only quota rows and keeps counting from the sub-item pass into the
            // measures pass. Heading rows and child rows get an empty number cell instead.
            int xuhao = 1;
            // lv becomes the level of the first 分部工程 in the list, or stays -1 when there is none.
            // It limits which top-level 定额 items are printed in this pass.
            int lv = -1;

            //分部分项
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.分部工程))
            { lv = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.分部工程).Level; }//有几个子分部时，只添加第一级别的分部
            // Items are printed in the stored order of the list, so the rows follow that order.
            foreach (QingBiaoData ch in gc.ListFbfx)
            {
                // cl, zc and sb are set again before each row is written; the material column
                // prints their sum.
                decimal cl = 0;
                decimal zc = 0;
                decimal sb = 0;
                if (ch.DataType == EnumDataType.分部工程)
                {
                    // A heading is printed only when isSqxm equals "false". With any other value,
                    // the heading and all of its quota children are left out of the table.
                    if (ch.DicData["isSqxm"] == "false")
                    {
                        // Heading row: blank number, code and name, then nine blank cells, 12
                        // cells in total.
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                        pdfCommon.AddToCell(table, ch.DicData["Bh"].ToString(), 1, 1, 1, 5, cell_font);

                        pdfCommon.AddToCell(table, ch.DicData["Mc"].ToString(), 1, 1, 0, 5, cell_font);

                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);

                        // Only the 定额 children of the heading are numbered and printed here;
                        // children of other types do not appear.
                        foreach (QingBiaoData ss in ch.Children.Where(o => o.DataType == EnumDataType.定额))
                        {
                            cl = WriteCommon.ConvertToDecimal(ss.DicData["Clf"]);
                            zc = WriteCommon.ConvertToDecimal(ss.DicData["Zcf"]);
                            sb = WriteCommon.ConvertToDecimal(ss.DicData["Sbf"]);
                            pdfCommon.AddToCell(table, (xuhao++).ToString(), 1, 1, 1, 5, cell_font);
                            pdfCommon.AddToCell(table, ss.DicData["Bh"].ToString(), 1, 1, 1, 5, cell_font);
                            pdfCommon.AddToCell(table, ss.DicData["Mc"].ToString(), 1, 1, 0, 5, cell_font);
                            pdfCommon.AddToCell(table, ss.DicData["Dw"].ToString(), 1, 1, 1, 5, cell_font);
                            // The quantity is printed with plain ToString, while the cost columns
                            // go through ConvertToJe.
                            pdfCommon.AddToCell(table, ss.Sl.ToString(), 1, 1, 2, 5, cell_font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ss.DicData["Dj"].ToString()), 1, 1, 2, 5, cell_font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ss.DicData["Rgf"].ToString()), 1, 1, 2, 5, cell_font);
                            // Material column example: Clf 10.50, Zcf 3.00 and Sbf 0 give 13.50,
                            // which is then formatted by ConvertToJe.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((cl + zc + sb).ToString()), 1, 1, 2, 5, cell_font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ss.DicData["Jxf"].ToString()), 1, 1, 2, 5, cell_font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ss.DicData["Glf"].ToString()), 1, 1, 2, 5, cell_font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ss.DicData["Lr"].ToString()), 1, 1, 2, 5, cell_font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ss.DicData["Zgcldj"].ToString()), 1, 1, 2, 5, cell_font);
                            // Each child of the quota item gets its own un-numbered row with the
                            // same 12 columns. This goes one level deep only: grandchildren are
                            // not printed.
                            foreach (QingBiaoData xx in ss.Children)
                            {
                                cl = WriteCommon.ConvertToDecimal(xx.DicData["Clf"]);
                                zc = WriteCommon.ConvertToDecimal(xx.DicData["Zcf"]);
                                sb = WriteCommon.ConvertToDecimal(xx.DicData["Sbf"]);
                                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                                pdfCommon.AddToCell(table, xx.DicData["Bh"].ToString(), 1, 1, 1, 5, cell_font);
                                pdfCommon.AddToCell(table, xx.DicData["Mc"].ToString(), 1, 1, 0, 5, cell_font);
                                pdfCommon.AddToCell(table, xx.DicData["Dw"].ToString(), 1, 1, 1, 5, cell_font);
                                pdfCommon.AddToCell(table, xx.Sl.ToString(), 1, 1, 2, 5, cell_font);
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Dj"]), 1, 1, 2, 5, cell_font);
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Rgf"]), 1, 1, 2, 5, cell_font);
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((cl + sb + zc).ToString()), 1, 1, 2, 5, cell_font);
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Jxf"]), 1, 1, 2, 5, cell_font);
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Glf"]), 1, 1, 2, 5, cell_font);
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Lr"]), 1, 1, 2, 5, cell_font);
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Zgcldj"]), 1, 1, 2, 5, cell_font);
                            }
                        }
                    }
                }
                else if (ch.DataType == EnumDataType.定额)
                {
                    // With no 分部工程 in the list, every top-level 定额 item is printed. Otherwise only
                    // items on the same level as the first 分部工程 are printed: with lv 1, level-1
                    // items print and level-2 items are skipped. Headings, by contrast, are not
                    // filtered by level.
                    if (lv == -1 || ch.Level == lv)
                    {
                        cl = WriteCommon.ConvertToDecimal(ch.DicData["Clf"]);
                        zc = WriteCommon.ConvertToDecimal(ch.DicData["Zcf"]);
                        sb = WriteCommon.ConvertToDecimal(ch.DicData["Sbf"]);
                        pdfCommon.AddToCell(table, (xuhao++).ToString(), 1, 1, 1, 5, cell_font);
                        pdfCommon.AddToCell(table, ch.DicData["Bh"].ToString(), 1, 1, 1, 5, cell_font);
                        pdfCommon.AddToCell(table, ch.DicData["Mc"].ToString(), 1, 1, 0, 5, cell_font);
                        pdfCommon.AddToCell(table, ch.DicData["Dw"].ToString(), 1, 1, 1, 5, cell_font);
                        pdfCommon.AddToCell(table, ch.Sl.ToString(), 1, 1, 2, 5, cell_font);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ch.DicData["Dj"]), 1, 1, 2, 5, cell_font);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ch.DicData["Rgf"]), 1, 1, 2, 5, cell_font);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((cl + sb + zc).ToString()), 1, 1, 2, 5, cell_font);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ch.DicData["Jxf"]), 1, 1, 2, 5, cell_font);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ch.DicData["Glf"]), 1, 1, 2, 5, cell_font);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ch.DicData["Lr"]), 1, 1, 2, 5, cell_font);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ch.DicData["Zgcldj"]), 1, 1, 2, 5, cell_font);

                        // Un-numbered child rows, laid out as under a heading, except that here
                        // the quantity also goes through ConvertToJe.
                        foreach (QingBiaoData xx in ch.Children)
                        {
                            cl = WriteCommon.ConvertToDecimal(xx.DicData["Clf"]);
                            zc = WriteCommon.ConvertToDecimal(xx.DicData["Zcf"]);
                            sb = WriteCommon.ConvertToDecimal(xx.DicData["Sbf"]);
                            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                            pdfCommon.AddToCell(table, xx.DicData["Bh"].ToString(), 1, 1, 1, 5, cell_font);
                            pdfCommon.AddToCell(table, xx.DicData["Mc"].ToString(), 1, 1, 0, 5, cell_font);
                            pdfCommon.AddToCell(table, xx.DicData["Dw"].ToString(), 1, 1, 1, 5, cell_font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.Sl.ToString()), 1, 1, 2, 5, cell_font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Dj"]), 1, 1, 2, 5, cell_font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Rgf"]), 1, 1, 2, 5, cell_font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((cl + zc + sb).ToString()), 1, 1, 2, 5, cell_font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Jxf"]), 1, 1, 2, 5, cell_font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Glf"]), 1, 1, 2, 5, cell_font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Lr"]), 1, 1, 2, 5, cell_font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Zgcldj"]), 1, 1, 2, 5, cell_font);
                        }
                    }
                }
            }
            //单价措施
            lv = -1;
            // lv is worked out again for the measures pass, from the first ListCsxm item that is a
            // 分部工程 with Cslb 2. It stays -1 when there is no such item.
            if (gc.ListCsxm.Any(o => o.DataType == EnumDataType.分部工程 && o.Cslb == 2))
            { lv = gc.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.分部工程 && o.Cslb == 2).Level; }//有几个子分部时，只添加第一级别的分部
            // Each child of each ListJjcx entry stands for one fee standard. Its banner row is
            // followed by the Cslb 2 measure items whose QfID equals its Fydm.
            foreach (QingBiaoData jj in gc.ListJjcx)
            {
                foreach (QingBiaoData ch in jj.Children)
                {
                    // Banner row: one blank cell plus a text cell with span 11, covering the 12
                    // columns together.
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                    // The banner text joins the fixed label, Fydm, and Fymc in parentheses.
                    pdfCommon.AddToCell(table, "单价措施取费标准ID：" + ch.DicData["Fydm"] + "(" + ch.DicData["Fymc"] + ")", 1, 11, 0, 5, cell_font);
                    // The filtered measure list is scanned again for every fee standard. An item
                    // whose QfID matches no Fydm is never printed, and when two fee standards
                    // share a Fydm, the same items are printed under both.
                    foreach (QingBiaoData ss in gc.ListCsxm.Where(o => o.Cslb == 2))
                    {

                        // Declared per measure item and read fresh from each row's own DicData
                        // before use.
                        decimal cl = 0;
                        decimal zc = 0;
                        decimal sb = 0;
                        // Items that belong to another fee standard produce no output in this
                        // iteration.
                        if (ch.DicData["Fydm"] == ss.DicData["QfID"])
                        {
                            // Measure headings are not filtered by lv, unlike the 定额 branch below.
                            if (ss.DataType == EnumDataType.分部工程)
                            {
                                // Heading row laid out like the sub-item headings: blank number,
                                // code, name and nine blank cells.
                                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                                pdfCommon.AddToCell(table, ss.DicData["Bh"].ToString(), 1, 1, 1, 5, cell_font);

                                pdfCommon.AddToCell(table, ss.DicData["Mc"].ToString(), 1, 1, 0, 5, cell_font);

                                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);

                                // Unlike the sub-item pass, every child of a measure heading is
                                // numbered whatever its DataType, and that child's own children
                                // follow as un-numbered rows.
                                foreach (QingBiaoData s in ss.Children)
                                {
                                    cl = WriteCommon.ConvertToDecimal(s.DicData["Clf"]);
                                    zc = WriteCommon.ConvertToDecimal(s.DicData["Zcf"]);
                                    sb = WriteCommon.ConvertToDecimal(s.DicData["Sbf"]);
                                    pdfCommon.AddToCell(table, (xuhao++).ToString(), 1, 1, 1, 5, cell_font);
                                    pdfCommon.AddToCell(table, s.DicData["Bh"].ToString(), 1, 1, 1, 5, cell_font);
                                    pdfCommon.AddToCell(table, s.DicData["Mc"].ToString(), 1, 1, 0, 5, cell_font);
                                    pdfCommon.AddToCell(table, s.DicData["Dw"].ToString(), 1, 1, 1, 5, cell_font);
                                    // In this pass the quantity of every row goes through
                                    // ConvertToJe, like the cost columns.
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(s.Sl.ToString()), 1, 1, 2, 5, cell_font);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(s.DicData["Dj"]), 1, 1, 2, 5, cell_font);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(s.DicData["Rgf"]), 1, 1, 2, 5, cell_font);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((cl + sb + zc).ToString()), 1, 1, 2, 5, cell_font);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(s.DicData["Jxf"]), 1, 1, 2, 5, cell_font);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(s.DicData["Glf"]), 1, 1, 2, 5, cell_font);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(s.DicData["Lr"]), 1, 1, 2, 5, cell_font);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(s.DicData["Zgcldj"]), 1, 1, 2, 5, cell_font);

                                    // Third-level rows: the number cell is blank, and the other 11
                                    // columns are filled the same way as for their parent.
                                    foreach (QingBiaoData xx in s.Children)
                                    {
                                        cl = WriteCommon.ConvertToDecimal(xx.DicData["Clf"]);
                                        zc = WriteCommon.ConvertToDecimal(xx.DicData["Zcf"]);
                                        sb = WriteCommon.ConvertToDecimal(xx.DicData["Sbf"]);
                                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                                        pdfCommon.AddToCell(table, xx.DicData["Bh"].ToString(), 1, 1, 1, 5, cell_font);
                                        pdfCommon.AddToCell(table, xx.DicData["Mc"].ToString(), 1, 1, 0, 5, cell_font);
                                        pdfCommon.AddToCell(table, xx.DicData["Dw"].ToString(), 1, 1, 1, 5, cell_font);
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.Sl.ToString()), 1, 1, 2, 5, cell_font);
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Dj"]), 1, 1, 2, 5, cell_font);
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Rgf"]), 1, 1, 2, 5, cell_font);
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((cl + sb + zc).ToString()), 1, 1, 2, 5, cell_font);
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Jxf"]), 1, 1, 2, 5, cell_font);
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Glf"]), 1, 1, 2, 5, cell_font);
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Lr"]), 1, 1, 2, 5, cell_font);
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Zgcldj"]), 1, 1, 2, 5, cell_font);
                                    }
                                }



                            }
                            else if (ss.DataType == EnumDataType.定额)
                            {
                                // Same level rule as in the sub-item pass: with lv -1 every
                                // matching 定额 item is printed, otherwise only those on the first
                                // heading's level.
                                if (lv == -1 || ss.Level == lv)//又分支的时候只取第一个支路
                                {
                                    cl = WriteCommon.ConvertToDecimal(ss.DicData["Clf"]);
                                    zc = WriteCommon.ConvertToDecimal(ss.DicData["Zcf"]);
                                    sb = WriteCommon.ConvertToDecimal(ss.DicData["Sbf"]);
                                    pdfCommon.AddToCell(table, (xuhao++).ToString(), 1, 1, 1, 5, cell_font);
                                    pdfCommon.AddToCell(table, ss.DicData["Bh"].ToString(), 1, 1, 1, 5, cell_font);
                                    pdfCommon.AddToCell(table, ss.DicData["Mc"].ToString(), 1, 1, 0, 5, cell_font);
                                    pdfCommon.AddToCell(table, ss.DicData["Dw"].ToString(), 1, 1, 1, 5, cell_font);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ss.Sl.ToString()), 1, 1, 2, 5, cell_font);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ss.DicData["Dj"]), 1, 1, 2, 5, cell_font);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ss.DicData["Rgf"]), 1, 1, 2, 5, cell_font);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((cl + sb + zc).ToString()), 1, 1, 2, 5, cell_font);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ss.DicData["Jxf"]), 1, 1, 2, 5, cell_font);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ss.DicData["Glf"]), 1, 1, 2, 5, cell_font);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ss.DicData["Lr"]), 1, 1, 2, 5, cell_font);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(ss.DicData["Zgcldj"]), 1, 1, 2, 5, cell_font);

                                    // Children of the measure quota item follow as un-numbered
                                    // rows, one level deep.
                                    foreach (QingBiaoData xx in ss.Children)
                                    {
                                        cl = WriteCommon.ConvertToDecimal(xx.DicData["Clf"]);
                                        zc = WriteCommon.ConvertToDecimal(xx.DicData["Zcf"]);
                                        sb = WriteCommon.ConvertToDecimal(xx.DicData["Sbf"]);
                                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, cell_font);
                                        pdfCommon.AddToCell(table, xx.DicData["Bh"].ToString(), 1, 1, 1, 5, cell_font);
                                        pdfCommon.AddToCell(table, xx.DicData["Mc"].ToString(), 1, 1, 0, 5, cell_font);
                                        pdfCommon.AddToCell(table, xx.DicData["Dw"].ToString(), 1, 1, 1, 5, cell_font);
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.Sl.ToString()), 1, 1, 2, 5, cell_font);
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Dj"]), 1, 1, 2, 5, cell_font);
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Rgf"]), 1, 1, 2, 5, cell_font);
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((cl + sb + zc).ToString()), 1, 1, 2, 5, cell_font);
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Jxf"]), 1, 1, 2, 5, cell_font);
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Glf"]), 1, 1, 2, 5, cell_font);
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Lr"]), 1, 1, 2, 5, cell_font);
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xx.DicData["Zgcldj"]), 1, 1, 2, 5, cell_font);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The table is added to the section only once all header and body rows are in place.
            pdfCommon.AddInSection(table, section_ZhdjGX);
            // Ends the section with a page break, so whatever is written next starts on its own
            // page.
            section_ZhdjGX.NewPage();
        }
    }
}
