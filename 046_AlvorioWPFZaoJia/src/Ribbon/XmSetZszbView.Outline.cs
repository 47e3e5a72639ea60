// Own code written for the build: the piece of the 造价取费设置 window (XmSetZszbView) no part holds: showing the
// selected outline node's settings, applying them to units, the tree's row menu, and the flags it reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Core.Controls;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    /// <summary>Field names the settings grids edit.</summary>
    public static class EPField
    {
        /// <summary>The column that switches a fee item on or off.</summary>
        public const string UseTag = "UseTag";
    }

    /// <summary>How the project tree was opened.</summary>
    public static class LoadTreeDataView
    {
        /// <summary>Set when the tree is opened for a returned (call-back) project, where only units of a project
        /// computed unit by unit may be edited.</summary>
        public static bool IsCallBak { get; set; }
    }

    /// <summary>The program's number settings.</summary>
    public static class NumberHelper
    {
        /// <summary>The decimal places amounts are rounded to.</summary>
        public static int Modulus { get; private set; }

        /// <summary>Sets the decimal places once (two, the program's default for amounts).</summary>
        public static void InitNumModulus()
        {
            if (Modulus == 0)
                Modulus = 2;
        }
    }

    public partial class XmSetZszbView
    {
        private const string MenuSetZszb = "造价取费";

        /// <summary>Applies the fee items shown to the unit (a project node: to each of its units).</summary>
        private void CreateXmSetZszbView(ZaoJia_XmOutLineG node)
        {
            if (node == null)
                return;
            if (node.XmGc != null)
            {
                IEnumerable shown = fgZhys.ItemsSource as IEnumerable;
                if (shown != null && !ReferenceEquals(shown, node.XmGc.Zhys))
                    node.XmGc.Zhys = shown.OfType<ZaoJia_GC_Zhys>().ToList();
                node.SetSelfAndIncludingChildrenState(EntityState.New);
                btnSave.IsEnabled = true;
                return;
            }
            foreach (ZaoJia_XmOutLineG c in node.Children)
                CreateXmSetZszbView(c);
        }

        /// <summary>Whether there is a project to save.</summary>
        private bool CheckSave()
        {
            return FgXmtree.DataModel is ModelBase;
        }

        /// <summary>Shows the selected node's settings and sets what may be edited.</summary>
        private void SelectNode()
        {
            InitSaveItemsSource(true, true, true);
            RefreshEditState();
        }

        /// <summary>The state on opening: nothing to save yet.</summary>
        private void StateLoad()
        {
            btnSave.IsEnabled = false;
            RefreshEditState();
        }

        /// <summary>Fills the fee-item, resource-summary and measure grids from the selected unit (empty for others).</summary>
        private void InitSaveItemsSource(bool zhys, bool rcjHz, bool csxm)
        {
            ZaoJia_XmOutLineG node = FgXmtree.SelectedNode as ZaoJia_XmOutLineG;
            if (node == null && FgXmtree.SelectedNode is WorkingOutLineD)
                node = ((WorkingOutLineD)FgXmtree.SelectedNode).Owner;
            ZaoJia_XmGc gc = node == null ? null : node.XmGc;
            if (zhys)
                fgZhys.ItemsSource = gc == null ? null : gc.Zhys;
            if (rcjHz)
                fgRcjHz.ItemsSource = gc == null ? null : gc.RcjHz;
            if (csxm)
                fgCsxm.ItemsSource = gc == null ? null : gc.Csxm;
        }

        private void FgXmtree_SelectedItemHasChanged(object sender, EventArgs e)
        {
            SelectNode();
        }

        /// <summary>Opens the row menu of the node under the selection.</summary>
        private void FgXmtree_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (FgXmtree.FlexGridRowMenuHandler == null)
                return;
            ContextMenu menu = FgXmtree.FlexGridRowMenuHandler.Create(FgXmtree.SelectedNode);
            if (menu.Items.Count == 0)
                return;
            FgXmtree.ContextMenu = menu;
            menu.IsOpen = true;
        }

        /// <summary>An outline node's menu: apply the fee settings.</summary>
        private void FgXmtree_FlexGridRowMenuHandler(ContextMenu menu, object node)
        {
            if (node is ZaoJia_XmOutLineG)
                menu.Items.Add(new MenuItem { Header = MenuSetZszb, IsEnabled = btnSetZszb.IsEnabled });
        }

        private void FgXmtree_MenuClick(object sender, string menuName)
        {
            if (menuName == MenuSetZszb)
                btnSetZszb_Click(this, null);
        }
    }
}
