/*
 * Adds to BoundRow three protected virtual hooks that take a data item and do nothing here, so
 * derived rows can override any of them; the private handler is empty.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows;
using Alvorio.WPF.ZaoJia.Common.Controls;

namespace Alvorio.WPF.ZaoJia.Core.Controls
{
    public class QtxmBoundRow : BoundRow
    {
        protected virtual void OnPropertyChanged(object DataItem)
        {
        }

        protected virtual void OnPropertyChanged1(object DataItem)
        {
        }

        protected virtual void OnPropertyChanged2(object DataItem)
        {
        }

        void appViewModel_Pct_InitComplete(object sender, DataEventArgs e)
        {
            
        }
    }
}
