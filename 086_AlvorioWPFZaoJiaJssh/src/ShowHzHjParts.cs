// Own code written for the build: what 086's ShowHzHjView (the settlement audit's summary/total window) names and no
// part holds, written from that caller: the audit session's shared state (AlvorioVsto.gxj), the window's view model
// and the grid format helper. The window shows the rows it is given; iHjPcHjLbl picks totals (0) or summary (1).
using System.Collections.ObjectModel;
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Jssh.View.JieSuanSh;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    /// <summary>The settlement audit session's shared state.</summary>
    public static partial class AlvorioVsto
    {
        public static readonly AuditState gxj = new AuditState();

        public class AuditState
        {
            /// <summary>The last view of the summary/total window: 0 totals, 1 summary.</summary>
            public int iHjPcHjLbl;
            /// <summary>Whether the audit's settlement was confirmed.</summary>
            public bool IsQrjjsh;
            public bool sfSpf;
        }
    }

    public static class FlexGridDals
    {
        /// <summary>Shows rows in the summary/total grid; lbl 0 totals, 1 summary (the header row says which).</summary>
        public static void InitHzHjGridFormat(C1FlexGrid grid, int lbl, ObservableCollection<ZaoJia_GC_Zhys> rows)
        {
            grid.ItemsSource = rows;
            if (grid.Columns.Count > 0)
                grid.Columns[0].Header = lbl == 0 ? "合计" : "汇总";
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Jssh.ViewModel
{
    public class ShowHzHjViewModel
    {
        private readonly ShowHzHjView _view;

        public ShowHzHjViewModel(ShowHzHjView view, ObservableCollection<ZaoJia_GC_Zhys> lstZhys, int iHjPcHjLbl)
        {
            _view = view;
            currentGCZhysSort = lstZhys;
            FlexGridDals.InitHzHjGridFormat(view.fgHzHj, iHjPcHjLbl, lstZhys);
            ShowPcHjLable();
        }

        /// <summary>The rows the window shows, in their order.</summary>
        public ObservableCollection<ZaoJia_GC_Zhys> currentGCZhysSort { get; private set; }

        /// <summary>The answer the window closes with; null when none was given.</summary>
        public bool? NewSyndm { get; set; }

        /// <summary>The label tells which view is shown (AlvorioVsto.gxj.iHjPcHjLbl).</summary>
        public void ShowPcHjLable()
        {
            _view.HjPcHj.Content = AlvorioVsto.gxj.iHjPcHjLbl == 0 ? "合计" : "汇总";
        }
    }
}
