// Own code written for the build: the logic space (数据层空间) a view model is made in, as 086's settlement summary
// page (GchzAccountMultiView) sets it before making its view model; no part holds it.
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>The logic spaces a view model works in (value chosen).</summary>
    public enum EnumDalSpace
    {
        Pure = 0,
    }

    /// <summary>A view model that keeps the logic space that was set when it was made.</summary>
    public abstract class AbstractViewModel : ModelBase
    {
        /// <summary>The logic space the view models made next work in.</summary>
        public static EnumDalSpace LogicSpace;

        protected AbstractViewModel()
        {
            Space = LogicSpace;
        }

        /// <summary>The logic space this view model works in.</summary>
        public EnumDalSpace Space { get; private set; }
    }

    /// <summary>What a group node (分组节点) of a summary page holds.</summary>
    public class VmOrTreeNodeData
    {
        public SpDias spDias { get; set; } = new SpDias();

        public class SpDias
        {
            /// <summary>The quantity items (工程数量) of the group not yet in a subcontract.</summary>
            public List<string> lstOutOfCacheSl { get; set; } = new List<string>();
        }
    }
}
