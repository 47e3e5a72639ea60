/*
 * Grid that makes each bound row a GzyBoundRow and, for QdModel items, subscribes that row to the
 * item's PropertyChanged.
 */
using System.Windows;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Interface.BLL.DaYsj;

namespace Alvorio.Provice.ZenbeNo.Core.Model
{
    public class GzyFlexGrid : C1.WPF.FlexGrid.C1FlexGrid
    {
        protected override C1.WPF.FlexGrid.Row CreateBoundRow(object dataItem)
        {
            var item= new GzyBoundRow
            {
                DataItem = dataItem
            };
            if (dataItem is QdModel)
            {
                var dataEvent = item;
                var localItem = dataItem;
                // The handler captures the row and the item, so each change re-runs the row's
                // OnPropertyChanged for that item, ignoring the event arguments.
                DataEventHandler eventHandler = delegate
                {
                    dataEvent.OnPropertyChanged(localItem);
                };

                ((QdModel)dataItem).PropertyChanged += (eventHandler.Invoke);
            }
            return item;
        }
    }
}
