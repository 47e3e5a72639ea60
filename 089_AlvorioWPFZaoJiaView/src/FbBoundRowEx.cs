/*
 * Defines a FlexGrid bound row that, like the other bound rows here, resets to normal the font
 * weight of the column named in a ChangeBoldColumns event, but only when the sender is a
 * ZhysforCg.
 */
using System.Linq;
using System.Windows;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.View
{
    public class FbBoundRowEx : BoundRow
    {
        #region 构造函数

        static FbBoundRowEx()
        {


        }

        #endregion

        #region 绑定属性变化事件
        private void OnPropertyChanged(ZaoJia_GC_Zhys zhys)
        {
        }
        #endregion
        #region 去改变加粗属性
        private void m_PropertyChangedEx(object sender, DataEventArgs e)
        {
            ZhysforCg zhys = sender as ZhysforCg;  //业务参数
            if (zhys != null)
            {
                // Passes on the wrapped Data model because this OnPropertyChanged takes a
                // ZaoJia_GC_Zhys; the method body is empty.
                OnPropertyChanged(zhys.Data);
                if (e.EventName == "ChangeBoldColumns")
                {
                    //当列改变时为改变加粗
                    Column column = this.Grid.Columns.FirstOrDefault(c => c.ColumnName == e.Value as string);
                    if (column != null)
                        column.FontWeight = FontWeights.Normal;

                }
            }
        }
        #endregion
      
    }
}
