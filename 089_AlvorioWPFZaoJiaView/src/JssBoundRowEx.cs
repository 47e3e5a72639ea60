/*
 * A FlexGrid bound row that shades itself from a Gcljss record's IsReCalc flag: Gainsboro grey
 * when set, white otherwise. The insert and delete handlers apply the same rule, each creating a
 * new brush.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Alvorio.WPF.ZaoJia.View
{
    public class JssBoundRowEx : BoundRow
    {
        /// <summary>
        /// The else branch matters: a record whose IsReCalc is false resets the row to white, so an
        /// earlier grey shade does not linger.
        /// </summary>
        private void _ViewModel_AfterDelRows(ZaoJia_GC_Gcljss recordSet)
        {
            if (recordSet.IsReCalc)
                this.Background = (Brush)new SolidColorBrush(Colors.Gainsboro);
            else
                this.Background = (Brush)new SolidColorBrush(Colors.White);
        }

        private void _ViewModel_AfterInsertRows(ZaoJia_GC_Gcljss recordSet)
        {
            if (recordSet.IsReCalc)
                this.Background = (Brush)new SolidColorBrush(Colors.Gainsboro);
            else
                this.Background = (Brush)new SolidColorBrush(Colors.White);
        }

        private void _ViewModel_OnReckonRows(object sender, DataEventArgs e)
        {
        }


    }
}
