using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Controls;

namespace TorveRex.Detection.Component
{
    partial class PlatFormSelectPageNew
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlatFormSelectPageNew));
            this.btnCancel = new WhiteBlueButton();
            this.btnNext = new BlueButton();
            this.pnlPlatformChoosePage = new DSkinPanel();
            this.pnlBottom = new DSkinPanel();
            this.controlHost = new ControlHost();
            this.pnlBottom.SuspendLayout();
            this.controlHost.SuspendLayout();
            this.SuspendLayout();
            //
            // btnCancel
            //
            this.btnCancel.Anchor = AnchorStyles.None;
            this.btnCancel.AutoSize = false;
            this.btnCancel.ButtonBorderWidth = 1;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.DialogResult = DialogResult.None;
            this.btnCancel.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnCancel.DuiBackgroundRender.Radius = 4;
            this.btnCancel.DuiBackgroundRender.RenderBorders = true;
            this.btnCancel.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = Color.FromArgb(46, 108, 249);
            this.btnCancel.HoverColor = Color.FromArgb(245, 248, 255);
            this.btnCancel.HoverImage = null;
            this.btnCancel.Location = new Point(505, 30);
            this.btnCancel.Margin = new Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalImage = null;
            this.btnCancel.PressColor = Color.FromArgb(245, 248, 255);
            this.btnCancel.PressedImage = null;
            this.btnCancel.Radius = 4;
            this.btnCancel.ShowButtonBorder = true;
            this.btnCancel.Size = new Size(84, 30);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取 消";
            this.btnCancel.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCancel.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnCancel.TextPadding = 0;
            this.btnCancel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            //
            // btnNext
            //
            this.btnNext.Anchor = AnchorStyles.None;
            this.btnNext.AutoSize = false;
            this.btnNext.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnNext.ButtonBorderWidth = 1;
            this.btnNext.Cursor = Cursors.Hand;
            this.btnNext.DialogResult = DialogResult.None;
            this.btnNext.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnNext.DuiBackgroundRender.Radius = 4;
            this.btnNext.DuiBackgroundRender.RenderBorders = true;
            this.btnNext.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnNext.ForeColor = Color.White;
            this.btnNext.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnNext.HoverImage = null;
            this.btnNext.Location = new Point(403, 30);
            this.btnNext.Margin = new Padding(0);
            this.btnNext.Name = "btnNext";
            this.btnNext.NormalImage = null;
            this.btnNext.PressColor = Color.FromArgb(72, 128, 255);
            this.btnNext.PressedImage = null;
            this.btnNext.Radius = 4;
            this.btnNext.ShowButtonBorder = true;
            this.btnNext.Size = new Size(84, 30);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "下一步";
            this.btnNext.TextAlign = ContentAlignment.MiddleCenter;
            this.btnNext.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnNext.TextPadding = 0;
            this.btnNext.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            //
            // pnlPlatformChoosePage
            //
            this.pnlPlatformChoosePage.BackColor = Color.Transparent;
            this.pnlPlatformChoosePage.Dock = DockStyle.Fill;
            this.pnlPlatformChoosePage.Location = new Point(15, 15);
            this.pnlPlatformChoosePage.Margin = new Padding(0);
            this.pnlPlatformChoosePage.Name = "pnlPlatformChoosePage";
            this.pnlPlatformChoosePage.RightBottom = (Image)resources.GetObject("pnlPlatformChoosePage.RightBottom");
            this.pnlPlatformChoosePage.Size = new Size(993, 550);
            this.pnlPlatformChoosePage.TabIndex = 8;
            //
            // pnlBottom
            //
            this.pnlBottom.BackColor = Color.White;
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnNext);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(15, 565);
            this.pnlBottom.Margin = new Padding(0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RightBottom = (Image)resources.GetObject("pnlBottom.RightBottom");
            this.pnlBottom.Size = new Size(993, 96);
            this.pnlBottom.TabIndex = 9;
            //
            // controlHost
            //
            this.controlHost.Controls.Add(this.pnlPlatformChoosePage);
            this.controlHost.Controls.Add(this.pnlBottom);
            this.controlHost.Dock = DockStyle.Fill;
            this.controlHost.Location = new Point(0, 0);
            this.controlHost.Name = "controlHost";
            this.controlHost.Padding = new Padding(15);
            this.controlHost.Size = new Size(1023, 676);
            this.controlHost.TabIndex = 10;
            this.controlHost.Text = "controlHost1";
            this.controlHost.TransparencyKey = Color.Empty;
            //
            // PlatFormSelectPageNew
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(228, 237, 244);
            this.Controls.Add(this.controlHost);
            this.Name = "PlatFormSelectPageNew";
            this.Size = new Size(1023, 676);
            this.Load += new EventHandler(this.PlatFormSelectPageNew_Load);
            this.pnlBottom.ResumeLayout(false);
            this.controlHost.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private WhiteBlueButton btnCancel;
        private BlueButton btnNext;
        private DSkinPanel pnlPlatformChoosePage;
        private DSkinPanel pnlBottom;
        private ControlHost controlHost;
    }
}
