using C1.WPF.FlexGrid;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Common.Helpers
{
    /// <summary>
    /// A row pair's version-update state, as 086's review-submission views hand it on (members chosen: nothing gives them).
    /// </summary>
    public enum VisionUdpateStateEnum
    {
        None = 0,
        Update = 1,
    }

    // Own code written for the build: the two helpers 086's review-submission views (CsxmJiaoshenView, QdxmJiaoshenView) call.
    public partial class FlexGridHelper
    {
        /// <summary>
        /// Saves the grid's column layout (its columns in display order, each "name:width") under the grid's name, in the
        /// same settings file as SaveFlexGridColumn.
        /// </summary>
        public static void UpdateModelColSetToDataBase(C1FlexGrid fg)
        {
            if (fg == null) return;
            string layout = string.Join(",", fg.Columns.Select(c => c.Name + ":" + c.ActualWidth));
            var setting = ProcessExtend.GetInstance().AppSetting;
            var dic = setting.GetFlexGridColum();
            dic[fg.Name ?? ""] = layout;
            setting.SetFlexGridColum(dic);
        }

        /// <summary>
        /// Applies a version update to a main row from its related sub row: when the state is Update, each pair of
        /// <paramref name="subToMain"/> (sub property name, main property name) copies that value of the sub row into the
        /// main row, and the grid is redrawn. Nothing happens for other states or a missing row (chosen as the plainest
        /// handling the name and the callers' arguments imply).
        /// </summary>
        public static void VisionUpdateExecuteAction<TMain, TSub>(C1FlexGrid fg, TMain main, TSub sub, VisionUdpateStateEnum state,
            Dictionary<string, string> subToMain)
        {
            if (state != VisionUdpateStateEnum.Update || main == null || sub == null || subToMain == null)
                return;
            foreach (var pair in subToMain)
            {
                var from = typeof(TSub).GetProperty(pair.Key);
                var to = typeof(TMain).GetProperty(pair.Value);
                if (from != null && to != null && to.CanWrite)
                    to.SetValue(main, from.GetValue(sub, null), null);
            }
            fg.Invalidate();
        }
    }
}
