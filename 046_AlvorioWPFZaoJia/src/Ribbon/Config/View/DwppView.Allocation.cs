// Own code written for the build: DwppView is another version's approval (批复) allocation window. It calls a view
// model and rows that 044's DwppViewModel and 083's Dwpp (the unit-brand list) don't have: an allocation workflow
// (tjfp 添加分配, xgfp 修改分配, fhzfp for approved rows, chexiao 撤销, PasteRowDwpp, Search) on rows with
// L_ID/L_STATE/HTH/ZF_SHOU_CE_HAO_M. They stand here, in the window's own namespace (which the window reads before
// its usings), written from those calls. No store is named for the allocations: the list is kept by the view model.
// The property names of the dwrq/mjmc/mjzj columns are chosen here after the column names.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Ribbon.Config.View
{
    /// <summary>One approval allocation row.</summary>
    [Serializable]
    public class Dwpp
    {
        public int L_ID { get; set; }
        /// <summary>The state; 2 = approved (fhzfp saves its edits).</summary>
        public int L_STATE { get; set; }
        /// <summary>合同号 (column hth).</summary>
        public string HTH { get; set; }
        /// <summary>手册号 (column sah).</summary>
        public string ZF_SHOU_CE_HAO_M { get; set; }
        public string DWRQ { get; set; }
        public string MJMC { get; set; }
        public string MJZJ { get; set; }

        public void Copy(Dwpp other)
        {
            L_ID = other.L_ID;
            L_STATE = other.L_STATE;
            HTH = other.HTH;
            ZF_SHOU_CE_HAO_M = other.ZF_SHOU_CE_HAO_M;
            DWRQ = other.DWRQ;
            MJMC = other.MJMC;
            MJZJ = other.MJZJ;
        }

        /// <summary>Sets the field behind grid column <paramref name="column"/>.</summary>
        internal void Set(string column, string value)
        {
            switch (column)
            {
                case "hth": HTH = value; break;
                case "sah": ZF_SHOU_CE_HAO_M = value; break;
                case "dwrq": DWRQ = value; break;
                case "mjmc": MJMC = value; break;
                case "mjzj": MJZJ = value; break;
                default: throw new ArgumentException("未知字段：" + column);
            }
        }

        internal bool Matches(string key)
        {
            return string.IsNullOrEmpty(key) || new[] { HTH, ZF_SHOU_CE_HAO_M, DWRQ, MJMC, MJZJ }.Any(v => v != null && v.Contains(key));
        }
    }

    /// <summary>The window's view model: the allocations, the shown (searched) ones and the selected one.</summary>
    public class DwppViewModel : ModelBase
    {
        public ObservableCollection<Dwpp> Items { get; } = new ObservableCollection<Dwpp>();

        private ObservableCollection<Dwpp> shown = new ObservableCollection<Dwpp>();
        public ObservableCollection<Dwpp> DwppShow
        {
            get { return shown; }
            set { shown = value; OnPropertyChanged("DwppShow"); }
        }

        private string keyWord;
        public string KeyWord
        {
            get { return keyWord; }
            set { keyWord = value; OnPropertyChanged("KeyWord"); }
        }

        /// <summary>The allocation of the selected row.</summary>
        public Dwpp dwpp { get; set; }

        public void Search()
        {
            DwppShow = new ObservableCollection<Dwpp>(Items.Where(d => d.Matches(KeyWord)));
        }

        private Dwpp Find(int id)
        {
            Dwpp row = Items.FirstOrDefault(d => d.L_ID == id);
            if (row == null)
                throw new InvalidOperationException("分配不存在：" + id);
            return row;
        }

        /// <summary>修改分配: saves one field of allocation <paramref name="id"/>.</summary>
        public void xgfp(int id, string column, string value)
        {
            Find(id).Set(column, value);
        }

        /// <summary>Saves one field of an approved (state 2) allocation.</summary>
        public void fhzfp(int id, string column, string value)
        {
            Find(id).Set(column, value);
        }

        /// <summary>添加分配: adds a new allocation; true when added.</summary>
        public bool tjfp()
        {
            Dwpp row = new Dwpp { L_ID = Items.Count == 0 ? 1 : Items.Max(d => d.L_ID) + 1 };
            Items.Add(row);
            Search();
            return true;
        }

        /// <summary>撤销: withdraws the selected allocation; true when it was in the list.</summary>
        public bool chexiao()
        {
            bool removed = Items.Remove(dwpp);
            if (removed)
            {
                dwpp = null;
                Search();
            }
            return removed;
        }

        /// <summary>Overwrites the selected allocation with the pasted one, keeping its id.</summary>
        public void PasteRowDwpp(Dwpp copy)
        {
            if (dwpp == null)
                return;
            int id = dwpp.L_ID;
            dwpp.Copy(copy);
            dwpp.L_ID = id;
            Search();
        }
    }
}
