/*
 * Subclasses the shared Excel ribbon item, overriding only its window property so that this
 * variant supplies no window.
 */
using Alvorio.WPF.ZaoJia.Ribbon;

namespace Alvorio.Provice.ZenbeNo.Ribbon.RibbonItems
{
    /// <summary>
    /// 获取EXcel按钮
    /// </summary>
    public class GetExcelRibbonItem_Hun : GetExcelRibbonItem
    {
        public override System.Windows.Window RibbonView
        {
            get
            {
                return null;
            }
        }
    }
}
