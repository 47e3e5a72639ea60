// Own code written for the build: the view of a unit work's locked bill items (锁定清单), which the province's form
// (065 LockQdView_Hun) builds on; no part holds it. It lists the rows of the bill (VmZhys.ClassZhys) whose composite
// price is locked, and shows them (rh). The panels a province loads beside them (quota library, fee file, index
// table, formulas) are the province's: the base loads none.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Model;
using LockQdShow = Alvorio.WPF.ZaoJia.ViewModel.Gchz.LockQdShow;

namespace Alvorio.WPF.ZaoJia.View.Gchz
{
    /// <summary>The bill rows of one unit work; ScopeNumber is the unit work's "DwCode_GcCode".</summary>
    public class ZhysClass : List<CostItem>
    {
        public string ScopeNumber { get; set; }
    }

    /// <summary>What the view shows the locked items of: the bill of one unit work.</summary>
    public class ZhysViewModel
    {
        public ZhysClass ClassZhys { get; set; } = new ZhysClass();
    }

    /// <summary>The unit work the view is on: its name and the unit work.</summary>
    public class LockQdGc
    {
        public string MyCurrentSet { get; set; }
        public ZaoJia_Property MyCurrentModel { get; set; }
    }

    public class LockQdView : UserControl
    {
        public ZhysViewModel VmZhys { get; set; } = new ZhysViewModel();

        protected ZhysClass AllData;

        public List<LockQdShow> LockDatas { get; set; } = new List<LockQdShow>();

        protected LockQdGc Gc = new LockQdGc();

        protected object m_ClassOut;

        public virtual void LoadData(List<ZaoJia_Property> lstdwgc, int lb = 0)
        {
            AllData = VmZhys.ClassZhys;
            LockDatas = AllData.Where(o => o.ZHYS_ISLOCK).Select(o => new LockQdShow(o)).ToList();
            m_ClassOut = rh();
        }

        /// <summary>Shows the locked rows; the grid shown is the view's output.</summary>
        protected virtual object rh()
        {
            DataGrid grid = new DataGrid { IsReadOnly = true, ItemsSource = LockDatas };
            Content = grid;
            return grid;
        }

        protected virtual void 加载定额库Tree() { }
        protected virtual void 加载定额库Bottom() { }
        protected virtual void 加载取费文件Tree() { }
        protected virtual void 加载取费文件Bottom() { }
        protected virtual void 加载指标表Tree() { }
        protected virtual void 加载指标表Bottom() { }
        protected virtual void 加载指标设置() { }
        protected virtual void 加载公式() { }
        protected virtual void LoadBotFileds() { }
    }
}
