/*
 * Builds a fixed-layout card of two stacked rounded white panels, each holding an icon, a name
 * label, an intro label, a hidden VIP badge and a hidden intro button. Hovering a panel, or its
 * icon, name label or intro button, turns that panel's border blue, and leaving restores the grey
 * border set at design time. Resizing the card splits its height evenly between the two panels.
 */
using DSkin.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 两个功能使用组件
    /// </summary>
    public class TwoFuctionItem : DSkinUserControl
    {
        public TwoFuctionItem()
        {
            InitializeComponent();
        }

        private void TwoFuctionItem_Load(object sender, EventArgs e)
        {

        }

        private void pnlUp_MouseEnter(object sender, EventArgs e)
        {
            // The panel and its children share these handlers, so the border colour is set by
            // whichever enter or leave event fires last.
            this.pnlUp.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
        }

        private void pnlUp_MouseLeave(object sender, EventArgs e)
        {
            this.pnlUp.DuiBackgroundRender.BorderColor = Color.FromArgb(234, 236, 239);
        }
        private void pnlDown_MouseEnter(object sender, EventArgs e)
        {

            this.pnlDown.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
        }
        /// <summary>
        /// 鼠标离开面板时的事件方法
        /// 更改面板的边框颜色为灰色。
        /// </summary>
        private void pnlDown_MouseLeave(object sender, EventArgs e)
        {
            this.pnlDown.DuiBackgroundRender.BorderColor = Color.FromArgb(234, 236, 239);
        }

        /// <summary>
        /// 大小改变时
        /// </summary>
        private void TwoFuctionItem_SizeChanged(object sender, EventArgs e)
        {
            // The top panel docks top and the bottom one docks bottom, leaving a 20-pixel gap: at
            // 260 high each gets 120; at 261, integer division gives 120 each and a 21-pixel gap.
            this.pnlDown.Height = this.pnlUp.Height = (this.Height - 20) / 2;
        }
        /// <summary>
        ///  释放用户控件使用的所有资源  
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 初始化相关控件
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TwoFuctionItem));
            this.pnlUp = new DSkin.Controls.DSkinPanel();
            this.lblFunIntroUp = new DSkin.Controls.DSkinLabel();
            this.btnIntroUp = new DSkin.Controls.DSkinButton();
            this.picVipUp = new DSkin.Controls.DSkinPictureBox();
            this.picFunIconUp = new DSkin.Controls.DSkinPictureBox();
            this.lblFunNameUp = new DSkin.Controls.DSkinLabel();
            this.pnlDown = new DSkin.Controls.DSkinPanel();
            this.lblFunIntroDown = new DSkin.Controls.DSkinLabel();
            this.btnIntroDown = new DSkin.Controls.DSkinButton();
            this.picVipDown = new DSkin.Controls.DSkinPictureBox();
            this.picFunIconDown = new DSkin.Controls.DSkinPictureBox();
            this.lblFunNameDown = new DSkin.Controls.DSkinLabel();
            this.pnlUp.SuspendLayout();
            this.pnlDown.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUp
            // 
            this.pnlUp.BackColor = System.Drawing.Color.White;
            this.pnlUp.Controls.Add(this.lblFunIntroUp);
            this.pnlUp.Controls.Add(this.btnIntroUp);
            this.pnlUp.Controls.Add(this.picVipUp);
            this.pnlUp.Controls.Add(this.picFunIconUp);
            this.pnlUp.Controls.Add(this.lblFunNameUp);
            this.pnlUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUp.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(234, 236, 239);
            this.pnlUp.DuiBackgroundRender.Radius = 10;
            this.pnlUp.DuiBackgroundRender.RenderBorders = true;
            this.pnlUp.Location = new System.Drawing.Point(0, 0);
            this.pnlUp.Margin = new System.Windows.Forms.Padding(0);
            this.pnlUp.Name = "pnlUp";
            this.pnlUp.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlUp.RightBottom")));
            this.pnlUp.Size = new System.Drawing.Size(190, 120);
            this.pnlUp.TabIndex = 1;
            this.pnlUp.MouseEnter += new System.EventHandler(this.pnlUp_MouseEnter);
            this.pnlUp.MouseLeave += new System.EventHandler(this.pnlUp_MouseLeave);
            // 
            // lblFunIntroUp
            // 
            this.lblFunIntroUp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFunIntroUp.AutoEllipsis = true;
            this.lblFunIntroUp.AutoSize = false;
            this.lblFunIntroUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFunIntroUp.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFunIntroUp.ForeColor = System.Drawing.Color.FromArgb(166, 174, 199);
            this.lblFunIntroUp.Location = new System.Drawing.Point(0, 85);
            this.lblFunIntroUp.Margin = new System.Windows.Forms.Padding(0);
            this.lblFunIntroUp.Name = "lblFunIntroUp";
            this.lblFunIntroUp.Size = new System.Drawing.Size(190, 22);
            this.lblFunIntroUp.TabIndex = 8;
            this.lblFunIntroUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnIntroUp
            // 
            this.btnIntroUp.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnIntroUp.ButtonBorderWidth = 1;
            this.btnIntroUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnIntroUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnIntroUp.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnIntroUp.ForeColor = System.Drawing.Color.FromArgb(166, 174, 199);
            this.btnIntroUp.HoverColor = System.Drawing.Color.Transparent;
            this.btnIntroUp.HoverImage = null;
            this.btnIntroUp.Image = global::TorveRex.Pro.Properties.Resources.funIntroduce;
            this.btnIntroUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnIntroUp.ImageOffset = new System.Drawing.Point(7, 1);
            this.btnIntroUp.Location = new System.Drawing.Point(85, 93);
            this.btnIntroUp.Name = "btnIntroUp";
            this.btnIntroUp.NormalImage = null;
            this.btnIntroUp.PressColor = System.Drawing.Color.Transparent;
            this.btnIntroUp.PressedImage = null;
            this.btnIntroUp.Radius = 10;
            this.btnIntroUp.ShowButtonBorder = true;
            this.btnIntroUp.Size = new System.Drawing.Size(90, 24);
            this.btnIntroUp.TabIndex = 4;
            this.btnIntroUp.Text = "功能简介";
            this.btnIntroUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnIntroUp.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnIntroUp.TextPadding = 0;
            this.btnIntroUp.Visible = false;
            this.btnIntroUp.MouseEnter += new System.EventHandler(this.pnlUp_MouseEnter);
            this.btnIntroUp.MouseLeave += new System.EventHandler(this.pnlUp_MouseLeave);
            // 
            // picVipUp
            // 
            this.picVipUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picVipUp.BackColor = System.Drawing.Color.White;
            this.picVipUp.BackgroundImage = TorveRex.Pro.Properties.Resources.vip;
            this.picVipUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picVipUp.Image = null;
            this.picVipUp.Images = null;
            this.picVipUp.Location = new System.Drawing.Point(145, 7);
            this.picVipUp.Name = "picVipUp";
            this.picVipUp.Size = new System.Drawing.Size(36, 16);
            this.picVipUp.TabIndex = 3;
            this.picVipUp.Text = "vip";
            this.picVipUp.Visible = false;
            // 
            // picFunIconUp
            // 
            this.picFunIconUp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picFunIconUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picFunIconUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFunIconUp.Image = null;
            this.picFunIconUp.Images = null;
            this.picFunIconUp.Location = new System.Drawing.Point(15, 20);
            this.picFunIconUp.Name = "picFunIconUp";
            this.picFunIconUp.Size = new System.Drawing.Size(60, 60);
            this.picFunIconUp.TabIndex = 2;
            this.picFunIconUp.MouseEnter += new System.EventHandler(this.pnlUp_MouseEnter);
            this.picFunIconUp.MouseLeave += new System.EventHandler(this.pnlUp_MouseLeave);
            // 
            // lblFunNameUp
            // 
            this.lblFunNameUp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFunNameUp.AutoEllipsis = true;
            this.lblFunNameUp.AutoSize = false;
            this.lblFunNameUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFunNameUp.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFunNameUp.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblFunNameUp.Location = new System.Drawing.Point(80, 42);
            this.lblFunNameUp.Name = "lblFunNameUp";
            this.lblFunNameUp.Size = new System.Drawing.Size(90, 24);
            this.lblFunNameUp.TabIndex = 0;
            this.lblFunNameUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFunNameUp.MouseEnter += new System.EventHandler(this.pnlUp_MouseEnter);
            this.lblFunNameUp.MouseLeave += new System.EventHandler(this.pnlUp_MouseLeave);
            // 
            // pnlDown
            // 
            this.pnlDown.BackColor = System.Drawing.Color.White;
            this.pnlDown.Controls.Add(this.lblFunIntroDown);
            this.pnlDown.Controls.Add(this.btnIntroDown);
            this.pnlDown.Controls.Add(this.picVipDown);
            this.pnlDown.Controls.Add(this.picFunIconDown);
            this.pnlDown.Controls.Add(this.lblFunNameDown);
            this.pnlDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDown.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(234, 236, 239);
            this.pnlDown.DuiBackgroundRender.Radius = 10;
            this.pnlDown.DuiBackgroundRender.RenderBorders = true;
            this.pnlDown.Location = new System.Drawing.Point(0, 140);
            this.pnlDown.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDown.Name = "pnlDown";
            this.pnlDown.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlDown.RightBottom")));
            this.pnlDown.Size = new System.Drawing.Size(190, 120);
            this.pnlDown.TabIndex = 2;
            this.pnlDown.MouseEnter += new System.EventHandler(this.pnlDown_MouseEnter);
            this.pnlDown.MouseLeave += new System.EventHandler(this.pnlDown_MouseLeave);
            // 
            // lblFunIntroDown
            // 
            this.lblFunIntroDown.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFunIntroDown.AutoEllipsis = true;
            this.lblFunIntroDown.AutoSize = false;
            this.lblFunIntroDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFunIntroDown.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFunIntroDown.ForeColor = System.Drawing.Color.FromArgb(166, 174, 199);
            this.lblFunIntroDown.Location = new System.Drawing.Point(0, 85);
            this.lblFunIntroDown.Margin = new System.Windows.Forms.Padding(0);
            this.lblFunIntroDown.Name = "lblFunIntroDown";
            this.lblFunIntroDown.Size = new System.Drawing.Size(190, 22);
            this.lblFunIntroDown.TabIndex = 9;
            this.lblFunIntroDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnIntroDown
            // 
            this.btnIntroDown.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnIntroDown.ButtonBorderWidth = 1;
            this.btnIntroDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnIntroDown.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnIntroDown.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnIntroDown.ForeColor = System.Drawing.Color.FromArgb(166, 174, 199);
            this.btnIntroDown.HoverColor = System.Drawing.Color.Transparent;
            this.btnIntroDown.HoverImage = null;
            this.btnIntroDown.Image = global::TorveRex.Pro.Properties.Resources.funIntroduce;
            this.btnIntroDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnIntroDown.ImageOffset = new System.Drawing.Point(7, 1);
            this.btnIntroDown.Location = new System.Drawing.Point(95, 93);
            this.btnIntroDown.Name = "btnIntroDown";
            this.btnIntroDown.NormalImage = null;
            this.btnIntroDown.PressColor = System.Drawing.Color.Transparent;
            this.btnIntroDown.PressedImage = null;
            this.btnIntroDown.Radius = 10;
            this.btnIntroDown.ShowButtonBorder = true;
            this.btnIntroDown.Size = new System.Drawing.Size(86, 24);
            this.btnIntroDown.TabIndex = 5;
            this.btnIntroDown.Text = "功能简介";
            this.btnIntroDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnIntroDown.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnIntroDown.TextPadding = 0;
            this.btnIntroDown.Visible = false;
            this.btnIntroDown.MouseEnter += new System.EventHandler(this.pnlDown_MouseEnter);
            this.btnIntroDown.MouseLeave += new System.EventHandler(this.pnlDown_MouseLeave);
            // 
            // picVipDown
            // 
            this.picVipDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picVipDown.BackColor = System.Drawing.Color.White;
            this.picVipDown.BackgroundImage = TorveRex.Pro.Properties.Resources.vip;
            this.picVipDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picVipDown.Image = null;
            this.picVipDown.Images = null;
            this.picVipDown.Location = new System.Drawing.Point(145, 7);
            this.picVipDown.Name = "picVipDown";
            this.picVipDown.Size = new System.Drawing.Size(36, 16);
            this.picVipDown.TabIndex = 4;
            this.picVipDown.Text = "vip";
            this.picVipDown.Visible = false;
            // 
            // picFunIconDown
            // 
            this.picFunIconDown.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picFunIconDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picFunIconDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFunIconDown.Image = null;
            this.picFunIconDown.Images = null;
            this.picFunIconDown.Location = new System.Drawing.Point(15, 20);
            this.picFunIconDown.Name = "picFunIconDown";
            this.picFunIconDown.Size = new System.Drawing.Size(60, 60);
            this.picFunIconDown.TabIndex = 2;
            this.picFunIconDown.MouseEnter += new System.EventHandler(this.pnlDown_MouseEnter);
            this.picFunIconDown.MouseLeave += new System.EventHandler(this.pnlDown_MouseLeave);
            // 
            // lblFunNameDown
            // 
            this.lblFunNameDown.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFunNameDown.AutoEllipsis = true;
            this.lblFunNameDown.AutoSize = false;
            this.lblFunNameDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFunNameDown.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFunNameDown.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblFunNameDown.Location = new System.Drawing.Point(80, 42);
            this.lblFunNameDown.Name = "lblFunNameDown";
            this.lblFunNameDown.Size = new System.Drawing.Size(90, 24);
            this.lblFunNameDown.TabIndex = 0;
            this.lblFunNameDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFunNameDown.MouseEnter += new System.EventHandler(this.pnlDown_MouseEnter);
            this.lblFunNameDown.MouseLeave += new System.EventHandler(this.pnlDown_MouseLeave);
            // 
            // TwoFuctionItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlDown);
            this.Controls.Add(this.pnlUp);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TwoFuctionItem";
            this.Size = new System.Drawing.Size(190, 260);
            this.Load += new System.EventHandler(this.TwoFuctionItem_Load);
            this.SizeChanged += new System.EventHandler(this.TwoFuctionItem_SizeChanged);
            this.pnlUp.ResumeLayout(false);
            this.pnlDown.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These child controls are public so outside code can fill in icons, text and badge
        /// visibility.
        /// </summary>
        public DSkin.Controls.DSkinPictureBox picFunIconUp;
        public DSkin.Controls.DSkinLabel lblFunNameUp;
        public DSkin.Controls.DSkinPictureBox picFunIconDown;
        public DSkin.Controls.DSkinLabel lblFunNameDown;
        public DSkin.Controls.DSkinPanel pnlUp;
        public DSkin.Controls.DSkinPanel pnlDown;
        public DSkin.Controls.DSkinPictureBox picVipUp;
        public DSkin.Controls.DSkinPictureBox picVipDown;
        public DSkin.Controls.DSkinButton btnIntroUp;
        public DSkin.Controls.DSkinButton btnIntroDown;
        public DSkin.Controls.DSkinLabel lblFunIntroUp;
        public DSkin.Controls.DSkinLabel lblFunIntroDown;
    }
}
