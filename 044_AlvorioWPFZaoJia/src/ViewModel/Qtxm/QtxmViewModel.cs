// Own code written for the build: the other-items page view model (其他项目) under the name and namespace that
// 086's settlement version (QtxmViewModel_Jssh) derives from. It builds on the CostEstimate QtxmViewModel and adds
// the edit hooks the settlement version overrides.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Qtxm
{
    public class QtxmViewModel : Alvorio.WPF.CostEstimate.ViewModel.Estimate.QtxmViewModel
    {
        /// <summary>Deletes the selected other-item row.</summary>
        public virtual void DeleteQtxm()
        {
        }

        /// <summary>Deletes the selected day-work (计日工) row.</summary>
        public virtual void DeleteJrg()
        {
        }

        /// <summary>The new other-item row to insert.</summary>
        public virtual ZaoJia_GC_Qtxm SetValue_Qtxm()
        {
            return new ZaoJia_GC_Qtxm();
        }

        /// <summary>The new day-work row of the given kind (xmlb) to insert.</summary>
        public virtual ZaoJia_GC_Jrg SetValue_Jrg(int xmlb)
        {
            return new ZaoJia_GC_Jrg();
        }

        /// <summary>The edit flag a changed row takes: the flag as it is.</summary>
        public virtual int DealForEditFlag(int editflag)
        {
            return editflag;
        }

        /// <summary>Whether the day-work row may be deleted.</summary>
        public virtual bool DealForThIsDel(ZaoJia_GC_Jrg jrg)
        {
            return true;
        }
    }
}
