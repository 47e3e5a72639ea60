// Own code written for the build: the members of the file dialog window (AlvorioOpenFileDialog.xaml.cs) that its
// code-behind calls and the first commit does not hold, written from those callers: listing a folder (filtered by
// the chosen file type), the recent projects kept under the program's "Recent" folder, paths in the breadcrumb's
// form ("c:" + path, with '&', '(' and ')' escaped), sorting by a column, searching, and the new-folder merge.
// Cloud listing and download go through the cloud disk's stand-in (CloudDataHelper, CloudUtil): nothing is there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using static Alvorio.WPF.ZaoJia.Common.MethodExtension;

namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
    public partial class AlvorioOpenFileDialog
    {
        private string _sortColumn;
        private bool _sortDescending;

        /// <summary>A file of a project's "files" folder: its name without extension, its type ("*.ext") and path.</summary>
        public class DialogFile
        {
            public string FileName { get; set; }
            public string FileFormat { get; set; }
            public string FilePath { get; set; }
        }

        /// <summary>A path in the breadcrumb's form made real: escapes undone, the "c:" root prefix dropped.</summary>
        public string GetRealPath(string path)
        {
            if (string.IsNullOrEmpty(path)) return "";
            string real = path.Replace("%26", "&").Replace("%28", "(").Replace("%29", ")");
            if (real.StartsWith("c:", StringComparison.OrdinalIgnoreCase) && real.Length > 2)
            {
                string rest = real.Substring(2);
                if (rest.Length > 1 && rest[1] == ':' || rest.StartsWith("/") && !rest.StartsWith("//"))
                    real = rest;
            }
            return real;
        }

        /// <summary>The folder a path names: the path itself when it is a folder, else the folder holding it
        /// ("." for a bare name, "" for none).</summary>
        public string GetDirectory(string path)
        {
            string real = GetRealPath(path);
            if (string.IsNullOrEmpty(real)) return "";
            if (Directory.Exists(real)) return real;
            string dir = Path.GetDirectoryName(real.TrimEnd('/', '\\'));
            if (dir == null) return "";
            return dir.Length == 0 ? "." : dir;
        }

        /// <summary>The folders and files of a folder, folders first; files only of the chosen type.</summary>
        public List<MyFileInfo> InitDirectory(string url)
        {
            var list = new List<MyFileInfo>();
            string path = GetRealPath(url);
            if (!Directory.Exists(path)) return list;
            var patterns = (cmbFileName.SelectedValue as string ?? "*.*").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                var dir = new DirectoryInfo(path);
                foreach (var sub in dir.GetDirectories())
                    list.Add(new MyFileInfo(sub) { DateModified = sub.LastWriteTime });
                foreach (var file in dir.GetFiles())
                {
                    if (patterns.Length == 0 || patterns.Contains("*.*") ||
                        patterns.Any(p => string.Equals("*" + file.Extension, p, StringComparison.OrdinalIgnoreCase)))
                        list.Add(new MyFileInfo(file) { DateModified = file.LastWriteTime });
                }
            }
            catch (UnauthorizedAccessException) { }
            catch (IOException) { }
            return list;
        }

        /// <summary>The entries of a cloud folder.</summary>
        public List<MyFileInfo> InitCloudFile(string path)
        {
            return CloudDataHelper.GetCloudFileChildren(new MyFileInfo(path, null)).ToList();
        }

        /// <summary>Shows the folder InitPath names in the explorer list.</summary>
        public void InitHomeData()
        {
            gridRecentFile.Visibility = Visibility.Hidden;
            gridFileExplor.Visibility = Visibility.Visible;
            listView.ItemsSource = IsCloud ? InitCloudFile(InitPath) : InitDirectory(InitPath);
        }

        /// <summary>Downloads a cloud file into a local folder (the cloud's local folder by default).</summary>
        public bool DownloadData(string name, string serverPath, string localFolder = null)
        {
            string folder = localFolder ?? GlobalVariableManager.CloudZtb;
            return CloudUtil.DownloadFile(serverPath, Path.Combine(folder, name));
        }

        private string RecentFolder
        {
            get { return GlobalVariableManager.AppDataPath1 + "Recent"; }
        }

        /// <summary>The recent projects: one folder each under "Recent", its project file in "recentGc".</summary>
        public List<MyFileInfo> InitRecentFiles()
        {
            var list = new List<MyFileInfo>();
            if (!Directory.Exists(RecentFolder)) return list;
            foreach (var dir in new DirectoryInfo(RecentFolder).GetDirectories())
            {
                var recentGc = new DirectoryInfo(Path.Combine(dir.FullName, "recentGc"));
                var file = recentGc.Exists ? recentGc.GetFiles().FirstOrDefault() : null;
                list.Add(new MyDirectoryInfo(dir.FullName)
                {
                    DateModified = dir.LastWriteTime,
                    GcFile = new GcFile { Name = dir.Name, Location = file?.FullName, datafiles = dir.Name },
                });
            }
            return list.OrderByDescending(f => f.DateModified).ToList();
        }

        /// <summary>Takes a project off the recent list (its folder under "Recent").</summary>
        public void DeleteRecentFile(MyFileInfo file)
        {
            string path = Path.Combine(RecentFolder, file.Name);
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }

        /// <summary>The breadcrumb's first quick-access entry (the computer).</summary>
        public object GetFirstFastItem()
        {
            return breadcrumb.FastAccessList.FirstOrDefault();
        }

        /// <summary>Sorts the list by the clicked column (name, date or type); a second click reverses it.</summary>
        public void FindView(string column)
        {
            var items = listView.ItemsSource as List<MyFileInfo>;
            if (items == null) return;
            _sortDescending = column == _sortColumn && !_sortDescending;
            _sortColumn = column;
            Func<MyFileInfo, object> key;
            if ((column ?? "").IndexOf("Date", StringComparison.OrdinalIgnoreCase) >= 0) key = f => f.DateModified;
            else if ((column ?? "").IndexOf("Type", StringComparison.OrdinalIgnoreCase) >= 0) key = f => f.Type;
            else key = f => f.Name;
            var sorted = (_sortDescending ? items.OrderByDescending(key) : items.OrderBy(key)).ToList();
            listView.ItemsSource = sorted;
        }

        /// <summary>The files of a project folder's "files" folder.</summary>
        public DialogFile[] GetFiles(string path)
        {
            string folder = Path.Combine(path, "files");
            if (!Directory.Exists(folder)) return new DialogFile[0];
            return new DirectoryInfo(folder).GetFiles().Select(f => new DialogFile
            {
                FileName = Path.GetFileNameWithoutExtension(f.Name),
                FileFormat = "*" + f.Extension,
                FilePath = f.FullName,
            }).ToArray();
        }

        /// <summary>Folds the new folder (named in the name box) into the existing entry at index with that name.</summary>
        public void MergeFolder(int index, string oldName)
        {
            string parent = (string)imgNewFolder.Tag ?? InitPath;
            string from = Path.Combine(parent, txtFileName.Text);
            string to = Path.Combine(parent, oldName);
            if (Directory.Exists(from))
            {
                Directory.CreateDirectory(to);
                foreach (var file in Directory.GetFiles(from))
                    File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
                foreach (var dir in Directory.GetDirectories(from))
                {
                    string target = Path.Combine(to, Path.GetFileName(dir));
                    if (!Directory.Exists(target)) Directory.Move(dir, target);
                }
                Directory.Delete(from, true);
            }
            txtFileName.Text = oldName;
            var items = listView.ItemsSource as List<MyFileInfo>;
            if (items != null && index >= 0 && index < items.Count)
                listView.SelectedItem = items[index];
        }

        /// <summary>Marks the name box as being edited (editable, focused, its text selected) or done.</summary>
        private void txtFileName_BeingEdited(bool beingEdited = true, bool focus = true)
        {
            txtFileName.IsReadOnly = !beingEdited;
            if (focus)
            {
                txtFileName.Focus();
                txtFileName.SelectAll();
            }
        }

        private void SetFocusAndRestoreDefaultCursor()
        {
            Mouse.OverrideCursor = null;
            txtFileName.Focus();
        }

        /// <summary>Lists the entries of the current folder whose name holds the search text (all with no text).</summary>
        private void SearchCurrentFolder()
        {
            string text = (searchBox.Text ?? "").Trim().Trim('“', '”');
            var all = IsCloud ? InitCloudFile(InitPath) : InitDirectory(InitPath);
            listView.ItemsSource = text.Length == 0 ? all
                : all.Where(f => (f.Name ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
        }

        private void searchBox_TextChangedSearch()
        {
            SearchCurrentFolder();
        }

        private void searchBox_PreviewKeyDownSearch()
        {
        }

        private void searchBox_PreviewKeyUpSearch()
        {
        }

        private void searchBox_MouseUpSearch()
        {
        }

        private void searchBox_ClickSearch()
        {
            SearchCurrentFolder();
        }
    }
}
