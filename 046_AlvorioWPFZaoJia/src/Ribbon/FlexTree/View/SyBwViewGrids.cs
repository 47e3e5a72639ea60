// Own code written for the build: SyBwView.xaml places a TreeFlexGrid from its own namespace; no part
// holds one there. It is the core's task-book grid (077) under the view namespace.
namespace Alvorio.WPF.ZaoJia.Ribbon.FlexTree.View
{
    public class TreeFlexGrid : Alvorio.WPF.ZaoJia.Core.Controls.TreeFlexGrid
    {
    }
}
