// Own code written for the build: the fee add-on row's members that 046's Azfy09XsViewModel reads (Chk_Tx, JsAzfy):
// its code and name, whether it is being removed (del), its fee lines (lstAzfyjs) or, without them, its own fee
// row (zj_GC_Zhys), and the quota library and combination it loads from (dekid, qrzh).
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.Model
{
    public partial class GzyczModel
    {
        public string code { get; set; }
        public string name { get; set; }
        /// <summary>True when the row is being taken off (its formula dependencies are dropped).</summary>
        public bool del { get; set; }
        /// <summary>The row's fee lines; null when the row has none and its own zj_GC_Zhys row counts.</summary>
        public List<ZaoJia_GC_Zhys> lstAzfyjs { get; set; }
        public ZaoJia_GC_Zhys zj_GC_Zhys { get; set; }
        /// <summary>The quota library the row's rates come from.</summary>
        public string dekid { get; set; }
        /// <summary>The combination (确认组合) the row loads.</summary>
        public string qrzh { get; set; }
    }
}
