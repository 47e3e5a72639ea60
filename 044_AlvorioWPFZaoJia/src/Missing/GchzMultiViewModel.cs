// Own code written for the build: the multi-unit summary page view model (单位工程汇总, several procedures) that 086's
// GchzAccountMultiView creates and GchzMultiViewModel_Jssh derives from; only the members they use. A procedure's
// summary rows come from the unit project that holds it.
using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gchz
{
    public class GchzMultiViewModel : ModelBase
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
