// Own code written for the build: the configuration updater the compose factory hands out as
// EnumApplication.FileUpdater (085 calls UpdateCfg_Qd before and after the settings are read). Written from its
// callers and from the province override in 065 (FileConfigUpdate_Hun): the standard program changes nothing, so
// the hooks are empty and let the caller go on with the project or unit project.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public class FileConfigUpdate
    {
        /// <summary>Updates the configuration files; before: called before the settings are read.</summary>
        public virtual void UpdateCfg_Qd(bool before)
        {
        }

        public virtual bool FileOperate_XmUpdate(XmProject_Data _xm)
        {
            return true;
        }

        public virtual bool FileOperate_DwgcUpdate(ZaoJia_Property _dwgc, XmProject_Data _xm = null)
        {
            return true;
        }
    }
}
