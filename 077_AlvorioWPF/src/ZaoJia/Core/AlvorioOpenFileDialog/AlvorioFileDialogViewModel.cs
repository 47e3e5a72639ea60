/*
 * View model behind a custom open-file dialog that presents a local computer tree and a cloud tree
 * side by side. GetInitFileInfo and GetCloudInitFileInfo create the two root nodes, and the cloud
 * loaders fill cloud nodes from CloudUtil results or from ModelParam's connected children.
 * SetFilter must run before ShowFileSystem, SearchFileName or ShowSearchedFile, because those read
 * SelFileFilter without a null check. Listing and searching either rebuild LstFile from the
 * selected node's loaded children or fill LstSearchedFile from a recursive walk ranked by
 * CompareFilename. Recent files come from and go back to ModelParam.LstRecent and its XML file,
 * and CheckInfo, Undo and Redo delete or restore nodes on disk and in the cloud.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.Core.Util.CloudFunctions;
using Alvorio.WPF.ZaoJia.Frame.Home;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.ObjectModel;
using ActiproSoftware.Windows;
using static Alvorio.WPF.ZaoJia.Model.Global;
using System.Windows;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using Caliburn.Micro;
using System.Windows.Media;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog;

namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
    /// <summary>
    /// 通过ViewModel绑定后，在EpointFileDialog.xaml的Window的DataContext为EpointFileDialogViewModel，增加了扩展性简化调用，目的是为了支持MVVM框架，通用性极强;后期扩展性也可以很强。
    /// </summary>
    public partial class AlvorioFileDialogViewModel : ModelBase
    {
        #region PublicProperty

        /// <summary>
        /// 驱动盘符的列表
        /// </summary>
        /// <returns></returns>
        public DeferrableObservableCollection<Object> ComboBoxItems
        {
            // GetInitFileInfo appends the computer root here on every call; this class never
            // removes entries.
            get;
        } = new DeferrableObservableCollection<Object>();

        /// <summary>
        /// 驱动盘符的列表
        /// </summary>
        /// <returns></returns>
        public DeferrableObservableCollection<Object> CloudComboBoxItems
        {
            // GetCloudInitFileInfo appends the cloud root here on every call; this class never
            // removes entries.
            get;
        } = new DeferrableObservableCollection<Object>();

        /// <summary>
        /// 表示我的电脑节点
        /// </summary>
        public MyFileInfo MyComputer
        {
            // Assigned only by GetInitFileInfo, so it stays null until that method runs.
            get;
            private set;
        }

        /// <summary>
        /// 表示我的云盘节点
        /// </summary>
        public MyFileInfo CloudRoot
        {
            // Assigned only by GetCloudInitFileInfo, so it stays null until that method runs.
            get;
            private set;
        }

        /// <summary>
        /// ShowFileSystem and SearchFileName replace this collection with a new one rather than
        /// refilling it, and they clear the old one first, so any holder of the previous reference
        /// sees it empty.
        /// </summary>
        public ObservableCollection<MyFileInfo> LstFile { get; set; }

        /// <summary>
        /// ReadRecentFile rebuilds this list, and ShowSearchedRecentFile searches its
        /// FileRecentName values.
        /// </summary>
        public ObservableCollection<GcFile> LstRecentFile { get; set; } = new ObservableCollection<GcFile>();

        /// <summary>
        /// SetFilter resets this to an empty string on every call.
        /// </summary>
        public string FileName { get; set; }

        public List<string> LstFileName { get; set; }

        /// <summary>
        /// 文件过滤显示
        /// </summary>
        public ObservableCollection<MyFileFilter> LstFileFilter { get; set; }
        /// <summary>
        /// 选择的文件过滤显示
        /// </summary>
        public MyFileFilter SelFileFilter { get; set; }

        /// <summary>
        /// 标识“撤销”按钮是否可用
        /// </summary>
        public bool IsEnabled_Undo { get; } = true;
        /// <summary>
        /// 标识“重做”按钮是否可用
        /// </summary>
        public bool IsEnabled_Redo { get; } = true;

        public string UndoToolTip { get; }

        public string RedoToolTip { get; }

        // 搜索文件列表
        public ObservableCollection<SearchedFile> LstSearchedFile { get; set; }

        #endregion

        #region 自定义方法
        /// <summary>
        /// 获取初始化文件信息
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public MyFileInfo GetInitFileInfo(string strPath, MyFileInfo pDirectoryInfo)
        {
            // Quick access is refreshed before the root node is built. The node is stored in
            // MyComputer and added to the combo box before UpdateChildren runs, so its children
            // load on an object that is already registered.
            impl.RefreshQuickAccess();
            MyFileInfo fileInfo = new MyFileInfo(strPath,pDirectoryInfo);
            fileInfo.Icon = Common.Helper.WindowsAPI.GetMyComputerIcon();
            MyComputer = fileInfo;
            this.ComboBoxItems.Add(fileInfo);
            // Children loaded here are what ShowFileSystem, SearchFileName and GetAllChildrenFiles
            // later read.
            MyComputer.UpdateChildren();
            return fileInfo;
        }

        /// <summary>
        /// 获取初始化文件信息
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public MyFileInfo GetCloudInitFileInfo(string strPath, MyFileInfo pDirectoryInfo)
        {
            MyFileInfo fileInfo = new MyFileInfo(strPath, pDirectoryInfo);
            // FindResource throws if the key is missing from the application resources, which
            // means the cloud root is never created.
            fileInfo.Icon = (ImageSource)System.Windows.Application.Current.FindResource("i36_yunpan");
            CloudRoot = fileInfo;
            this.CloudComboBoxItems.Add(fileInfo);
            CloudRoot.UpdateChildren();
            return fileInfo;
        }

        /// <summary>
        /// 设置过滤器
        /// </summary>
        /// <param name="strFilter"></param>
        public void SetFilter(string strFilter)
        {
            // The input has the Win32 filter shape "Name|patterns|Name|patterns". Even indices
            // start a new filter and odd indices add patterns to the filter just started. For
            // example, "Text (*.txt)|*.txt|All (*.*)|*.*" gives two filters, "Text (*.txt)" with
            // ["*.txt"] and "All (*.*)" with ["*.*"].
            this.LstFileFilter = new ObservableCollection<MyFileFilter>();
            // This placeholder never receives patterns from a non-empty string, because index 0 is
            // even and replaces it first. For an empty or whitespace string, LstFileFilter stays
            // empty and SelFileFilter keeps whatever value it had before.
            MyFileFilter filter = new MyFileFilter();
            if (!string.IsNullOrWhiteSpace(strFilter))
            {
                string[] strFilters = strFilter.Split('|');

                for (int i = 0; i < strFilters.Length; i++)
                {
                    if (i % 2 == 0)
                    {
                        filter = new MyFileFilter();
                        filter.FilterName = strFilters[i];
                        LstFileFilter.Add(filter);
                    }
                    else
                    {
                        filter.LstFilter.Add(strFilters[i]);
                    }
                }
                // The first filter becomes the selection. A trailing name with no pattern after it
                // yields a filter whose LstFilter is empty, and MatchesFilter then rejects every
                // name.
                if (LstFileFilter.Count > 0)
                    SelFileFilter = LstFileFilter[0];
            }
            FileName = "";
        }

        /// <summary>
        /// 显示选中树节点下所有文件
        /// </summary>
        /// <param name="selItem"></param>
        public void ShowFileSystem(object selItem)
        {
            // A null selection, or one that is not a MyFileInfo, does nothing and leaves LstFile
            // unchanged.
            MyFileInfo fileInfo = selItem as MyFileInfo;
            if (fileInfo != null)
            {
                // Show-all mode is chosen by the "(*.*)" suffix of the filter's display name, not
                // by its patterns. In filtered mode, directories are dropped and only files whose
                // names match a pattern are listed.
                if (!this.SelFileFilter.FilterName.EndsWith("(*.*)"))
                {
                    List<string> lstFilter = this.SelFileFilter.LstFilter;

                    if (this.LstFile != null)
                        this.LstFile.Clear();

                    this.LstFile = new ObservableCollection<MyFileInfo>(fileInfo.Children.Where(a =>
                    {
                        // A file is listed only when its DisplayName matches one of the filter
                        // patterns. Directories are always excluded in this branch.
                        return a.IsDirectory != true && MatchesFilter(a.DisplayName, lstFilter);
                    }).OrderBy(d => d.IsDirectory, new BoolDescendingComparer()).ThenBy(e => e.DisplayName));
                }
                else
                {
                    if (this.LstFile != null)
                        this.LstFile.Clear();

                    // Show-all mode puts directories first through BoolDescendingComparer, then
                    // orders each group by DisplayName.
                    this.LstFile = new ObservableCollection<MyFileInfo>(fileInfo.Children.
                        OrderBy(c => c.IsDirectory, new BoolDescendingComparer()).
                        ThenBy(d => d.DisplayName));
                }
            }
        }

        /// <summary>
        /// 判断是否为文件或根节点
        /// </summary>
        /// <param name="fileInfo"></param>
        /// <returns></returns>
        bool IsFileOrRootNode(MyFileInfo fileInfo)
        {
            // Returns true for any non-directory, and for the computer or cloud root markers by
            // path or display name. The "cloud\+" prefix uses the same "\+" separator the cloud
            // loaders put before folder names.
            return fileInfo.IsDirectory != true || fileInfo.FullPathNoExt == "computer" || fileInfo.FullPathNoExt == "cloud" || fileInfo.FullPathNoExt.StartsWith("cloud\\+") || fileInfo.DisplayName == "此电脑" || fileInfo.DisplayName == "我的云盘";
        }

        /// <summary>
        /// 判断文件名是否匹配过滤通配符
        /// </summary>
        private static bool MatchesFilter(string name, List<string> lstFilter)
        {
            // Each filter entry may hold several ';'-separated wildcards. Each one becomes an
            // anchored, case-insensitive regex: it is escaped, then "\*" becomes ".*" and "\?"
            // becomes ".". For example, "*.gc" becomes "^.*\.gc$", which matches "A.GC".
            foreach (string filter in lstFilter)
            {
                foreach (string pattern in filter.Split(';'))
                {
                    string regex = "^" + Regex.Escape(pattern.Trim()).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
                    if (Regex.IsMatch(name, regex, RegexOptions.IgnoreCase))
                        return true;
                }
            }
            // Reached when no pattern matched, which includes the case of an empty filter list.
            return false;
        }

        /// <summary>
        /// 排序比较器，true排在前面
        /// </summary>
        class BoolDescendingComparer : IComparer<bool>
        {
            public int Compare(bool x, bool y)
            {
                // Reversed comparison, so true sorts first. Compare(true, false) evaluates
                // false.CompareTo(true) and returns -1.
                return y.CompareTo(x);
            }
        }

        /// <summary>
        /// 查找文件名
        /// </summary>
        /// <param name="strSearch"></param>
        public void SearchFileName(string strSearch)
        {
            // Reads SelectedItem. For the special nodes accepted by CheckDirectoryPath, the search
            // filters that node's direct children into LstFile. For any other node, it does a
            // recursive ranked search into LstSearchedFile and leaves LstFile cleared.
            if (this.SelFileFilter.FilterName.EndsWith("(*.*)"))
            {
                if (this.LstFile != null)
                    this.LstFile.Clear();
                if (CheckDirectoryPath(SelectedItem))
                {
                    // Directories are always kept. Files match by case-insensitive substring, so
                    // the search "Rep" keeps "report.gc".
                    this.LstFile = new ObservableCollection<MyFileInfo>(SelectedItem.Children.Where(a => a.IsDirectory == true || a.DisplayName.ToLower().Contains(strSearch.ToLower())).OrderBy(d => d.IsDirectory, new BoolDescendingComparer()).ThenBy(e => e.DisplayName));
                }
                else
                {
                    // LstFile was already cleared above, so results appear only in
                    // LstSearchedFile.
                    ShowSearchedFile(strSearch, SelectedItem);
                }
            }
            else
            {
                List<string> lstFilter = this.SelFileFilter.LstFilter;
                if (this.LstFile != null)
                    this.LstFile.Clear();
                if (CheckDirectoryPath(SelectedItem))
                {
                    // Directories are kept here too, whatever the search text.
                    this.LstFile = new ObservableCollection<MyFileInfo>(SelectedItem.Children.Where(a => a.IsDirectory == true || (lstFilter.Contains(a.DisplayName) && a.DisplayName.ToLower().Contains(strSearch.ToLower()))).OrderBy(d => d.IsDirectory, new BoolDescendingComparer()).ThenBy(e => e.DisplayName));
                }
                else
                {
                    ShowSearchedFile(strSearch, SelectedItem);
                }
            }
        }

        /// <summary>
        /// 检查文件路径
        /// </summary>
        /// <param name="myFileInfo"></param>
        /// <returns></returns>
        public bool CheckDirectoryPath(MyFileInfo myFileInfo)
        {
            // The decision rests on display names. "我的企业" and "共享文件" qualify only when the node is
            // owned by CloudEnterprise, and a null argument throws.
            if (myFileInfo.DisplayName == "此电脑" || myFileInfo.DisplayName == "快速访问")
            {
                return true;
            }

            if (myFileInfo.DisplayName == "我正在共享的")
            {
                return true;
            }

            if (myFileInfo.DisplayName == "和我共享的")
            {
                return true;
            }

            if (myFileInfo.DisplayName == "协同资料")
            {
                return true;
            }

            if (myFileInfo.DisplayName == "我的企业" && myFileInfo.OwnerSystem == OwnerSystem.CloudEnterprise)
            {
                return true;
            }

            if (myFileInfo.DisplayName == "共享文件" && myFileInfo.OwnerSystem == OwnerSystem.CloudEnterprise)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 根据登录状态，刷新combox
        /// </summary>
        public void RefreshComboxItems(bool isCloud)
        {
            // With isCloud set, the cloud root is rebuilt according to the account type. Any other
            // user type leaves it untouched. Without isCloud, each connected child listed in
            // ModelParam is reloaded into its matching tree node.
            try
            {
                if (isCloud)
                {
                    // GetUserType is called again for each comparison rather than cached.
                    if (Util.CloudFunctions.AccountUtil.GetUserType() == AccountUtil.UserType.OrgAdmin
                        || Util.CloudFunctions.AccountUtil.GetUserType() == AccountUtil.UserType.OrgUser)
                    {
                        LoadEnterpriseViewAfterLogin(ModelParam.ZaoJiaCloudRoot);
                    }
                    else if (Util.CloudFunctions.AccountUtil.GetUserType() == AccountUtil.UserType.Personal)
                    {
                        LoadPersonalViewAfterLogin(ModelParam.ZaoJiaCloudRoot);
                    }
                }
                else
                {
                    foreach (var cch in ModelParam.ZaoJiaConnectedChild)
                    {
                        // A connected child with no matching node in the tree is skipped.
                        MyFileInfo cchFile = impl.FindMyFileInfoByFullPath(cch.FullPath);
                        if (cchFile != null)
                        {
                            // Each connected child found is emptied and reloaded under its own
                            // node.
                            cchFile.Children.Clear();
                            foreach (var folder in cch.ChildrenFolder)
                            {
                                // Items are added under cchFile, and each takes its owner type
                                // from that connected child.
                                LoadCloudFolder(folder, cchFile, (int)cch.OwnerSysType);
                            }
                            foreach (var file in cch.ChildrenFile)
                            {
                                LoadCloudFile(file, cchFile, (int)cch.OwnerSysType);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 根据登录状态，刷新combox
        /// </summary>
        public void LoadPersonalViewAfterLogin(MyFileInfo myFileInfo)
        {
            // Existing children are removed first, then folders are added before files, so folders
            // lead in Children order.
            myFileInfo.Children.Clear();
            List<CloudFile> lstFile = new List<CloudFile>();
            List<CloudFolder> lstFolder = new List<CloudFolder>();
            // The out parameters replace the two lists created just above.
            CloudUtil.GetPersonalFileView(out lstFile, out lstFolder);

            foreach (var folder in lstFolder)
            {
                // Folder paths join with "\+" while file paths join with "\". For a root path R
                // and a formatted folder name N, the child path is R + "\+N".
                MyFileInfo myFileInfoChild = impl.GetInitFileInfo(myFileInfo.FullPath + @"\+" + CloudUtil.FormatCloudName(folder.FolderName));
                myFileInfoChild.FullPathNoExt = myFileInfo.FullPathNoExt + @"\+" + CloudUtil.FormatCloudName(folder.FolderName);
                myFileInfoChild.CreateDate = folder.CreateDate;
                myFileInfoChild.ModifyDate = folder.ModifyDate;
                myFileInfoChild.CloudServerDir = folder.ServerFolder;
                myFileInfoChild.CloudOrgCode = folder.orgcode;
                myFileInfoChild.CloudCode = folder.filecode;
                myFileInfoChild.OwnerSystem = OwnerSystem.CloudPersonal;
                myFileInfoChild.OnlineId = folder.OnlineId;
                myFileInfo.Children.Add(myFileInfoChild);
            }
            foreach (var file in lstFile)
            {
                // Files whose extension from GetFileExt equals ".std" are left out of the tree.
                if (impl.GetFileExt(file.FileName) != ".std")
                {
                    MyFileInfo myFileInfoChild = impl.GetInitFileInfo(myFileInfo.FullPath + @"\" + CloudUtil.FormatCloudName(file.FileName));
                    myFileInfoChild.FullPathNoExt = myFileInfo.FullPathNoExt + @"\" + CloudUtil.FormatCloudName(file.FileName);
                    myFileInfoChild.FileSize = file.FileSize;
                    myFileInfoChild.CreateDate = file.CreateDate;
                    myFileInfoChild.OwnerSystem = OwnerSystem.CloudPersonal;
                    myFileInfoChild.ModifyDate = file.ModifyDate;
                    myFileInfoChild.CloudServerDir = file.ServerFile;
                    myFileInfoChild.CloudOrgCode = file.orgcode;
                    myFileInfoChild.CloudCode = file.filecode;
                    // OnlineId stores "id;version". CheckInfo later splits on ';' and uses the
                    // first part as the cloud delete key, so "12;3" is deleted as "12".
                    myFileInfoChild.OnlineId = file.OnlineId + ";" + file.OnlineVersion;
                    // EndsWith here is case-sensitive, so a file named "X.GC" gets the generic
                    // icon rather than I065.
                    if (file.FileName.EndsWith(".gc") || file.FileName.EndsWith(".zjjc2"))
                    {
                        myFileInfoChild.Icon = (ImageSource)System.Windows.Application.Current.FindResource("I065");
                    }
                    else
                    {
                        myFileInfoChild.Icon = Common.Helper.WindowsAPI.GetMyComputerIcon();
                    }
                    // Only the exact string "1" yields true; any other value, including null,
                    // yields false.
                    myFileInfoChild.Lock = file.Lock == "1" ? true : false;
                    myFileInfoChild.IsDownload = file.IsDownload == "1" ? true : false;
                    myFileInfo.Children.Add(myFileInfoChild);
                }
            }
        }

        /// <summary>
        /// 根据登录状态，刷新combox
        /// </summary>
        public void LoadEnterpriseViewAfterLogin(MyFileInfo myFileInfo)
        {
            // Mirrors LoadPersonalViewAfterLogin but marks items CloudEnterprise and also copies
            // each record's fileType into OrgFileTypeForCloud.
            myFileInfo.Children.Clear();

            List<CloudFile> lstFile;
            List<CloudFolder> lstFolder;
            CloudUtil.GetEnterpriseFileView(out lstFile, out lstFolder);

            foreach (var folder in lstFolder)
            {
                // FullPathNoExt is set at the end of this block rather than right after creation,
                // which has no effect on the result since nothing between reads it.
                MyFileInfo myFileInfoChild = impl.GetInitFileInfo(myFileInfo.FullPath + @"\+" + CloudUtil.FormatCloudName(folder.FolderName));
                
                myFileInfoChild.CreateDate = folder.CreateDate;
                myFileInfoChild.ModifyDate = folder.ModifyDate;
                myFileInfoChild.CloudServerDir = folder.ServerFolder;
                myFileInfoChild.CloudOrgCode = folder.orgcode;
                myFileInfoChild.CloudCode = folder.filecode;
                myFileInfoChild.OwnerSystem = OwnerSystem.CloudEnterprise;
                myFileInfoChild.OnlineId = folder.OnlineId;
                myFileInfoChild.OrgFileTypeForCloud = folder.fileType;
                myFileInfoChild.FullPathNoExt = myFileInfo.FullPathNoExt + @"\+" + CloudUtil.FormatCloudName(folder.FolderName);
                myFileInfo.Children.Add(myFileInfoChild);
            }
            foreach (var file in lstFile)
            {
                if (impl.GetFileExt(file.FileName) != ".std")
                {
                    MyFileInfo myFileInfoChild = impl.GetInitFileInfo(myFileInfo.FullPath + @"\" + CloudUtil.FormatCloudName(file.FileName));
                    myFileInfoChild.FileSize = file.FileSize;
                    myFileInfoChild.CreateDate = file.CreateDate;
                    myFileInfoChild.ModifyDate = file.ModifyDate;
                    myFileInfoChild.OwnerSystem = OwnerSystem.CloudEnterprise;
                    myFileInfoChild.CloudServerDir = file.ServerFile;
                    myFileInfoChild.CloudOrgCode = file.orgcode;
                    myFileInfoChild.OrgFileTypeForCloud = file.fileType;
                    myFileInfoChild.CloudCode = file.filecode;
                    myFileInfoChild.OnlineId = file.OnlineId + ";" + file.OnlineVersion;
                    myFileInfoChild.FullPathNoExt = myFileInfo.FullPathNoExt + @"\" + CloudUtil.FormatCloudName(file.FileName);
                    if (file.FileName.EndsWith(".gc") || file.FileName.EndsWith(".zjjc2"))
                    {
                        myFileInfoChild.Icon = (ImageSource)System.Windows.Application.Current.FindResource("I065");
                    }
                    else
                    {
                        myFileInfoChild.Icon = Common.Helper.WindowsAPI.GetMyComputerIcon();
                    }
                    myFileInfoChild.Lock = file.Lock == "1" ? true : false;
                    myFileInfoChild.IsDownload = file.IsDownload == "1" ? true : false;
                    myFileInfo.Children.Add(myFileInfoChild);
                }
            }
        }

        /// <summary>
        /// The cch integer is cast to OwnerSystem without validation. Names are used as received,
        /// not passed through FormatCloudName. The child is added through PPHelper.AddChild instead
        /// of Children.Add.
        /// </summary>
        public void LoadCloudFile(CloudFile cloudFile, MyFileInfo myFileInfo, int cch)
        {
            try
            {
                if (impl.GetFileExt(cloudFile.filename) != ".std")
                {
                    // An integer with no named OwnerSystem value still casts and falls into the
                    // non-cloud branch below.
                    OwnerSystem ownerSystem = (OwnerSystem)cch;
                    MyFileInfo myFileInfoChild = impl.GetInitFileInfo(myFileInfo.FullPath + @"\" + cloudFile.filename);
                    myFileInfoChild.FullPathNoExt = myFileInfo.FullPathNoExt + @"\" + cloudFile.filename;
                    myFileInfoChild.FileSize = cloudFile.filesize;
                    myFileInfoChild.CreateDate = cloudFile.createdate;
                    myFileInfoChild.OwnerSystem = ownerSystem;
                    myFileInfoChild.ModifyDate = cloudFile.lastmodifieddate;
                    myFileInfoChild.CloudServerDir = cloudFile.filepath;
                    myFileInfoChild.CloudOrgCode = cloudFile.orgguid;
                    myFileInfoChild.CloudCode = cloudFile.fileguid;
                    myFileInfoChild.OnlineId = cloudFile.OnlineId + ";" + cloudFile.OnlineVersion;
                    ImageSource icon;
                    if (cloudFile.filename.EndsWith(".gc") || cloudFile.filename.EndsWith(".zjjc2"))
                    {
                        icon= (ImageSource)System.Windows.Application.Current.FindResource("I065");
                    }
                    else
                    {
                        icon=Common.Helper.WindowsAPI.GetMyComputerIcon();
                    }
                    myFileInfoChild.Icon = icon;
                    // Lock and download state come from the record only for the three cloud owner
                    // types. Any other owner is forced to unlocked and downloadable.
                    if (ownerSystem == OwnerSystem.CloudPersonal || ownerSystem == OwnerSystem.CloudEnterprise || ownerSystem == OwnerSystem.CloudEnterpriseShare)
                    {
                        myFileInfoChild.Lock = cloudFile.islock == "1" ? true : false;
                        myFileInfoChild.IsDownload = cloudFile.isdownload == "1" ? true : false;
                    }
                    else
                    {
                        myFileInfoChild.Lock = false;
                        myFileInfoChild.IsDownload = true;
                    }
                    PPHelper.AddChild(myFileInfo.Children, myFileInfoChild);
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// No exception handling here, so a failure propagates to the caller; RefreshComboxItems
        /// catches it and stops the whole reload.
        /// </summary>
        public void LoadCloudFolder(CloudFolder cloudFolder, MyFileInfo myFileInfo, int cch)
        {
            // Folder paths use the "\+" separator, matching the layout the personal and enterprise
            // loaders produce.
            MyFileInfo myFileInfoChild = impl.GetInitFileInfo(myFileInfo.FullPath + @"\+" + cloudFolder.foldername);
            myFileInfoChild.CreateDate = cloudFolder.createdate;
            myFileInfoChild.ModifyDate = cloudFolder.lastmodifieddate;
            myFileInfoChild.CloudServerDir = cloudFolder.folderpath;
            myFileInfoChild.CloudOrgCode = cloudFolder.orgguid;
            myFileInfoChild.CloudCode = cloudFolder.folderguid;
            myFileInfoChild.OwnerSystem = (OwnerSystem)cch;
            myFileInfoChild.OnlineId = cloudFolder.OnlineId;
            myFileInfoChild.OrgFileTypeForCloud = cloudFolder.fileType;
            myFileInfoChild.FullPathNoExt = myFileInfo.FullPathNoExt + @"\+" + cloudFolder.foldername;
            PPHelper.AddChild(myFileInfo.Children, myFileInfoChild);
        }
        #region 最近访问

        /// <summary>
        /// 将最近访问记录在内存中的加载到页面中
        /// </summary>
        public void ReadRecentFile()
        {
            // The collection is replaced before the try block, so a null LstRecent or an exception
            // partway through leaves an empty or partial list.
            LstRecentFile = new ObservableCollection<GcFile>();
            try
            {
                if (ModelParam.LstRecent != null)
                {
                    foreach (var item in ModelParam.LstRecent)
                    {
                        if (!item.FileIsExist)
                        {
                            // This writes the notice onto the shared ModelParam record itself, not
                            // onto the GcFile built for the page.
                            item.OpenFileAttention = "[文件已被移动或修改]";
                        }
                        // Each GcFile takes its FileFullPath from RecentLocalPath.
                        LstRecentFile.Add(new GcFile() { IsInCloud = item.IsInCloud, FileFullPath = item.RecentLocalPath, FileRecentName = item.RecentFileName, FileTypeToCloud = item.FileTypeTocloud });
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 删除最近访问文件
        /// </summary>
        /// <param name="lstDelRecentFile"></param>
        public bool DeleteRecentFile(List<GcFile> lstDelRecentFile)
        {
            // Returns false only when LstRecent is null. Otherwise, for each requested file, the
            // matching XML node is removed if the file exists, then every in-memory record with
            // the same FileFullPath is removed.
            if (ModelParam.LstRecent != null)
            {
                foreach (var itemf in lstDelRecentFile)
                {
                    // The existence check is repeated for every item, so an absent XML file still
                    // allows the in-memory removal.
                    if (File.Exists(ModelParam.ZaojiaRecentFilePath))
                        DeleteXmlNode(ModelParam.ZaojiaRecentFilePath, "Recent", "FileFullPath", itemf.FileFullPath);
                    ModelParam.LstRecent.RemoveAll(m => m.FileFullPath == itemf.FileFullPath);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes the whole recent-file XML and empties the in-memory list. It returns false only
        /// when LstRecent is null, in which case neither step runs.
        /// </summary>
        public bool ClearRecentFile()
        {
            if (ModelParam.LstRecent != null)
            {
                if (File.Exists(ModelParam.ZaojiaRecentFilePath))
                {
                    File.Delete(ModelParam.ZaojiaRecentFilePath);
                }
                ModelParam.LstRecent.Clear();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除xml指定节点
        /// </summary>
        /// <param name="path">xml路径</param>
        /// <param name="tagname">节点包裹名</param>
        /// <param name="searchconditionAttributename">节点特征属性名</param>
        /// <param name="searchconditionAttributevalue">节点特征属性值</param>
        public void DeleteXmlNode(string path, string tagname, string searchconditionAttributename, string searchconditionAttributevalue)
        {
            XmlDocument xmldoc = new XmlDocument();
            // With a null resolver, the XML loader does not fetch external resources such as DTDs
            // or entities referenced by the file.
            xmldoc.XmlResolver = null;
            xmldoc.Load(path);
            XmlElement xmlRootNode = xmldoc.DocumentElement;
            // The query finds elements with this tag at any depth. Every element it visits must
            // carry the attribute, or reading Value throws.
            XmlNodeList xmlNodelist = xmlRootNode.SelectNodes(@"//descendant::" + tagname);
            for (int i = 0; i < xmlNodelist.Count; i++)
            {
                XmlNode xn = xmlNodelist.Item(i);
                if (xn.Attributes[searchconditionAttributename].Value == searchconditionAttributevalue)
                {
                    // Only the first match is removed. RemoveChild requires that node to be a
                    // direct child of the document root, and throws otherwise.
                    xmlRootNode.RemoveChild(xn);
                    break;
                }
            }
            // The file is rewritten even when no node matched.
            xmldoc.Save(path);
        }
        #endregion
        #region 查找
        /// <summary>
        /// 显示已经搜索到的文件
        /// </summary>
        /// <param name="strMc"></param>
        /// <param name="dir"></param>
        public virtual void ShowSearchedFile(string strMc, MyFileInfo dir)
        {
            SearchedFile searchedFile;
            List<SearchedFile> lstSearchedFile = new List<SearchedFile>();
            // Both branches search all files below dir recursively and keep only Relevancy > 0.
            // The filtered branch also requires DisplayName to match a filter pattern.
            if (this.SelFileFilter.FilterName.EndsWith("(*.*)"))
            {
                List<MyFileInfo> lstAllMatchedFile = GetAllChildrenFiles(dir);
                foreach (MyFileInfo item in lstAllMatchedFile)
                {
                    searchedFile = new SearchedFile();
                    searchedFile.MyFileInfo = item;
                    searchedFile.FileDir = item.ParentFullPath;
                    searchedFile.Relevancy = CompareFilename(strMc, item.DisplayName);
                    if (searchedFile.Relevancy > 0)
                    {
                        lstSearchedFile.Add(searchedFile);
                    }
                }
                // The collection is created on first use and cleared afterwards, so old results
                // never mix with new ones.
                if (LstSearchedFile == null)
                {
                    LstSearchedFile = new ObservableCollection<SearchedFile>();
                }
                else
                {
                    LstSearchedFile.Clear();
                }
                // Results are ordered by ascending Relevancy, which puts the smallest positive
                // CompareFilename score first.
                IOrderedEnumerable<Tuple<SearchedFile, float>> qs =lstSearchedFile
                    .Select(c => new Tuple<SearchedFile, float>(c, c.Relevancy))
                    .OrderBy(o => o.Item2);
                foreach (var item in from element in qs
                                     where element != null
                                     select element)
                {
                    LstSearchedFile.Add(item.Item1);
                }
            }
            else
            {
                // The same pass as the show-all branch, with an extra MatchesFilter test applied
                // only after the Relevancy check passes.
                List<MyFileInfo> lstAllMatchedFile = GetAllChildrenFiles(dir);
                List<string> lstFilter = this.SelFileFilter.LstFilter;
                foreach (MyFileInfo item in lstAllMatchedFile)
                {
                    searchedFile = new SearchedFile();
                    searchedFile.MyFileInfo = item;
                    searchedFile.FileDir = item.ParentFullPath;
                    searchedFile.Relevancy = CompareFilename(strMc, item.DisplayName);
                    if (searchedFile.Relevancy > 0)
                    {
                        if (MatchesFilter(item.DisplayName, lstFilter))
                            lstSearchedFile.Add(searchedFile);
                    }
                }
                if (LstSearchedFile == null)
                {
                    LstSearchedFile = new ObservableCollection<SearchedFile>();
                }
                else
                {
                    LstSearchedFile.Clear();
                }
                foreach (var item in lstSearchedFile
                                        .Select(c => new Tuple<SearchedFile, float>(c, c.Relevancy))
                                        .OrderBy(o => o.Item2).Where(element => element != null))
                {
                    LstSearchedFile.Add(item.Item1);
                }
            }
        }

        /// <summary>
        /// 显示已经搜索到的文件
        /// </summary>
        /// <param name="strMc"></param>
        public virtual void ShowSearchedRecentFile(string strMc)
        {
            SearchedFile searchedFile;
            List<SearchedFile> lstSearchedFile = new List<SearchedFile>();
            // An empty search string produces no results, but LstSearchedFile is still cleared.
            if (strMc != "")
            {
                foreach (var item in LstRecentFile)
                {
                    searchedFile = new SearchedFile();
                    // The lookup can return null when the path is not in the tree. FileDir is
                    // never set for recent-file results.
                    searchedFile.MyFileInfo = impl.FindMyFileInfoByFullPath(item.FileFullPath);
                    searchedFile.Relevancy = CompareFilename(strMc, item.FileRecentName);
                    if (searchedFile.Relevancy > 0)
                        lstSearchedFile.Add(searchedFile);
                }
            }
            if (LstSearchedFile == null)
                LstSearchedFile = new ObservableCollection<SearchedFile>();
            else
                LstSearchedFile.Clear();
            // Ordered by ascending Relevancy, the same way as ShowSearchedFile.
            var qs = lstSearchedFile.Select(c => new Tuple<SearchedFile, float>(c, c.Relevancy)).OrderBy(o => o.Item2);
            foreach (var item in qs)
            {
                if (item != null)
                    LstSearchedFile.Add(item.Item1);
            }
        }
        /// <summary>
        /// 获取目录dir中的所有文件
        /// </summary>
        /// <param name="dir"></param>
        protected virtual List<MyFileInfo> GetAllChildrenFiles(MyFileInfo dir)
        {
            // Walks depth first through already-loaded Children, collecting only non-directories
            // in child order. Subclasses may override it.
            List<MyFileInfo> lstResult = new List<MyFileInfo>();
            foreach (MyFileInfo item in dir.Children)
            {
                if (item.IsDirectory == true)       //如果是文件夹 则递归打开文件夹
                {
                    lstResult.AddRange(GetAllChildrenFiles(item));
                }
                else
                {
                    lstResult.Add(item);
                }
            }
            return lstResult;
        }
        /// <summary>
        /// 名称比对 返回值越小，比对度越高
        /// </summary>
        /// <param name="name1">原名称</param>
        /// <param name="name2">结果名称</param>
        public int CompareFilename(string name1, string name2)
        {
            // Digits are removed from both names first. The result is (length of name2 − length of
            // name1) minus the number of name1 characters found in name2. For example, "ab1" and
            // "xabcd" become "ab" and "xabcd", so the result is (5 − 2) − 2 = 1.
            Regex reg = new Regex(@"[0-9]+"); //去掉名称中的数字进行匹配比对
            name1 = reg.Replace(name1, "");
            name2 = reg.Replace(name2, "");
            int sum = 0;
            sum -= name1.Count(c => name2.Contains(c));
            sum -= name1.Length - name2.Length;
            return sum;
        }
        /// <summary>
        /// 根据文件大小 进行排序
        /// </summary>
        /// <param name="info1"></param>
        /// <param name="info2"></param>
        /// <returns></returns>
        public int CompareSize(MyFileInfo info1, MyFileInfo info2)
        {
            // When both sizes pass ToBoolean, they are parsed as long and the sign of the
            // difference is returned, so "2048" against "100" gives 1. Otherwise 1 is returned
            // regardless of order, and a size that is not numeric makes long.Parse throw.
            if (info1.FileSize.ToBoolean() && info2.FileSize.ToBoolean())
            {
                return Math.Sign(long.Parse(info1.FileSize) - long.Parse(info2.FileSize));
            }
            else
            {
                return 1;
            }
        }
        #endregion
        #region 撤销功能
        void RecordFileAction(MyFileInfo fileInfo)
        {
            // The OwnerSystem name is joined to the formatted modify date with no separator, then
            // size, OnlineId and create date follow, separated by ';'. Because a file's OnlineId
            // already holds "id;version", the string carries one more field for files than for
            // folders.
            string cmd = fileInfo. OwnerSystem + Common.DateUtils.GetDateString(fileInfo.ModifyDate) + ";" + fileInfo.FileSize + ";" + fileInfo.OnlineId + ";" + fileInfo.CreateDate;
            Common.Helper.EditHelper.RecordAFileAction(cmd, FileOperation.Remove);
        }
        public void CheckInfo(MyFileInfo myFileInfo)
        {
            // The computer root is never removed. For any other node, the path is rebuilt from the
            // parent directory of FullPath plus DisplayName.
            if(myFileInfo.DisplayName == @"此电脑")
            {
                return;
            }
            string parentFullPath = Common.Helper.IOHelper.GetFileDir(myFileInfo.FullPath);

            string strRemove = impl.CombineMyPath(parentFullPath,myFileInfo.DisplayName);
            // Deletes whatever local directory or file sits at the rebuilt path.
            if (Directory.Exists(strRemove))
            {
                Common.Helper.IOHelper.DeleteDirectory(strRemove);
            }
            else if (File.Exists(strRemove))
            {
                Common.Helper.IOHelper.DeleteFile(strRemove);
            }
            // From here the same rebuilt path is used.
            if (myFileInfo.OwnerSystem == OwnerSystem.Local)
            {
                if (Directory.Exists(strRemove))
                {
                    Common.Helper.IOHelper.DeleteDirectory(strRemove);
                    foreach (MyFileInfo itempfi in myFileInfo.Children)
                    {
                        if (Directory.Exists(itempfi.FullPath))
                            Common.Helper.IOHelper.DeleteDirectory(itempfi.FullPath);
                        if (File.Exists(itempfi.FullPath))
                            Common.Helper.IOHelper.DeleteFile(itempfi.FullPath);
                    }
                }
                else if (File.Exists(strRemove))
                {
                    Common.Helper.IOHelper.DeleteFile(strRemove);
                }
            }
            else
            {
                // For cloud-owned directories, the cloud folder is deleted by display name, except
                // for the personal-share and enterprise-share owners.
                if (myFileInfo.IsDirectory)
                {
                    if (Directory.Exists(strRemove))
                        Common.Helper.IOHelper.DeleteDirectory(strRemove);
                    if (myFileInfo.OwnerSystem != OwnerSystem.CloudPersonalShare)
                    {
                        if (myFileInfo.OwnerSystem != OwnerSystem.CloudEnterpriseShare)
                        {
                            CloudUtil.DeletCloudFileFolder($"{myFileInfo.DisplayName}");
                        }
                    }
                }
                else if(myFileInfo.OwnerSystem != OwnerSystem.CloudPersonalShare)
                {
                    if (myFileInfo.OwnerSystem != OwnerSystem.CloudEnterpriseShare)
                    {
                        // Cloud files are deleted by the id part of OnlineId, so "12;3" becomes
                        // "12". Share owners and owners not listed here make no cloud call.
                        if (myFileInfo.OwnerSystem == OwnerSystem.CloudPersonal)
                        {
                            string path = $"{myFileInfo.OnlineId.Split(';')[0]}";
                            CloudUtil.DeletCloudPersonalFile(path);
                        }
                        else if (myFileInfo.OwnerSystem == OwnerSystem.CloudEnterprise)
                        {
                            string path = $"{myFileInfo.OnlineId.Split(';')[0]}";
                            CloudUtil.DeletCloudEnterpriseFile(path);
                        }
                    }
                }
            }
            // The tree node is removed for every node except the computer root, whichever branch
            // ran above.
            impl.RemoveMyFileInfoByFullPath(myFileInfo.FullPath);
        }
        public MyFileInfo Undo(MyFileInfo myFileInfo)
        {
            // Parent must be non-null because its OperateId is copied. The directory is created,
            // registered and recorded only when it is missing on disk.
            string strPath = impl.CombineMyPath(Common.Helper.IOHelper.GetFileDir(myFileInfo.FullPath), myFileInfo.DisplayName);
            myFileInfo.OperateId = myFileInfo.Parent.OperateId;
            if (!Directory.Exists(strPath))
            {
                Directory.CreateDirectory(strPath);
                impl.AddMyDirInfoByFullPath(myFileInfo);
                RecordFileAction(myFileInfo);
            }
            // Resetting IsChildLoaded before LazyLoadChildren makes the node reload its children
            // instead of keeping the old list.
            if (myFileInfo.Children.Count > 0)
            {
                myFileInfo.IsChildLoaded = false;
                myFileInfo.LazyLoadChildren();
            }
            return myFileInfo;
        }
        public MyFileInfo Redo(MyFileInfo myFileInfo)
        {
            // The existence check uses DisplayName alone, while the copy goes to the parent's
            // FullPath joined with GetShowName.
            string strPath = myFileInfo.DisplayName;
            
            if (!impl.FileExists(strPath))
            {
                // Parent must be non-null. After the copy, the node is registered and the action
                // is recorded, the same way as in Undo.
                impl.CopyFile(myFileInfo, myFileInfo.Parent.FullPath + "\\" + myFileInfo.GetShowName());
                impl.AddMyFileInfoByFullPath(myFileInfo);
                RecordFileAction(myFileInfo);
            }
            return myFileInfo;
        }
        #endregion
        #endregion
    }
}
