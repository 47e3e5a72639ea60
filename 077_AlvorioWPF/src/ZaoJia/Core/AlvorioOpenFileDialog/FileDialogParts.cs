// Own code written for the build: what the pieces of 077's file dialog (AlvorioOpenFileDialog/MyFileInfo,
// SearchedFile, DirectoriesConverter, FloderView, PathWindow) call and no part holds, written from those callers.
// CloudDataHelper is the client of the maker's cloud disk (not rebuilt): plain stand-in, the cloud holds no files.
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Media.Imaging;
using Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog;

namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
    public partial class MyFileInfo
    {
        /// <summary>The full path of the folder or file; a drive's root for a drive entry; a virtual node's own path.</summary>
        public string FullPath
        {
            get { return _fullPath ?? (Info != null ? Info.FullName : DriveInfo?.Name); }
        }

        /// <summary>Drives and folders hold other entries; files don't. A virtual node is a folder when it is a root
        /// ("computer", "cloud") or its last part is a cloud folder ("\+name").</summary>
        public bool IsDirectory
        {
            get
            {
                if (_fullPath != null)
                    return !_fullPath.Contains("\\") || _fullPath.LastIndexOf("\\+") == _fullPath.LastIndexOf("\\");
                return DriveInfo != null || Info is DirectoryInfo;
            }
        }
    }

    /// <summary>The dialog entries' icons, as the shell gives them.</summary>
    public static class ResourceHelper
    {
        public static BitmapSource GetDriveInfoImage(DriveInfo info)
        {
            return ShellIconHelper.GetSystemImageSource(info.Name);
        }

        public static BitmapSource GetDirectoryImage(DirectoryInfo info)
        {
            return ShellIconHelper.GetSystemImageSource(info.FullName);
        }

        public static BitmapSource GetFileImage(FileInfo info)
        {
            return info == null ? null : ShellIconHelper.GetSystemImageSource(info.FullName);
        }
    }

    /// <summary>Why a new name was refused (values chosen: None 0).</summary>
    public enum Error
    {
        None = 0,
        NewNameIllegal = 1,
    }

    /// <summary>The kinds of entry a name is asked for (values chosen).</summary>
    public enum MyFileTypeEnum
    {
        File = 0,
        Folder = 1,
    }

    /// <summary>Path joining and splitting for the dialog.</summary>
    public static class PathHelper
    {
        public static string CombinePath(string directory, string name)
        {
            return Path.Combine(directory ?? "", name ?? "");
        }

        /// <summary>The last part of a path: the file or folder name.</summary>
        public static string GetRelativeFileName(string path)
        {
            return Path.GetFileName((path ?? "").TrimEnd('\\', '/'));
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    /// <summary>Stand-in for the cloud disk's client: the cloud holds no files here.</summary>
    public static class CloudDataHelper
    {
        public static ObservableCollection<MyFileInfo> GetCloudFileChildren(MyFileInfo folder)
        {
            return new ObservableCollection<MyFileInfo>();
        }
    }
}
