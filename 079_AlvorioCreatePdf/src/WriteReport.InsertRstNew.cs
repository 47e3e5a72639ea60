/*
 * Writes one bill item's unit-price breakdown into a PDF table, one cell per pdfCommon.AddToCell
 * call, so cells land in the order of the calls. It writes a header block, then one row for each
 * entry of qd.Children, then a subtotal row, then material detail rows and finally machinery rows.
 * Combined amounts for each child are rounded and then summed into the subtotal row. Materials and
 * machinery come from matching each qd.ListRcj entry against rcj by RcjId. Running sums gathered
 * while the material rows are written feed the material total rows that follow them.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// 新安规带表1.5
        /// </summary>
        private static void InsertRstNew(QingBiaoData qd, List<QingBiaoData> rcj, PdfPTable table, PdfCommon pdfCommon, iTextSharp.text.Font tableContentFont)
        {
            // In every row the third number of each call adds up to 20, for example
            // 2+2+3+3+3+2+2+3 on this first row. Changing any width or the order of calls
            // therefore shifts every later cell.
            pdfCommon.AddToCell(table, "项目编码", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Bh, 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 3, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Mc, 1, 3, 1, 5, tableContentFont, "");
            pdfCommon.AddToCell(table, "计量单位", 1, 3, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Dw, 1, 2, 1, 5, tableContentFont, "");
            pdfCommon.AddToCell(table, "工程量", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, qd.Sl.ToString(), 1, 3, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "清单综合单价组成明细（一个计量单位）", 1, 20, 1, 5, tableContentFont);
            // These four labels take 2 as their second number while "单价" and "合价" take 1. The next
            // row holds only the 6 + 9 sub-columns under those two groups: 2+1+1+1+1 under "单价"
            // and nine 1s under "合价".
            pdfCommon.AddToCell(table, "定额编号", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额名称", 2, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "定额单位", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 2, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单价", 1, 6, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "合价", 1, 9, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "人工费", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "材料费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "机械费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "管理费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "利润", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "人工费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "材料费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "费率(%)", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "材料风险费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "机械费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "费率(%)", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "机械风险费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "管理费", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "利润", 1, 1, 1, 5, tableContentFont);
            // These totals hold the sum of each child's already-rounded combined amounts, not a
            // rounding of the raw sum. For example, three children with a unit amount of 0.002 and
            // Sl 2 each give 0.004, which rounds to 0.00. The subtotal then shows 0.00 rather than
            // 0.01.
            decimal hjRgf = 0, hjClf = 0, hjJxf = 0, hjGlf = 0, hjLr = 0, hjClffxf = 0, hjJxffxf = 0;
            foreach (QingBiaoData child in qd.Children)
            {
                // Each child row is 1+2+1+1 for the identity columns, then 2+1+1+1+1 for the unit
                // amounts and nine 1-wide cells for the combined amounts, 20 in total.
                pdfCommon.AddToCell(table, child.Bh, 1, 1, 1, 5, tableContentFont);
                pdfCommon.AddToCell(table, child.Mc, 1, 2, 1, 5, tableContentFont, "");
                pdfCommon.AddToCell(table, child.Dw, 1, 1, 1, 5, tableContentFont, "");
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(child.Sl.ToString()), 1, 1, 2, 5, tableContentFont);
                // The unit columns show the raw DicData strings through ConvertToJe, even when a
                // string is empty. The combined columns further down use the parsed decimals
                // instead.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(child.DicData["Rgf"]), 1, 2, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(child.DicData["Clf"]), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(child.DicData["Jxf"]), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(child.DicData["Glf"]), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(child.DicData["Lr"]), 1, 1, 2, 5, tableContentFont);
                decimal rgfdj = 0, clfdj = 0, jxfdj = 0, glfdj = 0, lrdj = 0, clfxfdj = 0, jxfxfdj = 0;
                // An empty string becomes "0" before parsing, so an empty field counts as zero. A
                // non-numeric string makes Convert.ToDecimal throw a FormatException.
                rgfdj = Convert.ToDecimal(child.DicData["Rgf"] == "" ? "0" : child.DicData["Rgf"]);
                clfdj = Convert.ToDecimal(child.DicData["Clf"] == "" ? "0" : child.DicData["Clf"]);
                jxfdj = Convert.ToDecimal(child.DicData["Jxf"] == "" ? "0" : child.DicData["Jxf"]);
                glfdj = Convert.ToDecimal(child.DicData["Glf"] == "" ? "0" : child.DicData["Glf"]);
                lrdj = Convert.ToDecimal(child.DicData["Lr"] == "" ? "0" : child.DicData["Lr"]);
                // Clfxf and Jxfxf are parsed but have no unit-price column of their own. They
                // appear only as combined amounts in the "材料风险费" and "机械风险费" columns.
                clfxfdj = Convert.ToDecimal(child.DicData["Clfxf"] == "" ? "0" : child.DicData["Clfxf"]);
                jxfxfdj = Convert.ToDecimal(child.DicData["Jxfxf"] == "" ? "0" : child.DicData["Jxfxf"]);
                // Each combined amount is the unit value times child.Sl, rounded to 2 places. For
                // example, 12.5 × 0.3 gives 3.75.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgfdj * child.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfdj * child.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                // The rate columns show the raw Clfxfl and Jxfxfl strings through ConvertToFl.
                // These columns are not accumulated.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(child.DicData["Clfxfl"]), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfxfdj * child.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxfdj * child.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(child.DicData["Jxfxfl"]), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxfxfdj * child.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(glfdj * child.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(lrdj * child.Sl, 2).ToString()), 1, 1, 2, 5, tableContentFont);

                // This repeats the same rounded products written above, so the subtotal row agrees
                // with the sum of the displayed child amounts.
                hjRgf = hjRgf + WriteCommon.MathRound(rgfdj * child.Sl, 2);
                hjClf = hjClf + WriteCommon.MathRound(clfdj * child.Sl, 2);
                hjJxf = hjJxf + WriteCommon.MathRound(jxfdj * child.Sl, 2);
                hjGlf = hjGlf + WriteCommon.MathRound(glfdj * child.Sl, 2);
                hjLr = hjLr + WriteCommon.MathRound(lrdj * child.Sl, 2);
                hjClffxf = hjClffxf + WriteCommon.MathRound(clfxfdj * child.Sl, 2);
                hjJxffxf = hjJxffxf + WriteCommon.MathRound(jxfxfdj * child.Sl, 2);
            }
            // rgdj takes the Dj of the first qd.ListRcj entry that has any match in rcj, with no
            // filter on Rcjlb. It stays 0 when no entry matches.
            decimal rgdj = 0;
            foreach (var item in qd.ListRcj)
            {
                var rgfData = rcj.Where(p => p.RcjId == item.RcjId).FirstOrDefault();
                if (rgfData != null)
                {

                    rgdj = rgfData.Dj;
                    break;
                }

            }
            // This 3-wide cell, the 8-wide "小计" label and nine 1-wide totals make up the 20-column
            // subtotal row.
            pdfCommon.AddToCell(table, "人工单价：综合工日" + WriteCommon.MathRound(rgdj, 2) + "元/工日", 1, 3, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "小计", 1, 8, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjRgf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjClf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            // The two rate columns stay blank in the subtotal because rates are not summed.
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjClffxf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjJxf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjJxffxf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjGlf, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjLr, 2).ToString()), 1, 1, 2, 5, tableContentFont);
            // The 53 in this label is fixed text and does not come from rgdj.
            pdfCommon.AddToCell(table, "其中：计算基础 综合工日53元/工日 ", 1, 3, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "未计价材料费", 1, 8, 1, 5, tableContentFont);

            decimal zcf = 0, sbf = 0, fcf = 0, fs = 0, clfxf = 0;
            // The "未计价材料费" cell shows Zcf + Sbf taken from the parent item's own DicData, not from
            // the children.
            zcf = Convert.ToDecimal(qd.DicData["Zcf"] == "" ? "0" : qd.DicData["Zcf"]);
            sbf = Convert.ToDecimal(qd.DicData["Sbf"] == "" ? "0" : qd.DicData["Sbf"]);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zcf + sbf, 2).ToString()), 1, 9, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "清单项目综合单价", 1, 11, 1, 5, tableContentFont);
            // The item's own Dj is written as stored, without recomputation or rounding.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qd.Dj.ToString()), 1, 9, 2, 5, tableContentFont);

            int rowcount = 0;
            // The number of rows spanned by the "材料费明细" label is counted with the same Zcbz test
            // used in the loop below. Each item that passes that test writes exactly one row, so
            // the label covers exactly those rows. If the two tests ever differed, the layout
            // would shift.
            rowcount = qd.ListRcj.Where(p => p.DicData["Zcbz"].ToLower() == "true").Count();

            // This header is 8+1+2+2+3+2+2 = 20 wide. The material rows under it are 19 wide
            // because the vertical label takes the remaining column.
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 8, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单价(元)", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "合价(元)", 1, 3, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 2, 1, 5, tableContentFont);
            // When no item passes the Zcbz test, no label is written and the loop writes no
            // material rows.
            if (rowcount != 0)
            {
                pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", rowcount, 1, 1, 5, tableContentFont);
            }

            decimal tsgdj = 0, csgdj = 0;
            // tsgdj sums the unrounded Dj × Sl of provisional-price main materials. csgdj sums Dj
            // × Sl of other matched entries whose Rcjlb is "2".
            foreach (QingBiaoData item in qd.ListRcj)
            {
                // The lookup happens before the Zcbz test because both the main-material branch
                // and the Rcjlb "2" branch need it.
                var zcfData = rcj.Where(p => p.RcjId == item.RcjId).FirstOrDefault();
                if (item.DicData["Zcbz"].ToLower() == "true")
                {
                    if (zcfData != null)
                    {
                        // The first cell is 7 wide, one less than the header's 8, so that together
                        // with the spanning label the row totals 20.
                        pdfCommon.AddToCell(table, zcfData.Mc + zcfData.DicData["Gg"], 1, 7, 0, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, zcfData.Dw, 1, 1, 1, 5, tableContentFont, "");
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Sl.ToString()), 1, 2, 2, 5, tableContentFont);
                        // Only a Zgjbz of "false" (any case) fills the priced columns. Any other
                        // value, including "true", fills the provisional columns instead and adds
                        // to tsgdj.
                        if (item.DicData["Zgjbz"].ToLower() == "false")
                        {
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zcfData.Dj.ToString()), 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zcfData.Dj * item.Sl, 2).ToString()), 1, 3, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                        }
                        else
                        {
                            pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, "", 1, 3, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zcfData.Dj.ToString()), 1, 2, 2, 5, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zcfData.Dj * item.Sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                            tsgdj = tsgdj + zcfData.Dj * item.Sl;
                        }
                    }
                    else
                    {
                        // A main material with no match in rcj still writes seven blank cells.
                        // This keeps the number of rows equal to the rowcount used for the
                        // spanning label.
                        pdfCommon.AddToCell(table, "", 1, 7, 0, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 3, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                    }
                }
                else if (zcfData != null && zcfData.Rcjlb == "2")
                {
                    csgdj = csgdj + zcfData.Dj * item.Sl;
                }
            }

            fcf = Convert.ToDecimal(qd.DicData["Fcf"] == "" ? "0" : qd.DicData["Fcf"]);
            clfxf = Convert.ToDecimal(qd.DicData["Clfxf"] == "" ? "0" : qd.DicData["Clfxf"]);
            // fs starts as the item's Zgj total and is turned into an amount per unit of qd.Sl.
            // For example, Zgj 30 with Sl 2 gives fs 15.
            fs = Convert.ToDecimal(qd.DicData["Zgj"] == "" ? "0" : qd.DicData["Zgj"]);
            // A zero quantity forces fs to 0 instead of dividing by zero.
            if (qd.Sl != 0)
            {
                fs = fs / qd.Sl;
            }
            else
            {
                fs = 0;
            }
            // This row and the next two are full-width: 11 + 2 + 3 + 2 + 2.
            pdfCommon.AddToCell(table, "其他材料费", 1, 11, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "--", 1, 2, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(csgdj, 2).ToString()), 1, 3, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "--", 1, 2, 2, 5, tableContentFont);
            // The provisional column shows the per-unit Zgj minus the provisional main materials
            // already listed. For example, fs 15 and tsgdj 12 give 3.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fs - tsgdj, 2).ToString()), 1, 2, 2, 5, tableContentFont);

            pdfCommon.AddToCell(table, "材料风险费", 1, 11, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "--", 1, 2, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfxf, 2).ToString()), 1, 3, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "--", 1, 2, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "--", 1, 2, 2, 5, tableContentFont);

            pdfCommon.AddToCell(table, "材料费小计", 1, 11, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "--", 1, 2, 2, 5, tableContentFont);
            // The material subtotal adds Fcf, Zcf, Sbf and Clfxf from the item's DicData and
            // subtracts fs. The provisional column beside it shows fs itself.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fcf + zcf + sbf + clfxf - fs, 2).ToString()), 1, 3, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, "--", 1, 2, 2, 5, tableContentFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fs, 2).ToString()), 1, 2, 2, 5, tableContentFont);

            // rowcount is reused for the machinery block and recounted with the same RcjId plus
            // Rcjlb "3" test used by the writing loop below. The "机械\n台班" span therefore matches
            // the rows written.
            rowcount = 0;
            foreach (QingBiaoData item in qd.ListRcj)
            {
                var jxfData = rcj.Where(p => p.RcjId == item.RcjId && p.Rcjlb == "3").FirstOrDefault();
                if (jxfData != null)
                {
                    rowcount++;
                }
            }

            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 8, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "数量", 1, 2, 1, 5, tableContentFont);
            // These blank header cells keep this header at the same 20-column widths as the
            // material header above.
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 3, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);
            pdfCommon.AddToCell(table, "", 1, 2, 1, 5, tableContentFont);

            if (rowcount != 0)
            {
                // As in the material block, the label is written only when at least one machinery
                // row follows. It fills the column that the 19-wide rows leave free.
                pdfCommon.AddToCell(table, "机械\n台班", rowcount, 1, 1, 5, tableContentFont);
            }
            foreach (QingBiaoData item in qd.ListRcj)
            {
                var jxfData = rcj.Where(p => p.RcjId == item.RcjId && p.Rcjlb == "3").FirstOrDefault();
                if (jxfData != null)
                {
                    pdfCommon.AddToCell(table, jxfData.Mc + jxfData.DicData["Gg"], 1, 7, 0, 5, tableContentFont, "");
                    pdfCommon.AddToCell(table, jxfData.Dw, 1, 1, 1, 5, tableContentFont, "");
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Sl.ToString()), 1, 2, 2, 5, tableContentFont);
                    // The machinery rows use the same Zgjbz split between priced and provisional
                    // columns but add to no running total.
                    if (item.DicData["Zgjbz"].ToLower() == "false")
                    {
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(jxfData.Dj.ToString()), 1, 2, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxfData.Dj * item.Sl, 2).ToString()), 1, 3, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                    }
                    else
                    {
                        pdfCommon.AddToCell(table, "", 1, 2, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, "", 1, 3, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(jxfData.Dj.ToString()), 1, 2, 2, 5, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxfData.Dj * item.Sl, 2).ToString()), 1, 2, 2, 5, tableContentFont);
                    }
                }
            }
        }
    }
}
