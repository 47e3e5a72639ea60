using System.ComponentModel;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    partial class OneFuctionItemT1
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
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(OneFuctionItemT1));
            this.pnlContent = new DSkin.Controls.DSkinPanel();
            this.picFunIcon = new DSkin.Controls.DSkinPictureBox();
            this.lblFunName = new DSkin.Controls.DSkinLabel();
            this.pnlContent.SuspendLayout();
            base.SuspendLayout();
            this.pnlContent.BackColor = System.Drawing.Color.Transparent;
            this.pnlContent.Controls.Add(this.picFunIcon);
            this.pnlContent.Controls.Add(this.lblFunName);
            this.pnlContent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            this.pnlContent.DuiBackgroundRender.BorderWidth = 0;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.RightBottom = (System.Drawing.Image)componentResourceManager.GetObject("pnlContent.RightBottom");
            this.pnlContent.Size = new System.Drawing.Size(210, 150);
            this.pnlContent.TabIndex = 1;
            this.picFunIcon.Anchor = AnchorStyles.None;
            this.picFunIcon.BackgroundImageLayout = ImageLayout.Center;
            this.picFunIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFunIcon.Image = null;
            this.picFunIcon.Images = new System.Drawing.Image[1];
            this.picFunIcon.Location = new System.Drawing.Point(47, 57);
            this.picFunIcon.Name = "picFunIcon";
            this.picFunIcon.Size = new System.Drawing.Size(42, 36);
            this.picFunIcon.TabIndex = 2;
            this.picFunIcon.Text = "dSkinPictureBox1";
            this.lblFunName.Anchor = AnchorStyles.None;
            this.lblFunName.AutoEllipsis = true;
            this.lblFunName.AutoSize = false;
            this.lblFunName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFunName.Font = new System.Drawing.Font("microsoft yahei", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblFunName.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.lblFunName.Location = new System.Drawing.Point(101, 61);
            this.lblFunName.Name = "lblFunName";
            this.lblFunName.Size = new System.Drawing.Size(60, 29);
            this.lblFunName.TabIndex = 0;
            this.lblFunName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::TorveRex.Pro.Properties.Resources.sbtnShadowt1;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            base.Controls.Add(this.pnlContent);
            base.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            base.DuiBackgroundRender.BorderWidth = 0;
            base.Margin = new System.Windows.Forms.Padding(0);
            base.Name = "OneFuctionItemT1";
            base.Size = new System.Drawing.Size(210, 150);
            this.Load += new System.EventHandler(this.OneFuctionItemT1_Load);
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
