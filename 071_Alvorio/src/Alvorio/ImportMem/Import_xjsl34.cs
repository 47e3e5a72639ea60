/*
 * Extends the base delayed-data setup of a Dwgc by appending derived rows and keys once the base
 * step has run. It totals A17 amounts from ListDwhz and ListQtxm into a new summary row and tags
 * the ancestors of QingDan rows with a category key. It also sums each FenBu subtree into Zzf, Rgf
 * and Jxf, copies rate fields from ListRcjhzMx onto matching Zbgyjx rows, and for Lb 3 appends one
 * row to ListQtxmEx. Every step changes the shared Dwgc lists and DicData dictionaries in place,
 * in the order InitDelayData calls them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using DataBaseInterFace.Model;
using System.Transactions;
using System.Runtime.CompilerServices;

namespace Alvorio.ImportMem
{
    public class Import_xjsl34 : Import
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitDelayData(Dwgc gc)
        {
            // The base initialisation runs first, so every extension step below works on gc after
            // the base step has finished with it.
            base.InitDelayData(gc);
            拓展_按标段汇总(gc);
            汇总分部费用(gc);
            拓展_计算措施费和其他项目费(gc);
            拓展_取费费率(gc);
            拓展名称(gc);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 拓展_按标段汇总(Dwgc dwgc)
        {
            List<QingBiaoData> ListDwhz = dwgc.ListDwhz;
            //项目名称;
            string xmmc = "标段汇总-需求分析添加";
            // xmfj sums A17 over ListQtxm rows whose Xmlb is "1". An empty A17 counts as 0, and
            // non-numeric text makes Convert.ToDecimal throw.
            decimal jgqtxmf = 0;
            decimal bdhj = 0;
            decimal xmfj = 0;
            foreach (QingBiaoData item in dwgc.ListQtxm)
            {
                if (item.Xmlb == "1")
                {
                    xmfj += Convert.ToDecimal(item.DicData["A17"] == "" ? "0" : item.DicData["A17"]);
                }
            }
            foreach (QingBiaoData item in ListDwhz)
            {
                // Each nonempty Bh from a row with Fylb 3, 101 or 83 is added to the name after a
                // dash, so Bh values "A" and "B" make the name end in "-A-B".
                if (item.Fylb == "3" || item.Fylb == "101" || item.Fylb == "83")
                {
                    if (item.Bh != "")
                    {
                        xmmc += "-" + item.Bh;
                    }
                }
                if (item.Fylb == "7")
                {
                    // This is an assignment, not a sum, so when several rows have Fylb 7, the last
                    // one's A17 is kept.
                    jgqtxmf = Convert.ToDecimal(item.DicData["A17"] == "" ? "0" : item.DicData["A17"]);
                }
                if (item.Fylb == "1" || item.Fylb == "2" || item.Fylb == "7" || item.Fylb == "3" || item.Fylb == "101" || item.Fylb == "83")
                {
                    bdhj += Convert.ToDecimal(item.DicData["A17"] == "" ? "0" : item.DicData["A17"]);
                }
            }
            QingBiaoData qingBiaoData = new QingBiaoData();
            // For example, a Fylb 7 amount of 500 and an xmfj of 120 give 380, which is stored
            // under the Fylb key.
            jgqtxmf = jgqtxmf - xmfj;
            qingBiaoData.DicData["Bh"] = "";
            qingBiaoData.DicData["A17"] = bdhj.ToString();
            qingBiaoData.DicData["Mc"] = xmmc;
            qingBiaoData.DicData["Mc1"] = MoneyChange(Convert.ToDecimal(bdhj.ToString()));
            qingBiaoData.DicData["Dw"] = "";
            qingBiaoData.DicData["Fylb"] = jgqtxmf.ToString();
            // The new row is added only after the loop, so its own total is not counted in bdhj.
            dwgc.ListDwhz.Add(qingBiaoData);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 汇总分部费用(Dwgc dwgc)
        {
            foreach (QingBiaoData fbfx in dwgc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
            {
                string xmlb = fbfx.DicData["Xmlb"];
                if (xmlb == "1")
                {
                    GetAllParentKey(fbfx, "DjstdFylb", "2");
                }
                else if (xmlb == "2")
                {
                    GetAllParentKey(fbfx, "JgstdFylb", "2");
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetAllParentKey(QingBiaoData data, string Lx, string Zylb)
        {
            // The walk stops at the root or at the first ancestor that already has the key. A
            // second QingDan under the same branch therefore stops at once, and an existing value
            // is never overwritten.
            if (data.Parent == null || data.Parent.DicData.ContainsKey(Lx))
            {
                return;
            }
            data.Parent.DicData.Add(Lx, Zylb);
            GetAllParentKey(data.Parent, Lx, Zylb);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 拓展_计算措施费和其他项目费(Dwgc dwgc)
        {
            foreach (QingBiaoData fbfx in dwgc.ListFbfx.Where(o => o.DataType == EnumDataType.FenBu))
            {
                decimal zzf = 0;
                decimal rgf = 0;
                decimal jxf = 0;
                // ProcFbfx recurses into nested FenBu children, so each FenBu row, nested ones
                // included, gets totals for its whole subtree.
                ProcFbfx(fbfx, ref zzf, ref rgf, ref jxf);
                fbfx.DicData["Zzf"] = zzf.ToString();
                fbfx.DicData["Rgf"] = rgf.ToString();
                fbfx.DicData["Jxf"] = jxf.ToString();
            }

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcFbfx(QingBiaoData data, ref decimal zzf, ref decimal rgf, ref decimal jxf)
        {
            foreach (var item in data.Children)
            {
                string xmlb = item.DicData["Xmlb"];
                // A FenBu with no children adds its own A17 to zzf, and one with children is
                // descended into further down.
                if (item.DataType == EnumDataType.FenBu && item.Children.Count == 0)
                {
                    zzf += Convert.ToDecimal(string.IsNullOrEmpty(item.DicData["A17"]) ? "0" : item.DicData["A17"]);
                }
                else if (item.DataType == EnumDataType.QingDan)
                {
                    if (xmlb == "1")
                    {
                        zzf += Convert.ToDecimal(string.IsNullOrEmpty(item.DicData["A17"]) ? "0" : item.DicData["A17"]);
                    }
                    else if (xmlb == "2")
                    {
                        rgf += Convert.ToDecimal(string.IsNullOrEmpty(item.DicData["A25"]) ? "0" : item.DicData["A25"]);
                        jxf += Convert.ToDecimal(string.IsNullOrEmpty(item.DicData["A33"]) ? "0" : item.DicData["A33"]);
                    }
                }
                else if (item.DataType == EnumDataType.FenBu)
                {
                    ProcFbfx(item, ref zzf, ref rgf, ref jxf);
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string MoneyChange(decimal value)
        {
            // The value is formatted with two decimals and the dot is removed. Each digit or minus
            // sign is then replaced by the character at index (char - '-') in the lookup string:
            // '-' maps to index 0 and digit d to index d+3. For example, 12.5 becomes "1250", and
            // each of its four characters is mapped.
            return Regex.Replace(Regex.Replace(
            value.ToString("#.00"), @"\.", ""),
            @"[-\d]", delegate (Match m)
            {
                return @"érìsìwǔliùqībāji負"[m.Value[0] - '-'].ToString();
            });
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 拓展_取费费率(Dwgc dwgc)
        {
            List<QingBiaoData> ListRcjh = dwgc.ListRcjhzMx;
            foreach (QingBiaoData item in dwgc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zbgyjx))
            {
                foreach (QingBiaoData detail in ListRcjh)
                {
                    // A detail matches on Bh, Mc, Dw and Gcl. Only the first match is used because
                    // of the break, and Add throws if the item already has that key.
                    if (item.Bh == detail.Bh && item.Mc == detail.Mc && item.Dw == detail.Dw && item.DicData["Gcl"] == detail.DicData["Gcl"])
                    {
                        item.DicData.Add("Jfl", detail.DicData["Rcll"]);
                        item.DicData.Add("Jfgcl", detail.DicData["Rcl"]);
                        // JiBenFei is Rcll minus the detail's Dj, so an Rcll of "10" and a Dj of
                        // 7.5 give 2.5.
                        item.DicData.Add("JiBenFei", (Convert.ToDecimal(detail.DicData["Rcll"] == "" ? "0" : detail.DicData["Rcll"]) - detail.Dj).ToString());
                        break;
                    }
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 拓展名称(Dwgc dwgc)
        {
            // Only when Lb is 3, a TypeA row is added whose A17 is the Hj sum of the Xmlb "1"
            // rows, which is 0 when there are none.
            if (dwgc.Lb == 3)
            {
                decimal hjjg = 0;
                foreach (QingBiaoData qtxl in dwgc.ListQtxm.Where(o => o.Xmlb == "1"))
                {
                    hjjg += qtxl.Hj;
                }
                QingBiaoData qtzfy = new QingBiaoData();
                qtzfy.DataType = EnumDataType.TypeA;
                qtzfy.DicData.Add("A17", hjjg.ToString());
                qtzfy.DicData.Add("IsChild", "1");
                qtzfy.DicData.Add("Mc", "其他暂估费");
                qtzfy.DicData.Add("Lb", "1");
                dwgc.ListQtxmEx.Add(qtzfy);
            }
        }
        
    }
}
