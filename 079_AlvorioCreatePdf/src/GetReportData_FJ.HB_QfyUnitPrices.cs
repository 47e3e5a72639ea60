/*
 * Builds the 湖北全费用 unit-price composition part of a PDF report out of iTextSharp tables.
 * WriteZhdj_HBQFY opens a new page and section. It then makes one 14-column table for each
 * sub-item bill item (QingDan), and for each measure bill item with a nonzero Dj when the project
 * holds PbclMx records. Each table is filled by InsertXM_HBQFY (item header), InsertDeBt_HBQFY
 * (two-row quota header) and the partial class's data and material helpers, then added to the
 * section. InsertCsClfMx_HB13 adds up a measure item's main materials per unit of the item
 * quantity and writes them with an other-material remainder row and a subtotal row. No item tables
 * are drawn when the resource summary list ListRcjhzMx is null or empty.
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
    /// 获取报告数据源
    /// </summary>
    partial class GetReportData_FJ
    {

        #region 湖北全费用


        /// <summary>
        /// 插入材料费明细
        /// </summary>
        /// <param name="table"></param>
        /// <param name="CsxmQd">措施项目清单</param>
        /// <param name="tableFont"></param>
        private static void InsertCsClfMx_HB13(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData CsxmQd, Font tableFont)
        {
            // The bill item's Sl is the divisor that turns each child's quantity into an amount
            // per unit of the bill item.
            decimal rgfhj = CsxmQd.Sl;
            decimal clfhj = CsxmQd.Clf;
            List<Entity_Zycl> zyclList = new List<Entity_Zycl>();

            // Starts at 3 for the header row, the 其他材料费 row and the 材料费小计 row. Each newly added
            // material adds one, and the total becomes the row span of the vertical 材料费明细 label
            // cell.
            int rcjCount = 3;//默认3条

            List<QingBiaoData> rcjList = gc.ListRcjhzMx;
            //所有配比材料
            IEnumerable<QingBiaoData> pbcls = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.PbclMx);
            // Sum of the children's Zgj values. An empty string counts as 0, and any other
            // non-numeric text makes Convert.ToDecimal throw.
            decimal cszgjhj = 0;

            foreach (QingBiaoData cs in CsxmQd.Children)
            {
                cszgjhj += Convert.ToDecimal(cs.DicData["Zgj"] == "" ? "0" : cs.DicData["Zgj"]);
                // Child quantity per unit of the bill item: a child Sl of 5 under an item Sl of 10
                // gives 0.5. A zero item quantity yields 0 rather than a division by zero, so
                // every material amount of that item becomes 0.
                decimal csrgfdwhsl = cs.Sl;
                if (rgfhj != 0)
                {
                    csrgfdwhsl = csrgfdwhsl / rgfhj;
                }
                else
                {
                    csrgfdwhsl = 0;
                }
                //计算材料费
                foreach (QingBiaoData dercj in cs.ListRcj)
                {
                    // Only summary resources flagged Zyclbz "true" with Rcjlb 2, 4, 5 or 6 are
                    // listed. Any other resource is skipped here and only shows up inside the
                    // 其他材料费 remainder, which is computed from Clf.
                    QingBiaoData zycl = rcjList.Where(p => p.RcjId == dercj.RcjId && p.DicData["Zyclbz"] == "true" && (p.Rcjlb == "2" || p.Rcjlb == "4" || p.Rcjlb == "5" || p.Rcjlb == "6")).FirstOrDefault();
                    if (zycl == null) continue;

                    //如果是主要材料配比材料
                    if (zycl.Rcjlb == "6")
                    {
                        // For an Rcjlb 6 material, the PbclMx record with the same RcjId adds its
                        // Sl as an extra factor. The amount becomes resource Sl × per-unit ratio ×
                        // PbclMx Sl, e.g. 2 × 0.5 × 1.2 = 1.2. Without such a record, the else
                        // branch handles it like an ordinary main material.
                        QingBiaoData pbrcj = pbcls.Where(p => p.RcjId == dercj.RcjId).FirstOrDefault();
                        if (pbrcj != null)
                        {
                            // The summary entry with that RcjId supplies name, spec, unit and
                            // price. When none is found, the quantity is dropped.
                            QingBiaoData pbzycl = rcjList.Where(p => p.RcjId == pbrcj.RcjId).FirstOrDefault();
                            if (pbzycl != null)
                            {
                                // Rows are merged by RcjId, so a material used by several children
                                // or quota lines appears once with its summed amount.
                                Entity_Zycl model = zyclList.Find(x => x.RcjId == pbrcj.RcjId);
                                decimal pbrcjSl = pbrcj.Sl;
                                if (model != null)
                                {
                                    model.dRcjhl += dercj.Sl * csrgfdwhsl * pbrcjSl;
                                }
                                else
                                {
                                    rcjCount += 1;
                                    model = new Entity_Zycl();
                                    model.RcjId = pbrcj.RcjId.ToString();
                                    model.dRcjhl = dercj.Sl * csrgfdwhsl * pbrcjSl;
                                    model.mc = pbzycl.Mc;
                                    model.ggxh = pbzycl.DicData["Gg"];
                                    model.dw = pbzycl.Dw;
                                    // With Zgjbz "true" the price is stored as the provisional
                                    // price zgdj and dj is left unset. The row's total then goes
                                    // into the provisional columns and subtotal, not the ordinary
                                    // material total.
                                    if (pbzycl.DicData["Zgjbz"].ToString().ToLower() == "true")
                                    {
                                        model.zgdj = pbzycl.Dj;
                                    }
                                    else
                                    {
                                        model.dj = pbzycl.Dj;
                                    }

                                    zyclList.Add(model);
                                }
                            }
                        }
                        else
                        {
                            // Rcjlb 6 material with no PbclMx record: merged or added by its own
                            // RcjId without the extra factor.
                            Entity_Zycl model = zyclList.Find(x => x.RcjId == dercj.RcjId);
                            if (model != null)
                            {
                                model.dRcjhl += dercj.Sl * csrgfdwhsl;
                            }
                            else
                            {
                                rcjCount += 1;
                                model = new Entity_Zycl();
                                model.RcjId = dercj.RcjId;
                                model.dRcjhl = dercj.Sl * csrgfdwhsl;
                                model.mc = zycl.Mc;
                                model.ggxh = zycl.DicData["Gg"];
                                model.dw = zycl.Dw;
                                if (zycl.DicData["Zgjbz"].ToString().ToLower() == "true")
                                {
                                    model.zgdj = zycl.Dj;
                                }
                                else
                                {
                                    model.dj = zycl.Dj;
                                }
                                zyclList.Add(model);
                            }
                        }
                    }
                    //其他的主要材料
                    else
                    {
                        Entity_Zycl model = zyclList.Find(x => x.RcjId == dercj.RcjId);
                        if (model != null)
                        {
                            model.dRcjhl += dercj.Sl * csrgfdwhsl;
                        }
                        else
                        {
                            // Counts one more row for the label span, just like the other two add
                            // branches.
                            rcjCount += 1;
                            model = new Entity_Zycl();
                            model.RcjId = dercj.RcjId;
                            model.dRcjhl = dercj.Sl * csrgfdwhsl;
                            model.mc = zycl.Mc;
                            model.ggxh = zycl.DicData["Gg"];
                            model.dw = zycl.Dw;
                            if (zycl.DicData["Zgjbz"].ToString().ToLower() == "true")
                            {
                                model.zgdj = zycl.Dj;
                            }
                            else
                            {
                                model.dj = zycl.Dj;
                            }
                            zyclList.Add(model);
                        }
                    }

                }
            }


            // Added before any other row, so the label spans downward over the header, the
            // material rows and the two summary rows.
            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", rcjCount, 1, 1, 5, tableFont);
            // Header row. The fourth argument is the column span, so the name column covers 5
            // columns.
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 5, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "合价(元)", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, 1, 5, tableFont, null);

            //主要材料合价小计
            decimal czhj = 0;
            //主要材料暂估合价小计
            decimal zgjxfxj = 0;

            foreach (Entity_Zycl recj in zyclList)
            {
                // Quantity rounded half away from zero to 3 decimals, and both totals use this
                // rounded value. For example, 1.23456 becomes 1.235, and with dj 10 the 合价 shows
                // 12.35.
                decimal jsrcj = Math.Round(recj.dRcjhl, 3, MidpointRounding.AwayFromZero);
                pdfCommon.AddToCell(table, recj.mc + " " + recj.ggxh, 1, 5, 0, 5, tableFont);
                pdfCommon.AddToCell(table, recj.dw, 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(recj.dRcjhl, 3).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(recj.dj, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(recj.dj * jsrcj, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(recj.zgdj, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(recj.zgdj * jsrcj, 2).ToString()), 1, 1, 2, 5, tableFont);
                // The subtotals add the unrounded products; only the printed cells are rounded to
                // 2 decimals.
                czhj += recj.dj * jsrcj;
                zgjxfxj += recj.zgdj * jsrcj;
            }

            decimal qtxmhjNoTax = 0;
            // Per-unit value of the children's Zgj sum, rounded to 2 decimals. It is 0 when the
            // item quantity is 0, consistent with the per-unit ratio above.
            if (rgfhj == 0)
                qtxmhjNoTax = 0;
            else
                qtxmhjNoTax = Math.Round(cszgjhj / rgfhj, 2, MidpointRounding.AwayFromZero);
            pdfCommon.AddToCell(table, "其他材料费", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            // Other material cost is the remainder: Clf minus the per-unit Zgj value minus the
            // listed material totals. For Clf 100, a Zgj sum of 200 over quantity 10 gives 20, and
            // listed totals of 50 leave 30. The subtotal row then shows 100 − 20 = 80, which
            // equals 30 + 50.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfhj - qtxmhjNoTax - czhj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            // Provisional counterpart: in the example, the per-unit Zgj value of 20 minus listed
            // provisional totals of 15 gives 5, and the provisional subtotal printed below is 20.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qtxmhjNoTax - zgjxfxj, 2).ToString()), 1, 1, 2, 5, tableFont);

            pdfCommon.AddToCell(table, "材料费小计", 1, 7, 1, 5, tableFont, null);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfhj - qtxmhjNoTax, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(qtxmhjNoTax, 2).ToString()), 1, 1, 2, 5, tableFont);

            // Unbordered spacer cell after the material block.
            pdfCommon.AddCellNoBoard(table, "\n\n", tableFont, 1, 15);
        }

        #endregion 湖北全费用

        public static void WriteZhdj_HBQFY(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // When Jjms is "1", nothing is written at all, not even the page break or the section.
            if (gc.DicData["Jjms"] == "1") return;

            pdfCommon.NewPage(1);
            Section sec_clfFbfxMx = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph p2 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p2.Alignment = Element.ALIGN_CENTER;
            sec_clfFbfxMx.Add(p2);

            Paragraph gcmc = new Paragraph("工程名称：" + gc.Mc + "\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL));
            gcmc.Alignment = Element.ALIGN_LEFT;
            sec_clfFbfxMx.Add(gcmc);

            // Fourteen equal relative widths. The header helpers fill rows whose column spans add
            // up to 14.
            float[] fbfx_title = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            PdfPTable tableclfFbfxMx = null;

            Font clfFbfxMx_Header = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font clfFbfxMx_Content = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            List<QingBiaoData> rcjhzmxlist = gc.ListRcjhzMx;
            // The null test runs before Count. A missing or empty summary list skips every table,
            // but the section still ends with a new page.
            if (gc.ListRcjhzMx != null && rcjhzmxlist.Count > 0)
            {
                //分部分项
                foreach (QingBiaoData fbfxQd in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
                {
                    // A fresh table per bill item, so each item's composition forms its own block
                    // in the section.
                    tableclfFbfxMx = pdfCommon.CreatePDFTable(fbfx_title);
                    InsertXM_HBQFY(pdfCommon, tableclfFbfxMx, fbfxQd, clfFbfxMx_Header);
                    // Caption across all 14 columns, between the item header and the quota header.
                    pdfCommon.AddToCell(tableclfFbfxMx, "清单全费用综合单价组成明细", 1, 14, 1, 5, clfFbfxMx_Content);
                    InsertDeBt_HBQFY(pdfCommon, tableclfFbfxMx, clfFbfxMx_Content);
                    //插入具体
                    InsertDeData_HBQFY(gc, pdfCommon, tableclfFbfxMx, fbfxQd, clfFbfxMx_Content);
                    //插入材料明细
                    InsertClfMx_HBQFY(gc, pdfCommon, tableclfFbfxMx, fbfxQd, clfFbfxMx_Content);
                    //将表格加入报告的章(1.1)节中
                    pdfCommon.AddInSection(tableclfFbfxMx, sec_clfFbfxMx);
                }

                //措施项目
                foreach (QingBiaoData fbfxQd in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
                {
                    tableclfFbfxMx = pdfCommon.CreatePDFTable(fbfx_title);

                    // Measure items whose Dj is 0 get no table.
                    if (fbfxQd.Dj != 0)
                    {
                        var qtxm = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.PbclMx);
                        #region 如果为个别报价的组价措施

                        if (qtxm != null)
                        {
                            // Measure tables are written only when the project has at least one
                            // PbclMx record. Their materials come from InsertCsClfMx_HBQFY, not
                            // the sub-item material helper.
                            if (gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.PbclMx).Count() > 0)
                            {
                                InsertXM_HBQFY(pdfCommon, tableclfFbfxMx, fbfxQd, clfFbfxMx_Header);
                                pdfCommon.AddToCell(tableclfFbfxMx, "清单全费用综合单价组成明细", 1, 14, 1, 5, clfFbfxMx_Content);
                                InsertDeBt_HBQFY(pdfCommon, tableclfFbfxMx, clfFbfxMx_Content);

                                //插入具体
                                InsertDeData_HBQFY(gc, pdfCommon, tableclfFbfxMx, fbfxQd, clfFbfxMx_Content);
                                //插入材料明细
                                InsertCsClfMx_HBQFY(gc, pdfCommon, tableclfFbfxMx, fbfxQd, clfFbfxMx_Content);
                                //将表格加入报告的章(1.1)节中
                                pdfCommon.AddInSection(tableclfFbfxMx, sec_clfFbfxMx);
                            }
                        }
                        #endregion
                    }
                }
            }
            // Page break at the end of the section, so following content starts on a new page.
            sec_clfFbfxMx.NewPage();
        }

        /// <summary>
        /// 插入项目信息表头
        /// </summary>
        /// <param name="table"></param>
        /// <param name="fbfxQd">分部分项清单</param>
        /// <param name="tableFont"></param>
        private static void InsertXM_HBQFY(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // One header row whose spans, 2+2+2+4+1+1+1+1, fill the 14 columns; code, name, unit
            // and quantity are read from the item's DicData.
            pdfCommon.AddToCell(table, "项目编码", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Bh"], 1, 2, 1, 5, tableFont);

            pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, 5, tableFont);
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
        private static void InsertDeBt_HBQFY(PdfCommon pdfCommon, PdfPTable table, Font tableFont)
        {
            // First header row: four cells spanning two rows each, then 单价 and 合价 spanning five
            // columns each, for 4 + 5 + 5 = 14.
            pdfCommon.AddToCell(table, "定额编号", 2, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "定额项目名称", 2, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "定额单位", 2, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 2, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单价", 1, 5, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "合价", 1, 5, 1, 5, tableFont);

            // Second header row, placed under 单价: five one-column cells fill the five columns that
            // span covers.
            pdfCommon.AddToCell(table, "人工费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "材料费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "施工机具", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "费用", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "增值税", 1, 1, 1, 5, tableFont);

            // The same five cost kinds again, filling the five columns under 合价.
            pdfCommon.AddToCell(table, "人工费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "材料费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "施工机具", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "费用", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "增值税", 1, 1, 1, 5, tableFont);
        }
    }
}
