// Own code written for the build: the view models of the small dialogs in 089 (over-height fee, template
// components, template/component helper, other install-fee summary, batch unit-price edit, labour phases),
// which no part holds. Each has the members its view calls, doing what their names and the views say.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>The dialogs' view models by key (ViewModelLocator.Resolve): a new one per dialog.</summary>
    public static class ViewModelLocator
    {
        public const string AddCgfViewModel = "AddCgfViewModel";
        public const string AddMbgjViewModel = "AddMbgjViewModel";

        public static object Resolve(string key)
        {
            switch (key)
            {
                case AddCgfViewModel:
                    return new ViewModel.AddCgfViewModel(GlobalVariable.CurrentGC);
                case AddMbgjViewModel:
                    return new ViewModel.AddMbgjViewModel(GlobalVariable.CurrentGC);
                default:
                    return null;
            }
        }

        /// <summary>The program's single view model of the kind (the main view model's, made on first request).</summary>
        public static T GetInstance<T>() where T : class, new()
        {
            return Alvorio.WPF.ZaoJia.Core.App.MainViewModel.GetViewModel<T>();
        }
    }

    /// <summary>
    /// The over-height fee (超高费) dialog: it lists the unit project's budget rows (dt); the rows the user picks are
    /// attached with their scheme number (Sgcj) and AddCgf files them under that scheme.
    /// </summary>
    public class AddCgfViewModel : ModelBase
    {
        private readonly ZaoJia_Property dwgc;
        private readonly List<ZaoJia_GC_Zhys> attached = new List<ZaoJia_GC_Zhys>();

        public AddCgfViewModel(ZaoJia_Property dwgc)
        {
            this.dwgc = dwgc;
            dt = new ObservableCollection<ZaoJia_GC_Zhys>(dwgc == null ? new List<ZaoJia_GC_Zhys>() : dwgc.Child);
        }

        /// <summary>The rows the dialog offers.</summary>
        public ObservableCollection<ZaoJia_GC_Zhys> dt { get; private set; }

        /// <summary>The rows filed under each scheme by AddCgf.</summary>
        public Dictionary<int, List<ZaoJia_GC_Zhys>> Cgf { get; } = new Dictionary<int, List<ZaoJia_GC_Zhys>>();

        public void AttachData(ZaoJia_GC_Zhys row)
        {
            if (row != null && !attached.Contains(row))
                attached.Add(row);
        }

        /// <summary>Files the attached rows of scheme ysid (those whose Sgcj is ysid) under it; returns how many.</summary>
        public int AddCgf(int ysid)
        {
            List<ZaoJia_GC_Zhys> rows = attached.Where(r => r.Sgcj == ysid).ToList();
            if (!Cgf.ContainsKey(ysid))
                Cgf.Add(ysid, new List<ZaoJia_GC_Zhys>());
            foreach (ZaoJia_GC_Zhys r in rows)
                if (!Cgf[ysid].Contains(r))
                    Cgf[ysid].Add(r);
            attached.RemoveAll(r => r.Sgcj == ysid);
            OnPropertyChanged("Cgf");
            return rows.Count;
        }
    }

    /// <summary>A scheme (方案) the template dialog's drop-down lists.</summary>
    public class CGF : ModelBase
    {
        public string GUID { get; set; }
    }

    /// <summary>
    /// The template components (模板构件) dialog: the components picked (Mbgj), whether they go in as a template
    /// (IsCheckedMB) and the scheme they join (Cgfid); AddMbGj adds them to the unit project's budget rows.
    /// </summary>
    public class AddMbgjViewModel : ModelBase
    {
        private readonly ZaoJia_Property dwgc;

        public AddMbgjViewModel(ZaoJia_Property dwgc)
        {
            this.dwgc = dwgc;
        }

        public bool IsCheckedMB { get; set; }
        public string Cgfid { get; set; }
        public ObservableCollection<ZaoJia_GC_Zhys> Mbgj { get; } = new ObservableCollection<ZaoJia_GC_Zhys>();

        /// <summary>Adds the picked components, not yet there, to the unit project's rows; returns how many were added.</summary>
        public int AddMbGj()
        {
            if (dwgc == null)
                return 0;
            int n = 0;
            foreach (ZaoJia_GC_Zhys gj in Mbgj)
            {
                if (dwgc.Child.Contains(gj))
                    continue;
                gj.FromFm = IsCheckedMB ? Cgfid : gj.FromFm;
                dwgc.Child.Add(gj);
                n++;
            }
            return n;
        }
    }

    /// <summary>
    /// Base of the dialogs whose view model is made over its window: CreateVm binds the window to it, ChangeCount
    /// counts the edits not yet taken (the window asks before dropping them), Dispose unbinds it.
    /// </summary>
    public abstract class WindowViewModel : ModelBase, IDisposable
    {
        protected Window View;

        protected WindowViewModel(Window view)
        {
            View = view;
        }

        public int ChangeCount { get; protected set; }

        public virtual void CreateVm()
        {
            if (View != null)
                View.DataContext = this;
        }

        public virtual void Dispose()
        {
            if (View != null && View.DataContext == this)
                View.DataContext = null;
            View = null;
        }
    }

    /// <summary>The other install fees' summary (其他安装费汇总) window.</summary>
    public class OtherAzfyHzViewModel : WindowViewModel
    {
        public OtherAzfyHzViewModel(Window view) : base(view)
        {
        }
    }

    /// <summary>
    /// The batch edit of composite unit prices (批量编辑综合单价) over the bill rows of one list kind (qdlb): the rows
    /// (Rows) are the unit project's budget rows; SetFontColor marks the picked rows, CalcFygl totals the fees.
    /// </summary>
    public class PlEditZhdjViewModel : WindowViewModel
    {
        private readonly int qdlb;

        public PlEditZhdjViewModel(Window view, int qdlb) : base(view)
        {
            this.qdlb = qdlb;
            ZaoJia_Property dwgc = GlobalVariable.CurrentGC;
            Rows = new ObservableCollection<ZaoJia_GC_Zhys>(dwgc == null ? new List<ZaoJia_GC_Zhys>() : dwgc.Child);
        }

        public ObservableCollection<ZaoJia_GC_Zhys> Rows { get; private set; }

        /// <summary>The rows picked in the window's grid (fg_zhys).</summary>
        public List<ZaoJia_GC_Zhys> SelectedRows
        {
            get
            {
                C1.WPF.FlexGrid.C1FlexGrid grid = View == null ? null : View.FindName("fg_zhys") as C1.WPF.FlexGrid.C1FlexGrid;
                if (grid == null)
                    return new List<ZaoJia_GC_Zhys>();
                return grid.SelectedRows.Select(r => r.DataItem as ZaoJia_GC_Zhys).Where(r => r != null).ToList();
            }
        }

        /// <summary>The fee total (费用合计) CalcFygl last found: quantity times unit price over the rows.</summary>
        public decimal Fygl { get; private set; }

        /// <summary>Marks the picked rows with the colour #AARRGGBB (kept as RRGGBB, the rows' mark colour).</summary>
        public void SetFontColor(string color)
        {
            string rgb = color != null && color.Length == 9 ? color.Substring(3) : (color ?? "").TrimStart('#');
            foreach (ZaoJia_GC_Zhys row in SelectedRows)
            {
                row.Zyz1 = rgb;
                ChangeCount++;
            }
        }

        public decimal CalcFygl()
        {
            Fygl = Rows.Where(r => !r.Zhys_IsDel && !r.Zhys_IsSum).Sum(r => r.Zhys_Zhsl * r.Zhys_Zhdj);
            OnPropertyChanged("Fygl");
            ChangeCount = 0;
            return Fygl;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.ViewModel.MbgjViewModel
{
    /// <summary>The template/component helper (模板构件辅助) of one list kind (Qdlb); its rows show templates or components.</summary>
    public class MbgjFzViewModel : ModelBase
    {
        public MbgjFzViewModel(int qdlb)
        {
            Qdlb = qdlb;
        }

        public int Qdlb { get; private set; }
    }
}

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    /// <summary>The labour phases (人工分期) dialog's rows.</summary>
    public class RgfqCalViewModel : ModelBase
    {
        public FqRgData[] FqRgList { get; set; } = new FqRgData[0];
    }
}

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    /// <summary>What the labour phases dialog (089 RgfqCalView) edits on a row: the phase's quantity and the project and unit it belongs to.</summary>
    public partial class FqRgData
    {
        /// <summary>A new row the dialog adds; its section index is 0.</summary>
        public FqRgData() : this(0)
        {
        }

        public decimal FqNum { get; set; }
        public string SsGc { get; set; }
        public string SskDw { get; set; }
    }
}
