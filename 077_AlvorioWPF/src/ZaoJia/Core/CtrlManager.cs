// Own code written for the build: the tree editor 089's unit-summary view (CostGroup/GchzView) adds, inserts and deletes
// summary items through (CtrlManager.GCHZAdder); no part holds it. Its tree is the list the view binds (DwhzList).
using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.WPF.ZaoJia.Core.Controls;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Core
{
    public static class CtrlManager
    {
        public static GchzAdder GCHZAdder { get; set; } = new GchzAdder();

        /// <summary>True when there is no tree editor to work with.</summary>
        public static bool IsEmpty()
        {
            return GCHZAdder == null;
        }
    }

    public class GchzAdder
    {
        public ObservableCollection<TreeRow> tree { get; private set; } = new ObservableCollection<TreeRow>();

        /// <summary>Adds a root item at the top of the tree and shows the tree in the grid.</summary>
        public void ResetTreeEnvRoot(FlexGridTree grid)
        {
            tree.Insert(0, new TreeRow { Depth = 0, MC = "", Item = new DwhzItem() });
            Show(grid);
        }

        /// <summary>Adds a child item under the selected item (a root item when none is selected).</summary>
        public void ResetTreeEnvChild(FlexGridTree grid)
        {
            TreeRow parent = grid.RowSel == null ? null : grid.RowSel.DataItem as TreeRow;
            if (parent == null)
            {
                ResetTreeEnvRoot(grid);
                return;
            }
            int at = tree.IndexOf(parent) + 1;
            while (at < tree.Count && tree[at].Depth > parent.Depth)
                at++;
            tree.Insert(at, new TreeRow { Depth = parent.Depth + 1, Parent = parent, MC = "", Item = new DwhzItem() });
            Show(grid);
        }

        /// <summary>Shows the tree anew in the grid.</summary>
        private void Show(FlexGridTree grid)
        {
            grid.ItemsSource = null;
            grid.ItemsSource = tree;
        }

        /// <summary>Inserts a new item at index, at the level of the given item (of the item at index when it is not in the tree).</summary>
        public void SetDwhz(DwhzItem item, int index)
        {
            if (index < 0 || index > tree.Count)
                return;
            TreeRow at = tree.FirstOrDefault(t => item != null && t.Item == item) ?? (index < tree.Count ? tree[index] : null);
            tree.Insert(index, new TreeRow { Depth = at == null ? 0 : at.Depth, Parent = at == null ? null : at.Parent, MC = "", Item = new DwhzItem() });
        }

        /// <summary>Deletes the selected items with the items under them.</summary>
        public void DeleteDwhz(RowCollection rows)
        {
            foreach (TreeRow node in rows.Where(r => r.IsSelected).Select(r => r.DataItem).OfType<TreeRow>().ToList())
            {
                int at = tree.IndexOf(node);
                if (at < 0)
                    continue;
                tree.RemoveAt(at);
                while (at < tree.Count && tree[at].Depth > node.Depth)
                    tree.RemoveAt(at);
            }
        }

        /// <summary>The fee grid's rate editor (费率): the rates of that version's fee rows are in no part; nothing to edit.</summary>
        public void UpdateRate(int row, int col)
        {
        }

        /// <summary>The control-price factor grid's rate editor (控制价系数): as UpdateRate.</summary>
        public void UpdateKzjRate(int row, int col)
        {
        }
    }
}
