/*
 * Shows a page for choosing one certificate from TBContext.PrefecturePlatformInfo.certlist. On
 * Load it styles the list's scrollbar, then builds one CASelectControl tile per certificate in a
 * flow panel. Clicking a tile stores that certificate in selectCAInfo and highlights the matching
 * tile. The Next button raises NextHandler with the chosen certificate as the sender, and the
 * Previous button raises PreHandler. TBContext must be assigned before the control loads.
 */
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.global;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Detection.Component
{
    public class CASelectPage : DSkin.Controls.DSkinUserControl
    {
        private TBContext tbContext;
        /// <summary>
        /// Stays null until a tile is selected; while it is null, Next only shows a prompt.
        /// </summary>
        private PrefectureCert selectedCert;

        private IContainer components;
        private DSkin.Controls.DSkinPanel panBase;
        private DSkin.Controls.DSkinLabel lblInfo;
        private DSkin.Controls.DSkinFlowLayoutPanel panCAList;
        private BlueButton btnNext;
        private WhiteBlueButton btnPre;

        public TBContext TBContext { get => tbContext; set => tbContext = value; }
        public PrefectureCert selectCAInfo { get => selectedCert; set => selectedCert = value; }

        /// <summary>
        /// 下一步事件
        /// </summary>
        public event EventHandler NextHandler;

        /// <summary>
        /// 上一步事件
        /// </summary>
        public event EventHandler PreHandler;

        public CASelectPage()
        {
            InitializeComponent();
        }

        private void CASelectPage_Load(object sender, EventArgs e)
        {
            SetControlStyle();
            InitCAInfo();
        }

        /// <summary>
        /// 设置控件样式
        /// </summary>
        private void SetControlStyle()
        {
            panCAList.VScrollBar.Fillet = true;
            panCAList.VScrollBar.Width = 8;
            panCAList.VScrollBar.ShowArrow = false;
            panCAList.VScrollBar.BackColor = Color.Transparent;
            panCAList.VScrollBar.ScrollBarNormalColor = Color.FromArgb(186, 220, 239);
            panCAList.VScrollBar.ScrollBarHoverColor = Color.FromArgb(13, 94, 250);
            panCAList.VScrollBar.ScrollBarPressColor = Color.FromArgb(13, 94, 250);
        }

        /// <summary>
        /// 初始化CA信息
        /// </summary>
        protected void InitCAInfo()
        {
            // Throws a NullReferenceException if TBContext has not been assigned before Load.
            List<PrefectureCert> prefectureCertList = TBContext.PrefecturePlatformInfo.certlist;
            panCAList.Controls.Clear();
            if (prefectureCertList == null)
            {
                return;
            }
            // With exactly one certificate, NextHandler fires at once with that certificate as the
            // sender and null args, without setting selectCAInfo. The tile is still built by the
            // loop below.
            if (prefectureCertList.Count == 1)
            {
                NextHandler?.Invoke(prefectureCertList[0], null);
            }
            foreach (PrefectureCert cert in prefectureCertList)
            {
                CASelectControl control = new CASelectControl();
                control.CAName = cert.certname;
                // Both the tile and its label carry the certificate, so CA_SelectHandler can read
                // it from the sender's Tag.
                control.lblCAInfo.Tag = control.Tag = cert;
                control.Margin = new Padding(0, 0, 25, 25);
                control.SelectHandler += CA_SelectHandler;
                panCAList.Controls.Add(control);
            }
        }

        /// <summary>
        /// CA选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CA_SelectHandler(object sender, System.EventArgs e)
        {
            Control ctl = (Control)sender;
            // The sender's Tag must hold a PrefectureCert, or this cast throws.
            selectCAInfo = (PrefectureCert)ctl.Tag;
            foreach (Control cl in panCAList.Controls)
            {
                // Tiles are matched by certname, so two certificates with the same name would both
                // appear selected.
                if (cl.GetType() == typeof(CASelectControl))
                {
                    ((CASelectControl)cl).IfSelect = ((CASelectControl)cl).CAName == selectCAInfo.certname;
                }
            }
        }

        #region 按钮点击事件

        /// <summary>
        /// 下一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (selectCAInfo == null)
            {
                MsgBox.ShowInformation("请选择CA信息！");
                return;
            }
            // The certificate itself, not the page, is passed as the sender, so subscribers must
            // cast sender to PrefectureCert.
            NextHandler?.Invoke(selectCAInfo, e);
        }

        /// <summary>
        /// 返回上一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Here the sender is the button that was clicked.
            PreHandler?.Invoke(sender, e);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. The buttons are anchored to the bottom, and panCAList has no
        /// anchor, so it keeps its relative position when the page is resized.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CASelectPage));
            panBase = new DSkin.Controls.DSkinPanel();
            btnPre = new WhiteBlueButton();
            btnNext = new BlueButton();
            panCAList = new DSkin.Controls.DSkinFlowLayoutPanel();
            lblInfo = new DSkin.Controls.DSkinLabel();
            panBase.SuspendLayout();
            SuspendLayout();
            // 
            // panBase
            // 
            panBase.AutoScroll = true;
            panBase.BackColor = Color.White;
            panBase.Controls.Add(btnPre);
            panBase.Controls.Add(btnNext);
            panBase.Controls.Add(panCAList);
            panBase.Controls.Add(lblInfo);
            panBase.Dock = DockStyle.Fill;
            panBase.Location = new Point(0, 0);
            panBase.Name = "panBase";
            panBase.RightBottom = (Image)resources.GetObject("panBase.RightBottom");
            panBase.Size = new Size(1152, 564);
            panBase.TabIndex = 0;
            // 
            // btnPre
            // 
            btnPre.Anchor = AnchorStyles.Bottom;
            btnPre.AutoSize = false;
            btnPre.ButtonBorderWidth = 1;
            btnPre.Cursor = Cursors.Hand;
            btnPre.DialogResult = DialogResult.None;
            btnPre.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnPre.DuiBackgroundRender.Radius = 4;
            btnPre.DuiBackgroundRender.RenderBorders = true;
            btnPre.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnPre.ForeColor = Color.FromArgb(46, 108, 249);
            btnPre.HoverColor = Color.FromArgb(245, 248, 255);
            btnPre.HoverImage = null;
            btnPre.Location = new Point(483, 491);
            btnPre.Margin = new Padding(0);
            btnPre.Name = "btnPre";
            btnPre.NormalImage = null;
            btnPre.PressColor = Color.FromArgb(245, 248, 255);
            btnPre.PressedImage = null;
            btnPre.Radius = 4;
            btnPre.ShowButtonBorder = true;
            btnPre.Size = new Size(84, 36);
            btnPre.TabIndex = 0;
            btnPre.Text = "上一步";
            btnPre.TextAlign = ContentAlignment.MiddleCenter;
            btnPre.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnPre.TextPadding = 0;
            btnPre.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnPre.Click += btnCancel_Click;
            // 
            // btnNext
            // 
            btnNext.Anchor = AnchorStyles.Bottom;
            btnNext.AutoSize = false;
            btnNext.BaseColor = Color.FromArgb(46, 108, 249);
            btnNext.ButtonBorderWidth = 1;
            btnNext.Cursor = Cursors.Hand;
            btnNext.DialogResult = DialogResult.None;
            btnNext.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnNext.DuiBackgroundRender.Radius = 4;
            btnNext.DuiBackgroundRender.RenderBorders = true;
            btnNext.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnNext.ForeColor = Color.White;
            btnNext.HoverColor = Color.FromArgb(72, 128, 255);
            btnNext.HoverImage = null;
            btnNext.Location = new Point(585, 491);
            btnNext.Margin = new Padding(0);
            btnNext.Name = "btnNext";
            btnNext.NormalImage = null;
            btnNext.PressColor = Color.FromArgb(72, 128, 255);
            btnNext.PressedImage = null;
            btnNext.Radius = 4;
            btnNext.ShowButtonBorder = true;
            btnNext.Size = new Size(84, 36);
            btnNext.TabIndex = 0;
            btnNext.Text = "下一步";
            btnNext.TextAlign = ContentAlignment.MiddleCenter;
            btnNext.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnNext.TextPadding = 0;
            btnNext.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnNext.Click += btnNext_Click;
            // 
            // panCAList
            // 
            panCAList.Anchor = AnchorStyles.None;
            panCAList.AutoScroll = true;
            panCAList.BackColor = Color.Transparent;
            panCAList.BitmapCache = false;
            panCAList.Location = new Point(50, 93);
            panCAList.Name = "panCAList";
            panCAList.RightBottom = (Image)resources.GetObject("panCAList.RightBottom");
            panCAList.Size = new Size(1052, 362);
            panCAList.TabIndex = 1;
            // 
            // lblInfo
            // 
            lblInfo.Font = new Font("微软雅黑", 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblInfo.Location = new Point(46, 35);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(204, 24);
            lblInfo.TabIndex = 0;
            lblInfo.Text = "请选择CA";
            // 
            // CASelectPage
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(panBase);
            Margin = new Padding(0);
            Name = "CASelectPage";
            Size = new Size(1152, 564);
            Load += CASelectPage_Load;
            panBase.ResumeLayout(false);
            panBase.PerformLayout();
            ResumeLayout(false);
        }
    }
}
