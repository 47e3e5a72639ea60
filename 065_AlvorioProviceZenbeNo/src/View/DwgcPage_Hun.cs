/*
 * Builds the view model for a unit-project detail page as a DanXiangGCVM_ZenbeNo, with DefaultPage
 * set to 2.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Jssh;
using Alvorio.WPF.ZaoJia.ProjectPage;
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.Provice.ZenbeNo.View
{
    /// <summary>
    /// 单位工程明细-材料表、工程量库
    /// </summary>
    public class DwgcPage_Hun : DwgcPage
    {
        public override void CreateVm()
        {
            vm = new DanXiangGCVM_ZenbeNo();
            this.DefaultPage = 2;
            // vm and DefaultPage are assigned first, so base.CreateVm sees these values.
            base.CreateVm();
        }
    }
}
