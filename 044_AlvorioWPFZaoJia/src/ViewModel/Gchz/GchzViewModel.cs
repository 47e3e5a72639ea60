// Own code written for the build: the unit-summary page view model (单位工程汇总) that 086's settlement views
// (GchzAccountView, GchzViewModel_Jssh) create and derive from; only the members they use. It reads the summary
// rows (Data_Gchz.gDicDwhz) and the fee rates (gDicQfbl) of the unit project the page belongs to.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gchz
{
    public partial class GchzViewModel : ModelBase, IViewModel, IMvvmData, IDisposable
    {
        public GchzViewModel()
        {
        }

        /// <summary>The page's view model for the unit project of tagGuid, in the given settlement mode, loaded at once.</summary>
        public GchzViewModel(string tagGuid, EnumJssh jssh)
        {
            this.tagGuid = tagGuid;
            this.Jssh = jssh;
            LoadData(tagGuid);
        }

        public string tagGuid { get; set; }

        /// <summary>The settlement mode the page shows.</summary>
        public EnumJssh Jssh { get; set; }

        /// <summary>The guid of the unit project the page shows.</summary>
        public string Guid { get; set; }

        /// <summary>The summary row that carries the unit project's guid to Work_Load.</summary>
        public ZaoJia_GC_Dwhz Dwhz { get; set; }

        /// <summary>The top rows of the summary; each holds its rows under it (Children).</summary>
        public ObservableCollection<FeeGroupRow> UITreeSource_Dwhz { get; set; } = new ObservableCollection<FeeGroupRow>();

        /// <summary>The unit project's fee rates (取费), the fee-category grid.</summary>
        public ObservableCollection<ZaoJia_GC_Qfblb> UITreeSource_Fylb { get; set; } = new ObservableCollection<ZaoJia_GC_Qfblb>();

        /// <summary>Every summary row of the unit project, in order.</summary>
        public ObservableCollection<FeeGroupRow> UIDatasource { get; set; } = new ObservableCollection<FeeGroupRow>();

        public virtual void LoadData(string guid)
        {
            Guid = guid;
            Dwhz = new ZaoJia_GC_Dwhz();
            Dwhz.Guid = guid;
            Work_Load(null);
        }

        /// <summary>Fills the page's sources from the summary of the unit project whose guid Dwhz carries.</summary>
        public void Work_Load(object state)
        {
            string guid = Dwhz == null ? Guid : Dwhz.Guid;
            ZaoJia_Property gc = GlobalZaoJia.AllGcs
                .FirstOrDefault(o => guid != null && (o.tagGuid == guid || o.GcGuid == guid));
            Data_Gchz gchz = gc == null || gc.dwgc_data == null ? null : gc.dwgc_data.gGchz;
            UIDatasource = new ObservableCollection<FeeGroupRow>(gchz == null || gchz.gDicDwhz == null ? Enumerable.Empty<FeeGroupRow>() : gchz.gDicDwhz);
            UITreeSource_Dwhz = new ObservableCollection<FeeGroupRow>(UIDatasource.Where(o => o.Parent == null));
            UITreeSource_Fylb = new ObservableCollection<ZaoJia_GC_Qfblb>(gchz == null || gchz.gDicQfbl == null ? Enumerable.Empty<ZaoJia_GC_Qfblb>() : gchz.gDicQfbl.Values);
            OnPropertyChanged("UIDatasource");
            OnPropertyChanged("UITreeSource_Dwhz");
            OnPropertyChanged("UITreeSource_Fylb");
        }

        public virtual void Dispose()
        {
        }
    }
}
