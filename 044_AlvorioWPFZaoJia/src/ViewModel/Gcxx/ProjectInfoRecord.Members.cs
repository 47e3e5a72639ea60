// Own code written for the build: the other half of the project-information record (ProjectInfoRecord.cs):
// the backing fields its properties use, its change notice called as PropertyChanged() (the base's event keeps
// the name for INotifyPropertyChanged; this method hides it inside the record), the 3020-standard field service
// and the model helper whose fields and report parameters the record reads.
using System.Runtime.CompilerServices;
using Alvorio.WPF.ZaoJia.IService.Gcxx;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gcxx
{
    public partial class ProjectInfoRecord
    {
        private string _IsJiaoshen;
        private string _JiaoshenXx;
        private string _Zsm;
        private string _Zb_BzRq;
        private string _Zb_FhRq;
        private string _Zbkz_BzRq;
        private string _Zbkz_FhRq;
        private string _Tb_BzRq;
        private decimal _Tb_Zbdlf;
        private string _Js_BzRq;
        private string _Js_FhRq;

        /// <summary>Reads and writes the 3020-standard fields kept by _ModelHelper.</summary>
        private readonly Gcxx3020Service _3020Service = new Gcxx3020Service();

        /// <summary>The unit's fields (by its second-level code Ejdm) and its report parameters.</summary>
        public GcxxModelHelper _ModelHelper { get; set; } = new GcxxModelHelper();

        /// <summary>Tells bound views that the calling property changed.</summary>
        private new void PropertyChanged([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(propertyName);
        }
    }
}
