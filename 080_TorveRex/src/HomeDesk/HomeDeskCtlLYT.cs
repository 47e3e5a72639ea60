/*
 * Builds a home dashboard with three areas: a banner at the top left, a list of recent project
 * files below it, and a column of function items on the right. The banner shows a web page when
 * the network is up and a default picture when it is not. Recent files come from the project
 * history, newest first. Functions and the row of title-bar buttons come from the menu XML. Every
 * click is passed to parentForm, so it must be set before the Load event fires. Resizing
 * recomputes the banner height, the width of each file row and the rounded clipping of the
 * browser.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Entities;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Profile;
using TorveRex.Pro.Component;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.HomeDesk
{
    public partial class HomeDeskCtlLYT : DSkinUserControl
    {
        /// <summary>
        /// 设置组件形状为圆角矩形
        /// </summary>
        /// <param name="x1">最左端：0</param>
        /// <param name="y1">最上面：0</param>
        /// <param name="x2">宽度-右X轴偏移量：this.Width - right</param>
        /// <param name="y2">高度-下Y轴偏移量：this.Height - bottom</param>
        /// <param name="x3">右X轴圆角弧度：20</param>
        /// <param name="y3">右Y轴圆角弧度：20</param>
        [DllImport("gdi32.dll")]
        public static extern int CreateRoundRectRgn(int x1, int y1, int x2, int y2, int x3, int y3);

        /// <summary>
        /// Applies a region from CreateRoundRectRgn to a window. With bRedraw true, the window
        /// repaints to the new shape at once.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetWindowRgn(IntPtr hwnd, int hRgn, bool bRedraw);

        [DllImport("gdi32.dll", CharSet = CharSet.Ansi)]
        public static extern int DeleteObject(int hObject);

        /// <summary>
        /// Used by LoadFunctionList and by both click handlers. It is not used by the constructor,
        /// so it can be assigned after construction but before Load.
        /// </summary>
        public frmHomePro parentForm { get; set; }
        public TBContext tBContext { get; set; }
        public HomeDeskCtlLYT()
        {
            // The designer controls must exist before LoadLbt, because it writes to pnlLbt,
            // controlHost and webBrowser.
            InitializeComponent();
            // Runs during construction, so it depends only on the network check and BasicDB, not
            // on parentForm or tBContext.
            LoadLbt();
        }

        #region 加载桌面的数据信息
        private void HomeDeskCtl_Load(object sender, EventArgs e)
        {
            // Styles are applied first, then the file list, then the function list, which also
            // rebuilds flowPnlButtons.
            SetControlsStyle();
            LoadFileList();
            LoadFunctionList();
        }

        private void SetControlsStyle()
        {
            this.newPnlFunctions.DSkinVScrollBar.Fillet = true;
            this.newPnlFunctions.DSkinVScrollBar.ShowArrow = false;
            this.newPnlFunctions.DSkinVScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.newPnlFunctions.DSkinVScrollBar.Width = 12;
            this.newPnlFunctions.DSkinVScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(220, 225, 234);
            this.newPnlFunctions.DSkinVScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.newPnlFunctions.DSkinVScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);

            this.newPnlFileList.DSkinVScrollBar.Fillet = true;
            this.newPnlFileList.DSkinVScrollBar.ShowArrow = false;
            this.newPnlFileList.DSkinVScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.newPnlFileList.DSkinVScrollBar.Width = 12;
            this.newPnlFileList.DSkinVScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(220, 225, 234);
            this.newPnlFileList.DSkinVScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.newPnlFileList.DSkinVScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);

            // Radius 10 matches the DuiBackgroundRender.Radius given to the surrounding panels, so
            // the browser corners line up with the panel borders.
            SetFormRoundRectRgn(webBrowser, 10);
        }

        /// <summary>
        /// 加载轮播图
        /// </summary>
        public void LoadLbt()
        {
            // When offline, a stretched default image is docked into pnlLbt and the browser host
            // is hidden instead of navigating.
            if (!ComFunction.IsNetConnect())
            {
                picDesk = new DSkinPictureBox();
                picDesk.BackgroundImageLayout = ImageLayout.Stretch;
                picDesk.BackgroundImage = Properties.Resources.deskDefalut;
                picDesk.Dock = DockStyle.Fill;
                pnlLbt.Controls.Add(picDesk);
                controlHost.Visible = false;
            }
            else
            {
                controlHost.Visible = true;
                string url = BasicDB.Instance.AdvancedRollImagePath;
                // Script errors on the loaded page are suppressed so they do not raise dialogs
                // over the dashboard.
                webBrowser.ScriptErrorsSuppressed = true;
                webBrowser.Navigate(url);
            }
        }

        /// <summary>
        /// 加载文件列表
        /// </summary>
        public void LoadFileList()
        {
            // The list is cleared first because this method runs again after a history entry is
            // removed.
            if (newPnlFileList.Controls.Count > 0)
            {
                newPnlFileList.Controls.Clear();
            }
            List<HistroyViewFileInfo> list_files = new List<HistroyViewFileInfo>();
            string[] arrStr = new ProHistory().ShowHistory();
            // When the history is null or empty, the panel stays empty.
            if (arrStr == null || arrStr.Length == 0)
            {
                return;
            }

            // Walks the history backwards so its last entry is drawn at the top. Paths that no
            // longer exist are skipped but stay in the history.
            for (int i = arrStr.Length - 1; i >= 0; i--)
            {
                string item = arrStr[i];
                if (!File.Exists(item)) continue;
                HistroyViewFileInfo info = new HistroyViewFileInfo();
                info.FilePath = item;
                info.FileName = Path.GetFileName(item);
                // The file's last write time is shown as its last open time.
                info.FileLastOpenTime = File.GetLastWriteTime(item).ToString("yyyy-MM-dd HH:mm:ss");
                FileInfo systemFileInfo = new FileInfo(item);
                // Bytes are rounded up to whole kilobytes. For example, 1500 bytes gives 1500/1024
                // = 1.46, which becomes "2KB", and an empty file gives "0KB".
                info.FileSize = Math.Ceiling(systemFileInfo.Length / (double)1024).ToString() + "KB";
                list_files.Add(info);
            }
            int i2 = 1;
            foreach (HistroyViewFileInfo item in list_files)
            {
                OneFileInfoItem oneProInfo = new OneFileInfoItem
                {
                    FileName = item.FileName,
                    FilePath = item.FilePath,
                    FileSize = item.FileSize,
                    LastOpenTime = item.FileLastOpenTime
                };
                oneProInfo.Width = newPnlFileList.Width - 30;
                // Rows stack 10 pixels from the top. With a row height of 60, the third row lands
                // at y = 10 + 2*60 = 130. i2 counts only kept files, so there are no gaps.
                oneProInfo.Location = new Point(10, 10 + (i2 - 1) * (oneProInfo.Height));
                // The path goes on the row and on all four labels so that whichever one is
                // clicked, OneFile_MouseClick can read it from sender.Tag.
                oneProInfo.Tag = oneProInfo.lblFileName.Tag = oneProInfo.lblFilePath.Tag = oneProInfo.lblFileSize.Tag = oneProInfo.lblLastOpenTime.Tag = item.FilePath;
                oneProInfo.MouseClick += OneFile_MouseClick;
                oneProInfo.lblFileName.MouseClick += OneFile_MouseClick;
                oneProInfo.lblFilePath.MouseClick += OneFile_MouseClick;
                oneProInfo.lblFileSize.MouseClick += OneFile_MouseClick;
                oneProInfo.lblLastOpenTime.MouseClick += OneFile_MouseClick;
                newPnlFileList.Controls.Add(oneProInfo);
                i2++;
            }
        }

        private void OneFile_MouseClick(object sender, MouseEventArgs e)
        {
            Control oneFile = (Control)sender;
            // Tag holds the full file path set in LoadFileList.
            string filePath = oneFile.Tag.ToString();
            if (File.Exists(filePath))//如果文件存在
            {
                try
                {
                    // The current project is closed before the chosen file is opened. Any failure
                    // in either step is logged and shown to the user.
                    parentForm.OpenFormByModuleCode("M_CloseProj", new string[] { filePath });
                    parentForm.OpenFormByModuleCode("M_OpenFile", new string[] { filePath });
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("打开工程失败", ex);
                    MsgBox.ShowError("打开工程失败:" + ex.Message);
                }
            }
            else//文件不存在
            {
                // If the user agrees, the missing path is removed from the history and the list is
                // rebuilt. Otherwise the row stays.
                bool result2 = MsgBox.ShowQuestionYesNo("选择的项目文件不存在，是否从最近项目列表中移除？");
                if (result2)
                {
                    new ProHistory().RemoveHistory(filePath);
                    LoadFileList();
                }
            }

        }


        /// <summary>
        /// 加载功能列表
        /// </summary>
        public void LoadFunctionList()
        {
            if (newPnlFunctions.Controls.Count > 0)
            {
                newPnlFunctions.Controls.Clear();
            }
            // One XML document feeds two lists: AdvFuncionList for the side items and
            // TabStyleFunList for the buttons.
            XmlDocument doc = ResourceHelper.ReadMenuBarXml_From_Resource();
            var nodesTbItem = doc.SelectNodes("/ConfigItems/Toolbars/AdvFuncionList/TbItem");
            int i = 1;
            int h = 20; //间距
            foreach (System.Xml.XmlNode nodeTb in nodesTbItem)
            {
                EpModule module = parentForm.parseXmlNode2EpModule(nodeTb);
                OneFuctionItemLYT oneItem = new OneFuctionItemLYT();
                // The module goes on all three clickable parts so Item_MouseClick can cast any
                // sender's Tag to EpModule.
                oneItem.pnlContent.Tag = oneItem.picFunIcon.Tag = oneItem.lblFunName.Tag = module;
                oneItem.FunName = module.ModuleName;
                dSkinToolTip1.SetToolTip(oneItem.lblFunName, module.ModuleName);
                oneItem.ToolTip = module.ToolTip;
                oneItem.IconAssemblyName = module.AssemblyName_Icon;
                oneItem.IconResourceName = module.ResourceName_Icon;
                // Items are spaced by their height plus 20. With a height of 80, the second item
                // sits at y = 80 + 20 = 100.
                oneItem.Location = new Point(5, oneItem.Height * (i - 1) + h * (i - 1));
                oneItem.pnlContent.MouseClick += Item_MouseClick;
                oneItem.picFunIcon.MouseClick += Item_MouseClick;
                oneItem.lblFunName.MouseClick += Item_MouseClick;
                newPnlFunctions.Controls.Add(oneItem);
                i++;
            }


            #region 加载下面几个按钮
            if (flowPnlButtons.Controls.Count > 0)
            {
                flowPnlButtons.Controls.Clear();
            }

            var ndoes2 = doc.SelectNodes("/ConfigItems/Toolbars/TabStyleFunList/TbItem");
            int sumWidth = 0;
            foreach (System.Xml.XmlNode nodeTb in ndoes2)
            {
                EpModule module = parentForm.parseXmlNode2EpModule(nodeTb);
                Button4LYTHome oneItem = new Button4LYTHome();
                oneItem.Tag = module;
                oneItem.Text = module.ModuleName;
                oneItem.MouseClick += Item_MouseClick;
                flowPnlButtons.Controls.Add(oneItem);
                // The sum includes each button's left and right margins. For example, two 100-wide
                // buttons with margins of 3 give 212.
                sumWidth += oneItem.Width + oneItem.Margin.Left + oneItem.Margin.Right;
            }

            // The panel is set to that total width so every button fits in one row.
            flowPnlButtons.Width = sumWidth;
            #endregion
        }

        private void Item_MouseClick(object sender, MouseEventArgs e)
        {
            Control item = (Control)sender;
            // Function items and buttons both carry an EpModule in Tag, so one handler serves
            // both.
            parentForm.DoItemClick((EpModule)item.Tag);
        }

        #endregion
        #region 处理容器控件
        private void HomeDeskCtl_SizeChanged(object sender, EventArgs e)
        {
            ResetControl();
        }

        private void ResetControl()
        {
            // Small heights keep more room for the banner. A height of 580 gives 580 - 320 = 260,
            // and a height of 727 gives 727 - 420 = 307.
            pnlLbt.Height = this.Height < 604 ? this.Height - 320 : this.Height - 420;

            // Only file rows are resized, using the same width of panel minus 30 that LoadFileList
            // gives them.
            foreach (Control item in newPnlFileList.Controls)
            {
                if (item.GetType() == typeof(OneFileInfoItem))
                {
                    item.Width = newPnlFileList.Width - 30;
                }
            }

            // The region is fixed in pixels, so it must be rebuilt after every size change or the
            // clipping would keep the old shape.
            SetFormRoundRectRgn(webBrowser, 10);
        }
        #endregion

        private void webBrowser_NewWindow(object sender, CancelEventArgs e)
        {
            // Cancels the browser's own new window and passes its StatusText to
            // ComFunction.CallWebBrowserRun.
            e.Cancel = true;
            ComFunction.CallWebBrowserRun(((WebBrowser)sender).StatusText, false);
        }

        /// <summary>  
        /// 设置窗体为圆角  
        /// </summary>  
        /// <param name="form">窗体</param>  
        /// <param name="rgnRadius">圆角大小</param>  
        public void SetFormRoundRectRgn(Control form, int rgnRadius)
        {
            // CreateRoundRectRgn leaves out the right and bottom edges, so adding 1 covers the
            // full control. The radius is used as both the width and height of the corner ellipse.
            // Reading form.Handle requires the control to have a window handle.
            int hRgn = CreateRoundRectRgn(0, 0, form.Width + 1, form.Height + 1, rgnRadius, rgnRadius);
            SetWindowRgn(form.Handle, hRgn, true);
            DeleteObject(hRgn);
        }
    }
}
