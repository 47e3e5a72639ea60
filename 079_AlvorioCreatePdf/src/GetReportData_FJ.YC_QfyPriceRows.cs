/*
 * Fills a PdfPTable with three blocks of rows for one bill item (QingBiaoData): a unit-price
 * breakdown of its De children, a material detail block built from the item's own resources, and a
 * material detail block for a measure item built by adding resource amounts up across its
 * children. Each method reads money values as strings from DicData, treats "" as 0 and converts
 * each quantity to a per-unit figure by dividing by the item's Sl, or uses 0 when Sl is 0. Amounts
 * are rounded AwayFromZero. Cells are appended through PdfCommon.AddToCell strictly in table
 * order, so the order of calls fixes the column each value lands in. The only data shared across
 * methods is gc.ListRcjhzMx, which is used as a lookup by RcjId.
 */
using DataBaseInterFace.Model;
using Alvorio.OperCommon;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 从数据库获取所有报表需要的数据
    /// </summary>
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 插入表六单价组成明细数据（省内）
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="pdfCommon"></param>
        /// <param name="table"></param>
        /// <param name="fbfxQd"></param>
        /// <param name="tableFont"></param>
        static void InsertDeData_YCQFY(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {

            //计算工费,机械费，管理费，利润
            decimal rgf = 0, jxf = 0, glf = 0, lr = 0;
            // rgfHj adds up across all De children and feeds the subtotal row. rgf, jxf, glf and
            // lr are overwritten on each pass. If the item has no De children they stay 0 and the
            // subtotal row prints zeros.
            decimal rgfHj = 0, zgjHj = 0;

            var rcjhzMx = gc.ListRcjhzMx;
            // Only children whose DataType is De get a row. Each row holds number, name, unit,
            // consumption, five unit amounts and five totals, in that order.
            foreach (var deRcj in fbfxQd.Children.Where(o => o.DataType == EnumDataType.De))
            {
                pdfCommon.AddToCell(table, deRcj.DicData["Bh"], 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, deRcj.DicData["Mc"], 1, 1, 0, 5, tableFont);
                pdfCommon.AddToCell(table, deRcj.DicData["Dw"], 1, 1, 1, 5, tableFont);

                //计算消耗量
                var xhl = deRcj.Sl;
                var qdsl = fbfxQd.Sl;
                // These four values come from the bill item, not the child, so every pass reads
                // the same numbers. They are set only when at least one De child exists.
                rgf = Convert.ToDecimal((fbfxQd.DicData["Rgf"] == "" ? "0" : fbfxQd.DicData["Rgf"]));
                jxf = Convert.ToDecimal((fbfxQd.DicData["Jxf"] == "" ? "0" : fbfxQd.DicData["Jxf"]));
                glf = Convert.ToDecimal((fbfxQd.DicData["Fy"] == "" ? "0" : fbfxQd.DicData["Fy"]));
                lr = Convert.ToDecimal((fbfxQd.DicData["Sj"] == "" ? "0" : fbfxQd.DicData["Sj"]));
                // Consumption is the child's quantity per unit of the item. For example, child Sl
                // 20 and item Sl 10 give xhl 2, which is then rounded to 6 places.
                if (qdsl != 0)
                {
                    xhl = xhl / qdsl;
                }
                else
                {
                    xhl = 0;
                }
                xhl = Math.Round(xhl, 6, MidpointRounding.AwayFromZero);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xhl.ToString()), 1, 1, 2, 5, tableFont);
                //计算定额的工费，机械费，管理费，利润
                decimal rgfGf = 0, jxfGf = 0, glfGf = 0, lrGf = 0;
                // jxhjGf joins two sums. rgfGfZj is first rounded to 2 places, and jxfGfZj is kept
                // at 6 places.
                decimal rgfGfZj = 0, jxfGfZj = 0, jxhjGf = 0;

                // When the summary list is null or empty, the resource loop is skipped and jxhjGf
                // stays 0, so its unit and total cells print 0.
                if (rcjhzMx != null && rcjhzMx.Count > 0)
                {
                    foreach (var dercj in deRcj.ListRcj)
                    {

                        // Only the first summary entry with the same RcjId and Rcjlb "2" or "6"
                        // counts. Resources that match no entry add nothing.
                        var rcj = rcjhzMx.FirstOrDefault(p => p.RcjId == dercj.RcjId && (p.Rcjlb == "2" || p.Rcjlb == "6"));
                        if (rcj != null)
                        {
                            // Resources whose Bh is one of the six listed codes add to rgfGfZj.
                            // Every other matched resource adds to jxfGfZj.
                            if (rcj.Bh == "CLJXNJX005" || rcj.Bh == "CLJXNJX006"
                             || rcj.Bh == "CLJXNJX007" || rcj.Bh == "CLJXNJX008"
                             || rcj.Bh == "CLJXNJX009" || rcj.Bh == "CLJXNJX0010")
                            {
                                var rcjdj = rcj.Dj;
                                var rcjsl = dercj.Sl;
                                // Each price-times-quantity product is rounded to 6 places before
                                // it is added. For example, Dj 12.5 times Sl 0.3 adds 3.75.
                                rgfGfZj += Math.Round(rcjdj * rcjsl, 6, MidpointRounding.AwayFromZero);
                            }
                            else //计算机械费
                            {
                                var rcjdj = rcj.Dj;
                                var rcjsl = dercj.Sl;
                                jxfGfZj += Math.Round(rcjdj * rcjsl, 6, MidpointRounding.AwayFromZero);
                            }
                        }

                    }
                    //计算机械费合计
                    jxhjGf = Math.Round(rgfGfZj, 2, MidpointRounding.AwayFromZero) + Math.Round(jxfGfZj, 6, MidpointRounding.AwayFromZero);
                }

                // The unit columns use the child's own DicData values. The one exception is the
                // second amount column, which shows the resource-based jxhjGf.
                rgfGf = Convert.ToDecimal((deRcj.DicData["Rgf"] == "" ? "0" : deRcj.DicData["Rgf"]));
                jxfGf = Convert.ToDecimal((deRcj.DicData["Jxf"] == "" ? "0" : deRcj.DicData["Jxf"]));
                glfGf = Convert.ToDecimal((deRcj.DicData["Fy"] == "" ? "0" : deRcj.DicData["Fy"]));
                lrGf = Convert.ToDecimal((deRcj.DicData["Sj"] == "" ? "0" : deRcj.DicData["Sj"]));
                // The five unit cells follow in the order Rgf, jxhjGf, Jxf, Fy, Sj, each rounded
                // to 2 places.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(rgfGf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(jxhjGf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(jxfGf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(glfGf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(lrGf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);

                //计算定额的工费，机料费，管理费，利润合价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(rgfGf * xhl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                // Together with the preceding cell, these five totals are each unit value times
                // xhl, rounded to 2 places. For example, 3.456 × 2 = 6.912 prints 6.91.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(jxhjGf * xhl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(jxfGf * xhl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(glfGf * xhl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(lrGf * xhl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont);
                // rgfHj adds up the same rounded jxhjGf × xhl total that was printed for each
                // child. It appears as the second amount in the subtotal row.
                rgfHj += Math.Round(jxhjGf * xhl, 2, MidpointRounding.AwayFromZero);
                zgjHj += Convert.ToDecimal((deRcj.DicData["Zgj"] == "" ? "0" : deRcj.DicData["Zgj"]));
            }


            //计算小计
            pdfCommon.AddToCell(table, "人工单价", 1, 4, 1, 5, tableFont);
            // The subtotal row prints rgf, rgfHj, jxf, glf and lr through WriteCommon.MathRound to
            // 2 places. Four of these are item-level values, not sums over children.
            pdfCommon.AddToCell(table, "小计", 1, 5, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgf,2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgfHj,2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf,2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(glf,2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(lr,2).ToString()), 1, 1, 2, 5, tableFont);

            //计算未计价材料费
            bool hasZgr = false;
            // This scan covers every child, not just De ones. It exits both loops at the first
            // resource whose summary entry has one of the three listed Bh codes.
            foreach (var deRcj in fbfxQd.Children)
            {
                foreach (var dercj in deRcj.ListRcj)
                {

                    // Unlike the earlier lookup, this one has no Rcjlb filter, so any summary
                    // entry with the same RcjId can match.
                    var rcj = rcjhzMx.FirstOrDefault(p => p.RcjId == dercj.RcjId);
                    if (rcj != null)
                    {
                        if (rcj.Bh == "00010101" || rcj.Bh == "00010102" || rcj.Bh == "00010103")
                        {
                            hasZgr = true;
                            break;
                        }
                    }
                }
                if (hasZgr)
                {
                    break;
                }
            }
            if (hasZgr)
            {
                // When a listed code is found, the label cell shows the item's Zgr string as
                // stored. Otherwise the cell is left blank.
                pdfCommon.AddToCell(table, fbfxQd.DicData["Zgr"], 1, 4, 1, 5, tableFont);
            }
            else
            {
                pdfCommon.AddToCell(table, "", 1, 4, 1, 5, tableFont);
            }
            pdfCommon.AddToCell(table, "未计价材料费", 1, 5, 1, 5, tableFont);
            decimal Wjjclfdj = 0;
            //计算未计价材料费单价
            decimal Wjjclfs = 0;
            // The unit value is the item's Wjjclf divided by its Sl. For example, 150 / 10 prints
            // 15.00, and a zero Sl prints 0.
            Wjjclfdj = Convert.ToDecimal((fbfxQd.DicData["Wjjclf"] == "" ? "0" : fbfxQd.DicData["Wjjclf"]));
            decimal Bqsl = fbfxQd.Sl;
            if (Bqsl != 0)
            {
                Wjjclfs = Wjjclfdj / Bqsl;
            }
            else
            {
                Wjjclfs = 0;
            }
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(Wjjclfs, 2, MidpointRounding.AwayFromZero).ToString()), 1, 5, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "清单全费用综合单价", 1, 9, 1, 5, tableFont);
            // Dj is printed as stored, with no rounding here.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Dj"]), 1, 5, 2, 5, tableFont);
        }

        /// <summary>
        /// 插入材料费明细数据表（省内）
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="pdfCommon"></param>
        /// <param name="table"></param>
        /// <param name="fbfxQd"></param>
        /// <param name="tableFont"></param>
        static void InsertClfMx_YCQFY(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // ToList materialises the resources once, so the row count in size and the rows
            // written come from the same sequence.
            var rcjList = fbfxQd.ListRcj.ToList();
            // size counts the header row, one row per resource and the two closing rows. It is
            // passed to the vertical label cell that opens the block.
            int size = rcjList.Count + 3;

            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", size, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "合价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, 1, 5, tableFont);


            decimal clHj = 0, clzgHj = 0;
            foreach (var rcj in rcjList)
            {

                pdfCommon.AddToCell(table, rcj.Mc, 1, 7, 0, 5, tableFont);
                pdfCommon.AddToCell(table, rcj.Dw, 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj.Sl.ToString()), 1, 1, 2, 5, tableFont);
                // The sums parse ClHj and ClzgHj with Convert.ToDecimal, so "" counts as 0 and any
                // other non-numeric text throws FormatException. The printed cells show the raw
                // strings.
                clHj = clHj + Convert.ToDecimal(rcj.DicData["ClHj"]==""?"0":rcj.DicData["ClHj"]);
                clzgHj = clzgHj + Convert.ToDecimal(rcj.DicData["ClzgHj"] == "" ? "0" : rcj.DicData["ClzgHj"]);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj.DicData["ClDj"]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj.DicData["ClHj"]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj.DicData["ClzgDj"]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj.DicData["ClzgHj"]), 1, 1, 2, 5, tableFont);
            }
            // The per-resource sums cover the whole item. Only the provisional sum is turned into
            // a per-unit value below.
            var qdsl = fbfxQd.Sl;
            var clf = Convert.ToDecimal((fbfxQd.DicData["Clf"] == "" ? "0" : fbfxQd.DicData["Clf"]));
            decimal zgrHj = 0;
            // When Sl is 0, zgrHj is 0 but clzgHj stays undivided, so the provisional cell in the
            // "其他材料费" row prints the negative of the raw sum.
            if (qdsl==0)
            {
                zgrHj = 0;
            }
            else
            {
                // zgrHj is the per-unit provisional sum rounded to 2 places, and clzgHj is then
                // divided without rounding. For example, 100 / 3 gives zgrHj 33.33 and clzgHj
                // 33.333…, so their difference is below one cent.
                zgrHj = Math.Round((clzgHj / qdsl), 2, MidpointRounding.AwayFromZero);
                clzgHj /= qdsl;
            }

            
            pdfCommon.AddToCell(table, "其他材料费", 1, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            // The "其他材料费" amount is Clf minus zgrHj minus clHj. For example, Clf 80, zgrHj 20 and
            // clHj 45 print 15.00.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf - zgrHj - clHj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);

            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgrHj-clzgHj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "材料费小计", 1, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            // The "材料费小计" row prints Clf minus zgrHj in the amount column and zgrHj in the
            // provisional column. With the numbers above that is 60.00 and 20.00.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf - zgrHj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgrHj, 2).ToString()), 1, 1, 2, 5, tableFont);

            //添加一行空行
            pdfCommon.AddCellNoBoard(table, "\n\n", tableFont, 1, colSpan: 15);
        }




        /// <summary>
        /// 插入措施材料费明细数据表（省内）
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="pdfCommon"></param>
        /// <param name="table"></param>
        /// <param name="CsxmQd"></param>
        /// <param name="tableFont"></param>
        static void InsertCsClfMx_YCQFY(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData CsxmQd, Font tableFont)
        {
            //计算清单项目工程量
            decimal qdsl = CsxmQd.Sl;
            // The material total comes from the Clf property, not from DicData.
            decimal clf = CsxmQd.Clf;
            // zyclmxrcj holds one Entity_Zycl per RcjId, and repeat hits add to its dRcjhl. size
            // starts at 3 for the header and the two closing rows and grows by one for each new
            // entry.
            var zyclmxrcj = new List<Entity_Zycl>();
            int size = 3;
            var rcjhzMx = gc.ListRcjhzMx;
            // Only ListQtxmEx entries with DataType Qtxm are searched when a resource has Rcjlb
            // "6".
            var qtList = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Qtxm);
            decimal zgj = 0;
            foreach (var deCs in CsxmQd.Children)
            {
                // zgj adds up the Zgj of every child. After the loop it becomes the per-unit
                // provisional value.
                zgj = zgj + Convert.ToDecimal((deCs.DicData["Zgj"] == "" ? "0" : deCs.DicData["Zgj"]));
                //计算清单工程量
                var cssl = deCs.Sl;
                // cssl is the child's quantity per unit of the item. For example, 50 / 100 gives
                // 0.5, and it is 0 when the item's Sl is 0.
                if (qdsl != 0)
                {
                    cssl = cssl / qdsl;
                }
                else
                {
                    cssl = 0;
                }
                foreach (var dercj in deCs.ListRcj)
                {
                    // A resource counts only when its summary entry has Zyclbz "true" and Rcjlb 2,
                    // 4, 5 or 6.
                    var rcj = rcjhzMx.FirstOrDefault(p => p.RcjId == dercj.RcjId && p.DicData["Zyclbz"] == "true" && (p.Rcjlb == "2" || p.Rcjlb == "4" || p.Rcjlb == "5" || p.Rcjlb == "6"));
                    if (rcj != null)
                    {
                        //判断是否是单排脚手架
                        if (rcj.Rcjlb == "6")
                        {
                            //判断是单排脚手架的材料还是单排脚手架下面的材料
                            QingBiaoData pbrcj = qtList.FirstOrDefault(p => p.RcjId == dercj.RcjId);
                            // When a Qtxm entry has this RcjId, the material is recorded under
                            // that entry's RcjId with its summary entry's name, spec, unit and
                            // price. If that summary entry is missing, nothing is added.
                            if (pbrcj != null)
                            {
                                QingBiaoData zbrcj = rcjhzMx.FirstOrDefault(p => p.RcjId == pbrcj.RcjId);
                                if (zbrcj != null)
                                {
                                    //第一步：首先判断主要材料表是否含有脚手架项目，如果有做如下判断
                                    Entity_Zycl cailiao = zyclmxrcj.Find(x => x.RcjId == pbrcj.RcjId);//判断主材汇总表中时候存在该脚手架的材料
                                    decimal RcjSl = pbrcj.Sl;
                                    if (cailiao != null)
                                    {
                                        // The amount also takes the Qtxm entry's Sl into account.
                                        // For example, 2 × 0.5 × 3 adds 3.
                                        cailiao.dRcjhl += dercj.Sl * cssl * RcjSl;
                                    }
                                    else {
                                        size += 1;
                                        cailiao = new Entity_Zycl();
                                        // The key is stored with ToString, and later Finds compare
                                        // against pbrcj.RcjId.
                                        cailiao.RcjId = pbrcj.RcjId.ToString();
                                        cailiao.dRcjhl = dercj.Sl * cssl * RcjSl;
                                        cailiao.mc = zbrcj.Mc;
                                        cailiao.ggxh = zbrcj.DicData["Gg"];
                                        cailiao.dw = zbrcj.Dw;
                                        // Zgjbz is compared to "true" without regard to case. A
                                        // true flag puts Dj into zgdj, otherwise into dj, and the
                                        // other field keeps whatever value the new object started
                                        // with.
                                        if (zbrcj.DicData["Zgjbz"].ToString().ToLower() == "true")
                                        {
                                            cailiao.zgdj = zbrcj.Dj;
                                        }
                                        else
                                        {
                                            cailiao.dj = zbrcj.Dj;
                                        }
                                        zyclmxrcj.Add(cailiao);
                                    }

                                }
                            } //第二步：计算数量
                            else
                            {
                                // With no Qtxm entry, a category "6" resource is keyed by its own
                                // RcjId and its amount is dercj.Sl × cssl.
                                Entity_Zycl cailiao = zyclmxrcj.Find(x => x.RcjId == dercj.RcjId);//判断主材汇总表中时候存在该脚手架的材料
                                if (cailiao != null)
                                {
                                    cailiao.dRcjhl += dercj.Sl * cssl;
                                }
                                else {
                                    size += 1;
                                    cailiao = new Entity_Zycl();
                                    cailiao.RcjId = dercj.RcjId;
                                    cailiao.dRcjhl = dercj.Sl * cssl;
                                    cailiao.mc = rcj.Mc;
                                    cailiao.ggxh = rcj.DicData["Gg"];
                                    cailiao.dw = rcj.Dw;
                                    if (rcj.DicData["Zgjbz"].ToString().ToLower() == "true")
                                    {
                                        cailiao.zgdj = rcj.Dj;
                                    }
                                    else
                                    {
                                        cailiao.dj = rcj.Dj;
                                    }
                                    zyclmxrcj.Add(cailiao);
                                }
                            }

                        }
                        else
                        {
                            // Categories 2, 4 and 5 follow the same add-or-create rule, keyed by
                            // the resource's own RcjId.
                            Entity_Zycl cailiao = zyclmxrcj.Find(x => x.RcjId == dercj.RcjId);//判断主材汇总表中时候存在该脚手架的材料
                            if (cailiao != null)
                            {
                                cailiao.dRcjhl += dercj.Sl * cssl;
                            }
                            else {
                                size += 1;
                                cailiao = new Entity_Zycl();
                                cailiao.RcjId = dercj.RcjId;
                                cailiao.dRcjhl = dercj.Sl * cssl;
                                cailiao.mc = rcj.Mc;
                                cailiao.ggxh = rcj.DicData["Gg"];
                                cailiao.dw = rcj.Dw;
                                if (rcj.DicData["Zgjbz"].ToString().ToLower() == "true")
                                {
                                    cailiao.zgdj = rcj.Dj;
                                }
                                else
                                {
                                    cailiao.dj = rcj.Dj;
                                }
                                zyclmxrcj.Add(cailiao);
                            }

                        }
                    }
                }


            }
            var rcjList = CsxmQd.ListRcj.ToList();


            // By this point size is 3 plus the number of distinct materials found.
            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", size, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "合价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, 1, 5, tableFont);
            decimal clHj = 0, clzgHj = 0;

            foreach (var rcj in zyclmxrcj)
            {
                // sl is the quantity rounded to 3 places. The totals in this loop and the clHj and
                // clzgHj sums are computed from sl.
                var sl = Math.Round(rcj.dRcjhl, 3, MidpointRounding.AwayFromZero);

                pdfCommon.AddToCell(table, rcj.mc + " " + rcj.ggxh, 1, 7, 0, 5, tableFont);
                pdfCommon.AddToCell(table, rcj.dw, 1, 1, 1, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcj.dRcjhl, 3).ToString()), 1, 1, 2, 5, tableFont);

                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcj.dj, 2).ToString()), 1, 1, 2, 5, tableFont);
                // The total is dj × sl rounded to 2 places. For example, 12.345 × 2.500 = 30.8625
                // prints 30.86.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rcj.dj * sl), 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rcj.zgdj), 2).ToString()), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rcj.zgdj * sl), 2).ToString()), 1, 1, 2, 5, tableFont);

                // The sums add the unrounded products, so they can differ slightly from the sum of
                // the printed totals.
                clHj = clHj + rcj.dj * sl;
                clzgHj = clzgHj + rcj.zgdj * sl;
            }
            var clzgrHj = "";
            if (qdsl==0)
            {
                clzgrHj = 0+"";
            }
            else
            {
                // zgj / qdsl is rounded to 2 places and kept as text, then converted back to
                // decimal as zgr. A zero qdsl gives "0".
                clzgrHj = Math.Round((zgj / qdsl), 2, MidpointRounding.AwayFromZero) + "";
            }
            decimal zgr = Convert.ToDecimal(clzgrHj);
            pdfCommon.AddToCell(table, "其他材料费", 1, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            // The "其他材料费" amount is clf minus zgr minus clHj. For example, clf 90, zgr 10 and clHj
            // 70 print 10.00.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf - zgr - clHj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            // The provisional column shows zgr minus the summed provisional totals.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgr - clzgHj, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "材料费小计", 1, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            // The "材料费小计" row prints clf minus zgr as the amount and zgr as the provisional value.
            // With the numbers above that is 80.00 and 10.00.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf - zgr, 2).ToString()), 1, 1, 2, 5, tableFont);
            pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgr, 2).ToString()), 1, 1, 2, 5, tableFont);

            //添加一行空行
            pdfCommon.AddCellNoBoard(table, "\n\n", tableFont, 1, colSpan: 15);
        }
    }
}
