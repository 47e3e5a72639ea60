/*
 * Shows one platform as a tile with three stacked views: a plain name label, a blue hover panel
 * with sub-system buttons, and a history panel. Load picks the view from PlatSysType. Hovering the
 * plain label fetches the platform's sub-systems once, shows and right-aligns the matching
 * buttons, and resets the sibling tiles on a PlatformLoginPage to their plain label. Clicks open a
 * URL through ComFunction.CallWebBrowserRun, then record a ★-separated entry through
 * UpdateHistory.
 */
using DSkin.Controls;
using DSkin.Drawing;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Profile;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.ProForm.Platform;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using TorveRex.Bizlogic.Entities;

namespace TorveRex.Pro.Component.Platform
{
    public class PlatformSysControl : DSkinUserControl
    {
        /// <summary>
        /// When null, the tile is a history entry and hover only restyles lblPlatformH; otherwise
        /// Subsyslist is filled on first hover and reused.
        /// </summary>
        public PrefecturePlatform platformInfo;
        public string PlatformName;
        public string PlatSysType;
        public string PlatSysUrl;
        public Form parent;
        private IContainer components;
        private DSkinPanel pnlHover;
        private ContentLabel lblPlatform;
        private ContentLabel lblPlatformL;
        private WhiteBlueButton btnHYD;
        private WhiteBlueButton btnKBDT;
        private DSkinPanel pnlHistory;
        private ContentLabel lblTypeH;
        private ContentLabel lblPlatformH;
        public PlatformSysControl()
        {
            InitializeComponent();
            // The plain label and the history panel share the theme image, while pnlHover keeps
            // its solid blue back color.
            pnlHistory.BackgroundImage = lblPlatform.BackgroundImage = AlvorioWinLib.Common
                .ResourceHelper.GetThemeResource("panel.png", BasicDB.Instance.ThemeType);
        }
        private void LblPlatform_MouseEnter(object sender, EventArgs e)
        {
            //控制遮罩
            if (platformInfo == null)
            {
                lblPlatformH.Cursor = Cursors.Hand;
                lblPlatformH.BackColor = Color.Red;
                return;
            }
            lblPlatform.Visible = false;
            pnlHover.Visible = true;
            // Room from the name label's left edge to the panel's right edge; with the designer
            // sizes that is 540 - 17 = 523, and the branches below shrink it.
            int slabelpos = pnlHover.Width - lblPlatformL.Location.X;
            if (platformInfo.Subsyslist == null)
            {
                Dictionary<string, object> dic = new Dictionary<string, object>
                    {
                        {"PlatformGuid",platformInfo.platformguid}
                    };
                // Queried only while Subsyslist is null, so a cached empty list is not fetched
                // again.
                List<PlatformSubsysInfo> platformelist = new Service_Platform(dic).GetPlatformSys();
                platformInfo.Subsyslist = platformelist;
            }
            //根据数据库中的值设置按钮是否显示
            if (platformInfo.Subsyslist.Count > 0)
            {
                foreach (var item in platformInfo.Subsyslist)
                {
                    if (item.SysType == "HYD")
                    {
                        btnHYD.Visible = true;
                        // Tag is name★type★encoded URL; UrlEncode also escapes any ★ in the URL,
                        // so BtnHYD_Click's Split('★')[2] gets the whole URL.
                        btnHYD.Tag = platformInfo.platformname + "★HYD★" + HttpUtility.UrlEncode(item.SysUrl);
                    }
                    else if (item.SysType == "KBDT")
                    {
                        btnKBDT.Visible = true;
                        btnKBDT.Tag = platformInfo.platformname + "★KBDT★" + HttpUtility.UrlEncode(item.SysUrl);
                    }
                }
                //如果添加了子系统那么需要更改Lbl位置
                if (btnKBDT.Visible)
                {
                    // KBDT sits 10px from the right edge: 540 - 10 - 117 = 413, leaving the label
                    // 413 - 17 = 396.
                    int lsyu = pnlHover.Width - 10 - btnKBDT.Width;
                    btnKBDT.Location = new Point(lsyu, btnKBDT.Location.Y);
                    slabelpos = lsyu - lblPlatformL.Location.X;
                }
                if (btnHYD.Visible)
                {
                    // HYD goes left of KBDT with 15px of gaps: 540 - 15 - 68 - 117 = 340, giving
                    // the label 323; this branch runs last, so its smaller width wins.
                    int lsyu = btnKBDT.Visible
                        ? pnlHover.Width - 15 - btnHYD.Width - btnKBDT.Width
                        : pnlHover.Width - 10 - btnHYD.Width;
                    btnHYD.Location = new Point(lsyu, btnHYD.Location.Y);
                    slabelpos = lsyu - lblPlatformL.Location.X;
                }
            }
            else
            {
                // With no sub-systems the X is subtracted again (523 - 17 = 506), and the label
                // itself becomes the link, carrying platformurl in its Tag.
                slabelpos -= lblPlatformL.Location.X;
                lblPlatformL.TextAlign = ContentAlignment.MiddleCenter;
                lblPlatformL.Tag = platformInfo.platformurl;
                lblPlatformL.Cursor = Cursors.Hand;
            }
            lblPlatformL.Width = slabelpos;
            if (parent is PlatformLoginPage)
            {
                // Find searches the whole subtree, and [0] requires at least one control named
                // pnlPlatform.
                var list = ((PlatformLoginPage)parent).mainPanel.Controls.Find("pnlPlatform", true)[0].Controls;
                foreach (object control in list)
                {
                    // Resets each other tile, so only this one shows its hover panel.
                    if (control is PlatformSysControl && control != this)
                    {
                        ((PlatformSysControl)control).ShowControl("QUCE"); //隐藏协同平台蓝色按钮
                    }
                }
            }
        }
        private void PlatformTemplate_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(PlatformName) && platformInfo != null)
            {
                PlatformName = platformInfo.platformname;
            }
            lblPlatform.Text = lblPlatformL.Text = lblPlatformH.Text = PlatformName;
            if (string.IsNullOrEmpty(PlatSysType))
            {
                lblPlatform.Visible = true;//初始化
                pnlHover.Visible = false;
                pnlHistory.Visible = false;
            }
            else
            {
                // "History" hides the type label and lets the name span the panel; any other type
                // is shown in lblTypeH on the right.
                if (PlatSysType == "History")
                {
                    pnlHover.Visible = false;
                    pnlHistory.Visible = true;
                    lblPlatform.Visible = false;
                    lblTypeH.Visible = false;
                    lblPlatformH.Width = pnlHistory.Width;
                    lblPlatformH.TextAlign = ContentAlignment.MiddleCenter;
                }
                else
                {
                    pnlHover.Visible = false;
                    pnlHistory.Visible = true;
                    lblPlatform.Visible = false;
                    lblTypeH.Text = PlatSysType;
                }
            }
        }
        private void LblPlatformH_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(PlatSysUrl))
            {
                return;
            }
            // PlatSysUrl holds an encoded URL; it is decoded in place, then encoded again for the
            // history entry.
            PlatSysUrl = HttpUtility.UrlDecode(PlatSysUrl);
            ComFunction.CallWebBrowserRun(PlatSysUrl, false);
            string platformVal = PlatformName + "★" + PlatSysType + "★" + HttpUtility.UrlEncode(PlatSysUrl);
            UpdateHistory(platformVal);
        }

        /// <summary>
        /// 统一更新历史记录操作
        /// </summary>
        private void UpdateHistory(string info)
        {
            // Each call adds one entry; the history list is reloaded only when parent is a
            // PlatformLoginPage.
            ProPlatformHistory proPlatformHistory = new ProPlatformHistory();
            proPlatformHistory.InsertHistory(info);
            if (parent != null && parent is PlatformLoginPage)
            {
                ((PlatformLoginPage)parent).InitHistory();
            }
        }
        private void BtnHYD_Click(object sender, EventArgs e)
        {
            // Shared by both buttons, since btnKBDT is wired here too; the whole Tag is stored as
            // the history entry.
            string str = ((DSkinButton)sender).Tag.ToString();
            ComFunction.CallWebBrowserRun(HttpUtility.UrlDecode(str.Split('★')[2]), false);
            UpdateHistory(str);
        }
        /// <summary>
        /// 修改Lbl样式
        /// </summary>
        /// <param name="Flag">QUCE按钮</param>
        public void ShowControl(string Flag)
        {
            // Only "QUCE" is handled, and it returns the tile to its plain label; any other flag
            // does nothing.
            if (Flag == "QUCE")
            {
                lblPlatform.Visible = true;
                pnlHover.Visible = false;
            }
        }
        private void LblPlatformL_Click(object sender, EventArgs e)
        {
            string str = Convert.ToString(((Control)sender).Tag);
            if (!string.IsNullOrEmpty(str) && str.StartsWith("http://"))
            {
                ComFunction.CallWebBrowserRun(str, false);
                // This entry has only two parts, name★encoded URL, with no type segment.
                string platformVal = ((Control)sender).Text + "★" + HttpUtility.UrlEncode(str);
                UpdateHistory(platformVal);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three views fill the same area and start hidden except lblPlatform; the code
        /// switches their Visible flags.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PlatformSysControl));
            pnlHover = new DSkinPanel();
            lblPlatformL = new ContentLabel();
            btnHYD = new WhiteBlueButton();
            btnKBDT = new WhiteBlueButton();
            lblPlatform = new ContentLabel();
            pnlHistory = new DSkinPanel();
            lblPlatformH = new ContentLabel();
            lblTypeH = new ContentLabel();
            pnlHover.SuspendLayout();
            pnlHistory.SuspendLayout();
            SuspendLayout();
            // 
            // pnlHover
            // 
            pnlHover.BackColor = Color.FromArgb(13, 94, 250);
            pnlHover.BackgroundImageLayout = ImageLayout.Stretch;
            pnlHover.Controls.Add(lblPlatformL);
            pnlHover.Controls.Add(btnHYD);
            pnlHover.Controls.Add(btnKBDT);
            pnlHover.Dock = DockStyle.Fill;
            pnlHover.DuiBackgroundRender.BorderColor = Color.FromArgb(208, 223, 254);
            pnlHover.DuiBackgroundRender.Radius = 10;
            pnlHover.DuiBackgroundRender.RenderBorders = true;
            pnlHover.Location = new Point(5, 5);
            pnlHover.Name = "pnlHover";
            pnlHover.RightBottom = (Image)resources.GetObject("pnlHover.RightBottom");
            pnlHover.Size = new Size(540, 56);
            pnlHover.TabIndex = 0;
            pnlHover.Text = "";
            pnlHover.Visible = false;
            // 
            // lblPlatformL
            // 
            lblPlatformL.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            lblPlatformL.AutoEllipsis = true;
            lblPlatformL.AutoSize = false;
            lblPlatformL.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            lblPlatformL.ForeColor = Color.White;
            lblPlatformL.Location = new Point(17, 12);
            lblPlatformL.Margin = new Padding(0);
            lblPlatformL.Name = "lblPlatformL";
            lblPlatformL.Size = new Size(346, 32);
            lblPlatformL.TabIndex = 1;
            lblPlatformL.Text = "Platform";
            lblPlatformL.TextAlign = ContentAlignment.MiddleLeft;
            lblPlatformL.TextInnerPadding = new Padding(0, 5, 0, 5);
            lblPlatformL.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            lblPlatformL.Click += new EventHandler(LblPlatformL_Click);
            // 
            // btnHYD
            // 
            btnHYD.Anchor = AnchorStyles.Right;
            btnHYD.ButtonBorderWidth = 1;
            btnHYD.Cursor = Cursors.Hand;
            btnHYD.DialogResult = DialogResult.None;
            btnHYD.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnHYD.DuiBackgroundRender.Radius = 32;
            btnHYD.DuiBackgroundRender.RenderBorders = true;
            btnHYD.Font = new Font("Microsoft YaHei", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            btnHYD.ForeColor = Color.FromArgb(46, 108, 249);
            btnHYD.HoverColor = Color.FromArgb(245, 248, 255);
            btnHYD.HoverImage = null;
            btnHYD.Location = new Point(362, 14);
            btnHYD.Margin = new Padding(0);
            btnHYD.Name = "btnHYD";
            btnHYD.NormalImage = null;
            btnHYD.PressColor = Color.FromArgb(245, 248, 255);
            btnHYD.PressedImage = null;
            btnHYD.Radius = 24;
            btnHYD.ShowButtonBorder = true;
            btnHYD.Size = new Size(68, 29);
            btnHYD.TabIndex = 0;
            btnHYD.Text = "HYD";
            btnHYD.TextAlign = ContentAlignment.MiddleCenter;
            btnHYD.TextInnerPadding = new Padding(8, 6, 8, 5);
            btnHYD.TextPadding = 0;
            btnHYD.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnHYD.Visible = false;
            btnHYD.Click += new EventHandler(BtnHYD_Click);
            // 
            // btnKBDT
            // 
            btnKBDT.Anchor = AnchorStyles.Right;
            btnKBDT.ButtonBorderWidth = 1;
            btnKBDT.Cursor = Cursors.Hand;
            btnKBDT.DialogResult = DialogResult.None;
            btnKBDT.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnKBDT.DuiBackgroundRender.Radius = 32;
            btnKBDT.DuiBackgroundRender.RenderBorders = true;
            btnKBDT.Font = new Font("Microsoft YaHei", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            btnKBDT.ForeColor = Color.FromArgb(46, 108, 249);
            btnKBDT.HoverColor = Color.FromArgb(245, 248, 255);
            btnKBDT.HoverImage = null;
            btnKBDT.Location = new Point(423, 14);
            btnKBDT.Margin = new Padding(0);
            btnKBDT.Name = "btnKBDT";
            btnKBDT.NormalImage = null;
            btnKBDT.PressColor = Color.FromArgb(245, 248, 255);
            btnKBDT.PressedImage = null;
            btnKBDT.Radius = 24;
            btnKBDT.ShowButtonBorder = true;
            btnKBDT.Size = new Size(117, 29);
            btnKBDT.TabIndex = 0;
            btnKBDT.Text = "KBDT";
            btnKBDT.TextAlign = ContentAlignment.MiddleCenter;
            btnKBDT.TextInnerPadding = new Padding(8, 6, 8, 5);
            btnKBDT.TextPadding = 0;
            btnKBDT.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnKBDT.Visible = false;
            btnKBDT.Click += new EventHandler(BtnHYD_Click);
            // 
            // lblPlatform
            // 
            lblPlatform.AutoEllipsis = true;
            lblPlatform.AutoSize = false;
            lblPlatform.BackgroundImageLayout = ImageLayout.Stretch;
            lblPlatform.Dock = DockStyle.Fill;
            lblPlatform.DuiBackgroundRender.BorderColor = Color.FromArgb(208, 223, 254);
            lblPlatform.DuiBackgroundRender.Radius = 10;
            lblPlatform.DuiBackgroundRender.RenderBorders = true;
            lblPlatform.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            lblPlatform.ForeColor = Color.FromArgb(92, 92, 92);
            lblPlatform.Location = new Point(5, 5);
            lblPlatform.Margin = new Padding(0);
            lblPlatform.Name = "lblPlatform";
            lblPlatform.Size = new Size(540, 56);
            lblPlatform.TabIndex = 1;
            lblPlatform.Text = "Platform";
            lblPlatform.TextAlign = ContentAlignment.MiddleCenter;
            lblPlatform.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            lblPlatform.MouseEnter += new EventHandler(LblPlatform_MouseEnter);
            // 
            // pnlHistory
            // 
            pnlHistory.BackColor = Color.Transparent;
            pnlHistory.BackgroundImageLayout = ImageLayout.Stretch;
            pnlHistory.Controls.Add(lblPlatformH);
            pnlHistory.Controls.Add(lblTypeH);
            pnlHistory.Cursor = Cursors.Hand;
            pnlHistory.Dock = DockStyle.Fill;
            pnlHistory.DuiBackgroundRender.BorderColor = Color.FromArgb(208, 223, 254);
            pnlHistory.DuiBackgroundRender.Radius = 10;
            pnlHistory.DuiBackgroundRender.RenderBorders = true;
            pnlHistory.Location = new Point(5, 5);
            pnlHistory.Name = "pnlHistory";
            pnlHistory.RightBottom = (Image)resources.GetObject("pnlHistory.RightBottom");
            pnlHistory.Size = new Size(540, 56);
            pnlHistory.TabIndex = 2;
            pnlHistory.Text = "";
            pnlHistory.Visible = false;
            pnlHistory.Click += new EventHandler(LblPlatformH_Click);
            // 
            // lblPlatformH
            // 
            lblPlatformH.AutoEllipsis = true;
            lblPlatformH.AutoSize = false;
            lblPlatformH.Cursor = Cursors.Hand;
            lblPlatformH.Dock = DockStyle.Fill;
            lblPlatformH.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            lblPlatformH.ForeColor = Color.FromArgb(92, 92, 92);
            lblPlatformH.Location = new Point(0, 0);
            lblPlatformH.Margin = new Padding(0);
            lblPlatformH.Name = "lblPlatformH";
            lblPlatformH.Size = new Size(423, 56);
            lblPlatformH.TabIndex = 1;
            lblPlatformH.Text = "Platform";
            lblPlatformH.TextAlign = ContentAlignment.MiddleCenter;
            lblPlatformH.TextInnerPadding = new Padding(0, 5, 0, 5);
            lblPlatformH.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            lblPlatformH.Click += new EventHandler(LblPlatformH_Click);
            // 
            // lblTypeH
            // 
            lblTypeH.AutoEllipsis = true;
            lblTypeH.AutoSize = false;
            lblTypeH.Cursor = Cursors.Hand;
            lblTypeH.Dock = DockStyle.Right;
            lblTypeH.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            lblTypeH.ForeColor = Color.FromArgb(46, 108, 249);
            lblTypeH.Location = new Point(423, 0);
            lblTypeH.Margin = new Padding(0);
            lblTypeH.Name = "lblTypeH";
            lblTypeH.Size = new Size(117, 56);
            lblTypeH.TabIndex = 2;
            lblTypeH.Text = "KBDT";
            lblTypeH.TextAlign = ContentAlignment.MiddleCenter;
            lblTypeH.TextInnerPadding = new Padding(0, 5, 0, 5);
            lblTypeH.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            lblTypeH.Click += new EventHandler(LblPlatformH_Click);
            // 
            // PlatformSysControl
            // 
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlHistory);
            Controls.Add(pnlHover);
            Controls.Add(lblPlatform);
            Name = "PlatformSysControl";
            Padding = new Padding(5);
            Size = new Size(550, 66);
            Load += new EventHandler(PlatformTemplate_Load);
            pnlHover.ResumeLayout(false);
            pnlHover.PerformLayout();
            pnlHistory.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
