using System.ComponentModel;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    partial class OneFuctionItemLYT
    {
        private IContainer components = null;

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

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(OneFuctionItemLYT));
            this.pnlContent = new DSkin.Controls.DSkinPanel();
            this.picFunIcon = new DSkin.Controls.DSkinPictureBox();
            this.lblFunName = new DSkin.Controls.DSkinLabel();
            this.pnlContent.SuspendLayout();
            base.SuspendLayout();
            this.pnlContent.BackColor = System.Drawing.Color.White;
            this.pnlContent.Controls.Add(this.picFunIcon);
            this.pnlContent.Controls.Add(this.lblFunName);
            this.pnlContent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(241, 243, 247);
            this.pnlContent.DuiBackgroundRender.Radius = 10;
            this.pnlContent.DuiBackgroundRender.RenderBorders = true;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.RightBottom = (System.Drawing.Image)componentResourceManager.GetObject("pnlContent.RightBottom");
            this.pnlContent.Size = new System.Drawing.Size(240, 188);
            this.pnlContent.TabIndex = 1;
            this.pnlContent.MouseEnter += new System.EventHandler(this.pnlContent_MouseEnter);
            this.pnlContent.MouseLeave += new System.EventHandler(this.pnlContent_MouseLeave);
            this.picFunIcon.Anchor = AnchorStyles.None;
            this.picFunIcon.BackgroundImageLayout = ImageLayout.Center;
            this.picFunIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFunIcon.Image = null;
            this.picFunIcon.Images = new System.Drawing.Image[1];
            this.picFunIcon.Location = new System.Drawing.Point(75, 30);
            this.picFunIcon.Name = "picFunIcon";
            this.picFunIcon.Size = new System.Drawing.Size(90, 90);
            this.picFunIcon.TabIndex = 2;
            this.picFunIcon.Text = "dSkinPictureBox1";
            this.picFunIcon.MouseEnter += new System.EventHandler(this.pnlContent_MouseEnter);
            this.picFunIcon.MouseLeave += new System.EventHandler(this.pnlContent_MouseLeave);
            this.lblFunName.Anchor = AnchorStyles.None;
            this.lblFunName.AutoEllipsis = true;
            this.lblFunName.AutoSize = false;
            this.lblFunName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFunName.Font = new System.Drawing.Font("microsoft yahei", 18f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFunName.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblFunName.Location = new System.Drawing.Point(20, 135);
            this.lblFunName.Name = "lblFunName";
            this.lblFunName.Size = new System.Drawing.Size(200, 29);
            this.lblFunName.TabIndex = 0;
            this.lblFunName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFunName.MouseEnter += new System.EventHandler(this.pnlContent_MouseEnter);
            this.lblFunName.MouseLeave += new System.EventHandler(this.pnlContent_MouseLeave);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            base.Controls.Add(this.pnlContent);
            base.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(241, 243, 247);
            base.DuiBackgroundRender.Radius = 10;
            base.DuiBackgroundRender.RenderBorders = true;
            base.Margin = new System.Windows.Forms.Padding(0);
            base.Name = "OneFuctionItemLYT";
            base.Size = new System.Drawing.Size(240, 188);
            this.Load += new System.EventHandler(this.OneFuctionItemLYT_Load);
            this.pnlContent.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// 内容面板
        /// </summary>
        public DSkin.Controls.DSkinPanel pnlContent;
        /// <summary>
        /// 标题文本框
        /// </summary>
        public DSkin.Controls.DSkinLabel lblFunName;
        /// <summary>
        /// Logo图片
        /// </summary>
        public DSkin.Controls.DSkinPictureBox picFunIcon;
    }
}
