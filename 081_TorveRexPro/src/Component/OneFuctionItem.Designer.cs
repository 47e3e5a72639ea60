using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Pro.Properties;

namespace TorveRex.Pro.Component
{
    partial class OneFuctionItem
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OneFuctionItem));
            this.picVip = new DSkin.Controls.DSkinPictureBox();
            this.pnlContent = new DSkin.Controls.DSkinPanel();
            this.lblFunIntro = new DSkin.Controls.DSkinLabel();
            this.btnIntro = new DSkin.Controls.DSkinButton();
            this.picFunIcon = new DSkin.Controls.DSkinPictureBox();
            this.picOnLine = new DSkin.Controls.DSkinPictureBox();
            this.lblFunName = new DSkin.Controls.DSkinLabel();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // picVip
            // 
            this.picVip.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.picVip.BackColor = Color.White;
            this.picVip.BackgroundImage = Resources.vip;
            this.picVip.BackgroundImageLayout = ImageLayout.Center;
            this.picVip.Image = null;
            this.picVip.Images = null;
            this.picVip.Location = new Point(145, 7);
            this.picVip.Name = "picVip";
            this.picVip.Size = new Size(36, 16);
            this.picVip.TabIndex = 0;
            this.picVip.Text = "dSkinPictureBox1";
            this.picVip.Visible = false;
            this.picVip.MouseEnter += new System.EventHandler(this.pnlContent_MouseEnter);
            this.picVip.MouseLeave += new System.EventHandler(this.pnlContent_MouseLeave);

            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = Color.White;
            this.pnlContent.Controls.Add(this.lblFunIntro);
            this.pnlContent.Controls.Add(this.btnIntro);
            this.pnlContent.Controls.Add(this.picVip);
            this.pnlContent.Controls.Add(this.picFunIcon);
            this.pnlContent.Controls.Add(this.picOnLine);
            this.pnlContent.Controls.Add(this.lblFunName);
            this.pnlContent.Cursor = Cursors.Hand;
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.DuiBackgroundRender.BorderColor = Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.pnlContent.DuiBackgroundRender.Radius = 10;
            this.pnlContent.DuiBackgroundRender.RenderBorders = true;
            this.pnlContent.Location = new Point(0, 0);
            this.pnlContent.Margin = new Padding(0, 0, 0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.RightBottom = ((Image)(resources.GetObject("pnlContent.RightBottom")));
            this.pnlContent.Size = new Size(190, 260);
            this.pnlContent.TabIndex = 1;
            this.pnlContent.MouseEnter += new System.EventHandler(this.pnlContent_MouseEnter);
            this.pnlContent.MouseLeave += new System.EventHandler(this.pnlContent_MouseLeave);
            // 
            // lblFunIntro
            // 
            this.lblFunIntro.Anchor = AnchorStyles.None;
            this.lblFunIntro.AutoEllipsis = true;
            this.lblFunIntro.AutoSize = false;
            this.lblFunIntro.Cursor = Cursors.Hand;
            this.lblFunIntro.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblFunIntro.ForeColor = Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(174)))), ((int)(((byte)(199)))));
            this.lblFunIntro.Location = new Point(0, 215);
            this.lblFunIntro.Margin = new Padding(0);
            this.lblFunIntro.Name = "lblFunIntro";
            this.lblFunIntro.Size = new Size(190, 22);
            this.lblFunIntro.TabIndex = 7;
            this.lblFunIntro.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnIntro
            // 
            this.btnIntro.ButtonBorderColor = Color.Transparent;
            this.btnIntro.ButtonBorderWidth = 1;
            this.btnIntro.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnIntro.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnIntro.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnIntro.ForeColor = Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(174)))), ((int)(((byte)(199)))));
            this.btnIntro.HoverColor = Color.Transparent;
            this.btnIntro.HoverImage = null;
            this.btnIntro.Image = Resources.funIntroduce;
            this.btnIntro.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnIntro.ImageOffset = new Point(7, 1);
            this.btnIntro.Location = new Point(50, 231);
            this.btnIntro.Name = "btnIntro";
            this.btnIntro.NormalImage = null;
            this.btnIntro.PressColor = Color.Transparent;
            this.btnIntro.PressedImage = null;
            this.btnIntro.Radius = 10;
            this.btnIntro.ShowButtonBorder = true;
            this.btnIntro.Size = new Size(90, 24);
            this.btnIntro.TabIndex = 6;
            this.btnIntro.Text = "功能说明";
            this.btnIntro.TextAlign = ContentAlignment.MiddleCenter;
            this.btnIntro.TextInnerPadding = new Padding(10, 0, 0, 0);
            this.btnIntro.TextPadding = 0;
            this.btnIntro.Visible = false;
            this.btnIntro.MouseEnter += new System.EventHandler(this.pnlContent_MouseEnter);
            this.btnIntro.MouseLeave += new System.EventHandler(this.pnlContent_MouseLeave);
            // 
            // picFunIcon
            // 
            this.picFunIcon.Anchor = AnchorStyles.None;
            this.picFunIcon.BackgroundImageLayout = ImageLayout.Center;
            this.picFunIcon.Cursor = Cursors.Hand;
            this.picFunIcon.Image = null;
            this.picFunIcon.Images = new Image[1];
            this.picFunIcon.Location = new Point(53, 61);
            this.picFunIcon.Name = "picFunIcon";
            this.picFunIcon.Size = new Size(84, 80);
            this.picFunIcon.TabIndex = 2;
            this.picFunIcon.Text = "dSkinPictureBox1";
            this.picFunIcon.MouseEnter += new System.EventHandler(this.pnlContent_MouseEnter);
            this.picFunIcon.MouseLeave += new System.EventHandler(this.pnlContent_MouseLeave);
            // 
            // picOnLine
            // 
            this.picOnLine.Anchor = AnchorStyles.None;
            this.picOnLine.BackColor = Color.White;
            this.picOnLine.BackgroundImage = Resources.jqqd;
            this.picOnLine.BackgroundImageLayout = ImageLayout.Center;
            this.picOnLine.Image = null;
            this.picOnLine.Images = null;
            this.picOnLine.Location = new Point(125, 153);
            this.picOnLine.Name = "picOnLine";
            this.picOnLine.Size = new Size(54, 22);
            this.picOnLine.TabIndex = 1;
            this.picOnLine.Text = "dSkinPictureBox1";
            this.picOnLine.Visible = false;
            this.picOnLine.MouseEnter += new System.EventHandler(this.pnlContent_MouseEnter);
            this.picOnLine.MouseLeave += new System.EventHandler(this.pnlContent_MouseLeave);
            // 
            // lblFunName
            // 
            this.lblFunName.Anchor = AnchorStyles.None;
            this.lblFunName.AutoEllipsis = true;
            this.lblFunName.Cursor = Cursors.Hand;
            this.lblFunName.Font = new Font("微软雅黑", 20F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblFunName.ForeColor = Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblFunName.Location = new Point(50, 173);
            this.lblFunName.Name = "lblFunName";
            this.lblFunName.Size = new Size(90, 29);
            this.lblFunName.TabIndex = 0;
            this.lblFunName.Text = "dSkinLabel";
            this.lblFunName.TextAlign = ContentAlignment.MiddleCenter;
            this.lblFunName.MouseEnter += new System.EventHandler(this.pnlContent_MouseEnter);
            this.lblFunName.MouseLeave += new System.EventHandler(this.pnlContent_MouseLeave);
            // 
            // OneFuctionItem
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.pnlContent);
            this.Margin = new Padding(0, 0, 0, 0);
            this.Name = "OneFuctionItem";
            this.Size = new Size(190, 260);
            this.Load += new System.EventHandler(this.OneFuctionItem_Load);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public DSkin.Controls.DSkinPanel pnlContent;

        public DSkin.Controls.DSkinLabel lblFunName;

        public DSkin.Controls.DSkinPictureBox picFunIcon;
        private DSkin.Controls.DSkinPictureBox picVip;
        private DSkin.Controls.DSkinPictureBox picOnLine;
        public DSkin.Controls.DSkinLabel lblFunIntro;
        public DSkin.Controls.DSkinButton btnIntro;
    }
}
