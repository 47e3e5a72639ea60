/*
 * Keeps a bound row's bold state in step with its CostItem3, re-evaluating it when the
 * "SelectedLB" notice arrives, and passes ProjectListIsVisible to VisibleXmjUI when initialisation
 * completes.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows;
using Alvorio.WPF.ZaoJia.Common.Controls;

namespace Alvorio.WPF.ZaoJia.Core.Controls
{
    public partial class ZhysBoundRowEx : BoundRow
    {
        void OnPropertyChanged(CostItem3 FBM)
        {
            base.IsBold = (FBM != null) && (FBM.Mark == 1);
        }

        void appViewModel_Pct_InitComplete(object sender, DataEventArgs e)
        {
            this.VisibleXmjUI(this.ProjectListIsVisible);
        }

        void appViewModel_GCPropertyChanged(object sender, DataEventArgs e)
        {
            if (e.DataItem == "SelectedLB")
            {
                // The as cast yields null for an item that is not a CostItem3, which makes the row
                // non-bold.
                this.OnPropertyChanged(this.DataItem as CostItem3);
            }
        }

        private void VisibleXmjUI(bool IsClientArea = true)
        {
        }
    }
}
