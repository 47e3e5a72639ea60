// Own code written for the build (moved here from 051, where it was written first): every caller (044, 046,
// 051, 065) names it through Alvorio.WPF.ZaoJia.Model.
namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// A node of the labour/material/machine (人材机) category tree; Tag holds the item the node stands for.
    /// </summary>
    public partial class RcjLeibie
    {
        public object Tag { get; set; }
    }
}
