/*
 * Gives a region subclass of ZbclFunctions whose three overrides have empty bodies, so the passed
 * collections stay as they were.
 */
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core.Common;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.Provice.ZenbeNo.Core.CoreFunctions
{
    /// <summary>
    /// 湖南的
    /// </summary>
    public class ZbclFunctions_Hun : ZbclFunctions
    {
        /// <summary>
        /// iType is ignored, and the list is left unchanged.
        /// </summary>
        public override void SetZgjclXH(ObservableCollection<GcMaterialList> ListZgjclb, int iType)
        {
        }

        public override void SetCeclXH(ObservableCollection<MeasureItem> ListCeclb)
        {
        }

        public override void SetZsclXH(ObservableCollection<TemporaryItem> ListZsclb)
        {
        }
    }
}
