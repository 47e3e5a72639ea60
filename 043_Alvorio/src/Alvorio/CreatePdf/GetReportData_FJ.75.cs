/*
 * Builds the single summary table of a project cost report from the unit projects whose Zy is
 * "结算". Each such unit adds one row and feeds running totals for labor, material difference, Xrgf
 * and equipment taken from its DicData. Inside each unit, every child adds a cost rolled up from
 * its resource quantities priced against its own ListRcjhzMx, plus three sums picked by Lb from
 * ListQtxmEx. After the loop, fee rows are appended whose order and content depend on
 * xm.Xmxx.DicData["SFXMGC"], with some totals raised by Ztbxx values only when a given DicData key
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 福建造价报告数据组装
    /// </summary>
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Returns a list holding exactly one TableContext; row dictionaries all use the keys Seq,
        /// Mc, Clcj, Rgfhj, Xrgf and Sbf, with empty strings for unused cells.
        /// </summary>
        public static List<TableContext> WriteXmhz_YC(XmData xm, string args1, string args2)
        {
            var listResult = new List<TableContext>();

            #region 1.0 单位工程汇总表
            // The row list, header map and count map are created here because later steps add to
            // them through the getters; the header Mc is the report title built from the project
            // name.
            var pdData = new TableContext();
            pdData.SetRowMaps(new List<Dictionary<string, string>>());
            pdData.SetRowMap(new Dictionary<string, string>());
            pdData.GetRowMap().Add("Mc", "建设工程预算表" + xm.Xmxx.Mc + "（汇总）");
            pdData.SetCountMap(new Dictionary<string, int>());

            Dictionary<string, string> item;
            // Seq numbers unit rows from 1; bf collects rolled-up item costs, while cjf, cglf and
            // clhj collect ListQtxmEx totals by Lb.
            int Seq = 1;
            decimal rgf = 0;
            decimal xrgf = 0;
            decimal clf = 0;
            decimal sbf = 0;
            decimal bf = 0;
            decimal cjf = 0;
            decimal cglf = 0;
            decimal clhj = 0;

            // Units with any other Zy are skipped entirely and contribute to no total.
            var zyList = xm.gGcList.Where(p => p.Zy == "结算");
            foreach (ReportData dw in zyList)//dw--单位工程
            {
                // A null or empty value becomes "0.00", so the amount counts as zero; text that is
                // not a number makes Convert.ToDecimal throw a FormatException.
                var anzhque = Convert.ToDecimal((string.IsNullOrEmpty(dw.DicData["Anzhque"]) ? "0.00" : dw.DicData["Anzhque"]));
                var zczq = Convert.ToDecimal((string.IsNullOrEmpty(dw.DicData["Zczq"]) ? "0.00" : dw.DicData["Zczq"]));
                // The per-unit labor total is the same anzhque + zczq value shown in that unit's
                // Rgfhj cell.
                rgf += anzhque + zczq; //人工费 
                clf += dw.Zzj;  //材料差价
                xrgf += Convert.ToDecimal((string.IsNullOrEmpty(dw.DicData["Xrgf"]) ? "0.00" : dw.DicData["Xrgf"]));
                sbf += Convert.ToDecimal((string.IsNullOrEmpty(dw.DicData["Sbf"]) ? "0.00" : dw.DicData["Sbf"])); //设备费

                //行
                item = new Dictionary<string, string>();
                // Post-increment writes the current number and then advances it, so the first unit
                // row gets "1".
                item.Add("Seq", Seq++.ToString());//序号
                item.Add("Mc", dw.Mc);//工程名称
                item.Add("Clcj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dw.Zzj, 2).ToString()));//材料差价
                item.Add("Rgfhj", WriteCommon.ConvertToJe(WriteCommon.MathRound((anzhque + zczq), 2).ToString()));//人工费合计(技工+雇工)
                // Xrgf and Sbf cells show the raw DicData text without rounding, whereas the
                // summary rows round the summed decimals.
                item.Add("Xrgf", WriteCommon.ConvertToJe(dw.DicData["Xrgf"].ToString()));//详细人工费
                item.Add("Sbf", WriteCommon.ConvertToJe(dw.DicData["Sbf"].ToString()));
                pdData.GetRowMaps().Add(item);

                #region 费用阶段性处理

                #region 根节点建设项目费用

                // Each child contributes in two independent ways: the priced rollup into bf, which
                // needs ListRcjhzMx, and the ListQtxmEx sums, which run even when ListRcjhzMx is
                // null.
                foreach (ReportData fxy in dw.Children)
                {
                    if (fxy.ListRcjhzMx != null)
                    {
                        //按照分部分项 找出来
                        foreach (QingBiaoData dwnode in fxy.ListFbfx.Where(p => p.Bh != "小计" && p.Bh != "" && p.Sjbh == "-1"))
                        {
                            // Only top-level items count here: Bh neither "小计" nor empty, and Sjbh
                            // equal to "-1".
                            var roomNodeQty = dwnode.Sl;
                            var chengben = decimal.Zero;

                            foreach (QingBiaoData child in dwnode.Children)
                            {
                                var childQty = child.Sl;
                                var rate = decimal.Zero;
                                if (roomNodeQty != decimal.Zero)
                                {
                                    // The child's share of one unit of its parent, kept to 6
                                    // decimals; a zero parent quantity leaves the rate at zero
                                    // instead of dividing by zero, so that child adds nothing.
                                    rate = Math.Round(childQty / roomNodeQty, 6, MidpointRounding.AwayFromZero);
                                }

                                var childChengben = decimal.Zero;
                                foreach (var rcj in child.ListRcj)
                                {
                                    // Resources are priced by the first summary entry with the
                                    // same Bh; a resource with no match adds nothing to the cost.
                                    var baseItem = fxy.ListRcjhzMx.FirstOrDefault(p => p.Bh == rcj.Bh);
                                    if (baseItem != null)
                                    {
                                        var rcjQty = rcj.Sl;
                                        var unitPrice = baseItem.Dj;
                                        // Each price × quantity is rounded to 6 decimals before
                                        // summing, and the sum is rounded to 2 decimals just
                                        // below.
                                        childChengben = childChengben + Math.Round(unitPrice * rcjQty, 6, MidpointRounding.AwayFromZero);
                                    }
                                }
                                childChengben = Math.Round(childChengben, 2, MidpointRounding.AwayFromZero);

                                // Example: parent Sl 10, child Sl 25 gives rate 2.5; one resource
                                // at price 3.333 × qty 3 = 9.999 rounds to 10.00, so this child
                                // adds 25.00 to the parent's per-unit cost.
                                chengben = chengben + Math.Round(childChengben * rate, 2, MidpointRounding.AwayFromZero);
                            }

                            // Continuing the example, a per-unit cost of 25.00 times parent
                            // quantity 10 adds 250.00 to bf.
                            bf = bf + Math.Round(chengben * roomNodeQty, 2, MidpointRounding.AwayFromZero);
                        }

                        //分部分项中的措施项目
                        //按照分部分项 找出来
                        foreach (QingBiaoData dwnode in fxy.ListCsxm.Where(p => p.Bh != "小计" && p.Bh != ""))
                        {
                            // The same rollup is repeated for ListCsxm items, filtered only on Bh
                            // with no Sjbh condition, and added into the same bf total.
                            var roomNodeQty = dwnode.Sl;
                            var chengben = decimal.Zero;

                            foreach (QingBiaoData child in dwnode.Children)
                            {
                                var childQty = child.Sl;
                                var rate = decimal.Zero;
                                if (roomNodeQty != decimal.Zero)
                                {
                                    rate = Math.Round(childQty / roomNodeQty, 6, MidpointRounding.AwayFromZero);
                                }

                                var childChengben = decimal.Zero;
                                foreach (var rcj in child.ListRcj)
                                {
                                    var baseItem = fxy.ListRcjhzMx.FirstOrDefault(p => p.Bh == rcj.Bh);
                                    if (baseItem != null)
                                    {
                                        var rcjQty = rcj.Sl;
                                        var unitPrice = baseItem.Dj;
                                        childChengben = childChengben + Math.Round(unitPrice * rcjQty, 6, MidpointRounding.AwayFromZero);
                                    }
                                }
                                childChengben = Math.Round(childChengben, 2, MidpointRounding.AwayFromZero);

                                chengben = chengben + Math.Round(childChengben * rate, 2, MidpointRounding.AwayFromZero);
                            }

                            bf = bf + Math.Round(chengben * roomNodeQty, 2, MidpointRounding.AwayFromZero);
                        }
                    }

                    // Only entries with this Faxb code are read; Lb "间接费" goes to cjf, "0" to
                    // cglf, "措施费" to clhj, and any other Lb is ignored.
                    foreach (QingBiaoData csxm in fxy.ListQtxmEx.Where(p => p.Faxb == "doclib85459219"))
                    {
                        if (csxm.Lb == "间接费")
                        {
                            cjf = cjf + csxm.Hj;
                        }
                        else if (csxm.Lb == "0")
                        {
                            cglf = cglf + csxm.Hj;
                        }
                        else if (csxm.Lb == "措施费")
                        {
                            clhj = clhj + csxm.Hj;
                        }
                    }
                }


                #endregion

                #endregion
            }

            //行 工程项目总价表
            if (xm.Xmxx.DicData["SFXMGC"] == "0")
            {
                // When SFXMGC is "0", the combined totals row follows the unit rows directly with
                // an empty Seq; otherwise it is written last.
                item = new Dictionary<string, string>();
                item.Add("Seq", "");//序号
                item.Add("Mc", "综合");//工程名称
                item.Add("Clcj", WriteCommon.ConvertToJe(WriteCommon.MathRound(clf, 2).ToString()));//材料差价
                item.Add("Rgfhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(rgf, 2).ToString()));//人工费小计
                item.Add("Xrgf", WriteCommon.ConvertToJe(WriteCommon.MathRound(xrgf, 2).ToString()));
                item.Add("Sbf", WriteCommon.ConvertToJe(WriteCommon.MathRound(sbf, 2).ToString()));
                pdData.GetRowMaps().Add(item);
            }

            //行 建设项目总价表
            item = new Dictionary<string, string>();
            // This row carries only a label; every amount cell is empty.
            item.Add("Seq", "");//序号
            item.Add("Mc", "分部分项工程费");//工程名称
            item.Add("Clcj", "");
            item.Add("Rgfhj", "");
            item.Add("Xrgf", "");
            item.Add("Sbf", "");
            pdData.GetRowMaps().Add(item);
            //--措施
            item = new Dictionary<string, string>();
            item.Add("Seq", "");//序号
            // The line breaks between characters stack the label vertically inside the cell.
            item.Add("Mc", "  其\r\n  中\r\n  措\r\n  施\r\n  费");//工程名称
            // Only the presence of the "Whf" key is checked, not its value; when present,
            // Ztbxx.Rgf is added to cjf before it is printed.
            cjf += xm.Ztbxx.DicData.ContainsKey("Whf") ? xm.Ztbxx.Rgf : decimal.Zero; //初始化校准参数
            item.Add("Clcj", WriteCommon.ConvertToJe(WriteCommon.MathRound(cjf, 2).ToString()));
            item.Add("Rgfhj", "");
            item.Add("Xrgf", "");
            item.Add("Sbf", "");
            pdData.GetRowMaps().Add(item);

            //--总价措施
            var jcf = xm.Ztbxx.DicData.ContainsKey("Tdf") ? xm.Ztbxx.Sbf : decimal.Zero;            
            item = new Dictionary<string, string>();
            item.Add("Seq", "");//序号
            item.Add("Mc", "其\r\n中\r\n总\r\n价\r\n措\r\n施\r\n费");//工程名称
            // The printed value is cglf (plus Ztbxx.Clf if "Cqf" exists) minus bf minus jcf
            // (Ztbxx.Sbf if "Tdf" exists); for example 1000 − 250 − 100 gives 650.00.
            cglf += xm.Ztbxx.DicData.ContainsKey("Cqf") ? xm.Ztbxx.Clf : decimal.Zero; //初始化校准参数
            item.Add("Clcj", WriteCommon.ConvertToJe(WriteCommon.MathRound(cglf - bf - jcf, 2).ToString()));
            item.Add("Rgfhj", "");
            item.Add("Xrgf", "");
            item.Add("Sbf", "");
            pdData.GetRowMaps().Add(item);


            //行
            if (xm.Xmxx.DicData["SFXMGC"] == "0")
            {
                // Both branches add Ztbxx.Jxf to clhj when the "Jxf" key exists, before the
                // independent-fee row prints it.
                clhj += xm.Ztbxx.DicData.ContainsKey("Jxf") ? xm.Ztbxx.Jxf : decimal.Zero; //初始化校准参数   间接费

                item = new Dictionary<string, string>();
                item.Add("Seq", "");
                item.Add("Mc", "工程建设其\r\n他费（独立费）");
                item.Add("Clcj", WriteCommon.ConvertToJe(WriteCommon.MathRound(clhj, 2).ToString()));//清标-其他项目
                item.Add("Rgfhj", "");
                item.Add("Xrgf", "");
                item.Add("Sbf", "");
                pdData.GetRowMaps().Add(item);

                item = new Dictionary<string, string>();
                item.Add("Seq", "");
                item.Add("Mc", "其中：专项施工措施费");
                // The "Zxzf" text is formatted as read, without rounding, and the indexer requires
                // the key to be present.
                item.Add("Clcj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Zxzf"]));
                item.Add("Rgfhj", "");
                item.Add("Xrgf", "");
                item.Add("Sbf", "");
                pdData.GetRowMaps().Add(item);

                item = new Dictionary<string, string>();
                item.Add("Seq", "");
                item.Add("Mc", "分部分项工程费");
                // bf is the total of both rollups over every child of every qualifying unit.
                item.Add("Clcj", WriteCommon.ConvertToJe(WriteCommon.MathRound(bf, 2).ToString()));//清标-分部分项工程费
                item.Add("Rgfhj", "");
                item.Add("Xrgf", "");
                item.Add("Sbf", "");
                pdData.GetRowMaps().Add(item);

                item = new Dictionary<string, string>();
                item.Add("Seq", "");
                item.Add("Mc", "措施费");
                // Ztbxx.Sbf is formatted from its full decimal value without rounding.
                item.Add("Clcj", WriteCommon.ConvertToJe(xm.Ztbxx.Sbf.ToString()));
                item.Add("Rgfhj", "");
                item.Add("Xrgf", "");
                item.Add("Sbf", "");
                pdData.GetRowMaps().Add(item);

                item = new Dictionary<string, string>();
                item.Add("Seq", "");
                item.Add("Mc", "示范县民防预估价");
                // "Hamfyg" is likewise read by indexer and shown without rounding.
                item.Add("Clcj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Hamfyg"].ToString()));//直接取送审数据
                item.Add("Rgfhj", "");
                item.Add("Xrgf", "");
                item.Add("Sbf", "");
                pdData.GetRowMaps().Add(item);
            }
            else
            {
                // This branch prints the independent fee, measure fee and item cost rows in the
                // same order as above but omits the special measure and estimate rows.
                clhj += xm.Ztbxx.DicData.ContainsKey("Jxf") ? xm.Ztbxx.Jxf : decimal.Zero; //初始化校准参数   间接费

                item = new Dictionary<string, string>();
                item.Add("Seq", "");
                item.Add("Mc", "工程建设其\r\n他费（独立费）");
                item.Add("Clcj", WriteCommon.ConvertToJe(WriteCommon.MathRound(clhj, 2).ToString()));//清标-其他项目
                item.Add("Rgfhj", "");
                item.Add("Xrgf", "");
                item.Add("Sbf", "");
                pdData.GetRowMaps().Add(item);

                item = new Dictionary<string, string>();
                item.Add("Seq", "");
                item.Add("Mc", "措施费");
                item.Add("Clcj", WriteCommon.ConvertToJe(xm.Ztbxx.Sbf.ToString()));
                item.Add("Rgfhj", "");
                item.Add("Xrgf", "");
                item.Add("Sbf", "");
                pdData.GetRowMaps().Add(item);

                item = new Dictionary<string, string>();
                item.Add("Seq", "");
                item.Add("Mc", "分部分项工程费");
                item.Add("Clcj", WriteCommon.ConvertToJe(WriteCommon.MathRound(bf, 2).ToString()));//清标-分部分项工程费
                item.Add("Rgfhj", "");
                item.Add("Xrgf", "");
                item.Add("Sbf", "");
                pdData.GetRowMaps().Add(item);

                item = new Dictionary<string, string>();
                // Here the totals row closes the table, and Seq also holds "综合" rather than a
                // number.
                item.Add("Seq", "综合");
                item.Add("Mc", "综合");
                item.Add("Clcj", WriteCommon.ConvertToJe(WriteCommon.MathRound(clf, 2).ToString()));//材料差价
                item.Add("Rgfhj", WriteCommon.ConvertToJe(WriteCommon.MathRound(rgf, 2).ToString()));//人工费小计
                item.Add("Xrgf", WriteCommon.ConvertToJe(WriteCommon.MathRound(xrgf, 2).ToString()));
                item.Add("Sbf", WriteCommon.ConvertToJe(WriteCommon.MathRound(sbf, 2).ToString()));
                pdData.GetRowMaps().Add(item);

                // The count map gets "综合" = 1 only in this branch; the ContainsKey check keeps Add
                // from throwing on a duplicate key.
                if (!pdData.GetCountMap().ContainsKey("综合"))
                {
                    pdData.GetCountMap().Add("综合", 1);
                }
            }


            // All rows live in this one table, so the returned list always has a single element.
            listResult.Add(pdData);
            #endregion

            return listResult;
        }
    }
}
