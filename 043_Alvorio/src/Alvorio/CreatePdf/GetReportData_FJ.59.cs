/*
 * Builds one TableContext of string rows for a unit summary table, each row keyed by "xmmc", "jg",
 * "je" and "je2". It first sums the "其它项目" rows of ListQtxm, then turns each ListDwhz row into a
 * table row, adding that sum into "je2" for two fee categories. Next it recomputes a section and
 * measure total by pricing each child's ListRcj entries against ListRcjhzMx. It then totals
 * ListQtxmEx by category, adds values from gc.DicData, and appends breakdown rows chosen by
 * gc.DicData["专业工程暂估价xf"]. Last, the table's single row map is filled with the totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteDwhz_HB(ReportData gc,string args1,string args2)
        {
            // The returned list always holds exactly one TableContext.
            List<TableContext> list = new List<TableContext>();

            TableContext dicdata = new TableContext();
            // The row list must be set before any GetRowMaps().Add call below.
            dicdata.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> drData = new Dictionary<string, string>();
            // Sum of Hj over every ListQtxm row whose Xmlb is "其它项目", e.g. rows of 100.00 and
            // 50.50 give 150.50. It feeds the "建筑安装工程费" row, the "专业工程暂估价" row and the row map's
            // "je2".
            decimal decQTXMXJCount = 0;
            foreach (QingBiaoData qtxmRow in gc.ListQtxm)
            {
                if (qtxmRow.Xmlb == "其它项目")
                {
                    decQTXMXJCount = decQTXMXJCount + qtxmRow.Hj;
                }
            }
            decimal decgclhj = 0;
            decimal decqtxmhj = 0;
            #region 单位汇总 
            foreach (QingBiaoData dwhz in gc.ListDwhz)
            {
                // "权重" rows produce no table row.
                if (dwhz.Fylb == "权重")
                {
                    continue;
                }
                // For this category "je2" ignores the row's own DicData and shows only the rounded
                // 其它项目 sum.
                if (dwhz.Fylb == "建筑安装工程费")
                {
                    drData = new Dictionary<string, string>();
                    drData.Add("xmmc", dwhz.Xh);
                    drData.Add("jg", dwhz.Mc);
                    drData.Add("je", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
                    drData.Add("je2", WriteCommon.ConvertToJe(WriteCommon.MathRound(decQTXMXJCount, 2).ToString()));
                    dicdata.GetRowMaps().Add(drData);
                }
                else if (dwhz.Fylb == "专业工程暂估价")
                {
                    drData = new Dictionary<string, string>();
                    drData.Add("xmmc", dwhz.Xh);
                    drData.Add("jg", dwhz.Mc);
                    drData.Add("je", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
                    // An empty DicData["je2"] counts as 0, so 150.50 plus "20" gives 170.50. A
                    // non-empty non-numeric value makes Convert.ToDecimal throw a FormatException.
                    drData.Add("je2", WriteCommon.ConvertToJe(WriteCommon.MathRound(decQTXMXJCount + Convert.ToDecimal(dwhz.DicData["je2"] == "" ? "0.00" : dwhz.DicData["je2"]), 2).ToString()));
                    dicdata.GetRowMaps().Add(drData);

                    // These two values are used only in the row map at the end. If several rows
                    // have this Fylb the last one wins, and if none does both stay 0.
                    decgclhj = dwhz.Hj;
                    decqtxmhj = Convert.ToDecimal(dwhz.DicData["je2"] == "" ? "0.00" : dwhz.DicData["je2"]);
                }
                else
                {
                    drData = new Dictionary<string, string>();
                    drData.Add("xmmc", dwhz.Xh);
                    drData.Add("jg", dwhz.Mc);
                    drData.Add("je", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
                    // Other categories pass their stored "je2" string to ConvertToJe without
                    // parsing or rounding.
                    drData.Add("je2", WriteCommon.ConvertToJe(dwhz.DicData["je2"]));
                    dicdata.GetRowMaps().Add(drData);
                }
            }
            #endregion
            #region 分部分项
            decimal decfbfxzongjia = 0;
            List<QingBiaoData> rcj=gc.ListRcjhzMx;
            // When ListRcjhzMx is null the whole pricing pass is skipped and decfbfxzongjia stays
            // 0, yet its "分部分项及措施项目费合计" row is still written below.
            if(rcj!=null)
            {
            // Only top-level "分部" rows are walked, and their Children are the items priced.
            foreach (QingBiaoData fbfx in gc.ListFbfx.Where((item) => { return item.Lb == "分部"; }))
            {
                decimal decParentSl = fbfx.Sl;
                decimal decparentxhlhj = 0;
                foreach (QingBiaoData fbfxfb in fbfx.Children)
                {
                    decimal decsz = fbfxfb.Sl;
                    decimal decchildXHL = 0;
                    if (decParentSl != 0)
                    {
                        // Child share is child Sl divided by parent Sl, to 6 places. A parent Sl
                        // of 0 leaves the share at 0, so those children add nothing and no
                        // division by zero occurs.
                        decchildXHL = Math.Round(decsz / decParentSl,6, MidpointRounding.AwayFromZero);
                    }
                    decimal decrcjhj = 0;
                    foreach (QingBiaoData rcjParent in fbfxfb.ListRcj)
                    {
                        // Matching is on Xmbh and uses the first hit. Entries with no match in
                        // ListRcjhzMx add nothing.
                        var rcjm = rcj.Where(item => item.Xmbh == rcjParent.Xmbh)
                            .FirstOrDefault();
                            if (rcjm != null)
                            {
                                decimal qryc = rcjParent.Sl;
                                decimal rcjdj = rcjm.Dj;
                                // Each line amount is the unit price Dj times the child entry's
                                // Sl, rounded to 6 places, and the sum is rounded to 2 places
                                // afterwards.
                                decrcjhj = decrcjhj + Math.Round(rcjdj * qryc, 6, MidpointRounding.AwayFromZero);
                            }
                    }
                    decrcjhj = Math.Round(decrcjhj, 2, MidpointRounding.AwayFromZero); 
                    // Example: parent Sl 10 and child Sl 5 give a share of 0.5. A child sum of
                    // 123.456 rounds to 123.46, and 123.46 × 0.5 = 61.73. Step 102 then adds 61.73
                    // × 10 = 617.30 to the total.
                    decparentxhlhj = decparentxhlhj + Math.Round((decrcjhj * decchildXHL), 2, MidpointRounding.AwayFromZero);
                }
                decfbfxzongjia = decfbfxzongjia + Math.Round((decparentxhlhj * decParentSl), 2, MidpointRounding.AwayFromZero);
            }
            // Same computation for "措施项目" rows of ListCsxm, added into the same decfbfxzongjia.
            foreach (QingBiaoData csxm in gc.ListCsxm.Where((item) => { return item.Lb == "措施项目"; }))
            {
                decimal decParentSl = csxm.Sl;
                decimal decparentxhlhj = 0;
                foreach (QingBiaoData csxmfb in csxm.Children)
                {
                    decimal decsz = csxmfb.Sl;
                    decimal decchildXHL = 0;
                    if (decParentSl != 0)
                    {
                        decchildXHL = Math.Round(decsz / decParentSl, 6, MidpointRounding.AwayFromZero);
                    }
                    decimal decrcjhj = 0;
                    foreach (QingBiaoData rcjParent in csxmfb.ListRcj)
                    {
                        var rcjm = rcj.Where(item => item.Xmbh == rcjParent.Xmbh)
                            .FirstOrDefault();
                        if (rcjm != null)
                        {
                            decimal qryc = rcjParent.Sl;
                            decimal rcjdj = rcjm.Dj;
                            decrcjhj = decrcjhj + Math.Round(rcjdj * qryc, 6, MidpointRounding.AwayFromZero);
                        }
                    }
                    decrcjhj = Math.Round(decrcjhj, 2, MidpointRounding.AwayFromZero); 
                    decparentxhlhj = decparentxhlhj + Math.Round((decrcjhj * decchildXHL), 2, MidpointRounding.AwayFromZero);
                }
                decfbfxzongjia = decfbfxzongjia + Math.Round((decparentxhlhj * decParentSl), 2, MidpointRounding.AwayFromZero);
            }
            }
            #endregion
            decimal decgclhjtotal = 0;
            decimal decsgftotal = 0;
            decimal decqttotal = 0;
            // "特殊项目" rows are excluded. The rest are totalled by Lb into three buckets, and other
            // Lb values are ignored.
            foreach (QingBiaoData qtxmrow in gc.ListQtxmEx.Where((item) => { return item.Lb != "特殊项目"; }))
            {
                if (qtxmrow.Lb == "工程量清单")
                {
                    decgclhjtotal = decgclhjtotal + qtxmrow.Hj;
                }
                else if (qtxmrow.Lb == "施工方案")
                {
                    decsgftotal = decsgftotal + qtxmrow.Hj;
                }
                else if (qtxmrow.Lb == "建筑安装工程费")
                {
                    decqttotal = decqttotal + qtxmrow.Hj;
                }
            }
            // Label row "其中:" with empty amounts; the breakdown rows follow it.
            drData = new Dictionary<string, string>();
            drData.Add("xmmc", "");
            drData.Add("jg", "其中:");
            drData.Add("je", "");
            drData.Add("je2", "");
            dicdata.GetRowMaps().Add(drData);


            // An empty DicData value counts as 0 here and in the later DicData additions.
            decgclhjtotal = decgclhjtotal + Convert.ToDecimal(gc.DicData["建筑维护费"] == "" ? "0.00" : gc.DicData["建筑维护费"]);
            #region 工程量清单
            drData = new Dictionary<string, string>();
            drData.Add("xmmc", "");
            drData.Add("jg", "1.工程量清单项目");
            drData.Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(decgclhjtotal, 2).ToString()));
            drData.Add("je2", "");
            dicdata.GetRowMaps().Add(drData);
            #endregion
            #region 施工方案
            // The special-item amount from DicData goes into the construction-plan total before
            // that row is written.
            decsgftotal = decsgftotal + Convert.ToDecimal(gc.DicData["建筑维护特殊项目"] == "" ? "0.00" : gc.DicData["建筑维护特殊项目"]);
            drData = new Dictionary<string, string>();
            drData.Add("xmmc", "");
            drData.Add("jg", "2.施工方案项目");
            drData.Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(decsgftotal, 2).ToString()));
            drData.Add("je2", "");
            dicdata.GetRowMaps().Add(drData);
            #endregion
            // The mode value picks the trailing rows: "施工方案" writes five rows, "工程量清单" writes
            // three, and any other value writes none and leaves decqttotal unused.
            if (gc.DicData["专业工程暂估价xf"] == "施工方案")
            {
                // Both branches add "其它特殊项目" to the 建筑安装工程费 total; the sum is shown as "特殊项目总计"
                // here and as "3.其它项目" in the other branch.
                decqttotal = decqttotal + Convert.ToDecimal(gc.DicData["其它特殊项目"] == "" ? "0.00" : gc.DicData["其它特殊项目"]);

                drData = new Dictionary<string, string>();
                drData.Add("xmmc", "");
                drData.Add("jg", "特殊项目总计");
                drData.Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(decqttotal, 2).ToString()));
                drData.Add("je2", "");
                dicdata.GetRowMaps().Add(drData);

                drData = new Dictionary<string, string>();
                drData.Add("xmmc", "");
                drData.Add("jg", "专业工程暂估价1");
                // The "out_" amounts are passed as stored and are not recomputed or rounded here.
                drData.Add("je", WriteCommon.ConvertToJe(gc.DicData["out_专业工程暂估价1"].ToString()));
                drData.Add("je2", "");
                dicdata.GetRowMaps().Add(drData);

                drData = new Dictionary<string, string>();
                drData.Add("xmmc", "");
                drData.Add("jg", "分部分项及措施项目费合计");
                drData.Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(decfbfxzongjia, 2).ToString()));
                drData.Add("je2", "");
                dicdata.GetRowMaps().Add(drData);

                drData = new Dictionary<string, string>();
                drData.Add("xmmc", "");
                drData.Add("jg", "专业工程暂估价2");
                drData.Add("je", WriteCommon.ConvertToJe(gc.DicData["out_专业工程暂估价2"].ToString()));
                drData.Add("je2", "");
                dicdata.GetRowMaps().Add(drData);

                drData = new Dictionary<string, string>();
                drData.Add("xmmc", "");
                drData.Add("jg", "专业工程暂估价3");
                drData.Add("je", WriteCommon.ConvertToJe(gc.DicData["out_专业工程暂估价3"].ToString()));
                drData.Add("je2", "");
                dicdata.GetRowMaps().Add(drData);
            }
            else if (gc.DicData["专业工程暂估价xf"] == "工程量清单")
            {
                decqttotal = decqttotal + Convert.ToDecimal(gc.DicData["其它特殊项目"] == "" ? "0.00" : gc.DicData["其它特殊项目"]);

                drData = new Dictionary<string, string>();
                drData.Add("xmmc", "");
                drData.Add("jg", "3.其它项目");
                drData.Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(decqttotal, 2).ToString()));
                drData.Add("je2", "");
                dicdata.GetRowMaps().Add(drData);

                drData = new Dictionary<string, string>();
                drData.Add("xmmc", "");
                drData.Add("jg", "专业工程暂估价2");
                drData.Add("je", WriteCommon.ConvertToJe(gc.DicData["out_专业工程暂估价2"].ToString()));
                drData.Add("je2", "");
                dicdata.GetRowMaps().Add(drData);

                drData = new Dictionary<string, string>();
                drData.Add("xmmc", "");
                drData.Add("jg", "分部分项及措施项目费合计");
                drData.Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(decfbfxzongjia, 2).ToString()));
                drData.Add("je2", "");
                dicdata.GetRowMaps().Add(drData);
            }
            // Row map: "je" is the last "专业工程暂估价" row's Hj, and "je2" is the 其它项目 sum plus that
            // row's je2. When such a row exists this equals the "je2" shown in its table row.
            dicdata.SetRowMap(new Dictionary<string, string>());
            dicdata.GetRowMap().Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(decgclhj,2).ToString()));
            dicdata.GetRowMap().Add("je2", WriteCommon.ConvertToJe(WriteCommon.MathRound(decQTXMXJCount+decqtxmhj,2).ToString()));

            // The single table, with all rows in insertion order, is what the caller receives.
            list.Add(dicdata);
            return list;
        }
    }
}
