/*
 * Builds a home desk view with a row of common-function tiles and a login area at the top, and
 * recent-project cards below. InitShowControl must run first: it sets NetConnect, which BindFuncs
 * reads to choose between the online and offline module lists, and then fills the tiles, the login
 * area and the recent-file list in that order. The login control raises ShowKFQR and HideKFQR,
 * which toggle a small popup that shows a QR image fetched from a URL or decoded from base64 text.
 * Whenever flowHistory is resized, LoadFileList runs again so the card widths follow the new
 * width.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TalreNex.Entities;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Pro.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace TorveRex.Resource_T12.Component
{
    public class HomeDeskCtl : HomeDeskCtlBase
    {
        private DSkinPanel pnlTopLine;
        private DSkinPanel pnlCY;
        private DSkinPanel pnlTopSplit;
        private DSkinPanel pnlLogin;
        private DSkinPanel pnlSplitLine;
        private DSkinPanel pnlBottomLine;
        private DSkinNewPanel pnlCYFuncs;
        private ContentLabel lblCY;
        /// <summary>
        /// Holds one OneFileInfo card per recent file. LoadFileList rebuilds all of its children
        /// from scratch.
        /// </summary>
        private DSkinFlowLayoutPanel flowHistory;
        private ContentLabel contentLabel1;
        private DSkinButton btnOpenPrj;
        private DSkinButton btnNewPrj;
        /// <summary>
        /// Hidden popup holding picHide. The login control's QR events show or hide it.
        /// </summary>
        private DSkinPanel pnlPicHide;
        private DSkinPictureBox picHide;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of <see cref="HomeDeskCtl" /> class.
        /// </summary>
        public HomeDeskCtl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// NetConnect must be set before BindFuncs, because BindFuncs uses it to pick the module
        /// source. The button handlers are attached only after the panels are filled.
        /// </summary>
        public override void InitShowControl()
        {
            //检测网络是否连接
            NetConnect = ComFunction.IsNetConnectOrNoPlatform();

            SetControlsStyle();

            //加载常用功能
            BindFuncs();
            //右上登录框
            LoadLoginInfo();
            //加载最近项目
            LoadFileList();

            this.btnNewPrj.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnNewPrj_MouseClick);
            this.btnOpenPrj.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnOpenPrj_MouseClick);
        }

        /// <summary>
        /// Disposing a child removes it from flowHistory.Controls, so taking index 0 each pass
        /// empties the panel. Without this loop, each resize would stack duplicate cards.
        /// </summary>
        public override void LoadFileList()
        {
            while (flowHistory.Controls.Count > 0)
                flowHistory.Controls[0].Dispose();

            List<HistroyViewFileInfo> list = this.getRecentFiles();
            int i = 1;
            foreach (HistroyViewFileInfo info in list)
            {
                OneFileInfo item = new OneFileInfo();
                item.FileName = info.FileName;
                item.FileSize = info.FileSize;
                // The card shows only the folder. The full path goes into the Tags below.
                item.FilePath = Path.GetDirectoryName(info.FilePath);
                item.LastOpenTime = info.FileLastOpenTime;

                // With the designer width of 1232: 1232/3 = 410, minus 20 gives 390. Three cards
                // with their 20-pixel right margin need 3 × 410 = 1230, which fits in 1232.
                item.Width = (flowHistory.Width) / 3 - 20;// 注意计算这里margin 以免两边 flowHistory出现滚动条

                //用作打开文件传入的参数
                item.Tag = item.lblFileName.Tag = item.lblFileSize.Tag = item.lblLastOpenTime.Tag = info.FilePath;

                // The same handler is attached to the card and to each of its labels, so a click
                // anywhere on the card arrives with a sender whose Tag is the file path.
                item.MouseClick += new MouseEventHandler(OneFile_MouseClick);
                item.lblFileName.MouseClick += new MouseEventHandler(OneFile_MouseClick);
                item.lblFileSize.MouseClick += new MouseEventHandler(OneFile_MouseClick);
                item.lblLastOpenTime.MouseClick += new MouseEventHandler(OneFile_MouseClick);

                //可以通过设置Margin居左对其
                item.Margin = new System.Windows.Forms.Padding(0, 15, 20, 0);

                flowHistory.Controls.Add(item);

                i++;
            }
        }

        /// <summary>
        /// All three scroll-bar state colours are set to one value, so the bar looks the same
        /// whether it is idle, hovered or pressed.
        /// </summary>
        private void SetControlsStyle()
        {
            this.pnlCYFuncs.DSkinHScrollBar.Fillet = true;
            this.pnlCYFuncs.DSkinHScrollBar.ShowArrow = false;
            this.pnlCYFuncs.DSkinHScrollBar.BackColor = Color.Transparent;
            this.pnlCYFuncs.DSkinHScrollBar.Height = 8;// 不能使用Width 属性，会出现Dock 为top时 滚动条位置不对
            this.pnlCYFuncs.DSkinHScrollBar.ScrollBarNormalColor = Color.FromArgb(235, 240, 244);
            this.pnlCYFuncs.DSkinHScrollBar.ScrollBarHoverColor = Color.FromArgb(235, 240, 244);
            this.pnlCYFuncs.DSkinHScrollBar.ScrollBarPressColor = Color.FromArgb(235, 240, 244);

            this.flowHistory.VScrollBar.Fillet = true;
            this.flowHistory.VScrollBar.Width = 8;
            this.flowHistory.VScrollBar.ShowArrow = false;
            this.flowHistory.VScrollBar.BackColor = Color.Transparent;
            this.flowHistory.VScrollBar.ScrollBarNormalColor = Color.FromArgb(235, 240, 244);
            this.flowHistory.VScrollBar.ScrollBarHoverColor = Color.FromArgb(235, 240, 244);
            this.flowHistory.VScrollBar.ScrollBarPressColor = Color.FromArgb(235, 240, 244);
        }

        /// <summary>
        /// Both branches lay out 200×116 tiles in one row. Tile i sits at x = 213 × (i − 1) and y =
        /// 5, so tile 3 is at x = 426. A row wider than pnlCYFuncs is reached through its
        /// horizontal scroll bar. Each tile's Tag holds its module, for Item_MouseClick.
        /// </summary>
        private void BindFuncs()
        {
            if (this.pnlCYFuncs.Controls.Count > 0)
                this.pnlCYFuncs.Controls.Clear();

            int i = 1;
            if (!NetConnect)
            {
                List<AlvorioWinLib.Common.Entity.EpModule> itemList = ModuleHelper.ResetEpModulesNoNet(this.tBContext, (AlvorioWinLib.Common.BaseForm.EpHomeBase)this.parentForm);
                foreach (var item in itemList)
                {
                    DSkinPictureBox ctl = new DSkinPictureBox();
                    ctl.Size = new Size(200, 116);
                    ctl.Tag = item;
                    ctl.Name = "item_" + item.ModuleCode;

                    //享元折叠时的Logo图片加载
                    //因为之前加载的是文件 所以路径前缀全部是base64, 但接口返回的是 data:image/png;base64,
                    string base64String = item.LogoInfo.Substring(item.LogoInfo.IndexOf("base64,") + 7);

                    // The payload starts right after "base64,", which is seven characters, hence
                    // the offset of + 7.
                    byte[] bytes = Convert.FromBase64String(base64String);
                    System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes);
                    Image img = System.Drawing.Image.FromStream(stream);
                    ctl.BackgroundImage = img;
                    ctl.BackgroundImageLayout = ImageLayout.Zoom;
                    ctl.Cursor = Cursors.Hand;
                    this.dSkinToolTip1.SetToolTip(ctl, item.ModuleName);

                    ctl.Location = new Point((13) * (i - 1) + ctl.Width * (i - 1), 5);
                    ctl.MouseClick += new MouseEventHandler(Item_MouseClick);

                    this.pnlCYFuncs.Controls.Add(ctl);
                    i++;
                }
            }
            else
            {
                List<AlvorioWinLib.Common.Entity.EpModule> itemList = ModuleHelper.ResetEpModulesByAppNew(this.tBContext, (AlvorioWinLib.Common.BaseForm.EpHomeBase)this.parentForm);
                foreach (var item in itemList)
                {
                    DSkinPictureBox ctl = new DSkinPictureBox();
                    ctl.Size = new Size(200, 116);
                    ctl.Tag = item;
                    ctl.Name = "item_" + item.ModuleCode;

                    //享元折叠时的Logo图片加载
                    string base64String = item.LogoInfo;
                    // Only text starting with "base64" or "data:" is trimmed. Any other non-empty
                    // text is decoded whole.
                    if (!string.IsNullOrEmpty(base64String))
                    {
                        //因为之前加载的是文件 所以路径前缀全部是base64, 但接口返回的是 data:image/png;base64,
                        //兼容报错 System.FormatException:导致崩溃情况
                        if (base64String.StartsWith("base64") || base64String.StartsWith("data:"))
                            base64String = item.LogoInfo.Substring(item.LogoInfo.IndexOf("base64,") + 7);

                    }

                    if (!string.IsNullOrEmpty(base64String))
                    {
                        byte[] bytes = Convert.FromBase64String(base64String);
                        System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes);
                        Image img = System.Drawing.Image.FromStream(stream);
                        ctl.BackgroundImage = img;
                        ctl.BackgroundImageLayout = ImageLayout.Zoom;
                    }
                    else
                    {
                        // A module with no logo text gets a plain grey tile, so the layout still
                        // has a clickable slot.
                        ctl.BackColor = Color.Gray;
                    }

                    ctl.Cursor = Cursors.Hand;
                    this.dSkinToolTip1.SetToolTip(ctl, item.ModuleName);

                    ctl.Location = new Point((13) * (i - 1) + ctl.Width * (i - 1), 5);
                    ctl.MouseClick += new MouseEventHandler(Item_MouseClick);

                    this.pnlCYFuncs.Controls.Add(ctl);
                    i++;
                }
            }
        }

        /// <summary>
        /// Each call creates a new login control and adds it to pnlLogin. It is docked to fill that
        /// panel, and the parent form and context are passed on to it.
        /// </summary>
        public override void LoadLoginInfo()
        {
            ctrLogin = new CtrLoginRight();
            ctrLogin.Name = "ctrLoginRight";
            this.ctrLogin.TBContext = tBContext;
            this.ctrLogin.BackColor = Color.Transparent;
            this.ctrLogin.Dock = System.Windows.Forms.DockStyle.Fill;

            ((CtrLoginRight)ctrLogin).ShowKFQR += new EventHandler(CtrLogin_ShowKFQR);
            ((CtrLoginRight)ctrLogin).HideKFQR += new EventHandler(CtrLogin_HideKFQR);

            this.ctrLogin.parentForm = (AlvorioWinLib.Common.BaseForm.EpHomeBase)this.parentForm;
            this.pnlLogin.Controls.Add(ctrLogin);
        }

        private void CtrLogin_HideKFQR(object sender, EventArgs e)
        {
            this.pnlPicHide.Visible = false;
        }

        //显示微信二维码
        private void CtrLogin_ShowKFQR(object sender, EventArgs e)
        {


            // With no customer-service info, the method returns and the popup stays hidden.
            CSInfo cSInfo = AdvanceTBGlobalInfo.gUser.CSInfo;
            if (cSInfo == null)
                return;

            this.pnlPicHide.Visible = true;

            try
            {
                // A non-null URL takes priority over the embedded base64 picture.
                if (cSInfo.WxQrCodeUrl != null)
                {
                    //在线网址 显示 (可用于开发调试)
                    WebRequest webreq = WebRequest.Create(cSInfo.WxQrCodeUrl);
                    WebResponse webres = webreq.GetResponse();
                    using (Stream stream = webres.GetResponseStream())
                    using (Image img = System.Drawing.Image.FromStream(stream))
                    {
                        // Image.FromStream needs its stream to stay open. Copying into a new
                        // Bitmap lets the using blocks close the response stream and the temporary
                        // image.
                        this.picHide.Image = new Bitmap(img);
                    }
                }
                else
                {
                    string base64String = cSInfo.WxQRCodePic;


                    //开放平台 接口 2020.2.20 格式带了 data:image/png;base64, 所以做兼容 2020.9.25
                    //添加微信二维码显示
                    if (base64String.StartsWith("data:"))
                    {
                        // Everything up to and including the first comma is dropped, for example
                        // the "data:image/png;base64," header.
                        base64String = base64String.Substring(base64String.IndexOf(",") + 1);
                    }



                    byte[] bytes = Convert.FromBase64String(base64String);
                    System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes);
                    this.picHide.Image = System.Drawing.Image.FromStream(stream);
                }
            }
            catch (Exception)
            {
                // A failed download, bad base64 text or an unreadable image hides both the picture
                // and its popup instead of leaving an empty frame.
                this.picHide.Visible = false;
                this.pnlPicHide.Visible = false;
            }


        }


        /// <summary>
        /// Rebuilding the list recomputes each card width from the new flowHistory width.
        /// </summary>
        private void FlowHistory_SizeChanged(object sender, EventArgs e)
        {
            LoadFileList();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The top row is 190 pixels high: pnlLogin (400) and pnlTopSplit (20) dock right, and
        /// pnlCY fills the remaining 828. pnlPicHide is added to this control first, which puts it
        /// at the front of the z-order. It is anchored top-right so it floats over the panels below
        /// the login area, and it starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeDeskCtl));
            this.pnlTopLine = new DSkin.Controls.DSkinPanel();
            this.pnlCY = new DSkin.Controls.DSkinPanel();
            this.pnlCYFuncs = new DSkin.Controls.DSkinNewPanel();
            this.lblCY = new TalreNex.Controls.ContentLabel();
            this.pnlTopSplit = new DSkin.Controls.DSkinPanel();
            this.pnlLogin = new DSkin.Controls.DSkinPanel();
            this.pnlSplitLine = new DSkin.Controls.DSkinPanel();
            this.pnlBottomLine = new DSkin.Controls.DSkinPanel();
            this.btnOpenPrj = new DSkin.Controls.DSkinButton();
            this.btnNewPrj = new DSkin.Controls.DSkinButton();
            this.flowHistory = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.pnlPicHide = new DSkin.Controls.DSkinPanel();
            this.picHide = new DSkin.Controls.DSkinPictureBox();
            this.pnlTopLine.SuspendLayout();
            this.pnlCY.SuspendLayout();
            this.pnlBottomLine.SuspendLayout();
            this.pnlPicHide.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopLine
            // 
            this.pnlTopLine.BackColor = System.Drawing.Color.Transparent;
            this.pnlTopLine.Controls.Add(this.pnlCY);
            this.pnlTopLine.Controls.Add(this.pnlTopSplit);
            this.pnlTopLine.Controls.Add(this.pnlLogin);
            this.pnlTopLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopLine.Location = new System.Drawing.Point(16, 16);
            this.pnlTopLine.Name = "pnlTopLine";
            this.pnlTopLine.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTopLine.RightBottom")));
            this.pnlTopLine.Size = new System.Drawing.Size(1248, 190);
            this.pnlTopLine.TabIndex = 0;
            this.pnlTopLine.Text = "dSkinPanel1";
            // 
            // pnlCY
            // 
            this.pnlCY.BackColor = System.Drawing.Color.White;
            this.pnlCY.Controls.Add(this.pnlCYFuncs);
            this.pnlCY.Controls.Add(this.lblCY);
            this.pnlCY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCY.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.pnlCY.DuiBackgroundRender.Radius = 16;
            this.pnlCY.DuiBackgroundRender.RenderBorders = true;
            this.pnlCY.Location = new System.Drawing.Point(0, 0);
            this.pnlCY.Name = "pnlCY";
            this.pnlCY.Padding = new System.Windows.Forms.Padding(16, 16, 16, 10);
            this.pnlCY.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlCY.RightBottom")));
            this.pnlCY.Size = new System.Drawing.Size(828, 190);
            this.pnlCY.TabIndex = 2;
            this.pnlCY.Text = "dSkinPanel6";
            // 
            // pnlCYFuncs
            // 
            this.pnlCYFuncs.BackColor = System.Drawing.Color.White;
            this.pnlCYFuncs.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCYFuncs.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.pnlCYFuncs.DuiBackgroundRender.Radius = 8;
            this.pnlCYFuncs.DuiBackgroundRender.RenderBorders = true;
            this.pnlCYFuncs.Location = new System.Drawing.Point(16, 52);
            this.pnlCYFuncs.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCYFuncs.Name = "pnlCYFuncs";
            this.pnlCYFuncs.Size = new System.Drawing.Size(796, 128);
            this.pnlCYFuncs.TabIndex = 6;
            // 
            // lblCY
            // 
            this.lblCY.AutoEllipsis = true;
            this.lblCY.AutoSize = false;
            this.lblCY.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCY.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblCY.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblCY.Location = new System.Drawing.Point(16, 16);
            this.lblCY.Margin = new System.Windows.Forms.Padding(0);
            this.lblCY.Name = "lblCY";
            this.lblCY.Size = new System.Drawing.Size(796, 30);
            this.lblCY.TabIndex = 1;
            this.lblCY.Text = "常用功能";
            this.lblCY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCY.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlTopSplit
            // 
            this.pnlTopSplit.BackColor = System.Drawing.Color.Transparent;
            this.pnlTopSplit.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTopSplit.Location = new System.Drawing.Point(828, 0);
            this.pnlTopSplit.Name = "pnlTopSplit";
            this.pnlTopSplit.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTopSplit.RightBottom")));
            this.pnlTopSplit.Size = new System.Drawing.Size(20, 190);
            this.pnlTopSplit.TabIndex = 1;
            this.pnlTopSplit.Text = "dSkinPanel5";
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackColor = System.Drawing.Color.Transparent;
            this.pnlLogin.BackgroundImage = TorveRex.Resource.Properties.T12.Resources.UserBkg_T12;
            this.pnlLogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlLogin.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlLogin.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.pnlLogin.DuiBackgroundRender.Radius = 16;
            this.pnlLogin.DuiBackgroundRender.RenderBorders = true;
            this.pnlLogin.Location = new System.Drawing.Point(848, 0);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLogin.RightBottom")));
            this.pnlLogin.Size = new System.Drawing.Size(400, 190);
            this.pnlLogin.TabIndex = 0;
            this.pnlLogin.Text = "dSkinPanel4";
            // 
            // pnlSplitLine
            // 
            this.pnlSplitLine.BackColor = System.Drawing.Color.Transparent;
            this.pnlSplitLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSplitLine.Location = new System.Drawing.Point(16, 206);
            this.pnlSplitLine.Name = "pnlSplitLine";
            this.pnlSplitLine.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlSplitLine.RightBottom")));
            this.pnlSplitLine.Size = new System.Drawing.Size(1248, 21);
            this.pnlSplitLine.TabIndex = 1;
            this.pnlSplitLine.Text = "dSkinPanel2";
            // 
            // pnlBottomLine
            // 
            this.pnlBottomLine.BackColor = System.Drawing.Color.White;
            this.pnlBottomLine.Controls.Add(this.btnOpenPrj);
            this.pnlBottomLine.Controls.Add(this.btnNewPrj);
            this.pnlBottomLine.Controls.Add(this.flowHistory);
            this.pnlBottomLine.Controls.Add(this.contentLabel1);
            this.pnlBottomLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottomLine.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.pnlBottomLine.DuiBackgroundRender.Radius = 16;
            this.pnlBottomLine.DuiBackgroundRender.RenderBorders = true;
            this.pnlBottomLine.Location = new System.Drawing.Point(16, 227);
            this.pnlBottomLine.Name = "pnlBottomLine";
            this.pnlBottomLine.Padding = new System.Windows.Forms.Padding(16);
            this.pnlBottomLine.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBottomLine.RightBottom")));
            this.pnlBottomLine.Size = new System.Drawing.Size(1248, 439);
            this.pnlBottomLine.TabIndex = 2;
            this.pnlBottomLine.Text = "dSkinPanel3";
            // 
            // btnOpenPrj
            // 
            this.btnOpenPrj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenPrj.ButtonBorderWidth = 1;
            this.btnOpenPrj.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenPrj.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOpenPrj.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.btnOpenPrj.DuiBackgroundRender.Radius = 2;
            this.btnOpenPrj.DuiBackgroundRender.RenderBorders = true;
            this.btnOpenPrj.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOpenPrj.ForeColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.btnOpenPrj.HoverColor = System.Drawing.Color.Empty;
            this.btnOpenPrj.HoverImage = null;
            this.btnOpenPrj.Image = TorveRex.Resource.Properties.T12.Resources.btnOpenPrj_T12;
            this.btnOpenPrj.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpenPrj.ImageOffset = new System.Drawing.Point(7, 1);
            this.btnOpenPrj.Location = new System.Drawing.Point(1074, 16);
            this.btnOpenPrj.Name = "btnOpenPrj";
            this.btnOpenPrj.NormalImage = null;
            this.btnOpenPrj.PressColor = System.Drawing.Color.Empty;
            this.btnOpenPrj.PressedImage = null;
            this.btnOpenPrj.Radius = 0;
            this.btnOpenPrj.ShowButtonBorder = true;
            this.btnOpenPrj.Size = new System.Drawing.Size(76, 24);
            this.btnOpenPrj.TabIndex = 8;
            this.btnOpenPrj.Text = "打开工程";
            this.btnOpenPrj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpenPrj.TextInnerPadding = new System.Windows.Forms.Padding(14, 1, 0, 0);
            this.btnOpenPrj.TextPadding = 0;
            // 
            // btnNewPrj
            // 
            this.btnNewPrj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewPrj.BaseColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.btnNewPrj.ButtonBorderWidth = 1;
            this.btnNewPrj.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNewPrj.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNewPrj.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.btnNewPrj.DuiBackgroundRender.Radius = 2;
            this.btnNewPrj.DuiBackgroundRender.RenderBorders = true;
            this.btnNewPrj.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnNewPrj.ForeColor = System.Drawing.Color.White;
            this.btnNewPrj.HoverColor = System.Drawing.Color.Empty;
            this.btnNewPrj.HoverImage = null;
            this.btnNewPrj.Image = TorveRex.Resource.Properties.T12.Resources.btnAddPrj_T12;
            this.btnNewPrj.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewPrj.ImageOffset = new System.Drawing.Point(7, 0);
            this.btnNewPrj.Location = new System.Drawing.Point(1156, 16);
            this.btnNewPrj.Name = "btnNewPrj";
            this.btnNewPrj.NormalImage = null;
            this.btnNewPrj.PressColor = System.Drawing.Color.Empty;
            this.btnNewPrj.PressedImage = null;
            this.btnNewPrj.Radius = 0;
            this.btnNewPrj.ShowButtonBorder = true;
            this.btnNewPrj.Size = new System.Drawing.Size(76, 24);
            this.btnNewPrj.TabIndex = 7;
            this.btnNewPrj.Text = "新建工程";
            this.btnNewPrj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNewPrj.TextInnerPadding = new System.Windows.Forms.Padding(14, 1, 0, 0);
            this.btnNewPrj.TextPadding = 0;
            // 
            // flowHistory
            // 
            this.flowHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowHistory.BackColor = System.Drawing.Color.White;
            this.flowHistory.BitmapCache = false;
            this.flowHistory.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
            this.flowHistory.DuiBackgroundRender.Radius = 8;
            this.flowHistory.DuiBackgroundRender.RenderBorders = true;
            this.flowHistory.Location = new System.Drawing.Point(16, 46);
            this.flowHistory.Margin = new System.Windows.Forms.Padding(0);
            this.flowHistory.Name = "flowHistory";
            this.flowHistory.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowHistory.RightBottom")));
            this.flowHistory.Size = new System.Drawing.Size(1232, 358);
            this.flowHistory.TabIndex = 6;
            this.flowHistory.SizeChanged += new System.EventHandler(this.FlowHistory_SizeChanged);
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.contentLabel1.Location = new System.Drawing.Point(16, 16);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(145, 30);
            this.contentLabel1.TabIndex = 2;
            this.contentLabel1.Text = "最近项目";
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlPicHide
            // 
            this.pnlPicHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPicHide.BackColor = System.Drawing.Color.White;
            this.pnlPicHide.Controls.Add(this.picHide);
            this.pnlPicHide.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(67, 153, 255);
            this.pnlPicHide.DuiBackgroundRender.Radius = 12;
            this.pnlPicHide.DuiBackgroundRender.RenderBorders = true;
            this.pnlPicHide.Location = new System.Drawing.Point(1000, 197);
            this.pnlPicHide.Name = "pnlPicHide";
            this.pnlPicHide.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPicHide.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlPicHide.RightBottom")));
            this.pnlPicHide.Size = new System.Drawing.Size(130, 130);
            this.pnlPicHide.TabIndex = 0;
            this.pnlPicHide.Text = "dSkinPanel1";
            this.pnlPicHide.Visible = false;
            // 
            // picHide
            // 
            this.picHide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picHide.Image = null;
            this.picHide.Images = null;
            this.picHide.Location = new System.Drawing.Point(20, 20);
            this.picHide.Name = "picHide";
            this.picHide.Size = new System.Drawing.Size(90, 90);
            this.picHide.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picHide.TabIndex = 0;
            this.picHide.Text = "dSkinPictureBox1";
            // 
            // HomeDeskCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlPicHide);
            this.Controls.Add(this.pnlBottomLine);
            this.Controls.Add(this.pnlSplitLine);
            this.Controls.Add(this.pnlTopLine);
            this.Name = "HomeDeskCtl";
            this.Padding = new System.Windows.Forms.Padding(16);
            this.Size = new System.Drawing.Size(1280, 682);
            this.pnlTopLine.ResumeLayout(false);
            this.pnlCY.ResumeLayout(false);
            this.pnlBottomLine.ResumeLayout(false);
            this.pnlPicHide.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
