// Own code written for the build: the members of the installation-fee source rows (定额安装费) that CostDetail
// and CostValue read (no part holds them). A source holds its fee rows (lst_deazfy, each a CostSourceData) and
// its interval rows (lst_deazfyqjzj, each with a location and the PricingBasis it is priced on).
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class CostSourceData
    {
        /// <summary>Which parts the row shows: 2 notes, 3 calculation, 4 name, 5 chapter, 6 chapter range, 7 intervals, 8 total.</summary>
        public List<int> info_ntype = new List<int>();
        public List<CostSourceData> lst_deazfy = new List<CostSourceData>();
        public List<DeAzfyQjzj> lst_deazfyqjzj = new List<DeAzfyQjzj>();
        public string fylb;
        public string areas;
        public string mbdm;
        public string pxh;
        public int FyID;
        public string fymc;
        public string zhangjie;
        public string bm;
        public string shuoming;
        public string jqfs;
        public string jsjs;
        public string jsxs = "";
        public string rgxs = "";
        public string clxs = "";
        public string jxxs = "";
        public string iskg;
        public string info;
        public string istime;
    }

    /// <summary>An interval row of an installation-fee source: where it applies and what it is priced on.</summary>
    [Serializable]
    public class DeAzfyQjzj
    {
        public string loc;
        public PricingBasis jqwz;
    }

    public partial class PricingBasis
    {
        /// <summary>位置</summary>
        public string loc { get; set; }
        /// <summary>明细</summary>
        public string Mx { get; set; }
        /// <summary>位置名</summary>
        public string Wz { get; set; }
    }
}
