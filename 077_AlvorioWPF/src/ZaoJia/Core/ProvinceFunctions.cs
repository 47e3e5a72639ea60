// Own code written for the build: the core functions a province plug-in overrides (065's QtxmFunctions_Hun,
// ZbclFunctions_Hun); only the members they override, left to each province.
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>Other items (其他项目) of a unit work, as a province computes them.</summary>
    public abstract class QtxmFunctions
    {
        /// <summary>The total's mark (合计标记) the province prints for other items.</summary>
        public abstract string GetHjbj();
    }

    /// <summary>Bid materials (招标材料): the numbering (序号) of the province's material tables.</summary>
    public abstract class ZbclFunctions
    {
        /// <summary>Numbers the provisional-price materials (暂估价材料).</summary>
        public abstract void SetZgjclXH(ObservableCollection<ZaoJia_GC_Zgjclb> ListZgjclb, int iType);

        /// <summary>Numbers the price-difference materials (差额调整材料).</summary>
        public abstract void SetCeclXH(ObservableCollection<ZaoJia_GC_Cetzb> ListCeclb);

        /// <summary>Numbers the index-adjusted materials (指数调整材料).</summary>
        public abstract void SetZsclXH(ObservableCollection<ZaoJia_GC_Zstzb> ListZsclb);
    }
}
