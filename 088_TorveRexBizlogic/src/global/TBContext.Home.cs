// Written for TorveRex.Bizlogic: TBContext members the main windows (080 frmHome, frmHomePro,
// HomeDeskCtl; 001) call that no file declares.
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic.@global
{
    public partial class TBContext
    {
        /// <summary>
        /// An area's own version label of the home window; true when the area set it (the window then
        /// leaves it as it is). The program's context sets none.
        /// </summary>
        public virtual bool ChageFormBasicInfo(Control lblVersion)
        {
            return false;
        }

        /// <summary>
        /// Saves the open project: its working database is packed (password AlvorioTB, as the project
        /// files are read) into the project file. False when no project is open or packing fails.
        /// </summary>
        public virtual bool SaveProject(bool isAutoSave = false)
        {
            if (!IsOpened || string.IsNullOrEmpty(ProjectFilePathName) || ProjectFileInfo.CurrentProject == null)
            {
                return false;
            }
            ProjectFileInfo.IsAutoSaveProject = isAutoSave;
            string copy = TemplatePath + "TempProject.db3";
            string packed = TemplatePath + "TempProject.yz";
            FileOpi.Delete(packed);
            File.Copy(ProjectFileInfo.ProjectFile, copy, true);
            string error = ZipFile.MakeZipFile(TemplatePath, new[] { copy }, packed, 6, "AlvorioTB", "", true, false);
            FileOpi.Delete(copy);
            if (!string.IsNullOrEmpty(error) || !File.Exists(packed))
            {
                Golobal.Log.Error("保存工程出错:" + error);
                return false;
            }
            File.Copy(packed, ProjectFilePathName, true);
            FileOpi.Delete(packed);
            return true;
        }

        /// <summary>Closes the open project (the caller saves it first when it should be kept). IsOpenChanged
        /// is raised while the project is still there (the home window reads its name).</summary>
        public virtual void CloseProject()
        {
            IsOpened = false;
            ProjectFileInfo = null;
            ProjectFilePathName = "";
        }

        /// <summary>Name of the tab of the open project: the project file's name.</summary>
        public virtual string GetOpenProjectTabName()
        {
            return Path.GetFileNameWithoutExtension(ProjectFilePathName ?? "");
        }

        /// <summary>Name shown after "欢迎使用" on the home window: the tool's name.</summary>
        public virtual string GetWelcomeProjectName()
        {
            return BasicDB.SysName;
        }

        /// <summary>The message the start-up window shows when the tool's period of use (GetTime) is over.</summary>
        public virtual string GetTips()
        {
            return "软件已超过有效期（" + GetTime() + "），请联系软件供应商！";
        }

        /// <summary>Dongle number the licence check asks the dongle about (DogNum).</summary>
        public virtual string GetDogNum()
        {
            return DogNum ?? "";
        }
    }
}

namespace TorveRex.Bizlogic.@global
{
    public partial class TBContext
    {
        /// <summary>
        /// The region a section belongs to, for the membership check (081 CtrLoginBase, CtrHomeLoginBase,
        /// CtrHomeLoginMiniBase put XiaoQuCode into LoginParams.AreaName): the region of the platform chosen
        /// on the home page. ErrorInfo is set when no platform is chosen.
        /// </summary>
        public virtual LoginInfo GetAreaByBiaoDuanBM(string biaoDuanBM)
        {
            LoginInfo info = new LoginInfo();
            if (PrefecturePlatformInfo == null || string.IsNullOrEmpty(PrefecturePlatformInfo.XiaQuCode))
            {
                info.ErrorInfo = "请选择区划平台";
                return info;
            }
            info.XiaoQuCode = PrefecturePlatformInfo.XiaQuCode;
            return info;
        }
    }
}
