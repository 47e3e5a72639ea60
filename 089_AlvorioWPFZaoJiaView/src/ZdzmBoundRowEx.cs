/*
 * Defines a FlexGrid bound row whose handler reacts to events from a ZaoJia_GC_Zhys sender.
 * ChangeBoldColumns resets the named column to normal weight. ChangeColor sets the row background
 * from the Zyz1 hex colour of the bound ZhysforZdzm item. When that colour is not used, the row
 * turns white only if the item's cqszList has an entry whose Mc is Zyz1.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.View
{
    public class ZdzmBoundRowEx:BoundRow
    {
        #region 构造函数

        static ZdzmBoundRowEx()
        {


        }
        private void OnPropertyChanged(ZaoJia_GC_Zhys zhys)
        {
        }
        #endregion

        #region  去改变加粗属性 改变背景颜色

        private void m_PropertyChangedEx(object sender, DataEventArgs e)
        {
            // The sender is matched as ZaoJia_GC_Zhys here, while the row's DataItem is read as
            // ZhysforZdzm further down.
            ZaoJia_GC_Zhys zhys = sender as ZaoJia_GC_Zhys;  //业务参数
            if (zhys != null)
            {
                OnPropertyChanged(zhys);
                if (e.EventName == "ChangeBoldColumns")
                {
                    //当列改变时为改变加粗
                    Column column = this.Grid.Columns.FirstOrDefault(c => c.ColumnName == e.Value as string);
                    // A column name with no match leaves the grid unchanged.
                    if (column != null)
                        column.FontWeight = FontWeights.Normal;

                }
                else if (e.EventName == "ChangeColor")
                {
                    //改变行颜色
                    if (((ZhysforZdzm)DataItem) != null &&
                        ((ZhysforZdzm)DataItem).Data.Zyz1 != null && ((ZhysfotCgZyzExtend)e.Value).Mc == "Zyz1")
                    {
                        byte r, g, b, opacity;
                        // Zyz1 is read as RRGGBB hex pairs; for example "1E90FF" gives r 30, g
                        // 144, b 255, and characters after the sixth are ignored.
                        r = Convert.ToByte(((ZhysforZdzm)DataItem).Data.Zyz1.Substring(0, 2), 16);
                        g = Convert.ToByte(((ZhysforZdzm)DataItem).Data.Zyz1.Substring(2, 2), 16);
                        b = Convert.ToByte(((ZhysforZdzm)DataItem).Data.Zyz1.Substring(4, 2), 16);
                        // The row colour is always fully opaque.
                        opacity = 255;
                        // The whole colour is compared with the current brush; the cast
                        // assumes the existing brush is a SolidColorBrush.
                        if (this.Background == null ||
                            ((SolidColorBrush)Background).Color != Color.FromArgb(opacity, r, g, b))
                        {
                            // A new brush is made only when the colour differs, so a repeated
                            // event with the same colour keeps the current brush.
                            this.Background = new SolidColorBrush(Color.FromArgb(
                                               opacity,
                                               r,
                                               g,
                                               b));
                        }
                    }
                    else
                    {
                        var outline = from o in ((ZhysforZdzm)DataItem).Data.cqszList
                                      where o.Mc == "Zyz1"
                                      select o;
                        // Reached when Zyz1 is null or e.Value names another Mc; if no cqszList
                        // entry has Mc Zyz1, the background is left as it is.
                        if (outline.Count() > 0) //存在选择颜色
                        {
                           
                                this.Background = new SolidColorBrush(Colors.White);
                           
                        }

                    }
                }
            }
        }

        #endregion
    }
}
