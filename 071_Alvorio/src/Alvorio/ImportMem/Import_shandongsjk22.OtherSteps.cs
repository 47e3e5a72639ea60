/*
 * Extra import steps for the Shandong variant that enrich parsed unit-project data. Items are
 * matched against the unit's resource summary list, ListRcjhzMx, either by RcjId or by code, name,
 * unit, spec and price. Derived amounts are written back as decimal strings into each item's
 * DicData. The steps only read the summary list and never change it, so they do not depend on one
 * another's order. A small settings type for safety and civilised-construction fee rates sits
 * alongside them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataBaseInterFace.Model;
using System.Windows.Forms;



namespace Alvorio.ImportMem
{
    /// <summary>
    /// Import_shandongsjk 的摘要说明
    /// </summary>
    public partial class Import_shandongsjk22 : Import
    {

        //增加方案保存
        private void AddFaSave(DataBaseInterFace.Model.Dwgc gc)
        {
            var qdlist = gc.ListRcjhzMx;

            // Only provisional-material rows (Clzg) in ListQtxmEx take part. Other rows keep their
            // 方案保存 unchanged.
            foreach (QingBiaoData qingDan in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Clzg))
            {
                foreach (QingBiaoData qingDanGuZhi in qdlist)
                {
                    // A row must equal a summary entry on all five fields, price included. The
                    // first match wins, and a row with no match is left untouched.
                    if (qingDan.Bh == qingDanGuZhi.Bh && qingDan.Mc == qingDanGuZhi.Mc && qingDan.Dw == qingDanGuZhi.Dw && qingDan.Gg == qingDanGuZhi.Gg && qingDan.CsDj == qingDanGuZhi.CsDj)
                    {
                        qingDan.DicData["方案保存"] = qingDanGuZhi.DicData["含税单价"];
                        break;
                    }
                }
            }
        }

        //广联达的数据增加“其中：暂估价”
        private void AddQzGjj2BaseJt(DataBaseInterFace.Model.Dwgc gc)
        {
            var qdlist = gc.ListRcjhzMx;
            foreach (QingBiaoData qdData in gc.ListFbfx.Where(p => p.DataType == EnumDataType.QingDan))
            {
                // Built anew for each bill item, so resource totals are grouped by RcjId within
                // one item only.
                Dictionary<string, QingBiaoData> dicRcj = new Dictionary<string, QingBiaoData>();
                // Only items with Lb "2" that do not include equipment (包含设备 "0") get the three 主材
                // keys.
                if (qdData.Lb =="2" &&qdData.DicData["包含设备"]== "0")
                {
                    decimal qzgjjL = new decimal();
                    decimal qzgjjS = new decimal();
                    foreach (QingBiaoData rcj in qdData.ListRcj)
                    {
                        string rcjId = rcj.RcjId;
                        QingBiaoData qdRcjList = qdlist.Where(p => p.RcjId == rcjId).FirstOrDefault();

                        // Resources whose RcjId is missing from the summary list are skipped, so
                        // they add nothing to any total.
                        if (qdRcjList != null)
                        {
                            // A repeated RcjId adds to the stored amount, parsed back from its
                            // string. For example, entries of 10.5 and 4.5 store "15.0".
                            if (dicRcj.ContainsKey(rcjId))
                            {
                                decimal hj;
                                decimal.TryParse(dicRcj[rcjId].DicData["含税金额"], out hj);
                                hj += rcj.Hj;
                                dicRcj[rcjId].DicData["含税金额"] = hj.ToString();
                            }
                            else
                            {
                                QingBiaoData zgRcj = new QingBiaoData();
                                zgRcj.DicData.Add("RcjId", rcjId);
                                zgRcj.DicData.Add("含税金额", rcj.Hj.ToString());
                                zgRcj.DicData.Add("主辅材", qdRcjList.DicData["主辅材"].ToString());
                                zgRcj.DicData.Add("Rcjlb", qdRcjList.DicData["Rcjlb"].ToString());
                                dicRcj.Add(rcjId, zgRcj);
                            }
                        }
                    }
                    foreach (var rcj in dicRcj.Values)
                    {
                        // Only grouped resources whose Rcjlb is "工日" count. A 主辅材 flag of "0" adds
                        // to qzgjjL and any other value adds to qzgjjS.
                        if (rcj.Rcjlb == "工日")
                        {
                            if (rcj.DicData["主辅材"] == "0")
                            {
                                qzgjjL = qzgjjL+rcj.Hj;
                            }
                            else
                            {
                                qzgjjS = qzgjjS + rcj.Hj;

                            }
                        }
                    }
                    decimal zcfL = decimal.Zero;
                    decimal CsDjTotal = qdData.Sl;
                    foreach (QingBiaoData rcjZixiang in qdData.Children)
                    {
                        decimal rcjCsDjSum = rcjZixiang.Sl;
                        // Each child's share is its Sl over the item's Sl, rounded to 6 places, or
                        // 0 when the item's Sl is 0. For example, item Sl 4 and child Sl 1 give
                        // 0.25, and Clf 10.10 × 0.25 = 2.525 rounds to 2.53.
                        decimal rcjCsDj = CsDjTotal != 0 ? Math.Round(rcjCsDjSum / CsDjTotal, 6, MidpointRounding.AwayFromZero) : 0;
                        zcfL += Math.Round(rcjZixiang.Clf * rcjCsDj, 2, MidpointRounding.AwayFromZero);
                    }
                    // Existing values are kept: each key is added only if absent, so a second run
                    // leaves the first results in place.
                    if (!qdData.DicData.ContainsKey("主材市场价"))
                    {
                        qdData.DicData.Add("主材市场价", qzgjjL.ToString());
                    }
                    if (!qdData.DicData.ContainsKey("主材暂估价"))
                    {
                        qdData.DicData.Add("主材暂估价", qzgjjS.ToString());
                    }
                    if (!qdData.DicData.ContainsKey("主材总价"))
                    {
                        qdData.DicData.Add("主材总价", zcfL.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// For each unit with Lb 3, prices every bill item's resources from the summary list and
        /// splits the item's labour, material and machine fees into measure-fee parts.
        /// </summary>
        private void SetRgfTransMeasures(XmData xm)
        {
            //人工费措施费取甲供
            string czfFei = xm.Xmxx.DicData["专业类别"];
            foreach (DataBaseInterFace.Model.Dwgc gc in xm.gGcList.FindAll(p => p.Lb == 3))
            {
                var qdlist = gc.ListRcjhzMx;
                // ToList snapshots the matching items before their DicData is changed in the loop.
                foreach (DataBaseInterFace.Model.QingBiaoData qingDan in gc.ListFbfx.Where(p => p.DataType == EnumDataType.QingDan).ToList())
                {
                    string Clf = qingDan.DicData["材料费"];
                    string Jxf = qingDan.DicData["机械费"];
                    string Zcf = qingDan.DicData["主材费"];
                    qingDan.DicData["材料费"] = Clf.ToString();
                    qingDan.DicData["机械费"] = Jxf.ToString();
                    qingDan.DicData["主材费"] = Zcf.ToString();
                    decimal rgf = new decimal();
                    decimal jxf = new decimal();
                    decimal clf = new decimal();
                    //计算人材机价格
                    foreach (QingBiaoData rcjZixiang in qingDan.ListRcj)
                    {                        
                        // The consumption per unit of item quantity is rounded to 6 places, and is
                        // 0 when the item quantity is 0.
                        decimal rcjCsDjSum = qingDan.Sl == Decimal.Zero ? Decimal.Zero : Math.Round(rcjZixiang.Sl / qingDan.Sl, 6, MidpointRounding.AwayFromZero);
                        QingBiaoData qdRcjList = qdlist.Where(p => p.RcjId == rcjZixiang.RcjId).FirstOrDefault();
                        if (qdRcjList != null)
                        {
                            decimal hsdj;
                            // A 专业类别 of "2" takes the summary CsDj as the price. Any other value
                            // takes HsDj.
                            if (czfFei == "2")
                            {
                                hsdj = qdRcjList.CsDj ;
                            }
                            else
                            {
                                hsdj = qdRcjList.HsDj ;
                            }
                            decimal hj = hsdj * rcjCsDjSum;
                            rcjZixiang.DicData["单价"] = hsdj.ToString();
                            rcjZixiang.DicData["含税金额"] = hj.ToString();
                            // The per-unit consumption is kept in 方案保存, overwriting whatever was
                            // there.
                            rcjZixiang.DicData["方案保存"] = rcjCsDjSum.ToString();
                            // 工日 amounts go to rgf. Machine-type categories flagged 主辅材 "0" go to
                            // clf unless Szlb is "工日". 主材 amounts go to jxf. Anything else is
                            // priced and written but not totalled.
                            if (qdRcjList.DicData["Rcjlb"] == "工日")
                            {
                                rgf = rgf + hj;
                            }
                            else
                            {
                                if (qdRcjList.DicData["Rcjlb"] == "机械费" || qdRcjList.DicData["Rcjlb"] == "仪器费" || qdRcjList.DicData["Rcjlb"] == "零星机具使用费" || qdRcjList.DicData["Rcjlb"] == "零星机具费")
                                {
                                    if (qdRcjList.DicData["主辅材"] == "0")
                                    {
                                        if (qdRcjList.DicData["Szlb"] == "工日")
                                        {
                                            // Skips only this resource. The totals for the rest of
                                            // the item carry on.
                                            continue;
                                        }
                                        else
                                        {
                                            clf += hj;
                                        }
                                        
                                    }
                                }
                                if (qdRcjList.DicData["Rcjlb"] == "主材")
                                {
                                    jxf += hj;
                                }
                            }
                        }
                    }
                    // All six results use two places with midpoint away from zero.
                    qingDan.DicData["措施费金额_人工费"] = Math.Round(rgf, 2, MidpointRounding.AwayFromZero).ToString();
                    qingDan.DicData["措施费金额_材料费"] = Math.Round(clf, 2, MidpointRounding.AwayFromZero).ToString();
                    qingDan.DicData["措施费金额_机械费"] = Math.Round(jxf, 2, MidpointRounding.AwayFromZero).ToString();
                    // Each remainder is the item's own fee minus the computed part. For example,
                    // Rgf 100 with rgf 80.456 gives "19.54".
                    qingDan.DicData["措施费金额_其他"] = Math.Round(System.Convert.ToDecimal(qingDan.Rgf) - rgf, 2, MidpointRounding.AwayFromZero).ToString();
                    qingDan.DicData["措施费金额_主材费"] = Math.Round(System.Convert.ToDecimal(qingDan.Clf) - clf, 2, MidpointRounding.AwayFromZero).ToString();
                    qingDan.DicData["措施费金额_设备费"] = Math.Round(System.Convert.ToDecimal(qingDan.Jxf) - jxf, 2, MidpointRounding.AwayFromZero).ToString();
                }
            }
        }

        //计算质量安全，文明费用为2.1
        //计费证书_安全施工费
        //计费证书_文明施工费
        protected partial class AqwmsgfSgdfl
        {
            /// <summary>
            /// Xmlb starts as an empty string while Jsfs and Zy start null and Fl starts at zero,
            /// so readers of the string properties must allow for null.
            /// </summary>
            public string Xmlb { set; get; } = string.Empty;
            public decimal Fl { set; get; }
            public string Jsfs { set; get; }
            public string Zy { set; get; }
        }



    }
}
