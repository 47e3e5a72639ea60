// Own code written for the build: the view model of the Guangdong 2014 install-fee basis (广东2014安装计价依据)
// dialog, 046's ItemSelectionView2; shaped as the other Gzycz view models here (XjhViewModel).
using System;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Gzycz.ViewModels
{
    public class GdAzfyViewModel : ModelBase, IRibbonViewModel, IDisposable
    {
        /// <summary>The unit project the dialog works on.</summary>
        public ZaoJia_Property dwgcData { get; set; }

        /// <summary>Fills the dialog from the unit project being worked on.</summary>
        public virtual void Init()
        {
            InitDataView(GlobalVariable.CurrentGC);
        }

        public virtual bool InitDataView(ZaoJia_Property obj)
        {
            dwgcData = obj;
            OnPropertyChanged("dwgcData");
            return true;
        }

        public void Dispose()
        {
        }
    }
}
