/*
 * Lists recently opened files from FileViewHistory, newest first, and lets the user open one by
 * clicking it or through the select button. Each item also has a menu to open the file, show it in
 * Explorer or remove it from history. Load looks up an area-specific FileViewHelper and creates
 * the history store, so the handlers need Load to have run first. Every action that can change the
 * history calls LoadHomeInfo, which rebuilds the whole list. Search hides items that don't match
 * and shows the empty panel when none are left.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Profile;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.Pro.Component.FileView
{
    /// <summary>
    /// 非首页显示的文件浏览区
    /// </summary>
    public partial class FileViewHistoryControl : DSkinUserControl
    {
        private EpHomeBase homeBase;
        private FileViewHelper fileViewHelper;
        private FileViewHistory fileViewHistory;
        public FileViewHistoryControl()
        {
            InitializeComponent();
        }

        public EpHomeBase frmHomeBase { get => homeBase; set => homeBase = value; }

        private void FileViewControl_Load(object sender, EventArgs e)
        {
            // The helper type name is built as "FileView." + SoftWareArea + "Helper", so each
            // software area gets its own helper.
            fileViewHelper = TBContext.Instance.GetExtType<FileViewHelper>("FileView." + BasicDB.Instance.SoftWareArea + "Helper", null);
            fileViewHelper.frmHomeBase = frmHomeBase;
            fileViewHistory = new FileViewHistory();
            LoadHomeInfo();
        }

        /// <summary>
        /// 加载历史记录
        /// </summary>
        private void LoadHomeInfo()
        {
            string[] historyFileList = fileViewHistory.ShowHistory();
            // Visibility uses the raw entry count, before entries whose files are gone are skipped
            // below.
            panNoHistory.Visible = historyFileList.Length == 0;
            lstHistory.Items.Clear();
            if (historyFileList.Length > 0)
            {
                // Reversing puts the last stored entry at the top of the list.
                Array.Reverse(historyFileList);
                foreach (string fileHistory in historyFileList)
                {
                    // Each entry is split on '★': the first field is the path and the second is
                    // passed to the item.
                    string filePath = fileHistory.Split('★')[0];
                    if (File.Exists(filePath))
                    {
                        FileInfo fileInfo = new FileInfo(filePath);
                        // Size is shown in MB to one decimal, e.g. 1,572,864 bytes / 1024 / 1024 =
                        // 1.5 gives "1.5MB". The list width is passed so the item fills the row.
                        FileHistoryItemV2 fileHistoryItem = new FileHistoryItemV2(filePath, fileHistory.Split('★')[1], Math.Round(fileInfo.Length / 1024.0 / 1024.0, 1) + "MB", lstHistory.Width);
                        
                        fileHistoryItem.panBase.MouseClick += FileHistoryItem_MouseClick;
                        fileHistoryItem.btnMenu.MouseClick += BtnMenu_MouseClick;
                        lstHistory.Items.Add(fileHistoryItem);
                    }
                }
            }
            lstHistory.Focus();
        }

        private void FileHistoryItem_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // The clicked part's Tag holds the file path. The list is reloaded afterwards to
            // reflect the updated history.
            fileViewHelper.OpenFile(((dynamic)sender).Tag.ToString());
            LoadHomeInfo();
        }

        private void BtnMenu_MouseClick(object sender, DuiMouseEventArgs e)
        {
            DuiBaseControl duiBaseControl = sender as DuiBaseControl;
            List<string> list = new List<string>();
            list.Add("RemoveFile");
            list.Add("ExploreFileLocation");
            list.Add("OpenFile");
            Point point = duiBaseControl.LocationOnClient();
            // The menu carries the item's Tag and opens 140 px left of and 10 px below the menu
            // button.
            MenuDropList menu = new MenuDropList()
            {
                Tag = duiBaseControl.Tag,
                location = new Point(point.X - 140, point.Y + 10)
            };
            menu.mouseClick += Menu_MouseClick;
            menu.menuItems = list;
            menu.Show();
        }

        private void Menu_MouseClick(object sender, EventArgs e)
        {
            DSkinButton button = sender as DSkinButton;
            string name = button.Name;
            switch (name)
            {
                // The file path is read from the Tag of the clicked menu button's grandparent.
                case "OpenFile": fileViewHelper.OpenFile(button.Parent.Parent.Tag.ToString()); LoadHomeInfo(); break;
                case "ExploreFileLocation":
                    // The existence check guards only the Explorer action.
                    if (!File.Exists(button.Parent.Parent.Tag.ToString()))
                    {
                        MsgBox.ShowError("该文档已不存在，无法打开", frmHomeBase);
                        return;
                    };
                    // "/select," opens the folder with the file highlighted. The quotes keep paths
                    // with spaces together.
                    ComFunction.CallAppExRun("explorer.exe", "/select,\"" + button.Parent.Parent.Tag.ToString() + "\"", true);
                    break;
                case "RemoveFile": fileViewHistory.RemoveHistory(button.Parent.Parent.Tag.ToString()); LoadHomeInfo(); break;
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            fileViewHelper.SelectFile();
            LoadHomeInfo();
        }

        private void searchPlatform_SearchClick(object sender, EventArgs e)
        {
            string text = searchPlatform.Text;
            bool flag = false;
            foreach (dynamic item in lstHistory.Items)
            {
                // Matching is a case-sensitive substring test on each item's Text. Empty search
                // text matches every item and so restores the full list.
                item.Visible = item.Text.Contains(text);
                if (item.Visible)
                {
                    flag = true;
                }
            }
            panNoHistory.Visible = !flag;
            if (!string.IsNullOrEmpty(text) && !flag)
            {
                // Text over 7 characters is shortened to 6 plus "...", e.g. "abcdefgh" becomes
                // "abcdef...".
                if (text.Length > 7)
                {
                    text = text.Substring(0, 6) + "...";
                }
                lblNoHistory.Text = "没有找到您搜索的\"" + text.Trim() + "\"的文件！";
            }
            else if (lstHistory.Items.Count == 0)
            {
                lblNoHistory.Text = "暂无历史记录！";
            }
        }

        private void lstHistory_SizeChanged(object sender, EventArgs e)
        {
            // Keeps every item as wide as the list when it resizes.
            foreach (DuiBaseControl item in lstHistory.Items)
            {
                item.Width = lstHistory.Width;
            }
        }
    }
}
