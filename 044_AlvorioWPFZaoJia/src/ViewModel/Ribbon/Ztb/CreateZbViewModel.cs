// Own code written for the build: the base of the provinces' tender-file view models (058's
// CreateZbViewModel_GarneTia), written from it. As in CreateXml, each step is virtual and does nothing or
// passes here; a province overrides the steps it needs.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb
{
    public class CreateZbViewModel : ModelBase
    {
        /// <summary>Writes the tender file for the chosen interface (iFace).</summary>
        public virtual void CreatZbXml(int iFace)
        {
        }

        /// <summary>Checks the project information before the tender file is made; bEditXmxx asks for it to be edited.</summary>
        public virtual bool CheckGcInfo(object obj, ref bool bEditXmxx)
        {
            return true;
        }
    }
}
