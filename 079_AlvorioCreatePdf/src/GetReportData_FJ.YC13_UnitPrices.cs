/*
 * Builds the YC13 variant of two cost reports from a Dwgc project: a flat row list of summary
 * entries whose Rcjlb is "4", with a grand total, and a PDF section of unit-price breakdown
 * tables. WriteZhdj_YC13 drives the PDF part: for each 清单 item of ListFbfx, and for qualifying
 * ListCsxm items, it creates one twelve-column table and fills it in a fixed order before adding
 * it to the section. That order is item identification row, banner row, column headers, 定额 rows
 * with subtotal rows, then a material detail block. Cells are appended left to right through
 * PdfCommon.AddToCell, whose two numeric arguments act as row span and column span, so the spans
 * in each helper decide where later cells land. The 材料费 prices in 定额 rows are derived by matching
 * each resource of a 定额 to entries of the project-wide ListRcjhzMx by RcjId.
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
    /// 造价比对分解数据
    /// </summary>
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 燕川项目--13
        /// </summary>
        public static List<ReportData> WriteDwZc_YC13(Dwgc gc, string args1, string args2)
        {
            // Returns a one-element list; that ReportData carries header values in DicData and one
            // dictionary per printed row in ListDicData.
            List<ReportData> listData = new List<ReportData>();
            ReportData reportData = new ReportData();
            reportData.ListDicData = new List<Dictionary<string, string>>();
            Dictionary<string, string> dic = new Dictionary<string, string>();

            reportData.DicData = new Dictionary<string, string>();
            // DicData "Mc" holds the page header (name, code in brackets, two blank lines), while
            // the row dictionaries reuse the key "Mc" for the item name.
            reportData.DicData.Add("Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n");

            // num numbers rows from 1 in the order ListRcjhzMx yields them; hj adds the unrounded
            // Hj values so rounding is applied once, to the total.
            int num = 1;
            decimal hj = 0m;
            // Only summary entries with Rcjlb "4" become rows; with none, the report has no rows
            // and a total built from 0. Each matching entry needs a "Gg" key in DicData or the
            // lookup throws KeyNotFoundException.
            foreach (QingBiaoData rcjListItem in gc.ListRcjhzMx.Where(o=>o.Rcjlb=="4"))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", (num++).ToString());
                // Name and specification are joined without a separator, e.g. Mc "钢筋" and Gg
                // "HRB400" give "钢筋HRB400".
                dic.Add("Mc", rcjListItem.Mc + rcjListItem.DicData["Gg"]);
                dic.Add("Dw", rcjListItem.Dw);
                dic.Add("Sl", WriteCommon.ConvertToJe(rcjListItem.Sl.ToString()));
                // The unit price goes through ConvertToFl while quantity and amount go through
                // ConvertToJe, so this column is formatted by a different helper.
                dic.Add("Dj", WriteCommon.ConvertToFl(rcjListItem.Dj.ToString()));
                dic.Add("Hj",WriteCommon.ConvertToJe(rcjListItem.Hj.ToString()));
                reportData.ListDicData.Add(dic);
                hj += rcjListItem.Hj;
            }
            // The total is rounded with WriteCommon.MathRound to 2 places and then formatted;
            // individual rows are formatted from their own Hj.
            reportData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Convert.ToDecimal(hj), 2).ToString()));
            listData.Add(reportData);
            return listData;
        }

        #region 综合单价组成明细表
        /// <summary>
        /// Adds one section under chap on a new page, titled from report.ReportTitle, then one
        /// breakdown table per qualifying 清单 item. Header and content fonts come from
        /// ReportTableHeader and ReportTableContent.
        /// </summary>
        public static void WriteZhdj_YC13(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // When the project's Jjms entry is "2", nothing is written, not even the new page or
            // section; gc.DicData must contain "Jjms".
            if (gc.DicData["Jjms"] == "2")
                return;
                Section section;
                Paragraph paragraph;
                pdfCommon.NewPage(1);
                section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
                paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                paragraph.Alignment = Element.ALIGN_CENTER;
                section.Add(paragraph);
                paragraph = new Paragraph("工程名称：" + gc.Mc+"("+gc.Bh+")\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL,Color.BLACK));
                paragraph.Alignment = Element.ALIGN_LEFT;
                section.Add(paragraph);
                // Twelve equal columns; every helper's spans are counted against this width, e.g.
                // the banner row spans all 12.
                float[] widths = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                PdfPTable table = null;
                // headerFont is used only for the item identification row; every other cell uses
                // tableFont.
                iTextSharp.text.Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
                iTextSharp.text.Font tableFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                List<QingBiaoData> ListRcjhzMx = gc.ListRcjhzMx;
                // Without entries in ListRcjhzMx only the title, the project name and the closing
                // page break are written; the 材料费 lookups in InsertDeData_YC13 depend on this list
                // being non-empty.
                if (gc.ListRcjhzMx != null && ListRcjhzMx.Count > 0)
                {
                    foreach (QingBiaoData fbfxQd in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
                    {
                        // A fresh table per item keeps each 清单 breakdown as its own block in the
                        // section.
                        table = pdfCommon.CreatePDFTable(widths);
                        InsertXM_YC13(pdfCommon, table, fbfxQd, headerFont);
                        pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 12, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
                        // The header helper must run right after the banner because its two-row
                        // cells align the eight price columns that InsertDeData_YC13 then fills.
                        InsertDeBt_YC13(pdfCommon, table, tableFont);
                        InsertDeData_YC13(gc, pdfCommon, table, fbfxQd, tableFont);
                        InsertClfMx_YC13(gc, pdfCommon, table, fbfxQd, tableFont);
                        pdfCommon.AddInSection(table, section);
                    }
                    foreach (QingBiaoData csxm in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
                    {
                        table = pdfCommon.CreatePDFTable(widths);
                        // A measure item is printed only when its Dj is nonzero and ListQtxmEx
                        // holds at least one 措施_补充清单列表 entry; the table created above is added to
                        // the section only inside the innermost branch.
                        if (csxm.Dj!=0)
                        {
                            if (gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.措施_补充清单列表) != null)
                            {
                                if(gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.措施_补充清单列表).Count()!=0)
                                {
                                    InsertXM_YC13(pdfCommon, table, csxm, headerFont);
                                    pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 12, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
                                    InsertDeBt_YC13(pdfCommon, table, tableFont);
                                    InsertDeData_YC13(gc, pdfCommon, table, csxm, tableFont);
                                    InsertCsClfMx_YC13(gc, pdfCommon, table, csxm, tableFont);
                                    pdfCommon.AddInSection(table, section);

                                }
                            }
                        }

                    }

                }
                // Ends the section with a page break after all tables.
                section.NewPage();           

        }


        /// <summary>
        /// 插入小项信息
        /// </summary>
        private static void InsertXM_YC13(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, iTextSharp.text.Font tableFont)
        {
            //小项
            pdfCommon.AddToCell(table, "项目编码", 1, 2, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            // The spans 2+2+2+2+1+1+1+1 fill exactly one row of twelve; fbfxQd.DicData must hold
            // Bh, Mc, Dw and Sl.
            pdfCommon.AddToCell(table, fbfxQd.DicData["Bh"], 1, 2, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "项目名称", 1, 2, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Mc"], 1, 2, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, "");
            pdfCommon.AddToCell(table, "计量单位", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Dw"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, "");
            pdfCommon.AddToCell(table, "工程量", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Sl"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
        }

        /// <summary>
        /// 表头处理
        /// </summary>
        private static void InsertDeBt_YC13(PdfCommon pdfCommon, PdfPTable table, iTextSharp.text.Font tableFont)
        {
            // These four cells span two rows, so the eight one-column cells of the next row fall
            // under 单价 and 合价, four each.
            pdfCommon.AddToCell(table, "定额编号", 2, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "定额项目名称", 2, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "定额单位", 2, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "数量", 2, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "单价", 1, 4, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "合价", 1, 4, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            // Sub-header order 人工费, 材料费, 机械费, 管理费和利润 is repeated for 单价 and 合价 and matches the
            // order InsertDeData_YC13 writes each 定额 row.
            pdfCommon.AddToCell(table, "人工费", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "材料费", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "机械费", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "管理费和利润", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "人工费", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "材料费", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "机械费", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "管理费和利润", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
        }

        /// <summary>
        /// 定额数据
        /// </summary>
        private static void InsertDeData_YC13(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, iTextSharp.text.Font tableFont)
        {
            // Rgf, Jxf, Glf and Lr hold the list item's own values; they are refreshed on each 定额
            // pass but only read for the 小计 row, so they stay 0 when the item has no 定额 children.
            decimal Rgf = 0;
            decimal Jxf = 0;
            decimal Glf = 0;
            decimal Lr = 0;
            // RgfMoney holds the derived unit price printed in the 材料费 column of each 定额 row.
            decimal RgfMoney = 0;
            decimal ClfMoney = 0;
            decimal JxfMoney = 0;
            decimal Glf_LrMoney = 0;
            decimal Gj_ClzgXj = 0;
            decimal Gj_RgjcXj = 0;

            // Each 定额 child produces one 12-cell row: code, name, unit, per-unit quantity, four
            // unit prices and four combined prices.
            foreach (QingBiaoData de in fbfxQd.Children.Where(o => o.DataType == EnumDataType.De))
            {
                #region 定额项
                //项目编码
                pdfCommon.AddToCell(table, de.DicData["Bh"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
                //项目名称
                pdfCommon.AddToCell(table, de.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableFont, "");
                //单位
                pdfCommon.AddToCell(table, de.DicData["Dw"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, "");
                //数量
                decimal sl = de.Sl;
                decimal deSl = fbfxQd.Sl;
                // Empty strings are mapped to "0" before conversion; a missing key or non-numeric
                // text would still throw.
                Rgf = Convert.ToDecimal(fbfxQd.DicData["Rgf"] == "" ? "0" : fbfxQd.DicData["Rgf"]);
                Jxf = Convert.ToDecimal(fbfxQd.DicData["Jxf"] == "" ? "0" : fbfxQd.DicData["Jxf"]);
                Glf = Convert.ToDecimal(fbfxQd.DicData["Glf"] == "" ? "0" : fbfxQd.DicData["Glf"]);
                Lr = Convert.ToDecimal(fbfxQd.DicData["Lr"] == "" ? "0" : fbfxQd.DicData["Lr"]);
                // Dividing by the item quantity gives the 定额 quantity per unit of the list item,
                // e.g. 25 / 100 gives 0.25; a zero item quantity yields 0 instead of a
                // DivideByZeroException.
                if (deSl != 0)
                {
                    sl = sl / deSl;
                }
                else
                {
                    sl = 0;
                }
                // Rounded to six places away from zero, so small ratios such as 1 / 3 survive as
                // 0.333333 for the combined-price products below.
                sl = Math.Round(sl, 6, MidpointRounding.AwayFromZero);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(sl.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
                //单价
               decimal fRGfDj = 0;
                decimal fRgfSl = 0;
                decimal f_GlfLr_Dj = 0;
                decimal f_ClzgDj = 0;
                var rcjhzmx=gc.ListRcjhzMx;
                // The caller only gets here with a non-empty summary list, so this branch runs for
                // every 定额 and RgfMoney is recomputed; if it were skipped, RgfMoney would keep the
                // previous 定额's value.
                if(rcjhzmx!=null && rcjhzmx.Count>0)
                {
                    //材料、机械二次传递数据
                    foreach(QingBiaoData rcj in de.ListRcj)
                    {
                        // xh is the first summary entry with the same RcjId and Rcjlb "2" or "6";
                        // xm is the first with Rcjlb "1" whose unit is neither "%" nor "元". When
                        // several match, list order decides.
                        QingBiaoData xh = rcjhzmx.Where(p=>p.RcjId==rcj.RcjId&&(p.Rcjlb=="2"||p.Rcjlb=="6")).FirstOrDefault();
                        QingBiaoData xm = rcjhzmx.Where(p => p.RcjId == rcj.RcjId && p.Rcjlb == "1" && p.Dw != "%" && p.Dw != "元").FirstOrDefault();
                        if (xh != null)
                        {
                            // Entries with one of these six codes add to f_GlfLr_Dj, any other xh
                            // match adds to f_ClzgDj; each adds summary Dj times the 定额 resource
                            // quantity rounded to six places, e.g. 3.5 × 2 gives 7.
                            if (xh.Bh=="CLJXNJX005"
                                ||xh.Bh== "CLJXNJX006"
                                ||xh.Bh=="CLJXNJX007"
                                ||xh.Bh == "CLJXNJX008"
                                ||xh.Bh== "CLJXNJX009"
                                ||xh.Bh == "CLJXNJX0010")//机械类别
                            {
                                decimal rcj_dj = xh.Dj;
                                decimal rcj_sl = rcj.Sl;
                                f_GlfLr_Dj+=Math.Round((rcj_dj * rcj_sl),6,MidpointRounding.AwayFromZero);
                            }
                            else//材料类
                            {
                                decimal rcj_dj = xh.Dj;
                                decimal rcj_sl = rcj.Sl;
                                f_ClzgDj += Math.Round((rcj_dj * rcj_sl), 6, MidpointRounding.AwayFromZero);
                            }
                        }
                        //人工费
                        if(xm!=null)
                        {
                            decimal rcj_dj = xm.Dj;
                            decimal rcj_sl = rcj.Sl;
                            fRgfSl += rcj_sl;
                            fRGfDj += rcj_dj * rcj_sl;
                        }
                    }
                    // The first sum is rounded to 2 places before adding the second at 6, e.g.
                    // 7.004 gives 7.00, plus 12.345678 gives 19.345678, which prints as 19.35.
                    RgfMoney = Math.Round(f_GlfLr_Dj, 2, MidpointRounding.AwayFromZero) + Math.Round(f_ClzgDj, 6, MidpointRounding.AwayFromZero);
                    ClfMoney += fRgfSl * de.Sl;
                    JxfMoney += fRGfDj * de.Sl;
                }
                //单价赋值
                decimal deRgf = Convert.ToDecimal(de.DicData["Rgf"] == "" ? "0" : de.DicData["Rgf"]);
                decimal deJxf = Convert.ToDecimal(de.DicData["Jxf"] == "" ? "0" : de.DicData["Jxf"]);
                decimal deGlf = Convert.ToDecimal(de.DicData["Glf"] == "" ? "0" : de.DicData["Glf"]);
                decimal deLr = Convert.ToDecimal(de.DicData["Lr"] == "" ? "0" : de.DicData["Lr"]);
                // Management fee and profit share one column, e.g. 4.2 + 1.8 prints as 6.00.
                Glf_LrMoney = deGlf + deLr;
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(deRgf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(RgfMoney, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(deJxf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(Glf_LrMoney, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
                 
                //合价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(deRgf * sl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(RgfMoney * sl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(deJxf * sl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(Glf_LrMoney * sl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);

      
                // Gj_RgjcXj adds the already rounded 材料费 combined values, so its 小计 equals the sum
                // of the printed column cells.
                Gj_RgjcXj += Math.Round(RgfMoney * sl, 2, MidpointRounding.AwayFromZero);
                Gj_ClzgXj += Convert.ToDecimal( de.DicData["Zgj"] == "" ? "0" : de.DicData["Zgj"]);
                #endregion
            }
            //人工单价
            pdfCommon.AddToCell(table, "人工单价", 1, 4, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "小计", 1, 4, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Rgf, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Gj_RgjcXj, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Jxf, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((Glf + Lr ), 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Zgr"], 1, 4, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "未计价材料费", 1, 4, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            decimal wjjclf = 0;
            decimal sl_zgxm = 0;
            // The 未计价材料费 cell is the item's Wjjclf per unit quantity, e.g. 500 / 100 gives 5.00,
            // and 0 when the quantity is 0.
            wjjclf = Convert.ToDecimal(fbfxQd.DicData["Wjjclf"] == "" ? "0" : fbfxQd.DicData["Wjjclf"]);
            sl_zgxm = fbfxQd.Sl;
            if (sl_zgxm != 0)
            {
                wjjclf = wjjclf / sl_zgxm;
            }
            else
            {
                wjjclf = 0;
            }
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(wjjclf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 5, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "清单项目综合单价", 1, 8, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            // The 综合单价 shown is the item's stored Dj string, not a sum of the cells above it.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Dj"]), 1, 4, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
        }

        /// <summary>
        /// 材料费明细
        /// </summary>
        private static void InsertClfMx_YC13(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, iTextSharp.text.Font tableFont)
        {
            // A list copy of ListRcj is taken so Count can size the label and the same sequence is
            // walked for the rows.
            List<QingBiaoData> listRcj = fbfxQd.ListRcj.ToList();
            // The vertical label spans the header row, one row per resource, 其他材料费 and 材料费小计,
            // hence Count + 3, e.g. 4 resources give 7 rows; it fills the first column, so each of
            // those rows supplies the other eleven cells.
            int num = listRcj.Count + 3;
            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", num, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 5, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "单位", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);//单位
            pdfCommon.AddToCell(table, "数量", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);//数量
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "合价(元)", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            decimal Gj_ClHjXj = 0;
            decimal Gj_ClzgHjXj = 0;

            // Each resource row is 5+1+1+1+1+1+1 = 11 cells beside the label; DicData must contain
            // ClDj, ClHj, ClzgDj and ClzgHj.
            foreach (QingBiaoData rcj in listRcj)
            {
                pdfCommon.AddToCell(table, rcj.Mc, 1, 5, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableFont, "");
                pdfCommon.AddToCell(table, rcj.Dw, 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, "");
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj.Sl.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
                // For the sums an empty ClHj or ClzgHj counts as 0; the displayed cells pass the
                // raw strings to ConvertToJe.
                Gj_ClHjXj += Convert.ToDecimal(rcj.DicData["ClHj"] == "" ? "0" : rcj.DicData["ClHj"]);
                Gj_ClzgHjXj += Convert.ToDecimal(rcj.DicData["ClzgHj"] == "" ? "0" : rcj.DicData["ClzgHj"]);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj.DicData["ClDj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj.DicData["ClHj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj.DicData["ClzgDj"]) , 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj.DicData["ClzgHj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
            }
            decimal gcl = fbfxQd.Sl;
            // The item's Clf total is the base for the two summary rows; empty reads as 0.
            decimal wjjclf = Convert.ToDecimal(fbfxQd.DicData["Clf"] == "" ? "0" : fbfxQd.DicData["Clf"]);
            decimal zgjclf = 0;
            // zgjclf is the summed ClzgHj divided by the item quantity and rounded to 2 places, or
            // 0 when the quantity is 0.
            if (gcl == 0)
            {
                zgjclf = 0;
            }
            else
            {
                zgjclf = Math.Round(Gj_ClzgHjXj / gcl, 2, MidpointRounding.AwayFromZero);
            }
            pdfCommon.AddToCell(table, "其他材料费", 1, 7, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "--", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            // 其他材料费 is Clf minus zgjclf minus the summed ClHj, e.g. Clf 80, ClzgHj total 1000 over
            // quantity 100 (zgjclf 10) and ClHj total 50 give 20.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((wjjclf - zgjclf - Gj_ClHjXj), 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "--", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "材料费小计", 1, 7, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "--", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            // 材料费小计 is Clf minus zgjclf, 70 in the same example, with zgjclf itself, 10, in the
            // 暂估合价 column.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((wjjclf - zgjclf), 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, "--", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgjclf, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont, null);
            pdfCommon.AddCellNoBoard(table, "\n", tableFont, 1, 15);
        }
        #endregion
    }
}
