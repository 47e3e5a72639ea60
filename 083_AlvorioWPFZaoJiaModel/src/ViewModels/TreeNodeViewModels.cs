// Own code written for the build: the tree-node view models whose rows the bill, resource and project grids
// (077 Core.Controls) show; no part holds them and the grids only test a row's item for these types.
namespace Alvorio.WPF.ZaoJia.Model.ViewModels
{
    /// <summary>A node of the bill tree (清单树).</summary>
    public class QdTreeModel : ModelBase { }

    /// <summary>A node of the labour/material/machine list (人材机).</summary>
    public class RcjNodeviewModel : ModelBase { }

    /// <summary>A node of the labour/material/machine tree.</summary>
    public class RcjTreeNode : ModelBase { }
}
