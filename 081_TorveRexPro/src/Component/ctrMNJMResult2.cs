/*
 * Shows the result of an activation: a green success banner or a red failure banner, three machine
 * identifiers side by side, and two lists of granted and requested key/value codes. The caller
 * must set IsSuccess and the three dictionaries before the Load event fires. Load then fills the
 * lists, sizes them to fit their items, and hides the comparison panel when both lists are empty.
 * ChangeSize runs after Load and again on every resize to share the remaining height and split the
 * machine row into equal columns.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 通过返回结果
    /// </summary>
    public class ctrMNJMResult2 : DSkinUserControl
    {
        public TorveRex.Bizlogic.global.TBContext tBContext;
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess;

        /// <summary>
        /// ca给的码
        /// </summary>
        public Dictionary<string, string> dicInfo_CA;
        /// <summary>
        /// 系统里的码
        /// </summary>
        public Dictionary<string, string> dicInfo_TB;
        /// <summary>
        /// 机器的码
        /// </summary>
        public Dictionary<string, string> dicInfo_Machine;

        /// <summary>
        /// Owns the tooltip component, so it is released by Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DSkinPanel topFail;
        private ContentLabel contentLabel1;
        private DuiPictureBox picResult;
        /// <summary>
        /// The comparison panel, lists and machine labels are protected so a subclass can reach
        /// them from overrides of the virtual Load and InitMachineInfo methods.
        /// </summary>
        protected DSkinPanel pnlCompare;
        private DSkinPanel pnlMachine;
        private DSkinPanel topSuccess;
        private ContentLabel contentLabel2;
        private DuiPictureBox duiPictureBox1;
        protected ContentLabel lblCpu;
        private ContentLabel contentLabel6;
        protected ContentLabel lblDisk;
        private ContentLabel contentLabel4;
        protected ContentLabel lblMac;
        private ContentLabel contentLabel3;
        private DSkinPanel pnlScroll;
        private ContentLabel contentLabel7;
        private ContentLabel contentLabel5;
        protected NormalListBox lstCA;
        protected NormalListBox lstTB;
        private DSkinPanel pnlCPU;
        private DSkinPanel pnlDisk;
        private DSkinPanel pnlMac;
        private DSkinToolTip dSkinToolTip1;

        /// <summary>
        /// 通过返回结果
        /// </summary>
        public ctrMNJMResult2()
        {
            InitializeComponent();
        }


        /// <summary>
        /// dicInfo_TB and dicInfo_CA must not be null, because the foreach loops would throw.
        /// </summary>
        public virtual void ctrMNJMResult2_Load(object sender, EventArgs e)
        {
            InitMachineInfo();

            if (IsSuccess)
            {
                topSuccess.Visible = true;
                topFail.Visible = false;
            }
            else
            {
                topSuccess.Visible = false;
                topFail.Visible = true;
            }

            #region 授予机器码
            // Each list's height becomes the sum of its item heights, so every row shows at once;
            // three 40 px items give 120.
            int lstTBHeight = 0;
            // Clearing first stops a second Load from adding the items twice.
            lstTB.Items.Clear();
            foreach (var item in dicInfo_TB)
            {
                var cBInfoListItem = new CBInfoListItem(lstTB.Width, item.Key, item.Value, Color.FromArgb(236, 241, 246), 0.3d);
                lstTB.Items.Add(cBInfoListItem);
                lstTBHeight += cBInfoListItem.Height;
            }
            lstTB.Height = lstTBHeight;
            #endregion

            #region 申请码
            int lstHeight = 0;
            lstCA.Items.Clear();
            foreach (var item in dicInfo_CA)
            {
                var cBInfoListItem = new CBInfoListItem(lstCA.Width, item.Key, item.Value, Color.FromArgb(236, 241, 246), 0.3d);
                lstCA.Items.Add(cBInfoListItem);
                lstHeight += cBInfoListItem.Height;
            }
            lstCA.Height = lstHeight;
            #endregion

            #region 申请码和授予码比较
            // The comparison panel shows when either list has at least one entry. The last item of
            // each non-empty list gets a bottom border in the same colour passed to every item.
            if (lstCA.Items.Count + lstTB.Items.Count > 0)
            {
                pnlCompare.Visible = true;
                if (lstTB.Items.Count > 0)
                {
                    lstTB.Items[lstTB.Items.Count - 1].Borders.BottomColor = Color.FromArgb(236, 241, 246);
                }
                if (lstCA.Items.Count > 0)
                {
                    lstCA.Items[lstCA.Items.Count - 1].Borders.BottomColor = Color.FromArgb(236, 241, 246);
                }
            }
            else
            {
                // With both lists empty, ChangeSize gives pnlMachine the whole height of
                // pnlScroll.
                pnlCompare.Visible = false;
            }
            #endregion

            //当大小修改之后重新设置位置
            ChangeSize();
        }

        /// <summary>
        /// 初始化机器码
        /// </summary>
        public virtual void InitMachineInfo()
        {
            // Each of the three keys must be present, or the indexer throws KeyNotFoundException.
            // The same values go into tooltips, so text cut short by AutoEllipsis can still be
            // read in full.
            lblMac.Text = dicInfo_Machine["Machine_Mac1"];
            lblDisk.Text = dicInfo_Machine["Disk_SN"];
            lblCpu.Text = dicInfo_Machine["CPU_SN"];
            dSkinToolTip1.SetToolTip(lblMac, dicInfo_Machine["Machine_Mac1"]);
            dSkinToolTip1.SetToolTip(lblDisk, dicInfo_Machine["Disk_SN"]);
            dSkinToolTip1.SetToolTip(lblCpu, dicInfo_Machine["CPU_SN"]);
        }

        /// <summary>
        /// A resize re-runs the same layout that Load ends with.
        /// </summary>
        private void ctrMNJMResult2_SizeChanged(object sender, EventArgs e)
        {
            ChangeSize();
        }

        /// <summary>
        /// 当大小修改之后重新设置位置
        /// </summary>
        private void ChangeSize()
        {
            // pnlMachine takes whatever height the visible comparison panel leaves.
            if (pnlCompare.Visible)
            {
                pnlMachine.Height = pnlScroll.Height - pnlCompare.Height;
            }
            else
            {
                pnlMachine.Height = pnlScroll.Height;
            }

            // The padded width is split into thirds with integer division. With 879 px and no
            // padding, each column is 293 px and the remainder is dropped.
            var pnlWidth = pnlMachine.Width - pnlMachine.Padding.Left - pnlMachine.Padding.Right;
            pnlMac.Width = pnlCPU.Width = pnlDisk.Width = pnlWidth / 3;

            // Centres the row vertically: a 137 px panel and a 90 px column give y = 23.
            var y = (pnlMachine.Height - pnlMac.Height) / 2;
            pnlMac.Location = new Point(pnlMac.Location.X, y);
            // Columns sit edge to edge, starting from pnlMac's current X.
            pnlDisk.Location = new Point(pnlMac.Location.X + pnlMac.Width, y);
            pnlCPU.Location = new Point(pnlMac.Location.X + pnlMac.Width * 2, y);
        }


        #region 释放窗体资源

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 窗体控件初始化

        /// <summary>
        /// Docking follows the order of the Controls.Add calls: topFail sits at the top, topSuccess
        /// below it, and pnlScroll fills the rest. Load hides one of the two banners. This method
        /// also wires up the Load and SizeChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrMNJMResult2));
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
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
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
            this.topFail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.topFail.Controls.Add(this.contentLabel1);
            this.topFail.Dock = System.Windows.Forms.DockStyle.Top;
            this.topFail.Location = new System.Drawing.Point(0, 0);
            this.topFail.Name = "topFail";
            this.topFail.RightBottom = ((System.Drawing.Image)(resources.GetObject("topFail.RightBottom")));
            this.topFail.Size = new System.Drawing.Size(919, 37);
            this.topFail.TabIndex = 0;
            this.topFail.Text = "dSkinPanel2";
            // 
            // contentLabel1
            // 
            this.contentLabel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.DUIControls.Add(this.duiPictureBox1);
            this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.White;
            this.contentLabel1.Location = new System.Drawing.Point(277, 5);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(382, 26);
            this.contentLabel1.TabIndex = 0;
            this.contentLabel1.Text = "激活失败";
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel1.TextInnerPadding = new System.Windows.Forms.Padding(35, 0, 0, 0);
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // duiPictureBox1
            // 
            this.duiPictureBox1.AutoSize = false;
            this.duiPictureBox1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duiPictureBox1.Image = global::TorveRex.Pro.Properties.Resources.check_circle_fail;
            this.duiPictureBox1.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.check_circle_fail};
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
            this.pnlCompare.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCompare.Location = new System.Drawing.Point(20, 142);
            this.pnlCompare.Name = "pnlCompare";
            this.pnlCompare.Padding = new System.Windows.Forms.Padding(28, 18, 28, 0);
            this.pnlCompare.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlCompare.RightBottom")));
            this.pnlCompare.Size = new System.Drawing.Size(879, 245);
            this.pnlCompare.TabIndex = 1;
            this.pnlCompare.Text = "dSkinPanel1";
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
            this.lstTB.Size = new System.Drawing.Size(390, 160);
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
            this.lstCA.Location = new System.Drawing.Point(437, 51);
            this.lstCA.Margin = new System.Windows.Forms.Padding(0);
            this.lstCA.Name = "lstCA";
            this.lstCA.ScrollBarWidth = 5;
            this.lstCA.Size = new System.Drawing.Size(390, 160);
            this.lstCA.TabIndex = 30;
            this.lstCA.Value = 0D;
            // 
            // contentLabel7
            // 
            this.contentLabel7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.contentLabel7.AutoEllipsis = true;
            this.contentLabel7.AutoSize = false;
            this.contentLabel7.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(31)))), ((int)(((byte)(36)))));
            this.contentLabel7.Location = new System.Drawing.Point(437, 19);
            this.contentLabel7.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel7.Name = "contentLabel7";
            this.contentLabel7.Size = new System.Drawing.Size(221, 19);
            this.contentLabel7.TabIndex = 0;
            this.contentLabel7.Text = "申请码";
            this.contentLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel7.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel5
            // 
            this.contentLabel5.AutoEllipsis = true;
            this.contentLabel5.AutoSize = false;
            this.contentLabel5.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(31)))), ((int)(((byte)(36)))));
            this.contentLabel5.Location = new System.Drawing.Point(31, 19);
            this.contentLabel5.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel5.Name = "contentLabel5";
            this.contentLabel5.Size = new System.Drawing.Size(221, 19);
            this.contentLabel5.TabIndex = 0;
            this.contentLabel5.Text = "授予码";
            this.contentLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel5.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlMachine
            // 
            this.pnlMachine.BackColor = System.Drawing.Color.Transparent;
            this.pnlMachine.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.pnlMachine.Controls.Add(this.pnlCPU);
            this.pnlMachine.Controls.Add(this.pnlDisk);
            this.pnlMachine.Controls.Add(this.pnlMac);
            this.pnlMachine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMachine.Location = new System.Drawing.Point(20, 5);
            this.pnlMachine.MinimumSize = new System.Drawing.Size(0, 100);
            this.pnlMachine.Name = "pnlMachine";
            this.pnlMachine.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlMachine.RightBottom")));
            this.pnlMachine.Size = new System.Drawing.Size(879, 137);
            this.pnlMachine.TabIndex = 2;
            this.pnlMachine.Text = "dSkinPanel4";
            // 
            // pnlCPU
            // 
            this.pnlCPU.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlCPU.BackColor = System.Drawing.Color.Transparent;
            this.pnlCPU.Controls.Add(this.lblCpu);
            this.pnlCPU.Controls.Add(this.contentLabel6);
            this.pnlCPU.Location = new System.Drawing.Point(608, 28);
            this.pnlCPU.MinimumSize = new System.Drawing.Size(0, 90);
            this.pnlCPU.Name = "pnlCPU";
            this.pnlCPU.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.pnlCPU.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlCPU.RightBottom")));
            this.pnlCPU.Size = new System.Drawing.Size(264, 90);
            this.pnlCPU.TabIndex = 6;
            this.pnlCPU.Text = "dSkinPanel2";
            // 
            // lblCpu
            // 
            this.lblCpu.AutoEllipsis = true;
            this.lblCpu.AutoSize = false;
            this.lblCpu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCpu.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCpu.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblCpu.Location = new System.Drawing.Point(15, 19);
            this.lblCpu.Margin = new System.Windows.Forms.Padding(0);
            this.lblCpu.Name = "lblCpu";
            this.lblCpu.Size = new System.Drawing.Size(249, 71);
            this.lblCpu.TabIndex = 1;
            this.lblCpu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCpu.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel6
            // 
            this.contentLabel6.AutoEllipsis = true;
            this.contentLabel6.AutoSize = false;
            this.contentLabel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.contentLabel6.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.contentLabel6.Location = new System.Drawing.Point(15, 0);
            this.contentLabel6.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel6.Name = "contentLabel6";
            this.contentLabel6.Size = new System.Drawing.Size(249, 19);
            this.contentLabel6.TabIndex = 0;
            this.contentLabel6.Text = "CPU";
            this.contentLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel6.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlDisk
            // 
            this.pnlDisk.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlDisk.BackColor = System.Drawing.Color.Transparent;
            this.pnlDisk.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.pnlDisk.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.pnlDisk.Controls.Add(this.lblDisk);
            this.pnlDisk.Controls.Add(this.contentLabel4);
            this.pnlDisk.Location = new System.Drawing.Point(236, 28);
            this.pnlDisk.MinimumSize = new System.Drawing.Size(0, 90);
            this.pnlDisk.Name = "pnlDisk";
            this.pnlDisk.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.pnlDisk.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlDisk.RightBottom")));
            this.pnlDisk.Size = new System.Drawing.Size(375, 90);
            this.pnlDisk.TabIndex = 5;
            this.pnlDisk.Text = "dSkinPanel2";
            // 
            // lblDisk
            // 
            this.lblDisk.AutoEllipsis = true;
            this.lblDisk.AutoSize = false;
            this.lblDisk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDisk.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDisk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblDisk.Location = new System.Drawing.Point(15, 19);
            this.lblDisk.Margin = new System.Windows.Forms.Padding(0);
            this.lblDisk.Name = "lblDisk";
            this.lblDisk.Size = new System.Drawing.Size(345, 71);
            this.lblDisk.TabIndex = 1;
            this.lblDisk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDisk.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel4
            // 
            this.contentLabel4.AutoEllipsis = true;
            this.contentLabel4.AutoSize = false;
            this.contentLabel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.contentLabel4.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.contentLabel4.Location = new System.Drawing.Point(15, 0);
            this.contentLabel4.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel4.Name = "contentLabel4";
            this.contentLabel4.Size = new System.Drawing.Size(345, 19);
            this.contentLabel4.TabIndex = 0;
            this.contentLabel4.Text = "硬盘序列号";
            this.contentLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel4.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlMac
            // 
            this.pnlMac.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlMac.BackColor = System.Drawing.Color.Transparent;
            this.pnlMac.Controls.Add(this.lblMac);
            this.pnlMac.Controls.Add(this.contentLabel3);
            this.pnlMac.Location = new System.Drawing.Point(8, 28);
            this.pnlMac.MinimumSize = new System.Drawing.Size(0, 90);
            this.pnlMac.Name = "pnlMac";
            this.pnlMac.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.pnlMac.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlMac.RightBottom")));
            this.pnlMac.Size = new System.Drawing.Size(230, 90);
            this.pnlMac.TabIndex = 4;
            this.pnlMac.Text = "dSkinPanel2";
            // 
            // lblMac
            // 
            this.lblMac.AutoEllipsis = true;
            this.lblMac.AutoSize = false;
            this.lblMac.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMac.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMac.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblMac.Location = new System.Drawing.Point(0, 19);
            this.lblMac.Margin = new System.Windows.Forms.Padding(0);
            this.lblMac.Name = "lblMac";
            this.lblMac.Size = new System.Drawing.Size(215, 71);
            this.lblMac.TabIndex = 1;
            this.lblMac.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMac.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel3
            // 
            this.contentLabel3.AutoEllipsis = true;
            this.contentLabel3.AutoSize = false;
            this.contentLabel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.contentLabel3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.contentLabel3.Location = new System.Drawing.Point(0, 0);
            this.contentLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel3.Name = "contentLabel3";
            this.contentLabel3.Size = new System.Drawing.Size(215, 19);
            this.contentLabel3.TabIndex = 0;
            this.contentLabel3.Text = "MAC地址";
            this.contentLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // topSuccess
            // 
            this.topSuccess.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(219)))), ((int)(((byte)(162)))));
            this.topSuccess.Controls.Add(this.contentLabel2);
            this.topSuccess.Dock = System.Windows.Forms.DockStyle.Top;
            this.topSuccess.Location = new System.Drawing.Point(0, 37);
            this.topSuccess.Name = "topSuccess";
            this.topSuccess.RightBottom = ((System.Drawing.Image)(resources.GetObject("topSuccess.RightBottom")));
            this.topSuccess.Size = new System.Drawing.Size(919, 37);
            this.topSuccess.TabIndex = 1;
            this.topSuccess.Text = "dSkinPanel1";
            // 
            // contentLabel2
            // 
            this.contentLabel2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.contentLabel2.AutoEllipsis = true;
            this.contentLabel2.AutoSize = false;
            this.contentLabel2.DUIControls.Add(this.picResult);
            this.contentLabel2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel2.ForeColor = System.Drawing.Color.White;
            this.contentLabel2.Location = new System.Drawing.Point(400, 5);
            this.contentLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel2.Name = "contentLabel2";
            this.contentLabel2.Size = new System.Drawing.Size(103, 26);
            this.contentLabel2.TabIndex = 0;
            this.contentLabel2.Text = "授权成功";
            this.contentLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel2.TextInnerPadding = new System.Windows.Forms.Padding(35, 0, 0, 0);
            this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picResult
            // 
            this.picResult.AutoSize = false;
            this.picResult.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picResult.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.picResult.Image = global::TorveRex.Pro.Properties.Resources.check_circle_success;
            this.picResult.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.check_circle_success};
            this.picResult.Location = new System.Drawing.Point(0, 0);
            this.picResult.Name = "picResult";
            this.picResult.Size = new System.Drawing.Size(26, 26);
            this.picResult.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pnlScroll
            // 
            this.pnlScroll.BackColor = System.Drawing.Color.Transparent;
            this.pnlScroll.Controls.Add(this.pnlMachine);
            this.pnlScroll.Controls.Add(this.pnlCompare);
            this.pnlScroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScroll.Location = new System.Drawing.Point(0, 74);
            this.pnlScroll.Name = "pnlScroll";
            this.pnlScroll.Padding = new System.Windows.Forms.Padding(20, 5, 20, 20);
            this.pnlScroll.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlScroll.RightBottom")));
            this.pnlScroll.Size = new System.Drawing.Size(919, 407);
            this.pnlScroll.TabIndex = 0;
            this.pnlScroll.Text = "dSkinPanel2";
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // ctrMNJMResult2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlScroll);
            this.Controls.Add(this.topSuccess);
            this.Controls.Add(this.topFail);
            this.Name = "ctrMNJMResult2";
            this.Size = new System.Drawing.Size(919, 481);
            this.Load += new System.EventHandler(this.ctrMNJMResult2_Load);
            this.SizeChanged += new System.EventHandler(this.ctrMNJMResult2_SizeChanged);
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

        #endregion
    }
}
