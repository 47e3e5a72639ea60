/*
 * Builds the data for one project summary page as a single ReportData. Its DicData holds the
 * project name, and its ListDicData holds table rows keyed Xh, Mc, Hj, Zgj, Aqwmf and Gf. The
 * method walks the project's gGcList entries with Lb 2, emits one numbered row for each, and keeps
 * running totals. It then goes into each entry's children to build zcf from priced items and to
 * sum ListQtxmEx item amounts by Lb. The closing rows combine those sums with Ztbxx values, and
 * the Jjms value decides which rows appear and in what order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Alvorio.CreatePdf;
using System.Reflection;
using DataBaseInterFace.Model;



namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 该类用于获取所报表所需的数据
    /// </summary>
    [Obfuscation]
    partial class GetReportData_FJ
    {

        /// <summary>
        ///预（结）算书 (扉面部分)
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="args1"></param>
        /// <param name="args2"></param>
        /// <returns></returns>
        public static List<ReportData> WriteXmhz_YC(XmData xm, string args1, string args2)
        {
            // The result list gets exactly one element, so callers receive the page data as a
            // one-item list.
            List<ReportData> xxzh = new List<ReportData>();
            ReportData reportDataMl = new ReportData();
            reportDataMl.ListDicData = new List<Dictionary<string, string>>();
            reportDataMl.DicData = new Dictionary<string, string>();
            
            // The two trailing newlines are part of the stored value and are rendered after the
            // name.
            reportDataMl.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc + "\n\n");


            // Only the "合计" key is ever added, and only in the branch where Jjms is not "2", so in
            // the "2" case this dictionary stays empty.
            reportDataMl.ListData_Dic = new Dictionary<string, int>();
            Dictionary<string, string> dic = new Dictionary<string, string>();

            // zzj, zczzj, aqwmf and gf feed the total row. zcf, rgf, clf and jxf feed the rows
            // that follow the heading row.
            int xh = 1;
            decimal zzj = 0;
            decimal zczzj = 0;
            decimal aqwmf = 0;
            decimal gf = 0;
            decimal zcf = 0;
            decimal rgf = 0;
            decimal clf = 0;
            decimal jxf = 0;
            // Only entries with Lb equal to 2 are summarized, and all other entries contribute
            // nothing to any total.
            foreach (var dwgc in xm.gGcList.Where(s=>s.Lb== 2))
            {
                // An empty string is treated as zero before conversion. A missing key throws, so
                // Clzg, Zygczg, Aqwmf and Gf must exist on every entry, and non-numeric text makes
                // Convert.ToDecimal throw FormatException.
                decimal clzg = Convert.ToDecimal(dwgc.DicData["Clzg"] == "" ? "0" : dwgc.DicData["Clzg"]);
                decimal zyczg = Convert.ToDecimal(dwgc.DicData["Zygczg"] == "" ? "0" : dwgc.DicData["Zygczg"]);
                zczzj += clzg + zyczg;
                zzj += dwgc.Zzj;
                aqwmf += Convert.ToDecimal(dwgc.DicData["Aqwmf"] == "" ? "0" : dwgc.DicData["Aqwmf"]);
                gf += Convert.ToDecimal(dwgc.DicData["Gf"] == "" ? "0" : dwgc.DicData["Gf"]);
                dic = new Dictionary<string, string>();
                // Xh is post-incremented, so rows are numbered 1, 2, 3 in iteration order.
                dic.Add("Xh", (xh++).ToString());
                dic.Add("Mc", dwgc.Mc);
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dwgc.Zzj, 2).ToString()));
                // Zgj shows the same sum that is added to zczzj, rounded to 2 places for display.
                dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(clzg + zyczg, 2).ToString()));
                // These two cells format the stored text as it is, without rounding.
                dic.Add("Aqwmf", WriteCommon.ConvertToJe(dwgc.DicData["Aqwmf"].ToString()));
                dic.Add("Gf", WriteCommon.ConvertToJe(dwgc.DicData["Gf"].ToString()));
                reportDataMl.ListDicData.Add(dic);

              
 
                // A child adds to zcf only when ListRcjhzMx is non-null, because that list is the
                // price lookup. The ListQtxmEx sums below run either way.
                foreach (var dwsh in dwgc.Children)
                {
                    List<QingBiaoData> shList = dwsh.ListRcjhzMx;
                    if (shList != null)
                    {
                        //分部分项
                        foreach (var cs in dwsh.ListFbfx.Where(o => o.DataType == EnumDataType.FenBu))
                        {
                            var csQdGcl = cs.Sl;
                            var csHj = 0m;
                            foreach (QingBiaoData ssfy in cs.Children)
                            {
                                var ssfyGcl = ssfy.Sl;
                                var csShglfm = 0m;
                                // A zero parent quantity leaves the ratio at 0 and avoids dividing
                                // by zero, so that parent adds nothing to zcf.
                                if (csQdGcl != 0m)
                                {
                                    csShglfm = Math.Round(ssfyGcl / csQdGcl, 6, MidpointRounding.AwayFromZero);
                                }
                                var gcFbfx = 0m;
                                foreach (var nodeCl in ssfy.ListRcj)
                                {
                                    
                                    // Prices are matched on RcjId with Rcjlb "4", and the first
                                    // match wins. Items with no match add nothing. The list is
                                    // scanned once per item.
                                    var shDj = shList.Where(p => p.RcjId == nodeCl.RcjId && p.Rcjlb == "4").FirstOrDefault();
                                    if (shDj != null)
                                    {
                                        var clGcls = nodeCl.Sl;
                                        var shDf = shDj.Dj;
                                        gcFbfx = gcFbfx + Math.Round((shDf * clGcls), 6, MidpointRounding.AwayFromZero);

                                    }
                                }
                                // Rounding happens at each level: 6 places per product, 2 per
                                // child sum, 2 per child share and 2 per parent. Merging or
                                // reordering these steps could shift the totals by cents.
                                gcFbfx = Math.Round(gcFbfx,2,MidpointRounding.AwayFromZero);
                                csHj =  csHj + Math.Round((gcFbfx*csShglfm), 2, MidpointRounding.AwayFromZero);
                            }
                            zcf += Math.Round((csHj * csQdGcl), 2, MidpointRounding.AwayFromZero);
                        }



                        //措施项目费
                        foreach (var cs in dwsh.ListCsxm.Where(o => o.DataType == EnumDataType.FenBu))
                        {
                            var csQdGcl = cs.Sl;
                            var csHj = 0m;
                            foreach (QingBiaoData ssfy in cs.Children)
                            {
                                var ssfyGcl = ssfy.Sl;
                                var csShglfm = 0m;
                                if (csQdGcl != 0m)
                                {
                                    csShglfm = Math.Round(ssfyGcl / csQdGcl, 6, MidpointRounding.AwayFromZero);
                                }
                                var gcFbfx = 0m;
                                foreach (var nodeCl in ssfy.ListRcj)
                                {

                                    var shDj = shList.Where(p => p.RcjId == nodeCl.RcjId && p.Rcjlb == "4").FirstOrDefault();
                                    if (shDj != null)
                                    {
                                        var clGcls = nodeCl.Sl;
                                        var shDf = shDj.Dj;
                                        gcFbfx = gcFbfx + Math.Round((shDf * clGcls), 6, MidpointRounding.AwayFromZero);

                                    }
                                }
                                gcFbfx = Math.Round(gcFbfx, 2, MidpointRounding.AwayFromZero);
                                csHj = csHj + Math.Round((gcFbfx * csShglfm), 2, MidpointRounding.AwayFromZero);
                            }
                            zcf += Math.Round((csHj * csQdGcl), 2, MidpointRounding.AwayFromZero);
                        }
                    }

                    //加载未计价主材费
                    foreach (var nodeCl in dwsh.ListQtxmEx.Where(o => o.DataType == EnumDataType.货品))
                    {
                        if (nodeCl.Lb == "1")
                        {
                            rgf = rgf + nodeCl.Hj;
                        }
                        else if (nodeCl.Lb == "2")
                        {
                            clf = clf + nodeCl.Hj;
                        }
                        else if (nodeCl.Lb == "3")
                        {
                            jxf = jxf + nodeCl.Hj;
                        }

                    }
                }
            }
          
            // Jjms must exist in Xmxx.DicData. When it is "2", the total row comes before the
            // detail rows; otherwise it is appended last.
            if (xm.Xmxx.DicData["Jjms"] == "2")
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "合计");
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zzj, 2).ToString()));
                dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zczzj, 2).ToString()));
                dic.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmf, 2).ToString()));
                dic.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(gf, 2).ToString()));
                reportDataMl.ListDicData.Add(dic);
            }

            // This heading row fills only Mc. Empty strings keep all six keys present in every
            // row.
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Mc", "建设项目数据：");
            dic.Add("Hj", "");
            dic.Add("Zgj", "");
            dic.Add("Aqwmf", "");
            dic.Add("Gf", "");
            reportDataMl.ListDicData.Add(dic);

            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Mc", "人工费");
            // A Ztbxx amount is added only when its key exists in Ztbxx.DicData, yet the value is
            // read from the typed property rather than from the dictionary.
            rgf = rgf + (xm.Ztbxx.DicData.ContainsKey("Rgf") ? xm.Ztbxx.Rgf : 0);
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(rgf, 2).ToString()));
            dic.Add("Zgj", "");
            dic.Add("Aqwmf", "");
            dic.Add("Gf", "");
            reportDataMl.ListDicData.Add(dic);

            dic = new Dictionary<string, string>();
            dic.Add("Xh", "");
            dic.Add("Mc", "材料费");
            // sb is used only for the subtraction below. The equipment rows read Ztbxx.Sbf
            // directly, without this key check.
            var sb = (xm.Ztbxx.DicData.ContainsKey("Sbf") ? xm.Ztbxx.Sbf : 0);
            clf = clf + (xm.Ztbxx.DicData.ContainsKey("Clf") ? xm.Ztbxx.Clf : 0);
            // The material figure excludes zcf and sb. Example: clf 1000, zcf 84 and sb 100 give
            // 816.00. The result is negative when zcf plus sb exceeds clf.
            dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(clf - zcf - sb, 2).ToString()));
            dic.Add("Zgj", "");
            dic.Add("Aqwmf", "");
            dic.Add("Gf", "");
            reportDataMl.ListDicData.Add(dic);

            if (xm.Xmxx.DicData["Jjms"] == "2")
            {
                // Both branches add the Ztbxx Jxf amount the same way and differ only in the row
                // label and the rows that follow.
                jxf = jxf + (xm.Ztbxx.DicData.ContainsKey("Jxf") ? xm.Ztbxx.Jxf : 0);
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "施工机具使用费");
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf, 2).ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                reportDataMl.ListDicData.Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "费用");
                // Fy and Sj are read directly from DicData without rounding, so both keys must
                // exist when Jjms is "2".
                dic.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Fy"]));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                reportDataMl.ListDicData.Add(dic);


                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "主材费");
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zcf, 2).ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                reportDataMl.ListDicData.Add(dic);
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "设备费");
                // Sbf is formatted through ToString without MathRound, so the stored value sets
                // the decimal places shown.
                dic.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.Sbf.ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                reportDataMl.ListDicData.Add(dic);
                
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "增值税");
                // This row ends the Jjms "2" layout, because its total row was already written
                // above the heading.
                dic.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["Sj"].ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                reportDataMl.ListDicData.Add(dic);
                
            }
            else
            {
                // In this layout the machinery row is followed by equipment, then zcf, then the
                // total row.
                jxf = jxf + (xm.Ztbxx.DicData.ContainsKey("Jxf") ? xm.Ztbxx.Jxf : 0);
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "机械费");
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf, 2).ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                reportDataMl.ListDicData.Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "设备费");
                dic.Add("Hj", WriteCommon.ConvertToJe(xm.Ztbxx.Sbf.ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                reportDataMl.ListDicData.Add(dic);
                
                dic = new Dictionary<string, string>();
                dic.Add("Xh", "");
                dic.Add("Mc", "主材费");
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zcf, 2).ToString()));
                dic.Add("Zgj", "");
                dic.Add("Aqwmf", "");
                dic.Add("Gf", "");
                reportDataMl.ListDicData.Add(dic);

                dic = new Dictionary<string, string>();
                // In this branch the total row carries 合计 in both Xh and Mc and is the last row.
                dic.Add("Xh", "合计");
                dic.Add("Mc", "合计");
                dic.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zzj, 2).ToString()));
                dic.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zczzj, 2).ToString()));
                dic.Add("Aqwmf", WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmf, 2).ToString()));
                dic.Add("Gf", WriteCommon.ConvertToJe(WriteCommon.MathRound(gf, 2).ToString()));
                reportDataMl.ListDicData.Add(dic);
                // The guard keeps Dictionary.Add from throwing on a duplicate key. Because the
                // dictionary is created fresh in each call, the key is added once with the value
                // 1.
                if (!reportDataMl.ListData_Dic.ContainsKey("合计"))
                {
                    reportDataMl.ListData_Dic.Add("合计", 1);
                }

            }
            
            // The single populated ReportData is wrapped in the list that is returned.
            xxzh.Add(reportDataMl);

            return xxzh;
        }

       
    }
}
