// Own code written for the build: the members of the province's project-information view (GcxxView_Hun, whose two
// pieces declare IView, IMvvmData and IDisposable but hold none of their members). As 089's GcxxView, the view
// runs CreateVm when it is made; its view model (044's GcxxViewModel) is still out of 044, so, as GcxxView's, it sets none.
using System;

namespace Alvorio.Provice.ZenbeNo.View.Gcxx
{
    public partial class GcxxView_Hun
    {
        public GcxxView_Hun()
        {
            InitializeComponent();
            CreateVm();
        }

        public string tagGuid { get; set; }

        public void CreateVm()
        {
        }

        public void Dispose()
        {
            IDisposable vm = DataContext as IDisposable;
            if (vm != null) vm.Dispose();
            DataContext = null;
        }
    }
}
