/*
 * Builds Guizhou-format PDF report pages for one `Dwgc` project with iTextSharp. Each of the four
 * methods follows the same sequence: start a new page, create a section under the given chapter,
 * add the title and a "工程名称：" line, and fill a `PdfPTable` from the project's lists. The table is
 * then added to the section, followed by a page break. Rows are built from `AddToCell` calls whose
 * column spans must add up to the width array's length. Otherwise later cells shift into the wrong
 * columns. Totals come from the project's own `Hj` fields rather than from recomputing what the
 * table prints.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 贵州格式
    /// </summary>
    partial class WriteReport_TD
    {

        #region 贵州格式
        /// <summary>
        /// 1 主要清单工料机（贵州）
        /// </summary>
        public static void WriteZyqdGlj_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // `NewPage(1)` runs before the section is created, so each report starts on a fresh
            // page. The section is numbered under `chap` using `report.ReportChapter`.
            pdfCommon.NewPage(1);
            Section secMaterial = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题
            Paragraph mTitleMa = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                                                          report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            mTitleMa.Alignment = Element.ALIGN_CENTER;
            secMaterial.Add(mTitleMa);

            //表头样式和内容样式
            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                                                             report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                                                                           report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The project-name line uses a fixed 9-point 宋体 font rather than the report's
            // configurable fonts. It is added to the section directly, not to the table.
            Phrase  gcidph = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk gcid = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            gcidph.Add(gcid);
            secMaterial.Add(gcidph);


            //主要清单工料机部分
            float[] widths = { 1F, 4F, 2F, 2F, 3F, 3F };
            // Six width weights give six columns, proportional 1:4:2:2:3:3. Every row below must
            // consume exactly six column spans, or iTextSharp carries the leftover cells into the
            // next row.
            PdfPTable tableMaterial = pdfCommon.CreatePDFTable(widths);
            // `HeaderRows = 1` makes the first completed row, the six header cells added next,
            // repeat at the top of each page the table spans.
            tableMaterial.HeaderRows = 1;
            // The fourth `AddToCell` argument acts as the column span. The spans 1, 2, 1, 1, 1 in
            // the label rows below add up to the six columns.
            pdfCommon.AddToCell(tableMaterial, "工料机编码", 1, 1, Element.ALIGN_CENTER, 5, headFont);
            pdfCommon.AddToCell(tableMaterial, "工料机名称", 1, 1, Element.ALIGN_CENTER, 5, headFont);
            pdfCommon.AddToCell(tableMaterial, "单位", 1, 1, Element.ALIGN_CENTER, 5, headFont);
            pdfCommon.AddToCell(tableMaterial, "数量", 1, 1, Element.ALIGN_CENTER, 5, headFont);
            pdfCommon.AddToCell(tableMaterial, "单价（元）", 1, 1, Element.ALIGN_CENTER, 5, headFont);
            pdfCommon.AddToCell(tableMaterial, "金额（元）", 1, 1, Element.ALIGN_CENTER, 5, headFont);

            //按照定额工程顺序填充
            List<QingBiaoData> Zyqd = new List<QingBiaoData>();

            // Only `Dwgc`-typed entries whose "Zyqd" value is exactly the text "true" are
            // selected. `ListFbfx` entries are collected first, so they print before any from
            // `ListCsxm`.
            foreach (var item in gc.ListFbfx.Where(o => o.DataType == EnumDataType.Dwgc && o.DicData["Zyqd"] == "true"))
            {
                Zyqd.Add(item);
            }
            // `ListCsxm` entries additionally need `Cslb == 2`. Each selected entry gets its own
            // block of seven labelled rows in the loop below.
            foreach (var item in gc.ListCsxm.Where(o => o.DataType == EnumDataType.Dwgc && o.Cslb == 2 && o.DicData["Zyqd"] == "true"))
            {
                Zyqd.Add(item);
            }

            // When nothing is selected, the else branch returns early. In that case the
            // other-items rows and the total row are never added, and the table holds only its
            // header.
            if (Zyqd.Count() > 0)
            {
                foreach (var item in Zyqd)
                {
                    // "Hj", "Glf" and "Lr" are read from the item's dictionary before any detail
                    // rows. They are printed later, unchanged apart from rounding, in the rows
                    // labelled 五, 六 and 七.
                    decimal DwHj = WriteCommon.ConvertToDecimal(item.DicData["Hj"]);
                    decimal Glf = WriteCommon.ConvertToDecimal(item.DicData["Glf"]);
                    decimal Lrf = WriteCommon.ConvertToDecimal(item.DicData["Lr"]);

                    // Each section label row is one blank code cell, the label spanning two
                    // columns, and three blank cells: 1+2+1+1+1 = 6.
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "一、人工费", 1, 2, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);

                    // `Hj1` restarts at zero for every selected item. It collects the `Hj` of
                    // every detail row printed in the three blocks that follow.
                    decimal Hj1 = 0;//人工费 数值合计
                    // For each resource id on the item, all of `gc.ListRcjhzMx` is scanned, and
                    // every summary entry with that id and category "1" prints a row. A repeated
                    // id, or several matching summary entries, prints and sums the row more than
                    // once.
                    foreach (var rc in item.ListRcj)
                    {
                        foreach (var rc1 in gc.ListRcjhzMx)
                        {
                            if (rc.RcjId == rc1.RcjId && rc1.Rcjlb == "1")
                            {
                                pdfCommon.AddToCell(tableMaterial, rc1.RcjId, 1, 1, Element.ALIGN_CENTER, 5, contFont);
                                pdfCommon.AddToCell(tableMaterial, rc1.Mc, 1, 1, Element.ALIGN_CENTER, 5, contFont);
                                pdfCommon.AddToCell(tableMaterial, rc1.Dw, 1, 1, Element.ALIGN_CENTER, 5, contFont);
                                pdfCommon.AddToCell(tableMaterial, WriteCommon.ConvertToJe(rc1.Sl.ToString()), 1, 1, Element.ALIGN_CENTER, 5, contFont);
                                pdfCommon.AddToCell(tableMaterial, WriteCommon.ConvertToJe(rc1.Dj.ToString()), 1, 1, Element.ALIGN_CENTER, 5, contFont);

                                pdfCommon.AddToCell(tableMaterial, WriteCommon.ConvertToJe(rc1.Hj.ToString()), 1, 1, Element.ALIGN_CENTER, 5, contFont);
                                Hj1 += rc1.Hj;
                            }
                        }
                    }
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "二、材料费", 1, 2, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);

                    // The second block takes categories "2", "4", "5" and "6" under one heading. A
                    // category code outside 1–6 is never printed and never added to `Hj1`.
                    foreach (var rc in item.ListRcj)
                    {
                        foreach (var rc1 in gc.ListRcjhzMx)
                        {
                            if (rc.RcjId == rc1.RcjId)
                            {
                                if (rc1.Rcjlb == "2" || rc1.Rcjlb == "4" || rc1.Rcjlb == "5" || rc1.Rcjlb == "6")
                                {
                                    pdfCommon.AddToCell(tableMaterial, rc1.RcjId, 1, 1, Element.ALIGN_CENTER, 5, contFont);
                                    pdfCommon.AddToCell(tableMaterial, rc1.Mc, 1, 1, Element.ALIGN_CENTER, 5, contFont);
                                    pdfCommon.AddToCell(tableMaterial, rc1.Dw, 1, 1, Element.ALIGN_CENTER, 5, contFont);
                                    pdfCommon.AddToCell(tableMaterial, WriteCommon.ConvertToJe(rc1.Sl.ToString()), 1, 1, Element.ALIGN_CENTER, 5, contFont);
                                    pdfCommon.AddToCell(tableMaterial, WriteCommon.ConvertToJe(rc1.Dj.ToString()), 1, 1, Element.ALIGN_CENTER, 5, contFont);

                                    pdfCommon.AddToCell(tableMaterial, WriteCommon.ConvertToJe(rc1.Hj.ToString()), 1, 1, Element.ALIGN_CENTER, 5, contFont);
                                    Hj1 += rc1.Hj;
                                }
                            }
                        }
                    }
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "三、机械费", 1, 2, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    // The third block lists only category "3" entries, in the order of the item's
                    // `ListRcj`.
                    foreach (var rc in item.ListRcj)
                    {
                        foreach (var rc1 in gc.ListRcjhzMx)
                        {
                            if (rc.RcjId == rc1.RcjId && rc1.Rcjlb == "3")
                            {
                                pdfCommon.AddToCell(tableMaterial, rc1.RcjId, 1, 1, Element.ALIGN_CENTER, 5, contFont);
                                pdfCommon.AddToCell(tableMaterial, rc1.Mc, 1, 1, Element.ALIGN_CENTER, 5, contFont);
                                pdfCommon.AddToCell(tableMaterial, rc1.Dw, 1, 1, Element.ALIGN_CENTER, 5, contFont);
                                pdfCommon.AddToCell(tableMaterial, WriteCommon.ConvertToJe(rc1.Sl.ToString()), 1, 1, Element.ALIGN_CENTER, 5, contFont);
                                pdfCommon.AddToCell(tableMaterial, WriteCommon.ConvertToJe(rc1.Dj.ToString()), 1, 1, Element.ALIGN_CENTER, 5, contFont);

                                pdfCommon.AddToCell(tableMaterial, WriteCommon.ConvertToJe(rc1.Hj.ToString()), 1, 1, Element.ALIGN_CENTER, 5, contFont);
                                Hj1 += rc1.Hj;
                            }
                        }
                    }
                    // The 四 row shows the running total of the three blocks. For example, rows of
                    // 100, 250.5 and 30.125 give `Hj1` = 380.625, which `MathRound(…, 2)` prints
                    // as the rounded 2-decimal figure in the last column.
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "四、直接工程费", 1, 2, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, WriteCommon.MathRound(Hj1, 2).ToString(), 1, 1, Element.ALIGN_CENTER, 5, contFont);

                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "五、管理费", 1, 2, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    // `Glf` and `Lrf` are shown as they were read. They are not added into `Hj1`,
                    // and 四 does not include them.
                    pdfCommon.AddToCell(tableMaterial, WriteCommon.MathRound(Glf, 2).ToString(), 1, 1, Element.ALIGN_CENTER, 5, contFont);

                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "六、利润", 1, 2, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, WriteCommon.MathRound(Lrf, 2).ToString(), 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "七、综合单价", 1, 2, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    // The 七 figure is the item's own "Hj" value. It is not computed from the rows
                    // above, so it need not equal 四 + 五 + 六.
                    pdfCommon.AddToCell(tableMaterial, WriteCommon.MathRound(DwHj, 2).ToString(), 1, 1, Element.ALIGN_CENTER, 5, contFont);


                }
            }
            else
            {
                // Even with no selected items the table is still added with its header, and a page
                // break still follows.
                pdfCommon.AddInSection(tableMaterial, secMaterial);
                secMaterial.NewPage();
                return;
            }
            //添加其他项目数据
            decimal QDHJ = 0;
            // Other-item rows from `gc.ListQtxm` are appended to the same six-column table, after
            // all the item blocks.
            foreach (var item in gc.ListQtxm)
            {
                // Each amount is rounded to 4 places before summing. Only entries whose "Xmlb" has
                // no "." count toward `QDHJ`: for example, "2" at 1200 is added, while "2.1" at
                // 300 is printed but not added.
                decimal QDDJHJ = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Hj"]), 4);
                if (item.DicData["Xmlb"].IndexOf(".") < 0)
                {
                    QDHJ += QDDJHJ;
                }
                pdfCommon.AddToCell(tableMaterial, item.DicData["Xh"], 1, 1, Element.ALIGN_CENTER, 5, contFont);
                pdfCommon.AddToCell(tableMaterial, item.DicData["Mc"], 1, 2, Element.ALIGN_LEFT, 5, contFont);
                // An entry with "Xmlb" exactly "2.1" gets an empty amount cell instead of its
                // figure. Its span count stays the same, so the row still fills six columns.
                if (item.DicData["Xmlb"] == "2.1")
                {
                    pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_LEFT, 2, contFont);
                }
                else
                {
                    pdfCommon.AddToCell(tableMaterial, WriteCommon.ConvertToJe(QDDJHJ.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contFont);
                }
                
                pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_LEFT, 2, contFont);
                pdfCommon.AddToCell(tableMaterial, item.DicData["Bz"], 1, 1, Element.ALIGN_LEFT, 5, contFont);
            }
            // The total row is printed only when the report's sum setting asks for it. Its cells
            // use the separately configured sum font.
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
                                                          report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // "合计" spans three columns, followed by the rounded `QDHJ` and two blanks: 3+1+1+1
                // = 6.
                pdfCommon.AddToCell(tableMaterial, "合计", 1, 3, Element.ALIGN_CENTER, 5, sumFont);
                pdfCommon.AddToCell(tableMaterial, WriteCommon.ConvertToJe(WriteCommon.MathRound(QDHJ, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, sumFont);
                pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_RIGHT, 5, sumFont);
                pdfCommon.AddToCell(tableMaterial, "", 1, 1, Element.ALIGN_CENTER, 5, sumFont);
            }

            // The finished table enters the section only after every row is added. The section
            // then ends with a page break, so the next report begins on a new page.
            pdfCommon.AddInSection(tableMaterial, secMaterial);
            secMaterial.NewPage();
        }




        /// <summary>
        /// 2 造价测算（贵州）
        /// </summary>
        public static void WriteZjcs_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Same opening sequence as the first report: new page, section, title, project-name
            // line.
            pdfCommon.NewPage(1);
            Section secMaterial = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题
            Paragraph mTitleMa = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                                                          report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            mTitleMa.Alignment = Element.ALIGN_CENTER;
            secMaterial.Add(mTitleMa);

            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                                                             report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                                                                           report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase gcidph = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk gcid = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            gcidph.Add(gcid);
            secMaterial.Add(gcidph);


            //造价测算部分
            float[] widths = { 1F, 3F, 4F, 2F, 2F, 2F, 2F };
            // Seven columns, weighted 1:3:4:2:2:2:2. The grouping rows below use spans 1+6, and
            // the total row uses 5+1+1.
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, Element.ALIGN_CENTER, 5, headFont);
            pdfCommon.AddToCell(table, "项目编码", 1, 1, Element.ALIGN_CENTER, 5, headFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, Element.ALIGN_CENTER, 5, headFont);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, Element.ALIGN_CENTER, 5, headFont);
            pdfCommon.AddToCell(table, "费率（%）或标准", 1, 1, Element.ALIGN_CENTER, 5, headFont);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, Element.ALIGN_CENTER, 5, headFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, Element.ALIGN_CENTER, 5, headFont);






            #region  各项费率（单位校核增加，2018/4/10）

            // The sequence number is shared across all fee-standard groups, so numbering continues
            // from one group to the next instead of restarting.
            int Xh = 1;

            // Each child of each `ListJjcx` entry opens a group. Its header row is printed even
            // when no `ListCsxm` entry matches it.
            foreach (QingBiaoData qf in gc.ListJjcx)
            {
                foreach (QingBiaoData subqfch in qf.Children)
                {
                    pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);

                    // The group header is a blank cell plus one cell spanning the other six
                    // columns, showing the child's "Fydm" and "Fymc".
                    pdfCommon.AddToCell(table, "取费标准ID:" + subqfch.DicData["Fydm"] + "(" + subqfch.DicData["Fymc"] + ")", 1, 6, Element.ALIGN_LEFT, 5, contFont);
                    // The `Cslb == 1` filter runs again for every child. An entry appears under
                    // each group whose "Fydm" equals its "QfID", so the same entry can appear in
                    // several groups.
                    foreach (QingBiaoData qtxm in gc.ListCsxm.Where(o => o.Cslb == 1))
                    {
                        if (qtxm.DicData["QfID"] == subqfch.DicData["Fydm"])
                        {
                            pdfCommon.AddToCell(table, Xh++.ToString(), 1, 1, Element.ALIGN_CENTER, 5, contFont);
                            pdfCommon.AddToCell(table, qtxm.Bh, 1, 1, Element.ALIGN_CENTER, 5, contFont);
                            pdfCommon.AddToCell(table, qtxm.Mc, 1, 1, Element.ALIGN_LEFT, 5, contFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qtxm.Js.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(qtxm.Fl.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contFont);
                            pdfCommon.AddToCell(table, qtxm.DicData["Bz"], 1, 1, Element.ALIGN_LEFT, 5, contFont);
                        }
                    }
                }
            }
            #endregion
            decimal HJ = 0;
            // The loop overwrites `HJ` each time, so the last `ListDwhz` entry with `Fylb` "3"
            // wins. If there is none, the total stays 0.
            foreach (QingBiaoData qtsum in gc.ListDwhz.Where(o => o.Fylb == "3"))
            {
                HJ = qtsum.Hj;
            }
            if (report.ReportTableSum.IsPrint)
            {   //报表汇总
                // The printed total comes from `ListDwhz`, not from the `Hj` values listed above
                // it.
                pdfCommon.AddToCell(table, "合计", 1, 5, Element.ALIGN_CENTER, 5, contFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(HJ.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contFont);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
            }

            // As in the first report, the table is added to the section, and a page break then
            // closes it.
            pdfCommon.AddInSection(table, secMaterial);
            secMaterial.NewPage();
        }


        /// <summary>
        /// 3 其他项目（贵州）
        /// </summary>
        public static void WriteQtxm_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section secMaterial = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题
            Paragraph mTitleMa = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                                                          report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            mTitleMa.Alignment = Element.ALIGN_CENTER;
            secMaterial.Add(mTitleMa);

            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                                                             report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                                                                           report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase gcidph = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk gcid = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            gcidph.Add(gcid);
            secMaterial.Add(gcidph);


            //其他项目部分
            float[] widths = { 1F, 4F, 2F, 2F };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, Element.ALIGN_CENTER, 5, headFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, Element.ALIGN_CENTER, 5, headFont);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, Element.ALIGN_CENTER, 5, headFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, Element.ALIGN_CENTER, 5, headFont);

            //清单设置汇总
            decimal qdHj = 0;
            #region  清单设置汇总

            // The "0" group appears only if at least one `ListQtxm` entry has "QfID" "0". Its
            // header is a blank cell plus a three-column span, filling the four columns.
            if (gc.ListQtxm.Where(o => o.DicData["QfID"] == "0").Count() > 0)
            {

                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                pdfCommon.AddToCell(table, "取费标准ID：0 （汇总）", 1, 3, Element.ALIGN_CENTER, 5, contFont);

                foreach (QingBiaoData qtxm in gc.ListQtxm.Where(o => o.DicData["QfID"] == "0"))
                {
                    // Entries print only if their `Xmlb` is one of these seven codes. Any other
                    // code is skipped entirely, both from the rows and from the total.
                    string[] isqdhz = new string[] { "1", "3", "4", "5", "7", "9", "0" };
                    if (Array.IndexOf(isqdhz, qtxm.Xmlb) >= 0)
                    {
                        pdfCommon.AddToCell(table, qtxm.Xh, 1, 1, Element.ALIGN_CENTER, 5, contFont);
                        pdfCommon.AddToCell(table, qtxm.Mc, 1, 1, Element.ALIGN_LEFT, 5, contFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contFont);
                        pdfCommon.AddToCell(table, qtxm.DicData["Bz"], 1, 1, Element.ALIGN_LEFT, 5, contFont);
                        // `qdHj` counts an entry only when its `Xh` has no "." and its `Xmlb` is
                        // not "4". For example, `Xh` "1" at 500 is added, `Xh` "1.1" at 80 is not,
                        // and an `Xmlb` "4" entry is printed but never summed.
                        if (!qtxm.Xh.ToString().Contains(".") && qtxm.Xmlb.ToString() != "4")
                        { qdHj += qtxm.Hj; }
                    }
               
                }
            }
            #endregion

            #region  各项费率（单位校核增加，2018/4/10）
     
            // The per-fee-standard groups print rows with the same `Xmlb` filter, but add nothing
            // to `qdHj`.
            foreach (QingBiaoData qf in gc.ListJjcx)
            {
                foreach (QingBiaoData subqfch in qf.Children)
                {
                    pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    // In this method the group header is centred; the bid version below
                    // left-aligns it.
                    pdfCommon.AddToCell(table, "取费标准ID:" + subqfch.DicData["Fydm"] + "(" + subqfch.DicData["Fymc"] + ")", 1, 3, Element.ALIGN_CENTER, 5, contFont);

                    foreach (QingBiaoData qtxm in gc.ListQtxm.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        string[] isqdhz = new string[] { "1", "3", "4", "5", "7", "9", "0" };
                        if (Array.IndexOf(isqdhz, qtxm.Xmlb) >= 0)
                        {
                            pdfCommon.AddToCell(table, qtxm.Xh, 1, 1, Element.ALIGN_CENTER, 5, contFont);
                            pdfCommon.AddToCell(table, qtxm.Mc, 1, 1, Element.ALIGN_LEFT, 5, contFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contFont);
                            pdfCommon.AddToCell(table, qtxm.DicData["Bz"], 1, 1, Element.ALIGN_LEFT, 5, contFont);
                        }
                    }
                }
            }
            #endregion

            // The total shows only the top-level sum from the "0" group. It is rounded to 2
            // places, and the row uses spans 2+1+1.
            if (report.ReportTableSum.IsPrint)
            {   //报表汇总
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
                                                          report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 2, Element.ALIGN_CENTER, 5, sumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qdHj, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_RIGHT, 5, sumFont);
            }

            pdfCommon.AddInSection(table, secMaterial);
            secMaterial.NewPage();
        }




        /// <summary>
        /// 4 其他项目(招标用)（贵州）
        /// </summary>
        public static void WriteQtxm_GX_ZB(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Builds the same four-column table as the previous method, but without the "0" group
            // and without any running sum.
            pdfCommon.NewPage(1);
            Section secMaterial = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题
            Paragraph mTitleMa = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                                                          report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            mTitleMa.Alignment = Element.ALIGN_CENTER;
            secMaterial.Add(mTitleMa);

            Font headFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                                                             report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                                                                           report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase gcidph = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk gcid = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            gcidph.Add(gcid);
            secMaterial.Add(gcidph);


            //其他项目部分
            float[] widths = { 1F, 4F, 2F, 2F };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, Element.ALIGN_CENTER, 5, headFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, Element.ALIGN_CENTER, 5, headFont);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, Element.ALIGN_CENTER, 5, headFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, Element.ALIGN_CENTER, 5, headFont);


            #region  各项费率（单位校核增加，2018/4/10）

            foreach (QingBiaoData qf in gc.ListJjcx)
            {
                foreach (QingBiaoData subqfch in qf.Children)
                {
                    pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_CENTER, 5, contFont);
                    // Group headers here are left-aligned and span the three columns after the
                    // blank cell.
                    pdfCommon.AddToCell(table, "取费标准ID:" + subqfch.DicData["Fydm"] + "(" + subqfch.DicData["Fymc"] + ")", 1, 3, Element.ALIGN_LEFT, 5, contFont);

                    foreach (QingBiaoData qtxm in gc.ListQtxm.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        string[] isqdhz = new string[] { "1", "3", "4", "5", "7", "9", "0" };
                        if (Array.IndexOf(isqdhz, qtxm.Xmlb) >= 0)
                        {
                            pdfCommon.AddToCell(table, qtxm.Xh, 1, 1, Element.ALIGN_CENTER, 5, contFont);
                            pdfCommon.AddToCell(table, qtxm.Mc, 1, 1, Element.ALIGN_LEFT, 5, contFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, contFont);
                            pdfCommon.AddToCell(table, qtxm.DicData["Bz"], 1, 1, Element.ALIGN_LEFT, 5, contFont);
                        }
                    }
                }
            }
            #endregion

            // The total row prints "合计" with empty amount cells. No figure is computed for this
            // version.
            if (report.ReportTableSum.IsPrint)
            {   //报表汇总
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
                                                          report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 2, Element.ALIGN_CENTER, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_RIGHT, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_RIGHT, 5, sumFont);
            }

            // The table is added to the section, and a final page break ends it, matching the
            // other three reports.
            pdfCommon.AddInSection(table, secMaterial);
            secMaterial.NewPage();


        }



        #endregion 

    }
}
