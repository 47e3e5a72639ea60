/*
 * Builds PDF report tables with iTextSharp for bill items (records whose DataType is QingDan) and
 * their child entries: a direct-cost indicator table, and a table of the resources each item
 * consumes. WriteQdrcjylydj_HN and WriteQdrcjylydj_JY_HN each open a page and section, add a
 * centred title, and build one 10-column table. They then hand every bill item in gc.ListFbfx to a
 * row writer that appends its block, and finally place the table in the section. Costs are read as
 * strings from DicData, with an empty string counting as zero. Unit prices are looked up in
 * gc.ListRcjhzMx by RcjId. Each printed amount is rounded to 2 places, and every total adds up the
 * rounded values so it matches the cells above it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataBaseInterFace.Model;
using DataBaseInterFace.Common;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        #region 导出H2-2表：清单直接费用指标 河南版本
        //导出H2-2表
        private static void InsertZjfysbCs_HN(QingBiaoData qd, Dwgc gc, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {
            // Each row written by this method adds up to 11 columns, taking the second numeric
            // argument as the column span; the name cell takes two. The caller's table therefore
            // needs 11 columns for the rows to line up.
            pdfCommon.AddToCell(table, "清单编码", 1, 1, 1, 5, tableContentFont); pdfCommon.AddToCell(table, qd.Bh, 1, 1, 1, 5, tableContentFont); pdfCommon.AddToCell(table, "名称", 1, 1, 1, 5, tableContentFont); pdfCommon.AddToCell(table, qd.Mc, 1, 2, 1, 5, tableContentFont, "");
            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, tableContentFont); pdfCommon.AddToCell(table, qd.Dw, 1, 1, 1, 5, tableContentFont, "");
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableContentFont); pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qd.Sl.ToString()), 1, 1, 1, 5, tableContentFont);
            
            // The first pass over the children only computes the per-unit indicator; the rows
            // themselves are written in the second pass below.
            decimal zjfywbg = 0;//直接费用总和
            foreach (QingBiaoData qdc in qd.Children)
            {
                // An empty DicData entry is turned into "0" before Convert.ToDecimal, because an
                // empty string would throw; any other non-numeric text still throws.
                decimal rgf = Convert.ToDecimal(qdc.DicData["Rgf"] == "" ? "0" : qdc.DicData["Rgf"]);
                decimal jxf = Convert.ToDecimal(qdc.DicData["Jxf"] == "" ? "0" : qdc.DicData["Jxf"]);
                decimal fcf = Convert.ToDecimal(qdc.DicData["Fcf"] == "" ? "0" : qdc.DicData["Fcf"]);
                decimal zcf = Convert.ToDecimal(qdc.DicData["Zcf"] == "" ? "0" : qdc.DicData["Zcf"]);
                decimal sbf = Convert.ToDecimal(qdc.DicData["Sbf"] == "" ? "0" : qdc.DicData["Sbf"]);
                decimal qtclf = Convert.ToDecimal(qdc.DicData["Qtclf"] == "" ? "0" : qdc.DicData["Qtclf"]);
                // Example: a child with Rgf 10, Jxf 5, Fcf 20, other fields empty and Sl 2
                // contributes (10+5+20)*2 = 70.
                zjfywbg += (rgf + jxf + fcf + zcf + sbf + qtclf) * qdc.Sl;
            }
            decimal zjfydw = 0;
            // A zero quantity leaves the indicator at 0 instead of dividing by zero. Example: a
            // total of 70 over qd.Sl 4 gives 17.5.
            if (qd.Sl != 0)
            {
                zjfydw = zjfywbg / qd.Sl;
            }
            //导出表头
            pdfCommon.AddToCell(table, "直接费用指标", 1, 1, 1, 5, tableContentFont);
            // The indicator comes from unrounded products, so it can differ slightly from the
            // rounded footer total divided by the quantity.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjfydw, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            // The header runs over three rows. The first four headings span all three rows, the
            // base-price group spans two columns and the market-price group spans five. The
            // breakdown headings for labour, material and machinery fill the third row under the
            // "其中" cell and the blank cell next to it.
            pdfCommon.AddToCell(table, "消耗量\r标准编号", 3, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "项目名称", 3, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单位", 3, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 3, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "基期价", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场价", 1, 5, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单价", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "小计", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单价", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "小计", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "其中", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "人工费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "材料费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "机械费", 1, 1, 1, 5, tableContentFont);
            //导出表体
            decimal sj1 = 0;//小计：合价
            decimal sj2 = 0;//小计：人工费
            decimal sj3 = 0;//小计：材料费
            decimal sj4 = 0;//小计：机械费
            foreach (QingBiaoData qdc in qd.Children)
            {
                decimal clf = 0;
                // Builds a base-price unit cost for the child. Each resource usage is priced at
                // the summary record's Dj and rounded per resource before being added.
                foreach (QingBiaoData cj in qdc.ListRcj)//材料
                {
                    // A resource with no matching summary record adds nothing; only the first
                    // match is used if several share the RcjId.
                    QingBiaoData tempcj = gc.ListRcjhzMx.Where(p => p.RcjId == cj.RcjId).FirstOrDefault();
                    if (tempcj != null)
                        clf += WriteCommon.MathRound(tempcj.Dj * cj.Sl, 2);
                }
                decimal rgf = Convert.ToDecimal(qdc.DicData["Rgf"] == "" ? "0" : qdc.DicData["Rgf"]);
                decimal jxf = Convert.ToDecimal(qdc.DicData["Jxf"] == "" ? "0" : qdc.DicData["Jxf"]); ;
                decimal fcf = Convert.ToDecimal(qdc.DicData["Fcf"] == "" ? "0" : qdc.DicData["Fcf"]); ;
                decimal zcf = Convert.ToDecimal(qdc.DicData["Zcf"] == "" ? "0" : qdc.DicData["Zcf"]); ;
                decimal sbf = Convert.ToDecimal(qdc.DicData["Sbf"] == "" ? "0" : qdc.DicData["Sbf"]); ;
                decimal qtclf = Convert.ToDecimal(qdc.DicData["Qtclf"] == "" ? "0" : qdc.DicData["Qtclf"]); ;
                decimal hj = rgf + jxf + fcf + zcf + sbf + qtclf;//合价=人工费+材料费+机械费+其他材料费等

                pdfCommon.AddToCell(table, qdc.Bh, 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, qdc.Mc, 1, 1, 0, 5, tableContentFont, "");
                pdfCommon.AddToCell(table, qdc.Dw, 1, 1, 1, 5, tableContentFont, "");
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qdc.Sl.ToString()), 1, 1, 2, 5, tableContentFont);

                // The two base-price columns use the looked-up summary prices, while the
                // market-price columns use the child's own DicData fields, so the two sets can
                // disagree.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf * qdc.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj * qdc.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgf * qdc.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // The material breakdown groups Fcf, Zcf, Sbf and Qtclf. With the earlier example
                // (Fcf 20, Sl 2) this cell shows 40.00.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((fcf + zcf + sbf + qtclf) * qdc.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf * qdc.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                // The running totals add the same rounded values that were printed, so each footer
                // cell equals the sum of its column as shown.
                sj1 += WriteCommon.MathRound(hj * qdc.Sl, 2);
                sj2 += WriteCommon.MathRound(rgf * qdc.Sl, 2);
                sj3 += WriteCommon.MathRound((fcf + zcf + sbf + qtclf) * qdc.Sl, 2);
                sj4 += WriteCommon.MathRound(jxf * qdc.Sl, 2);
            }
            //导出小计
            pdfCommon.AddToCell(table, "累    计(元)", 1, 7, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sj1, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sj2, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sj3, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sj4, 2).ToString()), 1, 1, 2, 5, tableContentFont);
        }
        #endregion

        /// <summary>
        /// Returns a borderless, left-aligned cell, vertically centred with 5 points of top and
        /// bottom padding, after adding it to the table. The cell is returned so the caller can
        /// adjust it further.
        /// </summary>
        internal static PdfPCell AddCellNoBoard_left(PdfPTable table, string strContent, Font font, int rowSpan, int colSpan)
        {
            PdfPCell pdfCell = new PdfPCell(new Paragraph(strContent, font));
            pdfCell.HorizontalAlignment = Element.ALIGN_LEFT;
            pdfCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            pdfCell.Rowspan = rowSpan;
            pdfCell.Colspan = colSpan;
            pdfCell.PaddingTop = 5;
            pdfCell.PaddingBottom = 5;
            pdfCell.Border = Rectangle.NO_BORDER;
            table.AddCell(pdfCell);
            return pdfCell;
        }


        #region 【H2-3i】清单人材机预留预定价河南
        /// <summary>
        /// 清单人材机预留预定价河南
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteQdrcjylydj_HN(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // The page break comes before the section is created, so each report starts on a fresh
            // page.
            pdfCommon.NewPage(1);
            Section section21 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            // Only the table-content font is kept. The small-title and table-header SetFont calls
            // above have their results discarded.
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Paragraph par21 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            par21.Alignment = Element.ALIGN_CENTER;
            section21.Add(par21);
            // Ten relative widths give the ten columns that every block written by
            // InsertQdrcjylydj_HN fills on each row.
            float[] widths = { 1, 2, 3, 4, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // With an empty resource summary no rows are written, and an empty table is still
            // added to the section.
            if (gc.ListRcjhzMx.Count > 0)
            {
                //循环列表;
                foreach (QingBiaoData qd in gc.ListFbfx.Where(p=>p.DataType==EnumDataType.QingDan))
                {
                    InsertQdrcjylydj_HN(qd, gc, table, pdfCommon, tableContentFont);
                }
            }
            // The table is added only after all bill items have appended their rows, so every item
            // shares one continuous table.
            pdfCommon.AddInSection(table, section21);
            section21.NewPage();
        }
        //一条一条插入清单表行
        private static void InsertQdrcjylydj_HN(QingBiaoData qd, Dwgc gc, PdfPTable table, PdfCommon pdfCommon, Font tableContentFont)
        {
            //插入头部
            AddCellNoBoard_left(table, "工程名称：" + gc.Mc, tableContentFont, 1, 6);
            // Each information line pairs a 6-column cell with a 4-column cell, filling the 10
            // columns exactly.
            AddCellNoBoard_left(table, "标段：", tableContentFont, 1, 4);
            AddCellNoBoard_left(table, "清单编号：" + qd.Bh, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "单位：" + qd.Dw, tableContentFont, 1, 4);
            AddCellNoBoard_left(table, "清单名称：" + qd.Mc, tableContentFont, 1, 6);
            AddCellNoBoard_left(table, "数量：" + WriteCommon.ConvertToJe(qd.Sl.ToString()), tableContentFont, 1, 4);
            //插入表头信息
            pdfCommon.AddToCell(table, "序号", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "编码", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "名称(材料、机械规格型号)", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单位", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "基期价\r(元)", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "市场价(元)", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "合价(元)", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "备注", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "含税", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "除税", 1, 1, 1, 5, tableContentFont);
            
            //插入表格内容 使用字典归集同id的数据 然后实现合并
            Dictionary<string, Dictionary<string, string>> dics = new Dictionary<string, Dictionary<string, string>>();
            // Merges resource usages across every child into one entry per RcjId, so a resource
            // used by several children appears once.
            foreach (QingBiaoData qdc in qd.Children)
            {
                foreach (QingBiaoData rcjhl in qdc.ListRcj)//人材机用量
                {
                    QingBiaoData rcj = gc.ListRcjhzMx.Where(p => p.RcjId == rcjhl.RcjId).FirstOrDefault();
                    if (rcj != null)
                    {
                        // The first time a resource is seen, its total quantity is stored together
                        // with its name, unit, prices, code and category from the summary record.
                        // The values are kept as strings.
                        if(!dics.ContainsKey(rcjhl.RcjId)) {
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            dic.Add("Rcjhl", (rcjhl.Sl * qdc.Sl).ToString());
                            dic.Add("Mc", rcj.Mc);
                            dic.Add("Dw", rcj.Dw);
                            dic.Add("Dj", rcj.Dj.ToString());
                            dic.Add("CsXxj", rcj.DicData["CsXxj"]);
                            dic.Add("HsXxj", rcj.DicData["HsXxj"]);
                            dic.Add("Bh", rcj.Bh);
                            dic.Add("RcjlbMx", rcj.DicData["RcjlbMx"]);
                            dics.Add(rcjhl.RcjId, dic);
                        }
                        else
                        {
                            //如果含有的话 就只修改数量
                            decimal temp = Convert.ToDecimal(dics[rcjhl.RcjId]["Rcjhl"] == "" ? "0" : dics[rcjhl.RcjId]["Rcjhl"]);
                            dics[rcjhl.RcjId]["Rcjhl"] = (temp + rcjhl.Sl * qdc.Sl).ToString();
                        }
                    }
                }
            }
            //将没有重复的人材机添加到表格里
            int i = 1;
            decimal total = 0;//表格最后的总价 合计
            // Rows are numbered from 1 in the order the dictionary yields its keys.
            foreach (string key in dics.Keys)
            {
                decimal zl = Convert.ToDecimal(dics[key]["Rcjhl"] == "" ? "0" : dics[key]["Rcjhl"]);
                pdfCommon.AddToCell(table, (i++).ToString(), 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, dics[key]["Bh"], 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, dics[key]["Mc"], 1, 1, 0, 5, tableContentFont, "");
                pdfCommon.AddToCell(table, dics[key]["Dw"], 1, 1, 1, 5, tableContentFont, "");
                // The quantity is shown to 3 decimal places, while prices and amounts use 2.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zl, 3).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dics[key]["Dj"]), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dics[key]["HsXxj"]), 1, 1, 2, 5, tableContentFont);
                decimal val = Convert.ToDecimal(dics[key]["CsXxj"] == "" ? "0" : dics[key]["CsXxj"]);
                // The tax-exclusive price is scaled by a fixed factor for RcjlbMx "51" (0.92) and
                // "52" (0.95); other categories keep the stored value. Example: CsXxj 100 in
                // category "51" shows 92.00.
                if (dics[key]["RcjlbMx"] == "51")
                {
                    val *= Convert.ToDecimal("0.92");
                }
                else if (dics[key]["RcjlbMx"] == "52")
                {
                    val *= Convert.ToDecimal("0.95");
                }
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(val, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // The line amount uses the adjusted tax-exclusive price, not the base or
                // tax-inclusive one. Example: 92 × 9 gives 828.00.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(val * zl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, tableContentFont);//备注
                // The same rounded line amount that was printed is added, so the total matches the
                // column.
                total += WriteCommon.MathRound(val * zl, 2);
            }
            //合计
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "累    计", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
        }
        #endregion



        #region 【H2-3i】清单人材机预留预定价 - 鉴于 河南
        /// <summary>
        /// 清单人材机预留预定价 - 鉴于 河南
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteQdrcjylydj_JY_HN(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Follows the same page, section, title and 10-column table steps as
            // WriteQdrcjylydj_HN. The only difference is that each bill item goes to
            // InsertQdrcjylydj_JY_HN.
            pdfCommon.NewPage(1);
            Section section21 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Paragraph par21 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            par21.Alignment = Element.ALIGN_CENTER;
            section21.Add(par21);
            float[] widths = { 1, 2, 3, 4, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // As in the other writer, nothing is written unless the resource summary has entries.
            // Only records of type QingDan from gc.ListFbfx are passed on.
            if (gc.ListRcjhzMx.Count > 0)
            {
                //循环列表;
                foreach (QingBiaoData qd in gc.ListFbfx.Where(p => p.DataType == EnumDataType.QingDan))
                {
                    InsertQdrcjylydj_JY_HN(qd, gc, table, pdfCommon, tableContentFont);
                }
            }
            // The section starts a new page after the table, so the next report begins on a
            // separate page.
            pdfCommon.AddInSection(table, section21);
            section21.NewPage();
        }
        #endregion
    }
}
