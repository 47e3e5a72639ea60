/*
 * A FlexGrid bound row that copies the DepCode of a record handed to its insert or delete handler
 * onto itself. Whichever handler runs last decides the row's DepCode, since each simply overwrites
 * it.
 */
namespace Alvorio.WPF.ZaoJia.View
{
    using C1.WPF.FlexGrid;
    using Alvorio.WPF.ZaoJia.Common;
    using Alvorio.WPF.ZaoJia.Model;
    using System.Windows;

    public partial class DezcBoundRowEx : BoundRow
    {
        private void _ViewModel_AfterInsertRows(ZaoJia_GC_RcjHz recordSet)
        {
            this.DepCode = recordSet.DepCode;
        }

        protected void OnPropertyChanged(IEvdebexGroupRow EvdebexGroupRow)
        {
        }

        private void _ViewModel_AfterDelRows(ZaoJia_GC_Dezc recordSet)
        {
            this.DepCode = recordSet.DepCode;
        }

        private void _ViewModel_OnReckonRows(object sender, DataEventArgs e)
        {
        }

        private void UnassignColumnExAddUpCount(object sender, DataEventArgs e)
        {
        }
    }
}
