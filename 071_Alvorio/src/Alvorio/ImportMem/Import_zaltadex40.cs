/*
 * Extends the shared import step so that, after the base delayed initialisation, it writes a fixed
 * rate into selected measure items and adds summary child rows to bill items. A hard-coded table
 * of Gdfl rows maps a pair of codes to a decimal rate. SetCsxmGdFl reads two values from the
 * project's DicData and copies the rate of the first matching row into each qualifying measure
 * item. AdjustVirtualQingDan first links every resource line, whether in a bill item or under a
 * summary entry, to the summary entry with the same RcjId. It then sums qualifying quantities per
 * RcjId within each bill item and appends one new QingBiaoData per total to that item's
 * OtherChildren. The table must exist before SetCsxmGdFl runs, and the linking pass must finish
 * before the summing pass reads ClRef.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FhCX8m9lMDMlVlUIgSj;
using DataBaseInterFace.Model;
namespace Alvorio.ImportMem
{
    /// <summary>
    /// Import variant whose only changes are the two adjustments run at the end of delayed
    /// initialisation.
    /// </summary>
    public class Import_zaltadex40 : Import
    {
        //基础全费率计算
        private List<Gdfl> gdflList;
        /// <summary>
        /// Order matters: gdflList is filled first because SetCsxmGdFl reads it, and both
        /// adjustments run only after base.InitDelayData has finished with gc.
        /// </summary>
        protected override void InitDelayData(Dwgc gc)
        {
            gdflList = InitialGdFl();
            base.InitDelayData(gc);
            SetCsxmGdFl(gc);
            AdjustVirtualQingDan(gc);
        }
        /// <summary>
        /// Looks up one rate for the whole project and stamps it on every qualifying measure item;
        /// items that fail any check keep whatever value they already had.
        /// </summary>
        private void SetCsxmGdFl(Dwgc k)
        {
            string xmmc;
            string sfgc;
            // If either key is absent, TryGetValue leaves xmmc or sfgc null, and that null is then
            // compared as it stands in the lookup below.
            k.DicData.TryGetValue(EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(14558), out xmmc);
            k.DicData.TryGetValue(EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(14668), out sfgc);
            // Only qingdan-type measure items whose Xmlb equals the code for 7470 are considered;
            // all other measure rows are left untouched.
            foreach (QingBiaoData qd in k.ListCsxm.Where(m => m.DataType == EnumDataType.QingDan && m.Xmlb == EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7470)))
            {
                // When sfgc equals either of the two excluded codes (17114 or 17122), no lookup is
                // made and no item gets a rate.
                if (sfgc != EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(17114) && sfgc != EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(17122))
                {
                    // Note the crossed match: the row's Jsfs is compared with xmmc and its Zylb
                    // with sfgc. Every code pair in the table is unique, so at most one row can
                    // match.
                    Gdfl item = gdflList.FirstOrDefault(o => o.Jsfs == xmmc && o.Zylb == sfgc);
                    // If no row matches, nothing is written and no default rate is applied.
                    if (item != null)
                    {
                        // The rate is stored as text, so 3.8M becomes "3.8", with the decimal
                        // separator taken from the current culture.
                        qd.DicData[EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(20328)] = item.GdFl.ToString();//全费率
                    }
                }
            }
        }
        /// <summary>
        /// Builds a new list on each call with 28 rows: 14 Zylb codes, each appearing twice, once
        /// with Jsfs code 7470 and once with 7464. Within each pair the 7470 row carries a rate
        /// equal to or higher than the 7464 row, for example 3.8 and 3.4.
        /// </summary>
        public List<Gdfl> InitialGdFl()
        {
            return new List<Gdfl>()
            {
                //建筑工程 
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7470),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX (7470),
                    GdFl=3.8M
                },//建筑工程	一类工程	一般计税
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7470),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX (7464),
                    GdFl=3.4M
                },//建筑工程	一类工程	简易计税
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7464),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX (7470),
                    GdFl=3.8M
                },//建筑工程	二类工程	一般计税
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7464),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX (7464),
                    GdFl=3.4M
                },//建筑工程	二类工程	简易计税
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7476),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX (7470),
                    GdFl=2.9M
                },//建筑工程	三类工程	一般计税
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7476),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX (7464),
                    GdFl=2.7M
                },//建筑工程	三类工程	简易计税
                //安装工程
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(9132),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7470),
                    GdFl=1.9M
                },//安装工程	一类工程	一般计税
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(9132),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7464),
                    GdFl=1.7M
                },//安装工程	一类工程	简易计税
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(10298),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7470),
                    GdFl=0.9M
                },//安装工程	二类工程	一般计税
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(10298),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7464),
                    GdFl=0.8M
                },//安装工程	二类工程	简易计税
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(10304),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7470),
                    GdFl=3.8M
                },//安装工程	三类工程	一般计税
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(10304),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7464),
                    GdFl=3.4M
                },//安装工程	三类工程	简易计税
                //市政工程
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(8420),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7470),
                    GdFl=3.8M
                },//市政工程	一类工程	一般计税
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(8420),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7464),
                    GdFl=3.4M
                },//市政工程	一类工程	简易计税
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(10390),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7470),
                    GdFl=3.8M
                },//市政工程	二类工程	一般计税
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(10390),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7464),
                    GdFl=3.4M
                },//市政工程	二类工程	简易计税
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(10310),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7470),
                    GdFl=3.8M
                },//市政工程	三类工程	一般计税
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(10310),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7464),
                    GdFl=3.4M
                },//市政工程	三类工程	简易计税
                //园林绿化
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(17130),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7470),
                    GdFl=1.9M
                },//园林绿化	一类工程	一般计税
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(17130),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7464),
                    GdFl=1.7M
                },//园林绿化	一类工程	简易计税
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(17138),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7470),
                    GdFl=1.9M
                },//园林绿化
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(17138),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7464),
                    GdFl=1.7M
                },//园林绿化
                //城市轨道交通
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(16114),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7470),
                    GdFl=3.8M
                },//城市轨道交通
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(16114),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7464),
                    GdFl=3.4M
                },//城市轨道交通
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(16122),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7470),
                    GdFl=1.9M
                },//城市轨道交通
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(16122),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7464),
                    GdFl=1.7M
                },//城市轨道交通
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(17146),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7470),
                    GdFl=1.9M
                },//城市轨道交通-机械及电气设备安装(不含市政道路路灯电力外线工程和城市配电网通信线工程)
                new Gdfl()
                {
                    Zylb=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(17146),
                    Jsfs=EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7464),
                    GdFl=1.7M
                },//城市轨道交通-机械及电气设备安装(不含市政道路路灯电力外线工程和城市配电网通信线工程)
            };
        }
        /// <summary>
        /// 虚拟清单调整
        /// </summary>
        private void AdjustVirtualQingDan(Dwgc k)
        {
            // Maps each RcjId to every resource line that carries it, drawn from two sources, so
            // that one summary entry can later be linked to all of them.
            Dictionary<string, List<QingBiaoData>> zmbBqdic = new Dictionary<string, List<QingBiaoData>>();
            // First source: the resource lines of every qingdan item in the bill.
            foreach (QingBiaoData qd in k.ListFbfx.Where(m => m.DataType == EnumDataType.QingDan))
            {
                foreach (QingBiaoData qdrcj in qd.ListRcj)
                {
                    if (!zmbBqdic.ContainsKey(qdrcj.RcjId))
                    {
                        zmbBqdic.Add(qdrcj.RcjId, new List<QingBiaoData>());
                    }
                    zmbBqdic[qdrcj.RcjId].Add(qdrcj);
                }
            }
            // Second source: the children of summary entries. Linking these too is what gives
            // clrcj.ClRef a value in the nested pass below.
            foreach (QingBiaoData qdrcj in k.ListRcjhzMx)
            {
                foreach (QingBiaoData child in qdrcj.Children)
                {
                    if (!zmbBqdic.ContainsKey(child.RcjId))
                    {
                        zmbBqdic.Add(child.RcjId, new List<QingBiaoData>());
                    }
                    zmbBqdic[child.RcjId].Add(child);
                }
            }

            // Links each collected line to its summary entry. The Remove call makes the first
            // summary entry with a given RcjId win, so a later entry with the same id cannot
            // overwrite ClRef.
            foreach (QingBiaoData qdrcj in k.ListRcjhzMx)
            {
                if (zmbBqdic.ContainsKey(qdrcj.RcjId))
                {
                    foreach (QingBiaoData bq in zmbBqdic[qdrcj.RcjId])
                    {
                        bq.ClRef = qdrcj;
                    }
                    zmbBqdic.Remove(qdrcj.RcjId);
                }
            }

            // Each bill item gets its own dic, so totals never mix across items.
            foreach (QingBiaoData outputbq in k.ListFbfx.Where(m => m.DataType == EnumDataType.QingDan))
            {
                Dictionary<string, RcjSummary> dic = new Dictionary<string, RcjSummary>();
                foreach (QingBiaoData bq in outputbq.ListRcj)
                {
                    // Only lines linked to a summary entry of category code 7464 take part; lines
                    // with no matching summary entry have a null ClRef and are skipped.
                    if (bq.ClRef != null && bq.ClRef.Rcjlb == EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7464))
                    {
                        decimal fySl = bq.Sl;
                        decimal ckDj = bq.ClRef.Dj;
                        decimal ckHj = 0;
                        // If the linked summary entry has children, the quantity is spread to
                        // those children. Otherwise the line itself is counted, as long as it
                        // passes the flag check.
                        if (bq.ClRef.Children.Count > 0)
                        {
                            foreach (QingBiaoData clrcj in bq.ClRef.Children)
                            {
                                decimal dsl = clrcj.Sl;
                                // A child counts only if its own summary entry is also of category
                                // 7464 and its flag under key 15966 equals the code for 604.
                                if (clrcj.ClRef != null && clrcj.ClRef.Rcjlb == EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(7464) && clrcj.ClRef.DicData[EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(15966)] == EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(604))
                                {
                                    // The child's quantity is scaled by the bill line's quantity
                                    // and rounded to 6 places, for example 2.5 × 0.4 = 1.000000.
                                    decimal newSl = Math.Round(fySl * dsl, 6, MidpointRounding.AwayFromZero);
                                    // The price comes from the child's linked summary entry, not
                                    // from the child line itself.
                                    decimal newDj = clrcj.ClRef.Dj;
                                    if (dic.ContainsKey(clrcj.RcjId))
                                    {
                                        // Hj is recomputed from the running quantity rather than
                                        // by summing rounded parts. For example, two additions of
                                        // 0.003 at price 1 each round to 0.00 on their own, but
                                        // the total 0.006 rounds to 0.01.
                                        dic[clrcj.RcjId].Sl += newSl;
                                        dic[clrcj.RcjId].Hj = Math.Round(dic[clrcj.RcjId].Sl * newDj, 2, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        // The first time an RcjId appears under this bill item, a
                                        // new total is started with the child line as Owner and
                                        // the name and unit taken from its summary entry.
                                        dic.Add(clrcj.RcjId, new RcjSummary()
                                        {
                                            Owner = clrcj,
                                            Sl = newSl,
                                            Dj = newDj,
                                            Hj = Math.Round(newSl * newDj, 2, MidpointRounding.AwayFromZero),
                                            Dw = clrcj.ClRef.Dw,
                                            Mc = clrcj.ClRef.Mc
                                        });
                                    }
                                }
                            }
                        }
                        else if (bq.ClRef.DicData[EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(15966)] == EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(604))
                        {
                            // For a single line, the first total keeps the line's own Hj as it is;
                            // Hj is recomputed only when a later line adds to it.
                            ckHj = bq.Hj;
                            // Example: a first line with Sl 3 stores Dj 10 and its own Hj. A
                            // second line with Sl 2 raises Sl to 5 and sets Hj to 50.00 using the
                            // stored Dj.
                            if (dic.ContainsKey(bq.RcjId))
                            {
                                dic[bq.RcjId].Sl += fySl;//工程量累加
                                dic[bq.RcjId].Hj = Math.Round(dic[bq.RcjId].Sl * dic[bq.RcjId].Dj, 2, MidpointRounding.AwayFromZero);//合价重新计算
                            }
                            else
                            {
                                // The price is the summary entry's Dj, while Owner points at the
                                // bill item's resource line.
                                dic.Add(bq.RcjId, new RcjSummary()
                                {
                                    Owner = bq,
                                    Sl = fySl,
                                    Dj = ckDj,
                                    Hj = ckHj,
                                    Dw = bq.ClRef.Dw,
                                    Mc = bq.ClRef.Mc
                                });
                            }
                        }
                    }
                }
                // Produces one output row per RcjId. Ids from nested children and from single
                // lines share dic, so a child and a single line with the same RcjId are merged
                // into one row.
                foreach (RcjSummary qv in dic.Values)
                {
                    QingBiaoData qbq = new QingBiaoData();
                    // Name and unit are stored only as text. The three numbers go into DicData as
                    // culture-formatted strings and again into DicDecData as decimals, so they can
                    // be read without parsing.
                    qbq.DicData.Add(EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(5970), qv.Mc);
                    qbq.DicData.Add(EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(9028), qv.Dw);
                    qbq.DicData.Add(EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(9566), qv.Sl.ToString());
                    qbq.DicData.Add(EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(9064), qv.Dj.ToString());
                    qbq.DicData.Add(EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(2288), qv.Hj.ToString());
                    qbq.DicDecData.Add(EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(9566), qv.Sl);
                    qbq.DicDecData.Add(EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(9064), qv.Dj);
                    qbq.DicDecData.Add(EMFBTs9HSgoAgXgDBDG.sECmIr2qHX(2288), qv.Hj);
                    // New rows are appended after any children already in OtherChildren.
                    outputbq.OtherChildren.Add(qbq);
                }
            }
        }
        /// <summary>
        /// One row of the rate table: a pair of codes and the decimal rate used when both codes
        /// match.
        /// </summary>
        public class Gdfl
        {
            public string Zylb { get; set; }
            public string Jsfs { get; set; }
            public decimal GdFl { get; set; }
        }
        /// <summary>
        /// Running total for one RcjId within a single bill item; it exists only while that item's
        /// dic is being filled.
        /// </summary>
        class RcjSummary
        {
            QingBiaoData owner;
            public decimal Sl { get; set; }
            public decimal Dj { get; set; }
            public decimal Hj { get; set; }
            public string Dw { get; set; }
            public string Mc { get; set; }
            /// <summary>
            /// Records the resource line that started this total.
            /// </summary>
            public QingBiaoData Owner { get => owner; set => owner = value; }
        }
    }
}
