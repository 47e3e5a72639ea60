/*
 * Builds the rows of one cost summary table for a project and returns them as a list holding a
 * single TableContext. The method walks the project's entries whose Lx is "0" and their children.
 * It adds one numbered row per entry and accumulates grand totals, three category sums and a
 * derived cable amount. It then appends a fixed run of labelled rows whose amounts combine those
 * sums with fields of xm.Ztbxx. The project's xmlx value decides which labelled rows appear and
 * whether the grand-total row comes first or last. Every row is appended to the same row list in
 * the order it is built.
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// args1 and args2 are never read. Every input comes from xm, and a missing DicData key
        /// anywhere below throws KeyNotFoundException from the dictionary indexer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteXmhz_YC13(XmData xm, string args1, string args2)
        {
            List<TableContext> mListData = new List<TableContext>();
            TableContext m = new TableContext();
            // Each row added below is a dictionary with the keys xh, xmmc, je_saleprice,
            // je_budcost, je_constructioncost and je_installcost; columns a row does not use get
            // an empty string.
            m.SetRowMaps(new List<Dictionary<string, string>>());

            //中间列表
            m.SetRowMap(new Dictionary<string, string>());
            m.GetRowMap().Add("xmmc", "项目名称：" + xm.Xmxx.Mc);
            m.SetCountMap(new Dictionary<string, int>());

            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Sequence number for the per-entry rows only; every labelled row after the loop gets
            // an empty or text xh.
            int i = 1;

            // The hj_ totals collect across all top-level entries and feed the grand-total row.
            // hj_jsf_fw gathers the cable amount from the nested loops. The clf_ sums are filled
            // by Lb category from ListQtxmEx.
            decimal hj_zzj = 0;
            decimal hj_zjf = 0;
            decimal hj_jsf = 0;

            decimal hj_jsf_sb = 0;
            decimal hj_jsf_fw = 0;

            decimal clf_gf = 0;
            decimal clf_jx = 0;
            decimal clf_jc = 0;

            foreach (Dwgc dwgc in xm.gGcList.Where(p => p.Lx == "0"))
            {
                // An empty DicData string is read as zero before conversion; a non-numeric string
                // would make Convert.ToDecimal throw.
                decimal f1 = System.Convert.ToDecimal(dwgc.DicData["jglfy"] == "" ? "0" : dwgc.DicData["jglfy"]);
                decimal f2 = System.Convert.ToDecimal(dwgc.DicData["zlfy"] == "" ? "0" : dwgc.DicData["zlfy"]);

                hj_zzj += dwgc.Zzj;
                hj_zjf += f1 + f2;

                hj_jsf += System.Convert.ToDecimal(dwgc.DicData["je_constructioncost"] == "" ? "0" : dwgc.DicData["je_constructioncost"]);
                hj_jsf_sb += System.Convert.ToDecimal(dwgc.DicData["je_installcost"] == "" ? "0" : dwgc.DicData["je_installcost"]);

                dic = new Dictionary<string, string>();
                dic.Add("xh", (i++).ToString());
                dic.Add("xmmc", dwgc.Mc);
                dic.Add("je_saleprice", WriteCommon.ConvertToJe(WriteCommon.MathRound(dwgc.Zzj, 2).ToString()));
                dic.Add("je_budcost", WriteCommon.ConvertToJe(WriteCommon.MathRound(f1 + f2, 2).ToString()));

                dic.Add("je_constructioncost", WriteCommon.ConvertToJe(dwgc.DicData["je_constructioncost"].ToString()));
                dic.Add("je_installcost", WriteCommon.ConvertToJe(dwgc.DicData["je_installcost"].ToString()));
                m.GetRowMaps().Add(dic);

                foreach (Dwgc dwdx in dwgc.Children)
                {
                    List<QingBiaoData> flbgList = dwdx.ListRcjhzMx;
                    // The cable calculation runs only when the child has a price list; the
                    // ListQtxmEx category sums further down do not depend on it.
                    if (flbgList != null)
                    {
                        // For each flagged item the amount is: each child's share of the item
                        // quantity (six places), times that child's unit cost (two places),
                        // summed, then times the item quantity (two places). Example: item Sl 4,
                        // child Sl 2 gives share 0.5; child resources 3 × 10 and 2 × 2.5 give unit
                        // cost 35.00; 35.00 × 0.5 = 17.50; 17.50 × 4 adds 70.00 to hj_jsf_fw.
                        foreach (QingBiaoData item1 in dwdx.ListFbfx.Where(p => p.Dophl == "1"))
                        {
                            decimal hd_knsl = item1.Sl;
                            decimal rg_xs = 0;
                            foreach (QingBiaoData itemCo in item1.Children)
                            {
                                decimal nm_knsl = itemCo.Sl;
                                decimal nm_zbbxs = 0;
                                // With a zero item quantity the share stays 0. The final multiply
                                // by hd_knsl would give 0 anyway, so such an item adds nothing
                                // rather than dividing by zero.
                                if (hd_knsl != 0)
                                {
                                    nm_zbbxs = System.Math.Round(nm_knsl / hd_knsl, 6, System.MidpointRounding.AwayFromZero);
                                }
                                decimal sl_unit_nm_tmp = 0;
                                foreach (QingBiaoData itemS in itemCo.ListRcj)
                                {
                                    // Price lookup uses only price-list entries whose Bmbh is
                                    // exactly eight characters long and takes the first one with a
                                    // matching Mbbm. A resource with no match adds nothing to the
                                    // unit cost.
                                    var temp = flbgList.Where(p => p.Bmbh.Length == 8).FirstOrDefault(p => p.Mbbm == itemS.Mbbm);
                                    if (temp != null)
                                    {
                                        decimal ndl = itemS.Sl;
                                        decimal rhl_xprice = temp.Dj;
                                        sl_unit_nm_tmp += System.Math.Round(rhl_xprice * ndl, 6, System.MidpointRounding.AwayFromZero);
                                    }
                                }
                                // Rounding happens at each stage: each product to six places, the
                                // unit cost to two, each share-weighted cost to two and the item
                                // total to two. Changing any of these rounding steps can shift the
                                // final figure by cents.
                                sl_unit_nm_tmp = System.Math.Round(sl_unit_nm_tmp, 2, System.MidpointRounding.AwayFromZero);
                                rg_xs += System.Math.Round(sl_unit_nm_tmp * nm_zbbxs, 2, System.MidpointRounding.AwayFromZero);
                            }
                            hj_jsf_fw += System.Math.Round(rg_xs * hd_knsl, 2, System.MidpointRounding.AwayFromZero);
                        }
                        // Same calculation as the ListFbfx loop above, applied to ListCsxm items;
                        // both add into the one hj_jsf_fw total.
                        foreach (QingBiaoData item1 in dwdx.ListCsxm.Where(p => p.Dophl == "1"))
                        {
                            decimal hd_knsl = item1.Sl;
                            decimal rg_xs = 0;
                            foreach (QingBiaoData ll in item1.Children)
                            {
                                decimal ll_knsl = ll.Sl;
                                decimal ll_zbbxs = 0;
                                if (hd_knsl != 0)
                                {
                                    ll_zbbxs = System.Math.Round(ll_knsl / hd_knsl, 6, System.MidpointRounding.AwayFromZero);
                                }
                                decimal sl_unit_nm_tmp = 0;
                                foreach (QingBiaoData itemS in ll.ListRcj)
                                {
                                    var temp = flbgList.Where(p => p.Bmbh.Length == 8).FirstOrDefault(p => p.Mbbm == itemS.Mbbm);
                                    if (temp != null)
                                    {
                                        decimal ndl = itemS.Sl;
                                        decimal rhl_xprice = temp.Dj;
                                        sl_unit_nm_tmp += System.Math.Round(rhl_xprice * ndl, 6, System.MidpointRounding.AwayFromZero);
                                    }
                                }
                                sl_unit_nm_tmp = System.Math.Round(sl_unit_nm_tmp, 2, System.MidpointRounding.AwayFromZero);
                                rg_xs += System.Math.Round(sl_unit_nm_tmp * ll_zbbxs, 2, System.MidpointRounding.AwayFromZero);
                            }
                            hj_jsf_fw += System.Math.Round(rg_xs * hd_knsl, 2, System.MidpointRounding.AwayFromZero);
                        }
                    }
                    // Flagged extra items are sorted by Lb: 3 into clf_gf, 4 into clf_jx, 5 into
                    // clf_jc. Any other Lb value is ignored.
                    foreach (QingBiaoData item2 in dwdx.ListQtxmEx.Where(p => p.Dophl == "1"))
                    {
                        if (item2.Lb == "3")
                        {
                            clf_gf += item2.Hj;
                        }
                        else if (item2.Lb == "4")
                        {
                            clf_jx += item2.Hj;
                        }
                        else if (item2.Lb == "5")
                        {
                            clf_jc += item2.Hj;
                        }
                    }
                }
            }

            // For xmlx "4" the grand-total row is placed before the labelled rows. For other types
            // it is added last, in the else branch.
            if (xm.Xmxx.DicData["xmlx"] == "4")
            {
                dic = new Dictionary<string, string>();
                dic.Add("xh", "");
                dic.Add("xmmc", "设备及工器具购置费");
                dic.Add("je_saleprice", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_zzj, 2).ToString()));
                dic.Add("je_budcost", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_zjf, 2).ToString()));

                dic.Add("je_constructioncost", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_jsf, 2).ToString()));
                dic.Add("je_installcost", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_jsf_sb, 2).ToString()));
                m.GetRowMaps().Add(dic);

            }

            // This row carries only the label with every amount blank, and it is added for every
            // project type.
            dic = new Dictionary<string, string>();
            dic.Add("xh", "");
            dic.Add("xmmc", "设备及工器具购置费");
            dic.Add("je_saleprice", "");
            dic.Add("je_budcost", "");
            dic.Add("je_constructioncost", "");
            dic.Add("je_installcost", "");
            m.GetRowMaps().Add(dic);

            // Only the presence of the gfsbzcf key is checked, not its value; when the key is
            // present, Ztbxx.Rgf is added to the Lb 3 sum.
            clf_gf += xm.Ztbxx.DicData.ContainsKey("gfsbzcf") ? xm.Ztbxx.Rgf : 0;
            dic = new Dictionary<string, string>();
            dic.Add("xh", "");
            dic.Add("xmmc", "国内设备购置费");
            dic.Add("je_saleprice", WriteCommon.ConvertToJe(WriteCommon.MathRound(clf_gf, 2).ToString()));
            dic.Add("je_budcost", "");
            dic.Add("je_constructioncost", "");
            dic.Add("je_installcost", "");
            m.GetRowMaps().Add(dic);


            // Adds Ztbxx.Clf to the Lb 4 sum when the jksbzcf key exists.
            clf_jx += xm.Ztbxx.DicData.ContainsKey("jksbzcf") ? xm.Ztbxx.Clf : 0;
            dic = new Dictionary<string, string>();
            dic.Add("xh", "");
            dic.Add("xmmc", "进口设备购置费");

            decimal a_3_2_qt = xm.Ztbxx.DicData.ContainsKey("ydjkzxgfsfy") ? xm.Ztbxx.Sbf : 0;
            // The imported row subtracts both the cable amount and the optional Sbf from the Lb 4
            // sum. Example: 500 − 70 − 30 = 400. The result can come out negative.
            dic.Add("je_saleprice", WriteCommon.ConvertToJe(WriteCommon.MathRound(clf_jx - hj_jsf_fw - a_3_2_qt, 2).ToString()));
            dic.Add("je_budcost", "");
            dic.Add("je_constructioncost", "");
            dic.Add("je_installcost", "");
            m.GetRowMaps().Add(dic);

            if (xm.Xmxx.DicData["xmlx"] == "4")
            {
                // Adds Ztbxx.Jxf to the Lb 5 sum when the azgcf key exists. The else branch
                // repeats this same step with a different label.
                clf_jc += xm.Ztbxx.DicData.ContainsKey("azgcf") ? xm.Ztbxx.Jxf : 0;
                dic = new Dictionary<string, string>();
                dic.Add("xh", "");
                dic.Add("xmmc", "其中：安装工程费");
                dic.Add("je_saleprice", WriteCommon.ConvertToJe(WriteCommon.MathRound(clf_jc, 2).ToString()));
                dic.Add("je_budcost", "");
                dic.Add("je_constructioncost", "");
                dic.Add("je_installcost", "");
                m.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("xh", "");
                dic.Add("xmmc", "   输变电类");
                // Formats the stored DicData string directly, with no rounding and no
                // empty-to-zero handling.
                dic.Add("je_saleprice", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["sbdlazgcf"]));
                dic.Add("je_budcost", "");
                dic.Add("je_constructioncost", "");
                dic.Add("je_installcost", "");
                m.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("xh", "");
                dic.Add("xmmc", "   电缆类");
                // Shows the same hj_jsf_fw amount that was subtracted from the imported-equipment
                // row.
                dic.Add("je_saleprice", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_jsf_fw, 2).ToString()));
                dic.Add("je_budcost", "");
                dic.Add("je_constructioncost", "");
                dic.Add("je_installcost", "");
                m.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("xh", "");
                dic.Add("xmmc", "   施工用工器具购置费");
                dic.Add("je_saleprice", WriteCommon.ConvertToJe(xm.Ztbxx.Sbf.ToString()));
                dic.Add("je_budcost", "");
                dic.Add("je_constructioncost", "");
                dic.Add("je_installcost", "");
                m.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("xh", "");
                dic.Add("xmmc", "   网络工器具购置费");
                // Raw DicData string; a missing key throws.
                dic.Add("je_saleprice", WriteCommon.ConvertToJe(xm.Ztbxx.DicData["sgqwzyydqkcqgqfy"].ToString()));
                dic.Add("je_budcost", "");
                dic.Add("je_constructioncost", "");
                dic.Add("je_installcost", "");
                m.GetRowMaps().Add(dic);
            }
            else
            {
                clf_jc += xm.Ztbxx.DicData.ContainsKey("azgcf") ? xm.Ztbxx.Jxf : 0;
                dic = new Dictionary<string, string>();
                dic.Add("xh", "");
                dic.Add("xmmc", "安装工程费");
                dic.Add("je_saleprice", WriteCommon.ConvertToJe(WriteCommon.MathRound(clf_jc, 2).ToString()));
                dic.Add("je_budcost", "");
                dic.Add("je_constructioncost", "");
                dic.Add("je_installcost", "");
                m.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("xh", "");
                dic.Add("xmmc", "   施工用工器具购置费");
                dic.Add("je_saleprice", WriteCommon.ConvertToJe(xm.Ztbxx.Sbf.ToString()));
                dic.Add("je_budcost", "");
                dic.Add("je_constructioncost", "");
                dic.Add("je_installcost", "");
                m.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                dic.Add("xh", "");
                dic.Add("xmmc", "   电缆类");
                dic.Add("je_saleprice", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_jsf_fw, 2).ToString()));
                dic.Add("je_budcost", "");
                dic.Add("je_constructioncost", "");
                dic.Add("je_installcost", "");
                m.GetRowMaps().Add(dic);

                dic = new Dictionary<string, string>();
                // Unlike the other labelled rows, this grand-total row puts the label in xh as
                // well as in xmmc.
                dic.Add("xh", "设备及工器具购置费");
                dic.Add("xmmc", "设备及工器具购置费");
                dic.Add("je_saleprice", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_zzj, 2).ToString()));
                dic.Add("je_budcost", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_zjf, 2).ToString()));
                dic.Add("je_constructioncost", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_jsf, 2).ToString()));
                dic.Add("je_installcost", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj_jsf_sb, 2).ToString()));
                m.GetRowMaps().Add(dic);

                // Records the grand-total label in the count map with the value 1. The ContainsKey
                // check keeps Add from throwing on a duplicate key.
                if (!m.GetCountMap().ContainsKey("设备及工器具购置费"))
                {
                    m.GetCountMap().Add("设备及工器具购置费", 1);
                }
            }

            // The list always holds exactly one table, whatever the project type.
            mListData.Add(m);
            return mListData;
        }
    }
}
