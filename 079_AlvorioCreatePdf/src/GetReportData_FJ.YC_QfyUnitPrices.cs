/*
 * Builds per-item PDF tables that break an item's all-in unit price into quota rows and a
 * material-fee detail, using iTextSharp tables and the shared PdfCommon helpers. WriteZhdj_YCQFY
 * opens a new section and, per item, fills one 14-column table in a fixed order: item row,
 * caption, two-row quota header, quota data, then material detail. InsertCsClfMx_YC builds a
 * measure item's material detail by merging the resource rows of its child quota items into one
 * entry per resource id. It then prints those entries and closes with an "other materials" row and
 * a subtotal row derived from the item's material fee and provisional total. Resource prices,
 * flags and names all come from the project's summary list gc.ListRcjhzMx.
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
    /// 表格组装
    /// </summary>
    partial class GetReportData_FJ
    {

        /// <summary>
        /// 插入措施项目材料费明细,插入材料费明细和小计
        /// </summary>
        /// <param name="table"></param>
        /// <param name="CsxmQd"></param>
        /// <param name="tableFont"></param>
        static void InsertCsClfMx_YC(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData CsxmQd, Font tableFont)
        {
            //含量分母
            decimal sl = CsxmQd.Sl;
            //材料费
            decimal axclf = CsxmQd.Clf;

            //可消耗材料相关字段
            List<Entity_Zycl> listCl = new List<Entity_Zycl>();

            // iRow starts at 3 for the header, 其他材料费 and 材料费小计 rows written after the loop, and
            // grows by one for each new material entry; the label cell's first numeric argument
            // receives this count.
            int iRow = 3;
            // The method does not check this list for null; a null list makes the LINQ Where below
            // throw ArgumentNullException.
            var listRcjhzMx = gc.ListRcjhzMx;
            //措施费用
            var listCsfy = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.措施费用);
            //子目暂估价合计
            decimal zgjHj = 0;

            #region 材料费明细表
            // Each child of the measure item is one quota item; its own quantity relative to the
            // item's quantity scales its resource consumption.
            foreach (QingBiaoData qdcs in CsxmQd.Children)
            {
                // An empty Zgj string counts as 0; any other value must parse as a decimal, or
                // Convert.ToDecimal throws.
                zgjHj += Convert.ToDecimal(qdcs.DicData["Zgj"] == "" ? "0" : qdcs.DicData["Zgj"]);
                //子目含量
                decimal hl = sl != 0 ? qdcs.Sl / sl : 0;
                // The resource list is walked once per child, so a resource used by several quota
                // items is merged into one listCl entry below.
                foreach (QingBiaoData rcj in qdcs.ListRcj)
                {
                    // Only resources that the summary marks with Zyclbz "true" and category 2, 4,
                    // 5 or 6 are listed; any other resource is skipped and its cost stays inside
                    // 其他材料费.
                    QingBiaoData Rcjhzsj = listRcjhzMx.Where(p => p.RcjId == rcj.RcjId && p.DicData["Zyclbz"] == "true" && (p.Rcjlb == "2" || p.Rcjlb == "4" || p.Rcjlb == "5" || p.Rcjlb == "6")).FirstOrDefault();
                    if (Rcjhzsj != null)
                    {
                        // Category 6 resources may carry a matching 措施费用 entry whose quantity
                        // multiplies the consumption; without one they are treated like the other
                        // categories.
                        if (Rcjhzsj.Rcjlb == "6")
                        {
                            // The match is by RcjId, so pbCsxmQd.RcjId equals rcj.RcjId and the
                            // summary lookup below finds the same resource.
                            QingBiaoData pbCsxmQd = listCsfy.Where(p => p.RcjId == rcj.RcjId).FirstOrDefault();
                            if (pbCsxmQd != null)
                            {
                                // If no summary row exists here, the resource is dropped from the
                                // detail entirely rather than falling back to the plain branch.
                                var CsxmRcjQd = listRcjhzMx.Where(p => p.RcjId == pbCsxmQd.RcjId).FirstOrDefault();
                                if (CsxmRcjQd != null)
                                {
                                    // The first sighting of a resource id creates the entry and
                                    // fixes its name, spec, unit and price; later sightings only
                                    // add quantity.
                                    Entity_Zycl znjz = listCl.Find(x => x.RcjId == pbCsxmQd.RcjId);
                                    // Example: item Sl 10, child Sl 5 gives hl 0.5; rcj.Sl 4 and a
                                    // 措施费用 Sl 3 add 4 × 0.5 × 3 = 6 to the quantity.
                                    decimal znClsl = pbCsxmQd.Sl;
                                    if (znjz != null)
                                    {
                                        znjz.dRcjhl += rcj.Sl * hl * znClsl;
                                    }
                                    else
                                    {
                                        // A new entry is a new printed row, so the label's row
                                        // count grows here and only here.
                                        iRow++;
                                        znjz = new Entity_Zycl();
                                        znjz.RcjId = pbCsxmQd.RcjId.ToString();
                                        znjz.dRcjhl += rcj.Sl * hl * znClsl;
                                        znjz.mc = CsxmRcjQd.Mc;
                                        znjz.ggxh = CsxmRcjQd.DicData["Gg"];
                                        znjz.dw = CsxmRcjQd.Dw;
                                        // The Zgjbz flag picks which price field gets Dj:
                                        // provisional price (zgdj) when "true", otherwise the
                                        // market price (dj); the other field is not assigned.
                                        if (CsxmRcjQd.DicData["Zgjbz"].ToString().ToLower() == "true")
                                        {
                                            znjz.zgdj = CsxmRcjQd.Dj;
                                        }
                                        else
                                        {
                                            znjz.dj = CsxmRcjQd.Dj;
                                        }
                                        listCl.Add(znjz);
                                    }
                                }
                            }
                            else
                            {
                                // Same merge as below, with no 措施费用 multiplier: item Sl 10, child
                                // Sl 5, rcj.Sl 4 adds 2.
                                Entity_Zycl znjz = listCl.Find(x => x.RcjId == rcj.RcjId);
                                if (znjz != null)
                                {
                                    znjz.dRcjhl += rcj.Sl * hl;
                                }
                                else
                                {
                                    iRow++;
                                    znjz = new Entity_Zycl();
                                    znjz.RcjId = rcj.RcjId;
                                    znjz.dRcjhl = rcj.Sl * hl;
                                    znjz.mc = Rcjhzsj.Mc;
                                    znjz.ggxh = Rcjhzsj.DicData["Gg"];
                                    znjz.dw = Rcjhzsj.Dw;
                                    if (Rcjhzsj.DicData["Zgjbz"].ToString().ToLower() == "true")
                                    {
                                        znjz.zgdj = Rcjhzsj.Dj;
                                    }
                                    else
                                    {
                                        znjz.dj = Rcjhzsj.Dj;
                                    }
                                    listCl.Add(znjz);
                                }
                            }
                        }
                        else
                        {
                            // Categories 2, 4 and 5 always use the plain consumption rcj.Sl × hl.
                            Entity_Zycl znjz = listCl.Find(x => x.RcjId == rcj.RcjId);
                            if (znjz != null)
                            {
                                znjz.dRcjhl += rcj.Sl * hl;
                            }
                            else
                            {
                                iRow++;
                                znjz = new Entity_Zycl();
                                znjz.RcjId = rcj.RcjId;
                                znjz.dRcjhl = rcj.Sl * hl;
                                znjz.mc = Rcjhzsj.Mc;
                                znjz.ggxh = Rcjhzsj.DicData["Gg"];
                                znjz.dw = Rcjhzsj.Dw;
                                if (Rcjhzsj.DicData["Zgjbz"].ToString().ToLower() == "true")
                                {
                                    znjz.zgdj = Rcjhzsj.Dj;
                                }
                                else
                                {
                                    znjz.dj = Rcjhzsj.Dj;
                                }
                                listCl.Add(znjz);
                            }
                        }
                    }
                }
            }
            #endregion

            //第一行
            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", iRow, 1, 1, 5, tableFont);
            // The header row follows the label cell; the remaining cells fill the columns beside
            // the label.
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 5, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "合价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, 1, 5, tableFont);
            //axj为主材费（市场价）
            //axgj 为主材暂估费
            decimal axj = 0, axgj = 0;

            //主材费汇总
            foreach (var axalCl in listCl)
            {
                // The quantity is rounded to 3 places once, and both line amounts and the running
                // totals use this rounded value so amounts follow the printed quantity.
                decimal axqd = Math.Round(axalCl.dRcjhl, 3, MidpointRounding.AwayFromZero);

                pdfCommon.AddToCell(table, axalCl.mc + " " + axalCl.ggxh, 1, 5, 0, 5, tableFont);
                pdfCommon.AddToCell(table, axalCl.dw, 1, 1, 1, 5, tableFont);
                // The printed quantity, unit prices and line amounts pass through the WriteCommon
                // helpers before display.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(axalCl.dRcjhl, 3).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(axalCl.dj, 2).ToString()), 1, 1, 2, 5, tableFont);
                // An entry holds a price in dj or in zgdj depending on its Zgjbz flag, and both
                // amount columns are printed for every entry.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(axalCl.dj * axqd, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(axalCl.zgdj, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(axalCl.zgdj * axqd, 2).ToString()), 1, 1, 2, 5, tableFont);
                // The totals add the unrounded products, so their sum can differ from the sum of
                // the printed 2-place amounts.
                axj += (axalCl.dj * axqd);
                axgj += (axalCl.zgdj * axqd);
            }
            // The child items' provisional totals are turned into a per-unit figure of the item;
            // with a zero item quantity it stays 0.
            decimal zrcj = 0;
            //暂估价按清单数量折算
            if (sl != 0)
            {
                // Example: zgjHj 50 and sl 10 give zrcj 5.00.
                zrcj = Math.Round(zgjHj / sl, 2, MidpointRounding.AwayFromZero);
            }

            pdfCommon.AddToCell(table, "其他材料费", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            // Other materials take what the listed market-price materials leave of the material
            // fee after removing the provisional part: clf 100, zrcj 5, axj 60 print 35.00.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(axclf - zrcj - axj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            // The provisional column's remainder follows the same rule: zrcj 5 and axgj 3 print
            // 2.00.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zrcj - axgj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "材料费小计", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            // The subtotal excludes the provisional part, so with clf 100 and zrcj 5 it prints
            // 95.00 next to a provisional subtotal of 5.00.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(axclf - zrcj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zrcj, 2).ToString()), 1, 1, 2, 5, tableFont);
            // A borderless cell holding two line breaks is appended after the subtotal row.
            pdfCommon.AddCellNoBoard(table, "\n\n", tableFont, 1, 15);
        }

        /// <summary>
        /// 写入清单全费用综合单价组成明细
        /// </summary>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="gc"></param>
        public static void WriteZhdj_YCQFY(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // When the project's Jjms value is "1", the whole report is skipped, with no page or
            // section created.
            if (gc.DicData["Jjms"] == "1")
            {
                return;
            }
            // The report always starts on a fresh page with its own section, titled from the
            // report settings.
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //标题
            Paragraph ph1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            ph1.Alignment = Element.ALIGN_CENTER;
            sec.Add(ph1);
            //工程名称
            Paragraph ph2 = new Paragraph("工程名称：" + gc.Mc + "(" + gc.Bh + ")" + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            ph2.Alignment = Element.ALIGN_LEFT;
            sec.Add(ph2);
            //定义列宽度
            float[] columnWidth = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
            // One table is created per item and handed to the section; the variable is reused
            // across both loops.
            PdfPTable table = null;
            //表头字体
            Font tabhFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //表头内容字体
            Font tableFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            List<QingBiaoData> listRcjhzMx = gc.ListRcjhzMx;
            // Without summary rows, only the title and project name are written, followed by the
            // closing page break.
            if (gc.ListRcjhzMx != null)
            {
                if (listRcjhzMx.Count != 0)
                {
                    //插入分部工程
                    foreach (QingBiaoData fbfxQd in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
                    {
                        // The call order fixes the table layout: item row, caption spanning all 14
                        // columns, the quota header, then the data and material rows.
                        table = pdfCommon.CreatePDFTable(columnWidth);
                        // The item row uses the table-header font; every other cell in the table
                        // uses the content font.
                        InsertXM_YCQFY(pdfCommon, table, fbfxQd, tabhFont);
                        pdfCommon.AddToCell(table, "清单全费用综合单价组成明细", 1, 14, 1, 5, tableFont);
                        InsertDeBt_YCQFY(pdfCommon, table, tableFont);
                        InsertDeData_YCQFY(gc, pdfCommon, table, fbfxQd, tableFont);
                        InsertClfMx_YCQFY(gc, pdfCommon, table, fbfxQd, tableFont);
                        pdfCommon.AddInSection(table, sec);
                    }
                    //插入措施项目工程
                    foreach (QingBiaoData CsxmQd in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
                    {
                        table = pdfCommon.CreatePDFTable(columnWidth);
                        // A measure item gets a table only when its Dj is non-zero and ListQtxmEx
                        // holds at least one 措施费用 entry; otherwise the table just created is left
                        // unused.
                        if (CsxmQd.Dj != 0 && gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.措施费用) != null)
                        {
                            if (gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.措施费用).Count() != 0)
                            {
                                InsertXM_YCQFY(pdfCommon, table, CsxmQd, tabhFont);
                                pdfCommon.AddToCell(table, "清单全费用综合单价组成明细", 1, 14, 1, 5, tableFont);
                                InsertDeBt_YCQFY(pdfCommon, table, tableFont);
                                InsertDeData_YCQFY(gc, pdfCommon, table, CsxmQd, tableFont);
                                InsertCsClfMx_YCQFY(gc, pdfCommon, table, CsxmQd, tableFont);
                                pdfCommon.AddInSection(table, sec);
                            }
                        }
                    }
                }

            }
            // A page break closes the section so the next report starts on a new page.
            sec.NewPage();
        }

        /// <summary>
        /// 插入项目名称
        /// </summary>
        /// <param name="fbfxQd"></param>
        /// <param name="table"></param>
        /// <param name="tableFont"></param>
        static void InsertXM_YCQFY(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            //项目清单行                
            pdfCommon.AddToCell(table, "项目编码", 1, 2, 1, 5, tableFont);
            // The item's code, name, unit and quantity are read from DicData as stored strings and
            // printed without formatting; the second numeric arguments of the eight cells total
            // 14, one full table row.
            pdfCommon.AddToCell(table, fbfxQd.DicData["Bh"], 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, 5, tableFont);
            // Name and unit pass an extra empty-string argument that the code, label and quantity
            // cells do not.
            pdfCommon.AddToCell(table, fbfxQd.DicData["Mc"], 1, 4, 1, 5, tableFont, "");
            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Dw"], 1, 1, 1, 5, tableFont, "");
            pdfCommon.AddToCell(table, "工程量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Sl"], 1, 1, 1, 5, tableFont);
        }


        /// <summary>
        /// 插入定额标题
        /// </summary>
        /// <param name="table"></param>
        /// <param name="tableFont"></param>
        static void InsertDeBt_YCQFY(PdfCommon pdfCommon, PdfPTable table, Font tableFont)
        {
            // The four quota columns use 2 as their first numeric argument while 单价 and 合价 use 5
            // as their second; 4 + 5 + 5 fills the 14 columns.
            pdfCommon.AddToCell(table, "定额编号", 2, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "定额项目名称", 2, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "定额单位", 2, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 2, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单价", 1, 5, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "合价", 1, 5, 1, 5, tableFont);

            // The second header row splits 单价 into five cost columns.
            pdfCommon.AddToCell(table, "人工费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "材料费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "施工机具使用费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "费用", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "增值税", 1, 1, 1, 5, tableFont);

            // The same five cost columns repeat under 合价, giving the ten cells that complete the
            // two-row header.
            pdfCommon.AddToCell(table, "人工费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "材料费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "施工机具使用费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "费用", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "增值税", 1, 1, 1, 5, tableFont);
        }
    }
}
