// Own code written for the build: the extension column entries of a budget row that 089's marking grid colours
// rows by; no part holds them.
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>An extension column entry of a budget row (its name, e.g. Zyz1).</summary>
    [Serializable]
    public class ZhysfotCgZyzExtend : ModelBase
    {
        public string Mc { get; set; }
    }

    public partial class ZaoJia_GC_Zhys
    {
        /// <summary>The row's mark colour as RRGGBB hex (扩展列 Zyz1); null when unmarked.</summary>
        public string Zyz1 { get; set; }
        /// <summary>The row's extension column entries.</summary>
        public List<ZhysfotCgZyzExtend> cqszList { get; set; } = new List<ZhysfotCgZyzExtend>();
    }
}
