/*
 * Shows one platform tile that is either a plain name label or, when PlatSysType is set, a history
 * tile that opens a stored URL. Hovering the plain label swaps in a panel holding up to two link
 * buttons, each tagged with a "name★type★encoded URL" string. Clicking a button or the history
 * tile launches the URL through ComFunction and records that same string with ProPlatformHistory.
 * Callers set the public fields before Load, because Load reads them only once.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Profile;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.ProForm;
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    public class PlatformTemplate : DSkinUserControl
    {
        /// <summary>
        /// Must be non-null before the first hover; its sysList is fetched on the first hover and
        /// reused on later ones.
        /// </summary>
        public Bizlogic.Entities.PlatformInfo platformInfo;
        public string PlatformName;
        /// <summary>
        /// A non-empty value makes Load show the history panel, with this text in lblTypeH.
        /// </summary>
        public string PlatSysType;
        /// <summary>
        /// Held URL-encoded; the click handler decodes it in place.
        /// </summary>
        public string PlatSysUrl;
        /// <summary>
        /// Only a frmChoosePlatform parent gets its other tiles reset and its history list rebound.
        /// </summary>
        public Form parent;
        private System.ComponentModel.IContainer components;
        private DSkinPanel pnlHover;
        private ContentLabel lblPlatform;
        private ContentLabel lblPlatformL;
        private WhiteBlueButton btnHYD;
        private WhiteBlueButton btnKBDT;
        private DSkinPanel pnlHistory;
        private ContentLabel lblTypeH;
        private ContentLabel lblPlatformH;

        public PlatformTemplate()
        {
            InitializeComponent();
            pnlHistory.BackgroundImage = lblPlatform.BackgroundImage = AlvorioWinLib.Common.ResourceHelper.GetThemeResource("platform1.png", BasicDB.Instance.ThemeType);
        }

        private void LblPlatform_MouseEnter(object sender, EventArgs e)
        {
            lblPlatform.Visible = false;
            pnlHover.Visible = true;
            int wLen;
            // Only a null list triggers the service call, so an empty list is cached and never
            // fetched again.
            if (platformInfo.sysList == null)
            {
                Dictionary<string, object> myParam = new Dictionary<string, object>() { { "pGUID", platformInfo.RowGuid } };
                var subList = new Service_Platform(myParam).GetPlatformSys();
                platformInfo.sysList = subList;
            }
            foreach (var sysEntity in platformInfo.sysList)
            {
                if (sysEntity.SysType == "beian")
                {
                    btnHYD.Visible = true;
                    // UrlEncode turns any ★ in the URL into percent escapes, so BtnHYD_Click's
                    // Split('★')[2] still recovers the whole URL.
                    btnHYD.Tag = platformInfo.PlatformName + "★" + sysEntity.SysType + "★" + HttpUtility.UrlEncode(sysEntity.SysUrl);
                }
                else if (sysEntity.SysType == "zhuanjia")
                {
                    btnKBDT.Visible = true;
                    btnKBDT.Tag = platformInfo.PlatformName + "★" + sysEntity.SysType + "★" + HttpUtility.UrlEncode(sysEntity.SysUrl);
                }
            }
            // Buttons are right-aligned and the label fills the space left of them. With a
            // 540-wide panel, btnKBDT (117) sits at 413 and the label is 396 wide. With btnHYD
            // (68) too, btnHYD sits at 340 and the label is 323 wide.
            wLen = pnlHover.Width - lblPlatformL.Location.X;
            if (btnKBDT.Visible)
            {
                int tLen = pnlHover.Width - 10 - btnKBDT.Width;
                btnKBDT.Location = new System.Drawing.Point(tLen, btnKBDT.Location.Y);
                wLen = tLen - lblPlatformL.Location.X;
            }
            if (btnHYD.Visible)
            {
                int tLen = btnKBDT.Visible ? pnlHover.Width - 15 - btnHYD.Width - btnKBDT.Width : pnlHover.Width - 10 - btnHYD.Width;
                btnHYD.Location = new System.Drawing.Point(tLen, btnHYD.Location.Y);
                wLen = tLen - lblPlatformL.Location.X;
            }
            lblPlatformL.Width = wLen;



            // Reverts every other PlatformTemplate under splitContainer1 to its plain label, so
            // only this tile shows its hover panel; Find(...)[0] requires that container to exist.
            if (parent is frmChoosePlatform)
            {
                foreach (Control item in ((frmChoosePlatform)parent).mainPanel.Controls.Find("splitContainer1", true)[0].Controls.Find("PlatformTemplate", true))
                {
                    if (item is PlatformTemplate && item != this)
                    {
                        ((PlatformTemplate)item).ShowControl("a");
                    }
                }
            }
        }

        /// <summary>
        /// PlatformName falls back to platformInfo's name only when it is empty, so an explicitly
        /// set name wins.
        /// </summary>
        private void PlatformTemplate_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(PlatformName) && platformInfo != null)
            {
                PlatformName = platformInfo.PlatformName;
            }
            lblPlatform.Text = lblPlatformL.Text = lblPlatformH.Text = PlatformName;
            if (string.IsNullOrEmpty(PlatSysType))
            {
                lblPlatform.Visible = true;
                pnlHover.Visible = false;
                pnlHistory.Visible = false;
            }
            else
            {
                pnlHover.Visible = false;
                pnlHistory.Visible = true;
                lblPlatform.Visible = false;
                lblTypeH.Text = PlatSysType;
            }
        }

        private void LblPlatformH_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(PlatSysUrl))
            {
                return;
            }
            // After this line the field holds the decoded URL, which is re-encoded to build the
            // history string.
            PlatSysUrl = HttpUtility.UrlDecode(PlatSysUrl);
            ComFunction.CallWebBrowserRun(PlatSysUrl, false);
            string info = PlatformName + "★" + PlatSysType + "★" + HttpUtility.UrlEncode(PlatSysUrl);
            UpdateHistory(info);
        }

        /// <summary>
        /// Records the entry first, then rebinds the parent's history so the new entry appears.
        /// </summary>
        void UpdateHistory(string info)
        {
            new ProPlatformHistory().InsertHistory(info);
            if (parent != null && parent is frmChoosePlatform)
            {
                ((frmChoosePlatform)parent).BindHistory();
            }
        }

        /// <summary>
        /// Serves both buttons and reads the Tag written on hover, so it depends on hover having
        /// run.
        /// </summary>
        private void BtnHYD_Click(object sender, EventArgs e)
        {
            string info = ((DSkinButton)sender).Tag.ToString();
            ComFunction.CallWebBrowserRun(HttpUtility.UrlDecode(info.Split('★')[2]), false);
            UpdateHistory(info);
        }
        /// <summary>
        /// Any flag other than "a" does nothing.
        /// </summary>
        public void ShowControl(string Flag)
        {
            if (Flag == "a")
            {
                lblPlatform.Visible = true;
                pnlHover.Visible = false;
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
        /// The plain label, hover panel and history panel all fill the control, so only the
        /// visibility flags set in Load and hover decide which one is seen.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlatformTemplate));
            this.pnlHover = new DSkinPanel();
            this.lblPlatformL = new ContentLabel();
            this.btnHYD = new WhiteBlueButton();
            this.btnKBDT = new WhiteBlueButton();
            this.lblPlatform = new ContentLabel();
            this.pnlHistory = new DSkinPanel();
            this.lblPlatformH = new ContentLabel();
            this.lblTypeH = new ContentLabel();
            this.pnlHover.SuspendLayout();
            this.pnlHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHover
            // 
            this.pnlHover.BackColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.pnlHover.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlHover.Controls.Add(this.lblPlatformL);
            this.pnlHover.Controls.Add(this.btnHYD);
            this.pnlHover.Controls.Add(this.btnKBDT);
            this.pnlHover.Dock = DockStyle.Fill;
            this.pnlHover.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(208, 223, 254);
            this.pnlHover.DuiBackgroundRender.Radius = 10;
            this.pnlHover.DuiBackgroundRender.RenderBorders = true;
            this.pnlHover.Location = new System.Drawing.Point(5, 5);
            this.pnlHover.Name = "pnlHover";
            this.pnlHover.RightBottom = (System.Drawing.Image)resources.GetObject("pnlHover.RightBottom");
            this.pnlHover.Size = new System.Drawing.Size(540, 56);
            this.pnlHover.TabIndex = 0;
            this.pnlHover.Text = "";
            this.pnlHover.Visible = false;
            // 
            // lblPlatformL
            // 
            this.lblPlatformL.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblPlatformL.AutoEllipsis = true;
            this.lblPlatformL.AutoSize = false;
            this.lblPlatformL.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPlatformL.ForeColor = System.Drawing.Color.White;
            this.lblPlatformL.Location = new System.Drawing.Point(17, 12);
            this.lblPlatformL.Margin = new Padding(0);
            this.lblPlatformL.Name = "lblPlatformL";
            this.lblPlatformL.Size = new System.Drawing.Size(346, 32);
            this.lblPlatformL.TabIndex = 1;
            this.lblPlatformL.Text = "平台名称";
            this.lblPlatformL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPlatformL.TextInnerPadding = new Padding(0, 5, 0, 5);
            this.lblPlatformL.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnHYD
            // 
            this.btnHYD.Anchor = AnchorStyles.Right;
            this.btnHYD.ButtonBorderWidth = 1;
            this.btnHYD.Cursor = Cursors.Hand;
            this.btnHYD.DialogResult = DialogResult.None;
            this.btnHYD.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnHYD.DuiBackgroundRender.Radius = 32;
            this.btnHYD.DuiBackgroundRender.RenderBorders = true;
            this.btnHYD.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnHYD.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnHYD.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnHYD.HoverImage = null;
            this.btnHYD.Location = new System.Drawing.Point(362, 14);
            this.btnHYD.Margin = new Padding(0);
            this.btnHYD.Name = "btnHYD";
            this.btnHYD.NormalImage = null;
            this.btnHYD.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnHYD.PressedImage = null;
            this.btnHYD.Radius = 24;
            this.btnHYD.ShowButtonBorder = true;
            this.btnHYD.Size = new System.Drawing.Size(68, 29);
            this.btnHYD.TabIndex = 0;
            this.btnHYD.Text = "会员端";
            this.btnHYD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnHYD.TextInnerPadding = new Padding(8, 6, 8, 5);
            this.btnHYD.TextPadding = 0;
            this.btnHYD.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnHYD.Visible = false;
            this.btnHYD.Click += new EventHandler(this.BtnHYD_Click);
            // 
            // btnKBDT
            // 
            this.btnKBDT.Anchor = AnchorStyles.Right;
            this.btnKBDT.ButtonBorderWidth = 1;
            this.btnKBDT.Cursor = Cursors.Hand;
            this.btnKBDT.DialogResult = DialogResult.None;
            this.btnKBDT.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnKBDT.DuiBackgroundRender.Radius = 32;
            this.btnKBDT.DuiBackgroundRender.RenderBorders = true;
            this.btnKBDT.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnKBDT.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnKBDT.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnKBDT.HoverImage = null;
            this.btnKBDT.Location = new System.Drawing.Point(423, 14);
            this.btnKBDT.Margin = new Padding(0);
            this.btnKBDT.Name = "btnKBDT";
            this.btnKBDT.NormalImage = null;
            this.btnKBDT.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnKBDT.PressedImage = null;
            this.btnKBDT.Radius = 24;
            this.btnKBDT.ShowButtonBorder = true;
            this.btnKBDT.Size = new System.Drawing.Size(117, 29);
            this.btnKBDT.TabIndex = 0;
            this.btnKBDT.Text = "开标大厅";
            this.btnKBDT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKBDT.TextInnerPadding = new Padding(8, 6, 8, 5);
            this.btnKBDT.TextPadding = 0;
            this.btnKBDT.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnKBDT.Visible = false;
            this.btnKBDT.Click += new EventHandler(this.BtnHYD_Click);
            // 
            // lblPlatform
            // 
            this.lblPlatform.AutoEllipsis = true;
            this.lblPlatform.AutoSize = false;
            this.lblPlatform.BackgroundImageLayout = ImageLayout.Stretch;
            this.lblPlatform.Dock = DockStyle.Fill;
            this.lblPlatform.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(208, 223, 254);
            this.lblPlatform.DuiBackgroundRender.Radius = 10;
            this.lblPlatform.DuiBackgroundRender.RenderBorders = true;
            this.lblPlatform.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPlatform.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblPlatform.Location = new System.Drawing.Point(5, 5);
            this.lblPlatform.Margin = new Padding(0);
            this.lblPlatform.Name = "lblPlatform";
            this.lblPlatform.Size = new System.Drawing.Size(540, 56);
            this.lblPlatform.TabIndex = 1;
            this.lblPlatform.Text = "平台名称";
            this.lblPlatform.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPlatform.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblPlatform.MouseEnter += new EventHandler(this.LblPlatform_MouseEnter);
            // 
            // pnlHistory
            // 
            this.pnlHistory.BackColor = System.Drawing.Color.Transparent;
            this.pnlHistory.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlHistory.Controls.Add(this.lblPlatformH);
            this.pnlHistory.Controls.Add(this.lblTypeH);
            this.pnlHistory.Cursor = Cursors.Hand;
            this.pnlHistory.Dock = DockStyle.Fill;
            this.pnlHistory.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(208, 223, 254);
            this.pnlHistory.DuiBackgroundRender.Radius = 10;
            this.pnlHistory.DuiBackgroundRender.RenderBorders = true;
            this.pnlHistory.Location = new System.Drawing.Point(5, 5);
            this.pnlHistory.Name = "pnlHistory";
            this.pnlHistory.RightBottom = (System.Drawing.Image)resources.GetObject("pnlHistory.RightBottom");
            this.pnlHistory.Size = new System.Drawing.Size(540, 56);
            this.pnlHistory.TabIndex = 2;
            this.pnlHistory.Text = "";
            this.pnlHistory.Visible = false;
            this.pnlHistory.Click += new EventHandler(this.LblPlatformH_Click);
            // 
            // lblPlatformH
            // 
            this.lblPlatformH.AutoEllipsis = true;
            this.lblPlatformH.AutoSize = false;
            this.lblPlatformH.Cursor = Cursors.Hand;
            this.lblPlatformH.Dock = DockStyle.Fill;
            this.lblPlatformH.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPlatformH.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblPlatformH.Location = new System.Drawing.Point(0, 0);
            this.lblPlatformH.Margin = new Padding(0);
            this.lblPlatformH.Name = "lblPlatformH";
            this.lblPlatformH.Size = new System.Drawing.Size(423, 56);
            this.lblPlatformH.TabIndex = 1;
            this.lblPlatformH.Text = "平台名称";
            this.lblPlatformH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPlatformH.TextInnerPadding = new Padding(0, 5, 0, 5);
            this.lblPlatformH.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblPlatformH.Click += new EventHandler(this.LblPlatformH_Click);
            // 
            // lblTypeH
            // 
            this.lblTypeH.AutoEllipsis = true;
            this.lblTypeH.AutoSize = false;
            this.lblTypeH.Cursor = Cursors.Hand;
            this.lblTypeH.Dock = DockStyle.Right;
            this.lblTypeH.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTypeH.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.lblTypeH.Location = new System.Drawing.Point(423, 0);
            this.lblTypeH.Margin = new Padding(0);
            this.lblTypeH.Name = "lblTypeH";
            this.lblTypeH.Size = new System.Drawing.Size(117, 56);
            this.lblTypeH.TabIndex = 2;
            this.lblTypeH.Text = "开标大厅";
            this.lblTypeH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTypeH.TextInnerPadding = new Padding(0, 5, 0, 5);
            this.lblTypeH.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTypeH.Click += new EventHandler(this.LblPlatformH_Click);
            // 
            // PlatformTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlHistory);
            this.Controls.Add(this.pnlHover);
            this.Controls.Add(this.lblPlatform);
            this.Name = "PlatformTemplate";
            this.Padding = new Padding(5);
            this.Size = new System.Drawing.Size(550, 66);
            this.Load += new EventHandler(this.PlatformTemplate_Load);
            this.pnlHover.ResumeLayout(false);
            this.pnlHover.PerformLayout();
            this.pnlHistory.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
