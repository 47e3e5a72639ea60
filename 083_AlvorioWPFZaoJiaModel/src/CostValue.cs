/*
 * Holds one fee value for a location and merges source fee rows into a shared list of these
 * values. GetValueFromDeAzfy matches each source row to an existing value by fee id and location,
 * or creates a new one. It then copies names, codes, coefficients and display data into that
 * value. A coefficient string may point at another row's coefficient. Per-category entries in
 * ValueExpand take running table codes from a counter the caller owns. Both constructors create an
 * empty ValueExpand, so callers can add keys at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public class CostValue : ModelBase
    {
        /// <summary>
        /// lst gains any new values and the caller keeps it. bm rises by one for each category
        /// entry written, so repeated calls that share one counter never reuse a code. Every entry
        /// already in lst needs a non-null Basis, since matching reads its loc.
        /// </summary>
        public static void GetValueFromDeAzfy(ref List<CostValue> lst, CostSourceData azfy_de, PricingBasis jqwz, ref int bm)
        {
            foreach (var de in azfy_de.lst_deazfy)
            {

                de.areas = azfy_de.areas;

                // Matching uses both FeeId and Basis.loc, so the same fee at two locations yields
                // two separate values.
                var found = lst.Where(t => t.FeeId == de.FyID && t.Basis.loc == jqwz.loc).FirstOrDefault();
                if (found == null)
                {
                    found = new CostValue(de.fymc);
                    lst.Add(found);
                }
                // These fields are overwritten even on a matched value, so the latest source row
                // and basis win.
                found.Basis = jqwz;
                found.ZhangJie = de.zhangjie;
                found.FeeId = de.FyID;
                found.ItemCode = de.bm;
                //确定是否包含这些字段
                if (de.info_ntype.Contains(2))
                    found.ShuoMing = de.shuoming;
                if (de.info_ntype.Contains(3))
                {
                    found.CalcMethod = de.jqfs;
                    found.CalcItem = de.jsjs;
                    // A coefficient written as "[费]" plus a fee id takes the same coefficient
                    // string from the row with that FyID; "[费]12" reads row 12's jsxs.
                    // Substring(3) cuts the three-character prefix, and First throws if no row has
                    // that id. Labor, material and machine amounts below follow the same rule.
                    if (de.jsxs.StartsWith("[费]"))
                        found.CalcAmount = azfy_de.lst_deazfy.Where(p => p.FyID == de.jsxs.Substring(3).ToInt()).First().jsxs.ToDecimal();
                    else
                        found.CalcAmount = de.jsxs.ToDecimal();
                    if (de.rgxs.StartsWith("[费]"))
                        found.LaborAmount = azfy_de.lst_deazfy.Where(p => p.FyID == de.rgxs.Substring(3).ToInt()).First().rgxs.ToDecimal();
                    else
                        found.LaborAmount = de.rgxs.ToDecimal();
                    if (de.clxs.StartsWith("[费]"))
                        found.MaterialAmount = azfy_de.lst_deazfy.Where(p => p.FyID == de.clxs.Substring(3).ToInt()).First().clxs.ToDecimal();
                    else
                        found.MaterialAmount = de.clxs.ToDecimal();
                    if (de.jxxs.StartsWith("[费]"))
                        found.MachineAmount = azfy_de.lst_deazfy.Where(p => p.FyID == de.jxxs.Substring(3).ToInt()).First().jxxs.ToDecimal();
                    else
                        found.MachineAmount = de.jxxs.ToDecimal();
                }

                // Looks up the entry for this row's fee category, whose key is "{" plus fylb.
                var infovalue = found.ValueExpand.Keys.Where(p => p == "{" + de.fylb);

                if (de.info_ntype.Contains(2))
                    if (infovalue.Count() == 0)
                    {
                        // Stores seven '%'-separated fields: iskg, info, mbdm, istime, pxh, bm and
                        // the current table code. CostDetail reads the fourth field as its time
                        // switch and the seventh to resume numbering. With the counter at 5000,
                        // three rows written in turn get 5000, 5001 and 5002, and the counter ends
                        // at 5003.
                        found.ValueExpand.Add("{" + de.fylb, de.iskg + "%" + de.info + "%" + azfy_de.mbdm + "%" + de.istime + "%" + azfy_de.pxh + "%" + de.bm + "%" + bm);
                        bm++;
                    }
                    else
                    {
                        // An existing entry is rewritten with a fresh code, so the counter still
                        // advances.
                        found.ValueExpand[infovalue.ElementAt(0)] = de.iskg + "%" + de.info + "%" + azfy_de.mbdm + "%" + de.istime + "%" + azfy_de.pxh + "%" + de.bm + "%" + bm;
                        bm++;
                    }
                    
                // These fixed display keys are written on every pass; fy_xh holds the fee id as
                // text.
                found.ValueExpand["fy_xsName"] = "fymc";
                found.ValueExpand["fy_xsxx"] = de.info;
                found.ValueExpand["fy_xh"] = de.FyID + "";

                // Removes an entry whenever another key equals this key followed by this entry's
                // value. With "a" -> "1" and "a1" both present, "a" is dropped. Indices run from
                // the end so a removal never cuts into the range still to be visited.
                for (int i = found.ValueExpand.Count - 1; i >= 0; i--)
                {
                    var num = found.ValueExpand.ElementAt(i).Value.ToString();
                    if (found.ValueExpand.Where(t => t.Key == found.ValueExpand.ElementAt(i).Key + num).Count() != 0)
                        found.ValueExpand.Remove(found.ValueExpand.ElementAt(i).Key);
                }
            }
        }

        public CostValue()
        {
            _ValueExpand = new Dictionary<string, string>();
        }

        public CostValue(string mc)
        {
            FeeName = mc;
            _ValueExpand = new Dictionary<string, string>();
        }

        public string ItemCode { get; set; }
        public string FeeName;
        public string Code;
        public string ZhangJie { get; set; }
        private string _Jqfs;
        public string CalcMethod
        {
            get { return _Jqfs; }
            set { _Jqfs = value; }
        }
        private string _Jsjs;
        public string CalcItem
        {
            get { return _Jsjs; }
            set { _Jsjs = value; }
        }
        private decimal _Jsxs;
        public decimal CalcAmount
        {
            get
            {
                return _Jsxs;
            }
            set
            {
                _Jsxs = value;
            }
        }
        private decimal _Rgxs;
        public decimal LaborAmount {
            get { return _Rgxs; }
            set { _Rgxs = value; }
        }
        private decimal _Clxs;
        public decimal MaterialAmount {
            get { return _Clxs; }
            set { _Clxs = value; }
        }
        private decimal _Jxxs;
        public decimal MachineAmount
        {
            get { return _Jxxs; }
            set { _Jxxs = value; }
        }
        private string _shuoming;
        public string ShuoMing
        {
            get
            {
                return _shuoming;
            }
            set
            {
                _shuoming = value; 
            }
        }
        public int FeeId;
        private PricingBasis _jqwz;
        public PricingBasis Basis
        {
            get
            {
                return _jqwz;
            }
            set
            {
                _jqwz = value;

            }
        }

        /// <summary>
        /// Empty when no basis is set; otherwise the basis loc that GetValueFromDeAzfy matches on.
        /// </summary>
        public string Location
        {
            get
            {
                if (Basis == null)
                    return "";
                return Basis.loc;
            }
        }

        private Dictionary<string, string> _ValueExpand;
        public Dictionary<string, string> ValueExpand
        {
            get { return _ValueExpand; }
            set { _ValueExpand = value; }
        }
    }
}
