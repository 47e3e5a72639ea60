/*
 * Builds the table data for one summary report of a project: one row per sub-project in xm.gGcList
 * whose Zj is nonzero, then a fixed set of summary rows. While looping over sub-projects it adds
 * up several totals. These are Zzj, znbc plus nmgbc, xjjq, jnf, and the Hj of other items sorted
 * by their Lb category. It also adds up bl, an amount rebuilt from priced resources under the 分部分项
 * and 措施项目 items. After the loop, project-level values from Xmxx.DicData and Ztbxx are added to
 * some totals. Xmxx.DicData["jsdwqs"] then decides which summary rows are written and where the
 * grand-total row goes. All rows end up in a single TableContext returned inside a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using System.Runtime.CompilerServices;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteDxhz_YC13(XmData xm, string args1, string args2)
        {
            List<TableContext> dataList = new List<TableContext>();

            TableContext data = new TableContext();
            // Body rows; each row is a dictionary keyed by the same six column keys: xulie,
            // dwgcmc, zzj, gcfzf, xjjq and jnf.
            data.SetRowMaps(new List<Dictionary<string, string>>());

            #region 表头
            // The header is a separate single-row map holding only the project name.
            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add("dwgcmc", "建设项目名称：" + xm.Xmxx.Mc);

            #endregion

            // Stays empty unless the non-移民费 branch at the end adds the 总计 entry.
            data.SetCountMap(new Dictionary<string, int>());
            #region 表内容
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Serial number for sub-project rows, starting at 1; summary rows use an empty or text
            // xulie instead.
            int i = 1;
            decimal zcj = 0;
            decimal gcfzf = 0;
            decimal bcfzfn = 0;
            decimal bcfzfz = 0;
            decimal zdy = 0;
            decimal jnf = 0;
            decimal zn = 0;
            decimal bl = 0;
            // Sub-projects with Zj equal to zero produce no row and add nothing to any total, even
            // though the totals use Zzj rather than Zj.
            foreach (ReportData dwgc in xm.gGcList.Where(item => item.Zj != decimal.Zero))
            {
                // An empty string counts as 0. A missing key throws KeyNotFoundException, and
                // non-numeric text makes Convert.ToDecimal throw.
                decimal znbc = Convert.ToDecimal((dwgc.DicData["znbc"] == "") ? "0" : dwgc.DicData["znbc"]);
                decimal nmgbc = Convert.ToDecimal((dwgc.DicData["nmgbc"] == "") ? "0" : dwgc.DicData["nmgbc"]);
                gcfzf = gcfzf + znbc + nmgbc;
                zcj = zcj + dwgc.Zzj;

                zdy = zdy + Convert.ToDecimal((dwgc.DicData["xjjq"] == "") ? "0" : dwgc.DicData["xjjq"]);
                jnf = jnf + Convert.ToDecimal((dwgc.DicData["jnf"] == "") ? "0" : dwgc.DicData["jnf"]);

                dic = new Dictionary<string, string>();
                dic.Add("xulie", (i++).ToString());
                dic.Add("dwgcmc", dwgc.Mc);
                dic.Add("zzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(dwgc.Zzj, 2).ToString()));
                dic.Add("gcfzf", WriteCommon.ConvertToJe(WriteCommon.MathRound((znbc + nmgbc), 2).ToString()));
                // Unlike zzj and gcfzf, xjjq and jnf are passed to ConvertToJe as their raw stored
                // strings, without MathRound and without the empty-to-zero substitution used for
                // the totals.
                dic.Add("xjjq", WriteCommon.ConvertToJe(dwgc.DicData["xjjq"].ToString()));
                dic.Add("jnf", WriteCommon.ConvertToJe(dwgc.DicData["jnf"].ToString()));
                data.GetRowMaps().Add(dic);

                #region 造价
                // bl is only rebuilt when the resource summary list exists; if it is null, neither
                // ListFbfx nor ListCsxm adds anything.
                if(dwgc.ListRcjhzMx!=null)
                {
                    #region 分部分项
                    // Skips items whose Bz equals DingEr_DanWei and items with an empty Zjlb.
                    foreach (QingBiaoData TjfbExModel in dwgc.ListFbfx.Where(item => item.Bz != DataBaseInterFace.BaseInfo.DingEr_DanWei && item.Zjlb != string.Empty))
                    {
                        decimal qdlb_Sl = TjfbExModel.Sl;
                        decimal alzy = 0;
                        foreach (QingBiaoData TjfbXmcbExModel in TjfbExModel.Children)
                        {
                            decimal igb_Sl = TjfbXmcbExModel.Sl;
                            decimal YuSuanGeMiQingDanXiaShuR_Sl = 0;
                            // Per-unit ratio of child quantity to parent quantity, rounded to 6
                            // places. A parent quantity of 0 leaves the ratio at 0, and the later
                            // multiply by qdlb_Sl is 0 as well, so that item adds nothing.
                            if (qdlb_Sl != 0)
                            {
                                YuSuanGeMiQingDanXiaShuR_Sl = Math.Round(igb_Sl / qdlb_Sl, 6, MidpointRounding.AwayFromZero);
                            }

                            decimal rcjje = 0;
                            foreach (QingBiaoData tem in TjfbXmcbExModel.ListRcj)
                            {
                                decimal TjfbXmcbExModel_Sl = tem.Sl;
                                // Each resource is priced by the first summary entry with the same
                                // Bz; a resource with no match adds nothing. This is a linear
                                // search per resource.
                                QingBiaoData TjfbXmcbExModel2 = dwgc.ListRcjhzMx.Where(item => item.Bz == tem.Bz).FirstOrDefault();
                                if (TjfbXmcbExModel2 != null)
                                {
                                    decimal qdlb_xgb_Sl = TjfbXmcbExModel_Sl;
                                    decimal TjfbXmcbExModel2_Dj = TjfbXmcbExModel2.Dj;
                                    // Worked example: parent Sl 10, child Sl 5 gives ratio 0.5.
                                    // Resources at Dj 12.5 × Sl 0.3 sum to rcjje 3.75. Then alzy
                                    // += round(3.75 × 0.5, 2) = 1.88, since 1.875 rounds away from
                                    // zero. Finally bl += round(1.88 × 10, 2) = 18.80.
                                    rcjje = rcjje + Math.Round((TjfbXmcbExModel2_Dj * qdlb_xgb_Sl), 6, MidpointRounding.AwayFromZero);
                                }
                            }
                            // Rounding happens at each level: 6 places per resource, 2 per child
                            // sum, 2 per child amount and 2 per parent amount. Changing that order
                            // changes the cents in bl.
                            rcjje = Math.Round(rcjje, 2, MidpointRounding.AwayFromZero);
                            alzy = alzy + Math.Round(rcjje * YuSuanGeMiQingDanXiaShuR_Sl, 2, MidpointRounding.AwayFromZero);
                        }
                        bl = bl + Math.Round(alzy * qdlb_Sl, 2, MidpointRounding.AwayFromZero);
                    }
                    #endregion

                    #region 措施项目
                    // Same calculation as the 分部分项 block, adding into the same bl. A change to one
                    // block has to be mirrored in the other to keep both parts consistent.
                    foreach (QingBiaoData TjfbExModel in dwgc.ListCsxm.Where(item => item.Bz != DataBaseInterFace.BaseInfo.DingEr_DanWei && item.Zjlb != string.Empty))
                    {
                        decimal qdlb_Sl = TjfbExModel.Sl;
                        decimal alzy = 0;
                        foreach (QingBiaoData TjfbXmcbExModel in TjfbExModel.Children)
                        {
                            decimal igb_Sl = TjfbXmcbExModel.Sl;
                            decimal YuSuanGeMiQingDanXiaShuR_Sl = 0;
                            if (qdlb_Sl != 0)
                            {
                                YuSuanGeMiQingDanXiaShuR_Sl = Math.Round(igb_Sl / qdlb_Sl, 6, MidpointRounding.AwayFromZero);
                            }

                            decimal rcjje = 0;
                            foreach (QingBiaoData tem in TjfbXmcbExModel.ListRcj)
                            {
                                decimal TjfbXmcbExModel_Sl = tem.Sl;
                                QingBiaoData TjfbXmcbExModel2 = dwgc.ListRcjhzMx.Where(item => item.Bz == tem.Bz).FirstOrDefault();
                                if (TjfbXmcbExModel2 != null)
                                {
                                    decimal qdlb_xgb_Sl = TjfbXmcbExModel_Sl;
                                    decimal TjfbXmcbExModel2_Dj = TjfbXmcbExModel2.Dj;
                                    rcjje = rcjje + Math.Round((TjfbXmcbExModel2_Dj * qdlb_xgb_Sl), 6, MidpointRounding.AwayFromZero);
                                }
                            }
                            rcjje = Math.Round(rcjje, 2, MidpointRounding.AwayFromZero);
                            alzy = alzy + Math.Round(rcjje * YuSuanGeMiQingDanXiaShuR_Sl, 2, MidpointRounding.AwayFromZero);
                        }
                        bl = bl + Math.Round(alzy * qdlb_Sl, 2, MidpointRounding.AwayFromZero);
                    }
                    #endregion
                }
                #endregion

                #region other
                // Only Bz is filtered here; Zjlb is not checked. Hj is added to one of three
                // totals by exact Lb text, and any other category is ignored.
                foreach (QingBiaoData item in dwgc.ListQtxmEx.Where(item => item.Bz != DataBaseInterFace.BaseInfo.DingEr_DanWei))
                {
                    if (item.Lb == "建设单位管理费")
                    {
                        bcfzfn = bcfzfn + item.Hj;
                    }
                    else if (item.Lb == "移民费")
                    {
                        bcfzfz = bcfzfz + item.Hj;
                    }
                    else if (item.Lb == "总承包服务费")
                    {
                        zn = zn + item.Hj;
                    }
                }
                #endregion
            }


            // With jsdwqs equal to 移民费, the grand-total row comes first, ahead of the summary
            // rows. Otherwise it is written last, in the else branch, with xulie also set to 总计.
            if (xm.Xmxx.DicData["jsdwqs"] == "移民费")
            {
                dic = new Dictionary<string, string>();
                dic.Add("xulie", "");
                dic.Add("dwgcmc", "总计");
                dic.Add("zzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zcj, 2).ToString()));
                dic.Add("gcfzf", WriteCommon.ConvertToJe(WriteCommon.MathRound(gcfzf, 2).ToString()));
                dic.Add("xjjq", WriteCommon.ConvertToJe(WriteCommon.MathRound(zdy, 2).ToString()));
                dic.Add("jnf", WriteCommon.ConvertToJe(WriteCommon.MathRound(jnf, 2).ToString()));
                data.GetRowMaps().Add(dic);
            }
            // Label-only row; every amount column is empty.
            dic = new Dictionary<string, string>();
            dic.Add("xulie", "");
            dic.Add("dwgcmc", "征占费用支出");
            dic.Add("zzj", "");
            dic.Add("gcfzf", "");
            dic.Add("xjjq", "");
            dic.Add("jnf", "");
            data.GetRowMaps().Add(dic);

            // The project-level qtzdy is added on top of the sub-project sum before it is shown in
            // the 零星工程 row.
            bcfzfn = bcfzfn + Convert.ToDecimal(xm.Ztbxx.DicData["qtzdy"] == "" ? "0" : xm.Ztbxx.DicData["qtzdy"]);
            dic = new Dictionary<string, string>();
            dic.Add("xulie", "");
            dic.Add("dwgcmc", "零星工程");
            dic.Add("zzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(bcfzfn, 2).ToString()));
            dic.Add("gcfzf", "");
            dic.Add("xjjq", "");
            dic.Add("jnf", "");
            data.GetRowMaps().Add(dic);

            // ljf is added to the sub-project sum kept in bcfzfz; empty values count as 0, as
            // above.
            bcfzfz = bcfzfz + Convert.ToDecimal(xm.Ztbxx.DicData["ljf"] == "" ? "0" : xm.Ztbxx.DicData["ljf"]);
            decimal jsdwglf = Convert.ToDecimal(xm.Ztbxx.DicData["jsdwglf"] == "" ? "0" : xm.Ztbxx.DicData["jsdwglf"]);

            dic = new Dictionary<string, string>();
            dic.Add("xulie", "");
            dic.Add("dwgcmc", "预备费");
            // Value is bcfzfz − jsdwglf − bl. For example, 5000 + ljf 1000 − 800 − 18.80 gives
            // 5181.20. Nothing keeps the result from going negative.
            dic.Add("zzj", WriteCommon.ConvertToJe(WriteCommon.MathRound((bcfzfz - jsdwglf - bl), 2).ToString()));
            dic.Add("gcfzf", "");
            dic.Add("xjjq", "");
            dic.Add("jnf", "");
            data.GetRowMaps().Add(dic);

            if (xm.Xmxx.DicData["jsdwqs"] == "移民费")
            {
                // Both branches add gjyminfzx to zn in the same way; only the row labels and the
                // rows after it differ.
                zn = zn + Convert.ToDecimal(xm.Ztbxx.DicData["gjyminfzx"] == "" ? "0" : xm.Ztbxx.DicData["gjyminfzx"]);
                dic = new Dictionary<string, string>();
                dic.Add("xulie", "");
                dic.Add("dwgcmc", "国家移民发展基金总计");
                dic.Add("zzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zn, 2).ToString()));
                dic.Add("gcfzf", "");
                dic.Add("xjjq", "");
                dic.Add("jnf", "");
                data.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("xulie", "");
                dic.Add("dwgcmc", "其中：独立费用中建设单位管理费");
                // Shown as stored. A missing sbyrgjydlf key throws, and an empty value is not
                // turned into 0 here.
                dic.Add("zzj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["sbyrgjydlf"].ToString()));
                dic.Add("gcfzf", "");
                dic.Add("xjjq", "");
                dic.Add("jnf", "");
                data.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("xulie", "");
                dic.Add("dwgcmc", "其中：总承包服务费");
                // This row shows bl, the rebuilt resource amount. zn, which includes the Hj of
                // items whose Lb is 总承包服务费, appears in the total row above.
                dic.Add("zzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(bl, 2).ToString()));
                dic.Add("gcfzf", "");
                dic.Add("xjjq", "");
                dic.Add("jnf", "");
                data.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("xulie", "");
                dic.Add("dwgcmc", "其中：建设单位管理费");
                // Ztbxx.Sbf is formatted directly, without MathRound.
                dic.Add("zzj", WriteCommon.ConvertToJe(xm.Ztbxx.Sbf.ToString()));
                dic.Add("gcfzf", "");
                dic.Add("xjjq", "");
                dic.Add("jnf", "");
                data.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("xulie", "");
                dic.Add("dwgcmc", "其中：独立费用中其他支出");
                // qtzc is read as a raw string, like sbyrgjydlf, so the same missing-key and
                // empty-value behaviour applies.
                dic.Add("zzj", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["qtzc"].ToString()));
                dic.Add("gcfzf", "");
                dic.Add("xjjq", "");
                dic.Add("jnf", "");
                data.GetRowMaps().Add(dic);
            }
            else
            {
                zn = zn + Convert.ToDecimal(xm.Ztbxx.DicData["gjyminfzx"] == "" ? "0" : xm.Ztbxx.DicData["gjyminfzx"]);
                dic = new Dictionary<string, string>();
                dic.Add("xulie", "");
                dic.Add("dwgcmc", "独立费用总计");
                dic.Add("zzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zn, 2).ToString()));
                dic.Add("gcfzf", "");
                dic.Add("xjjq", "");
                dic.Add("jnf", "");
                data.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("xulie", "");
                dic.Add("dwgcmc", "其中：建设单位管理费");
                dic.Add("zzj", WriteCommon.ConvertToJe(xm.Ztbxx.Sbf.ToString()));
                dic.Add("gcfzf", "");
                dic.Add("xjjq", "");
                dic.Add("jnf", "");
                data.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("xulie", "");
                dic.Add("dwgcmc", "其中：总承包服务费");
                dic.Add("zzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(bl, 2).ToString()));
                dic.Add("gcfzf", "");
                dic.Add("xjjq", "");
                dic.Add("jnf", "");
                data.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                // Both xulie and dwgcmc hold 总计 in this branch, while the 移民费 branch leaves xulie
                // empty.
                dic.Add("xulie", "总计");
                dic.Add("dwgcmc", "总计");
                dic.Add("zzj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zcj, 2).ToString()));
                dic.Add("gcfzf", WriteCommon.ConvertToJe(WriteCommon.MathRound(gcfzf, 2).ToString()));
                dic.Add("xjjq", WriteCommon.ConvertToJe(WriteCommon.MathRound(zdy, 2).ToString()));
                dic.Add("jnf", WriteCommon.ConvertToJe(WriteCommon.MathRound(jnf, 2).ToString()));
                data.GetRowMaps().Add(dic);

                // The count map was created empty at the start and this is the only place it is
                // written, so the entry is added once, with the value 1.
                if (!data.GetCountMap().ContainsKey("总计"))
                {
                    data.GetCountMap().Add("总计", 1);
                }
            }
            #endregion
            // The result always holds exactly one TableContext, whatever the number of
            // sub-projects.
            dataList.Add(data);
            return dataList;
        }
    }
}
