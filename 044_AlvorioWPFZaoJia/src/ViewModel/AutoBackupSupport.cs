// Own code written for the build: what the project page's automatic backup (AutoBackup, in XmPageViewModel.AutoBackup.cs)
// calls and no part holds: the backup interval from the user's save settings, the folders, the project's save
// path, the copy itself and its log line.
using System;
using System.IO;
using System.Net.NetworkInformation;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class AutoBackup
    {
        /// <summary>The project file being backed up; none until the page sets it.</summary>
        string gstrCurentXm;

        /// <summary>A backup runs only when no other backup is under way.</summary>
        private bool CheckNextProcessCanBeDo()
        {
            return !_running;
        }

        private volatile bool _running;

        private void WriteLogFile(StrcutMessagebox sg)
        {
            if (!string.IsNullOrEmpty(sg.Messages))
                GlobalZaoJia.WriteLog(sg.Mbox + ": " + sg.Messages);
        }
    }

    /// <summary>A message of a background job: its action and text.</summary>
    public class StrcutMessagebox
    {
        public string Mbox { get; set; }
        public string Messages { get; set; }
    }

    /// <summary>Settings and places the backup reads.</summary>
    public static class Utility
    {
        /// <summary>Minutes between automatic backups (用户设置 保存: 备份时间); 0 when backups are off.</summary>
        public static int LoadMinutes()
        {
            var set = GlobalZaoJia.gSet;
            var save = set != null && set.UserEvdebex != null ? set.UserEvdebex.Save : null;
            return save != null && save.IsBackup ? save.BackupTime : 0;
        }

        /// <summary>A known folder: 2 is the user's documents (chosen; the only number the code asks for).</summary>
        public static string GetCertainPath(int kind)
        {
            return Environment.GetFolderPath(kind == 2 ? Environment.SpecialFolder.MyDocuments : Environment.SpecialFolder.ApplicationData);
        }
    }

    public static class UtilPath
    {
        /// <summary>The user's temporary folder of the program.</summary>
        public static string GetConstPersonTempDir()
        {
            return Path.Combine(Path.GetTempPath(), "Alvorio.WPF.ZaoJia");
        }
    }

    public static class UtilFile
    {
        public static void DirectoryCreate(string path)
        {
            Directory.CreateDirectory(path);
        }
    }

    public static class UtilNetWork
    {
        /// <summary>Whether the machine has a network connection (the host is not asked).</summary>
        public static bool CheckConnected(string host)
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }

    /// <summary>Where a project is saved.</summary>
    public static class XmAttibute
    {
        public static XmInfo GetXmInfo(string xmFile)
        {
            return new XmInfo { XmSavePath = string.IsNullOrEmpty(xmFile) ? "" : Path.GetDirectoryName(xmFile) };
        }

        public class XmInfo
        {
            public string XmSavePath { get; set; }
        }
    }

    /// <summary>Copies a project file into the backup folder under a time-stamped name.</summary>
    public class AutoBackUpClass
    {
        private readonly string _folder;

        public AutoBackUpClass(string folder) { _folder = folder; }

        public void ProjectBackup(string xmFile, out string msg, bool auto)
        {
            msg = "";
            if (string.IsNullOrEmpty(xmFile) || !File.Exists(xmFile)) return;
            if (string.IsNullOrEmpty(_folder)) { msg = "备份路径出错"; return; }
            Directory.CreateDirectory(_folder);
            string target = Path.Combine(_folder, Path.GetFileNameWithoutExtension(xmFile) + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + Path.GetExtension(xmFile));
            File.Copy(xmFile, target, true);
        }
    }
}
