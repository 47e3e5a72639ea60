// Own code written for the build: the grid/combo-box setup helper that 089's CostSummaryView calls, which no part holds.
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.ControlSDK
{
    public static class GridControl
    {
        /// <summary>Gives every combo box under the root that has items and no choice yet its first item.</summary>
        public static void InitComboxItems(DependencyObject root)
        {
            if (root == null) return;
            ComboBox cmb = root as ComboBox;
            if (cmb != null && cmb.SelectedIndex < 0 && cmb.Items.Count > 0)
                cmb.SelectedIndex = 0;
            foreach (object child in LogicalTreeHelper.GetChildren(root))
            {
                DependencyObject d = child as DependencyObject;
                if (d != null) InitComboxItems(d);
            }
        }
    }
}
