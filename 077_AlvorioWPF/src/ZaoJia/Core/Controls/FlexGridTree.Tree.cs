// Own code written for the build: the tree members 089's unit-summary editor (CostGroup/GchzView) reads from its grid
// and its rows; no part holds them. A row's tree node is a TreeRow (its depth, its parent, the summary item it shows).
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Core.Controls
{
    public partial class FlexGridTree
    {
        /// <summary>The selected row; null when nothing is selected.</summary>
        public C1.WPF.FlexGrid.Row RowSel { get { return CurrentRow; } }

        /// <summary>The deepest level of the tree's rows.</summary>
        public int MaxGroupLevel { get { return Rows.Count == 0 ? 0 : Rows.Max(r => r.Level); } }

        /// <summary>The list filter the grid was given; nothing reads it back.</summary>
        public object ListCondition { get; set; }

        public bool Enabled { get { return IsEnabled; } set { IsEnabled = value; } }

        /// <summary>Closes the rows at or below that level, so the levels above stay open.</summary>
        public void Collapse(int level)
        {
            foreach (GroupRow row in Rows.OfType<GroupRow>())
                row.IsCollapsed = row.Level >= level;
        }

        /// <summary>Starts editing the selected cell.</summary>
        public void Edit()
        {
            StartEditing();
        }
    }

    /// <summary>A node of the unit-summary tree: its depth (0 at the root), parent, name cell (MC) and summary item.</summary>
    public class TreeRow
    {
        public int Depth { get; set; }
        public TreeRow Parent { get; set; }
        public string MC { get; set; }
        public DwhzItem Item { get; set; }
    }

    public static class TreeGridRows
    {
        private static readonly ConditionalWeakTable<C1.WPF.FlexGrid.Row, StrongBox<bool>> editing = new ConditionalWeakTable<C1.WPF.FlexGrid.Row, StrongBox<bool>>();

        // On the base type: an extension member may not carry its extended type's name.
        extension(RowCol rowCol)
        {
            /// <summary>The row's tree node (its data item).</summary>
            public object Row => (rowCol as C1.WPF.FlexGrid.Row)?.DataItem;
        }

        extension(C1.WPF.FlexGrid.Row row)
        {
            public int Level => row is GroupRow g ? g.Level : (row.DataItem is TreeRow t ? t.Depth : 0);
            public bool IsEdit
            {
                get => editing.TryGetValue(row, out StrongBox<bool> b) && b.Value;
                set => editing.GetOrCreateValue(row).Value = value;
            }
            /// <summary>The text of the row's name cell.</summary>
            public string Text => row.DataItem is TreeRow t ? t.MC ?? "" : "";
            /// <summary>The summary item the row shows.</summary>
            public object DataContext => row.DataItem is TreeRow t ? t.Item : row.DataItem;
            public object GetCellValue(int col, string name) => row.DataItem is TreeRow t && name == "MC" ? (t.MC ?? "") : row[name];
        }
    }

    public static class BaseFlexGrid
    {
        /// <summary>Puts the cursor on the grid's first cell when it has one.</summary>
        public static void InitCell(C1FlexGrid grid)
        {
            if (grid.Rows.Count > 0 && grid.Columns.Count > 0)
                grid.Select(0, 0);
        }
    }
}
