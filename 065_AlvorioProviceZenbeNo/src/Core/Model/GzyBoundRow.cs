/*
 * Grid row whose refresh, for QdModel items named as one of eight fee items, writes JSF_2 rounded
 * to two places into Data.CharacterWidth, and only when JSF_2 equals JSF; other items fall through
 * to the base handler. GzyFlexGrid creates these rows and calls OnPropertyChanged when a QdModel
 * item raises PropertyChanged.
 */
using System.Windows;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Interface.BLL.DaYsj;

namespace Alvorio.Provice.ZenbeNo.Core.Model
{
    public class GzyBoundRow : C1.WPF.FlexGrid.BoundRow
    {
        protected internal new void OnPropertyChanged(object DataItem)
        {
            // A QdModel that fails the name test or the JSF test leaves the row unchanged and
            // skips the base handler too.
            if (DataItem is QdModel)
            {
                var tag = (QdModel)DataItem;
                if (

                    tag.MC == "雨季施工增加费"
                    || tag.MC == "夜间施工增加费"
                    || tag.MC == "冬季施工增加费"
                    || tag.MC == "行车干扰施工增加费"
                    || tag.MC == "安全生产费"
                    || tag.MC == "施工辅助费(敷设光缆或电缆)"
                    || tag.MC == "施工辅助费"
                    || tag.MC == "特殊地区施工增加费"
                    )
                {
                    if (tag.JSF_2 == tag.JSF)
                    {
                        if (Data != null)
                            Data.CharacterWidth = (float)decimal.Round(tag.JSF_2, 2);
                    }
                }
            }
            else
                base.OnPropertyChanged(DataItem);
        }

        private void OnDataItemPropertyChanged(object sender, DataEventArgs e)
        {
            OnPropertyChanged(DataItem);
        }
    }
}
