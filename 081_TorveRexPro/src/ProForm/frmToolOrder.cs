/*
 * Shows the orders returned by Service_TPOrder.GetPaidOrders in a paged grid on the first tab, and
 * can host a web page for other orders on the second tab. ShowLoad builds the grid columns,
 * queries orders using the search box text, and then either loads OtherOrderUrl into a WebBrowser
 * or hides the second tab item. Buttons in grid rows raise AcceptTask, and the task name chooses
 * one action: an invoice-apply dialog, a PDF download, a numbered invoice download or a web print
 * call. Both download paths ask the user for a folder first and then open Explorer on the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Windows.Forms;

using DSkin.Controls;
using DSkin.DirectUI;

using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Service;

using AlvorioWinLib.Common;

namespace TorveRex.Pro.ProForm
{
	/// <summary>
	/// 电子收据、订单
	/// </summary>
	public class frmToolOrder : BaseForm
	{
		#region 窗体设计器生成代码

		/// <summary>
		/// 释放所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			// components is the designer container, and it is released only on an explicit Dispose
			// call, not from a finalizer.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		

        private System.ComponentModel.IContainer components;
        private TalreNex.Controls.NormalGridListWithPage gridTool;
        private DSkin.Controls.DSkinPanel pnlTabbar;
        public TalreNex.Controls.UserSearch userSearch1;
        public DSkin.Controls.DSkinTabPage dSkinTabPage1;
        public DSkin.Controls.DSkinTabBar tabBarTool;
        public DSkin.Controls.DSkinTabItem dSkinTabItem2;
        public DSkin.Controls.DSkinTabControl tcTool;
        public DSkin.Controls.DSkinPanel dSkinPanel1;
        public DSkin.Controls.DSkinTabPage dSkinTabPage2;
        public DSkin.Controls.DSkinTabItem dSkinTabItem1;


		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmToolOrder));
            this.tabBarTool = new DSkin.Controls.DSkinTabBar();
            this.dSkinTabItem1 = new DSkin.Controls.DSkinTabItem();
            this.dSkinTabItem2 = new DSkin.Controls.DSkinTabItem();
            this.tcTool = new DSkin.Controls.DSkinTabControl();
            this.dSkinTabPage1 = new DSkin.Controls.DSkinTabPage();
            this.gridTool = new TalreNex.Controls.NormalGridListWithPage();
            this.dSkinTabPage2 = new DSkin.Controls.DSkinTabPage();
            this.pnlTabbar = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.userSearch1 = new TalreNex.Controls.UserSearch();
            this.mainPanel.SuspendLayout();
            this.tcTool.SuspendLayout();
            this.dSkinTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTool)).BeginInit();
            this.pnlTabbar.SuspendLayout();
            this.dSkinPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(1112, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.tcTool);
            this.mainPanel.Controls.Add(this.pnlTabbar);
            this.mainPanel.Size = new System.Drawing.Size(1112, 542);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // tabBarTool
            // 
            this.tabBarTool.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabBarTool.EnabledLayoutContent = true;
            this.tabBarTool.Items.AddRange(new DSkin.DirectUI.DuiBaseControl[] {
            this.dSkinTabItem1,
            this.dSkinTabItem2});
            this.tabBarTool.Location = new System.Drawing.Point(0, 0);
            this.tabBarTool.Name = "tabBarTool";
            this.tabBarTool.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tabBarTool.Size = new System.Drawing.Size(680, 44);
            this.tabBarTool.TabControl = this.tcTool;
            this.tabBarTool.TabIndex = 0;
            this.tabBarTool.Text = "扫码支付 二维码无法扫描";
            // 
            // dSkinTabItem1
            // 
            this.dSkinTabItem1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.dSkinTabItem1.HoverColor = System.Drawing.Color.Empty;
            this.dSkinTabItem1.Location = new System.Drawing.Point(0, 0);
            this.dSkinTabItem1.Name = "dSkinTabItem1";
            this.dSkinTabItem1.PressColor = System.Drawing.Color.Empty;
            this.dSkinTabItem1.Size = new System.Drawing.Size(100, 50);
            this.dSkinTabItem1.TabPage = null;
            this.dSkinTabItem1.Text = "电子收据";
            this.dSkinTabItem1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dSkinTabItem2
            // 
            this.dSkinTabItem2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.dSkinTabItem2.HoverColor = System.Drawing.Color.Empty;
            this.dSkinTabItem2.Location = new System.Drawing.Point(100, 0);
            this.dSkinTabItem2.Name = "dSkinTabItem2";
            this.dSkinTabItem2.PressColor = System.Drawing.Color.Empty;
            this.dSkinTabItem2.Size = new System.Drawing.Size(100, 50);
            this.dSkinTabItem2.TabPage = null;
            this.dSkinTabItem2.Text = "电子订单";
            this.dSkinTabItem2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tcTool
            // 
            this.tcTool.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(237)))), ((int)(((byte)(244)))));
            this.tcTool.BitmapCache = false;
            this.tcTool.Controls.Add(this.dSkinTabPage1);
            this.tcTool.Controls.Add(this.dSkinTabPage2);
            this.tcTool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcTool.HoverBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.White};
            this.tcTool.ItemBackgroundImage = null;
            this.tcTool.ItemBackgroundImageHover = null;
            this.tcTool.ItemBackgroundImageSelected = null;
            this.tcTool.ItemSize = new System.Drawing.Size(100, 2);
            this.tcTool.Location = new System.Drawing.Point(0, 44);
            this.tcTool.Name = "tcTool";
            this.tcTool.NormalBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.Transparent};
            this.tcTool.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.tcTool.SelectedBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.White};
            this.tcTool.SelectedBottomLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.tcTool.SelectedBottomLineHeight = ((uint)(2u));
            this.tcTool.Size = new System.Drawing.Size(1112, 498);
            this.tcTool.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tcTool.TabIndex = 1;
            this.tcTool.UpdownBtnArrowNormalColor = System.Drawing.Color.Black;
            this.tcTool.UpdownBtnArrowPressColor = System.Drawing.Color.White;
            this.tcTool.UpdownBtnBackColor = System.Drawing.Color.White;
            this.tcTool.UpdownBtnBorderColor = System.Drawing.Color.Black;
            this.tcTool.SelectedIndexChanged += new System.EventHandler(this.TcTool_SelectedIndexChanged);
            // 
            // dSkinTabPage1
            // 
            this.dSkinTabPage1.BackColor = System.Drawing.Color.White;
            this.dSkinTabPage1.Controls.Add(this.gridTool);
            this.dSkinTabPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTabPage1.Location = new System.Drawing.Point(0, 2);
            this.dSkinTabPage1.Name = "dSkinTabPage1";
            this.dSkinTabPage1.Padding = new System.Windows.Forms.Padding(10);
            this.dSkinTabPage1.Size = new System.Drawing.Size(1112, 496);
            this.dSkinTabPage1.TabIndex = 0;
            this.dSkinTabPage1.TabItemImage = null;
            this.dSkinTabPage1.Visible = false;
            this.dSkinTabPage1.SizeChanged += new System.EventHandler(this.DSkinTabPage1_SizeChanged);
            // 
            // gridTool
            // 
            this.gridTool.BackPageButton.AdaptImage = true;
            this.gridTool.BackPageButton.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.gridTool.BackPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.gridTool.BackPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridTool.BackPageButton.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.gridTool.BackPageButton.ForeColor = System.Drawing.Color.Gray;
            this.gridTool.BackPageButton.HoverColor = System.Drawing.Color.White;
            this.gridTool.BackPageButton.Location = new System.Drawing.Point(850, 4);
            this.gridTool.BackPageButton.Name = "rowButton1";
            this.gridTool.BackPageButton.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(179)))), ((int)(((byte)(179)))));
            this.gridTool.BackPageButton.Radius = 0;
            this.gridTool.BackPageButton.Size = new System.Drawing.Size(80, 28);
            this.gridTool.BackPageButton.Text = "上一页";
            this.gridTool.BackPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridTool.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridTool.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.gridTool.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.gridTool.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.gridTool.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.gridTool.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.gridTool.ColumnFill = true;
            this.gridTool.ColumnHeight = 42;
            this.gridTool.ColumnWidthCanChange = false;
            this.gridTool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTool.DoubleItemsBackColor = System.Drawing.Color.White;
            this.gridTool.EnabledOrder = false;
            this.gridTool.FirstPageButton.AdaptImage = true;
            this.gridTool.FirstPageButton.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.gridTool.FirstPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.gridTool.FirstPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridTool.FirstPageButton.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.gridTool.FirstPageButton.ForeColor = System.Drawing.Color.Gray;
            this.gridTool.FirstPageButton.HoverColor = System.Drawing.Color.White;
            this.gridTool.FirstPageButton.Location = new System.Drawing.Point(776, 4);
            this.gridTool.FirstPageButton.Name = "rowButton1";
            this.gridTool.FirstPageButton.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(179)))), ((int)(((byte)(179)))));
            this.gridTool.FirstPageButton.Radius = 4;
            this.gridTool.FirstPageButton.Size = new System.Drawing.Size(70, 28);
            this.gridTool.FirstPageButton.Text = "首页";
            this.gridTool.FirstPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridTool.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridTool.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridTool.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.gridTool.GoPageButton.AdaptImage = true;
            this.gridTool.GoPageButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(156)))), ((int)(((byte)(246)))));
            this.gridTool.GoPageButton.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(156)))), ((int)(((byte)(246)))));
            this.gridTool.GoPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.gridTool.GoPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridTool.GoPageButton.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.gridTool.GoPageButton.ForeColor = System.Drawing.Color.White;
            this.gridTool.GoPageButton.HoverColor = System.Drawing.Color.White;
            this.gridTool.GoPageButton.Location = new System.Drawing.Point(290, 4);
            this.gridTool.GoPageButton.Name = "rowButton1";
            this.gridTool.GoPageButton.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(179)))), ((int)(((byte)(179)))));
            this.gridTool.GoPageButton.Radius = 4;
            this.gridTool.GoPageButton.Size = new System.Drawing.Size(75, 28);
            this.gridTool.GoPageButton.Text = "跳转";
            this.gridTool.GoPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridTool.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridTool.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.gridTool.HeaderFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridTool.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.gridTool.HoverItemsBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(245)))), ((int)(((byte)(249)))));
            this.gridTool.HScrollBar.AutoSize = false;
            this.gridTool.HScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridTool.HScrollBar.Borders.AllWidth = 0;
            this.gridTool.HScrollBar.Borders.BottomWidth = 0;
            this.gridTool.HScrollBar.Borders.LeftWidth = 0;
            this.gridTool.HScrollBar.Borders.RightWidth = 0;
            this.gridTool.HScrollBar.Borders.TopWidth = 0;
            this.gridTool.HScrollBar.DesignModeCanMove = false;
            this.gridTool.HScrollBar.DesignModeCanResize = false;
            this.gridTool.HScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.gridTool.HScrollBar.Fillet = true;
            this.gridTool.HScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridTool.HScrollBar.Location = new System.Drawing.Point(0, 443);
            this.gridTool.HScrollBar.Maximum = 60;
            this.gridTool.HScrollBar.Name = "";
            this.gridTool.HScrollBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.gridTool.HScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.gridTool.HScrollBar.ScrollBarLenght = 1220;
            this.gridTool.HScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridTool.HScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridTool.HScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.gridTool.HScrollBar.Size = new System.Drawing.Size(1092, 1);
            this.gridTool.HScrollBar.Visible = false;
            this.gridTool.LastPageButton.AdaptImage = true;
            this.gridTool.LastPageButton.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.gridTool.LastPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.gridTool.LastPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridTool.LastPageButton.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.gridTool.LastPageButton.ForeColor = System.Drawing.Color.Gray;
            this.gridTool.LastPageButton.HoverColor = System.Drawing.Color.White;
            this.gridTool.LastPageButton.Location = new System.Drawing.Point(1018, 4);
            this.gridTool.LastPageButton.Name = "rowButton1";
            this.gridTool.LastPageButton.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(179)))), ((int)(((byte)(179)))));
            this.gridTool.LastPageButton.Radius = 4;
            this.gridTool.LastPageButton.Size = new System.Drawing.Size(70, 28);
            this.gridTool.LastPageButton.Text = "尾页";
            this.gridTool.LastPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridTool.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridTool.Location = new System.Drawing.Point(10, 10);
            this.gridTool.Margin = new System.Windows.Forms.Padding(0);
            this.gridTool.Name = "gridTool";
            this.gridTool.NextPageButton.AdaptImage = true;
            this.gridTool.NextPageButton.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.gridTool.NextPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.gridTool.NextPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridTool.NextPageButton.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.gridTool.NextPageButton.ForeColor = System.Drawing.Color.Gray;
            this.gridTool.NextPageButton.HoverColor = System.Drawing.Color.White;
            this.gridTool.NextPageButton.Location = new System.Drawing.Point(934, 4);
            this.gridTool.NextPageButton.Name = "rowButton1";
            this.gridTool.NextPageButton.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(179)))), ((int)(((byte)(179)))));
            this.gridTool.NextPageButton.Radius = 4;
            this.gridTool.NextPageButton.Size = new System.Drawing.Size(80, 28);
            this.gridTool.NextPageButton.Text = "下一页";
            this.gridTool.NextPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridTool.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridTool.PageSize = 10;
            this.gridTool.RowHeight = 40;
            this.gridTool.SelectedItem = null;
            this.gridTool.SelectedItemsBackColor = System.Drawing.Color.Empty;
            this.gridTool.SingleItemsBackColor = System.Drawing.Color.White;
            this.gridTool.Size = new System.Drawing.Size(1092, 476);
            this.gridTool.TabIndex = 64;
            this.gridTool.Text = "gridListWithPage1";
            this.gridTool.VScrollBar.AutoSize = false;
            this.gridTool.VScrollBar.BackColor = System.Drawing.Color.White;
            this.gridTool.VScrollBar.BitmapCache = true;
            this.gridTool.VScrollBar.Fillet = true;
            this.gridTool.VScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridTool.VScrollBar.LargeChange = 1000;
            this.gridTool.VScrollBar.Location = new System.Drawing.Point(1086, 1);
            this.gridTool.VScrollBar.Margin = new System.Windows.Forms.Padding(1);
            this.gridTool.VScrollBar.Maximum = 10000;
            this.gridTool.VScrollBar.Name = "";
            this.gridTool.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.gridTool.VScrollBar.ScrollBarLenght = 454;
            this.gridTool.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(246)))), ((int)(((byte)(254)))));
            this.gridTool.VScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridTool.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.gridTool.VScrollBar.ShowArrow = false;
            this.gridTool.VScrollBar.Size = new System.Drawing.Size(5, 399);
            this.gridTool.VScrollBar.SmallChange = 500;
            this.gridTool.VScrollBar.Visible = false;
            this.gridTool.AcceptTask += new System.EventHandler<DSkin.DirectUI.AcceptTaskEventArgs>(this.GridTool_AcceptTask);
            // 
            // dSkinTabPage2
            // 
            this.dSkinTabPage2.BackColor = System.Drawing.Color.White;
            this.dSkinTabPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinTabPage2.Location = new System.Drawing.Point(0, 2);
            this.dSkinTabPage2.Name = "dSkinTabPage2";
            this.dSkinTabPage2.Size = new System.Drawing.Size(1112, 496);
            this.dSkinTabPage2.TabIndex = 1;
            this.dSkinTabPage2.TabItemImage = null;
            this.dSkinTabPage2.Visible = false;
            // 
            // pnlTabbar
            // 
            this.pnlTabbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(237)))), ((int)(((byte)(244)))));
            this.pnlTabbar.Controls.Add(this.dSkinPanel1);
            this.pnlTabbar.Controls.Add(this.tabBarTool);
            this.pnlTabbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTabbar.Location = new System.Drawing.Point(0, 0);
            this.pnlTabbar.Name = "pnlTabbar";
            this.pnlTabbar.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTabbar.RightBottom")));
            this.pnlTabbar.Size = new System.Drawing.Size(1112, 44);
            this.pnlTabbar.TabIndex = 2;
            this.pnlTabbar.Text = "dSkinPanel1";
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel1.Controls.Add(this.userSearch1);
            this.dSkinPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.dSkinPanel1.Location = new System.Drawing.Point(899, 0);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new System.Drawing.Size(213, 44);
            this.dSkinPanel1.TabIndex = 1;
            this.dSkinPanel1.Text = "dSkinPanel1";
            // 
            // userSearch1
            // 
            this.userSearch1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.userSearch1.BackColor = System.Drawing.Color.White;
            this.userSearch1.BitmapCache = false;
            this.userSearch1.Location = new System.Drawing.Point(42, 5);
            this.userSearch1.Margin = new System.Windows.Forms.Padding(0);
            this.userSearch1.Name = "userSearch1";
            this.userSearch1.RightBottom = ((System.Drawing.Image)(resources.GetObject("userSearch1.RightBottom")));
            this.userSearch1.Size = new System.Drawing.Size(159, 32);
            this.userSearch1.TabIndex = 2;
            this.userSearch1.WaterText = "请输入营业执照";
            this.userSearch1.SearchClick += new System.EventHandler(this.UserSearch1_SearchClick);
            // 
            // frmToolOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1112, 590);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "frmToolOrder";
            this.Text = "电子收据";
            this.mainPanel.ResumeLayout(false);
            this.tcTool.ResumeLayout(false);
            this.dSkinTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTool)).EndInit();
            this.pnlTabbar.ResumeLayout(false);
            this.dSkinPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        /// <summary>
        /// Holds the grid page that was showing before an invoice application, so the rebind can
        /// return to it.
        /// </summary>
        private int NowPageIndex = 0;

        private string ld;
        /// <summary>
        /// A null or empty value hides the second tab in InitOtherOrder, and lets BindOrder set
        /// DialogResult to Cancel when the query also returns no rows.
        /// </summary>
        public string OtherOrderUrl
        {
            get
            {
                return this.ld;
            }
            set
            {
                this.ld = value;
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public frmToolOrder()
        {
            InitializeComponent();
        }

        public override void ShowLoad()
        {

            // The columns must exist before BindOrder binds data. InitOtherOrder runs last, so
            // BindOrder may already have set DialogResult before the tab is configured.
            InitToolOrder();
            BindOrder();

            InitOtherOrder();
        }
        /// <summary> 初始化 其他订单 </summary>
        private void InitOtherOrder()
        {
            if (string.IsNullOrEmpty(OtherOrderUrl))
            {
                // Items[1] is the second tab item (电子订单). Without a URL no browser is created and
                // only the receipt grid remains.
                tabBarTool.Items[1].Visible = false;
                return;
            }

            WebBrowser webBrowser1 = new WebBrowser();
            webBrowser1.Dock = DockStyle.Fill;
            // The page starts loading when Url is set, and the browser fills the second tab page.
            webBrowser1.Url = new Uri(this.OtherOrderUrl);
            dSkinTabPage2.Controls.Add(webBrowser1);


        }
		/// <summary> 初始化订单 </summary>
		private void InitToolOrder()
        {
            // Clearing first means a repeated call does not add the same columns twice.
            gridTool.Columns.Clear();
            // This column displays paymentno values even though its Name is projectname.
            gridTool.Columns.Add(new DSkinGridListColumn
            {
                Name = nameof(PaymentInvoice.projectname),
                Width = 80,
                DataPropertyName = nameof(PaymentInvoice.paymentno)
            });
            gridTool.Columns.Add(new DSkinGridListColumn
            {
                Name = nameof(PaymentInvoice.projectno),
                DockStyle = DockStyle.Left,
                DataPropertyName = nameof(PaymentInvoice.projectno)
            });
            gridTool.Columns.Add(new DSkinGridListColumn
            {
                Name = nameof(PaymentInvoice.kaipiaoprice),
                DataPropertyName = nameof(PaymentInvoice.kaipiaoprice)
            });
            gridTool.Columns.Add(new DSkinGridListColumn
            {
                Name = nameof(PaymentInvoice.buycount),
                DataPropertyName = nameof(PaymentInvoice.buycount)
            });
            // GridTool_AcceptTask matches the task names it handles against this same
            // bohuinginvoiceurl name, with or without a suffix.
            gridTool.Columns.Add(new DSkinGridListColumn
            {
                Name = "Item7",
                CellTemplate = typeof(TalreNex.Template.GridMultiTextBtn2Template),
                DataPropertyName = nameof(PaymentInvoice.bohuinginvoiceurl),
                Tag = nameof(PaymentInvoice.bohuinginvoiceurl)
            });
            
            // Maps a column index to the width value given to SetGridListColumnsWidth: 0→25, 2→10,
            // 3→10, 4→15. Column 1 has no entry and is docked left.
            ComFunction.SetGridListColumnsWidth(gridTool, new Dictionary<int, int>() { { 0, 25 }, { 2, 10 }, { 3, 10 }, { 4, 15 } });

        } 

		/// <summary> 绑定订单 </summary>
		private void BindOrder()
        {
            // The service fills result through ref. A non-empty string is shown to the user, and
            // the grid is then left unbound.
            var result = "";

            Service_TPOrder service_order = new Service_TPOrder();
            List<PaymentInvoice> list = service_order.GetPaidOrders(this.userSearch1.Text.Trim(), ref result);

            if (!string.IsNullOrEmpty(result))
            {
                MsgBox.ShowInformation(result);
                // This is the only place the form cancels itself: no other-order page is
                // configured and the query returned nothing.
                if (string.IsNullOrEmpty(OtherOrderUrl) && list.Count == 0)
                {
                    DialogResult = DialogResult.Cancel;
                }

                return;
            }

            // The list becomes a DataTable because GridTool_AcceptTask reads each row as a
            // DataRowView by column name.
            var dt = ConvertHelper<PaymentInvoice>.ListToDataTable(list);
            this.gridTool.DataSource = dt;
            gridTool.DataBind();
        }

        private void TcTool_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The search panel is visible only on the first tab, because the search only feeds
            // that grid.
            dSkinPanel1.Visible = tcTool.SelectedIndex == 0;
        }

        private void DSkinTabPage1_SizeChanged(object sender, EventArgs e)
        {
            // Uses the same index-to-width map as InitToolOrder, so the two maps must be kept in
            // step.
            ComFunction.SetGridListColumnsWidth(gridTool, new Dictionary<int, int>() { { 0, 25 }, { 2, 10 }, { 3, 10 }, { 4, 15 } });

        }

        #region Grid列表任务
        private void GridTool_AcceptTask(object sender, AcceptTaskEventArgs e)
        {
            // This cast relies on DataSource being the DataTable set in BindOrder.
            var data = (DataRowView)((DSkinGridListRow)e.Data).RowData;

            // Opens the invoice-apply dialog with the row's price, payment number and shouzhiguid.
            // The grid is rebound only when that dialog returns OK.
            if (e.TaskName == nameof(PaymentInvoice.buycount))
            {
                var invoice = new PaymentInvoice()
                {
                    kaipiaoprice = data[nameof(PaymentInvoice.kaipiaoprice)].ToString(),
                    paymentno = data[nameof(PaymentInvoice.paymentno)].ToString(),
                    shouzhiguid = data[nameof(PaymentInvoice.shouzhiguid)].ToString()
                };
                if (new frmToolInvoiceApply { invoice = invoice }.ShowDialog(this).Equals(DialogResult.OK))
                {
                    NowPageIndex = this.gridTool.PageIndex;

                    BindOrder();
                    try
                    {
                        // Any exception from restoring the page is ignored, so a rebind that
                        // changes the page count still leaves the form usable.
                        this.gridTool.PageIndex = NowPageIndex;
                    }
                    catch { }
                }
            }
            else if (e.TaskName.Equals(nameof(PaymentInvoice.bohuinginvoiceurl)) || (e.TaskName.Equals($"{nameof(PaymentInvoice.bohuinginvoiceurl)}Down")))
            {
                // This exact-name test must stay ahead of the StartsWith test below. Otherwise
                // "bohuinginvoiceurl" would reach the numbered branch and fail to parse. The file
                // name is the payment number plus a timestamp to the second, e.g.
                // A1-<yyyyMMddHHmmss>.pdf.
                var url = data[nameof(PaymentInvoice.invoicedownload)].ToString();
                var filename = $"{data[nameof(PaymentInvoice.paymentno)]}-{DateTime.Now.ToString("yyyyMMddHHmmss")}.pdf";
                DownloadFile(url, filename);
            }
            else if (e.TaskName.StartsWith(nameof(PaymentInvoice.bohuinginvoiceurl)))
            {
                //下载指定的发票
                int filenum = Convert.ToInt32(e.TaskName.Substring(nameof(PaymentInvoice.bohuinginvoiceurl).Length));

                // The suffix after the prefix is a 1-based index: task bohuinginvoiceurl2 gives
                // filenum 2 and selects urls[1]. The Urls column must hold a string array.
                var urls = (String[])data["Urls"];
                DownloadInvoice(urls[filenum - 1]);
            }
            else if (e.TaskName.StartsWith("网页打印"))
            {
                // Web print passes the row's shouzhiguid to CallWebBrowserRun.
                ComFunction.CallWebBrowserRun(data[nameof(PaymentInvoice.shouzhiguid)].ToString(),true);
            }
        }

		#endregion
		/// <summary> 查询 </summary>
		private void UserSearch1_SearchClick(object sender, EventArgs e)
        {
            // The search re-queries with the current text and does not keep the current page
            // index.
            BindOrder();
        }

        private void SelectDate1_OnDateChanged(object sender, EventArgs e)
        {
            BindOrder();
        }

        private void DownloadInvoice(string url)
        {
            var path = Path.GetDirectoryName(url);
            // The saved file keeps the last segment of the URL as its name.
            var filename = Path.GetFileName(url);

            var savePath = "";
            var fileurl = url;

            WebClient webClient = new WebClient();
            fileurl = url;

            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "请选择文件下载保存地址";

            // Cancelling the folder dialog downloads nothing and shows no message.
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                savePath = fbd.SelectedPath;
                var savefile = Path.Combine(savePath, filename);
                // The WebClient download is synchronous, and its exceptions are not caught in this
                // method.
                webClient.DownloadFile(fileurl, savefile);

                // Explorer opens the folder only if the file is present afterwards. Otherwise a
                // save-failed message is shown.
                if (System.IO.File.Exists(savefile))
                {
                    ComFunction.CallAppExRun(ComFunction.ExplorerURL, savePath,true);
                    return;
                }
                else
                {
                    MsgBox.ShowInformation("文件保存失败!");
                }
            }


        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="URL"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        private bool DownloadFile(string URL, string filename)
        {
            try
            {
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                dlg.Description = "请选择文件下载保存地址";

                // Returns false on cancel, true after the file is written, and false with a
                // message on any exception.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    string tpath = dlg.SelectedPath + "/" + filename;
                    HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(URL);
                    HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    Stream responseStream = httpWebResponse.GetResponseStream();
                    Stream fileStream = new FileStream(tpath, FileMode.Create);

                    // Copies the response in 1024-byte chunks until Read returns 0, which marks
                    // the end of the stream.
                    byte[] bArr = new byte[1024];
                    int size = responseStream.Read(bArr, 0, bArr.Length);
                    while (size > 0)
                    {
                        fileStream.Write(bArr, 0, size);
                        size = responseStream.Read(bArr, 0, bArr.Length);
                    }
                    fileStream.Close();
                    responseStream.Close();
                    httpWebResponse.Close();
                    httpWebRequest.Abort();

                    // The argument has the form /select,<path>, which Explorer takes as a request
                    // to highlight that file.
                    ComFunction.CallAppExRun(ComFunction.ExplorerURL, "/select," + tpath, true);

                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Network and file errors alike are reported only through their message text.
                MsgBox.ShowInformation(ex.Message);
                return false;
            }
        }

	}
}
