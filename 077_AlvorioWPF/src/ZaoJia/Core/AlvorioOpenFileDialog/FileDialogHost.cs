// Own code written for the build: the host that the file dialog's view model (AlvorioFileDialogViewModel.cs) and
// window (AlvorioOpenFileDialog.xaml.cs) name and no part holds, written from those callers: the program's dialog
// settings (ModelParam), the view model's file-system side (impl, SelectedItem), the path/delete/undo helpers, and
// the home page's state (GlobalInfo, MainWindow, EnuSheBei, NewGCManagement, HomePageNavigation).
// CloudUtil and AccountUtil are the clients of the maker's cloud disk and sign-in service (not rebuilt): plain
// stand-ins, nobody is signed in and the cloud holds no files.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Media;
using Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.Frame.Home;

namespace Alvorio.WPF.ZaoJia.Frame.Home
{
    /// <summary>The file dialog's program-wide data: the cloud root, the connected cloud spaces, the recent files.</summary>
    public static class ModelParam
    {
        public static MyFileInfo ZaoJiaCloudRoot { get; set; } = new MyFileInfo("cloud", null);

        public static List<ConnectedChild> ZaoJiaConnectedChild { get; set; } = new List<ConnectedChild>();

        public static List<RecentFile> LstRecent { get; set; } = new List<RecentFile>();

        /// <summary>The recent-file list's XML file (elements "Recent" with attribute "FileFullPath"; its place chosen).</summary>
        public static string ZaojiaRecentFilePath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Alvorio", "ZaoJiaRecent.xml");
    }

    /// <summary>A cloud space shown under the cloud root, with the folders and files it holds.</summary>
    public class ConnectedChild
    {
        public string FullPath { get; set; }
        public OwnerSystem OwnerSysType { get; set; }
        public List<CloudFolder> ChildrenFolder { get; set; } = new List<CloudFolder>();
        public List<CloudFile> ChildrenFile { get; set; } = new List<CloudFile>();
    }

    /// <summary>A recently opened file.</summary>
    public class RecentFile
    {
        public string RecentLocalPath { get; set; }
        public string RecentFileName { get; set; }
        public bool IsInCloud { get; set; }
        public string FileTypeTocloud { get; set; }
        public string OpenFileAttention { get; set; }

        public string FileFullPath
        {
            get { return RecentLocalPath; }
            set { RecentLocalPath = value; }
        }

