/*
 * Builds LockDatas from the shared class data, keeping only entries whose ZHYS_ISLOCK flag is true
 * and wrapping each in a LockQdShow. When lb is 0 it also picks the current property by scope
 * number and sets it on Gc. It then reloads the trees, bottom panels, settings and formulas before
 * refreshing m_ClassOut.
 */
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.WorkInfo;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.ViewModel.Gchz;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Alvorio.Provice.ZenbeNo.View
{
    using LockQdShow = Alvorio.WPF.ZaoJia.ViewModel.Gchz.LockQdShow;
    public class LockQdView_Hun : Alvorio.WPF.ZaoJia.View.Gchz.LockQdView
    {
        public override void LoadData(List<ZaoJia_Property> lstdwgc, int lb = 0)
        {
            AllData = VmZhys.ClassZhys;

            // Any nonzero lb only rebuilds LockDatas and skips project selection and all panel
            // reloads.
            if (lb == 0)
            {

                LockDatas = (from o in AllData
                             where o.ZHYS_ISLOCK == true
                             select new LockQdShow(o)).ToList();

                string cwkh = VmZhys.ClassZhys.ScopeNumber;
                // A property matches when its DwCode and GcCode, joined by an underscore, equal
                // ScopeNumber; DwCode "A1" and GcCode "B2" give "A1_B2", and the first match is
                // used.
                ZaoJia_Property dwgcs = lstdwgc.Where(o => o.DwCode + "_" + o.GcCode == cwkh).FirstOrDefault();
                Gc.MyCurrentSet = dwgcs.ProjectName;
                Gc.MyCurrentModel = dwgcs;
                加载定额库Bottom();
                加载定额库Tree();
                加载取费文件Tree();
                加载取费文件Bottom();
                加载指标表Tree();
                加载指标表Bottom();
                加载指标设置();
                加载公式();
                LoadBotFileds();
                RefreshClassOut(null, null);

            }
            else
            {

                LockDatas = (from o in AllData
                             where o.ZHYS_ISLOCK == true
                             select new LockQdShow(o)).ToList();
            }



        }
        private void RefreshClassOut(object sender, RoutedEventArgs e)
        {
            m_ClassOut = rh();
        }

    }
}
