// Own code written for the build: the project-outline tree of 046's XmSetZszbView (造价取费设置): the model it shows
// (DataModel), its nodes as rows, the selected node, its row menu and the grids' edit tags. No part holds them.
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.Controls
{
    /// <summary>A grid's edit tag: Normal = not editable, General = editable. Values chosen.</summary>
    public enum FlexGridTag
    {
        Normal = 0,
        General = 1,
    }

    /// <summary>The buttons of a tree's application row. Value chosen.</summary>
    public enum ToolBarButtonRow
    {
        Add = 0,
    }

    /// <summary>Raised when an item of a row menu is clicked, with the item's header.</summary>
    public delegate void MenuClickEventHander(object sender, string menuName);

    /// <summary>Fills a row menu for the node it is opened on.</summary>
    public delegate void FlexGridRowMenuBuilder(ContextMenu menu, object node);

    /// <summary>A tree's row menu: the builder fills it, a click on an item raises MenuClick.</summary>
    public class FlexGridRowMenu
    {
        private readonly FlexGridRowMenuBuilder builder;

        public FlexGridRowMenu(FlexGridRowMenuBuilder builder)
        {
            this.builder = builder;
        }

        public event MenuClickEventHander MenuClick;

        /// <summary>Builds the menu for the node; each item's click raises MenuClick with its header.</summary>
        public ContextMenu Create(object node)
        {
            ContextMenu menu = new ContextMenu();
            if (builder != null)
                builder(menu, node);
            foreach (object o in menu.Items)
            {
                MenuItem item = o as MenuItem;
                if (item != null)
                    item.Click += (s, e) => MenuClick?.Invoke(this, Convert.ToString(((MenuItem)s).Header));
            }
            return menu;
        }
    }

    public partial class FlexGridTree
    {
        private bool outlineHooked;

        /// <summary>The model the tree shows (InitData's root).</summary>
        public object DataModel { get; set; }

        public FlexGridRowMenu FlexGridRowMenuHandler { get; set; }

        /// <summary>The buttons of the application row.</summary>
        public List<int> ApplicationButtonRow { get; } = new List<int>();

        /// <summary>Raised when the selected node changes.</summary>
        public event EventHandler SelectedItemHasChanged;

        /// <summary>The selected node (an outline node or one of its detail rows).</summary>
        public object SelectedNode { get { return SelectedItem; } }

        /// <summary>Whether the selection is the application row rather than a node.</summary>
        public bool SelectedItemIsApplictationRow { get { return SelectedItem != null && !(SelectedItem is ModelBase); } }

        /// <summary>Shows the model: an outline root and its children, depth first, one row each.</summary>
        public void InitData(object dataModel, object condition)
        {
            DataModel = dataModel;
            List<object> rows = new List<object>();
            AddNode(rows, dataModel as ZaoJia_XmOutLineG);
            ItemsSource = rows;
            SelectedItem = rows.Count > 0 ? rows[0] : null;
            if (!outlineHooked)
            {
                outlineHooked = true;
                SelectionChanged += (s, e) =>
                {
                    SelectedItem = CurrentRow == null ? null : CurrentRow.DataItem;
                    SelectedItemHasChanged?.Invoke(this, EventArgs.Empty);
                };
            }
        }

        private static void AddNode(List<object> rows, ZaoJia_XmOutLineG node)
        {
            if (node == null)
                return;
            rows.Add(node);
            foreach (ZaoJia_XmOutLineG c in node.Children)
                AddNode(rows, c);
        }

        /// <summary>Lets go of the model when the window closes.</summary>
        public void CloseApplication()
        {
            DataModel = null;
            SelectedItem = null;
            ItemsSource = null;
        }
    }
}
