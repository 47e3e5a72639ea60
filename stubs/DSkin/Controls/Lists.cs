// Stands in for DSkin's list, tree, tab-bar and grid controls (DSkin skin library, not served).
// Their rows and items are DirectUI elements, laid out, scrolled and drawn by the control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    public enum SelectionModes { None, One }

    /// <summary>A list of DirectUI items, stacked and scrolled by the mouse wheel.</summary>
    public class DSkinListBox : DSkinBaseControl, ISupportInitialize
    {
        private readonly DuiListBox list = new DuiListBox { Dock = DockStyle.Fill };
        private DuiScrollBar innerScrollBar;

        public DSkinListBox()
        {
            DUIControls.Add(list);
            list.SetBounds(ClientRectangle, false);
            SizeChanged += delegate { list.SetBounds(ClientRectangle, false); };
        }

        public DuiControlCollection Items { get { return list.Items; } }
        public DuiScrollBar InnerScrollBar { get { return innerScrollBar ?? (innerScrollBar = new DuiScrollBar()); } }
        public Size ItemSize { get { return list.ItemSize; } set { list.ItemSize = value; } }
        public Orientation Orientation { get { return list.Orientation; } set { list.Orientation = value; list.PerformLayout(); } }
        public int ScrollBarWidth { get; set; }
        public bool SmoothScroll { get; set; }
        public bool ShowScrollBar { get; set; }
        public SelectionModes SelectionMode { get; set; } = SelectionModes.One;
        public double Value { get { return list.Value; } set { list.Value = value; } }

        /// <summary>Position of the first item: the negative of the scroll offset.</summary>
        public int ListTop { get { return -(int)list.Value; } set { list.Value = -value; } }

        /// <summary>Length of the shown items with their margins, along the list's orientation.</summary>
        public int ContentLength
        {
            get
            {
                int len = 0;
                foreach (DuiBaseControl c in Items)
                {
                    if (!c.Visible) continue;
                    len += Orientation == Orientation.Vertical ? c.Height + c.Margin.Vertical : c.Width + c.Margin.Horizontal;
                }
                return len;
            }
        }

        public DuiBaseControl SelectedItem
        {
            get { return list.SelectedItem; }
            set
            {
                if (list.SelectedItem == value) return;
                if (list.SelectedItem != null) list.SelectedItem.IsSelected = false;
                list.SelectedItem = value;
                if (value != null) value.IsSelected = true;
                ItemSelectedChanged?.Invoke(this, new DuiControlEventArgs(value));
            }
        }

        public event EventHandler<DuiControlEventArgs> ItemSelectedChanged;

        public void BeginInit() { }
        public void EndInit() { list.PerformLayout(); }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            list.Value = Math.Max(0, list.Value - Math.Sign(e.Delta) * list.RollSize);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (SelectionMode == SelectionModes.None) return;
            foreach (DuiBaseControl item in Items)
                if (item.Visible && item.Bounds.Contains(e.Location)) { SelectedItem = item; break; }
        }
    }

    /// <summary>A node of a DSkinTreeView; its row shows an instance of Template (or a label).</summary>
    public class DSkinTreeViewNode
    {
        private DuiBaseControl item;
        private bool isOpen;

        public DSkinTreeViewNode() { Nodes = new DSkinTreeViewNodeCollection(this); }

        public string Text { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public Type Template { get; set; }
        public DSkinTreeViewNodeCollection Nodes { get; private set; }
        public DSkinTreeViewNode ParentNode { get; internal set; }
        public DSkinTreeView TreeView { get; internal set; }
        public bool IsOpen { get { return isOpen; } }
        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }

        /// <summary>The row element of this node: a container holding the template (Controls[0]).</summary>
        public DuiBaseControl Item
        {
            get
            {
                if (item == null)
                {
                    item = new DuiBaseControl { Height = 30, Tag = this };
                    DuiBaseControl content;
                    if (Template != null)
                    {
                        DSkinTreeViewNodeTemplate t = (DSkinTreeViewNodeTemplate)Activator.CreateInstance(Template);
                        t.Node = this;
                        content = t;
                    }
                    else content = new DuiLabel { Text = Text, TextAlign = ContentAlignment.MiddleLeft };
                    content.Dock = DockStyle.Fill;
                    item.Height = Math.Max(item.Height, content.Height);
                    item.Controls.Add(content);
                }
                return item;
            }
        }

        /// <summary>Whether the node's row shows selected (its row element's selection).</summary>
        public bool Selected
        {
            get { return Item.IsSelected; }
            set { Item.IsSelected = value; }
        }

        private CheckState checkState;

        public CheckState CheckState
        {
            get { return checkState; }
            set { if (checkState == value) return; checkState = value; CheckStateChanged?.Invoke(this, EventArgs.Empty); }
        }

        public event EventHandler CheckStateChanged;

        /// <summary>Whether the child nodes are shown.</summary>
        public bool NodesOpened { get { return isOpen; } set { if (value) Open(); else Close(); } }

        public void Open() { isOpen = true; if (TreeView != null) TreeView.LayoutNodes(); }
        public void Close() { isOpen = false; if (TreeView != null) TreeView.LayoutNodes(); }

        internal void SetTree(DSkinTreeView tree)
        {
            TreeView = tree;
            foreach (DSkinTreeViewNode n in Nodes) n.SetTree(tree);
        }
    }

    /// <summary>The child nodes of a tree or node.</summary>
    public class DSkinTreeViewNodeCollection : DSkin.Common.Collection<DSkinTreeViewNode>
    {
        private readonly DSkinTreeViewNode owner;
        private readonly DSkinTreeView tree;

        internal DSkinTreeViewNodeCollection(DSkinTreeViewNode owner) { this.owner = owner; }
        internal DSkinTreeViewNodeCollection(DSkinTreeView tree) { this.tree = tree; }

        private DSkinTreeView Tree { get { return tree ?? (owner == null ? null : owner.TreeView); } }

        protected override void InsertItem(int index, DSkinTreeViewNode item)
        {
            base.InsertItem(index, item);
            item.ParentNode = owner;
            item.SetTree(Tree);
            if (Tree != null) Tree.LayoutNodes();
        }

        protected override void RemoveItem(int index)
        {
            DSkinTreeViewNode n = this[index];
            base.RemoveItem(index);
            n.ParentNode = null;
            if (Tree != null) Tree.LayoutNodes();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            if (Tree != null) Tree.LayoutNodes();
        }
    }

    /// <summary>Base of the row templates of a DSkinTreeView.</summary>
    public class DSkinTreeViewNodeTemplate : DuiBaseControl
    {
        public DSkinTreeViewNode Node { get; set; }
        public bool ShowBorder { get; set; }
    }

    public class DSkinTreeViewNodeClickEventArgs : EventArgs
    {
    }

    /// <summary>A tree whose node rows are DirectUI elements, indented by level; a click selects and opens or closes a node.</summary>
    public class DSkinTreeView : DSkinBaseControl, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private DSkinTreeViewNode selected;
        private int offset;
        private DuiScrollBar innerScrollBar;

        public DSkinTreeView() { Nodes = new DSkinTreeViewNodeCollection(this); Indent = 16; }

        public DSkinTreeViewNodeCollection Nodes { get; private set; }
        public int Indent { get; set; }
        public bool ShowCheckBox { get; set; }
        public bool ShowIcon { get; set; }
        public bool HorizontalScrollBarVisible { get; set; }
        public Color ItemBackColorHover { get; set; }
        public Color ItemBorderColorHover { get; set; }
        public Color ItemSelectedBackColor { get; set; }
        public Color ItemSelectedBorderColor { get; set; }
        public Color DragEnterItemBackColor { get; set; }
        public DuiScrollBar InnerScrollBar { get { return innerScrollBar ?? (innerScrollBar = new DuiScrollBar()); } }

        public DSkinTreeViewNode SelectedNode
        {
            get { return selected; }
            set
            {
                if (selected == value) return;
                if (selected != null) { selected.Item.IsSelected = false; selected.Item.BackColor = Color.Transparent; }
                selected = value;
                if (value != null) { value.Item.IsSelected = true; value.Item.BackColor = ItemSelectedBackColor; }
                SelectedNodeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler SelectedNodeChanged;
        public event EventHandler<DSkinTreeViewNodeClickEventArgs> NodeClick;

        public void ExpandAll()
        {
            Walk(Nodes, n => n.Open());
        }

        private static void Walk(DSkinTreeViewNodeCollection nodes, Action<DSkinTreeViewNode> a)
        {
            foreach (DSkinTreeViewNode n in nodes) { a(n); Walk(n.Nodes, a); }
        }

        /// <summary>Puts the rows of the visible nodes one under another.</summary>
        internal void LayoutNodes()
        {
            DUIControls.Clear();
            int y = -offset;
            Place(Nodes, 0, ref y);
            Invalidate();
        }

        private void Place(DSkinTreeViewNodeCollection nodes, int level, ref int y)
        {
            foreach (DSkinTreeViewNode n in nodes)
            {
                DuiBaseControl item = n.Item;
                if (!item.IsMouseHandled) { item.MouseClick += Item_MouseClick; item.IsMouseHandled = true; }
                item.SetBounds(new Rectangle(level * Indent, y, Math.Max(0, ClientSize.Width - level * Indent), item.Height), false);
                DUIControls.Add(item);
                y += item.Height;
                if (n.IsOpen) Place(n.Nodes, level + 1, ref y);
            }
        }

        private void Item_MouseClick(object sender, DuiMouseEventArgs e)
        {
            DSkinTreeViewNode n = (DSkinTreeViewNode)((DuiBaseControl)sender).Tag;
            SelectedNode = n;
            if (n.Nodes.Count > 0) { if (n.IsOpen) n.Close(); else n.Open(); }
            NodeClick?.Invoke(this, new DSkinTreeViewNodeClickEventArgs());
        }

        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); LayoutNodes(); }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            offset = Math.Max(0, offset - Math.Sign(e.Delta) * 20);
            LayoutNodes();
        }
    }

    /// <summary>A tab of a DSkinTabBar; selecting it shows its TabPage.</summary>
    public class DSkinTabItem : DuiButton
    {
        public DSkinTabItem() { BaseColor = Color.Transparent; }

        public TabPage TabPage { get; set; }
    }

    public class DSkinTabBarEventArgs : EventArgs
    {
    }

    /// <summary>A row of tab items that switch the pages of a TabControl.</summary>
    public class DSkinTabBar : DSkinBaseControl
    {
        private TabControl tabControl;

        public DSkinTabBar()
        {
            Orientation = Orientation.Horizontal;
        }

        /// <summary>The tab items (the bar's DirectUI elements).</summary>
        public DuiControlCollection Items { get { return DUIControls; } }
        public Orientation Orientation { get; set; }
        public bool EnabledLayoutContent { get; set; }

        public TabControl TabControl
        {
            get { return tabControl; }
            set { tabControl = value; }
        }

        public event EventHandler<DSkinTabBarEventArgs> TabControlSelectedIndexChanged;

        /// <summary>The index of the selected tab item (0 when none is selected).</summary>
        public int SelectedIndex
        {
            get { for (int i = 0; i < Items.Count; i++) if (Items[i].IsSelected) return i; return 0; }
            set { if (value >= 0 && value < Items.Count && Items[value] is DSkinTabItem) SetSelect((DSkinTabItem)Items[value]); }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int i = 0; i < Items.Count; i++)
            {
                DSkinTabItem item = Items[i] as DSkinTabItem;
                if (item == null || !item.Visible || !item.Bounds.Contains(e.Location)) continue;
                SetSelect(item);
                break;
            }
        }

        /// <summary>Selects the item and shows its TabPage, as a click on it does.</summary>
        public void SetSelect(DSkinTabItem item)
        {
            int i = Items.IndexOf(item);
            if (i < 0) return;
            foreach (DuiBaseControl c in Items) c.IsSelected = c == item;
            if (tabControl != null && item.TabPage != null && tabControl.TabPages.Contains(item.TabPage)) tabControl.SelectedTab = item.TabPage;
            TabControlSelectedIndexChanged?.Invoke(this, new DSkinTabBarEventArgs());
        }
    }

    /// <summary>Base of the row templates of DSkin's list boxes.</summary>
    public class DSkinListItemTemplate : DuiBaseControl { }

    /// <summary>An item of DSkin's dynamic list box.</summary>
    public class DSkinDynamicListBoxItem : DuiButton { }
}
