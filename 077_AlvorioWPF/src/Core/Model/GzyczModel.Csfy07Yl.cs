// Own code written for the build: the fee-row view item 046's Csfy07YlViewModel makes from a ZaoJia_GC_Zhys row
// (new GzyczModel(row)) and the keys it compares with the copied row (Clip); no part holds them.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.Model
{
    public partial class GzyczModel
    {
        /// <summary>A view item for one fee row: it keeps the row and its keys.</summary>
        public GzyczModel(ZaoJia_GC_Zhys zhys)
        {
            zj_GC_Zhys = zhys;
            dzm = zhys.dzm;
            xh = zhys.xh;
            dzxf = zhys.dzxf;
            dwgcqx = zhys.dwgcqx;
        }

        /// <summary>The row copied for a data replacement; it is applied only while its keys still match this item's.</summary>
        public ZaoJia_GC_Zhys Clip { get; set; }
        public string dzm { get; set; }
        public int xh { get; set; }
        public string dzxf { get; set; }
        public string dwgcqx { get; set; }
    }
}
