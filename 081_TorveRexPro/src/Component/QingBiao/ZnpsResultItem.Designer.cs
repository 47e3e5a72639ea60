using System.Drawing.Text;

namespace TorveRex.Pro.Component.QingBiao
{
    partial class ZnpsResultItem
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.lblMsgTitle = new DSkin.Controls.DSkinLabel();
            this.lblMsgDetail = new DSkin.Controls.DSkinLabel();
            this.picResult = new DSkin.Controls.DSkinPictureBox();
            this.SuspendLayout();

            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;


            // 
            // lblMsgTitle
            // 
            this.lblMsgTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMsgTitle.AutoEllipsis = true;
            this.lblMsgTitle.AutoSize = false;
            this.lblMsgTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMsgTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMsgTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblMsgTitle.Location = new System.Drawing.Point(30, 25);
            this.lblMsgTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblMsgTitle.Name = "lblMsgTitle";
            this.lblMsgTitle.Size = new System.Drawing.Size(610, 20);
            this.lblMsgTitle.TabIndex = 1;
            this.lblMsgTitle.Text = "bid_info.docx";
            this.lblMsgTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMsgTitle.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblMsgTitle.MouseEnter += new System.EventHandler(this.ZnpsResultItem_MouseEnter);
            this.lblMsgTitle.MouseLeave += new System.EventHandler(this.ZnpsResultItem_MouseLeave);
            // 
            // lblMsgDetail
            // 
            this.lblMsgDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMsgDetail.AutoEllipsis = true;
            this.lblMsgDetail.AutoSize = false;
            this.lblMsgDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMsgDetail.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMsgDetail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblMsgDetail.Location = new System.Drawing.Point(30, 56);
            this.lblMsgDetail.Margin = new System.Windows.Forms.Padding(0);
            this.lblMsgDetail.Name = "lblMsgDetail";
            this.lblMsgDetail.Size = new System.Drawing.Size(610, 20);
            this.lblMsgDetail.TabIndex = 6;
            this.lblMsgDetail.Text = "206465346543204";
            this.lblMsgDetail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMsgDetail.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblMsgDetail.MouseEnter += new System.EventHandler(this.ZnpsResultItem_MouseEnter);
            this.lblMsgDetail.MouseLeave += new System.EventHandler(this.ZnpsResultItem_MouseLeave);
            // 
            // picResult
            // 
            this.picResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picResult.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picResult.Image = null;
            this.picResult.Images = null;
            this.picResult.Location = new System.Drawing.Point(691, 24);
            this.picResult.Name = "picResult";
            this.picResult.Size = new System.Drawing.Size(45, 52);
            this.picResult.TabIndex = 7;
            this.picResult.MouseEnter += new System.EventHandler(this.ZnpsResultItem_MouseEnter);
            this.picResult.MouseLeave += new System.EventHandler(this.ZnpsResultItem_MouseLeave);
            // 
            // ZnpsResultItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.Controls.Add(this.picResult);
            this.Controls.Add(this.lblMsgDetail);
            this.Controls.Add(this.lblMsgTitle);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.DuiBackgroundRender.Radius = 4;
            this.DuiBackgroundRender.RenderBorders = true;
            this.Location = new System.Drawing.Point(34, 8);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ZnpsResultItem";
            this.Size = new System.Drawing.Size(764, 100);
            this.Load += new System.EventHandler(this.ZnpsResultItem_Load);
            this.MouseEnter += new System.EventHandler(this.ZnpsResultItem_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.ZnpsResultItem_MouseLeave);
            this.ResumeLayout(false);
        }

        #endregion

        public DSkin.Controls.DSkinLabel lblMsgTitle;
        public DSkin.Controls.DSkinLabel lblMsgDetail;
        public DSkin.Controls.DSkinPictureBox picResult;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
    }
}
