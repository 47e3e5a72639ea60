namespace TorveRex.Pro.Component
{
    partial class ctrCompanyChoose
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrCompanyChoose));
            this.picLogo = new DSkin.Controls.DSkinPictureBox();
            this.lblStaffType = new TalreNex.Controls.ContentLabel();
            this.lblCompanyName = new TalreNex.Controls.ContentLabel();
            this.pnlButton = new DSkin.Controls.DSkinPanel();
            this.btnToEdit = new TalreNex.Controls.BlueButton();
            this.contentLabel2 = new TalreNex.Controls.ContentLabel();
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.pnlQY = new DSkin.Controls.DSkinPanel();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlButton.SuspendLayout();
            this.pnlQY.SuspendLayout();
            this.SuspendLayout();
            // 
            // picLogo
            // 
            this.picLogo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.picLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.picLogo.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.picLogo.DuiBackgroundRender.Radius = 40;
            this.picLogo.DuiBackgroundRender.RenderBorders = true;
            this.picLogo.Image = global::TorveRex.Pro.Properties.Resources.img_qy;
            this.picLogo.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.img_qy};
            this.picLogo.Location = new System.Drawing.Point(10, 10);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(40, 40);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picLogo.TabIndex = 0;
            this.picLogo.Text = "李";
            this.dSkinToolTip1.SetToolTip(this.picLogo, "对应的公司：{单位名称}\r\n管理员：{姓名}\r\n点击查看更多");
            this.picLogo.Click += new System.EventHandler(this.PicLogo_Click);
            this.picLogo.MouseEnter += new System.EventHandler(this.PnlQY_MouseEnter);
            this.picLogo.MouseLeave += new System.EventHandler(this.PnlQY_MouseLeave);
            // 
            // lblStaffType
            // 
            this.lblStaffType.AutoEllipsis = true;
            this.lblStaffType.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblStaffType.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblStaffType.ForeColor = System.Drawing.Color.Black;
            this.lblStaffType.Location = new System.Drawing.Point(60, 10);
            this.lblStaffType.Margin = new System.Windows.Forms.Padding(0);
            this.lblStaffType.Name = "lblStaffType";
            this.lblStaffType.Size = new System.Drawing.Size(2, 40);
            this.lblStaffType.TabIndex = 1;
            this.lblStaffType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStaffType.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblStaffType.Click += new System.EventHandler(this.PicLogo_Click);
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoEllipsis = true;
            this.lblCompanyName.AutoSize = false;
            this.lblCompanyName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCompanyName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompanyName.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCompanyName.ForeColor = System.Drawing.Color.Black;
            this.lblCompanyName.Location = new System.Drawing.Point(72, 10);
            this.lblCompanyName.Margin = new System.Windows.Forms.Padding(0);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(234, 40);
            this.lblCompanyName.TabIndex = 2;
            this.lblCompanyName.Text = "对应的公司：{单位名称}";
            this.lblCompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCompanyName.TextInnerPadding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.lblCompanyName.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip1.SetToolTip(this.lblCompanyName, "对应的公司：{单位名称}\r\n管理员：{姓名}\r\n点击查看更多");
            this.lblCompanyName.Click += new System.EventHandler(this.PicLogo_Click);
            this.lblCompanyName.MouseEnter += new System.EventHandler(this.PnlQY_MouseEnter);
            this.lblCompanyName.MouseLeave += new System.EventHandler(this.PnlQY_MouseLeave);
            // 
            // pnlButton
            // 
            this.pnlButton.BackColor = System.Drawing.Color.Transparent;
            this.pnlButton.Controls.Add(this.btnToEdit);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButton.Location = new System.Drawing.Point(306, 10);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlButton.RightBottom")));
            this.pnlButton.Size = new System.Drawing.Size(71, 40);
            this.pnlButton.TabIndex = 3;
            // 
            // btnToEdit
            // 
            this.btnToEdit.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnToEdit.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnToEdit.ButtonBorderWidth = 1;
            this.btnToEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnToEdit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnToEdit.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnToEdit.DuiBackgroundRender.Radius = 4;
            this.btnToEdit.DuiBackgroundRender.RenderBorders = true;
            this.btnToEdit.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnToEdit.ForeColor = System.Drawing.Color.White;
            this.btnToEdit.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnToEdit.HoverImage = null;
            this.btnToEdit.Location = new System.Drawing.Point(6, 5);
            this.btnToEdit.Margin = new System.Windows.Forms.Padding(0);
            this.btnToEdit.Name = "btnToEdit";
            this.btnToEdit.NormalImage = null;
            this.btnToEdit.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnToEdit.PressedImage = null;
            this.btnToEdit.Radius = 4;
            this.btnToEdit.ShowButtonBorder = true;
            this.btnToEdit.Size = new System.Drawing.Size(60, 32);
            this.btnToEdit.TabIndex = 0;
            this.btnToEdit.Text = "修改";
            this.btnToEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnToEdit.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnToEdit.TextPadding = 0;
            this.btnToEdit.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnToEdit.Click += new System.EventHandler(this.BtnToEdit_Click);
            // 
            // contentLabel2
            // 
            this.contentLabel2.AutoEllipsis = true;
            this.contentLabel2.AutoSize = false;
            this.contentLabel2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.contentLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.contentLabel2.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel2.ForeColor = System.Drawing.Color.Black;
            this.contentLabel2.Location = new System.Drawing.Point(50, 10);
            this.contentLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel2.Name = "contentLabel2";
            this.contentLabel2.Size = new System.Drawing.Size(10, 40);
            this.contentLabel2.TabIndex = 4;
            this.contentLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip1.SetToolTip(this.contentLabel2, "对应的公司：{单位名称}\r\n管理员：{姓名}\r\n点击查看更多");
            this.contentLabel2.Click += new System.EventHandler(this.PicLogo_Click);
            this.contentLabel2.MouseEnter += new System.EventHandler(this.PnlQY_MouseEnter);
            this.contentLabel2.MouseLeave += new System.EventHandler(this.PnlQY_MouseLeave);
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.contentLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.contentLabel1.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.Black;
            this.contentLabel1.Location = new System.Drawing.Point(62, 10);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(10, 40);
            this.contentLabel1.TabIndex = 5;
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip1.SetToolTip(this.contentLabel1, "对应的公司：{单位名称}\r\n管理员：{姓名}\r\n点击查看更多");
            this.contentLabel1.MouseEnter += new System.EventHandler(this.PnlQY_MouseEnter);
            this.contentLabel1.MouseLeave += new System.EventHandler(this.PnlQY_MouseLeave);
            // 
            // pnlQY
            // 
            this.pnlQY.BackColor = System.Drawing.Color.Transparent;
            this.pnlQY.Controls.Add(this.lblCompanyName);
            this.pnlQY.Controls.Add(this.contentLabel1);
            this.pnlQY.Controls.Add(this.lblStaffType);
            this.pnlQY.Controls.Add(this.contentLabel2);
            this.pnlQY.Controls.Add(this.pnlButton);
            this.pnlQY.Controls.Add(this.picLogo);
            this.pnlQY.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlQY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQY.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(236)))), ((int)(((byte)(244)))));
            this.pnlQY.DuiBackgroundRender.BorderWidth = 2;
            this.pnlQY.DuiBackgroundRender.Radius = 10;
            this.pnlQY.DuiBackgroundRender.RenderBorders = true;
            this.pnlQY.Location = new System.Drawing.Point(5, 5);
            this.pnlQY.Name = "pnlQY";
            this.pnlQY.Padding = new System.Windows.Forms.Padding(10);
            this.pnlQY.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlQY.RightBottom")));
            this.pnlQY.Size = new System.Drawing.Size(387, 60);
            this.pnlQY.TabIndex = 6;
            this.pnlQY.Text = "**";
            this.dSkinToolTip1.SetToolTip(this.pnlQY, "对应的公司：{单位名称}\r\n管理员：{姓名}\r\n点击查看更多");
            this.pnlQY.MouseEnter += new System.EventHandler(this.PnlQY_MouseEnter);
            this.pnlQY.MouseLeave += new System.EventHandler(this.PnlQY_MouseLeave);
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // ctrCompanyChoose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pnlQY);
            this.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            this.Name = "ctrCompanyChoose";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(397, 70);
            this.Load += new System.EventHandler(this.CtrCompanyChoose_Load);
            this.Click += new System.EventHandler(this.PicLogo_Click);
            this.pnlButton.ResumeLayout(false);
            this.pnlButton.PerformLayout();
            this.pnlQY.ResumeLayout(false);
            this.pnlQY.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPictureBox picLogo;
        private TalreNex.Controls.ContentLabel lblStaffType;
        private TalreNex.Controls.ContentLabel lblCompanyName;
        private DSkin.Controls.DSkinPanel pnlButton;
        private TalreNex.Controls.BlueButton btnToEdit;
        private TalreNex.Controls.ContentLabel contentLabel2;
        private TalreNex.Controls.ContentLabel contentLabel1;
        private DSkin.Controls.DSkinPanel pnlQY;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;

    }
}
