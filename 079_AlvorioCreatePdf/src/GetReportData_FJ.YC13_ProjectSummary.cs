/*
 * Builds the data for a project-level investment estimate summary table (GCKZ-JSXMTZGSHZ1-3) as a
 * single ReportData whose ListDicData rows all use the keys Xh, Mc, Hj, Zgj, Aqwmf and Gf.
 * WriteXmhz_YC13 walks the units in xm.gGcList with Lb 2, adds one row per unit and keeps project
 * totals. Inside each unit it walks the children to work out a category "4" resource amount from
 * the division and measure sections, and it sums the other-item fee lines by their Lb code. After
 * the loop it appends a heading row and fee rows, adding the matching Ztbxx amounts. The Jjms
 * value in xm.Xmxx.DicData picks which rows appear and whether the total row comes before or after
 * them.
 */
using DataBaseInterFace.BLL;

using DataBaseInterFace.DAL;

using DataBaseInterFace.Model;

using System;

using System.Collections.Generic;

using System.Linq;



using System.Reflection;

using System.Reflection.Emit;



namespace Alvorio.CreatePdf

{
    /// <summary>

    /// 数据处理类

    /// </summary>

    [Obfuscation(Exclude = true)]

    internal partial class GetReportData_FJ

    {   

        /// <summary>

        /// 建设项目投资估算汇总表GCKZ-JSXMTZGSHZ1-3

        /// </summary>

        public static List<ReportData> WriteXmhz_YC13(XmData xm,string args1,string args2)

        {

            // The method returns a list holding exactly one ReportData.
            List<ReportData> datas = new List<ReportData>();

            ReportData data = new ReportData();

            data.ListDicData = new List<Dictionary<string, string>>();

            data.DicData = new Dictionary<string, string>();

            // DicData holds only this header entry: the project name after its label.
            data.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);

            //汇总数据分类

            data.ListData_Dic = new Dictionary<string, int>();

            // dic is given a fresh dictionary before every row, so each row added to ListDicData
            // is a separate object.
            Dictionary<string, string> dic = new Dictionary<string, string>();



            // Running sequence number for the unit rows only; the later fee and total rows set Xh
            // to blank or to a label.
            int i = 1;

            // gczj sums the units' Zzj and gczg sums their Clzg plus Zygczg; both appear only in
            // the total row.
            decimal gczj = 0, gczg = 0;

            decimal aqwmf = 0;

            decimal gf = 0;

            decimal clTotal = 0;

            // Category "4" resource amount gathered from every section pass below; it is shown as
            // the main-material row and subtracted from the material row.
            decimal zczj = 0;

            // The labour, material and machine totals start from the other-item lines whose Lb is
            // "1", "2" or "3", and the matching Ztbxx amount is added later.
            decimal RgfTotal = 0;

            decimal jxzlTotal = 0;



            //工程量清单

