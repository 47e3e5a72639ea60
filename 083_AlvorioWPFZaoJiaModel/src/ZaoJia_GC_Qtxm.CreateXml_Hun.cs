// Own code written for the build: the other-items rows 065's data-file writer (CreateXml_Hun) looks up by code
// (Bm) or number (Xh), and the value it writes for them.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_Qtxm
    {
        /// <summary>The other items of the project being written.</summary>
        public static List<ZaoJia_GC_Qtxm> Qtxms { get; } = new List<ZaoJia_GC_Qtxm>();

        /// <summary>The item's code (编码) and number (序号).</summary>
        public string Bm { get; set; }
        public string Xh { get; set; }
        public string Value { get; set; }
    }
}
