// Own code written for the build: the multi-unit summary page view model (单位工程汇总, several procedures) that 086's
// GchzAccountMultiView creates and GchzMultiViewModel_Jssh derives from; only the members they use. A procedure's
// summary rows come from the unit project that holds it.
using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gchz
{
    public class GchzMultiViewModel : AbstractViewModel
    {
        public GchzMultiViewModel()
        {
        }

        /// <summary>The page's view model for its view, in the given settlement mode.</summary>
        public GchzMultiViewModel(global::Interface.IView view, EnumJssh jssh)
        {
            View = view;
            Jssh = jssh;
        }

        public global::Interface.IView View { get; private set; }

        /// <summary>The settlement mode the page shows.</summary>
        public EnumJssh Jssh { get; private set; }

        /// <summary>The summary rows of the procedure shown.</summary>
        public ObservableCollection<ZaoJia_GC_Dwhz> DwhzList { get; set; } = new ObservableCollection<ZaoJia_GC_Dwhz>();

        /// <summary>The summary row selected.</summary>
        protected ZaoJia_GC_Dwhz dwhz;

        /// <summary>The group node (分组节点) chosen in the grouping window; null when none is.</summary>
        public VmOrTreeNodeData SelectedGroup { get; set; }

        /// <summary>The group node chosen; null when none is.</summary>
        public VmOrTreeNodeData CheckSelectGroup()
        {
            return SelectedGroup;
        }

        /// <summary>Edits the fee-category node (费用类别) of the page; nothing holds an editor for it, so nothing opens.</summary>
        public void EditFylbNode()
        {
        }

        /// <summary>Shows the summary rows of a pricing procedure and selects the first one taken in.</summary>
        public virtual void LoadGchzByJjcx(ZaoJia_GC_JjcxList jjcx)
        {
            DwhzList = new ObservableCollection<ZaoJia_GC_Dwhz>(new cc().GetDwhzList(jjcx));
            OnPropertyChanged("DwhzList");
            dwhz = DwhzList.FirstOrDefault(o => o.IsSelect);
            if (dwhz != null)
                dwhz.SelectionChanged(null, null);
        }
    }
}
