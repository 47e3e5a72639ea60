// Own code written for the build: the composite-element (综合要素) values of a quantity row that 077's
// CloudInterface sends to the cloud pricing (its labour, machine and material costs, the bill it belongs to and the
// component's space code); written from that caller.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class CostItem3
    {
        /// <summary>人工费, 机械费, 材料费.</summary>
        public decimal rgf { get; set; }
        public decimal jxf { get; set; }
        public decimal clf { get; set; }

        /// <summary>The component's space code (空间编码).</summary>
        public string Kj_code { get; set; }
        /// <summary>The bill's code and name.</summary>
        public string Qdh { get; set; }
        public string Qdhmc { get; set; }
        /// <summary>The quantity's name (工程量名称).</summary>
        public string Gclmc { get; set; }
        public string Xh { get; set; }
        /// <summary>The sub-item's name (管理单位项目名称).</summary>
        public string Gldfxmmc { get; set; }
        public string Kjwj_Guid { get; set; }
        public string Bdgczhys_Guid { get; set; }
        /// <summary>Where the component's quantities come from (its locations).</summary>
        public List<string> ListYjlocation { get; set; }
    }
}
