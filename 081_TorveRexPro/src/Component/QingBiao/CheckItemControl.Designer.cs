namespace TorveRex.Pro.Component.QingBiao
{
    partial class CheckItemControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckItemControl));
            this.picCheckIcon = new DSkin.Controls.DSkinPictureBox();
            this.lblCheckMsg = new DSkin.Controls.DSkinLabel();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.lblState = new DSkin.Controls.DSkinLabel();
            this.pnlIcon = new DSkin.Controls.DSkinPanel();
            this.picChking = new DSkin.Controls.DSkinPictureBox();
            this.btnEdit = new DSkin.Controls.DSkinButton();
            this.pnlIcon.SuspendLayout();
            this.SuspendLayout();
            // 
            // picCheckIcon
            // 
            this.picCheckIcon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picCheckIcon.BackgroundImage")));
            this.picCheckIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picCheckIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picCheckIcon.Image = null;
            this.picCheckIcon.Images = null;
            this.picCheckIcon.Location = new System.Drawing.Point(15, 15);
            this.picCheckIcon.Margin = new System.Windows.Forms.Padding(0);
            this.picCheckIcon.Name = "picCheckIcon";
            this.picCheckIcon.Size = new System.Drawing.Size(34, 34);
            this.picCheckIcon.TabIndex = 0;
            // 
            // lblCheckMsg
            // 
            this.lblCheckMsg.AutoEllipsis = true;
            this.lblCheckMsg.AutoSize = false;
            this.lblCheckMsg.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCheckMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblCheckMsg.Location = new System.Drawing.Point(0, 80);
            this.lblCheckMsg.Margin = new System.Windows.Forms.Padding(0);
            this.lblCheckMsg.Name = "lblCheckMsg";
            this.lblCheckMsg.Size = new System.Drawing.Size(122, 20);
            this.lblCheckMsg.TabIndex = 1;
            this.lblCheckMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCheckMsg.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblState
            // 
            this.lblState.AutoSize = false;
            this.lblState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(218)))), ((int)(((byte)(111)))));
            this.lblState.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblState.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(218)))), ((int)(((byte)(111)))));
            this.lblState.DuiBackgroundRender.Radius = 20;
            this.lblState.DuiBackgroundRender.RenderBorders = true;
            this.lblState.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblState.ForeColor = System.Drawing.Color.White;
            this.lblState.Location = new System.Drawing.Point(41, 105);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(58, 22);
            this.lblState.TabIndex = 4;
            this.lblState.Text = "已通过";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // pnlIcon
            // 
            this.pnlIcon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(218)))), ((int)(((byte)(111)))));
            this.pnlIcon.Controls.Add(this.picCheckIcon);
            this.pnlIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlIcon.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.pnlIcon.DuiBackgroundRender.Radius = 64;
            this.pnlIcon.DuiBackgroundRender.RenderBorders = true;
            this.pnlIcon.Location = new System.Drawing.Point(38, 11);
            this.pnlIcon.Margin = new System.Windows.Forms.Padding(0);
            this.pnlIcon.Name = "pnlIcon";
            this.pnlIcon.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlIcon.RightBottom")));
            this.pnlIcon.Size = new System.Drawing.Size(64, 64);
            this.pnlIcon.TabIndex = 5;
            // 
            // picChking
            // 
            this.picChking.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picChking.Image = null;
            this.picChking.Images = new System.Drawing.Image[] {
        null};
            this.picChking.Location = new System.Drawing.Point(34, 7);
            this.picChking.Margin = new System.Windows.Forms.Padding(0);
            this.picChking.Name = "picChking";
            this.picChking.Size = new System.Drawing.Size(72, 72);
            this.picChking.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picChking.TabIndex = 6;
            this.picChking.Text = "dSkinPictureBox1";
            // 
            // btnEdit
            // 
            this.btnEdit.AdaptImage = true;
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.BackgroundImage = global::TorveRex.Pro.Properties.Resources.CheckItemEdit;
            this.btnEdit.BaseColor = System.Drawing.Color.Transparent;
            this.btnEdit.ButtonBorderColor = System.Drawing.Color.Empty;
            this.btnEdit.ButtonBorderWidth = 1;
            this.btnEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEdit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnEdit.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            this.btnEdit.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnEdit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.btnEdit.HoverColor = System.Drawing.Color.Empty;
            this.btnEdit.HoverImage = null;
            this.btnEdit.Location = new System.Drawing.Point(122, 82);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.NormalImage = null;
            this.btnEdit.PressColor = System.Drawing.Color.Empty;
            this.btnEdit.PressedImage = null;
            this.btnEdit.Radius = 0;
            this.btnEdit.ShowButtonBorder = false;
            this.btnEdit.Size = new System.Drawing.Size(16, 16);
            this.btnEdit.TabIndex = 7;
            this.btnEdit.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnEdit.TextPadding = 0;
            this.btnEdit.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnEdit.Visible = false;
            // 
            // CheckItemControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlIcon);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.lblCheckMsg);
            this.Controls.Add(this.picChking);
            this.Controls.Add(this.btnEdit);
            this.Location = new System.Drawing.Point(34, 8);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CheckItemControl";
            this.Size = new System.Drawing.Size(140, 142);
            this.Load += new System.EventHandler(this.CheckItemControl_Load);
            this.pnlIcon.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public DSkin.Controls.DSkinLabel lblCheckMsg;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        public DSkin.Controls.DSkinPictureBox picCheckIcon;
        public DSkin.Controls.DSkinLabel lblState;
        public DSkin.Controls.DSkinPanel pnlIcon;
        public DSkin.Controls.DSkinPictureBox picChking;
        public DSkin.Controls.DSkinButton btnEdit;
    }
}