        public bool FileIsExist
        {
            get { return !string.IsNullOrEmpty(RecentLocalPath) && File.Exists(RecentLocalPath); }
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
    /// <summary>A file action the dialog records for undo (values chosen).</summary>
    public enum FileOperation
    {
        Add = 0,
        Remove = 1,
    }

    public partial class AlvorioFileDialogViewModel
    {
        private FileSystemImpl _impl;

        /// <summary>The node selected in the dialog's tree.</summary>
        public MyFileInfo SelectedItem { get; set; }

        /// <summary>The dialog's file-system side: finding, adding and removing tree nodes and files.</summary>
        protected FileSystemImpl impl
        {
            get { return _impl ?? (_impl = new FileSystemImpl(this)); }
        }
    }

    /// <summary>The dialog's file system: the tree under the view model's roots and the files on disk.</summary>
    public class FileSystemImpl
    {
        private readonly AlvorioFileDialogViewModel _owner;

        public FileSystemImpl(AlvorioFileDialogViewModel owner)
        {
            _owner = owner;
        }

        /// <summary>The quick-access node: the desktop and the documents folder.</summary>
        public MyFileInfo QuickAccess { get; private set; }

        public void RefreshQuickAccess()
        {
            if (QuickAccess == null)
                QuickAccess = new MyFileInfo("quickaccess", null) { DisplayName = "快速访问" };
            QuickAccess.Children.Clear();
            foreach (var folder in new[] { Environment.SpecialFolder.Desktop, Environment.SpecialFolder.MyDocuments })
            {
                string path = Environment.GetFolderPath(folder);
                if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
                    QuickAccess.Children.Add(new MyFileInfo(path, QuickAccess));
            }
        }

        public MyFileInfo GetInitFileInfo(string strPath)
        {
            return new MyFileInfo(strPath, null) { FullPathNoExt = strPath };
        }

        public string GetFileExt(string fileName)
        {
            return Path.GetExtension(fileName ?? "");
        }

        public string CombineMyPath(string directory, string name)
        {
            return PathHelper.CombinePath(directory, name);
        }

        public bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public void CopyFile(MyFileInfo file, string destination)
        {
            File.Copy(file.FullPath, destination, true);
        }

        /// <summary>The node of that path among the loaded nodes under the computer, cloud and quick-access roots.</summary>
        public MyFileInfo FindMyFileInfoByFullPath(string fullPath)
        {
            foreach (var root in new[] { _owner.MyComputer, _owner.CloudRoot, ModelParam.ZaoJiaCloudRoot, QuickAccess })
            {
                var found = Find(root, fullPath);
                if (found != null) return found;
            }
            return null;
        }

        private static MyFileInfo Find(MyFileInfo node, string fullPath)
        {
            if (node == null) return null;
            if (string.Equals(node.FullPath, fullPath, StringComparison.OrdinalIgnoreCase)) return node;
            foreach (var child in node.Children)
            {
                var found = Find(child, fullPath);
                if (found != null) return found;
            }
            return null;
        }

        public void RemoveMyFileInfoByFullPath(string fullPath)
        {
            var node = FindMyFileInfoByFullPath(fullPath);
            var parent = node?.Parent ?? (node == null ? null : FindMyFileInfoByFullPath(node.ParentFullPath));
            if (parent != null)
                parent.Children.Remove(node);
        }

        public void AddMyDirInfoByFullPath(MyFileInfo dir)
        {
            AddMyFileInfoByFullPath(dir);
        }

        /// <summary>Puts the node back under its parent (once).</summary>
        public void AddMyFileInfoByFullPath(MyFileInfo file)
        {
            var parent = file.Parent ?? FindMyFileInfoByFullPath(file.ParentFullPath);
            if (parent != null && !parent.Children.Contains(file))
                parent.Children.Add(file);
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Core.Common
{
    public static class DateUtils
    {
        /// <summary>A date as "yyyy-MM-dd HH:mm:ss"; text that is no date is given back as it is.</summary>
        public static string GetDateString(string date)
        {
            DateTime value;
            return DateTime.TryParse(date, out value) ? value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : date;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Core.Common.Helper
{
    public static class WindowsAPI
    {
        /// <summary>The computer's icon: the shell's icon of the system drive (blank where there is none).</summary>
        public static ImageSource GetMyComputerIcon()
        {
            return ShellIconHelper.GetSystemImageSource(Path.GetPathRoot(Environment.SystemDirectory));
        }
    }

    /// <summary>The dialog's file actions, recorded for undo and redo.</summary>
    public static class EditHelper
    {
        public static List<KeyValuePair<string, FileOperation>> FileActions { get; } = new List<KeyValuePair<string, FileOperation>>();

        public static void RecordAFileAction(string cmd, FileOperation operation)
        {
            FileActions.Add(new KeyValuePair<string, FileOperation>(cmd, operation));
        }
    }

    public static class IOHelper
    {
        public static string GetFileDir(string path)
        {
            return Path.GetDirectoryName(path ?? "");
        }

        public static void DeleteDirectory(string path)
        {
            Directory.Delete(path, true);
        }

        public static void DeleteFile(string path)
        {
            File.Delete(path);
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    /// <summary>Stand-in for the cloud disk's client (not rebuilt): the cloud holds no files, nothing is sent.</summary>
    public static class CloudUtil
    {
        public static void GetPersonalFileView(out List<CloudFile> files, out List<CloudFolder> folders)
        {
            files = new List<CloudFile>();
            folders = new List<CloudFolder>();
        }

        public static void GetEnterpriseFileView(out List<CloudFile> files, out List<CloudFolder> folders)
        {
            files = new List<CloudFile>();
            folders = new List<CloudFolder>();
        }

        /// <summary>A cloud name made fit for a path: characters a file name may not hold become '_'.</summary>
        public static string FormatCloudName(string name)
        {
            var invalid = Path.GetInvalidFileNameChars();
            return new string((name ?? "").Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }

        public static bool DeletCloudFileFolder(string folder) { return false; }
        public static bool DeletCloudPersonalFile(string id) { return false; }
        public static bool DeletCloudEnterpriseFile(string id) { return false; }

        /// <summary>Downloads a cloud file to a local path; the stand-in has none to give.</summary>
        public static bool DownloadFile(string serverPath, string localPath) { return false; }

        /// <summary>Uploads a project folder; the stand-in sends nothing.</summary>
        public static bool UploadFolder(string folder, string name) { return false; }
    }
}

namespace Alvorio.WPF.ZaoJia.Core.Util.CloudFunctions
{
    /// <summary>Stand-in for the sign-in service's account (not rebuilt): nobody is signed in.</summary>
    public static class AccountUtil
    {
        public enum UserType
        {
            None = 0,
            Personal = 1,
            OrgAdmin = 2,
            OrgUser = 3,
        }

        public static UserType GetUserType()
        {
            return UserType.None;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Core.Homepage.Templet
{
    /// <summary>The home page's window states (values chosen).</summary>
    public enum EnumWindowStauts
    {
        未完成 = 0,
        已完成 = 1,
    }

    /// <summary>The home page window's state.</summary>
    public class MainWindow
    {
        public static MainWindow Current { get; } = new MainWindow();

        public EnumWindowStauts MyWindowState { get; set; }
    }

    /// <summary>The open project as the home page sees it.</summary>
    public class GlobalInfo
    {
        public static GlobalInfo Current { get; } = new GlobalInfo();

        /// <summary>The project's root folder.</summary>
        public string PreZtb { get; set; } = "";

        public bool isModify { get; set; }

        /// <summary>Saves the main window's project; it is then no longer modified.</summary>
        public void SaveMainWindow()
        {
            isModify = false;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Common.Model.HomePageData
{
    /// <summary>The projects recently opened from the cloud (list entries whose Tag is their CloudFile).</summary>
    public static class HomePageNavigation
    {
        public static List<object> lasttopenfiles { get; } = new List<object>();
    }

    /// <summary>What the home page does after the dialog closes: the action (ExAI) and the project's name and folder.</summary>
    public static class EnuSheBei
    {
        public static int ExAI { get; set; }
        public static string gcbs { get; set; }
        public static string gcml { get; set; }
    }
}

namespace Alvorio.WPF.ZaoJia.Common.Model.NewGCData
{
    /// <summary>The sources a new project is made from: a settlement file's properties and a tender file's path.</summary>
    public static class NewGCManagement
    {
        public static object JZSProperty { get; set; }
        public static string ZJSFilePath { get; set; } = "";
    }
}

namespace Alvorio.WPF.ZaoJia.Common.Theme
{
    /// <summary>The program's colour theme.</summary>
    public static class ThemeManager
    {
        public static ThemeSet Theme { get; } = new ThemeSet();
    }

    public class ThemeSet
    {
        public ThemeColors CurrentTheme { get; set; } = new ThemeColors();
    }

    public class ThemeColors
    {
        public Brush BorderBrush { get; set; } = Brushes.Gray;
    }
}
