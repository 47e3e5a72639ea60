/*
 * Builds one fee-detail row for the pricing model from a source record and the project's list of
 * fee values. The constructor reads the integer flags in the source record's info_ntype to decide
 * what to build. Flag 2 fills and trims the value list exposed as Values. Flags 3 to 8 seed keys
 * in ValueExpand for other code to fill. The value list passed in is changed in place and then
 * kept, so caller and row hold the same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public partial class CostDetail : ModelBase
    {
        private String _fymc;
        private String _zhangJie;
        private String _zhangJieFanWei;
        public string Code;

        /// <summary>
        /// Backed by _fymc, which IsSameDescription compares against; each text property calls
        /// Notify with its own name when set.
        /// </summary>
        public string FeeName
        {
            get { return _fymc; }
            set { _fymc = value; Notify("FeeName"); }
        }
        public string ZhangJie
        {
            get { return _zhangJie; }
            set { _zhangJie = value; Notify("ZhangJie"); }
        }
        public string ZhangJieFanWei
        {
            get { return _zhangJieFanWei; }
            set { _zhangJieFanWei = value; Notify("ZhangJieFanWei"); }
        }
        public int RangeStart;
        public int RangeEnd;

        private CostValue _SelValue;
        public CostValue SelValue
        {
            get
            {
                return _SelValue;
            }
            set
            {
                _SelValue = value;
                Notify("SelValue");
            }
        }
        private List<string> _lstjsjs;
        /// <summary>
        /// Read-only reference; the constructor always sets it to an empty list.
        /// </summary>
        public List<string> CalcTypes
        {
            get
            {
                return _lstjsjs;
            }
        }
        private List<CostValue> _lstqfsm;
        /// <summary>
        /// Null when the source record lacks flag 2, since only that branch assigns _lstqfsm.
        /// </summary>
        public List<CostValue> Values
        {
            get
            {
                return _lstqfsm;
            }
        }

        public int FeeId;

        public CostDetail(CostSourceData deazfy/*数据库获取到的对象*/, List<CostValue> lst/*工程文件的费用值链表列表对象*/)
        {
            this.FeeName = "";
            this.ZhangJie = "";
            this.ZhangJieFanWei = "";
            this.ValueExpand = new Dictionary<string, string>();

            if (deazfy.info_ntype.Contains(2))
            {
                var info = ValueExpand.Keys.Where(p => p.StartsWith("{" + deazfy.fylb));
                // Starting table code for new category entries. GetValueFromDeAzfy hands out one
                // code per written entry and advances this counter by reference, so every pass
                // below continues the same sequence.
                int bm = 5000;//表格编码最大
                if (info.Count() > 0)
                    bm = (int)(ValueExpand[info.ElementAt(0)].Split('%')[6].ToDecimal());
                // The first pass fills values for the default basis, whose Mx is "无"; the trimming
                // loop below always keeps those.
                CostValue.GetValueFromDeAzfy(ref lst, deazfy, new PricingBasis() { Mx = "无", Wz = "无" }, ref bm);
                //根据费用类别进行判断设置的是否有显示的时间段, 然后会获取时间段的值
                var item1 = ValueExpand.Keys.Where(p => p.StartsWith("{" + deazfy.fylb));
                if (item1.Count() > 0)
                {
                    // The fourth field is the time-period switch; only "是" adds one more pass per
                    // interval entry in lst_deazfyqjzj, each with that entry's basis.
                    var istime = ValueExpand[item1.ElementAt(0)].Split('%')[3];
                    if (istime == "是")
                        foreach (var temp in deazfy.lst_deazfyqjzj)
                            CostValue.GetValueFromDeAzfy(ref lst, deazfy, temp.jqwz, ref bm);
                }
                // Walks backward so RemoveAt does not shift entries still to be checked. With
                // intervals at locs A and B, a value at loc C is removed, while default-basis
                // values stay.
                for (int i = lst.Count - 1; i >= 0; i--)
                {
                    if (lst[i].Basis.Mx == "无")
                        continue;
                    if (!deazfy.lst_deazfyqjzj.Any(t => t.loc == lst[i].Basis.loc))
                        lst.RemoveAt(i);
                }
                // Orders the shared list by FeeId ascending before it is kept as Values.
                lst.Sort((a, b) =>
                {
                    return a.FeeId.CompareTo(b.FeeId);
                });
                _lstqfsm = lst;
            }
            // Replaces the dictionary with a fresh empty one, so the keys added below for flags 3
            // to 8 are the only ones present.
            _ValueExpand = new Dictionary<string, string>();
            if (deazfy.info_ntype.Contains(3))
            {
                // Flag 3 reserves 100 blank slots, keyed ValueExpandField followed by 0 to 99.
                for (int i = 0; i < 100; i++)
                    ValueExpand.Add(ValueExpandField + i, "");
            }

            //费用名称
            if (deazfy.info_ntype.Contains(4))
                ValueExpand.Add("Fymc", "");
            //章节
            if (deazfy.info_ntype.Contains(5))
                ValueExpand.Add("Zhangjie", "");
            //章节范围
            if (deazfy.info_ntype.Contains(6))
                ValueExpand.Add("ZhangjieFanWei", "");

            // Flag 7 puts a "-" start@ and enter@ pair for each interval loc. A loc seen twice has
            // its pair reset rather than added again, since Add throws on a repeated key.
            if (deazfy.info_ntype.Contains(7))
                foreach (var t in deazfy.lst_deazfyqjzj)
                {
                    var msg = ValueExpand.Keys.Where(p => p == "start@" + t.loc);
                    if (msg.Count() == 0)
                    {
                        ValueExpand.Add("start@" + t.loc, "-");
                        ValueExpand.Add("enter@" + t.loc, "-");
                    }
                    else
                    {
                        ValueExpand["start@" + t.loc] = "-";
                        ValueExpand["enter@" + t.loc] = "-";
                    }

                }

            //合计
            if (deazfy.info_ntype.Contains(8))
                ValueExpand.Add("Hj", "");


            _lstjsjs = new List<string>();
        }
        /// <summary>
        /// True for a default-basis value (Mx "无") whatever its text; otherwise only when its
        /// ShuoMing equals this row's FeeName.
        /// </summary>
        private bool IsSameDescription(CostValue fs)
        {
            if (fs.Basis.Mx != "无")
            {
                if (fs.ShuoMing != _fymc)
                    return false;
            }
            return true;
        }

        private Dictionary<string, string> _ValueExpand;
        public Dictionary<string, string> ValueExpand
        {
            get { return _ValueExpand; }
            set { _ValueExpand = value; }
        }
    }
}