            foreach (Dwgc dw in xm.gGcList.Where(s => s.Lb == 2))
            {

                //最高限价

                decimal clzg = Convert.ToDecimal(dw.DicData["Clzg"] == "" ? "0" : dw.DicData["Clzg"]);

                // An empty string counts as zero; any other non-numeric text makes
                // Convert.ToDecimal throw a FormatException.
                decimal zygczg = Convert.ToDecimal(dw.DicData["Zygczg"] == "" ? "0" : dw.DicData["Zygczg"]);

                // The unit's cap is the sum of the two parsed values, e.g. Clzg 1000 and Zygczg
                // 250.5 add 1250.5 to gczg.
                gczg = gczg + clzg + zygczg;

                //清单造价

                gczj += dw.Zzj;

                aqwmf += Convert.ToDecimal(dw.DicData["Aqwmf"] == "" ? "0" : dw.DicData["Aqwmf"]); //安全文明费

                gf += Convert.ToDecimal(dw.DicData["Gf"] == "" ? "0" : dw.DicData["Gf"]);  //规费

                dic = new Dictionary<string, string>();

                dic.Add("Xh", i++.ToString());

                dic.Add("Mc", dw.Mc);

                // Hj is the unit's Zzj rounded to two places, while Aqwmf and Gf below pass the
                // raw stored strings to ConvertToJe without parsing or rounding.
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dw.Zzj, 2).ToString()));

                dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound((clzg + zygczg), 2).ToString()));

                dic.Add("Aqwmf", WriteCommon.ConvertToJe(dw.DicData["Aqwmf"].ToString()));

                dic.Add("Gf", WriteCommon.ConvertToJe(dw.DicData["Gf"].ToString()));

                data.ListDicData.Add(dic);



                // The unit's children supply the main-material and fee-line figures; their own Zzj
                // is not summed here.
                foreach (Dwgc dw2 in dw.Children)

                {

                    var jhList = dw2.ListRcjhzMx;

                    // Without a resource summary list no category "4" price can be looked up, so
                    // both section passes are skipped for this child, but its fee lines are still
                    // summed.
                    if (jhList != null)

                    {

                        //人材机分类

                        foreach (var f in dw2.ListFbfx.Where(p => p.DataType == EnumDataType.FenBu))

                        {

                            // znum is the section quantity; each direct child's share of it
                            // becomes a ratio, and the per-unit amount built from those shares is
                            // scaled back by znum.
                            decimal znum = f.Sl;

                            decimal fblrj = 0;

                            foreach (var r in f.Children) //分部直属
                            {

                                decimal num = r.Sl;

                                decimal bl = 0;

                                if (znum != 0)

                                {

                                    // The ratio is kept to six places; when the section quantity
                                    // is zero, bl stays 0 and that section adds nothing.
                                    bl = Math.Round(num / znum, 6, MidpointRounding.AwayFromZero);

                                }

                                decimal jhbhsCur = 0;

                                foreach (var nodeCl in r.ListRcj)

                                {

                                    // Only summary entries with the same RcjId and category "4"
                                    // price this resource; the first match is used, and resources
                                    // with no match are ignored.
                                    var cljh = jhList.Where(p => p.RcjId == nodeCl.RcjId && p.Rcjlb == "4").FirstOrDefault();

                                    if (cljh != null)

                                    {

                                        decimal cl = nodeCl.Sl;

                                        decimal dj = cljh.Dj;

                                        // Each price-times-quantity product is rounded to six
                                        // places before it is summed, and the sum is then rounded
                                        // to two places.
                                        jhbhsCur += Math.Round(dj * cl, 6, MidpointRounding.AwayFromZero);

                                    }

                                }

                                jhbhsCur = Math.Round(jhbhsCur, 2, MidpointRounding.AwayFromZero);

                                // Example: znum 10 and r.Sl 5 give bl 0.5; one matched entry with
                                // Dj 12.5 and nodeCl.Sl 2 gives jhbhsCur 25.00, so fblrj gains
                                // 12.50, and the section step then adds 12.50 × 10 = 125.00 to
                                // zczj.
                                fblrj += Math.Round(jhbhsCur * bl, 2, MidpointRounding.AwayFromZero);

                            }

                            // Because each stage is rounded, the result can differ by a few cents
                            // from a direct sum of price times quantity.
                            zczj += Math.Round(fblrj * znum, 2, MidpointRounding.AwayFromZero);

                        }

                        //措施项目人材机分类

                        foreach (var f in dw2.ListCsxm.Where(p => p.DataType == EnumDataType.FenBu))
                        {

                            // The same calculation as the division pass, applied to the
                            // measure-item sections and added to the same zczj.
                            decimal znum = f.Sl;

                            decimal zjhBhs = 0;

                            foreach (var r in f.Children) //分部直属
                            {

                                decimal num = r.Sl;

                                decimal bl = 0;

                                if (znum != 0)

                                {

                                    bl = Math.Round(num / znum, 6, MidpointRounding.AwayFromZero);

                                }

                                decimal jhbhsCur = 0;

                                foreach (var nodeCl in r.ListRcj)

                                {

                                    var cljh = jhList.Where(p => p.RcjId == nodeCl.RcjId && p.Rcjlb == "4").FirstOrDefault();

                                    if (cljh != null)

                                    {

                                        decimal cl = nodeCl.Sl;

                                        decimal dj = cljh.Dj;

                                        jhbhsCur += Math.Round(dj * cl, 6, MidpointRounding.AwayFromZero);

                                    }

                                }

                                jhbhsCur = Math.Round(jhbhsCur, 2, MidpointRounding.AwayFromZero);

                                zjhBhs += Math.Round(jhbhsCur * bl, 2, MidpointRounding.AwayFromZero);

                            }

                            zczj += Math.Round(zjhBhs * znum, 2, MidpointRounding.AwayFromZero);

                        }

                    }



                    //费用行

                    foreach (var f in dw2.ListQtxmEx.Where(p => p.DataType == EnumDataType.单位工程_其他项目))

                    {



                        // Only fee lines of the 单位工程_其他项目 type count, and a line whose Lb is not
                        // "1", "2" or "3" is skipped.
                        if (f.Lb == "1") RgfTotal += f.Hj;

                        else if (f.Lb == "2") clTotal += f.Hj;

                        else if (f.Lb == "3") jxzlTotal += f.Hj;



                    }

                }

            }



            // With Jjms "2" the total row comes right after the unit rows; any other value puts it
            // at the end instead.
            if (xm.Xmxx.DicData["Jjms"] == "2")

            {

                //合计

                dic = new Dictionary<string, string>();

                dic.Add("Xh", "");

                dic.Add("Mc", "合计");

                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(gczj, 2).ToString()));

                dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(gczg, 2).ToString()));

                dic.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmf, 2).ToString()));

                dic.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(gf, 2).ToString()));

                data.ListDicData.Add(dic);

            }



            //费用项目

            dic = new Dictionary<string, string>();

            dic.Add("Xh", "");

            // Heading row with every amount column blank, placed between the unit rows and the fee
            // rows.
            dic.Add("Mc", "建设项目数据：");

            dic.Add("Hj", "");

            dic.Add("Zgj", "");

            dic.Add("Aqwmf", "");

            dic.Add("Gf", "");

            data.ListDicData.Add(dic);



            //人工费

            RgfTotal += xm.Ztbxx.DicData.ContainsKey("Rgf") ? xm.Ztbxx.Rgf : 0;

            // The Ztbxx labour amount is added only when Ztbxx.DicData has an "Rgf" key; otherwise
            // the total is just the fee-line sum.
            dic = new Dictionary<string, string>();

            dic.Add("Xh", "");

            dic.Add("Mc", "人工费");

            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(RgfTotal,2).ToString()));

            dic.Add("Zgj", "");

            dic.Add("Aqwmf", "");

            dic.Add("Gf", "");

            data.ListDicData.Add(dic);



            //材料费

            clTotal += xm.Ztbxx.DicData.ContainsKey("Clf") ? xm.Ztbxx.Clf : 0;

            dic = new Dictionary<string, string>();

            dic.Add("Xh", "");

            dic.Add("Mc", "材料费");

            // sb is zero unless Ztbxx.DicData has an "Sbf" key.
            decimal sb = xm.Ztbxx.DicData.ContainsKey("Sbf") ? xm.Ztbxx.Sbf : 0;

            // The material shown leaves out main material and equipment: e.g. clTotal 5000, zczj
            // 1200 and sb 800 give 3000.00.
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(clTotal-zczj - sb, 2).ToString()));

            dic.Add("Zgj", "");

            dic.Add("Aqwmf", "");

            dic.Add("Gf", "");

            data.ListDicData.Add(dic);



            // Both branches add Ztbxx.Jxf to jxzlTotal in the same way; they differ in labels, in
            // which rows appear and in their order.
            if (xm.Xmxx.DicData["Jjms"] == "2")

            {

                //施工机具使用费

                jxzlTotal += xm.Ztbxx.DicData.ContainsKey("Jxf") ? xm.Ztbxx.Jxf : 0;

                dic = new Dictionary<string, string>();

                dic.Add("Xh", "");

                dic.Add("Mc", "施工机具使用费");

                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jxzlTotal, 2).ToString()));

                dic.Add("Zgj", "");

                dic.Add("Aqwmf", "");

                dic.Add("Gf", "");

                data.ListDicData.Add(dic);



                //费用

                dic = new Dictionary<string, string>();

                dic.Add("Xh", "");

                dic.Add("Mc", "费用");

                // Unlike the summed rows, Fy and the tax amount below are formatted from stored
                // strings without MathRound.
                dic.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Fy"]));

                dic.Add("Zgj", "");

                dic.Add("Aqwmf", "");

                dic.Add("Gf", "");

                data.ListDicData.Add(dic);

                
                
                //主材费

                dic = new Dictionary<string, string>();

                dic.Add("Xh", "");

                dic.Add("Mc", "主材费");

                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zczj, 2).ToString()));

                dic.Add("Zgj", "");

                dic.Add("Aqwmf", "");

                dic.Add("Gf", "");

                data.ListDicData.Add(dic);


                //设备费

                dic = new Dictionary<string, string>();

                dic.Add("Xh", "");

                dic.Add("Mc", "设备费");

                // The equipment row prints Ztbxx.Sbf directly, not the key-checked sb used in the
                // material row.
                dic.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.Sbf.ToString()));

                dic.Add("Zgj", "");

                dic.Add("Aqwmf", "");

                dic.Add("Gf", "");

                data.ListDicData.Add(dic);



                //增值税

                dic = new Dictionary<string, string>();

                dic.Add("Xh", "");

                dic.Add("Mc", "增值税");

                dic.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Sj"].ToString()));

                dic.Add("Zgj", "");

                dic.Add("Aqwmf", "");

                dic.Add("Gf", "");

                data.ListDicData.Add(dic);


            }
            else

            {

                //机械费

                jxzlTotal += xm.Ztbxx.DicData.ContainsKey("Jxf") ? xm.Ztbxx.Jxf : 0;

                // In this branch the machine row is labelled 机械费, and equipment comes before main
                // material.
                dic = new Dictionary<string, string>();

                dic.Add("Xh", "");

                dic.Add("Mc", "机械费");

                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jxzlTotal, 2).ToString()));

                dic.Add("Zgj", "");

                dic.Add("Aqwmf", "");

                dic.Add("Gf", "");

                data.ListDicData.Add(dic);



                //设备费

                dic = new Dictionary<string, string>();

                dic.Add("Xh", "");

                dic.Add("Mc", "设备费");

                dic.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.Sbf.ToString()));

                dic.Add("Zgj", "");

                dic.Add("Aqwmf", "");

                dic.Add("Gf", "");

                data.ListDicData.Add(dic);



                //主材费

                dic = new Dictionary<string, string>();

                dic.Add("Xh", "");

                dic.Add("Mc", "主材费");

                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zczj, 2).ToString()));

                dic.Add("Zgj", "");

                dic.Add("Aqwmf", "");

                dic.Add("Gf", "");

                data.ListDicData.Add(dic);

                

                //合计

                dic = new Dictionary<string, string>();

                // Here Xh also holds the label, unlike the Jjms "2" total row, whose Xh is blank.
                dic.Add("Xh", "合计");

                dic.Add("Mc", "合计");

                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(gczj, 2).ToString()));

                dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(gczg, 2).ToString()));

                dic.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmf, 2).ToString()));

                dic.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(gf, 2).ToString()));

                data.ListDicData.Add(dic);



                // Records the total-row marker in ListData_Dic with value 1, and only in this
                // branch; on the Jjms "2" path ListData_Dic stays empty.
                if (!data.ListData_Dic.ContainsKey("合计"))

                {

                    data.ListData_Dic.Add("合计", 1);

                }

            }

            datas.Add(data);

            return datas;

        }

    }

}
