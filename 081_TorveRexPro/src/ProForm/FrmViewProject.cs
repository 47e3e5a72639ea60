/*
 * Shows two views of the user's files: a right-hand list of recently viewed files grouped by age,
 * and a left-hand tree of pinned files and folders. ShowLoad resolves the view helper, shows the
 * recent-file panel, then fills both views through LoadFileList and LoadCommonList. Both loaders
 * rebuild their whole view from ProHistory each time, and every menu action writes to ProHistory
 * first and then calls the matching loader. LoadCommonList fills the shared CommonFiles list, and
 * List_BtnMenuClick reads it to choose between a pin and an unpin entry. Clicking a pinned folder
 * swaps pnlRight for pnlFile, which hosts a FolderManage; LblRecent_Click swaps back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Pro.Properties;
using TorveRex.Bizlogic.Helper;
using TalreNex;
using static TalreNex.MenuDropList;
using TorveRex.Bizlogic;
using TorveRex.Pro.Component;
using TorveRex.Bizlogic.Profile;
using TalreNex.Entities;
using static TorveRex.Bizlogic.Golobal;
using AlvorioWinLib.Common.Enum;
using AlvorioWinLib.Common;
using LorroLin.Component;
using TalreNex.Controls;
using TalreNex.Template;
using AlvorioWinLib.Common.Entity;

namespace TorveRex.Pro.ProForm
{
    public partial class FrmViewProject : BaseForm
    {
        /// <summary>
        /// Created in ShowLoad and used by PanBase_MouseClick to start viewing a file.
        /// </summary>
        private FileViewHelper fileViewHelper;
        FileViewHistory fileViewHistory;
        /// <summary>
        /// Paths of the pinned entries, rebuilt by LoadCommonList. While it is still null, the
        /// Contains call in List_BtnMenuClick throws, and its catch falls back to offering
        /// "CommonFile".
        /// </summary>
        List<string> CommonFiles;
        /// <summary>
        /// The right-click menu of the pinned tree that is open now. It is kept so that a later
        /// left click or a menu action can hide it and drop the reference.
        /// </summary>
        MenuDropList TvMenuList;
        /// <summary>
        /// The FolderManage hosted in chFile for the folder node clicked last. It is replaced on
        /// each folder click.
        /// </summary>
        FolderManage folder;
        public FrmViewProject()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The helper must exist before any click handler runs. Hiding pnlFile and showing pnlRight
        /// makes the recent list the first view, and it is filled before the pinned tree.
        /// </summary>
        public override void ShowLoad()
        {
            base.ShowLoad();
            // The type-name string joins the fixed class name with BasicDB.Instance.SoftWareArea,
            // so the helper that is resolved depends on the configured area.
            fileViewHelper = TBContext.Instance.GetExtType<FileViewHelper>("TorveRex.Bizlogic.Helper.FileViewHelper," + BasicDB.Instance.SoftWareArea, null);
            fileViewHelper.frmHomeBase = frmHomeBase;
            fileViewHistory = new FileViewHistory();
            pnlFile.Visible = false;
            pnlRight.Visible = true;
            LoadFileList();
            LoadCommonList();
        }

        private void UserSearch1_SearchClick(object sender, EventArgs e)
        {
            LoadFileList();//过滤文件查看历史记录
        } 

        /// <summary>
        /// Hands the path in the sender's Tag to the view helper, then rebuilds the recent list.
        /// </summary>
        private void PanBase_MouseClick(object sender, DuiMouseEventArgs e)
        {
            fileViewHelper.StartView(((dynamic)sender).Tag.ToString());
            LoadFileList();
        }

        /// <summary>
        /// Builds a fixed four-item menu beside the button. Worked example: with the button at
        /// client Y 700 and a 800-pixel working area, ax is 710, which is above 600, so the menu
        /// moves up to Y 650. X is always 140 pixels left of the button.
        /// </summary>
        private void BtnMenu_MouseClick(object sender, DuiMouseEventArgs e)
        {
            DuiBaseControl btn = sender as DuiBaseControl;
            List<string> dropList = new List<string>();
            dropList.Add("CommonFile");
            dropList.Add("detelteHistory");
            dropList.Add("openExp");
            dropList.Add("OpenFile");
            Point loca = ComFunction.LocationOnClient(btn);
            MenuDropList mdl = new MenuDropList();
            mdl.Tag = btn.Tag; //项目的文件路径
            int ax = loca.Y + 10;
            Rectangle vRect = Screen.GetWorkingArea(this);
            if (ax > vRect.Height - 200)//屏幕高度处理
            {
                ax = loca.Y - 50;
            }
            mdl.location = new Point(loca.X - 140, ax);
            mdl.mouseClick += Menu_MouseClick;
            mdl.menuItems = dropList;
            mdl.Show();//显示并获取菜单内容返回
        }

        //加载项目文件
        private void LoadFileList()
        {
            // The folder view hides pnlClear and clears the label colour, so each reload restores
            // both before anything else.
            pnlClear.Visible = true;
            lblRecent.BackColor = Color.FromArgb(217, 233, 244);
            List<HistroyViewFileInfo> viewHistoryList = new List<HistroyViewFileInfo>();
            ProHistory phlogic = new ProHistory();
            string[] historyList = phlogic.ShowHistory();
            // When there is no stored history, the no-result notice replaces the panel and
            // lstSearchFile keeps its old items.
            if (historyList == null || historyList.Length == 0)
            {
                ctrNoResult1.lblNotice.Text = "暂无查看记录";
                ctrNoResult1.Visible = true;
                pnlResult.Visible = false;
                return;
            }
            ctrNoResult1.Visible = false;
            pnlResult.Visible = true;
            //从后面开始读取进来
            for (int i = historyList.Length - 1; i >= 0; i--)
            {
                // Walks the stored history from the last entry to the first, so entries are
                // collected in reverse of their stored order.
                string filePath = historyList[i];
                // Paths that no longer exist are skipped here but stay in the stored history.
                if (File.Exists(filePath))
                {
                    //判断修改时间比当前时间大一年才进来
                    DateTime modifytime = File.GetLastWriteTime(filePath);
                    // Keeps only files whose last write time falls within the past year; a file
                    // last written 13 months ago is left out. The "open time" shown is really this
                    // write time, formatted to the minute.
                    if (DateTime.Compare(modifytime, DateTime.Now.AddYears(-1)) >= 0)
                    {
                        HistroyViewFileInfo histroyViewPath = new HistroyViewFileInfo();
                        histroyViewPath.FilePath = filePath;
                        histroyViewPath.FileName = Path.GetFileName(filePath);//文件名
                        histroyViewPath.FileLastOpenTime = File.GetLastWriteTime(filePath).ToString("yyyy-MM-dd HH:mm");
                        FileInfo vFileInfo = new FileInfo(filePath);
                        histroyViewPath.FileSize = FileOpi.getFileSizeStr(vFileInfo.Length);
                        viewHistoryList.Add(histroyViewPath);
                    }
                }
            }
            //查询关键字
            if (userSearch1.Text != "")
            {
                lstSearchFile.Visible = true;
                viewHistoryList = viewHistoryList.FindAll(p => { return p.FileName.Contains(userSearch1.Text); });
            }
            // Searching can empty a non-empty history; then the notice is shown and the previous
            // list items remain behind the hidden panel.
            if (viewHistoryList.Count == 0)
            {
                ctrNoResult1.lblNotice.Text = "暂无查看记录";
                ctrNoResult1.Visible = true;
                pnlResult.Visible = false;
                return;
            }
            lstSearchFile.Items.Clear();
            // With a search term, results appear as one flat list in collection order, with no age
            // groups.
            if (userSearch1.Text != "")
            {
                foreach (HistroyViewFileInfo fileHistory in viewHistoryList)
                {
                    FileHistoryItemV2 TaskItem = new FileHistoryItemV2(fileHistory.FilePath, fileHistory.FileLastOpenTime, fileHistory.FileSize,lstSearchFile.Width);
                    TaskItem.panBase.MouseClick += List_PanBaseClick;
                    TaskItem.btnMenu.MouseClick += List_BtnMenuClick;
                    lstSearchFile.Items.Add(TaskItem);
                }
            }
            else
            {
                List<HistroyViewFileInfo> todayFileInfo = new List<HistroyViewFileInfo>();
                List<HistroyViewFileInfo> weekFileInfo = new List<HistroyViewFileInfo>();
                List<HistroyViewFileInfo> monthFileInfo = new List<HistroyViewFileInfo>();
                List<HistroyViewFileInfo> yearFileInfo = new List<HistroyViewFileInfo>();
                foreach (HistroyViewFileInfo fileHistory in viewHistoryList)
                {
                    // Parses back the "yyyy-MM-dd HH:mm" string, so seconds are lost before the
                    // age is computed.
                    DateTime lastOpenTime = Convert.ToDateTime(fileHistory.FileLastOpenTime);
                    TimeSpan TS = DateTime.Now - lastOpenTime;
                    // Less than 24 hours old goes to "today" only if the day of the month matches.
                    // Example: at 09:00, a file written at 20:00 the previous evening is 13 hours
                    // old, so TS.Days is 0, but the day differs and it goes to the week group.
                    if (TS.Days == 0)
                    {
                        if (lastOpenTime.Day == DateTime.Now.Day)
                        {
                            todayFileInfo.Add(fileHistory);
                        }
                        else
                        {
                            weekFileInfo.Add(fileHistory);
                        }
                    }
                    else if ((TS.Days + 1) < 7)
                    {
                        weekFileInfo.Add(fileHistory);
                    }
                    else if ((TS.Days + 1) < 30)
                    {
                        monthFileInfo.Add(fileHistory);
                    }
                    else
                    {
                        yearFileInfo.Add(fileHistory);
                    }
                }
                // Groups are always added in the order today, week, month, year. Each group is
                // sorted by the time string, which sorts chronologically because the format is
                // fixed-width with the year first.
                if (todayFileInfo.Count > 0)
                {
                    FileHistoryList TaskItem = new FileHistoryList("今天", todayFileInfo.OrderByDescending(s => s.FileLastOpenTime).ToList(), lstSearchFile.Width);
                    TaskItem.PanBaseClick += List_PanBaseClick;
                    TaskItem.BtnMenuClick += List_BtnMenuClick;
                    lstSearchFile.Items.Add(TaskItem);
                }
                if (weekFileInfo.Count > 0)
                {
                    FileHistoryList TaskItem = new FileHistoryList("一周内", weekFileInfo.OrderByDescending(s => s.FileLastOpenTime).ToList(), lstSearchFile.Width);
                    TaskItem.PanBaseClick += List_PanBaseClick;
                    TaskItem.BtnMenuClick += List_BtnMenuClick;
                    lstSearchFile.Items.Add(TaskItem);
                }
                if (monthFileInfo.Count > 0)
                {
                    FileHistoryList TaskItem = new FileHistoryList("一个月内", monthFileInfo.OrderByDescending(s => s.FileLastOpenTime).ToList(), lstSearchFile.Width);
                    TaskItem.PanBaseClick += List_PanBaseClick;
                    TaskItem.BtnMenuClick += List_BtnMenuClick;
                    lstSearchFile.Items.Add(TaskItem);
                }
                if (yearFileInfo.Count > 0)
                {
                    FileHistoryList TaskItem = new FileHistoryList("一年内", yearFileInfo.OrderByDescending(s => s.FileLastOpenTime).ToList(), lstSearchFile.Width);
                    TaskItem.PanBaseClick += List_PanBaseClick;
                    TaskItem.BtnMenuClick += List_BtnMenuClick;
                    lstSearchFile.Items.Add(TaskItem);
                }
            }
            lstSearchFile.Visible = true;
            // Scrolls the rebuilt list back to the top.
            lstSearchFile.ListTop = 0;
        }

        //最近文件
        private void List_BtnMenuClick(object sender, EventArgs e)
        {
            DuiBaseControl btn = sender as DuiBaseControl;
            List<string> dropList = new List<string>();
            try

            {

                // The file path sits on the Tag of the menu button's parent row. A pinned path
                // gets an unpin entry and any other path gets a pin entry. Any exception while
                // reading it (null parent, null Tag, CommonFiles not yet loaded) falls back to the
                // pin entry.
                string filepath = ((object)((DuiBaseControl)btn.Parent).Tag).ToString();
                if (CommonFiles.Contains(filepath))
                {
                    dropList.Add("removeCommon");
                }
                else
                {
                    dropList.Add("CommonFile");
                }
            }
            catch
            {
                dropList.Add("CommonFile");
            }
            dropList.Add("detelteHistory");
            dropList.Add("openExp");
            dropList.Add("OpenFile");
            Point loca = ComFunction.LocationOnClient(btn);
            MenuDropList mdl = new MenuDropList();
            mdl.Tag = btn.Tag; //项目的文件路径
            int ax = loca.Y + 10;
            // Same placement rule as BtnMenu_MouseClick: the menu flips upward when it would open
            // within 200 pixels of the working-area bottom.
            Rectangle vRect = Screen.GetWorkingArea(this);
            if (ax > vRect.Height - 200)//屏幕高度处理
            {
                ax = loca.Y - 50;
            }
            mdl.location = new Point(loca.X - 140, ax);
            mdl.mouseClick += Menu_MouseClick;
            mdl.menuItems = dropList;
            mdl.Show();//显示并获取菜单内容返回
        }


        /// 打开面板
        private void List_PanBaseClick(object sender, EventArgs e)
        {
            // Only paths ending in the configured project extension open, compared without regard
            // to case. Clicking any other row does nothing.
            string filePath = ((object)((DuiBaseControl)sender).Tag).ToString();

            if (filePath.ToLower().EndsWith(BasicDB.Instance.ExtendFileName.ToLower()))
            {
                OpenEtbpFile(filePath);
                return;
            }  
        }

        //打开文件
        private void OpenEtbpFile(string filePath)
        {
            // An existing file opens through the home form's project module with the path as its
            // one argument; failures are logged and shown. For a missing file the user may remove
            // it from history. In every case the list is rebuilt afterward.
            if (File.Exists(filePath))//文件存在直接打开
            {
                try
                {
                    frmHomeBase.OpenFormByModuleCode(ProModuleCodeConstant.PROJECTMC, new object[] { filePath });
                }
                catch (Exception ex)
                {
                    Log.Error("项目文件打开失败", ex);
                    MsgBox.ShowError($"项目文件打开失败:{ex.Message}");
                }
            }
            else if (MsgBox.ShowQuestionYesNo("文件已被删除，是否移除查看历史记录？"))//不存在提示文件已被移除
            {
                ProHistory phlogic = new ProHistory();
                phlogic.RemoveHistory(filePath);
            }
            LoadFileList();
        }

        //menu
        private void Menu_MouseClick(object sender, EventArgs e)
        {
            // Dispatches on the clicked button's Name, which matches the strings passed in
            // menuItems. The file path is read from the Tag two parents up from that button.
            Control ctr = sender as DSkinButton;
            string filePath = ctr.Parent.Parent.Tag.ToString();
            string name = ctr.Name;
            if (name == "OpenFile")
            {
                OpenEtbpFile(filePath);
            }
            else if (name == "openExp")
            {
                if (!File.Exists(filePath))//文件不存在
                {
                    MsgBox.ShowError("文件已删除", frmHomeBase);
                    return;
                }
                ComFunction.CallAppExRun("explorer.exe", " /select," + filePath, true);
            }
            else if (name == "detelteHistory")
            {
                ProHistory phlogic = new ProHistory();
                phlogic.RemoveHistory(filePath);
                LoadFileList();
            }
            else if (name == "CommonFile")
            {
                ProHistory f = new ProHistory();
                // Pins with the kind "文件". PicAdd_Click uses "文件夹", and TvCommon_MouseDown opens
                // only that second kind in the folder panel.
                f.InsertCommonHistory(filePath, "文件");
                LoadCommonList();
            }
            else if (name == "removeCommon")
            {
                ProHistory f = new ProHistory();
                f.RemoveCommonHistory(filePath);
                LoadCommonList();
            }
        }

        private void LstBoxInfo_ItemClick(object sender, ItemClickEventArgs e)
        {


            MsgBox.ShowError("打开文件窗体");
        }

        /// <summary>
        /// Items are built at the list width current at load time, so each resize stretches every
        /// item to match.
        /// </summary>
        private void LstSearchFile_SizeChanged(object sender, EventArgs e)
        {
            foreach (var item in lstSearchFile.Items)
            {
                ((DuiBaseControl)item).Width = lstSearchFile.Width;
            }
        }

        /// <summary>
        /// Returning from the folder view also clears the tree selection. TvCommon_MouseDown acts
        /// on SelectedNode, so a stale selection would otherwise persist.
        /// </summary>
        private void LblRecent_Click(object sender, EventArgs e)
        {
            if (pnlFile.Visible)
            {
                pnlFile.Visible = false;
                pnlRight.Visible = true;
                if (tvCommon.SelectedNode != null)
                {
                    tvCommon.SelectedNode.Selected = false;
                    tvCommon.SelectedNode = null;
                }
            }
            LoadFileList();
        }

        /// <summary>
        /// Clears the tree and CommonFiles before the query, so an empty or null result leaves both
        /// empty. Each node's Tag holds the whole path-and-kind pair, which both tree mouse
        /// handlers unbox.
        /// </summary>
        private void LoadCommonList()
        {
            tvCommon.Nodes.Clear();
            CommonFiles = new List<string>();
            ProHistory phLogic = new ProHistory();
            var result = phLogic.ShowCommonHistory();
            if (result == null || result.Count == 0)
            {
                return;
            }
            foreach (var kv in result)
            {
                CommonFiles.Add(kv.Key);
                // GetFileName returns "" for a path ending in a separator, such as "D:\Docs\", so
                // the node then shows the full path.
                string filename = (System.IO.Path.GetFileName(kv.Key) == "" ? kv.Key : System.IO.Path.GetFileName(kv.Key));
                DSkinTreeViewNode cnode = new DSkinTreeViewNode();
                cnode.Template = typeof(FileTreeNode2Template);
                cnode.Text = filename;
                cnode.Tag = kv;
                // Nodes of kind "文件" get the name "folder"; nodes of kind "文件夹" keep no name.
                if (kv.Value == "文件")
                {
                    cnode.Name = "folder";
                }
                tvCommon.Nodes.Add(cnode);
            }
            tvCommon.SelectedNode = null;
        }

        /// <summary>
        /// Pins a chosen folder with the kind "文件夹". Cancelling the dialog returns with nothing
        /// changed.
        /// </summary>
        private void PicAdd_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog b = new FolderBrowserDialog();
            b.Description = "请选择要导入的文件夹";
            if (DialogResult.OK != b.ShowDialog()) return;
            ProHistory f = new ProHistory();
            f.InsertCommonHistory(b.SelectedPath, "文件夹");
            LoadCommonList();
        }

        /// <summary>
        /// Empties all view history after confirmation, then rebuilds the list, which then shows
        /// the no-result notice.
        /// </summary>
        private void BtnClearHistory_Click(object sender, EventArgs e)
        {
            if (MsgBox.ShowQuestionYesNo("确定要清除最近查看历史记录？"))
            {
                new ProHistory().TruncateHistroy();
                LoadFileList();
            }
        }

        private void PicAdd_MouseEnter(object sender, EventArgs e)
        {
            picAdd.Image = Resources.icon_AddSquare_Hover;
        }

        private void PicAdd_MouseLeave(object sender, EventArgs e)
        {
            picAdd.Image = Resources.icon_AddSquare;
        }

        /// <summary>
        /// Enter runs the same filter as the search button; the null EventArgs is not read by that
        /// handler.
        /// </summary>
        private void UserSearch1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)//回车跳转指定件
            {
                UserSearch1_SearchClick(sender, null);
            }
        }

        /// <summary>
        /// Describes the project-opening form so that the home form can open it as an MDI child.
        /// The title uses ZfTBTool when TBContext.ShowZfTBTool is set. The list is rebuilt right
        /// after the call returns.
        /// </summary>
        private void BtnOpenPrj_MouseClick(object sender, MouseEventArgs e)
        {
            EpModule module = new EpModule();
            module.ModuleCode = ProModuleCodeConstant.PROJECTMC;
            module.AssemblyName_Form = "TorveRex.Pro";
            module.FullClassName_Form = "TorveRex.Pro.ProForm.FrmProjectv3_5";
            module.ModuleName = TBContext.ShowZfTBTool ? TBContext.BasicDB.ZfTBTool : "打开文件";
            module.Target = FormTarget.MDIChildForm;
         

            module.IfVIP = BasicDB.Instance.IfProjectCheckVip;
            frmHomeBase.DoItemClick(module);
            LoadFileList();
        }

        /// <summary>
        /// Same as BtnOpenPrj_MouseClick, but for the export form and with the default FormTarget
        /// instead of an MDI child.
        /// </summary>
        private void BtnNewPrj_MouseClick(object sender, MouseEventArgs e)
        {
            EpModule module = new EpModule();
            module.ModuleCode = ProModuleCodeConstant.PROJECTEXPORT;
            module.AssemblyName_Form = "TorveRex.Pro";
            module.FullClassName_Form = "TorveRex.Pro.ProForm.FrmProExportv3_5";
            module.ModuleName = "新建文件";
            module.Target = default(FormTarget);
          
            
            module.IfVIP = BasicDB.Instance.IfProjectCheckVip;
            frmHomeBase.DoItemClick(module);
            LoadFileList();
        }

        private void TvCommon_SelectedNodeChanged(object sender, EventArgs e)
        {
        }

        private void Folder_LoadCommonList(object sender, EventArgs e)
        {
            LoadCommonList();
        }

        /// <summary>
        /// FolderManage raises this event with the file path as the sender, so ToString yields the
        /// path.
        /// </summary>
        private void Folder_OpenEtbpFile(object sender, EventArgs e)
        {
            OpenEtbpFile(sender.ToString());
        }

        /// <summary>
        /// A right click builds a two-item menu for the node that is currently selected, which is
        /// not necessarily the node under the cursor. If none is selected, the cast throws, the
        /// exception is swallowed, and no menu appears.
        /// </summary>
        private void TvCommon_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var treeview = sender as FileTreeView;
                try
                {
                    KeyValuePair<string, string> fileDickey = (KeyValuePair<string, string>)((object)(treeview.SelectedNode.Tag));
                    List<string> dropList = new List<string>();
                    dropList.Add("detelteCommon");
                    dropList.Add("OpenFile");
                    Point vpoint = e.Location;
                    Point mousePosition = treeview.PointToScreen(vpoint);
                    TvMenuList = new MenuDropList();
                    TvMenuList.Tag = fileDickey;
                    TvMenuList.location = mousePosition;
                    TvMenuList.mouseClick += tvCommonRightButton_MouseClick;
                    TvMenuList.menuItems = dropList;
                    TvMenuList.Show();//显示并获取菜单内容返回
                }
                catch { }
            }
            else
            {
                // A left click while the menu is open only closes the menu; the click does not
                // also open a node.
                if (TvMenuList != null && TvMenuList.Visible)
                {
                    TvMenuList.Hide();
                    TvMenuList = null;
                    return;
                }
                // Ignores clicks below the last row. For example, with 3 nodes and a template
                // height of 30, any Y of 90 or more returns.
                if (tvCommon.Nodes.Count * (new FileTreeNode2Template()).Height <= e.Location.Y)//超出结果范围，直接返回
                {
                    return;
                }
                DSkinTreeViewNode fileTreeViewNode = tvCommon.SelectedNode;
                if (fileTreeViewNode == null)
                {
                    return;
                }
                KeyValuePair<string, string> fileDickey = (KeyValuePair<string, string>)fileTreeViewNode.Tag;
                string fileFullName = fileDickey.Key.ToString();
                // A pinned folder replaces the recent view with a fresh FolderManage in chFile.
                // Its events let the folder view refresh the pinned tree and open project files
                // through this form.
                if (fileDickey.Value == "文件夹")
                {
                    lblRecent.BackColor = Color.Transparent;
                    pnlRight.Visible = pnlClear.Visible = false;
                    pnlFile.Visible = true;
                    chFile.Controls.Clear();
                    folder = new FolderManage(fileFullName);
                    folder.baseForm = frmHomeBase;
                    folder.LoadCommonList += Folder_LoadCommonList;
                    folder.OpenEtbpFile += Folder_OpenEtbpFile;
                    folder.Dock = DockStyle.Fill;
                    chFile.Controls.Add(folder);
                    return;
                }
                else
                {
                    // Project files open in-app; any other path is handed to the shell through
                    // Process.Start.
                    if (fileFullName.ToLower().EndsWith(BasicDB.Instance.ExtendFileName.ToLower()))
                    {
                        //打开光标处的文件节点中的文件路径
                        OpenEtbpFile(fileFullName);
                        return;
                    }
                    else
                    {
                        System.Diagnostics.Process.Start(fileFullName);
                    }
                }
            }
        }

        private void tvCommonRightButton_MouseClick(object sender, EventArgs e)
        {
            DSkinButton b = sender as DSkinButton;
            // The menu Tag set in TvCommon_MouseDown returns here as the path-and-kind pair, two
            // parents above the clicked button.
            KeyValuePair<string, string> fileDickey = (KeyValuePair<string, string>)b.Parent.Parent.Tag;
            string fullfileName = fileDickey.Key;
            if (b.Name == "detelteCommon" || b.Name.Contains("removeCommon"))
            {
                ProHistory f = new ProHistory();
                f.RemoveCommonHistory(fullfileName);
                LoadCommonList();
            }
            else if (b.Name == "OpenFile")
            {
                // Non-project paths are passed to explorer.exe, which opens folders and other
                // files with their default handler.
                if (fullfileName.ToLower().EndsWith(BasicDB.Instance.ExtendFileName.ToLower()))
                {
                    //打开光标处的文件节点中的文件路径
                    OpenEtbpFile(fullfileName);
                }
                else
                {
                    ComFunction.CallAppExRun("explorer.exe", fullfileName, true);
                }
            }
            // The menu is hidden after any choice, whatever its name.
            if (TvMenuList != null && TvMenuList.Visible)
            {
                TvMenuList.Hide();
                TvMenuList = null;
            }
        }

        private void BtnHide1_Click(object sender, EventArgs e)
        {
            LoadFileList();
        }

        private void BtnHideHistory_Click(object sender, EventArgs e)
        {
            // The recent list is rebuilt only while the folder view is not showing.
            if (!pnlFile.Visible)
            {
                LoadFileList();
            }
        }
    }
}
