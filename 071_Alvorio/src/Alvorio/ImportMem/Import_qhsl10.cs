/*
 * Adds derived resource rows to bill items during delayed initialisation of imported data. At unit
 * level, resource summary entries are indexed by RcjId. Each bill item from the Fbfx and Csxm
 * lists is matched against that index. Where an entry's GCL minus DSL is nonzero and its category
 * codes match, new QingBiaoData rows are built with the difference, a scaled quantity and an
 * amount, and appended to the item's OtherChildren. At project level, each unit with Lb 3 copies
 * its RCJLB value onto its bill items. Both overrides run the base step first.
 */
using DataBaseInterFace;
using DataBaseInterFace.Extension;
using DataBaseInterFace.Model;
using DataBaseInterFace.Model.Option;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Alvorio.ImportMem
{
    public class Import_qhsl10:Import
    {
        DataCommon dataCommon = new DataCommon();
        /// <summary>
        /// Unit-level hook: runs the inherited delayed initialisation for the unit, then derives
        /// the extra resource rows for its bill items.
        /// </summary>
        protected override void InitDelayData(Dwgc gc)
        {
            base.InitDelayData(gc);
            setDataFromDeRcjAndRcjhz(gc);
        }

        /// <summary>
        /// 从单位工程中定额人材机（临时）【RCJHZ表】中 给清单取数量（人材机数量)
        /// </summary>
        /// <param name="gc"></param>
        protected void setDataFromDeRcjAndRcjhz(Dwgc gc)
        {
            // Index of summary entries by RcjId; when several entries share an id, the first one
            // in ListRcjhzMx is kept and later ones are ignored.
            Dictionary<string, QingBiaoData> dic = new Dictionary<string, QingBiaoData>();
            foreach (QingBiaoData qb in gc.ListRcjhzMx)
            {
                if (!dic.ContainsKey(qb.RcjId))
                {
                    dic.Add(qb.RcjId, qb);
                }
            }
            // Union yields each distinct element once, so an item in both Fbfx and Csxm is
            // processed a single time; only rows typed QingDan are handled.
            foreach (QingBiaoData qbd in gc.ListFbfx.Union(gc.ListCsxm).Where(o => o.DataType == EnumDataType.QingDan))
            {
                // Rows built for this bill item are gathered here and attached in one step after
                // all its resources are checked.
                List<QingBiaoData> lqd = new List<QingBiaoData>();
                foreach (QingBiaoData dr in qbd.ListRcj)
                {
                    // The bill item's own quantity of this resource; every derived GCL and SL
                    // below is multiplied by it.
                    decimal dr_sl = dr.Sl;
                    if (dic.ContainsKey(dr.RcjId))
                    {
                        QingBiaoData de = dic[dr.RcjId];
                        // An empty DSL or GCL string counts as zero; other non-numeric text makes
                        // Convert.ToDecimal throw a FormatException.
                        decimal des = Convert.ToDecimal(de.DicData["DSL"] == "" ? "0" : de.DicData["DSL"]);
                        // dsl is GCL minus DSL, e.g. GCL "10" and DSL "4" give 6; a resource with
                        // no summary entry produces no row at all.
                        decimal dsl = Convert.ToDecimal(de.DicData["GCL"] == "" ? "0" : de.DicData["GCL"]) - des;
                        string deLb = de.Rcjlb;//定额人材机类型
                        string deDw = de.Dw;//定额人材机单位
                        // All three code checks must match and the difference must be nonzero,
                        // otherwise no row is produced for this entry.
                        if (deLb == "7464"//人工费（小定额id）
                            && de.DicData["YCSF"] == "7430"//允许市场化（小定额id）
                            && de.DicData["SFZD"] == "7430"//是否暂定单价（小定额id）
                            && dsl != 0)//当附条件时下级人材机在化
                        {
                            // With children, the parent gets no row of its own; each child found
                            // in the index gets a row built from the child's own GCL minus DSL,
                            // and children missing from the index are skipped.
                            if(de.Children.Count>0)
                            {
                                foreach (QingBiaoData deChild in de.Children)
                                {
                                    if(dic.ContainsKey(deChild.RcjId))
                                    {
                                        QingBiaoData ChildrenDe = dic[deChild.RcjId];
                                        decimal ChildrenDes = Convert.ToDecimal(ChildrenDe.DicData["DSL"] == "" ? "0" : ChildrenDe.DicData["DSL"]);
                                        decimal Childrendsl = Convert.ToDecimal(ChildrenDe.DicData["GCL"] == "" ? "0" : ChildrenDe.DicData["GCL"]) - ChildrenDes;
                                        QingBiaoData qbData = new QingBiaoData();
                                        // A child whose own difference is zero is skipped even
                                        // though the parent's difference was nonzero.
                                        if (Childrendsl != 0)
                                        {
                                            qbData.DicData["DF"] = "7464";//人工费
                                            qbData.DicData["RCJID"] = deChild.RcjId;
                                            qbData.DicData["MC"] = ChildrenDe.Mc;
                                            qbData.DicData["GG"] = ChildrenDe.Gg;
                                            qbData.DicData["DW"] = ChildrenDe.Dw;
                                            qbData.DicData["DSL"] = Math.Round(Childrendsl, 2, MidpointRounding.AwayFromZero).ToString();
                                            // Quantity is scaled by the child's Sl and kept to
                                            // three places, e.g. dr_sl 2 and deChild.Sl 0.5 give
                                            // "1.000".
                                            qbData.DicData["GCL"] = Math.Round(dr_sl * deChild.Sl, 3, MidpointRounding.AwayFromZero).ToString();
                                            // Units "%" and "元" are divided by 100; the check
                                            // reads DW after it was copied from the child entry.
                                            if (qbData.DicData["DW"] == "%" || qbData.DicData["DW"] == "元")
                                            {
                                                qbData.DicData["SL"] = Math.Round(Childrendsl * dr_sl * deChild.Sl / 100, 2, MidpointRounding.AwayFromZero).ToString();
                                            }
                                            else
                                            {
                                                // E.g. Childrendsl 6, dr_sl 2, deChild.Sl 0.5 give
                                                // "6.00"; rounding is two places with midpoints away
                                                // from zero, so 2.345 becomes 2.35.
                                                qbData.DicData["SL"] = Math.Round(Childrendsl * dr_sl * deChild.Sl, 2, MidpointRounding.AwayFromZero).ToString();
                                            }
                                            qbData.DicData["SFZD"] = "";//回车否暂定
                                            lqd.Add(qbData);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without children, a single row is built from the matched entry
                                // itself, using dr_sl unscaled.
                                QingBiaoData qbData = new QingBiaoData();
                                if (qbData != null)
                                {
                                    qbData.DicData["DF"] = "7464";//人工费
                                    qbData.DicData["DSL"] = Math.Round(dsl, 2, MidpointRounding.AwayFromZero).ToString();
                                    qbData.DicData["MC"] = de.Mc;
                                    qbData.DicData["DW"] = deDw;
                                    qbData.DicData["RCJID"] = de.RcjId;
                                    qbData.DicData["GG"] = de.Gg;
                                    qbData.DicData["GCL"] = Math.Round(dr_sl, 3, MidpointRounding.AwayFromZero).ToString();
                                    if (qbData.DicData["DW"] == "%" || qbData.DicData["DW"] == "元")
                                    {
                                        // E.g. dsl 6 and dr_sl 2.5 give "0.15" for these units;
                                        // the other branch gives "15.00".
                                        qbData.DicData["SL"] = Math.Round(dsl * dr_sl / 100, 2, MidpointRounding.AwayFromZero).ToString();
                                    }
                                    else
                                    {
                                        qbData.DicData["SL"] = Math.Round(dsl * dr_sl, 2, MidpointRounding.AwayFromZero).ToString();
                                    }
                                    qbData.DicData["SFZD"] = "";//回车否暂定
                                    lqd.Add(qbData);
                                }
                            }
                        }
                        // Same construction as the branch above but for code 7476, with no YCSF or
                        // SFZD test; an entry has one Rcjlb, so at most one of the two branches
                        // runs for it.
                        if (deLb == "7476"//机械费（小定额id）
                            && dsl != 0)//当附条件时下级人材机在化
                        {
                            if (de.Children.Count > 0)
                            {
                                foreach (QingBiaoData deChild in de.Children)
                                {
                                    if(dic.ContainsKey(deChild.RcjId))
                                    {
                                        QingBiaoData ChildrenDe = dic[deChild.RcjId];
                                        decimal ChilrenDes = Convert.ToDecimal(ChildrenDe.DicData["DSL"] == "" ? "0" : ChildrenDe.DicData["DSL"]);
                                        decimal Childrendsl = Convert.ToDecimal(ChildrenDe.DicData["GCL"] == "" ? "0" : ChildrenDe.DicData["GCL"]) - ChilrenDes;
                                        QingBiaoData qbData = new QingBiaoData();
                                        if (Childrendsl != 0)
                                        {
                                            qbData.DicData["DF"] = "7476";//机械费
                                            qbData.DicData["RCJID"] = deChild.RcjId;
                                            qbData.DicData["MC"] = ChildrenDe.Mc;
                                            qbData.DicData["GG"] = ChildrenDe.Gg;
                                            qbData.DicData["DW"] = ChildrenDe.Dw;
                                            qbData.DicData["DSL"] = Math.Round(Childrendsl, 2, MidpointRounding.AwayFromZero).ToString();
                                            qbData.DicData["GCL"] = Math.Round(dr_sl * deChild.Sl, 3, MidpointRounding.AwayFromZero).ToString();
                                            if (qbData.DicData["DW"] == "%" || qbData.DicData["DW"] == "元")
                                            {
                                                qbData.DicData["SL"] = Math.Round(Childrendsl * dr_sl * deChild.Sl / 100, 2, MidpointRounding.AwayFromZero).ToString();
                                            }
                                            else
                                            {
                                                qbData.DicData["SL"] = Math.Round(Childrendsl * dr_sl * deChild.Sl, 2, MidpointRounding.AwayFromZero).ToString();
                                            }
                                            qbData.DicData["SFZD"] = "";//回车否暂定
                                            lqd.Add(qbData);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                QingBiaoData qbData = new QingBiaoData();
                                if (qbData != null)
                                {
                                    qbData.DicData["DF"] = "7476";//机械费
                                    qbData.DicData["DSL"] = Math.Round(dsl, 2, MidpointRounding.AwayFromZero).ToString();
                                    qbData.DicData["MC"] = de.Mc;
                                    qbData.DicData["DW"] = deDw;
                                    qbData.DicData["RCJID"] = de.RcjId;
                                    qbData.DicData["GG"] = de.Gg;
                                    qbData.DicData["GCL"] = Math.Round(dr_sl, 3, MidpointRounding.AwayFromZero).ToString();
                                    if (qbData.DicData["DW"] == "%" || qbData.DicData["DW"] == "元")
                                    {
                                        qbData.DicData["SL"] = Math.Round(dsl * dr_sl / 100, 2, MidpointRounding.AwayFromZero).ToString();
                                    }
                                    else
                                    {
                                        qbData.DicData["SL"] = Math.Round(dsl * dr_sl, 2, MidpointRounding.AwayFromZero).ToString();
                                    }
                                    qbData.DicData["SFZD"] = "";//回车否暂定
                                    lqd.Add(qbData);
                                }
                            }
                        }
                    }
                }
                // Derived rows are appended after any existing OtherChildren; running this again
                // for the same unit would append another set.
                qbd.OtherChildren.AddRange(lqd);
            }
        }
        /// <summary>
        /// Project-level hook: runs the inherited delayed initialisation, then pushes each unit's
        /// RCJLB value down to its bill items.
        /// </summary>
        protected override void InitDelayData(XmData xm)
        {
            base.InitDelayData(xm);
            setDataFromRcjAndRcjhz(xm);
        }

        protected void setDataFromRcjAndRcjhz(XmData xm)
        {
            // Only units whose Lb is 3 are processed; other units are left unchanged.
            foreach (Dwgc gc in xm.gGcList.Where(o=>o.Lb==3))
            {
                string lb = gc.DicData["RCJLB"];
                // As in the unit-level step, Union visits an item present in both lists once, and
                // only QingDan rows are tagged.
                foreach (QingBiaoData qbData in gc.ListFbfx.Union(gc.ListCsxm).Where(o=>o.DataType==EnumDataType.QingDan))
                {
                    // Each bill item receives the unit's RCJLB value under the same key, added
                    // with Add rather than the indexer.
                    qbData.DicData.Add("RCJLB", lb);
                }
            }
        }
    }
}
