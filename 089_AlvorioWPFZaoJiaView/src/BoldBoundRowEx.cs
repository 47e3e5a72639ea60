/*
 * Defines a FlexGrid bound row whose handler, for a ZhysforCg sender raising ChangeBoldColumns,
 * finds the grid column named by the event value and resets its font weight to normal.
 */
using System.Linq;
using System.Windows;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.WPF.ZaoJia.View
{
    public class BoldBoundRowEx : BoundRow
    {
        #region 构造函数

        static BoldBoundRowEx()
        {


        }

        #endregion
        private void OnPropertyChanged(ZhysforCg zhys)
        {
        }
        #region  去改变加粗属性
        private void m_PropertyChangedEx(object sender, DataEventArgs e)
        {
            // Any other sender type is ignored, so nothing below runs.
            ZhysforCg zhys = sender as ZhysforCg;  //业务参数
            if (zhys != null)
            {
                OnPropertyChanged(zhys);
                if (e.EventName == "ChangeBoldColumns")
                {
                    //当列改变时为改变加粗
                    Column column = this.Grid.Columns.FirstOrDefault(c => c.ColumnName == e.Value as string);
                    // A column name with no match, including a non-string event value, leaves the
                    // grid unchanged.
                    if (column != null)
                        column.FontWeight = FontWeights.Normal;
                    
                }
            }
        }
        #endregion
    }
}
