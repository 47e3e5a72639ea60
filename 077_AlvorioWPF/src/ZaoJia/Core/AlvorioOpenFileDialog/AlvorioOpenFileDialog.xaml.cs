/*
 * Runs a modal WPF dialog for opening a project file or choosing where to save one, over local
 * folders and a cloud project tree. The constructor sets the filter list, which navigation panes
 * show (by cloud flag and network availability), the open or save layout and the starting folder
 * in InitPath. Navigation handlers pass through EnterDirectory, OpenSelectedItem and
 * EnterSubFolder, which move InitPath, reload listView and set OK and Cancel by DialogType.
 * cmbSearch index 0 means open and index 1 means save. BtnOK_Click turns the typed name into
 * FileName, FilePath or CloudFile with DialogResult true, and NotSafeQuit tells Window_Closing to
 * skip its release prompt.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Diagnostics;
using Alvorio.WPF.ZaoJia.Core.Homepage.Templet;
using Alvorio.WPF.ZaoJia.Common.Model.NewGCData;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Model.HomePageData;
using Alvorio.WPF.ZaoJia.Common.Model;
using System.Threading;
using System.ComponentModel;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using System.IO.Compression;
using System.Data;
using System.Windows.Threading;
using Alvorio.WPF.ZaoJia.Common.Controls.Windows.Page;
using System.Text.RegularExpressions;
using Alvorio.WPF.ZaoJia.Common.Controls;
using Microsoft.Win32;
using Alvorio.WPF.ZaoJia.Common.Util;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using static Alvorio.WPF.ZaoJia.Common.MethodExtension;
using LoginWindow = Alvorio.WPF.ZaoJia.Core.Views.LoginWindow;

namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
    /// <summary>
    /// AlvorioOpenFileDialog.xaml 的交互逻辑
    /// </summary>
    public partial class AlvorioOpenFileDialog : Window, IWindow
    {
        /// <summary>
        /// 上次打开的文件夹地址
        /// </summary>
        public static string LastPath = string.Empty;

        //标识当前是否非安全退出此界面
        private bool NotSafeQuit = false;

        /// <summary>
        /// 用户打开或保存的文件名（绝对路径）
        /// </summary>
        public string FileName = string.Empty;
        /// <summary>
        /// 用户打开或保存的文件上传至工程网的路径
        /// </summary>
        public string FilePath = string.Empty;
        /// <summary>
        /// 是否是打开或保存云端的文件
        /// </summary>
        public bool IsCloud = false;
        /// <summary>
        /// 初始化文件路径
        /// </summary>
        public string InitPath = string.Empty;

        /// <summary>
        /// Cloud node that the save and download helpers read. Its children are searched for the
        /// "files" and "respath" entries, and LoadPreviewFile uses its path and selfppath.
        /// BtnOK_Click replaces it with the list selection just before a network save closes the
        /// dialog; that value is null when the selection is not a CloudFile.
        /// </summary>
        public CloudFile CloudFile = null;

        private CancelEventHandler fileOk;

        public event CancelEventHandler FileOk
        {
            add { }
            remove { }
        }
        /// <summary>
        /// Chosen mode, set once in the constructor. It decides the starting folder and which
        /// bottom buttons EnterDirectory and OpenSelectedItem may enable. It also decides whether
        /// BtnOK_Click moves to a folder on a trailing slash, and which context-menu entries
        /// appear.
        /// </summary>
        protected EnumFlieDialogType DialogType;

        /// <summary>
        /// 首页窗体的操作类型
        /// </summary>
        public EnumHomeWindowAction HomeWindowAction = EnumHomeWindowAction.Unknown;

        /// <summary>
        /// Set to true only for the span in ListBox_SelectionChanged where the breadcrumb is
        /// pointed at a cloud project, and set back to false after that.
        /// </summary>
        private bool isInit = false;
        private Stopwatch stopwatch = new Stopwatch();
        private Timer timer;
        private Thread thread;


        public WindowType windowType => default(WindowType);

        /// <summary>
        /// 初始化文件选择对话框
        /// </summary>
        /// <param name="title"></param>
        /// <param name="filter">文件类型格式：txt|*.txt;*.dwg</param>
        /// <param name="path"></param>
        /// <param name="type"></param>
        /// <param name="isCloud"></param>
        public AlvorioOpenFileDialog(string title = "打开文件", string filter = "", string path = "", EnumFlieDialogType type = EnumFlieDialogType.打开, bool isCloud = false)
        {
            // InitializeComponent must run first, because every later step writes to controls such
            // as cmbFileName, gridFile and breadcrumb, which it creates from the XAML.
            InitializeComponent();

            Title = title;
            // The title is also stored in the window's resource dictionary under the key cmbTitel,
            // so lookups by that key return it.
            this.Resources["cmbTitel"] = title;

            #region 文件类型过滤器初始化
            // With no filter, two fixed entries are offered. The second value ends in a semicolon,
            // so splitting it on ';' later yields "*.dwg" followed by an empty entry.
            if (string.IsNullOrEmpty(filter))
            {
                cmbFileName.ItemsSource = new[]
                {
                    new KeyValuePair<string, string>("所有文件", "*.*"),
                    new KeyValuePair<string, string>("DWG图纸文件", "*.dwg;")
                };
            }
            else
            {
                // Each '|' piece becomes both the display key and the value, so "txt|*.txt;*.dwg"
                // gives two entries, "txt" and "*.txt;*.dwg". Empty pieces from doubled bars are
                // dropped. CmbFilName_SelectionChanged later splits the chosen value on ';' to get
                // its extension list.
                cmbFileName.ItemsSource = from ele in filter.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)
                                          select new KeyValuePair<string, string>(ele, ele);
            }
            cmbFileName.SelectedIndex = 0;
            // The first entry stays selected while the displayed text is set to empty.
            cmbFileName.Text = "";
            #endregion

            // The cloud layout shrinks the file row, hides the name box and the local shortcuts,
            // and shows spPath instead. The network check further down runs after this and can
            // collapse the shortcuts again, whichever branch ran here.
            if (isCloud)
            {
                gridFile.Height = 56;
                txtFileName.Visibility = Visibility.Hidden;
                npComputer.Visibility = Visibility.Collapsed;
                npDesktop.Visibility = Visibility.Hidden;
                npLocalDoc.Visibility = Visibility.Collapsed;
                npMyDocument.Visibility = Visibility.Hidden;
                spPath.Visibility = Visibility.Visible;
            }
            else
            {
                gridFile.Height = 89;
                txtFileName.Visibility = Visibility.Visible;
                #region 导航数据
                npComputer.Visibility = Visibility.Visible;
                npDesktop.Visibility = Visibility.Visible;
                npLocalDoc.Visibility = Visibility.Visible;
                npMyDocument.Visibility = Visibility.Visible;
                spPath.Visibility = Visibility.Collapsed;
                #endregion
            }

            //最近打开的
            listViewRecent.ItemsSource = this.InitRecentFiles();

            //加载云端最近打开的文件
            foreach (var item in HomePageNavigation.lasttopenfiles)
            {
                // Entries are added as they are. ListBox_SelectionChanged casts the selected entry
                // to ListBoxItem and its Tag to CloudFile, so entries of any other shape make that
                // handler throw.
                listBox.Items.Add(item);
            }

            IsCloud = isCloud;
            // Save-as starts directly in the explorer grid with cmbSearch on index 1 (save). Every
            // other type starts on the recent-files grid with index 0 (open).
            if (type == EnumFlieDialogType.另存为)
            {
                btnOK_1.Content = "保存(_S)";
                txtTip.Text = "请选择保存文件的位置";
                gridRecentFile.Visibility = Visibility.Hidden;
                gridFileExplor.Visibility = Visibility.Visible;
                cmbSearch.SelectedIndex = 1;
            }
            else
            {
                gridRecentFile.Visibility = Visibility.Visible;
                gridFileExplor.Visibility = Visibility.Hidden;
                cmbSearch.SelectedIndex = 0;
            }

            //地址栏
            var fontFamily = new FontFamily("/AlvorioOpenFileDialog;component/Fonts/#iconfont");
            var foreground = Alvorio.WPF.ZaoJia.Common.Theme.ThemeManager.Theme.CurrentTheme.BorderBrush;
            // The breadcrumb's fast-access entry is a glyph from the embedded icon font, colored
            // with the current theme's border brush. It is named "computer" and its Details text
            // is 我的电脑.
            var icon = new TextBlock() { FontFamily = fontFamily, Text = "\ue7aa", FontSize = 16, Foreground = foreground, Margin = new System.Windows.Thickness(5, 0, 0, 0), VerticalAlignment = VerticalAlignment.Center};
            var fastItem = new ActiproSoftware.Windows.Controls.Navigation.BreadcrumbItem() { Name = "computer" };
            fastItem.Content = icon;
            fastItem.Details = "我的电脑";
            fastItem.Foreground = foreground;

            breadcrumb.FastAccessList.Add(fastItem);

            //加载工程前确认是否有网络
            if (MethodExtension.GlobalVariableManager.HasNetwork)
            {
                // With a network connection the local shortcut panes are collapsed, even if the
                // non-cloud branch above made them visible. Without one, the cloud pane, the
                // recent list, its placeholder text, the login button and three text blocks are
                // hidden instead.
                npDesktop.Visibility = Visibility.Collapsed;
                npMyDocument.Visibility = Visibility.Collapsed;
                npLocalDoc.Visibility = Visibility.Collapsed;
                npComputer.Visibility = Visibility.Collapsed;
            }
            else
            {
                npCloudDoc.Visibility = Visibility.Collapsed;
                listViewRecent.Visibility = Visibility.Collapsed;
                TextWait.Visibility = Visibility.Collapsed;
                BtnLogin.Visibility = Visibility.Collapsed;
                txtJjff.Visibility = Visibility.Collapsed;
                txtJsfs.Visibility = Visibility.Collapsed;
                txtZzj.Visibility = Visibility.Collapsed;
            }

            this.DialogType = type;
            if (this.DialogType == EnumFlieDialogType.打开 || this.DialogType == EnumFlieDialogType.打开本地文件 || this.DialogType == EnumFlieDialogType.保存本地文件)
            {
                // For the plain open type and the two local types, the caller's path is discarded
                // and replaced with My Documents. The path argument therefore only matters for the
                // other types, such as 另存为.
                path = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            // Priority is an explicit path, then the static LastPath, then the current InitPath,
            // then My Documents. InitPath still holds its empty initial value here, so the third
            // choice falls through to My Documents. For example, an empty path with an empty
            // LastPath ends in the user's Documents folder.
            InitPath = string.IsNullOrEmpty(path) ? (string.IsNullOrEmpty(LastPath) ? (string.IsNullOrEmpty(InitPath) ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : InitPath) : LastPath) : path;
        }

        /// <summary>
        /// Makes the application's main window the owner of this dialog and centers the dialog over
        /// it.
        /// </summary>
        protected virtual void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            window.Owner = Application.Current.MainWindow;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
        #region 按钮事件和数据


        /// <summary>
        /// Opens a recently used cloud project picked in listBox. The entry's Tag CloudFile fills
        /// listView through InitCloudFile, and its path string is parsed into the label of a new
        /// breadcrumb item. btnCancel_1 is enabled on every selection change, including a cleared
        /// selection.
        /// </summary>
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listBox.SelectedIndex != -1)
            {
                ListBoxItem click = (ListBoxItem)listBox.SelectedItem;
                if (click != null)
                {

                    isInit = true;
                    CloudFile pre = (CloudFile)click.Tag;

                    listView.ItemsSource = InitCloudFile(pre.path);

                    // Doubled backslashes are collapsed, the text is cut after "photo=", and each
                    // of the three key markers becomes a comma. So
                    // "photo=pbuildOid=7tenderProjectName=RoadtenderProjectCode=R1" turns into
                    // "p,7,Road,R1". If "photo=" is absent, IndexOf gives -1 and the cut starts at
                    // index 5.
                    string path = pre.path.Replace("\\\\", "\\");
                    path = path.Substring(path.IndexOf("photo=") + 6);
                    path = path.Replace("buildOid=", ",");
                    path = path.Replace("tenderProjectName=", ",");
                    path = path.Replace("tenderProjectCode=", ",");

                    var buildData = path.Split(',');

                    // Needs at least three comma-separated parts. buildData[1] is the text after
                    // buildOid= and buildData[2] the text after tenderProjectName=, so the example
                    // above gives the label "7(Road)". The code after tenderProjectCode= is not
                    // used, and extra commas inside the values shift the parts.
                    string buildroot = buildData[1] + "(" + buildData[2] + ")";
                    // The new breadcrumb item takes guoc as its name and guod as its tag, and
                    // selecting it hands it to the breadcrumb's selection handlers.
                    var fastItem = new ActiproSoftware.Windows.Controls.Navigation.BreadcrumbItem() { Name = pre.guoc, Details = buildroot, Tag = pre.guod };

                    breadcrumb.SelectedItem = fastItem;

                    isInit = false;
                }
            }

            //进行按钮状态变更
            btnCancel_1.IsEnabled = true;
        }

        /// <summary>
        /// Acts only in save mode; index 0 returns at once. With no breadcrumb selection, 打开本地文件
        /// does nothing and the other types write C:\ into the breadcrumb. A selected root of
        /// exactly "c:\" leaves the explorer for the recent-files grid, and any other folder is
        /// re-entered through EnterDirectory.
        /// </summary>
        private void Undo_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            if (this.cmbSearch.SelectedIndex == 0) return;

            if (this.breadcrumb.SelectedItem == null && this.DialogType == EnumFlieDialogType.打开本地文件) return;
            if (this.breadcrumb.SelectedItem == null) { this.breadcrumb.Text = @"C:\"; }
            else
            {
                var directory = ((MyDirectoryInfo)breadcrumb.SelectedItem).FullName;
                // Equals here is an ordinal, case-sensitive test, so only the exact text "c:\"
                // takes this branch. Leaving clears the name box, the listBox selection and the
                // listView contents, and disables btnCancel_1.
                if (directory.Equals(@"c:\"))//跳出工程进入本地文件选择
                {
                    gridFileExplor.Visibility = Visibility.Hidden;
                    gridRecentFile.Visibility = Visibility.Visible;
                    this.txtFileName.Visibility = Visibility.Visible;
                    listBox.SelectedIndex = -1;
                    txtFileName.Text = "";
                    listView.ItemsSource = null;
                    this.btnCancel_1.IsEnabled = false;
                }
                else
                {
                    EnterDirectory(this.breadcrumb.SelectedItem as MyDirectoryInfo);
                }
            }
        }
        /// <summary>
        /// Enters the folder selected in listView, but only in save mode and only when the
        /// breadcrumb has a location. A selected file or an empty selection is ignored. The
        /// breadcrumb item is cast to MyDirectoryInfo, so any other item type there makes the cast
        /// throw.
        /// </summary>
        private void Redo_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            if (this.cmbSearch.SelectedIndex == 0) return;

            if (this.breadcrumb.SelectedItem == null) return;
            if (this.listView.SelectedItem == null) return;
            if (((MyFileInfo)listView.SelectedItem).Type == FileInfoType.文件) return;

            var directory = ((MyDirectoryInfo)breadcrumb.SelectedItem).FullName;

            EnterDirectory((MyFileInfo)listView.SelectedItem);//进入子目录
        }

        /// <summary>
        /// Moves into a folder item, then sets the bottom buttons. A local item that matches a
        /// special folder or "此电脑" only expands the matching navigation pane, clears the name box
        /// and sets InitPath. An ordinary local folder has its contents loaded into listView. A
        /// cloud item only moves InitPath and rebuilds the view through InitHomeData.
        /// </summary>
        private void EnterDirectory(MyFileInfo item)
        {
            if (item.Type == FileInfoType.文件) return;

            // Escapes characters that would break the folder URL: & becomes %26, ( becomes %28 and
            // ) becomes %29. For example, "a&b(1)" is passed on as "a%26b%281%29".
            var encodedUrl = Regex.Replace(item.Url, @"&", "%26").Replace("(", "%28").Replace(")", "%29");

            if (item.IsCloud != true)//重新定位目录
            {
                this.npLastDoc.IsExpanded = false;
                this.npLocalDoc.IsExpanded = true;

                // item.Name is compared with the full special-folder path, so only an item whose
                // Name holds that whole path matches. A folder merely called Desktop falls through
                // to the ordinary folder branch.
                if (item.Name == Environment.GetFolderPath(Environment.SpecialFolder.Desktop))
                {
                    this.npDesktop.IsExpanded = true;
                    this.npMyDocument.IsExpanded = false;
                    this.npComputer.IsExpanded = false;
                    this.txtFileName.Text = "";
                    this.InitPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
                else if (item.Name == Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments))
                {
                    this.npDesktop.IsExpanded = false;
                    this.npMyDocument.IsExpanded = true;
                    this.npComputer.IsExpanded = false;
                    this.txtFileName.Text = "";
                    this.InitPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                }
                else if (item.Name == "此电脑")
                {
                    this.npDesktop.IsExpanded = false;
                    this.npMyDocument.IsExpanded = false;
                    this.npComputer.IsExpanded = true;
                    this.txtFileName.Text = "";
                    this.InitPath = "C:/";
                }

                //初始化文件列表数据
                else if (item.Type == FileInfoType.文件夹)
                {
                    listView.ItemsSource = InitDirectory(encodedUrl);
                    this.txtFileName.Text = item.Name;
                    this.InitPath = item.Url;
                }
            }
            else
            {
                // The cloud root arrives as the bare url "c:" and is mapped to an empty string
                // before GetDirectory, so the root and its subfolders are resolved through the
                // same call.
                this.InitPath = this.GetDirectory(item.Url == "c:" ? "" : item.Url);
                this.InitHomeData();
            }

            #region 判断底部按钮状态
            // The two local types enable OK and Cancel for any non-file item. 另存为 and the two
            // cloud types always enable Cancel. They enable OK only for folders that are not
            // .gclData and whose URL does not end in gcdefaultpath/0 or gcemptypath/0. Plain 打开
            // matches neither block, so its buttons keep their previous state.
            if (DialogType == EnumFlieDialogType.打开本地文件 || DialogType == EnumFlieDialogType.保存本地文件)
            {
                if ((item.Type != FileInfoType.文件))
                {
                    this.btnCancel_1.IsEnabled = true;
                    this.btnOK_1.IsEnabled = true;
                }
            }
            if (DialogType == EnumFlieDialogType.另存为 || DialogType == EnumFlieDialogType.打开云端文件 || DialogType == EnumFlieDialogType.保存云端文件)
            {
                this.btnCancel_1.IsEnabled = true;
                if ((item.Type != FileInfoType.文件 && !item.Name.EndsWith(".gclData")) && (!(item.Url.EndsWith("gcdefaultpath/0") || item.Url.EndsWith("gcemptypath/0"))))
                {
                    if (DialogType == EnumFlieDialogType.另存为 || DialogType == EnumFlieDialogType.保存云端文件)
                    {
                        // For saving, other must be exactly "0". Then an editable item enables OK
                        // and a non-editable one leaves OK as it was. Any other value, including
                        // null, disables OK.
                        if (item.other == "0")//非发布库
                        {
                            if ((item.Editable))
                                this.btnOK_1.IsEnabled = true;
                        }
                        else
                        {
                            this.btnOK_1.IsEnabled = false;
                        }
                    }
                    else
                    {
                        if ((item.Editable))
                            this.btnOK_1.IsEnabled = true;
                    }
                }
            }
            #endregion
        }


        /// <summary>
        /// Reacts only when a folder is selected. It enables all four bottom buttons, disables
        /// removing a recent file, and then copies an Editable folder's name into txtFileName or
        /// clears the box. Selecting a file or clearing the selection changes nothing here.
        /// </summary>
        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.listView.SelectedItem != null && ((MyFileInfo)listView.SelectedItem).Type != FileInfoType.文件)
            {
                btnDelRecentFile.IsEnabled = false;
                btnOK_1.IsEnabled = true;
                btnOK.IsEnabled = true;
                btnCancel_1.IsEnabled = true;
                btnCancel.IsEnabled = true;
                if (this.listView.SelectedItem != null && ((MyFileInfo)listView.SelectedItem).Editable)
                {
                    var ele = ((MyFileInfo)listView.SelectedItem);
                    this.txtFileName.Text = ele.Name;
                }
                else
                {
                    this.txtFileName.Text = "";
                }
            }
        }

        /// <summary>
        /// Both OK buttons are usable only in save mode (index 1) with a non-empty name. In open
        /// mode every text change disables them, even when text is present.
        /// </summary>
        private void TxtFileName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.txtFileName.Text.Length > 0 && this.cmbSearch.SelectedIndex == 1)
            {
                btnOK.IsEnabled = true;
                btnOK_1.IsEnabled = true;
            }
            else
            {
                btnOK_1.IsEnabled = false;
                btnOK.IsEnabled = false;
            }
        }

        /// <summary>
        /// Escape and Enter in the name box go to the same handlers as the Cancel and OK buttons,
        /// with this window as the sender.
        /// </summary>
        private void TxtFileName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)//取消
            {
                this.BtnCancel_Click(this, new RoutedEventArgs());
            }
            else if (e.Key == Key.Enter)//确认
            {
                this.BtnOK_Click(this, new RoutedEventArgs());
            }
        }

        private void TxtFileName_PreviewKeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Makes the typed name follow the chosen filter, and the "*.*" entry leaves it alone. If a
        /// file in the current folder matches the name but has a format outside the filter, a copy
        /// with the filter's first extension is made and the list is refreshed. If nothing matches
        /// and the name lacks a listed extension, that extension is appended.
        /// </summary>
        private void CmbFilName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected value's text is split on ';' into extension patterns; for example,
            // "*.txt;*.dwg" gives "*.txt" and "*.dwg". The first pattern supplies the extension
            // used below.
            var exts = this.cmbFileName.SelectedValue.ToString().Split(';');
            if (exts.Contains("*.*"))
            {
                return;
            }

            var fileName = this.txtFileName.Text.Trim();
            if (string.IsNullOrEmpty(fileName)) return;

            var path = this.GetDirectory(InitPath);
            if (string.IsNullOrEmpty(path)) return;

            var cur = GetFiles(path);

            if (cur == null || cur.Length == 0)
            {
                return;
            }

            // Picks the first listed file whose FileName occurs anywhere inside the typed name. So
            // a typed "plan2.txt" matches a file named "plan" if that file comes first.
            var currentFile = cur.FirstOrDefault(c => fileName.Contains(c.FileName));

            if (currentFile != null)
            {
                if (!exts.Contains(currentFile.FileFormat))
                {
                    // The new name is the matched FileName plus the first pattern stripped of
                    // leading '*' and '.'. With FileName "plan" and "*.dwg" first, the name is
                    // "plan.dwg" and the copy goes to the folder's files\plan.dwg.
                    string newFileName = currentFile.FileName + '.' + exts[0].TrimStart('*', '.');
                    string newFilePath = System.IO.Path.Combine(path, "files", newFileName);
                    this.txtFileName.Text = newFileName;

                    // The copy and the refresh are handed to AddRemindDoProgress as one delegate,
                    // with the refresh wrapped in LoadBack2Control. The refresh only navigates
                    // when listView also has a folder selected, because OpenSelectedItem checks
                    // the list selection.
                    AddRemindDoProgress(() =>
                    {
                        FileCopy(currentFile.FilePath, newFilePath);
                        LoadBack2Control(() =>
                        {
                            OpenSelectedItem(this.breadcrumb.SelectedItem as MyDirectoryInfo);
                        });
                    });
                    return;
                }
            }
            else if (!exts.Any(c => fileName.EndsWith(c)))
            {
                // No listed file matched, so the first pattern's extension is appended: "road"
                // with "*.dwg" first becomes "road.dwg".
                this.txtFileName.Text = fileName + "." + exts[0].TrimStart('*', '.');
            }
        }



        /// <summary>
        /// Converts a breadcrumb item to its FullName text and marks the event handled. For
        /// anything other than the bare "c:" root, it also reloads the cloud listing for that path
        /// and makes it InitPath. Items that are not MyDirectoryInfo are left to the control's
        /// default conversion.
        /// </summary>
        private void OnBreadcrumbConvertItem(object sender, ActiproSoftware.Windows.Controls.Navigation.BreadcrumbConvertItemEventArgs e)
        {
            var data = e.Item as MyDirectoryInfo;
            if (data == null) return;

            e.ConvertedItem = data.FullName;
            e.Handled = true;

            if (data.FullName.Equals(@"c:")) return;

            this.InitCloudFile(data.FullName);
            this.InitPath = data.FullName;
        }

        /// <summary>
        /// Reloads the cloud listing when the breadcrumb selection changes. Items without a parent
        /// are ignored. A folder loads its own FullName, while a file loads its containing folder,
        /// so selecting "c:\proj\a.dwg" loads "c:\proj".
        /// </summary>
        private void OnBreadcrumbSelectedItemChanged(object sender, ActiproSoftware.Windows.ObjectPropertyChangedRoutedEventArgs e)
        {

            var item = e.NewValue as MyFileInfo ?? e.NewValue as MyDirectoryInfo;
            if (item == null) return;

            if (item.ExistsParent == false) return;

            if (item.Type == FileInfoType.文件夹)
                this.InitCloudFile(item.FullName);
            else
            {
                var directory = Path.GetDirectoryName(item.FullName);
                this.InitCloudFile(directory);
            }
        }

        /// <summary>
        /// Double-clicking a folder opens it, and double-clicking a file acts as OK only while
        /// btnOK is enabled. The early return after opening a folder applies only to calls made
        /// without sender or event args. A real double-click falls through and checks the selection
        /// again, which may have changed while opening.
        /// </summary>
        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (this.listView.SelectedItem != null && ((MyFileInfo)listView.SelectedItem).Type != FileInfoType.文件)
            {
                OpenSelectedItem((MyFileInfo)listView.SelectedItem);
                if (sender == null || e == null) return;
            }

            if (this.listView.SelectedItem != null && (((MyFileInfo)listView.SelectedItem).Type == FileInfoType.文件) && (btnOK.IsEnabled == true))
            {
                BtnOK_Click(this, new RoutedEventArgs());
            }
        }

        /// <summary>
        /// The guard checks the listView selection, not item, so nothing happens unless the list
        /// has a folder selected. A selected project (GcFile set) sets EnuSheBei.ExAI to 1 and goes
        /// straight to BtnOK_Click. Otherwise item is navigated like EnterDirectory's local branch,
        /// except that an ordinary folder here does not update InitPath.
        /// </summary>
        private void OpenSelectedItem(MyFileInfo item)
        {
            var data = this.listView.SelectedItem as MyFileInfo;
            if (data == null || data.Type == FileInfoType.文件)
            {
                return;
            }

            if (data.GcFile != null)//是工程，直接进入工程首页
            {
                EnuSheBei.ExAI = 1;
                // Null sender and args are passed on; BtnOK_Click reads neither.
                this.BtnOK_Click(null, null);
                return;
            }

            var encodedUrl = Regex.Replace(item.Url, @"&", "%26").Replace("(", "%28").Replace(")", "%29");

            this.npLastDoc.IsExpanded = false;
            this.npLocalDoc.IsExpanded = true;

            if (item.Name == Environment.GetFolderPath(Environment.SpecialFolder.Desktop))
            {
                this.npDesktop.IsExpanded = true;
                this.npMyDocument.IsExpanded = false;
                this.npComputer.IsExpanded = false;
                this.txtFileName.Text = "";
                this.InitPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
            else if (item.Name == Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments))
            {
                this.npDesktop.IsExpanded = false;
                this.npMyDocument.IsExpanded = true;
                this.npComputer.IsExpanded = false;
                this.txtFileName.Text = "";
                this.InitPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }
            else if (item.Name == "此电脑")
            {
                this.npDesktop.IsExpanded = false;
                this.npMyDocument.IsExpanded = false;
                this.npComputer.IsExpanded = true;
                this.txtFileName.Text = "";
                this.InitPath = "C:/";
            }

            //初始化文件列表数据
            else if (item.Type == FileInfoType.文件夹)
            {
                listView.ItemsSource = InitDirectory(encodedUrl);
                this.txtFileName.Text = item.Name;
            }

            #region 判断底部按钮状态
            // The same button rules as in EnterDirectory, applied to item.
            if (DialogType == EnumFlieDialogType.打开本地文件 || DialogType == EnumFlieDialogType.保存本地文件)
            {
                if ((item.Type != FileInfoType.文件))
                {
                    this.btnCancel_1.IsEnabled = true;
                    this.btnOK_1.IsEnabled = true;
                }
            }
            if (DialogType == EnumFlieDialogType.另存为 || DialogType == EnumFlieDialogType.打开云端文件 || DialogType == EnumFlieDialogType.保存云端文件)
            {
                this.btnCancel_1.IsEnabled = true;
                if ((item.Type != FileInfoType.文件 && !item.Name.EndsWith(".gclData")) && (!(item.Url.EndsWith("gcdefaultpath/0") || item.Url.EndsWith("gcemptypath/0"))))
                {
                    if (DialogType == EnumFlieDialogType.另存为 || DialogType == EnumFlieDialogType.保存云端文件)
                    {
                        if (item.other == "0")//非发布库
                        {
                            if ((item.Editable))
                                this.btnOK_1.IsEnabled = true;
                        }
                        else
                        {
                            this.btnOK_1.IsEnabled = false;
                        }
                    }
                    else
                    {
                        if ((item.Editable))
                            this.btnOK_1.IsEnabled = true;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Confirms the dialog. In open mode (index 0), the typed name goes to
        /// txtFileName_BeingEdited unless it is exactly "1". Save mode branches on the typed text:
        /// empty or ending in a slash moves to a folder, and a known extension saves or overwrites.
        /// A bare name is tried as .dwg and otherwise becomes a new .cr15 project.
        /// </summary>
        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            if (this.cmbSearch.SelectedIndex == 0)
            {
                if (this.txtFileName.Text != "1")
                {
                    txtFileName_BeingEdited();
                }
            }
            else
            {
                // An empty name, or one ending in \ or /, is a folder request rather than a file.
                // The navigation panes are collapsed to the local-documents view before moving.
                if ((this.txtFileName.Text.Length <= 0) || (this.txtFileName.Text.EndsWith(@"\"))
                    || (this.txtFileName.Text.EndsWith(@"/")))
                {//还原背景色
                    txtFileName_BeingEdited(true, false);

                    this.npLastDoc.IsExpanded = false;
                    this.npLocalDoc.IsExpanded = true;
                    this.npDesktop.IsExpanded = false;
                    this.npMyDocument.IsExpanded = false;
                    this.npComputer.IsExpanded = false;
                    #region MyRegion操作原工程
                    // Only cloud save and save-as move to the requested folder. For other types
                    // the method ends after the panes are collapsed.
                    if (this.DialogType == EnumFlieDialogType.保存云端文件 || this.DialogType == EnumFlieDialogType.另存为)
                    {
                        if (this.txtFileName.Text.EndsWith(@"\") || this.txtFileName.Text.EndsWith(@"/"))
                        {
                            if (this.txtFileName.Text.EndsWith(@"\") || this.txtFileName.Text.EndsWith(@"/"))//选择工程根目录
                            {
                                // The single trailing separator is dropped and backslashes become
                                // slashes before GetDirectory, so "proj\sub\" becomes "proj/sub".
                                // A result of "." is replaced with GlobalInfo.Current.PreZtb.
                                var str = this.txtFileName.Text.Substring(0, this.txtFileName.Text.Length - 1);
                                this.InitPath = this.GetDirectory(str.Replace(@"\", "/"));
                                if (this.InitPath == ".") this.InitPath = GlobalInfo.Current.PreZtb;
                            }
                            this.InitHomeData();
                        }
                        else
                        {
                            // Reached only with an empty name, because the outer test lets nothing
                            // else through here. The lookup therefore becomes GetDirectory("c:/").
                            var str = this.txtFileName.Text.TrimEnd('\\', '/');

                            this.InitPath = this.GetDirectory(@"c:/" + str.Replace(@"\", "/"));
                            if (this.InitPath == ".") this.InitPath = GlobalInfo.Current.PreZtb;
                            this.InitHomeData();
                        }
                        return;

                    }
                    #endregion
                }
                else if (this.txtFileName.Text.EndsWith(@".dwg") ||
                    this.txtFileName.Text.EndsWith(@".zip") ||
                    this.txtFileName.Text.EndsWith(@".doc") ||
                    this.txtFileName.Text.EndsWith(@".txt") ||
                    this.txtFileName.Text.EndsWith(@".xls") ||
                    this.txtFileName.Text.EndsWith(@".xml") ||
                    this.txtFileName.Text.EndsWith(@".cr15"))
                {//有文件后缀
                    // In cloud save both branches hand over to txtFileName_BeingEdited with no
                    // arguments, whether or not the list selection is an existing project (GcFile
                    // set).
                    if (DialogType == EnumFlieDialogType.保存云端文件)
                    {
                        if (this.listView.SelectedItem != null && ((MyFileInfo)this.listView.SelectedItem).GcFile != null)
                        {
                            //删除原有文件
                            txtFileName_BeingEdited();
                            return;
                        }
                        else
                        {
                            //新建文件
                            txtFileName_BeingEdited();
                            return;
                        }
                    }
                    else
                    {
                        // For local saves the target is GetDirectory(InitPath) + "/" + name. An
                        // existing file goes to txtFileName_BeingEdited to be overwritten.
                        if (File.Exists(this.GetDirectory(this.InitPath) + "/" + this.txtFileName.Text))
                        {
                            //删除原有文件
                            txtFileName_BeingEdited();
                            return;
                        }
                        else
                        {
                            if (this.txtFileName.Text.EndsWith(@".dwg") || this.txtFileName.Text.EndsWith(@".dgn"))
                            {
                                // A new .dwg name is accepted only if a file of that name already
                                // sits in the folder's files subfolder. Otherwise the click is
                                // ignored without a message.
                                if (!File.Exists(this.GetDirectory(this.InitPath) + "/files/" + this.txtFileName.Text)) return;
                            }

                            //新建文件
                            var movePath = this.GetDirectory(this.InitPath) + "/" + this.txtFileName.Text;
                            // A new .cr15 project ends the dialog directly. FilePath and FileName
                            // both receive the same path, GetDirectory(InitPath) + "/" + the typed
                            // name.
                            if (movePath.EndsWith(".cr15"))
                            {
                                txtFileName_BeingEdited(false, false);
                                this.DialogResult = true;
                                this.FilePath = movePath;
                                this.FileName = this.GetDirectory(this.InitPath) + "/" + this.txtFileName.Text;
                                this.Close();
                                return;
                            }
                            txtFileName_BeingEdited();
                            return;
                        }
                    }
                }
                else
                {
                    // A name without a known extension is tried as .dwg first, and fileName1 keeps
                    // the original. For example, "road" is checked as "road.dwg" and, if that file
                    // is absent, saved as "road.cr15".
                    var fileName1 = this.txtFileName.Text;
                    this.txtFileName.Text = this.txtFileName.Text + ".dwg";
                    if (File.Exists(this.GetDirectory(this.InitPath) + "/" + this.txtFileName.Text))
                    {
                        bool IsOpen = false;
                        //删除原有文件
                        DirectoryInfo dir = new DirectoryInfo(GlobalVariableManager.ZBPath1 + @"temp\manage\");
                        // An entry with the .dwg name inside ZBPath1's temp\manage folder counts
                        // as the drawing being open. The save is refused with a message and the
                        // view is rebuilt.
                        if (dir.Exists)
                        {
                            foreach (var item in dir.GetFileSystemInfos())
                            {
                                if (item.Name.Equals(fileName1 + ".dwg"))
                                {
                                    IsOpen = true;
                                }
                            }
                        }
                        if (IsOpen)
                        {
                            this.InitHomeData();
                            EpMessageBox.ShowDialog("该文件可能已经在编辑状态, 保存失败。", "提示", EpMessageBox.MessageBoxButtons.OK, EpMessageBox.MessageBoxIcon.Information);
                            txtFileName_BeingEdited(true, false);
                            return;
                        }
                        txtFileName_BeingEdited(false);
                        return;
                    }
                    else
                    {
                        //新建文件
                        var path = this.GetDirectory(this.InitPath) + "/" + fileName1 + ".cr15";
                        // With a network, the new project path uses InitPath as it is, without
                        // GetDirectory. If the list selection is a CloudFile, its path is replaced
                        // before it is returned through CloudFile. Without a network, the typed
                        // name is restored without the .dwg suffix and the dialog stays open.
                        if (MethodExtension.GlobalVariableManager.HasNetwork)
                        {
                            CloudFile cloudFile = this.listView.SelectedItem as CloudFile;

                            path = this.InitPath + "/" + fileName1 + ".cr15";
                            if (cloudFile != null)
                                cloudFile.path = path;
                            this.CloudFile = cloudFile;
                            txtFileName_BeingEdited(false);
                            this.DialogResult = true;
                            this.FilePath = path;
                            this.FileName = path;
                            this.Close();
                            return;
                        }
                        else
                        {
                            this.txtFileName.Text = fileName1;
                        }
                    }
                }
            }
        }

        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Creates the folder when it does not exist and returns true in every case; a failure to
        /// create it surfaces as an exception, not as false.
        /// </summary>
        private bool EnsureDirectory(string path)
        {
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            return true;
        }

        /// <summary>
        /// Empties a folder but keeps it. Every file except bzjson.json and CloudFile.json is
        /// deleted, and each subfolder is removed with its contents. The name test is exact and
        /// case-sensitive, a missing folder makes the listing throw, and the method returns true
        /// when it finishes.
        /// </summary>
        private bool ClearDirectory(string path)
        {
            DirectoryInfo d = new DirectoryInfo(path);
            foreach (var item in d.GetFiles())
            {
                if (item.Name == "bzjson.json" ||
                    item.Name == "CloudFile.json")
                {
                    continue;
                }
                item.Delete();
            }
            foreach (var item in d.GetDirectories())
            {
                item.Delete(true);
            }
            return true;
        }

        /// <summary>
        /// Loads a file from the current CloudFile for preview and reports whether it could be
        /// connected. .gclData archives are fetched, decrypted, unzipped and connected through
        /// ConnectionCreated, and .JZS files are fetched, decrypted and connected through
        /// S_JsonConfig. Other names are checked on disk outside cloud mode; in cloud mode they are
        /// fetched from the files node and opened as a project.
        /// </summary>
        private bool LoadPreviewFile(MyFileInfo file)
        {
            if (file == null)
                return false;
            var data = this.CloudFile;
            string filePath = Path.GetFullPath(GlobalVariableManager.CloudZtb + @"msFiles\PreViewFiles");
            //.gclData
            if (file.Name.EndsWith(".gclData"))
            {
                // selfppath gets a trailing slash so the remote paths below join cleanly. The
                // change is written back into the shared CloudFile.
                if (!data.selfppath.EndsWith("/"))
                    data.selfppath += "/";
                if (!Directory.Exists(filePath + file.Name + "temp"))
                {
                    // Each '/' in a remote path is doubled before download, so "root/road.gclData"
                    // is requested as "root//road.gclData".
                    this.DownloadData(file.Name + "temp", (data.selfppath + file.Name).Replace("/", "//"), filePath);
                    if (File.Exists(Path.Combine(filePath, file.Name + "temp")))
                    {
                        string json = File.ReadAllText(Path.Combine(filePath, file.Name + "temp"));
                        // The downloaded text is decrypted and written back to the same file, then
                        // renamed to .zip so ZipFile can extract it. An older zip of the same name
                        // is deleted first, because File.Move throws when the target exists.
                        json = new FileTool().Decrypt(json);
                        File.WriteAllText(Path.Combine(filePath, file.Name + "temp"), json);
                    }
                    else
                    {
                        return false;
                    }
                    string archivePath = Path.Combine(filePath, file.Name + "temp.zip");
                    if (File.Exists(archivePath)) File.Delete(archivePath);
                    File.Move(Path.Combine(filePath, file.Name + "temp"), archivePath);
                    // A leftover extraction folder is cleared and removed first, because
                    // ExtractToDirectory throws when a file it would create already exists.
                    if (Directory.Exists(Path.Combine(filePath, file.Name + "temp")))
                    {
                        ClearDirectory(Path.Combine(filePath, file.Name + "temp"));
                        Directory.Delete(Path.Combine(filePath, file.Name + "temp"));
                    }
                    ZipFile.ExtractToDirectory(archivePath, Path.Combine(filePath, file.Name + "temp"));
                    // Substring(0, Length - 8) removes the 8-character ".gclData" suffix, so
                    // "road.gclData" gives "roadjson.data" and "roadsq.data". Both are fetched
                    // from a path that repeats the archive name twice under selfppath.
                    this.DownloadData("json.data", (data.selfppath + file.Name + "/" + file.Name + "/" + (file.Name.Substring(0, file.Name.Length - 8) + "json.data")).Replace("/", "//"), Path.Combine(filePath, file.Name + "temp") + @"\");
                    this.DownloadData("sq.data", (data.selfppath + file.Name + "/" + file.Name + "/" + (file.Name.Substring(0, file.Name.Length - 8) + "sq.data")).Replace("/", "//"), Path.Combine(filePath, file.Name + "temp") + @"\");
                }
                // This also runs when the extraction folder already existed, so an archive
                // unpacked earlier is connected again without a new download. The result of
                // Connected becomes the method's result.
                ConnectionCreated connection = new ConnectionCreated();
                return connection.Connected(Path.Combine(filePath, file.Name + "temp") + @"\" + (file.Name.Substring(0, file.Name.Length - 8) + "json.data"), "jsdata");
            }
            //.JZS
            if (file.Name.EndsWith(".JZS"))
            {
                // Only the first child named "files" is used, and the .JZS entry is matched by
                // exact name among its children.
                var filesFolders = data.children.Where(x => ((CloudFile)x).name.Equals("files")).ToList();
                if (filesFolders == null || filesFolders.Count() == 0) return false;
                var filesFolder = filesFolders.FirstOrDefault();
                var target = ((CloudFile)filesFolder).children.Find(x => file.Name == ((CloudFile)x).name) as CloudFile;
                if (target != null)
                {
                    this.DownloadData(target.name, (target.ppath + "/" + target.name).Replace("/", "//"), filePath);
                    var jsonConfig = new S_JsonConfig();
                    var sourcePath = filePath + @"/" + file.Name;
                    var decryptedPath = filePath + @"/" + file.Name.Replace(".JZS", ".JZS.zh");
                    // The decrypted copy sits beside the download with .zh appended, so "a.JZS"
                    // becomes "a.JZS.zh".
                    SM4Config.DecryptJZS(sourcePath, decryptedPath);
                    bool res = jsonConfig.Connected(decryptedPath);
                    // If connecting the decrypted copy fails, its bytes are copied to a fixed
                    // folder under LocalApplicationData as <name>.JZS, so "a.JZS" is stored as
                    // "a.JZS.JZS". Connecting is then tried once more from there, and that second
                    // result is returned.
                    if (!res)
                    {
                        var path = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"transCAD\" + file.Name + ".JZS");
                        FileInfo fileInfo = new FileInfo(path);
                        if (!Directory.Exists(fileInfo.DirectoryName))
                            Directory.CreateDirectory(fileInfo.DirectoryName);

                        if (File.Exists(path)) File.Delete(path);
                        File.WriteAllBytes(path, File.ReadAllBytes(decryptedPath));
                        res = jsonConfig.Connected(path);
                    }
                    return res;
                }
                return false;
            }
            // Outside cloud mode nothing is downloaded; the result is whether the file exists in
            // the files subfolder of the current CloudFile's path.
            if (!IsCloud)
            {
                return data != null && File.Exists(data.path + @"\files\" + file.Name);
            }
            if (data == null || data.children == null || data.children.Count == 0) return false;

            var cloud = data.children.Where(x => ((CloudFile)x).name.Equals("files")).ToList();
            if (cloud == null || cloud.Count() == 0) return false;
            var filesNode = cloud.FirstOrDefault();
            if (filesNode != null)
            {
                var doc = (filesNode as CloudFile).children.Find(x => (x as CloudFile).name == file.Name) as CloudFile;
                if (doc == null) return false;

                // The local cache folder is named after the last segment of the cloud path. A path
                // ending in "proj" therefore caches the file at
                // CloudZtb\data\msFiles\proj\files\<name>. A path that FileInfo rejects makes the
                // method return false.
                string url = data.path;
                FileInfo fileInfo = null;
                try { fileInfo = new FileInfo(url); }
                catch { return false; }
                string name = fileInfo.Name;
                string directory = GlobalVariableManager.CloudZtb + @"data\msFiles\";
                string path = System.IO.Path.Combine(directory, name + "\\files\\" + doc.name);

                // This DownloadData call passes no target folder. Success is decided only by the
                // File.Exists check on the cache path right after it.
                this.DownloadData(doc.name, (doc.ppath + "/" + doc.name).Replace("/", "//"));
                if (!File.Exists(path)) return false;
                // After connecting, the object returned by GGETGetGClass goes to
                // OpenRecentProject, which searches the Recent folder for its datafiles entry.
                Mb.Connection.Connect(path);
                var gclass = BriraLin.GclZaojiaAPI.server.Function.GClassFunction.GGETInstance().GGETGetGClass();
                this.OpenRecentProject(gclass);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Local mode checks the disk; cloud mode returns true without any check.
        /// </summary>
        private bool CheckFileExists(string path)
        {
            if (!IsCloud)
            {
                return File.Exists(path);
            }
            return true;
        }

        //点击取消文件
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // What this button does depends on cmbSearch. In open mode, a .gclData name steps into
            // the first entry of the project's respath node instead of closing, and does nothing
            // when that node is missing or empty. Any other name closes with DialogResult false
            // without setting NotSafeQuit, so Window_Closing prompts. In save mode a selected
            // folder is entered; otherwise the dialog closes with no prompt.
            if (this.cmbSearch.SelectedIndex == 0)//如果是打开文件
            {
                if (this.txtFileName.Text.EndsWith(".gclData"))
                {
                    CloudFile resFolder = null;
                    SetFocusAndRestoreDefaultCursor();

                    var data = this.CloudFile;
                    // respath is looked up by exact name among the direct children of the current
                    // CloudFile, and the first match is used.
                    if (data != null && data.children != null && !(data.children.Where(c => ((CloudFile)c).name.Equals("respath")).ToList().Count == 0))
                    {
                        resFolder = data.children.Where(c => ((CloudFile)c).name.Equals("respath")).ToList()[0] as CloudFile;
                    }
                    if (resFolder == null || resFolder.children.Count == 0)
                    {
                        return;
                    }
                    SelectFileItem(resFolder.children[0] as MyFileInfo);
                }
                else
                {
                    this.DialogResult = false;
                    this.Close();
                }
                return;
            }

            if (this.listView.SelectedItem != null && ((MyFileInfo)this.listView.SelectedItem).Type != FileInfoType.文件)//当选择了一个文件夹时，进入该文件夹选择文件
            {
                EnterSubFolder((MyFileInfo)this.listView.SelectedItem);
            }
            else
            {
                NotSafeQuit = true;
                this.DialogResult = false;
                this.Close();
            }
        }

        /// <summary>
        /// Shows the item's name, then either enters a folder through OpenSelectedItem, which
        /// checks the list selection itself, or enables OK for an Editable file. A non-editable
        /// file leaves OK unchanged.
        /// </summary>
        private void SelectFileItem(MyFileInfo item)
        {
            this.txtFileName.Text = item.Name;
            if (item.Type != FileInfoType.文件)
            {
                //进入该文件夹
                OpenSelectedItem(item);
                return;
            }

            if (item.Editable)
            {
                if (item.Type == FileInfoType.文件)
                    btnOK.IsEnabled = true;
                else
                    btnOK.IsEnabled = false;
            }
        }

        /// <summary>
        /// Joins InitPath and the item name with "/" unless InitPath already ends in a separator,
        /// and drops a trailing ".gcl". So InitPath "c:/proj" and item "road.gcl" give
        /// "c:/proj/road". The result goes through GetDirectory, and an empty answer falls back to
        /// My Documents. The view is rebuilt either way, and the save types reset editing with
        /// (false, true) only when no fallback was needed.
        /// </summary>
        private void EnterSubFolder(MyFileInfo item)
        {
            string fold = "";
            if (this.InitPath.EndsWith(@"/") || this.InitPath.EndsWith("\\"))
                fold = this.InitPath + item.Name;
            else
                fold = this.InitPath + @"/" + item.Name;
            // The length test keeps Substring in range for names shorter than four characters.
            if (fold.Length >= 4 && fold.Substring(fold.Length - 4) == ".gcl")
            {
                fold = fold.Substring(0, fold.Length - 4);
            }
            this.InitPath = this.GetDirectory(fold);
            if (this.InitPath == string.Empty)
            {
                this.InitPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                this.InitHomeData();
                return;
            }
            else
            {
                this.InitHomeData();
            }

            if (this.DialogType == EnumFlieDialogType.保存本地文件 || this.DialogType == EnumFlieDialogType.另存为)
            {
                txtFileName_BeingEdited(false, true);
            }
        }

        /// <summary>
        /// 登录
        /// </summary>
        private void BtnLogin_Click(object sender, RoutedEventArgs e)
        {
            // Shows the login window modally over the main window. If GlobalVariableManager.GCName
            // is non-empty afterwards, AddWorkBench(true, true) is called; otherwise nothing else
            // happens.
            var parent = Window.GetWindow(this) as Window;
            LoginWindow loginWindow = new LoginWindow();
            loginWindow.Owner = Application.Current.MainWindow;
            loginWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            loginWindow.ShowDialog();
            if (!string.IsNullOrEmpty(GlobalVariableManager.GCName))
            {
                //重启
                AddWorkBench(true, true);
                return;
            }
        }

        private void BtnNewFloder_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            this.CreateNewFolder();
        }

        /// <summary>
        /// With no breadcrumb selection, the breadcrumb text is set to C:\. Otherwise the
        /// breadcrumb folder is reopened, which only takes effect when listView also has a folder
        /// selected, because OpenSelectedItem checks the list selection. The cast to
        /// MyDirectoryInfo throws for any other breadcrumb item type.
        /// </summary>
        private void BtnRefresh_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
            //刷新
            if (this.breadcrumb.SelectedItem == null)
            {
                this.breadcrumb.Text = @"C:\";
            }
            else
            {
                var directory = ((MyDirectoryInfo)breadcrumb.SelectedItem).FullName;
                this.OpenSelectedItem(this.breadcrumb.SelectedItem as MyDirectoryInfo);
            }
        }

        /// <summary>
        /// 新建文件夹,名称自动编号
        /// </summary>
        private void CreateNewFolder()
        {
            // Picks the first free numbered name: if newAppFile1 and newAppFile2 exist under
            // InitPath, the loop stops at 3 and newAppFile3 is created. The new folder is put
            // first in listView, and a new list is created when the list has no source. An
            // existing ItemsSource must be a List<MyFileInfo> for the insert to work.
            string pname = "newAppFile";
            int length = 1;
            while (Directory.Exists(Path.Combine(this.InitPath, pname + length)))
            {
                length++;
            }
            pname += length;

            //创建文件夹
            var dir = Directory.CreateDirectory(Path.Combine(this.InitPath, pname));

            //其他类型
            var item = new MyDirectoryInfo(dir.FullName)
            {
                Name = pname,
                DateModified = dir.CreationTime,
                Type = FileInfoType.文件夹,
                Icon = new BitmapImage(new Uri("/AlvorioOpenFileDialog;component/Resources/Icons/folder.png", UriKind.RelativeOrAbsolute))
            };
            if (this.listView.ItemsSource == null)
            {
                this.listView.ItemsSource = new List<MyFileInfo>() { item };
            }
            else
            {
                (this.listView.ItemsSource as List<MyFileInfo>).Insert(0, item);
            }
        }

        /// <summary>
        /// 新建文件夹-点击回车后的事件
        /// </summary>
        private void ConfirmNewFolder()
        {
            // Works only while imgNewFolder is visible. The typed text must already exist as a
            // path: each '/' becomes '\', a trailing '\' is added and doubled backslashes are
            // collapsed, so "a/b" is checked as "a\b\". The folder is then created and shown at
            // the top of listView.
            if (this.imgNewFolder.Visibility != Visibility.Visible)
                return;

            StringBuilder strPath = new StringBuilder();
            for (int i = 0; i < this.txtFileName.Text.Length; i++)
            {
                if (this.txtFileName.Text[i] == '/')
                    strPath.Append(@"\");
                else
                    strPath.Append(this.txtFileName.Text[i]);
            }
            strPath.Append(@"\");
            strPath.Replace(@"\\", @"\");
            strPath.Replace(@"/", @"\");
            if (!Directory.Exists(strPath.ToString()))
            {
                EpMessageBox.ShowDialog("请输入有效的路径。", "提示", EpMessageBox.MessageBoxButtons.OK, EpMessageBox.MessageBoxIcon.Information);
                return;
            }
            DirectoryInfo dir = null;
            try
            {
                // strPath always ends in a backslash at this point, so the conditional adds
                // nothing and the target is Tag followed directly by the typed text. Any exception
                // from CreateDirectory, such as one for an invalid character, shows the naming
                // rules instead.
                dir = Directory.CreateDirectory((string)this.imgNewFolder.Tag + (strPath.ToString().EndsWith(@"\") ? "" : @"\") + this.txtFileName.Text);
            }
            catch
            {
                EpMessageBox.ShowDialog("目录名称不能为空，目录名称中不能包含下列字符\n\\/:*?<>|。", "提示", EpMessageBox.MessageBoxButtons.OK, EpMessageBox.MessageBoxIcon.Information);
                return;
            }
            string path = (string)this.imgNewFolder.Tag;
            // Hiding imgNewFolder here means a second Enter returns at the first check instead of
            // creating the folder again.
            this.imgNewFolder.Visibility = Visibility.Collapsed;

            //其他类型
            var item = new MyDirectoryInfo(path + (this.txtFileName.Text.EndsWith(@"\") ? "" : @"\"))
            {
                Name = this.txtFileName.Text,
                DateModified = dir.CreationTime,
                Type = FileInfoType.文件夹,
                Icon = new BitmapImage(new Uri("/AlvorioOpenFileDialog;component/Resources/Icons/folder.png", UriKind.RelativeOrAbsolute))
            };
            if (this.listView.ItemsSource == null)
            {
                this.listView.ItemsSource = new List<MyFileInfo>() { item };
            }
            else
            {
                (this.listView.ItemsSource as List<MyFileInfo>).Insert(0, item);
            }
        }

        /// <summary>
        /// 新建文件夹-文件名已修改
        /// </summary>
        private void RenameNewFolder()
        {
            // Checks and creates the folder named in txtFileName under imgNewFolder.Tag. An empty
            // name becomes "new folder", and a name with a backslash is rejected. If the list
            // already holds an item with that name, the user may merge. In that case the folder is
            // first created under a 32-character GUID name by a recursive call, then MergeFolder
            // receives the list index and the original name.
            if (string.IsNullOrEmpty(this.txtFileName.Text))
                this.txtFileName.Text = "new folder";
            if (this.txtFileName.Text.Contains(@"\"))
            {
                System.Windows.MessageBox.Show("目录名称不能为空，目录名称中不能包含下列字符\n\\/:*?<>|。", "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            DateTime dateTime = DateTime.MinValue;
            try
            {
                // Directory.GetCreationTime does not throw for a missing path; it returns
                // 1601-01-01 00:00 UTC converted to local time. The comparison below uses 08:00,
                // which is that instant at a UTC+8 offset, so a match there means the folder does
                // not exist yet.
                dateTime = Directory.GetCreationTime((string)this.imgNewFolder.Tag + this.txtFileName.Text);
                for (int ik = 0; ik < (this.listView.ItemsSource as List<MyFileInfo>).Count; ik++)
                {
                    if (((this.listView.ItemsSource as List<MyFileInfo>)[ik]).Name.Equals(this.txtFileName.Text))
                    {
                        if (MethodExtension.EpMessageBox.ShowDialog("文件夹已存在，是否合并目录？", "提示") == System.Windows.Forms.DialogResult.OK)
                        {
                            //开始合并数据
                            var oldName = this.txtFileName.Text;
                            this.txtFileName.Text = Guid.NewGuid().ToString("N");
                            this.RenameNewFolder();
                            this.MergeFolder(ik, oldName);
                            return;
                        }
                        return;
                    }
                }
            }
            catch { }
            // If anything above threw, dateTime can still be DateTime.MinValue, which never equals
            // that value, so the name is reported as taken. Creation here puts a backslash between
            // Tag and the name.
            if (dateTime.Equals(new DateTime(1601, 1, 1, 8, 0, 0)))
            {
                Directory.CreateDirectory((string)this.imgNewFolder.Tag + @"\" + this.txtFileName.Text);
                return;
            }
            else
            {
                //名称重复
                MethodExtension.EpMessageBox.ShowDialog("目录已存在，请重新输入目录名称。", "提示", EpMessageBox.MessageBoxButtons.OK, EpMessageBox.MessageBoxIcon.Information);
                return;
            }
        }
        /// <summary>
        /// 删除文件/文件夹
        /// </summary>
        private void Delete(bool isPermanently = false)
        {

        }

        /// <summary>
        /// Copies the chosen files from the CloudFile's files node into a fixed download folder
        /// under CloudZtb msFiles, after a size check. The total starts from what GetFolderSize
        /// reports for InitPath and adds the decompressed length of each matched file. Above
        /// 83886080 bytes (80 × 1024 × 1024, the 80M in the message), nothing is written and the
        /// method returns false.
        /// </summary>
        private bool DownloadFiles(List<MyFileInfo> files)
        {
            var cloudFile = this.CloudFile as CloudFile;
            if (cloudFile == null || cloudFile.children == null || cloudFile.children.Count == 0) return false;
            var filesFolders = cloudFile.children.Where(x => ((CloudFile)x).name.Equals("files")).ToList();
            if (filesFolders == null || filesFolders.Count() == 0) return false;
            var filesFolder = filesFolders.FirstOrDefault();
            var fileCount = 0;
            var folderSize = 0L;
            this.GetFolderSize(this.InitPath, ref fileCount, ref folderSize);
            var totalSize = folderSize;
            var totalCount = fileCount;

            for (int index = 0; index < files.Count; index++)
            {
                var file = ((CloudFile)filesFolder).children.Find(x => ((CloudFile)x).name == files[index].Name) as CloudFile;
                if (file != null)
                {
                    totalSize += DecompressBytes.ConvertDataByteZiB(file.file).Length;
                    totalCount++;
                }
            }

            if (totalSize > 83886080)
            {
                EpMessageBox.ShowDialog("工程文件总大小已超过80M, 无法进行云端下载。");
                return false;
            }

            // The download folder is cleared when present, keeping only files that end in
            // bzjson.json. CreateDirectory does nothing for an existing folder, so each call
            // starts from that cleared state.
            var path = GlobalVariableManager.CloudZtb + @"msFiles\新建文件夹(2)";
            if (Directory.Exists(path))
            {
                this.ClearDownloadFolder();
            }
            Directory.CreateDirectory(path);
            for (int index = 0; index < files.Count; index++)
            {
                var file = ((CloudFile)filesFolder).children.FirstOrDefault(x => ((CloudFile)x).name == files[index].Name) as CloudFile;
                if (file != null)
                {
                    // Files are written one at a time through WriteFiles, which repeats the
                    // files-node lookup for each.
                    WriteFiles(new List<MyFileInfo>() { files[index] }, path);
                }
            }
            return true;
        }

        private void GetFolderSize(string path, ref int fileCount, ref long size)
        {
        }

        /// <summary>
        /// Deletes every subfolder recursively and every file except those whose path ends in
        /// bzjson.json, but keeps the folder itself. It throws if the folder is missing, so
        /// DownloadFiles calls it only after checking that the folder exists.
        /// </summary>
        private void ClearDownloadFolder()
        {
            var path = GlobalVariableManager.CloudZtb + @"msFiles\新建文件夹(2)";
            var dirs = System.IO.Directory.GetDirectories(path);
            foreach (var d in dirs)
            {
                System.IO.Directory.Delete(d, true);
            }
            var files = System.IO.Directory.GetFiles(path);
            // 分别删除文件
            foreach (var f in files)
            {
                if (f.EndsWith("bzjson.json"))
                {
                    continue;
                }
                System.IO.File.Delete(f);
            }
        }

        /// <summary>
        /// 下载数据
        /// </summary>
        /// <param name="files">文件名</param>
        /// <param name="folder">路径</param>
        private void WriteFiles(List<MyFileInfo> files, string folder)
        {
            // For each requested name found in the files node, the stored bytes go through
            // DecompressBytes.ConvertDataByteZiB and are written to folder\<name>. The converted
            // bytes replace file.file on the shared CloudFile node, so later readers see the
            // converted form.
            var cloudFile = this.CloudFile as CloudFile;
            if (cloudFile == null || cloudFile.children == null || cloudFile.children.Count == 0) return;
            var filesFolders = cloudFile.children.Where(x => ((CloudFile)x).name.Equals("files")).ToList();
            if (filesFolders == null || filesFolders.Count() == 0) return;
            var filesFolder = filesFolders.FirstOrDefault();

            for (int index = 0; index < files.Count; index++)
            {
                var file = ((CloudFile)filesFolder).children.Find(x => ((CloudFile)x).name == files[index].Name) as CloudFile;
                if (file != null)
                {
                    file.file = DecompressBytes.ConvertDataByteZiB(file.file);
                    var stream = new FileStream(folder + @"\" + file.name, FileMode.OpenOrCreate);
                    stream.Write(file.file, 0, file.file.Length);
                    stream.Close();
                    stream.Dispose();
                }
            }
        }

        private void UploadProject()
        {
            // Calls cmdUpCc with the resolved CloudZtb folder and that folder's last path segment
            // as the name; both outcomes end the method.
            if (cmdUpCc(this.GetDirectory(GlobalVariableManager.CloudZtb), System.IO.Path.GetFileName(this.GetDirectory(GlobalVariableManager.CloudZtb))))
            {
                return;
            }
        }

        /// <summary>
        /// Like WriteFiles, but stops at the first requested name it finds. That file is written,
        /// its name is shown and DialogResult is set to true. FilePath and FileName get either the
        /// cloud path or the GetRealPath result, depending on isCloudPath. Setting DialogResult
        /// ends a window shown with ShowDialog.
        /// </summary>
        private void WriteAndSelectFile(List<MyFileInfo> files, string folder, bool isCloudPath, bool notify = true)
        {
            var cloudFile = this.CloudFile as CloudFile;
            if (cloudFile == null || cloudFile.children == null || cloudFile.children.Count == 0) return;
            var filesFolders = cloudFile.children.Where(x => ((CloudFile)x).name.Equals("files")).ToList();
            if (filesFolders == null || filesFolders.Count() == 0) return;
            var filesFolder = filesFolders.FirstOrDefault();

            for (int index = 0; index < files.Count; index++)
            {
                var file = ((CloudFile)filesFolder).children.Find(x => ((CloudFile)x).name == files[index].Name) as CloudFile;
                if (file != null)
                {
                    file.file = DecompressBytes.ConvertDataByteZiB(file.file);
                    var stream = new FileStream(folder + @"\" + file.name, FileMode.OpenOrCreate);
                    stream.Write(file.file, 0, file.file.Length);
                    stream.Close();
                    this.txtFileName.Text = file.name;
                    this.DialogResult = true;
                    this.FilePath = isCloudPath == false ? this.GetRealPath(file.path) : file.path;
                    this.FileName = isCloudPath == false ? this.GetRealPath(file.path) : file.path;
                    return;
                }
            }
        }


        #endregion

        private void InitList()
        {

        }

        #region 右键菜单

        /// <summary>
        /// Shapes the list's context menu for the selected item; the local types get no changes.
        /// Outside cloud mode, upload, download, paste and new-folder are shown and cut and copy
        /// are hidden. With no CloudFile or no children only a reduced menu remains, and delete,
        /// rename and download become active only when a "files" child exists. In cloud mode every
        /// entry is collapsed.
        /// </summary>
        private void ListView_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var item = this.listView.SelectedItem as MyFileInfo;
            if (item == null) return;

            if (this.DialogType != EnumFlieDialogType.打开本地文件 && this.DialogType != EnumFlieDialogType.保存本地文件)
            {
                if (IsCloud == false)
                {
                    this.miDownload.Visibility = Visibility.Visible;
                    this.miNewFolder.Visibility = Visibility.Visible;
                    this.miPaste.Visibility = Visibility.Visible;

                    this.miUpload.Visibility = Visibility.Visible;
                    miCut.Visibility = Visibility.Collapsed;
                    miCopy.Visibility = Visibility.Collapsed;
                    var cloudFile = this.CloudFile as CloudFile;
                    if (cloudFile == null || cloudFile.children.Count == 0)
                    {
                        miUpload.Visibility = Visibility.Collapsed;
                        miDelete.Visibility = Visibility.Hidden;
                        miRename.Visibility = Visibility.Hidden;

                        gridMain.ContextMenu.Visibility = Visibility.Visible;
                        miRefresh.Visibility = Visibility.Hidden;

                        miPaste.Visibility = Visibility.Hidden;
                        miNewFolder.Visibility = Visibility.Hidden;
                        return;
                    }
                    // After the checks above, this condition comes down to whether listView has a
                    // context menu and whether the CloudFile has a child named "files".
                    if (this.listView.ContextMenu == null || this.miDownload.Visibility != Visibility.Visible || cloudFile == null || cloudFile.children == null || cloudFile.children.Count == 0 || cloudFile.children.Find(x => ((CloudFile)x).name == "files") == null)
                    {
                        miDelete.Visibility = Visibility.Hidden;
                        miRename.Visibility = Visibility.Hidden;
                        miDownload.IsEnabled = false;
                    }
                    else
                    {
                        miDelete.Visibility = Visibility.Visible;
                        miRename.Visibility = Visibility.Visible;
                        miDownload.IsEnabled = true;
                    }
                }
                else
                {
                    this.miDownload.Visibility = Visibility.Collapsed;
                    this.miUpload.Visibility = Visibility.Collapsed;
                    miCut.Visibility = Visibility.Collapsed;
                    miCopy.Visibility = Visibility.Collapsed;
                    this.miPaste.Visibility = Visibility.Collapsed;
                    miDelete.Visibility = Visibility.Collapsed;
                    miRename.Visibility = Visibility.Collapsed;
                    miNewFolder.Visibility = Visibility.Collapsed;
                }
            }
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            //注意：打开云端路径时，先判断是否已经根据GCDefaultFile文件进行云端文件的更新
            var listViewItem = new List<MyFileInfo>();
            listViewItem.Add((MyFileInfo)this.listView.SelectedItem);

            switch (((MenuItem)sender).Header as string)
            {
                case "上传":
                    break;
                case "下载":
                    break;
                case "剪切":
                    listViewItem = new List<MyFileInfo>();
                    foreach (var item in this.listView.SelectedItems)
                    {
                        listViewItem.Add((MyFileInfo)item);
                    }
                    GlobalVariableManager.CopyFiles.Clear();
                    break;
                case "复制":
                    listViewItem = new List<MyFileInfo>();
                    foreach (var item in this.listView.SelectedItems)
                    {
                        listViewItem.Add((MyFileInfo)item);
                    }
                    GlobalVariableManager.CopyFiles.Clear();
                    break;
                case "粘贴":
                    break;
                case "删除":
                    Delete();
                    break;
                case "重命名":
                    break;
                case "新建文件夹":
                    break;
                case "刷新":
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Escape anywhere in the window moves into the selected list item through EnterSubFolder;
        /// with no selection, Escape does nothing here.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                var item = this.listView.SelectedItem as MyFileInfo;
                if (item != null)
                    EnterSubFolder(item);
            }
        }

        //最近打开文件
        private void ListViewRecent_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Enables the bottom buttons, then looks under AppDataPath1\Recent for a folder named
            // like the selected entry. Inside its recentGc subfolder, each file's name without its
            // last extension is put into txtFileName, and with several files the last one listed
            // wins. For example, "road.gcl" shows as "road". A file name without a dot makes
            // Substring throw.
            if (this.listViewRecent.SelectedItem != null)
            {
                btnDelRecentFile.IsEnabled = true;
                btnOK_1.IsEnabled = true;
                btnOK.IsEnabled = true;
                btnCancel_1.IsEnabled = true;
                btnCancel.IsEnabled = true;
                DirectoryInfo dir = new DirectoryInfo(GlobalVariableManager.AppDataPath1 + @"Recent");
                foreach (DirectoryInfo item in dir.GetDirectories())
                {
                    if (item.Name.Equals(((MyFileInfo)listViewRecent.SelectedItem).Name))
                    {
                        foreach (DirectoryInfo dire in item.GetDirectories())
                        {
                            if (dire.Name.Equals("recentGc"))
                            {
                                foreach (FileInfo file in dire.GetFiles())
                                {
                                    string fileName = file.Name.Substring(0, file.Name.LastIndexOf('.'));
                                    txtFileName.Text = fileName;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                btnDelRecentFile.IsEnabled = false;
            }
        }

        private void BtnDelRecentFile_Click(object sender, RoutedEventArgs e)
        {
            // Removes the selected recent entry through DeleteRecentFile and reloads the list. The
            // Count check casts ItemsSource to List<MyFileInfo>, so InitRecentFiles must return
            // that type. An emptied list is hidden and the placeholder text is shown.
            var file = (MyFileInfo)listViewRecent.SelectedItem;
            if (file != null)
            {
                //删除 AppDate中必要的东西
                this.DeleteRecentFile(file);

                this.listViewRecent.ItemsSource = this.InitRecentFiles();
                if (((List<MyFileInfo>)listViewRecent.ItemsSource).Count == 0)
                {
                    listViewRecent.Visibility = Visibility.Hidden;
                    TextWait.Visibility = Visibility.Visible;
                }
            }
        }

        private void BtnClearRecentFile_Click(object sender, RoutedEventArgs e)
        {
            // Top-level files are deleted, then the whole Recent folder is deleted recursively and
            // created again empty, so nested project folders are removed too. The Recent folder
            // must exist, or GetFiles throws.
            this.listViewRecent.ItemsSource = null;
            foreach (string file in Directory.GetFiles(GlobalVariableManager.AppDataPath1 + "Recent", "*.*", SearchOption.TopDirectoryOnly).ToList().ToList())
            {
                File.Delete(file);
            }

            string path = GlobalVariableManager.AppDataPath1 + @"\Recent";
            DirectoryInfo dir = new DirectoryInfo(path);
            dir.Delete(true);
            Directory.CreateDirectory(path);

            listViewRecent.Visibility = Visibility.Hidden;
            TextWait.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// 返回按钮-独立操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOpenBack_Click(object sender, RoutedEventArgs e)
        {
            // Hands control to AddWorkBench with false; this handler sets no dialog result itself.
            AddWorkBench(false);
        }

        //最近打开项中双击数据
        private void ListViewRecent_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (this.listViewRecent.SelectedItem == null) return;
            // The selected item is passed as sender, which BtnOpenRecentFile_Click ignores; it
            // reads the selection again.
            this.BtnOpenRecentFile_Click((MyFileInfo)listViewRecent.SelectedItem, new RoutedEventArgs());
        }

        //打开
        private void BtnOpenRecentFile_Click(object sender, RoutedEventArgs e)
        {
            // Opens a local recent project. Its name goes to EnuSheBei.gcbs, and its Url with
            // every "gcData" removed goes to EnuSheBei.gcml, so "d:/work/gcData" becomes
            // "d:/work/". Cloud mode is switched off and EnuSheBei.ExAI is set to 1 before
            // OpenRecentProject runs.
            if (this.listViewRecent.SelectedItem == null) return;

            EnuSheBei.gcbs = ((MyFileInfo)listViewRecent.SelectedItem).Name;
            EnuSheBei.gcml = ((MyFileInfo)listViewRecent.SelectedItem).Url.Replace("gcData", "");
            this.IsCloud = false;
            EnuSheBei.ExAI = 1;
            OpenRecentProject((MyFileInfo)listViewRecent.SelectedItem);
        }

        /// <summary>
        /// Finds the subfolder of AppDataPath1\Recent whose name equals project.datafiles, then
        /// reads each file in its recentGc folder from start to end.
        /// </summary>
        private void OpenRecentProject(GcFile project)
        {
            DirectoryInfo dir = new DirectoryInfo(GlobalVariableManager.AppDataPath1 + @"Recent");
            foreach (DirectoryInfo item in dir.GetDirectories())
            {
                if (item.Name.Equals(project.datafiles))
                {
                    foreach (DirectoryInfo dire in item.GetDirectories())
                    {
                        if (dire.Name.Equals("recentGc"))
                        {
                            foreach (FileInfo file in dire.GetFiles())
                            {
                                FileStream fs = new FileStream(file.FullName, FileMode.Open);
                                BinaryReader br = new BinaryReader(fs);
                                int _readCount = 0;
                                int _readBufferSize = 1024;
                                long FileSize = br.BaseStream.Length;
                                if (fs.CanRead)
                                {
                                    // The file is read in 1024-byte steps for FileSize/1024
                                    // iterations. Each iteration consumes one block, and the
                                    // remainder is read after the loop.
                                    for (long i = 0; i < (FileSize / _readBufferSize); i++)
                                    {
                                        byte[] _fileBuffer = br.ReadBytes(_readBufferSize);
                                        _readCount += _fileBuffer.Length;
                                    }
                                    // For example, a 2500-byte file takes 2 full blocks (2048
                                    // bytes) in the loop, leaving 452 bytes for this last read. A
                                    // file of exactly 2048 bytes leaves 0.
                                    long? _lastbufferSize = FileSize - _readCount;
                                    byte[] _fileBuffer1 = br.ReadBytes(Convert.ToInt32(_lastbufferSize));
                                }
                                else
                                {
                                    return;
                                }
                                br.Close();
                                fs.Close();
                            }
                        }
                    }
                }
            }
        }

        #region 搜索框搜索功能后预览

        private void SearchBox_TextChangedSearch(object sender, TextChangedEventArgs e)
        {
            searchBox_TextChangedSearch();
        }

        private void SearchBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            searchBox_PreviewKeyDownSearch();
        }

        private void SearchBox_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            searchBox_PreviewKeyUpSearch();

        }

        private void SearchBox_MouseUp(object sender, MouseButtonEventArgs e)
        {
            searchBox_MouseUpSearch();
        }

        /// <summary>
        /// Switches to save mode if needed, then builds the search text from the name box. A local
        /// save searches for the trimmed name in quotes. Other types search for the name without
        /// its extension plus two numbered variants, so "road.dwg" gives “road” “road1” “road2”
        /// followed by a space.
        /// </summary>
        private void SearchFileName(object sender)
        {
            if (this.cmbSearch.SelectedIndex == 0)
            {
                cmbSearch.SelectedIndex = 1;
            }

            if (!string.IsNullOrEmpty(this.txtFileName.Text) && this.txtFileName.Text.Length > 0)
            {
                string filename;

                if (DialogType == EnumFlieDialogType.保存本地文件)
                {
                    filename = "“" + this.txtFileName.Text.Trim() + "”";
                }
                else
                {
                    filename = "“" + System.IO.Path.GetFileNameWithoutExtension(this.txtFileName.Text.Trim()) + "” “" + System.IO.Path.GetFileNameWithoutExtension(this.txtFileName.Text.Trim()) + "1” “" + System.IO.Path.GetFileNameWithoutExtension(this.txtFileName.Text.Trim()) + "2”";
                }
                this.searchBox.FindText = filename + " ";

                txtFileName_BeingEdited(false);
            }

            searchBox_ClickSearch();
        }


        /// <summary>
        /// Closes the dialog for one of four create or import actions, chosen by sender. Each
        /// action that closes sets NotSafeQuit first, so Window_Closing skips the release prompt.
        /// npNewJssh needs NewGCManagement.JZSProperty and then sets ExAI to 2, npNewDwgc sets ExAI
        /// to 3, npNewXm clears JZSFilePath, and npImportZb needs a non-empty ZJSFilePath.
        /// </summary>
        private void CreateGc_Click(object sender, RoutedEventArgs e)
        {
            if (sender == this.npNewJssh)
            {
                if (NewGCManagement.JZSProperty == null)
                {
                    return;
                }
                //关闭本窗体
                NotSafeQuit = true;
                this.Close();
                EnuSheBei.ExAI = 2;
                return;
            }

            if (sender == this.npNewDwgc)
            {
                //关闭本窗体
                NotSafeQuit = true;
                this.Close();

                EnuSheBei.ExAI = 3;

                return;
            }

            if (sender == this.npNewXm)
            {
                //修改默认值
                GlobalVariableManager.JZSFilePath = "";

                //关闭本窗体
                NotSafeQuit = true;
                this.Close();

                return;
            }


            if (sender == this.npImportZb)
            {
                if (NewGCManagement.ZJSFilePath == "")
                {
                    return;
                }

                //关闭本窗体
                NotSafeQuit = true;
                this.Close();
            }
        }

        #endregion

        /// <summary>
        /// Switches between open (index 0) and save (index 1) mode and, when listView already has
        /// items, reloads it for the current InitPath.
        /// </summary>
        private void CmbSearch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cmbSearch.SelectedIndex == 0)
            {
                this.btnOK.Content = "打开(_O)";

                // Without a breadcrumb location, open mode disables OK, Cancel and the cloud pane.
                // With a location they are enabled. Then, for 打开 and 另存为 while the list is
                // visible, a name that is not a folder path is cleared along with the selection.
                if (this.breadcrumb.SelectedItem == null)
                {
                    //未打开工程---禁止保存，当点击上一级或进入文件选择界面时
                    this.btnOK.IsEnabled = false;
                    this.btnCancel.IsEnabled = false;
                    this.npCloudDoc.IsEnabled = false;
                }
                else
                {
                    this.btnOK.IsEnabled = true;
                    this.btnCancel.IsEnabled = true;
                    this.npCloudDoc.IsEnabled = true;//工程已打开运用上一级按钮可运行

                    // Returning here when listView is not visible also skips the foreground reset
                    // and the list reload below.
                    if (!this.listView.IsVisible) return;
                    if (this.DialogType == EnumFlieDialogType.打开 || this.DialogType == EnumFlieDialogType.另存为)
                    {
                        if (!(this.txtFileName.Text.EndsWith(@"\") || this.txtFileName.Text.EndsWith(@"/")))
                        {
                            this.txtFileName.Text = "";
                        }
                        this.listView.SelectedItem = null;
                    }
                }

                txtFileName.Foreground = txtFileName.Foreground.IsSolidColorBrush().oldBrush;

                if (this.listView.ItemsSource != null)
                {
                    if (IsCloud == false)
                    {
                        // The list path is "c:" plus InitPath with slashes turned into
                        // backslashes, so "/proj/a" is loaded as "c:\proj\a". IsCloud picks
                        // InitDirectory or InitCloudFile.
                        this.listView.ItemsSource = this.InitDirectory(@"c:" + this.InitPath.Replace("/", "\\"));
                    }
                    else
                    {
                        this.listView.ItemsSource = this.InitCloudFile(@"c:" + this.InitPath.Replace("/", "\\"));
                    }
                }
            }
            else
            {
                //切换都保存状态时，还原当前操作并保存文件
                if (!this.btnOK.IsEnabled)
                {
                    // If OK is disabled on entering save mode, the location is reset first. 另存为
                    // returns the breadcrumb to its first fast item and rebuilds the view. Other
                    // types move InitPath to the resolved PlantFormZtb folder and call
                    // InitRecentFiles.
                    if (DialogType == EnumFlieDialogType.另存为)
                    {
                        this.breadcrumb.SelectedItem = this.GetFirstFastItem();
                        this.InitHomeData();
                    }
                    else
                    {
                        this.InitPath = this.GetDirectory(GlobalVariableManager.PlantFormZtb);
                        this.InitRecentFiles();
                    }

                }

                this.btnOK.IsEnabled = true;
                btnOK_1.Content = "保存(_S)";

                txtTip.Text = "请选择保存文件的位置";
                txtFileName.Foreground = System.Windows.Media.Brushes.Black;

                if (this.listView.ItemsSource != null)
                {
                    if (IsCloud == false)
                    {
                        this.listView.ItemsSource = this.InitDirectory(@"c:" + this.InitPath.Replace("/", "\\"));
                    }
                    else
                    {
                        this.listView.ItemsSource = this.InitCloudFile(@"c:" + this.InitPath.Replace("/", "\\"));
                    }
                }
            }
        }

        /// <summary>
        /// 列表标头单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewHeader_Click(object sender, RoutedEventArgs e)
        {
            //查询数据
            this.FindView(((GridViewColumnHeader)sender).Name);
        }

        /// <summary>
        /// 窗体关闭时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Closes without a prompt when NotSafeQuit is set. Otherwise the user is asked to
            // confirm releasing the project data, and both answers lead to the same steps. The
            // project is saved through SaveMainWindow when isModify is set, and MainWindow's state
            // becomes 已完成. The close itself is never cancelled here.
            if (NotSafeQuit)
            {
                return;
            }

            //进行文件快照/打开状态取消（释放）
            MethodExtension.EpMessageBox.ShowDialog("确认释放当前工程数据？", "工程修改确认", MethodExtension.EpMessageBox.MessageBoxButtons.OKCancel, MethodExtension.EpMessageBox.MessageBoxIcon.Question, ret =>
            {
                if (ret == System.Windows.Forms.DialogResult.OK)
                {
                    //保存工程
                    if (GlobalInfo.Current.isModify)
                    {
                        GlobalInfo.Current.SaveMainWindow();
                    }

                    //恢复窗体
                    MainWindow.Current.MyWindowState = EnumWindowStauts.已完成;
                }
                else
                {
                    //保存工程
                    if (GlobalInfo.Current.isModify)
                    {
                        GlobalInfo.Current.SaveMainWindow();
                    }
                    //恢复窗体
                    MainWindow.Current.MyWindowState = EnumWindowStauts.已完成;
                }
            });
        }
    }
}
