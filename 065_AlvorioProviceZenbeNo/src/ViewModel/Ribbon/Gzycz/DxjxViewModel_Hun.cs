/*
 * Adapts DxjxViewModel by overriding several of its hooks: data-view setup and the Dxjx step
 * report success without doing any work, clearing old locked items does nothing, and list
 * insertion hands off to the base class and adds one to its result.
 */
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Ribbon;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.Assert;
using Alvorio.WPF.ZaoJia.Extension.Core;
using Alvorio.WPF.ZaoJia.Core;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.ViewModel.RiskHiddenTrace;
namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Gzycz
{
    public class DxjxViewModel_Hun : DxjxViewModel
    {
        /// <summary>
        /// Ignores obj and reports success, so no data view is built here.
        /// </summary>
        public override bool InitDataView(ZaoJia_Property obj)
        {
            return true;
        }

        //清空之前旧的锁定项
        protected override void ClearOld()
        {

        }

        /// <summary>
        /// 不分部分项清单顶部合计
        /// </summary>
        /// <returns></returns>
        protected override bool DealDxjx(System.Windows.Window view)
        {
            // Leaves the window untouched and reports success.
            return true;
        }

        /// <summary>
        /// 插入清单
        /// </summary>
        /// <param name="lst"></param>
        /// <param name="qdxm"></param>
        /// <param name="index">在指定索引处插入</param>
        /// <returns></returns>
        protected override int InsertQd(ObservableCollection<ZaoJia_GC_Zhys> lst, ZaoJia_Qd_Qdxm qdxm, int index)
        {
            // The base class does the actual insertion at index. If it returns 4, callers get 5.
            return base.InsertQd(lst, qdxm, index) + 1;
        }
    }
}
