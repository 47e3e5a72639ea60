/*
 * Wraps a drive, directory, file or cloud entry as one bindable node and derives its display text,
 * icon, date, size and type from whichever source is set. Info prefers the directory over the
 * file, and most display getters test these sources in a fixed order. Cloud nodes take their name
 * from CloudInfo and load CloudChildren through CloudDataHelper when RefreshChildren runs. Refresh
 * rebuilds the wrapped object for a new path, then clears and reloads the children, and Name
 * caches a local node's name in _name on first read.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using FileInfo = System.IO.FileInfo;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
    public partial class MyFileInfo : ModelBase
    {
        /// <summary>
        /// The constructors set only one of these sources; a drive node leaves both _directoryInfo
        /// and _fileInfo null, so Info is null for it.
        /// </summary>
        private DriveInfo _driveInfo;
        private DirectoryInfo _directoryInfo;
        private FileInfo _fileInfo;
        /// <summary>
        /// Set by a constructor, or filled lazily by the Name getter for local nodes; null means it
        /// has not been computed yet.
        /// </summary>
        private string _name;
        private bool _isCloud;
        private CloudFile _cloudInfo;
        /// <summary>
        /// Backs CloudChildren, which Refresh clears in place before RefreshChildren swaps in a new
        /// collection for cloud nodes.
        /// </summary>
        private ObservableCollection<MyFileInfo> _children = new ObservableCollection<MyFileInfo>();
        private ObservableCollection<MyFileInfo> _directories = new ObservableCollection<MyFileInfo>();
        private ObservableCollection<MyFileInfo> _files = new ObservableCollection<MyFileInfo>();

        public MyFileInfo(DriveInfo info)
        {
            _driveInfo = info;
        }

        /// <summary>
        /// An empty or whitespace name leaves _name null, so Name falls back to the directory's own
        /// name.
        /// </summary>
        public MyFileInfo(DirectoryInfo info, string name = "")
        {
            _directoryInfo = info;
            if (!string.IsNullOrWhiteSpace(name))
            {
                _name = name;
            }
        }

        public MyFileInfo(FileInfo info)
        {
            _fileInfo = info;
        }
        //云文件夹
        public MyFileInfo(int fileType, bool isCloud = false)
        {
            _isCloud = isCloud;
            {
                _directoryInfo = new DirectoryInfo("云盘已有文件");
                _name = "云盘已有文件";
            }
        }

        public DriveInfo DriveInfo { get { return _driveInfo; } }
        /// <summary>
        /// The directory wins when both are set; for a drive node both are null, so this returns
        /// null.
        /// </summary>
        public FileSystemInfo Info { get { return _directoryInfo == null ? (FileSystemInfo)_fileInfo : _directoryInfo; } }

        public string Name
        {
            get
            {
                // Cloud nodes never use _name and show an empty string until CloudInfo is
                // assigned.
                if (_isCloud)
                {
                    if (_cloudInfo != null)
                    {
                        return _cloudInfo.FileName;
                    }
                    else
                        return "";
                }
                else
                {
                    if (_name == null)
                    {
                        if (Info is DirectoryInfo)
                        {
                            _name = ((DirectoryInfo)Info).Name;
                        }
                        else if (Info is FileInfo)
                        {
                            _name = ((FileInfo)Info).Name;
                        }
                        else if (DriveInfo != null)
                        {
                            // For example, volume label "Data" on drive "D:\" gives "Data(D:\)".
                            _name = string.Format(@"{0}({1})", DriveInfo.VolumeLabel, DriveInfo.Name);
                        }
                    }
                    return _name;
                }
            }
        }

        public BitmapSource ImageSource
        {
            get
            {
                // Drive comes first, then directory, and anything else is cast to FileInfo.
                return DriveInfo != null ? ResourceHelper.GetDriveInfoImage(DriveInfo) :
                   Info is DirectoryInfo ? ResourceHelper.GetDirectoryImage((DirectoryInfo)Info) :
                   ResourceHelper.GetFileImage((FileInfo)Info);
            }
        }

        public string LastWriteTime
        {
            get
            {
                // "G" is the current culture's general pattern, a short date followed by a long
                // time.
                return Info == null ? "" : Info.LastWriteTime.ToString("G");
            }
        }

        public string StrSize
        {
            get
            {
                if (Info is FileInfo)
                {
                    var num = ((FileInfo)Info).Length;

                    // Thresholds are strict and the division is decimal, so 1536 bytes gives
                    // "1.50KB" while exactly 1024 gives "1024  B". The n2 format adds group
                    // separators and two decimals.
                    if (num > 1024 * 1024 * 1024)
                    {
                        return string.Format("{0:n2}", (num / (1024m * 1024m * 1024m))) + "GB";
                    }
                    if (num > 1024 * 1024)
                        return string.Format("{0:n2}", (num / (1024m * 1024m))) + "MB";
                    else if (num > 1024)
                        return string.Format("{0:n2}", (num / 1024m)) + "KB";
                    else
                    {
                        return num + "  B";
                    }

                }
                else if (DriveInfo != null)
                {
                    // Drives report total capacity, not free space, on the same scale.
                    var num = DriveInfo.TotalSize;
                    if (num > 1024 * 1024 * 1024)
                    {
                        return string.Format("{0:n2}", (num / (1024m * 1024m * 1024m))) + "GB";
                    }
                    if (num > 1024 * 1024)
                        return string.Format("{0:n2}", (num / ((1024m * 1024m)))) + "MB";
                    else if (num > 1024)
                        return string.Format("{0:n2}", (num / 1024m)) + "KB";
                    else
                    {
                        return num + "  B";
                    }

                }
                return "";
            }
        }

        public string StrType
        {
            get
            {
               
                // Drives are tested before Info, because a drive node has a null Info.
                if (DriveInfo != null)
                {
                    return "本地磁盘";
                }
                if (Info == null)
                    return "";
                if (Info is FileInfo)
                {
                    // The extension is lowercased, trimmed and stripped of its dot; with only a
                    // default branch, any extension maps to an empty string.
                    switch (((FileInfo)Info).Extension.ToLower().Trim().TrimStart('.'))
                    {
                        default:

                            return "";
                    }
                }
                else if (Info is DirectoryInfo)
                {
                    return "文件夹";
                }

                return "";
            }
        }

        public ObservableCollection<MyFileInfo> Directories
        {
            get
            {
                return _directories;
            }
        }

        public ObservableCollection<MyFileInfo> Files
        {
            get
            {
                return _files;
            }
        }
        public bool IsSelected { get; set; }

        /// <summary>
        /// 云文件的服务器信息
        /// </summary>
        public CloudFile CloudInfo
        {
            get
            {
                return _cloudInfo;
            }
            set
            {
                _cloudInfo = value;
                NotifyOfPropertyChange(() => CloudInfo);
                // Name is raised as well, because a cloud node's Name is read from CloudInfo.
                NotifyOfPropertyChange(() => Name);
            }
        }
        public ObservableCollection<MyFileInfo> CloudChildren
        {
            get { return _children; }
            set
            {
                _children = value;
                // The whole collection is replaced, so the notification is what lets bindings pick
                // up the new instance.
                NotifyOfPropertyChange(() => CloudChildren);
            }
        }

        public void RefreshChildren()
        {
            // Only cloud nodes load children here; local nodes keep CloudChildren as it is.
            if (_isCloud)
            {
                CloudChildren = CloudDataHelper.GetCloudFileChildren(this);
            }
        }

        /// <summary>
        /// Rebuilds only the kind of source already held, checking the drive first, so a node never
        /// changes between drive, directory and file.
        /// </summary>
        public void Refresh(string newFullName)
        {
            if (DriveInfo != null)
            {
                _driveInfo = new DriveInfo(newFullName);
            }
            else
            {
                if (_directoryInfo != null)
                {
                    _directoryInfo = new DirectoryInfo(newFullName);
                }
                else if (_fileInfo != null)
                {
                    _fileInfo = new FileInfo(newFullName);
                }
            }
            _children.Clear();
            RefreshChildren();
        }

        public bool PathEqulas(MyFileInfo myFileInfo)
        {
            // Compares FullName with ordinal, case-sensitive equality; a drive node has a null
            // Info and so never matches, not even itself, and a null argument throws
            // NullReferenceException.
            return Info != null && myFileInfo.Info != null && Info.FullName == myFileInfo.Info.FullName;
        }
    }
}
