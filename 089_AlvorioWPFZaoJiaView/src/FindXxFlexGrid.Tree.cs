// Own code written for the build: the class tree the material-library dialog (AddToMyClkView) shows in its
// locating grid, and the cell under the pointer; no part holds them. Written from that caller.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.View
{
    public partial class FindXxFlexGrid
    {
        /// <summary>The class tree shown with the grid; its items are FXTreeStruc nodes.</summary>
        public TreeView treeView { get; } = new TreeView();

        /// <summary>Every node of the class tree; LoadTreeStruct… shows those under a root.</summary>
        public List<FXTreeStruc> TreeNodes { get; } = new List<FXTreeStruc>();

        /// <summary>Shows the material/machine class tree under the root guid ("#" is the top).</summary>
        public void LoadTreeStructForAddToMyClkView(string rootGuid)
        {
            foreach (var node in TreeNodes)
                node.Children = new ObservableCollection<FXTreeStruc>(TreeNodes.Where(n => n.pGuid == node.nGuid));
            treeView.ItemsSource = TreeNodes.Where(n => n.pGuid == rootGuid).ToList();
        }

        /// <summary>The cell under the pointer, or null where the pointer is on no cell.</summary>
        public SArow GetMystericalCell(MouseEventArgs e)
        {
            HitTestInfo ht = HitTest(e);
            if (ht.Row < 0 || ht.Column < 0)
                return null;
            return new SArow { Row = ht.Row, Col = ht.Column };
        }
    }

    /// <summary>A node of the class tree: its guid and its parent's guid ("#" at the top).</summary>
    public class FXTreeStruc
    {
        public string nGuid { get; set; }
        public string pGuid { get; set; }
        public ObservableCollection<FXTreeStruc> Children { get; set; } = new ObservableCollection<FXTreeStruc>();
    }

    /// <summary>A grid cell by row and column.</summary>
    public class SArow
    {
        public int Row { get; set; }
        public int Col { get; set; }
    }
}
