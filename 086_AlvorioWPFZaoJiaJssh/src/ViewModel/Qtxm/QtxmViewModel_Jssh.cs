/*
 * Subclasses the shared Qtxm view model and overrides its loading, deletion, value-building and
 * edit-flag methods so each does nothing or returns a fixed value: null for both built records, 0
 * for the edit flag and true for the deletion check.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core.MyApplicationInfo;
using Interface;
using Alvorio.WPF.ZaoJia.ViewModel.ServicesManagement;

namespace Alvorio.WPF.ZaoJia.Jssh.ViewModel.Qtxm
{
    public class QtxmViewModel_Jssh : Alvorio.WPF.ZaoJia.ViewModel.Qtxm.QtxmViewModel
    {
        public QtxmViewModel_Jssh()
        {
        }

        public override void LoadData(string guid)
        {
        }

        public override void DeleteQtxm()
        {
        }

        public override void DeleteJrg()
        {
        }

        public override ZaoJia_GC_Qtxm SetValue_Qtxm()
        {
            return null;
        }

        public override ZaoJia_GC_Jrg SetValue_Jrg(int xmlb)
        {
            return null;
        }

        public override int DealForEditFlag(int editflag)
        {
            return 0;
        }

        /// <summary>
        /// Returns true for any jrg, including null, without reading it.
        /// </summary>
        public override bool DealForThIsDel(ZaoJia_GC_Jrg jrg)
        {
            return true;
        }
    }
}
