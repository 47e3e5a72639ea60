// Own code written for the build: the tree-node members of the file dialog's entry that the dialog window
// (AlvorioOpenFileDialog.xaml.cs) and its view model (AlvorioFileDialogViewModel.cs) call, written from those callers.
// A node is either a real drive/folder/file (the constructors of MyFileInfo.cs) or a virtual node named by a path
// ("computer", "cloud\+folder" ...), which the view model builds with MyFileInfo(path, parent).
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Media;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;

namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
    /// <summary>What a dialog entry is (values chosen: 文件 0, 文件夹 1).</summary>
    public enum FileInfoType
    {
        文件 = 0,
        文件夹 = 1,
    }

    /// <summary>Where an entry lives: on this computer or in one of the cloud disk's spaces (values chosen).</summary>
    public enum OwnerSystem
    {
        Local = 0,
        CloudPersonal = 1,
        CloudEnterprise = 2,
        CloudPersonalShare = 3,
        CloudEnterpriseShare = 4,
    }

    public partial class MyFileInfo
    {
        private string _fullPath;
        private string _displayName;
        private string _url;
        private string _fileSize;
        private FileInfoType? _type;
        private ImageSource _icon;

        /// <summary>A node named by a path: a real folder or file when the path names one, else a virtual node.</summary>
        public MyFileInfo(string strPath, MyFileInfo parent)
        {
            Parent = parent;
            if (!string.IsNullOrEmpty(strPath) && Path.IsPathRooted(strPath) && Directory.Exists(strPath))
                _directoryInfo = new DirectoryInfo(strPath);
            else if (!string.IsNullOrEmpty(strPath) && Path.IsPathRooted(strPath) && File.Exists(strPath))
                _fileInfo = new FileInfo(strPath);
            else
                _fullPath = strPath;
            FullPathNoExt = strPath;
        }

        public MyFileInfo Parent { get; set; }

        /// <summary>The entry's children (the same list as CloudChildren).</summary>
        public ObservableCollection<MyFileInfo> Children
        {
            get { return _children; }
        }

        /// <summary>The shown name: the one set, else the entry's own name, else the last part of its path.</summary>
        public string DisplayName
        {
            get
            {
                if (_displayName != null) return _displayName;
                if (_fullPath == "computer") return "此电脑";
                if (_fullPath == "cloud") return "我的云盘";
                return Name ?? PathHelper.GetRelativeFileName(_fullPath);
            }
            set { _displayName = value; }
        }

        public string FullName
        {
            get { return FullPath; }
        }

        /// <summary>The node's path with the cloud folder marker ("\+") kept.</summary>
        public string FullPathNoExt { get; set; }

        public string ParentFullPath
        {
            get { return Parent != null ? Parent.FullPath : Path.GetDirectoryName(FullPath ?? ""); }
        }

        /// <summary>Whether the entry has a folder above it (a drive root and a virtual root have none).</summary>
        public bool ExistsParent
        {
            get
            {
                if (Parent != null) return true;
                if (Info is DirectoryInfo) return ((DirectoryInfo)Info).Parent != null;
                return Info is FileInfo;
            }
        }

        public FileInfoType Type
        {
            get { return _type ?? (IsDirectory ? FileInfoType.文件夹 : FileInfoType.文件); }
            set { _type = value; }
        }

        /// <summary>The address the entry is opened by: the one set, else its path.</summary>
        public string Url
        {
            get { return _url ?? FullPath; }
            set { _url = value; }
        }

        public ImageSource Icon
        {
            get { return _icon ?? ImageSource; }
            set { _icon = value; }
        }

        public DateTime DateModified { get; set; }

        public bool IsCloud
        {
            get { return _isCloud; }
        }

        /// <summary>Whether the entry may be saved into or renamed.</summary>
        public bool Editable { get; set; } = true;

        /// <summary>"0" for an entry not of a published library (local entries never are).</summary>
        public string other { get; set; } = "0";

        /// <summary>The project this entry holds, if it is one.</summary>
        public GcFile GcFile { get; set; }

        public OwnerSystem OwnerSystem { get; set; }

        /// <summary>The size in bytes as text: the one set (cloud files), else a local file's length.</summary>
        public string FileSize
        {
            get { return _fileSize ?? (Info is FileInfo ? ((FileInfo)Info).Length.ToString() : null); }
            set { _fileSize = value; }
        }

        public string CreateDate { get; set; }
        public string ModifyDate { get; set; }
        public string CloudServerDir { get; set; }
        public string CloudOrgCode { get; set; }
        public string CloudCode { get; set; }
        public string OnlineId { get; set; }
        public string OrgFileTypeForCloud { get; set; }
        public string OperateId { get; set; }
        public bool Lock { get; set; }
        public bool IsDownload { get; set; }
        public bool IsChildLoaded { get; set; }

        public string GetShowName()
        {
            return DisplayName;
        }

        /// <summary>Reloads the children: the drives under "computer", a folder's folders and files, a cloud folder's entries.</summary>
        public void UpdateChildren()
        {
            _children.Clear();
            if (_fullPath == "computer")
            {
                foreach (var drive in DriveInfo.GetDrives().Where(d => d.IsReady))
                    _children.Add(new MyFileInfo(drive) { Parent = this });
            }
            else if (DriveInfo != null || Info is DirectoryInfo)
            {
                var dir = DriveInfo != null ? DriveInfo.RootDirectory : (DirectoryInfo)Info;
                try
                {
                    foreach (var sub in dir.GetDirectories())
                        _children.Add(new MyFileInfo(sub) { Parent = this });
                    foreach (var file in dir.GetFiles())
                        _children.Add(new MyFileInfo(file) { Parent = this });
                }
                catch (UnauthorizedAccessException) { }
                catch (IOException) { }
            }
            else if (_isCloud)
            {
                RefreshChildren();
            }
            IsChildLoaded = true;
        }

        /// <summary>Loads the children once, when they are first needed.</summary>
        public void LazyLoadChildren()
        {
            if (!IsChildLoaded)
                UpdateChildren();
        }

        /// <summary>A recent-file entry stands for its project.</summary>
        public static implicit operator GcFile(MyFileInfo info)
        {
            return info == null ? null : info.GcFile ?? new GcFile { Name = info.Name, Location = info.FullPath };
        }

        internal void SetName(string name)
        {
            _name = name;
        }
    }

    /// <summary>A folder entry made by path (the new-folder and breadcrumb entries of the dialog).</summary>
    public class MyDirectoryInfo : MyFileInfo
    {
        public MyDirectoryInfo(string path) : base(new DirectoryInfo(path))
        {
        }

        public new string Name
        {
            get { return base.Name; }
            set { SetName(value); }
        }
    }

    /// <summary>Adds a child to a tree node's list (once per path).</summary>
    public static class PPHelper
    {
        public static void AddChild(ObservableCollection<MyFileInfo> children, MyFileInfo child)
        {
            var same = children.FirstOrDefault(c => c.FullPathNoExt != null && c.FullPathNoExt == child.FullPathNoExt);
            if (same != null)
                children[children.IndexOf(same)] = child;
            else
                children.Add(child);
        }
    }
}
