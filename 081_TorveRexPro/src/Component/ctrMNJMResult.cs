/*
 * Shows the result of a machine-key comparison. On load, the current machine key string is split
 * on '@' to fill the MAC, disk and CPU labels. The control then shows either the success banner
 * with the machine panel, or the failure banner plus two side-by-side lists filled from dicInfo_TB
 * and dicInfo_CA. ChangeSize runs after load and on every resize. Callers must set IsSuccess, and
 * on failure both dictionaries, before the control loads.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.Bizlogic.@global;
using TorveRex.Pro.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// ctrMNJMResult
    /// </summary>
	public class ctrMNJMResult : DSkinUserControl
	{
		public TBContext tBContext;
		/// <summary>
		/// Picks the banner in the load handler; when false, both dictionaries are enumerated, so a
		/// null one throws.
		/// </summary>
		public bool IsSuccess;
		public Dictionary<string, string> dicInfo_CA;
		public Dictionary<string, string> dicInfo_TB;

		private IContainer components;
		private DSkinPanel topFail;
		private ContentLabel contentLabel1;
		private DuiPictureBox picResult;
		private DSkinPanel pnlCompare;
		private DSkinPanel pnlMachine;
		private DSkinPanel topSuccess;
		private ContentLabel contentLabel2;
		private DuiPictureBox duiPictureBox1;
		private ContentLabel lblCpu;
		private ContentLabel contentLabel6;
		private ContentLabel lblDisk;
		private ContentLabel contentLabel4;
		private ContentLabel lblMac;
		private ContentLabel contentLabel3;
		private DSkinPanel pnlScroll;
		private ContentLabel contentLabel7;
		private ContentLabel contentLabel5;
		protected NormalListBox lstCA;
		protected NormalListBox lstTB;
		private DSkinPanel pnlCPU;
		private DSkinPanel pnlDisk;
		private DSkinPanel pnlMac;

		/// <summary>
		/// ctrMNJMResult
		/// </summary>
		public ctrMNJMResult()
		{
		    InitializeComponent();
		}
        /// <summary>
        /// 方法_加载
        /// </summary>
        private void CtrMNJMResult_Load(object sender, EventArgs e)
		{
			// The key must have at least three '@'-separated parts, in the order MAC, disk, CPU;
			// fewer raise IndexOutOfRangeException.
			string[] currentMachineKeyAll = TBContext.Instance.CAContext.GetCurrentMachineKeyAll().Split(new char[1] { '@' });
			lblMac.Text = currentMachineKeyAll[0].Replace("@", " ");
			lblDisk.Text = currentMachineKeyAll[1].Replace("@", " ");
			lblCpu.Text = currentMachineKeyAll[2].Replace("@", " ");
			if (IsSuccess)
			{
				pnlMachine.Visible = (topSuccess.Visible = true);
				pnlCompare.Visible = (topFail.Visible = false);
			}
			else
			{
				topSuccess.Visible = false;
				pnlMachine.Visible = (pnlCompare.Visible = (topFail.Visible = true));
				int num = 0;
				lstTB.Items.Clear();
				foreach (KeyValuePair<string, string> item in dicInfo_TB)
				{
					// Row heights are summed so the list can be sized to show every row at once.
					CBInfoListItem cBInfoListItem = new CBInfoListItem(lstTB.Width, item.Key, item.Value, Color.FromArgb(236, 241, 246), 0.3);
					lstTB.Items.Add(cBInfoListItem);
					num += cBInfoListItem.Height;
				}
				lstTB.Height = num;
				int num2 = 0;
				lstCA.Items.Clear();
				foreach (KeyValuePair<string, string> item2 in dicInfo_CA)
				{
					CBInfoListItem cBInfoListItem2 = new CBInfoListItem(lstCA.Width, item2.Key, item2.Value, Color.FromArgb(236, 241, 246), 0.3);
					lstCA.Items.Add(cBInfoListItem2);
					num2 += cBInfoListItem2.Height;
				}
				lstCA.Height = num2;
				if (lstCA.Items.Count + lstTB.Items.Count > 0)
				{
					// The taller list sets the panel height. For example, TB rows totalling 90 and
					// CA rows totalling 120 give 120 + 51 (the designer Y of lstCA) + 2 = 173.
					int num3 = ((num2 > num) ? num2 : num);
					pnlCompare.Height = num3 + lstCA.Location.Y + 2;
					// Resizes the scroll area's client region to fit both stacked panels.
					pnlScroll.ClientSize = new Size(pnlScroll.Width, pnlCompare.Height + pnlMachine.Height);
					pnlCompare.Visible = true;
					if (lstTB.Items.Count > 0)
					{
						// Gives the last row a visible bottom border colour, closing off the list.
						lstTB.Items[lstTB.Items.Count - 1].Borders.BottomColor = Color.FromArgb(236, 241, 246);
					}
					if (lstCA.Items.Count > 0)
					{
						lstCA.Items[lstCA.Items.Count - 1].Borders.BottomColor = Color.FromArgb(236, 241, 246);
					}
				}
				else
				{
					// With both dictionaries empty, only the failure banner and machine panel
					// remain.
					pnlCompare.Visible = false;
				}
			}
			// Must run after the Visible flags are set, because ChangeSize branches on
			// pnlCompare.Visible.
			ChangeSize();
		}
		/// <summary>
		/// 方法_控件大小
		/// </summary>
		private void CtrMNJMResult_SizeChanged(object sender, EventArgs e)
		{
			ChangeSize();
		}
		/// <summary>
		/// 方法_大小变化
		/// </summary>
		private void ChangeSize()
		{
			if (pnlCompare.Visible)
			{
				// The machine panel takes whatever height the comparison panel leaves; the
				// designer gives it a MinimumSize height of 120.
				pnlMachine.Height = pnlScroll.Height - pnlCompare.Height;
			}
			else
			{
				pnlMachine.Height = pnlScroll.Height;
			}
			DSkinPanel obj = pnlMac;
			DSkinPanel obj2 = pnlCPU;
			// Splits the inner width into three equal columns with integer division: 919 - 28 - 28
			// = 863, so each is 287.
			pnlDisk.Width = (pnlMachine.Width - pnlMachine.Padding.Left - pnlMachine.Padding.Right) / 3;
			DSkinPanel obj3 = obj2;
			int num;
			obj2.Width = (num = pnlDisk.Width);
			int width = (obj3.Width = num);
			obj.Width = width;
			// Centres the row of info panels vertically within the machine panel.
			int y = (pnlMachine.Height - pnlMac.Height) / 2;
			pnlMac.Location = new Point(pnlMac.Location.X, y);
			// Places the disk and CPU panels directly to the right of pnlMac, one column width
			// apart.
			pnlDisk.Location = new Point(pnlMac.Location.X + pnlMac.Width, y);
			pnlCPU.Location = new Point(pnlMac.Location.X + pnlMac.Width * 2, y);
		}
        /// <summary>
        /// 方法_释放
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        /// <summary>
        /// 方法_初始化
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TorveRex.Pro.Component.ctrMNJMResult));
			this.topFail = new DSkin.Controls.DSkinPanel();
			this.contentLabel1 = new TalreNex.Controls.ContentLabel();
			this.duiPictureBox1 = new DSkin.DirectUI.DuiPictureBox();
			this.pnlCompare = new DSkin.Controls.DSkinPanel();
			this.lstTB = new TalreNex.Controls.NormalListBox();
			this.lstCA = new TalreNex.Controls.NormalListBox();
			this.contentLabel7 = new TalreNex.Controls.ContentLabel();
			this.contentLabel5 = new TalreNex.Controls.ContentLabel();
			this.pnlMachine = new DSkin.Controls.DSkinPanel();
			this.pnlCPU = new DSkin.Controls.DSkinPanel();
			this.lblCpu = new TalreNex.Controls.ContentLabel();
			this.contentLabel6 = new TalreNex.Controls.ContentLabel();
			this.pnlDisk = new DSkin.Controls.DSkinPanel();
			this.lblDisk = new TalreNex.Controls.ContentLabel();
			this.contentLabel4 = new TalreNex.Controls.ContentLabel();
			this.pnlMac = new DSkin.Controls.DSkinPanel();
			this.lblMac = new TalreNex.Controls.ContentLabel();
			this.contentLabel3 = new TalreNex.Controls.ContentLabel();
			this.topSuccess = new DSkin.Controls.DSkinPanel();
			this.contentLabel2 = new TalreNex.Controls.ContentLabel();
			this.picResult = new DSkin.DirectUI.DuiPictureBox();
			this.pnlScroll = new DSkin.Controls.DSkinPanel();
			this.topFail.SuspendLayout();
			this.pnlCompare.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lstTB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstCA)).BeginInit();
			this.pnlMachine.SuspendLayout();
			this.pnlCPU.SuspendLayout();
			this.pnlDisk.SuspendLayout();
			this.pnlMac.SuspendLayout();
			this.topSuccess.SuspendLayout();
			this.pnlScroll.SuspendLayout();
			this.SuspendLayout();
			// 
			// topFail
			// 
			this.topFail.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
			this.topFail.Controls.Add(this.contentLabel1);
			this.topFail.Dock = System.Windows.Forms.DockStyle.Top;
			this.topFail.Location = new System.Drawing.Point(0, 0);
			this.topFail.Name = "topFail";
			this.topFail.RightBottom = ((System.Drawing.Image)(resources.GetObject("topFail.RightBottom")));
			this.topFail.Size = new System.Drawing.Size(919, 37);
			this.topFail.TabIndex = 0;
			this.topFail.Text = "dskinPanel1";
			// 
			// contentLabel1
			// 
			this.contentLabel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.contentLabel1.AutoEllipsis = true;
			this.contentLabel1.AutoSize = false;
			this.contentLabel1.DUIControls.Add(this.duiPictureBox1);
			this.contentLabel1.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.contentLabel1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.contentLabel1.Location = new System.Drawing.Point(277, 5);
			this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
			this.contentLabel1.Name = "contentLabel1";
			this.contentLabel1.Size = new System.Drawing.Size(382, 26);
			this.contentLabel1.TabIndex = 0;
			this.contentLabel1.Text = "复凯机器特征码和已登记机器特征码相比较有差异";
			this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.contentLabel1.TextInnerPadding = new System.Windows.Forms.Padding(35, 0, 0, 0);
			this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			// 
			// duiPictureBox1
			// 
			this.duiPictureBox1.AutoSize = false;
			this.duiPictureBox1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.duiPictureBox1.Image = global::TorveRex.Pro.Properties.Resources.delPic;
			this.duiPictureBox1.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.delPic};
			this.duiPictureBox1.Location = new System.Drawing.Point(0, 0);
			this.duiPictureBox1.Name = "duiPictureBox1";
			this.duiPictureBox1.Size = new System.Drawing.Size(26, 26);
			this.duiPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			// 
			// pnlCompare
			// 
			this.pnlCompare.BackColor = System.Drawing.Color.Transparent;
			this.pnlCompare.Controls.Add(this.lstTB);
			this.pnlCompare.Controls.Add(this.lstCA);
			this.pnlCompare.Controls.Add(this.contentLabel7);
			this.pnlCompare.Controls.Add(this.contentLabel5);
			this.pnlCompare.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlCompare.Location = new System.Drawing.Point(0, 0);
			this.pnlCompare.Name = "pnlCompare";
			this.pnlCompare.Padding = new System.Windows.Forms.Padding(28, 18, 28, 0);
			this.pnlCompare.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlCompare.RightBottom")));
			this.pnlCompare.Size = new System.Drawing.Size(919, 238);
			this.pnlCompare.TabIndex = 1;
			this.pnlCompare.Text = "pnlCompare";
			// 
			// lstTB
			// 
			this.lstTB.BackColor = System.Drawing.Color.Transparent;
			this.lstTB.Borders.AllColor = System.Drawing.Color.Transparent;
			this.lstTB.Borders.BottomColor = System.Drawing.Color.Transparent;
			this.lstTB.Borders.LeftColor = System.Drawing.Color.Transparent;
			this.lstTB.Borders.RightColor = System.Drawing.Color.Transparent;
			this.lstTB.Borders.TopColor = System.Drawing.Color.Transparent;
			this.lstTB.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
			this.lstTB.DuiBackgroundRender.Radius = 4;
			this.lstTB.DuiBackgroundRender.RenderBorders = true;
			this.lstTB.Location = new System.Drawing.Point(31, 51);
			this.lstTB.Margin = new System.Windows.Forms.Padding(0);
			this.lstTB.Name = "lstTB";
			this.lstTB.ScrollBarWidth = 5;
			this.lstTB.Size = new System.Drawing.Size(414, 160);
			this.lstTB.TabIndex = 31;
			this.lstTB.Value = 0D;
			// 
			// lstCA
			// 
			this.lstCA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lstCA.BackColor = System.Drawing.Color.Transparent;
			this.lstCA.Borders.AllColor = System.Drawing.Color.Transparent;
			this.lstCA.Borders.BottomColor = System.Drawing.Color.Transparent;
			this.lstCA.Borders.LeftColor = System.Drawing.Color.Transparent;
			this.lstCA.Borders.RightColor = System.Drawing.Color.Transparent;
			this.lstCA.Borders.TopColor = System.Drawing.Color.Transparent;
			this.lstCA.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
			this.lstCA.DuiBackgroundRender.Radius = 4;
			this.lstCA.DuiBackgroundRender.RenderBorders = true;
			this.lstCA.Location = new System.Drawing.Point(477, 51);
			this.lstCA.Margin = new System.Windows.Forms.Padding(0);
			this.lstCA.Name = "lstCA";
			this.lstCA.ScrollBarWidth = 5;
			this.lstCA.Size = new System.Drawing.Size(414, 160);
			this.lstCA.TabIndex = 30;
			this.lstCA.Value = 0D;
			// 
			// contentLabel7
			// 
			this.contentLabel7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.contentLabel7.AutoEllipsis = true;
			this.contentLabel7.AutoSize = false;
			this.contentLabel7.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.contentLabel7.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
			this.contentLabel7.Location = new System.Drawing.Point(477, 19);
			this.contentLabel7.Margin = new System.Windows.Forms.Padding(0);
			this.contentLabel7.Name = "contentLabel7";
			this.contentLabel7.Size = new System.Drawing.Size(221, 19);
			this.contentLabel7.TabIndex = 0;
			this.contentLabel7.Text = "已登记的机器特征码：";
			this.contentLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.contentLabel7.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			// 
			// contentLabel5
			// 
			this.contentLabel5.AutoEllipsis = true;
			this.contentLabel5.AutoSize = false;
			this.contentLabel5.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.contentLabel5.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
			this.contentLabel5.Location = new System.Drawing.Point(31, 19);
			this.contentLabel5.Margin = new System.Windows.Forms.Padding(0);
			this.contentLabel5.Name = "contentLabel5";
			this.contentLabel5.Size = new System.Drawing.Size(221, 19);
			this.contentLabel5.TabIndex = 0;
			this.contentLabel5.Text = "复凯的机器特征码：";
			this.contentLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.contentLabel5.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			// 
			// pnlMachine
			// 
			this.pnlMachine.BackColor = System.Drawing.Color.Transparent;
			this.pnlMachine.Controls.Add(this.pnlCPU);
			this.pnlMachine.Controls.Add(this.pnlDisk);
			this.pnlMachine.Controls.Add(this.pnlMac);
			this.pnlMachine.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlMachine.Location = new System.Drawing.Point(0, 244);
			this.pnlMachine.MinimumSize = new System.Drawing.Size(0, 120);
			this.pnlMachine.Name = "pnlMachine";
			this.pnlMachine.Padding = new System.Windows.Forms.Padding(28, 0, 28, 0);
			this.pnlMachine.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlMachine.RightBottom")));
			this.pnlMachine.Size = new System.Drawing.Size(919, 150);
			this.pnlMachine.TabIndex = 2;
			this.pnlMachine.Text = "dskinPanel3";
			// 
			// pnlCPU
			// 
			this.pnlCPU.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pnlCPU.BackColor = System.Drawing.Color.Transparent;
			this.pnlCPU.Controls.Add(this.lblCpu);
			this.pnlCPU.Controls.Add(this.contentLabel6);
			this.pnlCPU.Location = new System.Drawing.Point(604, 35);
			this.pnlCPU.Name = "pnlCPU";
			this.pnlCPU.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
			this.pnlCPU.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlCPU.RightBottom")));
			this.pnlCPU.Size = new System.Drawing.Size(288, 80);
			this.pnlCPU.TabIndex = 6;
			this.pnlCPU.Text = "dskinPanel1";
			// 
			// lblCpu
			// 
			this.lblCpu.AutoEllipsis = true;
			this.lblCpu.AutoSize = false;
			this.lblCpu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCpu.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblCpu.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.lblCpu.Location = new System.Drawing.Point(20, 19);
			this.lblCpu.Margin = new System.Windows.Forms.Padding(0);
			this.lblCpu.Name = "lblCpu";
			this.lblCpu.Size = new System.Drawing.Size(268, 61);
			this.lblCpu.TabIndex = 1;
			this.lblCpu.Text = "0000001";
			this.lblCpu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCpu.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			// 
			// contentLabel6
			// 
			this.contentLabel6.AutoEllipsis = true;
			this.contentLabel6.AutoSize = false;
			this.contentLabel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.contentLabel6.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.contentLabel6.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.contentLabel6.Location = new System.Drawing.Point(20, 0);
			this.contentLabel6.Margin = new System.Windows.Forms.Padding(0);
			this.contentLabel6.Name = "contentLabel6";
			this.contentLabel6.Size = new System.Drawing.Size(268, 19);
			this.contentLabel6.TabIndex = 0;
			this.contentLabel6.Text = "CPU序列号：";
			this.contentLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.contentLabel6.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			// 
			// pnlDisk
			// 
			this.pnlDisk.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pnlDisk.BackColor = System.Drawing.Color.Transparent;
			this.pnlDisk.Borders.RightColor = System.Drawing.Color.FromArgb(230, 230, 230);
			this.pnlDisk.Controls.Add(this.lblDisk);
			this.pnlDisk.Controls.Add(this.contentLabel4);
			this.pnlDisk.Location = new System.Drawing.Point(316, 35);
			this.pnlDisk.Name = "pnlDisk";
			this.pnlDisk.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
			this.pnlDisk.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlDisk.RightBottom")));
			this.pnlDisk.Size = new System.Drawing.Size(288, 80);
			this.pnlDisk.TabIndex = 5;
			this.pnlDisk.Text = "dskinPanel1";
			// 
			// lblDisk
			// 
			this.lblDisk.AutoEllipsis = true;
			this.lblDisk.AutoSize = false;
			this.lblDisk.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDisk.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblDisk.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.lblDisk.Location = new System.Drawing.Point(20, 19);
			this.lblDisk.Margin = new System.Windows.Forms.Padding(0);
			this.lblDisk.Name = "lblDisk";
			this.lblDisk.Size = new System.Drawing.Size(248, 61);
			this.lblDisk.TabIndex = 1;
			this.lblDisk.Text = "0000001";
			this.lblDisk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblDisk.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			// 
			// contentLabel4
			// 
			this.contentLabel4.AutoEllipsis = true;
			this.contentLabel4.AutoSize = false;
			this.contentLabel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.contentLabel4.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.contentLabel4.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.contentLabel4.Location = new System.Drawing.Point(20, 0);
			this.contentLabel4.Margin = new System.Windows.Forms.Padding(0);
			this.contentLabel4.Name = "0000001";
			this.contentLabel4.Size = new System.Drawing.Size(248, 19);
			this.contentLabel4.TabIndex = 0;
			this.contentLabel4.Text = "磁盘序列号：";
			this.contentLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.contentLabel4.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			// 
			// pnlMac
			// 
			this.pnlMac.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pnlMac.BackColor = System.Drawing.Color.Transparent;
			this.pnlMac.Borders.RightColor = System.Drawing.Color.FromArgb(230, 230, 230);
			this.pnlMac.Controls.Add(this.lblMac);
			this.pnlMac.Controls.Add(this.contentLabel3);
			this.pnlMac.Location = new System.Drawing.Point(28, 35);
			this.pnlMac.Name = "pnlMac";
			this.pnlMac.Padding = new System.Windows.Forms.Padding(0, 0, 40, 0);
			this.pnlMac.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlMac.RightBottom")));
			this.pnlMac.Size = new System.Drawing.Size(288, 80);
			this.pnlMac.TabIndex = 4;
			this.pnlMac.Text = "dskinPanel1";
			// 
			// lblMac
			// 
			this.lblMac.AutoEllipsis = true;
			this.lblMac.AutoSize = false;
			this.lblMac.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMac.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblMac.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.lblMac.Location = new System.Drawing.Point(0, 19);
			this.lblMac.Margin = new System.Windows.Forms.Padding(0);
			this.lblMac.Name = "lblMac";
			this.lblMac.Size = new System.Drawing.Size(248, 61);
			this.lblMac.TabIndex = 1;
			this.lblMac.Text = "0000001";
			this.lblMac.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblMac.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			// 
			// contentLabel3
			// 
			this.contentLabel3.AutoEllipsis = true;
			this.contentLabel3.AutoSize = false;
			this.contentLabel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.contentLabel3.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.contentLabel3.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.contentLabel3.Location = new System.Drawing.Point(0, 0);
			this.contentLabel3.Margin = new System.Windows.Forms.Padding(0);
			this.contentLabel3.Name = "contentLabel3";
			this.contentLabel3.Size = new System.Drawing.Size(248, 19);
			this.contentLabel3.TabIndex = 0;
			this.contentLabel3.Text = "MAC地址：";
			this.contentLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.contentLabel3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			// 
			// topSuccess
			// 
			this.topSuccess.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
			this.topSuccess.Controls.Add(this.contentLabel2);
			this.topSuccess.Dock = System.Windows.Forms.DockStyle.Top;
			this.topSuccess.Location = new System.Drawing.Point(0, 37);
			this.topSuccess.Name = "topSuccess";
			this.topSuccess.RightBottom = ((System.Drawing.Image)(resources.GetObject("topSuccess.RightBottom")));
			this.topSuccess.Size = new System.Drawing.Size(919, 37);
			this.topSuccess.TabIndex = 1;
			this.topSuccess.Text = "dskinPanel2";
			// 
			// contentLabel2
			// 
			this.contentLabel2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.contentLabel2.AutoEllipsis = true;
			this.contentLabel2.AutoSize = false;
			this.contentLabel2.DUIControls.Add(this.picResult);
			this.contentLabel2.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.contentLabel2.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.contentLabel2.Location = new System.Drawing.Point(400, 5);
			this.contentLabel2.Margin = new System.Windows.Forms.Padding(0);
			this.contentLabel2.Name = "contentLabel2";
			this.contentLabel2.Size = new System.Drawing.Size(103, 26);
			this.contentLabel2.TabIndex = 0;
			this.contentLabel2.Text = "复凯通过";
			this.contentLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.contentLabel2.TextInnerPadding = new System.Windows.Forms.Padding(35, 0, 0, 0);
			this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			// 
			// picResult
			// 
			this.picResult.AutoSize = false;
			this.picResult.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.picResult.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.picResult.Image = global::TorveRex.Pro.Properties.Resources.repairsuccess;
			this.picResult.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.repairsuccess};
			this.picResult.Location = new System.Drawing.Point(0, 0);
			this.picResult.Name = "picResult";
			this.picResult.Size = new System.Drawing.Size(26, 26);
			this.picResult.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// pnlScroll
			// 
			this.pnlScroll.AutoScroll = true;
			this.pnlScroll.BackColor = System.Drawing.Color.Transparent;
			this.pnlScroll.Controls.Add(this.pnlMachine);
			this.pnlScroll.Controls.Add(this.pnlCompare);
			this.pnlScroll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlScroll.Location = new System.Drawing.Point(0, 74);
			this.pnlScroll.Name = "pnlScroll";
			this.pnlScroll.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlScroll.RightBottom")));
			this.pnlScroll.Size = new System.Drawing.Size(919, 394);
			this.pnlScroll.TabIndex = 0;
			this.pnlScroll.Text = "dskinPanel1";
			// 
			// ctrMNJMResult
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlScroll);
			this.Controls.Add(this.topSuccess);
			this.Controls.Add(this.topFail);
			this.Name = "ctrMNJMResult";
			this.Size = new System.Drawing.Size(919, 468);
			this.Load += new System.EventHandler(this.CtrMNJMResult_Load);
			this.SizeChanged += new System.EventHandler(this.CtrMNJMResult_SizeChanged);
			this.topFail.ResumeLayout(false);
			this.pnlCompare.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lstTB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lstCA)).EndInit();
			this.pnlMachine.ResumeLayout(false);
			this.pnlCPU.ResumeLayout(false);
			this.pnlDisk.ResumeLayout(false);
			this.pnlMac.ResumeLayout(false);
			this.topSuccess.ResumeLayout(false);
			this.pnlScroll.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
