/*
 * Shows one directory at a time as two grouped lists, its non-hidden subdirectories and its files,
 * with back, forward, up and refresh buttons and a popup menu on each row. SelPath is the current
 * directory, lstHis holds visited paths tagged with a SortIndex, and HandleIndex is the SortIndex
 * of the current entry. Going to a new folder drops entries above HandleIndex and appends one at
 * HandleIndex + 1, while back and forward only move HandleIndex. Every move ends in
 * BindFolderInfo, which rebuilds the list and calls ShowHisButton. lstHis is created in the Load
 * handler, so the rebinding methods need Load to have run first.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex;
using TalreNex.Controls;
using TalreNex.Entities;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Profile;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using l2vD8Fitdl8qSVEp19;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 文件夹管理工具
    /// </summary>
    public class FolderManage : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// Current directory. It is set by the constructor, breadcrumb clicks, folder rows, history
        /// moves and the up button, and BindFolderInfo always lists this path.
        /// </summary>
        private string SelPath;
        /// <summary>
        /// Navigation history. It stays null until FolderManage_Load, and its SortIndex values stay
        /// unique because entries above HandleIndex are removed before a new one is appended.
        /// </summary>
        private List<HandleHistory> lstHis;
        /// <summary>
        /// SortIndex of the entry being shown. The int default of 0 matches the SortIndex of the
        /// first entry added in the Load handler.
        /// </summary>
        private int HandleIndex;
		/// <summary>
		/// Owner window for the message boxes; the hosting code assigns it.
		/// </summary>
		public Form baseForm;

		/// <summary>
		/// Backing delegate for LoadCommonList, raised with null sender and args after a row is
		/// added to the common history.
		/// </summary>
		private EventHandler LoadCommonListEvent;
		public event EventHandler LoadCommonList
		{
			// Lock-free subscribe: it combines the handler into a snapshot and lets
			// CompareExchange swap it in only if the field still holds that snapshot, retrying
			// otherwise so a concurrent add or remove is not lost.
			add
			{
				EventHandler eventHandler = LoadCommonListEvent;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref LoadCommonListEvent, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			// Same retry loop as add, using Delegate.Remove on the snapshot.
			remove
			{
				EventHandler eventHandler = LoadCommonListEvent;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref LoadCommonListEvent, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

        private IContainer components;
        private DSkinPanel pnlControl;
        private DSkinPictureBox picLeft;
        private DSkinPictureBox picUp;
        private DSkinPictureBox picRight;
        private DSkinListBox lstFile;
        private ctrFolderPath ctrSelPath;
        private DSkinPictureBox picRefresh;
        private ControlHost controlHost1;

		/// <summary>
		/// SelPath must be set before the breadcrumb shows it; the history list is only seeded
		/// later, in the Load handler.
		/// </summary>
		public FolderManage(string DirPath)
        {
            SelPath = DirPath;
            InitializeComponent();
            ctrSelPath.ShowPath = SelPath;
            ctrSelPath.RefreshPath += RefreshPath;
        }

        /// <summary>
        /// The breadcrumb or a folder row passes a DuiBaseControl whose Tag holds the target path.
        /// With entries 0, 1, 2 and HandleIndex 1 after one Back, entry 2 is removed and the new
        /// path is added as 2. As in a browser, the forward history is discarded.
        /// </summary>
        private void RefreshPath(object sender, EventArgs e)
        {
           SelPath = ((DuiBaseControl)sender).Tag.ToString();
            ctrSelPath.ShowPath = SelPath;
            lstHis.RemoveAll((HandleHistory p) => p.SortIndex > HandleIndex);
            HandleHistory dcwm = new HandleHistory();
            dcwm.Path = SelPath;
            dcwm.SortIndex = ++HandleIndex;
            lstHis.Add(dcwm);
            BindFolderInfo();
        }

        /// <summary>
        /// The scroll bar is styled before the first bind, and the starting folder is seeded as
        /// SortIndex 0 so Back has a floor.
        /// </summary>
        private void FolderManage_Load(object sender, EventArgs e)
        {
            SetScrollBar();
            lstHis = new List<HandleHistory>();
            HandleHistory dcwm = new HandleHistory();
            dcwm.Path = SelPath;
            dcwm.SortIndex = 0;
            lstHis.Add(dcwm);
            BindFolderInfo();
        }
        /// <summary>
        /// 绑定文件信息
        /// </summary>
        public void BindFolderInfo()
        {
            string[] dirStrs;
            string[] fileStrs;
            // If either enumeration throws an IO or access error, the previous listing stays on
            // screen, the arrows are still updated and the message is shown. Callers have already
            // changed SelPath and the history by then.
            try
            {
                // A fixed suffix is appended to SelPath, and a fixed pattern filters only the
                // top-level subdirectories; the files are listed unfiltered.
                dirStrs = Directory.GetDirectories(SelPath + mEqmoE9UxRmX9ogcto.qZdWvqGMnV(568), mEqmoE9UxRmX9ogcto.qZdWvqGMnV(14754), SearchOption.TopDirectoryOnly);
                fileStrs = Directory.GetFiles(SelPath);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                ShowHisButton();
                MsgBox.ShowInformation(ex.Message, baseForm);
                return;
            }
            List<HistroyViewFileInfo> fileInfos = new List<HistroyViewFileInfo>();
            // Both the hosted controls and the items are cleared so that groups from the previous
            // folder do not remain.
            lstFile.Controls.Clear();
            lstFile.Items.Clear();

            // A group is added whenever any subdirectory exists, even if all of them are hidden
            // and its list ends up empty.
            if (dirStrs.Length > 0)
            {
                foreach (string item in dirStrs)
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(item);
                    // FileInfo is used here only to read the directory's attributes. The hidden
                    // filter applies only to folders; hidden files are still listed.
                    FileInfo fdjf = new FileInfo(item);
                    if ((fdjf.Attributes & FileAttributes.Hidden)
                    != FileAttributes.Hidden)
                    {
                        HistroyViewFileInfo histroyViewFileInfo = new HistroyViewFileInfo();
                        histroyViewFileInfo.FileName = dirInfo.Name;
                        histroyViewFileInfo.FilePath = dirInfo.FullName;
                        histroyViewFileInfo.FileSize = "";
                        histroyViewFileInfo.FileLastOpenTime = dirInfo.LastWriteTime.ToString(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38318));
                        fileInfos.Add(histroyViewFileInfo);
                    }
                }
                // The rows are sorted by the formatted date text, not by DateTime. The order is
                // chronological only when that format puts the largest units first.
                FileHistoryList commondoclist = new FileHistoryList(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(39242), fileInfos.OrderByDescending(s => s.FileLastOpenTime).ToList(), lstFile.Width);
                // Only the folder group navigates on a row click; file rows react only through
                // their menu button.
                commondoclist.PanBaseClick += OpenFolder;
                commondoclist.BtnMenuClick += AccFolder_BtnMenuClick;
                commondoclist.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
                // The group Tag is the same string that MenuFolder_MouseClick passes to
                // InsertCommonHistory.
                commondoclist.Tag = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38612);
                lstFile.Items.Add(commondoclist);
            }

            // A fresh list is used so the file group does not share rows with the folder group.
            fileInfos = new List<HistroyViewFileInfo>();
            if (fileStrs.Length > 0)
            {
                foreach (string item in fileStrs)
                {
                    FileInfo fileinfo = new FileInfo(item);
                    HistroyViewFileInfo histroyViewFileInfo = new HistroyViewFileInfo();
                    histroyViewFileInfo.FileName = fileinfo.Name;
                    histroyViewFileInfo.FilePath = fileinfo.FullName;
                    // Only files get a size text; folder rows keep an empty size.
                    histroyViewFileInfo.FileSize = FileOpi.getFileSizeStr(fileinfo.Length);
                    histroyViewFileInfo.FileLastOpenTime = fileinfo.LastWriteTime.ToString(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38318));
                    fileInfos.Add(histroyViewFileInfo);
                }
                FileHistoryList commondoclist = new FileHistoryList(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89494), fileInfos.OrderByDescending(s => s.FileLastOpenTime).ToList(), lstFile.Width);
                commondoclist.Dock = DockStyle.Top;
                commondoclist.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
                commondoclist.BtnMenuClick += AccFile_BtnMenuClick;
                commondoclist.Tag = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38540);
                lstFile.Items.Add(commondoclist);
            }

            ShowHisButton();
            // Pending window messages are processed before the host repaints, so the newly added
            // groups are laid out first.
            Application.DoEvents();
            controlHost1.Refresh();
        }

        /// <summary>
        /// Builds a three-entry menu and copies the clicked row's Tag, its path, onto the menu. The
        /// menu opens 10px below and 140px left of the row, but near the bottom it flips upward.
        /// For example, with Y = 900 and a working height of 1040, 910 &gt; 840, so y becomes 850.
        /// </summary>
        private void AccFolder_BtnMenuClick(object sender, EventArgs e)
        {
            DuiBaseControl panBase = sender as DuiBaseControl;
            List<string> listOperMenu = new List<string>();
            listOperMenu.Add(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38240));
            listOperMenu.Add(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89502));
            listOperMenu.Add(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38866));
            Point point = ComFunction.LocationOnClient(panBase);
            MenuDropList menudroplist = new MenuDropList();
            menudroplist.Tag = panBase.Tag;
            int y = point.Y + 10;
            Rectangle workingArea = Screen.GetWorkingArea(this);
            if (y > workingArea.Height - 200)
            {
                y = point.Y - 50;
            }
            menudroplist.location = new Point(point.X - 140, y);
            menudroplist.mouseClick += MenuFolder_MouseClick;
            menudroplist.menuItems = listOperMenu;
            menudroplist.Show();
        }
        /// <summary>
        /// Same menu text and placement as the folder menu, but clicks go to MenuFile_MouseClick.
        /// </summary>
        private void AccFile_BtnMenuClick(object sender, EventArgs e)
        {
            DuiBaseControl panBase = sender as DuiBaseControl;
            List<string> listOperMenu = new List<string>();
            listOperMenu.Add(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38240));
            listOperMenu.Add(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89502));
            listOperMenu.Add(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38866));
            Point point = ComFunction.LocationOnClient(panBase);
            MenuDropList menudroplist = new MenuDropList();
            menudroplist.Tag = panBase.Tag;
            int y = point.Y + 10;
            Rectangle workingArea = Screen.GetWorkingArea(this);
            if (y > workingArea.Height - 200)
            {
                y = point.Y - 50;
            }
            menudroplist.location = new Point(point.X - 140, y);
            menudroplist.mouseClick += MenuFile_MouseClick;
            menudroplist.menuItems = listOperMenu;
            menudroplist.Show();
        }

        private void MenuFolder_MouseClick(object sender, EventArgs e)
        {
            // The path is read two parents above the clicked button, and the button's Name is
            // compared with the same strings used to build the menu.
            Control tempBtn = sender as DSkinButton;
            string path = tempBtn.Parent.Parent.Tag.ToString();
            string title = tempBtn.Name;
            if (title == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38866))
            {
                if (Directory.Exists(path))
                {
                    // Starts an external process with the folder path as its argument.
                    Process.Start(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7342), path);
                }
                else
                {
                    // BeginInvoke shows the message after this handler returns. ShowMsg then
                    // rebinds, so a folder that has vanished drops out of the list.
                    BeginInvoke(new ShowMsgDel(ShowMsg), new object[] { mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89514) });
                }
            }
            else if (title == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89502))
            {
                if (Directory.Exists(path))
                {
                    // Same launch as the first entry, but with the folder's parent directory.
                    Process.Start(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7342), Directory.GetParent(path).FullName);
                }
                else
                {
                    BeginInvoke(new ShowMsgDel(ShowMsg), new object[] { mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89514) });
                }
            }
            else if (title == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38240))
            {
                // Records the folder in the common history under the folder-group tag, then tells
                // subscribers to reload.
                new ProHistory().InsertCommonHistory(path, mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38612));
                LoadCommonListEvent?.Invoke(null, null);
            }
        }

        /// <summary>
        /// Signature used to post ShowMsg through BeginInvoke.
        /// </summary>
        private delegate void ShowMsgDel(string msg);

        private void ShowMsg(string msg)
        {
            MsgBox.ShowInformation(msg, baseForm);
            BindFolderInfo();
        }

        /// <summary>
        /// Handles the same three entries as MenuFolder_MouseClick, but for files.
        /// </summary>
        private void MenuFile_MouseClick(object sender, EventArgs e)
        {
            Control tempBtn = sender as DSkinButton;
            string path = tempBtn.Parent.Parent.Tag.ToString();
            string title = tempBtn.Name;
            if (title == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38866))
            {
                if (File.Exists(path))
                {
                    // Files with one particular extension are handed to OpenEtbpFile subscribers,
                    // with the path as sender, instead of being started through the shell.
                    if (path.EndsWith(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89530)))
                    {
                        OpenEtbpFileEvent?.Invoke(path, null);
                    }
                    else
                    {
                        Process.Start(path);
                    }
                }
                else
                {
                    BeginInvoke(new ShowMsgDel(ShowMsg), new object[] { mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38524) });
                }
            }
            else if (title == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89502))
            {
                if (File.Exists(path))
                {
                    // Runs an external command whose argument is a fixed prefix followed by the
                    // file path.
                    ComFunction.CallAppExRun(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(27510), mEqmoE9UxRmX9ogcto.qZdWvqGMnV(37328) + path, true);
                }
                else
                {
                    BeginInvoke(new ShowMsgDel(ShowMsg), new object[] { mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89514) });
                }
            }
            else if (title == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38240))
            {
                // Same as the folder branch, but the file-group tag is recorded.
                new ProHistory().InsertCommonHistory(path, mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38540));
                LoadCommonListEvent?.Invoke(null, null);
            }
        }

        private void OpenFolder(object sender, EventArgs e)
        {
            // RefreshPath does not rebuild the breadcrumb segments, so BindPath is called here
            // afterwards.
            RefreshPath(sender, e);
            ctrSelPath.BindPath();
        }

        private void PicLeft_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    // Picks the entry with the largest SortIndex below the current one. With
                    // entries 0, 1, 2 and HandleIndex 2 it moves to 1. No entry is removed, so
                    // Forward can return. If no earlier entry exists, First throws and the catch
                    // runs instead.
                    HandleHistory currenthis = lstHis.FindAll(p => p.SortIndex < HandleIndex).OrderByDescending(p => p.SortIndex).First();
                    HandleIndex = currenthis.SortIndex;
                    ctrSelPath.ShowPath = SelPath = currenthis.Path;
                    ctrSelPath.BindPath();
                    BindFolderInfo();
                }
                catch
                {
                    picRight.Enabled = false;
                    picRight.Image = Resources.Arrow_Right_0;
                }
            }
        }

        private void PicUp_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The button is enabled only when SelPath has more than one segment, so a parent
                // is expected to exist here.
                string thepath = Directory.GetParent(SelPath).FullName;
                // For a parent such as a drive root, which has one segment, the same fixed text
                // that BindFolderInfo appends to SelPath is stripped. This way it is not doubled
                // on the next listing.
                if (thepath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries).Length <= 1)
                {
                    thepath = thepath.Replace(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(568), "");
                }

                // Going up counts as a new navigation: forward entries are dropped and the parent
                // is appended at HandleIndex + 1.
                lstHis.RemoveAll((HandleHistory p) => p.SortIndex > HandleIndex);
                ctrSelPath.ShowPath = SelPath = thepath;
                HandleHistory dcwm = new HandleHistory();
                dcwm.Path = SelPath;
                dcwm.SortIndex = ++HandleIndex;
                lstHis.Add(dcwm);

                ctrSelPath.BindPath();
                BindFolderInfo();

            }
        }

        /// <summary>
        /// 根据历史记录显示按钮
        /// </summary>
        private void ShowHisButton()
        {
            // Each arrow's image, cursor and enabled state follow these counts. With SelPath
            // "C:\Data\Docs", upCount is 3, so Up is enabled; with "C:" it is 1, so Up is
            // disabled.
            int pre = lstHis.FindAll(p => p.SortIndex < HandleIndex).Count;
            int next = lstHis.FindAll(p => p.SortIndex > HandleIndex).Count;
            int upCount = SelPath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries).Length;
            picLeft.Image = pre > 0 ? Resources.Arrow_Left : Resources.Arrow_Left_0;
            picRight.Image = next > 0 ? Resources.Arrow_Right : Resources.Arrow_Right_0;
            picUp.Image = upCount > 1 ? Resources.Arrow_Up : Resources.Arrow_Up_0;

            picLeft.Cursor = pre > 0 ? Cursors.Hand : Cursors.No;
            picRight.Cursor = next > 0 ? Cursors.Hand : Cursors.No;
            picUp.Cursor = upCount > 1 ? Cursors.Hand : Cursors.No;

            picLeft.Enabled = pre > 0;
            picRight.Enabled = next > 0;
            picUp.Enabled = upCount > 1;

            // The refresh icon is reassigned on every bind because the designer leaves it null.
            picRefresh.Image = Resources.refresh;
        }

        private void PicRight_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {

                    // Picks the entry with the smallest SortIndex above the current one, the
                    // mirror of Back. First throws when there is none.
                    HandleHistory currenthis = lstHis.FindAll(p => p.SortIndex > HandleIndex).OrderBy(p => p.SortIndex).First();
                    HandleIndex = currenthis.SortIndex;
                    ctrSelPath.ShowPath = SelPath = currenthis.Path;
                    ctrSelPath.BindPath();
                    BindFolderInfo();
                }
                catch
                {
                    picRight.Enabled = false;
                    picRight.Image = Resources.Arrow_Right_0;
                }
            }
        }

        /// <summary>
        /// Groups are sized to the list width when they are built, so each one is widened again
        /// here. Every item is assumed to be a DuiBaseControl.
        /// </summary>
        private void FolderManage_SizeChanged(object sender, EventArgs e)
        {
            foreach (DuiBaseControl item in lstFile.Items)
            {
                item.Width = lstFile.Width;
            }
        }

        /// <summary>
        /// 刷新控件
        /// </summary>
        public void RefreshFolder()
        {
            BindFolderInfo();
        }

        private void PicRefresh_MouseClick(object sender, MouseEventArgs e)
        {
            BindFolderInfo();
        }

        /// <summary>
        /// 设置滚动条
        /// </summary>
        private void SetScrollBar()
        {
            lstFile.InnerScrollBar.Fillet = true;
            lstFile.InnerScrollBar.Width = 10;
            lstFile.InnerScrollBar.ArrowScrollBarGap = 3;
            lstFile.InnerScrollBar.ShowArrow = false;
            lstFile.InnerScrollBar.BackColor = Color.Transparent;
            lstFile.InnerScrollBar.Margin = new Padding(2, 2, 2, 2);
            lstFile.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
            lstFile.InnerScrollBar.ScrollBarHoverColor = Color.FromArgb(13, 94, 250);
            lstFile.InnerScrollBar.ScrollBarPressColor = Color.FromArgb(13, 94, 250);
        }

        /// <summary>
        /// 资源清理
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FolderManage));
            pnlControl = new DSkinPanel();
            picRefresh = new DSkinPictureBox();
            ctrSelPath = new ctrFolderPath();
            picUp = new DSkinPictureBox();
            picRight = new DSkinPictureBox();
            picLeft = new DSkinPictureBox();
            lstFile = new DSkinListBox();
            controlHost1 = new ControlHost();
            pnlControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lstFile).BeginInit();
            controlHost1.SuspendLayout();
            SuspendLayout();
            // 
            // pnlControl
            // 
            pnlControl.BackColor = Color.Transparent;
            pnlControl.Controls.Add(picRefresh);
            pnlControl.Controls.Add(ctrSelPath);
            pnlControl.Controls.Add(picUp);
            pnlControl.Controls.Add(picRight);
            pnlControl.Controls.Add(picLeft);
            pnlControl.Dock = DockStyle.Top;
            pnlControl.Location = new Point(0, 0);
            pnlControl.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89544);
            pnlControl.RightBottom = (Image)resources.GetObject(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89568));
            pnlControl.Size = new Size(875, 41);
            pnlControl.TabIndex = 0;
            pnlControl.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(462);
            // 
            // picRefresh
            // 
            picRefresh.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            picRefresh.Image = null;
            picRefresh.Images = null;
            picRefresh.Location = new Point(849, 11);
            picRefresh.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89616);
            picRefresh.Size = new Size(18, 18);
            picRefresh.TabIndex = 2;
            picRefresh.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5156);
            picRefresh.MouseClick += PicRefresh_MouseClick;
            // 
            // ctrSelPath
            // 
            ctrSelPath.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            ctrSelPath.BackColor = Color.Transparent;
            ctrSelPath.BitmapCache = false;
            ctrSelPath.DuiBackgroundRender.BorderColor = Color.FromArgb(217, 217, 217);
            ctrSelPath.DuiBackgroundRender.Radius = 4;
            ctrSelPath.DuiBackgroundRender.RenderBorders = true;
            ctrSelPath.Location = new Point(109, 6);
            ctrSelPath.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89640);
            ctrSelPath.RightBottom = (Image)resources.GetObject(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89664));
            ctrSelPath.Size = new Size(734, 29);
            ctrSelPath.TabIndex = 1;
            // 
            // picUp
            // 
            picUp.Image = null;
            picUp.Images = null;
            picUp.Location = new Point(71, 11);
            picUp.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(63690);
            picUp.Size = new Size(18, 18);
            picUp.TabIndex = 0;
            picUp.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5156);
            picUp.MouseClick += PicUp_MouseClick;
            // 
            // picRight
            // 
            picRight.Image = null;
            picRight.Images = null;
            picRight.Location = new Point(42, 11);
            picRight.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89712);
            picRight.Size = new Size(18, 18);
            picRight.TabIndex = 0;
            picRight.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5156);
            picRight.MouseClick += PicRight_MouseClick;
            // 
            // picLeft
            // 
            picLeft.Image = null;
            picLeft.Images = null;
            picLeft.Location = new Point(14, 11);
            picLeft.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89732);
            picLeft.Size = new Size(18, 18);
            picLeft.TabIndex = 0;
            picLeft.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5156);
            picLeft.MouseClick += PicLeft_MouseClick;
            // 
            // lstFile
            // 
            lstFile.BackColor = Color.Transparent;
            lstFile.Dock = DockStyle.Fill;
            lstFile.Location = new Point(0, 0);
            lstFile.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89750);
            lstFile.ScrollBarWidth = 12;
            lstFile.Size = new Size(875, 579);
            lstFile.TabIndex = 1;
            lstFile.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89768);
            lstFile.Value = 0D;
            // 
            // controlHost1
            // 
            controlHost1.BackColor = Color.White;
            controlHost1.Controls.Add(lstFile);
            controlHost1.Dock = DockStyle.Fill;
            controlHost1.Location = new Point(0, 41);
            controlHost1.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(26592);
            controlHost1.Size = new Size(875, 579);
            controlHost1.TabIndex = 2;
            controlHost1.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(26592);
            controlHost1.TransparencyKey = Color.Empty;
            // 
            // FolderManage
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(controlHost1);
            Controls.Add(pnlControl);
            Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89798);
            Size = new Size(875, 620);
            Load += FolderManage_Load;
            SizeChanged += FolderManage_SizeChanged;
            pnlControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)lstFile).EndInit();
            controlHost1.ResumeLayout(false);
            ResumeLayout(false);

        }

        // 事件，获取选中文件路径
        private EventHandler OpenEtbpFileEvent;
        /// <summary>
        /// Raised by MenuFile_MouseClick with the file path as sender and null args, using the same
        /// lock-free add and remove loop as LoadCommonList.
        /// </summary>
        public event EventHandler OpenEtbpFile
		{
			add
			{
				EventHandler eventHandler = OpenEtbpFileEvent;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)System.Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref OpenEtbpFileEvent, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = OpenEtbpFileEvent;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)System.Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref OpenEtbpFileEvent, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		/// <summary>
		/// One visited folder. SortIndex orders entries for Back and Forward, and entries above
		/// HandleIndex are the ones Forward can reach.
		/// </summary>
		private class HandleHistory
        {
            public string Path { get; set; }
            public int SortIndex { get; set; }
        }
    }
}
