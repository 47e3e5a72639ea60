/*
 * After the base delayed initialisation, Ly projects get three summary strings copied into the
 * ListDwhz entries, duplicate ListRcjhzMx entries removed, and flag markers set on FenBu nodes.
 * The summary strings come from the first matching Cs entry in ListCsxm and from the children of
 * the ListJjcx entry sharing the first QingDan's QfID. FenBu flags are computed bottom-up by the
 * recursive GetflagTitle, which also writes flags onto nested FenBu nodes. Other project kinds are
 * left as the base class produced them.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Alvorio.ImportMem
{
    public class Import_zenbeno30 : Import
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);
            if (gc.Lb == (int)EnumLb.Ly)
            {
                QingBiaoData csxmdata = gc.ListCsxm.Where(p => p.DataType == EnumDataType.Cs && p.Xmlb == "第三部分建安工程费用").FirstOrDefault();
                // Each summary stays an empty string when its source entry is missing, so the
                // matching ListDwhz entries then get an empty JzSummary.
                string ssjzdz = "";
                string qdjzdz = "";
                string zgjzdz = "";
                if (csxmdata != null)
                {
                    ssjzdz = csxmdata.DicData["Summary"];
                }
                QingBiaoData fbfxdata = gc.ListFbfx.Where(p => p.DataType == EnumDataType.QingDan).FirstOrDefault();
                QingBiaoData jjcxhz = null;
                if (fbfxdata != null)
                {
                    jjcxhz = gc.ListJjcx.Where(p => p.QfID == fbfxdata.QfID).FirstOrDefault();
                    if (jjcxhz != null)
                    {
                        // If several children share a Fylb, the last one read supplies the
                        // summary.
                        foreach (var x in jjcxhz.Children)
                        {
                            if (x.Fylb == "二类费用")
                            {
                                qdjzdz = x.DicData["Summary"];
                            }
                            else if (x.Fylb == "三类费用")
                            {
                                zgjzdz = x.DicData["Summary"];
                            }
                        }
                    }

                }

                // Mapping: 建安费用 takes the ListCsxm summary, 一类费用 the 二类费用 child summary, and
                // 预备费用合计 the 三类费用 child summary. Entries with any other Fylb are unchanged.
                foreach (QingBiaoData item in gc.ListDwhz)
                {
                    if (item.Fylb == "建安费用")
                    {
                        item.DicData["JzSummary"] = ssjzdz;
                    }
                    else if (item.Fylb == "一类费用")
                    {
                        item.DicData["JzSummary"] = qdjzdz;
                    }
                    else if (item.Fylb == "预备费用合计")
                    {
                        item.DicData["JzSummary"] = zgjzdz;
                    }
                }//单项汇总金额都要修改

                //人材机汇总子目去重
                List<string> ids = new List<string>();
                // The ids are gathered from the children of every Rcjlb "2" entry before the list
                // is replaced.
                foreach (QingBiaoData qbaRcj in gc.ListRcjhzMx)
                {
                    if ("2".Equals(qbaRcj.Rcjlb))
                    {
                        foreach (var item in qbaRcj.Children)
                        {
                            if (!ids.Contains(item.RcjId))
                            {
                                ids.Add(item.RcjId);
                            }
                        }
                    }
                }
                // A top-level Rcjlb "2" entry whose RcjId already appears as a child is dropped.
                // Entries with an Rcjlb other than "1", "2" or "3" are dropped as well.
                gc.ListRcjhzMx = gc.ListRcjhzMx.Where(p => p.Rcjlb == "1" || p.Rcjlb == "3" || (p.Rcjlb == "2" && !ids.Contains(p.RcjId))).ToList();
                // Only level-5 FenBu nodes start the recursion; deeper FenBu nodes get their flags
                // inside GetflagTitle.
                foreach (QingBiaoData qba in gc.ListFbfx.Where(p => p.Level == 5))
                {
                    if (qba.DataType == EnumDataType.FenBu)
                    {
                        List<decimal> qd = GetflagTitle(qba);
                        if (qd[0] > 0)
                        {
                            qba.DicData["flagTitle"] = "1";
                        }
                        if (qd[1] > 0)
                        {
                            qba.DicData["RcjshTitle"] = "1";
                        }
                    }
                }

            }
        }
        /// <summary>
        /// 是否清单统黄
        /// </summary>
        /// <param name="qba"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<decimal> GetflagTitle(QingBiaoData qba)
        {
            //清单统黄
            decimal sl_flagTitle = 0;
            //材施费统黄
            decimal sl_RcjshTitle = 0;
            foreach (var item in qba.Children)
            {
                if (item.DataType == EnumDataType.FenBu)
                {
                    List<decimal> zs = GetflagTitle(item);
                    if (zs[0] > 0)
                    {
                        // A child FenBu adds one however many items it flagged. For example,
                        // children reporting [3,0] and [1,2] give [2,1].
                        sl_flagTitle++;
                        item.DicData["flagTitle"] = "1";
                    }
                    if (zs[1] > 0)
                    {
                        sl_RcjshTitle++;
                        item.DicData["RcjshTitle"] = "1";
                    }
                }
                else if (item.DataType == EnumDataType.QingDan)
                {
                    // Any QingDan whose flagTitle is not "1" counts toward RcjshTitle. So items
                    // "1" and "0" give [1,1], and both flags are set.
                    if (item.DicData["flagTitle"] == "1")
                    {
                        sl_flagTitle++;
                    }
                    else
                    {
                        sl_RcjshTitle++;
                    }
                }
            }
            // Index 0 holds the flagTitle count and index 1 the RcjshTitle count. The callers read
            // these two positions.
            return new List<decimal>() { sl_flagTitle, sl_RcjshTitle };
        }
    }
}
