/*
 * Fills in derived data for imported unit projects and whole projects after loading. For each
 * unit, the bill items (清单) from ListCsxm and ListFbfx get three fee values from matching TypeC
 * entries in ListQtxmEx. They also get a merged resource list built from their children's
 * resources. The unit then gets a default "库" value, possibly inherited Clzg entries, and, on
 * Unix, a slash-normalised "项目编号". At project level, the "计划外投资" values of Lb 3 units are totalled
 * into Ztbxx.DicData.
 */
namespace Alvorio.ImportMem
{
    using DataBaseInterFace.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;

    public class Import_evnolin40 : Import
    {
        /// <summary>
        /// The base step runs first, then the fee copy, then the resource merge; the remaining
        /// steps only add or adjust DicData and ListQtxmEx entries.
        /// </summary>
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);
            this.writeOwnerCompany(gc);
            this.SumRcj(gc);
            if (!gc.DicData.ContainsKey("库"))
            {
                gc.DicData.Add("库", "主体");
            }
            // Only for Lb 3 units whose parent project's "负责人" is "国际工程": the parent's Clzg
            // entries in xmdw.ListQtxmEx are appended to this unit's ListQtxmEx.
            if (((gc.Lb == 3) && (gc.xmParent != null)) && (gc.xmParent.Xmxx.DicData.ContainsKey("负责人") && (gc.xmParent.Xmxx.DicData["负责人"] == "国际工程")))
            {
                gc.ListQtxmEx.AddRange(Enumerable.ToList<QingBiaoData>(Enumerable.Where<QingBiaoData>(gc.xmParent.xmdw.ListQtxmEx, (Func<QingBiaoData, bool>) (p => p.DataType == EnumDataType.Clzg))));
            }
            // On Unix, backslashes in "项目编号" become forward slashes, e.g. "a\b" becomes "a/b";
            // other platforms keep the value unchanged.
            if (Environment.OSVersion.Platform == PlatformID.Unix && (gc.Lb == 2 || gc.Lb == 3) && gc.DicData.ContainsKey("项目编号"))
                gc.DicData["项目编号"] = ((string) gc.DicData["项目编号"]).Replace("\\","/");
        }

        /// <summary>
        /// Gives every child of a bill item the keys "总包管理费", "监理费" and "检测费", taken from the "数量"
        /// of fee rows whose Fylb is "建单费用", "监理费" or "检测费用".
        /// </summary>
        private void writeOwnerCompany(Dwgc k)
        {
            foreach (QingBiaoData data in Enumerable.Where<QingBiaoData>(Enumerable.Union<QingBiaoData>(k.ListCsxm, k.ListFbfx), (Func<QingBiaoData, bool>) (o => o.DataType == EnumDataType.QingDan)))
            {
                foreach (QingBiaoData data2 in data.Children)
                {
                    string str = "";
                    string str2 = "";
                    string str3 = "";
                    // A TypeC entry matches when its "段落ID" equals the child's "单位工程编号". When
                    // several matching entries or rows carry the same Fylb, the last one seen
                    // wins.
                    foreach (QingBiaoData data3 in Enumerable.Where<QingBiaoData>(k.ListQtxmEx, (Func<QingBiaoData, bool>) (o => o.DataType == EnumDataType.TypeC)))
                    {
                        if (data2.DicData["单位工程编号"] == data3.DicData["段落ID"])
                        {
                            foreach (QingBiaoData data4 in data3.OtherChildren)
                            {
                                if (data4.Fylb == "建单费用")
                                {
                                    str = data4.DicData["数量"];
                                }
                                if (data4.Fylb == "监理费")
                                {
                                    str2 = data4.DicData["数量"];
                                }
                                if (data4.Fylb == "检测费用")
                                {
                                    str3 = data4.DicData["数量"];
                                }
                            }
                        }
                    }
                    // Existing keys are never overwritten. When no row matched, the key is added
                    // with an empty string.
                    if (!data2.DicData.ContainsKey("总包管理费"))
                    {
                        data2.DicData.Add("总包管理费", str);
                    }
                    if (!data2.DicData.ContainsKey("监理费"))
                    {
                        data2.DicData.Add("监理费", str2);
                    }
                    if (!data2.DicData.ContainsKey("检测费"))
                    {
                        data2.DicData.Add("检测费", str3);
                    }
                }
            }
        }

        /// <summary>
        /// 汇总人材机化
        /// </summary>
        private void SumRcj(Dwgc k)
        {
            foreach (QingBiaoData qingBiaoData in Enumerable.Where<QingBiaoData>(Enumerable.Union<QingBiaoData>(k.ListCsxm, k.ListFbfx), (Func<QingBiaoData, bool>) (o => o.DataType == EnumDataType.QingDan)))
            {
                Dictionary<string, QingBiaoData> dictionary = new Dictionary<string, QingBiaoData>();
                // Sl is the bill item's own quantity, used as the divisor for each child resource
                // quantity.
                decimal Sl = qingBiaoData.Sl;
                foreach (QingBiaoData qingBiaoData2 in qingBiaoData.Children)
                {
                    foreach (QingBiaoData qingBiaoData3 in qingBiaoData2.ListRcj)
                    {
                        var customRcj = new { RcjId = qingBiaoData3.RcjId };
                        decimal sl = qingBiaoData3.Sl;
                        // Per-unit share of the resource, e.g. item Sl 10 and resource Sl 5 gives
                        // 0.5; a zero item quantity yields 0 rather than a division error.
                        decimal num = Sl != 0.0m ? sl / Sl : 0.0m;
                        // Resources with no RcjId match in ListRcjhzMx are skipped entirely, so
                        // they are neither enriched nor merged.
                        QingBiaoData qingBiaoData4 = Enumerable.Where<QingBiaoData>(k.ListRcjhzMx, (Func<QingBiaoData, bool>) (p => p.RcjId == customRcj.RcjId)).FirstOrDefault<QingBiaoData>();
                        if (qingBiaoData4 != null)
                        {
                            QingBiaoData qingBiaoData5 = new QingBiaoData();
                            if (!qingBiaoData3.DicData.ContainsKey("名称"))
                            {
                                qingBiaoData3.DicData.Add("名称", qingBiaoData4.Mc);
                            }
                            if (!qingBiaoData3.DicData.ContainsKey("规格型号"))
                            {
                                qingBiaoData3.DicData.Add("规格型号", qingBiaoData4.Gg);
                            }
                            if (!qingBiaoData3.DicData.ContainsKey("单位"))
                            {
                                qingBiaoData3.DicData.Add("单位", qingBiaoData4.Dw);
                            }
                            if (!qingBiaoData3.DicData.ContainsKey("来源"))
                            {
                                // "来源" becomes "自有" only when the summary's "市场" is "1"; otherwise
                                // it is an empty string.
                                qingBiaoData3.DicData.Add("来源", qingBiaoData4.DicData["市场"] == "1" ? "自有" : "");
                            }
                            if (!qingBiaoData3.DicData.ContainsKey("单价"))
                            {
                                qingBiaoData3.DicData.Add("单价", qingBiaoData4.Dj.ToString());
                            }
                            if (!qingBiaoData3.DicData.ContainsKey("除税单价"))
                            {
                                qingBiaoData3.DicData.Add("除税单价", qingBiaoData4.Dej.ToString());
                            }
                            if (!qingBiaoData3.DicData.ContainsKey("总量"))
                            {
                                qingBiaoData3.DicData.Add("总量", num.ToString());
                            }
                            // The first resource seen per RcjId is kept in the dictionary. Later
                            // ones add their share to that record's "总量", which is why "总量" must
                            // hold a decimal-parsable string. Example: shares 0.5 and 1.5 for one
                            // RcjId give a total of 2.0.
                            if (!dictionary.ContainsKey(customRcj.RcjId))
                            {
                                dictionary.Add(customRcj.RcjId, qingBiaoData3);
                            }
                            else
                            {
                                qingBiaoData5 = dictionary[customRcj.RcjId];
                                qingBiaoData5.DicData["总量"] = (decimal.Parse(qingBiaoData5.DicData["总量"]) + num).ToString();
                            }
                        }
                    }
                }
                // The merged records are the same objects as the first child resources, so those
                // child entries also carry the summed "总量".
                qingBiaoData.ListRcj.AddRange(dictionary.Values);
            }
        }

        protected override void InitDelayData(XmData xm)
        {
            base.InitDelayData(xm);
            this.writeCGND(xm);
        }

        /// <summary>
        /// Adds "计划外投资" to the project's Ztbxx only if it is absent. The value is the sum over all
        /// Lb 3 units that have that key.
        /// </summary>
        private void writeCGND(XmData k)
        {
            decimal num = 0.0M;
            foreach (Dwgc dwgc in k.gGcList.FindAll((Predicate<Dwgc>) (o => o.Lb == 3)))
            {
                if (dwgc.DicData.ContainsKey("计划外投资"))
                {
                    num += dataFun.Str2Decimal(dwgc.DicData["计划外投资"]);
                }
            }
            if (!k.Ztbxx.DicData.ContainsKey("计划外投资"))
            {
                // Rounded to two places away from zero, e.g. a sum of 1.005 is stored as "1.01".
                k.Ztbxx.DicData.Add("计划外投资", Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString());
            }
        }
    }
}
