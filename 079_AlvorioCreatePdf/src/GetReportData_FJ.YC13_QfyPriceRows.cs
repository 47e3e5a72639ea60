/*
 * Writes two material-cost detail blocks into an iTextSharp PdfPTable, one built from an item's
 * own resource rows and one built by aggregating resources across a measure item's children. Both
 * add cells in the same row-major order: a tall vertical label, a header row, one row per
 * material, a "其他材料费" row holding the unexplained remainder of the item's material cost, a "材料费小计"
 * row, and a borderless line break. Amounts go through WriteCommon.ConvertToJe and
 * WriteCommon.MathRound. The aggregated rows live in Entity_Zycl objects that exist only during
 * one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using System.Reflection;

namespace Alvorio.CreatePdf
{
    [Obfuscation]//混淆
    partial class GetReportData_FJ
    {
        #region 分局特殊格式："云财(建)(2013)75号"(建工程费用明细表)，建筑装饰工程中的材料费明细表

        /// <summary>
        /// Prints the rows of fbfxQd.ListRcj as they stand, with no merging or filtering, then
        /// derives the two summary rows from the item's "Clf" value and the summed per-row amounts.
        /// </summary>
        private static void InsertClfMx_YC13QFY(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            List<QingBiaoData> ListRcj = fbfxQd.ListRcj.ToList();
            //遍历分部分项下设的人材机  
            int count = ListRcj.Count + 3;
            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", count, 1, 1, 5, tableFont);
            // Each row after the vertical label is 13 columns wide: a 7-column name cell and six
            // single-column cells.
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "合价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, 1, 5, tableFont);
            decimal decClfHj = 0;
            decimal decZgClfHj = 0;
            foreach (QingBiaoData o in ListRcj)
            {
                pdfCommon.AddToCell(table, o.Mc, 1, 7, 0, 5, tableFont, "");
                pdfCommon.AddToCell(table, o.Dw, 1, 1, 1, 5, tableFont, "");
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(o.Sl.ToString()), 1, 1, 2, 5, tableFont);
                // An empty string counts as zero here, but any other non-numeric text makes
                // Convert.ToDecimal throw a FormatException and aborts the table.
                decClfHj += Convert.ToDecimal((o.DicData["ClHj"] == "" ? "0" : o.DicData["ClHj"]));
                decZgClfHj += Convert.ToDecimal((o.DicData["ClzgHj"] == "" ? "0" : o.DicData["ClzgHj"]));
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(o.DicData["ClDj"]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(o.DicData["ClHj"]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(o.DicData["ClzgDj"]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(o.DicData["ClzgHj"]), 1, 1, 2, 5, tableFont);
            }
            decimal decClfSl = fbfxQd.Sl;
            decimal decClf = Convert.ToDecimal((fbfxQd.DicData["Clf"] == "" ? "0" : fbfxQd.DicData["Clf"]));
            decimal decShuil = 0;
            // Example: ClzgHj totals of 25 over a quantity of 10 give 2.5, rounded to two places
            // away from zero; a zero quantity gives 0 instead of a division error.
            if (decClfSl == 0)
                decShuil = 0;
            else
                decShuil = Math.Round((decZgClfHj / decClfSl), 2, MidpointRounding.AwayFromZero);
            // The 9-column label spans the name, unit and quantity columns, so the next four cells
            // line up under unit price, total, provisional unit price and provisional total.
            pdfCommon.AddToCell(table, "其他材料费", 1, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            // The remainder is Clf minus the per-unit provisional amount minus the summed totals;
            // with Clf 30, 2.5 and 20 this prints 7.5.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decClf - decShuil - decClfHj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "材料费小计", 1, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            // With the same numbers the subtotal is 30 - 2.5 = 27.5, and the provisional column
            // shows 2.5.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decClf - decShuil, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decShuil, 2).ToString()), 1, 1, 2, 5, tableFont);
            // The borderless line-break cell separates this block from whatever follows in the
            // table.
            pdfCommon.AddCellNoBoard(table, "\n", tableFont, 1, 15);
        }

        /// <summary>
        /// 措施项目材料费明细表
        /// </summary>
        /// <param name="gc">单位工程或者其他</param>
        /// <param name="pdfCommon">Pdf公用-静态类</param>
        /// <param name="table">表格</param>
        /// <param name="CsxmQd">分部分项 或者 措施项目</param>
        /// <param name="tableFont">字体样式</param>
        private static void InsertCsClfMx_YC13QFY(Dwgc gc, PdfCommon pdfCommon, PdfPTable table,QingBiaoData CsxmQd,
            Font tableFont)
        {
            // Quantities and "Zgj" amounts below are divided by this quantity to get per-unit
            // values; clf is the item's material cost from which the remainder is taken.
            decimal rcjsl = CsxmQd.Sl;
            decimal clf = CsxmQd.Clf;

            List<Entity_Zycl> ListZycl = new List<Entity_Zycl>();
            // Starts at 3 for the header and two summary rows and grows by one per new aggregated
            // material, so it ends as the row span of the vertical label.
            int iHBZycl = 3;

            List<QingBiaoData> ListHzRcj = gc.ListRcjhzMx;
            // This query is deferred, so every lookup against ListPbRcj re-scans gc.ListQtxmEx.
            IEnumerable<QingBiaoData> ListPbRcj = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.DataType_OtherGLF);
            decimal decMzgClf = 0;
            foreach (QingBiaoData rcj in CsxmQd.Children)
            {
                decMzgClf += Convert.ToDecimal((rcj.DicData["Zgj"] == "" ? "0" : rcj.DicData["Zgj"]));//不含税 材料费小计
                decimal ClfXmxhl = rcj.Sl;//分级子项消耗量
                // Per-unit share of the child, e.g. child quantity 4 under an item quantity of 2
                // gives 2; a zero item quantity zeroes every contribution.
                if (rcjsl != 0)
                {
                    ClfXmxhl /= rcjsl;
                }
                else
                    ClfXmxhl = 0;
                foreach (QingBiaoData dercj in rcj.ListRcj)
                {
                    //过滤需要的材料
                    QingBiaoData pbxMate = ListHzRcj.Where(p => p.RcjId == dercj.RcjId && p.DicData["Zyclbz"] == "true" && (p.Rcjlb == "2" || p.Rcjlb == "4" || p.Rcjlb == "5" || p.Rcjlb == "6")).FirstOrDefault();
                    // Only resources whose summary row has "Zyclbz" exactly equal to "true" and an
                    // Rcjlb of 2, 4, 5 or 6 are listed; the rest are skipped and end up inside the
                    // remainder row.
                    if (pbxMate != null)
                    {
                        // Category 6 resources may be redirected to another summary row through an
                        // entry in ListPbRcj whose "PbMxId" names the target.
                        if (pbxMate.Rcjlb == "6") //定额材料机械或暂估材料机械  匹配为材料机械
                        {
                            QingBiaoData dercjPBRcj = ListPbRcj.Where(p => p.RcjId == dercj.RcjId).FirstOrDefault();//单耗关系中被匹配的材料机械id
                            if (dercjPBRcj != null)
                            {
                                QingBiaoData rcjGxPB = ListHzRcj.Where(p => p.RcjId == dercjPBRcj.DicData["PbMxId"]).FirstOrDefault();//相应的单耗关系中被匹配的材料机械
                                // If the "PbMxId" target is not in the summary list, the resource
                                // contributes nothing at all.
                                if (rcjGxPB != null)
                                {
                                    // Merging is keyed by the target id, so different resources
                                    // that map to the same target share one row.
                                    Entity_Zycl esRcj = ListZycl.Find(x => x.RcjId == dercjPBRcj.DicData["PbMxId"]);
                                    decimal decpbrcjsl = dercjPBRcj.Sl;
                                    if (esRcj != null)
                                    {
                                        // Example: resource quantity 1.5, child share 2 and
                                        // mapping quantity 0.5 add 1.5 to the row.
                                        esRcj.dRcjhl += dercj.Sl * ClfXmxhl * decpbrcjsl;
                                    }
                                    else
                                    {
                                        iHBZycl++;
                                        esRcj = new Entity_Zycl();
                                        esRcj.RcjId = dercjPBRcj.DicData["PbMxId"].ToString();
                                        esRcj.dRcjhl = dercj.Sl * ClfXmxhl * decpbrcjsl;
                                        esRcj.mc     = rcjGxPB.Mc;
                                        esRcj.ggxh   = rcjGxPB.DicData["Gg"];
                                        esRcj.dw     = rcjGxPB.Dw;
                                        // Exactly one of the two prices is set from the summary
                                        // row's price; the other stays 0, which keeps that row out
                                        // of the other price's totals.
                                        if (rcjGxPB.DicData["Zgjbz"].ToString().ToLower() == "true")
                                        {
                                            esRcj.zgdj = rcjGxPB.Dj;
                                        }
                                        else
                                        {
                                            esRcj.dj = rcjGxPB.Dj;
                                        }

                                        ListZycl.Add(esRcj);
                                    }
                                }
                            }
                            else//未匹配的机械
                            {
                                // With no mapping entry the resource is merged under its own id,
                                // using the same summary row that passed the filter.
                                Entity_Zycl esRcj = ListZycl.Find(x => x.RcjId == dercj.RcjId);
                                if (esRcj != null)
                                {
                                    esRcj.dRcjhl += dercj.Sl * ClfXmxhl;
                                }
                                else
                                {
                                    iHBZycl++;
                                    esRcj = new Entity_Zycl();
                                    esRcj.RcjId = dercj.RcjId;
                                    esRcj.dRcjhl = dercj.Sl * ClfXmxhl;
                                    esRcj.mc     = pbxMate.Mc;
                                    esRcj.ggxh   = pbxMate.DicData["Gg"];
                                    esRcj.dw     = pbxMate.Dw;
                                    if (pbxMate.DicData["Zgjbz"].ToString().ToLower() == "true")
                                    {
                                        esRcj.zgdj = pbxMate.Dj;
                                    }
                                    else
                                    {
                                        esRcj.dj = pbxMate.Dj;
                                    }

                                    ListZycl.Add(esRcj);
                                } 
                            }
                        }
                        else
                        {
                            // Categories 2, 4 and 5 merge under their own id; name, unit and price
                            // come from the first occurrence only, and later occurrences add
                            // quantity alone.
                            Entity_Zycl esRcj = ListZycl.Find(x => x.RcjId == dercj.RcjId);
                            if (esRcj != null)
                            {
                                esRcj.dRcjhl += dercj.Sl * ClfXmxhl;
                            }
                            else
                            {
                                iHBZycl++;
                                esRcj = new Entity_Zycl();
                                esRcj.RcjId = dercj.RcjId;
                                esRcj.dRcjhl = dercj.Sl * ClfXmxhl;
                                esRcj.mc     = pbxMate.Mc;
                                esRcj.ggxh   = pbxMate.DicData["Gg"];
                                esRcj.dw     = pbxMate.Dw;
                                if (pbxMate.DicData["Zgjbz"].ToString().ToLower() == "true")
                                {
                                    esRcj.zgdj = pbxMate.Dj;
                                }
                                else
                                {
                                    esRcj.dj = pbxMate.Dj;
                                }

                                ListZycl.Add(esRcj);
                            }
                        }
                    }
                }

            }

            // The vertical label is added only after aggregation because its row span depends on
            // the final count of distinct materials.
            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", iHBZycl, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "合价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, 1, 5, tableFont);
            decimal decClfHj = 0;
            decimal decZgClfHj = 0;
            foreach (Entity_Zycl o in ListZycl)
            {
                // Totals use the quantity rounded to three places, so a printed total matches unit
                // price times printed quantity, e.g. 1.2345 becomes 1.235.
                decimal dRcxmhl_Finally = System.Math.Round(o.dRcjhl, 3, MidpointRounding.AwayFromZero);

                pdfCommon.AddToCell(table, o.mc + " " + o.ggxh, 1, 7, 0, 5, tableFont);
                pdfCommon.AddToCell(table, o.dw, 1, 1, 1, 5, tableFont);
                //人材机消耗量
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(o.dRcjhl, 3).ToString()), 1, 1, 2, 5, tableFont);
                //材料费单价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(o.dj, 2).ToString()), 1, 1, 2, 5, tableFont);
                // Only rows with a contract price add to this sum, since the price of a
                // provisional row is 0.
                decClfHj += o.dj * dRcxmhl_Finally;
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(o.dj * dRcxmhl_Finally, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(o.zgdj, 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(o.zgdj * dRcxmhl_Finally, 2).ToString()), 1, 1, 2, 5, tableFont);
                decZgClfHj += o.zgdj * dRcxmhl_Finally;
            }
            // decMzgClf sums the children's "Zgj" values, so dividing by the item quantity turns
            // it into a per-unit amount, rounded to two places away from zero.
            decimal decShuil = 0;
            if (rcjsl == 0)
                decShuil = 0;
            else
                decShuil = Math.Round((decMzgClf / rcjsl), 2, MidpointRounding.AwayFromZero);
            pdfCommon.AddToCell(table, "其他材料费", 1, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            // The summed totals are already per unit because each quantity was scaled by the child
            // share, so they subtract directly from clf.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf - decShuil - decClfHj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "", 1, 1, 2, 5, tableFont);

            pdfCommon.AddToCell(table, "材料费小计", 1, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf - decShuil, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            // The provisional column of the subtotal row shows the value derived from "Zgj", not
            // the sum of the provisional totals printed above.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decShuil, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddCellNoBoard(table, "\n", tableFont, 1, 15);
        }
        #endregion

        /// <summary>
        /// Holds one aggregated material row: its id as the merge key, the name, spec and unit
        /// shown in the table, the accumulated per-unit quantity in dRcjhl, and either a contract
        /// price in dj or a provisional price in zgdj.
        /// </summary>
        public class Entity_Zycl
        {
            public string RcjId { get; set; }
            public string mc { get; set; }
            public string ggxh { get; set; }
            public string dw { get; set; }
            public decimal dRcjhl { get; set; }
            public decimal dj { get; set; }
            public decimal zgdj { get; set; }
        }
    }
}
