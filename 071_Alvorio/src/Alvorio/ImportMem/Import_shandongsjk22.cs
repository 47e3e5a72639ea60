/*
 * Computes summary totals for a whole project and for each of its units, and stores them as
 * strings in their DicData maps without overwriting keys that are already there. It also assigns a
 * rate from a lookup table to certain unit rows. The project overload of InitDelayData loads that
 * table into gdFlList, which SetCsxmFl searches for each unit. That overload must therefore run
 * before the unit overload, or SetCsxmFl reads a null list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DataBaseInterFace.Model;
using DataBaseInterFace;
using System.Windows.Forms;

namespace Alvorio.ImportMem
{
    public partial class Import_shandongsjk22 : Import
    {
        /// <summary>
        /// Lookup table filled once per project in InitDelayData(XmData) and searched by SetCsxmFl
        /// for a Ch/Zh/Km match.
        /// </summary>
        private List<AqwmsgfSgdfl> gdFlList;

        protected override void InitDelayData(XmData xm)
        {
            // Cast throws InvalidCastException if any item InitialGdFl returns is not an
            // AqwmsgfSgdfl. The table is loaded before the base call and the totals.
            gdFlList = InitialGdFl().Cast<AqwmsgfSgdfl>().ToList();

            base.InitDelayData(xm);
            InitXmTotals(xm);
            InitXmOther(xm);
        }
        private void InitXmTotals(XmData xm)
        {
            decimal bzjTotal = 0;
            decimal glfTotal = 0;
            decimal qyLmlrTotal = 0;
            decimal zjfTotal = 0;
            decimal jrsjTotal = 0;
            decimal wfpjsfTotal = 0;
            decimal sjclfTotal = 0;
            decimal sjclfhscTotal = 0;
            decimal dwgcHjTotal = 0;
            decimal clhjTotal = 0;
            decimal ejfbTotal = 0;
            // Only ListCsxm rows with a non-empty "variable" count. The unit loop below uses the
            // opposite filter.
            foreach (QingBiaoData cs in xm.xmdw.ListCsxm.Where(x => !string.IsNullOrEmpty(x.DicData["variable"])))
            {
                decimal hj = cs.Hj;
                decimal bzj = dataFun.Str2Decimal(cs.DicData["bzjbl"]);
                decimal qyLmlr = dataFun.Str2Decimal(cs.DicData["qylrbl"]);
                decimal zjf = dataFun.Str2Decimal(cs.DicData["zjfbl"]);
                decimal jrsj = dataFun.Str2Decimal(cs.DicData["sjfjssrbl"]);
                decimal wfpjsf = dataFun.Str2Decimal(cs.DicData["wfpjsfbl"]);
                decimal sjclf = dataFun.Str2Decimal(cs.DicData["sjclfbl"]);
                decimal sjclfhsc = dataFun.Str2Decimal(cs.DicData["sjclfhscbl"]);
                decimal zcsf = dataFun.Str2Decimal(cs.DicData["zcsfbl"]);
                decimal jsxs = dataFun.Str2Decimal(cs.DicData["jsxs"]);
                // The first three rates are percentages of the row's Hj; for example Hj 2000 with
                // bzjbl 3 adds 2000 * 3 / 100 = 60.
                bzjTotal += hj * bzj / 100;
                glfTotal += hj * qyLmlr / 100;
                zjfTotal += hj * zjf / 100;
                // These five totals ignore Hj and multiply a rate by jsxs; for example sjfjssrbl
                // 1.5 with jsxs 200 adds 300. Each total is written under the key shown in its Add
                // call below.
                qyLmlrTotal += jrsj * jsxs;
                jrsjTotal += wfpjsf * jsxs;
                wfpjsfTotal += sjclf * jsxs;
                sjclfTotal += sjclfhsc * jsxs;
                sjclfhscTotal += zcsf * jsxs;
                dwgcHjTotal += hj;
            }
            // Each guard leaves an existing value in place, so repeated calls neither throw on a
            // duplicate key nor replace earlier figures.
            if (!xm.xmdw.DicData.ContainsKey("bzjhj"))
            {
                xm.xmdw.DicData.Add("bzjhj", bzjTotal.ToString());
            }
            if (!xm.xmdw.DicData.ContainsKey("qylrhj"))
            {
                xm.xmdw.DicData.Add("qylrhj", glfTotal.ToString());
            }
            if (!xm.xmdw.DicData.ContainsKey("sjfjssrhj"))
            {
                xm.xmdw.DicData.Add("sjfjssrhj", qyLmlrTotal.ToString());
            }
            if (!xm.xmdw.DicData.ContainsKey("zjfhj"))
            {
                xm.xmdw.DicData.Add("zjfhj", zjfTotal.ToString());
            }
            if (!xm.xmdw.DicData.ContainsKey("sjclfhj"))
            {
                xm.xmdw.DicData.Add("sjclfhj", jrsjTotal.ToString());
            }
            if (!xm.xmdw.DicData.ContainsKey("jrsjhj"))
            {
                xm.xmdw.DicData.Add("jrsjhj", wfpjsfTotal.ToString());
            }
            if (!xm.xmdw.DicData.ContainsKey("wfpjsfhj"))
            {
                xm.xmdw.DicData.Add("wfpjsfhj", sjclfTotal.ToString());
            }
            if (!xm.xmdw.DicData.ContainsKey("sjclfhschj"))
            {
                xm.xmdw.DicData.Add("sjclfhschj", sjclfhscTotal.ToString());
            }
            if (!xm.xmdw.DicData.ContainsKey("zcsfhj"))
            {
                // The plain sum of Hj over the filtered rows is stored under this key.
                xm.xmdw.DicData.Add("zcsfhj", dwgcHjTotal.ToString());
            }
            // Units whose "variable" is empty are initialised with DataOperate.InitialDwgc before
            // their ListFbfx rows are read.
            foreach (Dwgc gc in xm.gGcList.FindAll(x => string.IsNullOrEmpty(x.DicData["variable"])))
            {
                DataOperate.InitialDwgc(gc);
                // Only rows whose cllxbs is "900" add their clhj to clhjTotal, which is summed
                // across all such units.
                foreach (QingBiaoData sgfylCl in gc.ListFbfx.Where(x => x.DicData["cllxbs"] == "900").ToList())
                {
                    decimal sgfylClhj = dataFun.Str2Decimal(sgfylCl.DicData["clhj"]);
                    clhjTotal += sgfylClhj;
                }
            }
            if (!xm.xmdw.DicData.ContainsKey("sfzhEManTm"))
            {
                xm.xmdw.DicData.Add("sfzhEManTm", clhjTotal.ToString());
            }
            // Only units at dwgcLevel "1" count here, and only their ListCsxm rows whose variable
            // is "15".
            foreach (Dwgc gc in xm.gGcList.FindAll(x => x.DicData["dwgcLevel"] == "1"))
            {
                foreach (QingBiaoData ejfbhj in gc.ListCsxm.Where(x => x.DicData["variable"] == "15").ToList())
                {
                    decimal ejTotal = dataFun.Str2Decimal(ejfbhj.DicData["clhj"]);
                    ejfbTotal += ejTotal;
                }
            }
            // This stores ejfbTotal from the loop above under the key used in the Add call.
            if (!xm.xmdw.DicData.ContainsKey("曲线加宽_拉槽CD048"))
            {
                xm.xmdw.DicData.Add("曲线加宽_拉槽CD048", ejfbTotal.ToString());
            }
            decimal hjbzjTotal = 0;
            decimal hjzjfTotal = 0;
            // These are assignments, not sums, so when several rows share a node type the last one
            // wins. A type with no matching row leaves its value at 0.
            foreach (QingBiaoData hzdw in xm.xmdw.ListDwhz)
            {
                if (hzdw.DicData["treeNodeTy"] == "单位工程")
                {
                    hjbzjTotal = dataFun.Str2Decimal(hzdw.DicData["clhj"]);
                }
                else if (hzdw.DicData["treeNodeTy"] == "外业信息采集器")
                {
                    hjzjfTotal = dataFun.Str2Decimal(hzdw.DicData["clhj"]);
                }
            }
            // The second node type's value goes to the Hj key and the first type's value to the
            // Ftsz key.
            if (!xm.xmdw.DicData.ContainsKey("hjqyLmlrSjclfhscHj"))
            {
                xm.xmdw.DicData.Add("hjqyLmlrSjclfhscHj", hjzjfTotal.ToString());
            }
            if (!xm.xmdw.DicData.ContainsKey("hjqyLmlrSjclfhscFtsz"))
            {
                xm.xmdw.DicData.Add("hjqyLmlrSjclfhscFtsz", hjbzjTotal.ToString());
            }
        }
        protected override void InitDelayData(Dwgc gc)
        {
            // The unit totals are in gc.DicData before the base call runs. The rate assignment and
            // the other work follow it.
            InitGcTotals(gc);
            base.InitDelayData(gc);
            SetCsxmFl(gc);
            InitGcOther(gc);
        }
        /// <summary>
        /// Runs the same per-row sums as InitXmTotals over this unit's ListCsxm and stores them
        /// under the same keys. It stores no plain Hj sum.
        /// </summary>
        private void InitGcTotals(Dwgc gc)
        {
            decimal bzjTotal = 0;
            decimal glfTotal = 0;
            decimal qyLmlrTotal = 0;
            decimal zjfTotal = 0;
            decimal jrsjTotal = 0;
            decimal wfpjsfTotal = 0;
            decimal sjclfTotal = 0;
            decimal sjclfhscTotal = 0;
            foreach (QingBiaoData cs in gc.ListCsxm.Where(x => !string.IsNullOrEmpty(x.DicData["variable"])))
            {
                decimal hj = cs.Hj;
                decimal bzj = dataFun.Str2Decimal(cs.DicData["bzjbl"]);
                decimal qyLmlr = dataFun.Str2Decimal(cs.DicData["qylrbl"]);
                decimal zjf = dataFun.Str2Decimal(cs.DicData["zjfbl"]);
                decimal jrsj = dataFun.Str2Decimal(cs.DicData["sjfjssrbl"]);
                decimal wfpjsf = dataFun.Str2Decimal(cs.DicData["wfpjsfbl"]);
                decimal sjclf = dataFun.Str2Decimal(cs.DicData["sjclfbl"]);
                decimal sjclfhsc = dataFun.Str2Decimal(cs.DicData["sjclfhscbl"]);
                decimal zcsf = dataFun.Str2Decimal(cs.DicData["zcsfbl"]);
                decimal jsxs = dataFun.Str2Decimal(cs.DicData["jsxs"]);
                bzjTotal += hj * bzj / 100;
                glfTotal += hj * qyLmlr / 100;
                zjfTotal += hj * zjf / 100;
                qyLmlrTotal += jrsj * jsxs;
                jrsjTotal += wfpjsf * jsxs;
                wfpjsfTotal += sjclf * jsxs;
                sjclfTotal += sjclfhsc * jsxs;
                sjclfhscTotal += zcsf * jsxs;
            }
            if (!gc.DicData.ContainsKey("bzjhj"))
            {
                gc.DicData.Add("bzjhj", bzjTotal.ToString());
            }
            if (!gc.DicData.ContainsKey("qylrhj"))
            {
                gc.DicData.Add("qylrhj", glfTotal.ToString());
            }
            if (!gc.DicData.ContainsKey("sjfjssrhj"))
            {
                gc.DicData.Add("sjfjssrhj", qyLmlrTotal.ToString());
            }
            if (!gc.DicData.ContainsKey("zjfhj"))
            {
                gc.DicData.Add("zjfhj", zjfTotal.ToString());
            }
            if (!gc.DicData.ContainsKey("sjclfhj"))
            {
                gc.DicData.Add("sjclfhj", jrsjTotal.ToString());
            }
            if (!gc.DicData.ContainsKey("jrsjhj"))
            {
                gc.DicData.Add("jrsjhj", wfpjsfTotal.ToString());
            }
            if (!gc.DicData.ContainsKey("wfpjsfhj"))
            {
                gc.DicData.Add("wfpjsfhj", sjclfTotal.ToString());
            }
            if (!gc.DicData.ContainsKey("sjclfhschj"))
            {
                gc.DicData.Add("sjclfhschj", sjclfhscTotal.ToString());
            }
        }
        private void SetCsxmFl(Dwgc gc)
        {
            // These initial empty strings are replaced by whatever TryGetValue writes, so a
            // missing key does not fall back to "".
            string ch = "";
            string zh = "";
            string km = "";
            // The unit's sgfylJbdm supplies Ch, and it is the same for every row checked.
            gc.DicData.TryGetValue("sgfylJbdm", out ch);
            // Only rows whose cllxbs is "1" get a rate. Zh and Km come from each row's own
            // DicData.
            foreach (QingBiaoData csxmPrice in gc.ListCsxm.Where(x => x.DicData["cllxbs"] == "1"))
            {
                csxmPrice.DicData.TryGetValue("sgfylBzbgxd", out zh);
                csxmPrice.DicData.TryGetValue("sgfylBgfyxskm", out km);
                // Takes the first table entry matching all three fields. A row with no match keeps
                // its existing sgfylSzXzsf.
                AqwmsgfSgdfl gdFl = gdFlList.FirstOrDefault(x => x.Ch == ch && x.Zh == zh && x.Km == km);
                if (gdFl != null)
                {
                    // Writes the rate into both the string map and the decimal map so the two
                    // copies of sgfylSzXzsf hold the same value.
                    csxmPrice.DicData["sgfylSzXzsf"] = gdFl.Fl.ToString();
                    csxmPrice.DicDecData["sgfylSzXzsf"] = gdFl.Fl;
                }
            }
        }
    }
}
