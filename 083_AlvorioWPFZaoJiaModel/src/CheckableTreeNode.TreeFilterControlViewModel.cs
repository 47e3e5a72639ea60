// Own code written for the build: the key 044's TreeFilterControlViewModel reads from a layer node.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class CheckableTreeNode
    {
        /// <summary>The value the node stands for in a filter (a layer name).</summary>
        public string Tag { get; set; }
    }
}
