using System.Windows.Forms;

namespace TorveRex.Pro.Component.ZiLiao
{
    partial class ZDYZiLiaoView
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panBase = new DSkin.Controls.DSkinPanel();
            this.panContent = new DSkin.Controls.DSkinPanel();
            this.panZiLiao = new DSkin.Controls.DSkinPanel();
            this.controlHost1 = new DSkin.Controls.DSkinPanel();
            this.gridZiLiao = new TalreNex.Controls.NormalGridList();
            this.panSearch = new DSkin.Controls.DSkinPanel();
            this.linkScanFile = new System.Windows.Forms.LinkLabel();
            this.lblSelectTip = new DSkin.Controls.DSkinLabel();
            this.searchName = new TalreNex.Controls.SearchControl();
            this.panList = new DSkin.Controls.DSkinPanel();
            this.lstContent = new DSkin.Controls.DSkinListBox();
            this.controlHost = new DSkin.Controls.DSkinPanel();
            this.treeViewType = new TalreNex.Controls.FileTreeView();
            this.panButton = new DSkin.Controls.DSkinPanel();
            this.btnPrint = new TalreNex.Controls.WhiteBlueButton();
            this.btnBack = new TalreNex.Controls.BlueButton();
            this.panMenu = new DSkin.Controls.DSkinPanel();
            this.dropDWType = new TalreNex.Controls.DropDownList();
            this.btnGetHuiYuanInfo = new TalreNex.Controls.BlueButton();
            this.lblInfo = new DSkin.Controls.DSkinLabel();
            this.panBase.SuspendLayout();
            this.panContent.SuspendLayout();
            this.panZiLiao.SuspendLayout();
            this.controlHost1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridZiLiao)).BeginInit();
            this.panSearch.SuspendLayout();
            this.panList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstContent)).BeginInit();
            this.controlHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewType)).BeginInit();
            this.panButton.SuspendLayout();
            this.panMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dropDWType.InnerListBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panBase
            // 
            this.panBase.BackColor = System.Drawing.Color.White;
            this.panBase.Controls.Add(this.panContent);
            this.panBase.Controls.Add(this.panButton);
            this.panBase.Controls.Add(this.panMenu);
            this.panBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBase.Location = new System.Drawing.Point(0, 0);
            this.panBase.Margin = new System.Windows.Forms.Padding(2);
            this.panBase.Name = "panBase";
            this.panBase.RightBottom = global::TorveRex.Bizlogic.Properties.DrawImage.Control;
            this.panBase.Size = new System.Drawing.Size(1292, 697);
            this.panBase.TabIndex = 0;
            this.panBase.Text = "dSkinPanel1";
            // 
            // panContent
            // 
            this.panContent.BackColor = System.Drawing.Color.Transparent;
            this.panContent.Controls.Add(this.panZiLiao);
            this.panContent.Controls.Add(this.panList);
            this.panContent.Controls.Add(this.controlHost);
            this.panContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panContent.Location = new System.Drawing.Point(0, 63);
            this.panContent.Margin = new System.Windows.Forms.Padding(2);
            this.panContent.Name = "panContent";
            this.panContent.RightBottom = global::TorveRex.Bizlogic.Properties.DrawImage.Control;
            this.panContent.Size = new System.Drawing.Size(1292, 560);
            this.panContent.TabIndex = 2;
            this.panContent.Text = "dSkinPanel1";
            // 
            // panZiLiao
            // 
            this.panZiLiao.BackColor = System.Drawing.Color.Transparent;
            this.panZiLiao.Borders.LeftColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panZiLiao.Controls.Add(this.controlHost1);
            this.panZiLiao.Controls.Add(this.panSearch);
            this.panZiLiao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panZiLiao.Location = new System.Drawing.Point(620, 0);
            this.panZiLiao.Name = "panZiLiao";
            this.panZiLiao.RightBottom = global::TorveRex.Bizlogic.Properties.DrawImage.PanelBackGround;
            this.panZiLiao.Size = new System.Drawing.Size(672, 560);
            this.panZiLiao.TabIndex = 2;
            this.panZiLiao.Text = "dSkinPanel1";
            // 
            // controlHost1
            // 
            this.controlHost1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.controlHost1.BackColor = System.Drawing.Color.White;
            this.controlHost1.Controls.Add(this.gridZiLiao);
            this.controlHost1.Location = new System.Drawing.Point(16, 66);
            this.controlHost1.Name = "controlHost1";
            this.controlHost1.RightBottom = global::TorveRex.Bizlogic.Properties.DrawImage.PanelBackGround;
            this.controlHost1.Size = new System.Drawing.Size(644, 494);
            this.controlHost1.TabIndex = 4;
            this.controlHost1.Text = "controlHost1";
            // 
            // gridZiLiao
            // 
            this.gridZiLiao.BackPageButton.AdaptImage = true;
            this.gridZiLiao.BackPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridZiLiao.BackPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridZiLiao.BackPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridZiLiao.BackPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridZiLiao.BackPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridZiLiao.BackPageButton.Location = new System.Drawing.Point(488, 4);
            this.gridZiLiao.BackPageButton.Name = "BackPageButton";
            this.gridZiLiao.BackPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridZiLiao.BackPageButton.Radius = 0;
            this.gridZiLiao.BackPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridZiLiao.BackPageButton.Text = "下一页";
            this.gridZiLiao.BackPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridZiLiao.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridZiLiao.Borders.AllColor = System.Drawing.Color.FromArgb(235, 240, 244);
            this.gridZiLiao.Borders.AllWidth = 0;
            this.gridZiLiao.Borders.BottomColor = System.Drawing.Color.FromArgb(235, 240, 244);
            this.gridZiLiao.Borders.BottomWidth = 0;
            this.gridZiLiao.Borders.LeftColor = System.Drawing.Color.FromArgb(235, 240, 244);
            this.gridZiLiao.Borders.LeftWidth = 0;
            this.gridZiLiao.Borders.RightColor = System.Drawing.Color.FromArgb(235, 240, 244);
            this.gridZiLiao.Borders.RightWidth = 0;
            this.gridZiLiao.Borders.TopColor = System.Drawing.Color.FromArgb(235, 240, 244);
            this.gridZiLiao.Borders.TopWidth = 0;
            this.gridZiLiao.ColumnHeight = 42;
            this.gridZiLiao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridZiLiao.DoubleItemsBackColor = System.Drawing.Color.Transparent;
            this.gridZiLiao.EnabledOrder = true;
            this.gridZiLiao.EnablePage = false;
            this.gridZiLiao.FirstPageButton.AdaptImage = true;
            this.gridZiLiao.FirstPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridZiLiao.FirstPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridZiLiao.FirstPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridZiLiao.FirstPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridZiLiao.FirstPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridZiLiao.FirstPageButton.Location = new System.Drawing.Point(440, 4);
            this.gridZiLiao.FirstPageButton.Name = "FirstPageButton";
            this.gridZiLiao.FirstPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridZiLiao.FirstPageButton.Radius = 0;
            this.gridZiLiao.FirstPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridZiLiao.FirstPageButton.Text = "首页";
            this.gridZiLiao.FirstPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridZiLiao.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridZiLiao.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridZiLiao.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.gridZiLiao.GoPageButton.AdaptImage = true;
            this.gridZiLiao.GoPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridZiLiao.GoPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(30, 0, 0, 0);
            this.gridZiLiao.GoPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridZiLiao.GoPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridZiLiao.GoPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridZiLiao.GoPageButton.Location = new System.Drawing.Point(290, 4);
            this.gridZiLiao.GoPageButton.Name = "GoPageButton";
            this.gridZiLiao.GoPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridZiLiao.GoPageButton.Radius = 0;
            this.gridZiLiao.GoPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridZiLiao.GoPageButton.Text = "跳转";
            this.gridZiLiao.GoPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridZiLiao.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridZiLiao.GridLineColor = System.Drawing.Color.FromArgb(235, 240, 244);
            this.gridZiLiao.GridLineShowMode = DSkin.Controls.GridLineShowModes.Normal;
            this.gridZiLiao.HeaderFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridZiLiao.HeaderForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.gridZiLiao.HoverItemsBackColor = System.Drawing.Color.Empty;
            this.gridZiLiao.HScrollBar.AutoSize = false;
            this.gridZiLiao.HScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridZiLiao.HScrollBar.Fillet = true;
            this.gridZiLiao.HScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridZiLiao.HScrollBar.Location = new System.Drawing.Point(0, 56);
            this.gridZiLiao.HScrollBar.Name = "";
            this.gridZiLiao.HScrollBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.gridZiLiao.HScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridZiLiao.HScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridZiLiao.HScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridZiLiao.HScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridZiLiao.HScrollBar.Size = new System.Drawing.Size(644, 8);
            this.gridZiLiao.HScrollBar.Visible = false;
            this.gridZiLiao.LastPageButton.AdaptImage = true;
            this.gridZiLiao.LastPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridZiLiao.LastPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridZiLiao.LastPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridZiLiao.LastPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridZiLiao.LastPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridZiLiao.LastPageButton.Location = new System.Drawing.Point(596, 4);
            this.gridZiLiao.LastPageButton.Name = "LastPageButton";
            this.gridZiLiao.LastPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridZiLiao.LastPageButton.Radius = 0;
            this.gridZiLiao.LastPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridZiLiao.LastPageButton.Text = "尾页";
            this.gridZiLiao.LastPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridZiLiao.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridZiLiao.Location = new System.Drawing.Point(0, 0);
            this.gridZiLiao.Margin = new System.Windows.Forms.Padding(0);
            this.gridZiLiao.Name = "gridZiLiao";
            this.gridZiLiao.NextPageButton.AdaptImage = true;
            this.gridZiLiao.NextPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridZiLiao.NextPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridZiLiao.NextPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridZiLiao.NextPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridZiLiao.NextPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridZiLiao.NextPageButton.Location = new System.Drawing.Point(542, 4);
            this.gridZiLiao.NextPageButton.Name = "NextPageButton";
            this.gridZiLiao.NextPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridZiLiao.NextPageButton.Radius = 0;
            this.gridZiLiao.NextPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridZiLiao.NextPageButton.Text = "下一页";
            this.gridZiLiao.NextPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridZiLiao.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridZiLiao.RowHeight = 40;
            this.gridZiLiao.SelectedItem = null;
            this.gridZiLiao.SelectedItemsBackColor = System.Drawing.Color.Empty;
            this.gridZiLiao.Size = new System.Drawing.Size(644, 494);
            this.gridZiLiao.TabIndex = 3;
            this.gridZiLiao.VScrollBar.AutoSize = false;
            this.gridZiLiao.VScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridZiLiao.VScrollBar.BitmapCache = true;
            this.gridZiLiao.VScrollBar.Fillet = true;
            this.gridZiLiao.VScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridZiLiao.VScrollBar.LargeChange = 1000;
            this.gridZiLiao.VScrollBar.Location = new System.Drawing.Point(635, 1);
            this.gridZiLiao.VScrollBar.Margin = new System.Windows.Forms.Padding(1);
            this.gridZiLiao.VScrollBar.Maximum = 10000;
            this.gridZiLiao.VScrollBar.Name = "";
            this.gridZiLiao.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridZiLiao.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridZiLiao.VScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridZiLiao.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridZiLiao.VScrollBar.ShowArrow = false;
            this.gridZiLiao.VScrollBar.Size = new System.Drawing.Size(8, 449);
            this.gridZiLiao.VScrollBar.SmallChange = 500;
            this.gridZiLiao.VScrollBar.Visible = false;
            this.gridZiLiao.AcceptTask += new System.EventHandler<DSkin.DirectUI.AcceptTaskEventArgs>(this.gridZiLiao_AcceptTask);
            this.gridZiLiao.SizeChanged += new System.EventHandler(this.gridZiLiao_SizeChanged);
            // 
            // panSearch
            // 
            this.panSearch.BackColor = System.Drawing.Color.White;
            this.panSearch.Borders.LeftColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panSearch.Controls.Add(this.linkScanFile);
            this.panSearch.Controls.Add(this.lblSelectTip);
            this.panSearch.Controls.Add(this.searchName);
            this.panSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.panSearch.Location = new System.Drawing.Point(0, 0);
            this.panSearch.Name = "panSearch";
            this.panSearch.RightBottom = global::TorveRex.Bizlogic.Properties.DrawImage.PanelBackGround;
            this.panSearch.Size = new System.Drawing.Size(672, 66);
            this.panSearch.TabIndex = 2;
            this.panSearch.Text = "dSkinPanel1";
            // 
            // linkScanFile
            // 
            this.linkScanFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkScanFile.AutoSize = true;
            this.linkScanFile.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkScanFile.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkScanFile.LinkColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.linkScanFile.Location = new System.Drawing.Point(202, 22);
            this.linkScanFile.Name = "linkScanFile";
            this.linkScanFile.Size = new System.Drawing.Size(231, 20);
            this.linkScanFile.TabIndex = 10;
            this.linkScanFile.TabStop = true;
            this.linkScanFile.Text = "查档项目结束后资料自动失效";
            this.linkScanFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkScanFile_LinkClicked);
            // 
            // lblSelectTip
            // 
            this.lblSelectTip.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectTip.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblSelectTip.Location = new System.Drawing.Point(16, 23);
            this.lblSelectTip.Name = "lblSelectTip";
            this.lblSelectTip.Size = new System.Drawing.Size(77, 21);
            this.lblSelectTip.TabIndex = 3;
            this.lblSelectTip.Text = "查档资料：";
            // 
            // searchName
            // 
            this.searchName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchName.BackColor = System.Drawing.Color.White;
            this.searchName.BitmapCache = false;
            this.searchName.Location = new System.Drawing.Point(449, 15);
            this.searchName.Margin = new System.Windows.Forms.Padding(0);
            this.searchName.Name = "searchName";
            this.searchName.RightBottom = global::TorveRex.Bizlogic.Properties.DrawImage.SearchInput;
            this.searchName.Size = new System.Drawing.Size(211, 36);
            this.searchName.TabIndex = 0;
            this.searchName.WaterText = "请输入名称或档案号";
            this.searchName.SearchClick += new System.EventHandler(this.searchName_SearchClick);
            // 
            // panList
            // 
            this.panList.BackColor = System.Drawing.Color.Transparent;
            this.panList.Borders.LeftColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panList.Controls.Add(this.lstContent);
            this.panList.Dock = System.Windows.Forms.DockStyle.Left;
            this.panList.Location = new System.Drawing.Point(190, 0);
            this.panList.Name = "panList";
            this.panList.RightBottom = global::TorveRex.Bizlogic.Properties.DrawImage.PanelBackGround;
            this.panList.Size = new System.Drawing.Size(430, 560);
            this.panList.TabIndex = 1;
            this.panList.Text = "dSkinPanel1";
            // 
            // lstContent
            // 
            this.lstContent.BackColor = System.Drawing.Color.Transparent;
            this.lstContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstContent.Location = new System.Drawing.Point(0, 0);
            this.lstContent.Name = "lstContent";
            this.lstContent.ScrollBarWidth = 12;
            this.lstContent.Size = new System.Drawing.Size(430, 560);
            this.lstContent.SmoothScroll = true;
            this.lstContent.TabIndex = 0;
            this.lstContent.Value = 0D;
            // 
            // controlHost
            // 
            this.controlHost.BackColor = System.Drawing.Color.White;
            this.controlHost.Controls.Add(this.treeViewType);
            this.controlHost.Dock = System.Windows.Forms.DockStyle.Left;
            this.controlHost.Location = new System.Drawing.Point(0, 0);
            this.controlHost.Name = "controlHost";
            this.controlHost.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.controlHost.RightBottom = global::TorveRex.Bizlogic.Properties.DrawImage.DialogMenu;
            this.controlHost.Size = new System.Drawing.Size(190, 560);
            this.controlHost.TabIndex = 0;
            // 
            // treeViewType
            // 
            this.treeViewType.BackColor = System.Drawing.Color.White;
            this.treeViewType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewType.DragEnterItemBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            this.treeViewType.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.treeViewType.HorizontalScrollBarVisible = false;
            this.treeViewType.ItemBackColorHover = System.Drawing.Color.FromArgb(243, 247, 255);
            this.treeViewType.ItemBorderColorHover = System.Drawing.Color.White;
            this.treeViewType.ItemSelectedBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            this.treeViewType.ItemSelectedBorderColor = System.Drawing.Color.White;
            this.treeViewType.Location = new System.Drawing.Point(0, 10);
            this.treeViewType.Margin = new System.Windows.Forms.Padding(0);
            this.treeViewType.Name = "treeViewType";
            this.treeViewType.Size = new System.Drawing.Size(190, 550);
            this.treeViewType.TabIndex = 7;
            this.treeViewType.SelectedNodeChanged += new System.EventHandler(this.treeViewType_SelectedNodeChanged);
            this.treeViewType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewType_KeyDown);
            // 
            // panButton
            // 
            this.panButton.BackColor = System.Drawing.Color.Transparent;
            this.panButton.Borders.TopColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panButton.Controls.Add(this.btnPrint);
            this.panButton.Controls.Add(this.btnBack);
            this.panButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panButton.Location = new System.Drawing.Point(0, 623);
            this.panButton.Margin = new System.Windows.Forms.Padding(2);
            this.panButton.Name = "panButton";
            this.panButton.RightBottom = global::TorveRex.Bizlogic.Properties.DrawImage.DialogMenu;
            this.panButton.Size = new System.Drawing.Size(1292, 74);
            this.panButton.TabIndex = 1;
            this.panButton.Text = "dSkinPanel1";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnPrint.AutoSize = false;
            this.btnPrint.ButtonBorderWidth = 1;
            this.btnPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrint.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnPrint.DuiBackgroundRender.Radius = 4;
            this.btnPrint.DuiBackgroundRender.RenderBorders = true;
            this.btnPrint.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnPrint.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnPrint.HoverImage = null;
            this.btnPrint.Location = new System.Drawing.Point(631, 13);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.NormalImage = null;
            this.btnPrint.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnPrint.PressedImage = null;
            this.btnPrint.Radius = 4;
            this.btnPrint.ShowButtonBorder = true;
            this.btnPrint.Size = new System.Drawing.Size(136, 40);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "资料生成";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.TextInnerPadding = new System.Windows.Forms.Padding(0, 6, 0, 5);
            this.btnPrint.TextPadding = 0;
            this.btnPrint.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnBack.AutoSize = false;
            this.btnBack.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnBack.ButtonBorderWidth = 1;
            this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBack.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnBack.DuiBackgroundRender.Radius = 4;
            this.btnBack.DuiBackgroundRender.RenderBorders = true;
            this.btnBack.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnBack.HoverImage = null;
            this.btnBack.Location = new System.Drawing.Point(550, 13);
            this.btnBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnBack.Name = "btnBack";
            this.btnBack.NormalImage = null;
            this.btnBack.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnBack.PressedImage = null;
            this.btnBack.Radius = 4;
            this.btnBack.ShowButtonBorder = true;
            this.btnBack.Size = new System.Drawing.Size(70, 40);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "返回";
            this.btnBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBack.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnBack.TextPadding = 0;
            this.btnBack.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // panMenu
            // 
            this.panMenu.BackColor = System.Drawing.Color.Transparent;
            this.panMenu.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panMenu.Controls.Add(this.dropDWType);
            this.panMenu.Controls.Add(this.btnGetHuiYuanInfo);
            this.panMenu.Controls.Add(this.lblInfo);
            this.panMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.panMenu.Location = new System.Drawing.Point(0, 0);
            this.panMenu.Margin = new System.Windows.Forms.Padding(2);
            this.panMenu.Name = "panMenu";
            this.panMenu.RightBottom = global::TorveRex.Bizlogic.Properties.DrawImage.DialogHeader;
            this.panMenu.Size = new System.Drawing.Size(1292, 63);
            this.panMenu.TabIndex = 0;
            // 
            // dropDWType
            // 
            this.dropDWType.AutoDrawSelecedItem = true;
            this.dropDWType.ButtonBorderWidth = 1;
            this.dropDWType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dropDWType.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dropDWType.DisplayMember = null;
            this.dropDWType.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.dropDWType.DuiBackgroundRender.Radius = 4;
            this.dropDWType.DuiBackgroundRender.RenderBorders = true;
            this.dropDWType.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dropDWType.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.dropDWType.HoverColor = System.Drawing.Color.White;
            this.dropDWType.HoverImage = null;
            this.dropDWType.Image = global::TorveRex.Bizlogic.Properties.Resources.arrowDown;
            this.dropDWType.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dropDWType.ImageOffset = new System.Drawing.Point(-10, 0);
            this.dropDWType.InnerListBox.BackColor = System.Drawing.Color.White;
            this.dropDWType.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.dropDWType.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dropDWType.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dropDWType.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.dropDWType.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.dropDWType.InnerListBox.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.dropDWType.InnerListBox.DuiBackgroundRender.Radius = 4;
            this.dropDWType.InnerListBox.DuiBackgroundRender.RenderBorders = true;
            this.dropDWType.InnerListBox.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dropDWType.InnerListBox.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dropDWType.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.dropDWType.InnerListBox.Name = "";
            this.dropDWType.InnerListBox.ScrollBarWidth = 12;
            this.dropDWType.InnerListBox.TabIndex = 0;
            this.dropDWType.InnerListBox.Value = 0D;
            this.dropDWType.IsDrawText = false;
            this.dropDWType.ItemHoverBackColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.dropDWType.Location = new System.Drawing.Point(21, 16);
            this.dropDWType.Margin = new System.Windows.Forms.Padding(0);
            this.dropDWType.Name = "dropDWType";
            this.dropDWType.NormalImage = null;
            this.dropDWType.PaddingLeft = 2;
            this.dropDWType.PressColor = System.Drawing.Color.White;
            this.dropDWType.PressedImage = null;
            this.dropDWType.Radius = 0;
            this.dropDWType.SelectedIndex = -1;
            this.dropDWType.ShowArrow = false;
            this.dropDWType.ShowButtonBorder = false;
            this.dropDWType.Size = new System.Drawing.Size(280, 32);
            this.dropDWType.TabIndex = 1;
            this.dropDWType.Text = "项目管理单位:全市工程建设项目招标单位物资采购单位";
            this.dropDWType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dropDWType.TextPadding = 3;
            this.dropDWType.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dropDWType.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.dropDWType.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.dropDWType.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.dropDWType.ToolStripDropDown.Name = "";
            this.dropDWType.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.dropDWType.ToolStripDropDown.Resizable = false;
            this.dropDWType.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.dropDWType.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.dropDWType.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.dropDWType.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.LeftBottom;
            this.dropDWType.ValueMember = null;
            this.dropDWType.SelectedIndexChanged += new System.EventHandler(this.dropDWType_SelectedIndexChanged);
            // 
            // btnGetHuiYuanInfo
            // 
            this.btnGetHuiYuanInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetHuiYuanInfo.AutoSize = false;
            this.btnGetHuiYuanInfo.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnGetHuiYuanInfo.ButtonBorderWidth = 1;
            this.btnGetHuiYuanInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGetHuiYuanInfo.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnGetHuiYuanInfo.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnGetHuiYuanInfo.DuiBackgroundRender.Radius = 4;
            this.btnGetHuiYuanInfo.DuiBackgroundRender.RenderBorders = true;
            this.btnGetHuiYuanInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnGetHuiYuanInfo.ForeColor = System.Drawing.Color.White;
            this.btnGetHuiYuanInfo.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnGetHuiYuanInfo.HoverImage = null;
            this.btnGetHuiYuanInfo.Location = new System.Drawing.Point(1183, 16);
            this.btnGetHuiYuanInfo.Margin = new System.Windows.Forms.Padding(0);
            this.btnGetHuiYuanInfo.Name = "btnGetHuiYuanInfo";
            this.btnGetHuiYuanInfo.NormalImage = null;
            this.btnGetHuiYuanInfo.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnGetHuiYuanInfo.PressedImage = null;
            this.btnGetHuiYuanInfo.Radius = 4;
            this.btnGetHuiYuanInfo.ShowButtonBorder = true;
            this.btnGetHuiYuanInfo.Size = new System.Drawing.Size(93, 32);
            this.btnGetHuiYuanInfo.TabIndex = 0;
            this.btnGetHuiYuanInfo.Text = "重新获取";
            this.btnGetHuiYuanInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGetHuiYuanInfo.TextInnerPadding = new System.Windows.Forms.Padding(0, 6, 0, 5);
            this.btnGetHuiYuanInfo.TextPadding = 0;
            this.btnGetHuiYuanInfo.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnGetHuiYuanInfo.Click += new System.EventHandler(this.btnGetHuiYuanInfo_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(248, 0, 0);
            this.lblInfo.Location = new System.Drawing.Point(595, 22);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(594, 21);
            this.lblInfo.TabIndex = 2;
            this.lblInfo.Text = "查档日期：2019-01-01 以下为已公示资料，如与实际情况不符，请与申请被查档的招标人或代理单位联系!";
            // 
            // ZDYZiLiaoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panBase);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ZDYZiLiaoView";
            this.Size = new System.Drawing.Size(1292, 697);
            this.Load += new System.EventHandler(this.ZDYZiLiaoView_Load);
            this.panBase.ResumeLayout(false);
            this.panContent.ResumeLayout(false);
            this.panZiLiao.ResumeLayout(false);
            this.controlHost1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridZiLiao)).EndInit();
            this.panSearch.ResumeLayout(false);
            this.panSearch.PerformLayout();
            this.panList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstContent)).EndInit();
            this.controlHost.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewType)).EndInit();
            this.panButton.ResumeLayout(false);
            this.panMenu.ResumeLayout(false);
            this.panMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dropDWType.InnerListBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPanel panBase;
        private DSkin.Controls.DSkinPanel panMenu;
        private DSkin.Controls.DSkinPanel panButton;
        private DSkin.Controls.DSkinPanel panContent;
        private TalreNex.Controls.BlueButton btnBack;
        private TalreNex.Controls.WhiteBlueButton btnPrint;
        private TalreNex.Controls.BlueButton btnGetHuiYuanInfo;
        private TalreNex.Controls.DropDownList dropDWType;
        private DSkin.Controls.DSkinPanel controlHost;
        private TalreNex.Controls.FileTreeView treeViewType;
        private DSkin.Controls.DSkinPanel panList;
        private DSkin.Controls.DSkinPanel panZiLiao;
        private TalreNex.Controls.SearchControl searchName;
        private DSkin.Controls.DSkinPanel panSearch;
        private DSkin.Controls.DSkinLabel lblInfo;
        private DSkin.Controls.DSkinLabel lblSelectTip;
        protected System.Windows.Forms.LinkLabel linkScanFile;
        private DSkin.Controls.DSkinListBox lstContent;
        private TalreNex.Controls.NormalGridList gridZiLiao;
        private DSkin.Controls.DSkinPanel controlHost1;
    }
}
