namespace TorveRex.Pro.Component
{
    partial class FunsSettingControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FunsSettingControl));
            this.pnlTile = new DSkin.Controls.DSkinPanel();
            this.btnSet = new TalreNex.Controls.WhiteBlueButton();
            this.lblAppTypeTitle = new DSkin.Controls.DSkinLabel();
            this.fpnlAppItemList = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.pnlBottom = new DSkin.Controls.DSkinPanel();
            this.btnExpand = new DSkin.Controls.DSkinButton();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlTile.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTile
            // 
            this.pnlTile.BackColor = System.Drawing.Color.Transparent;
            this.pnlTile.Controls.Add(this.btnSet);
            this.pnlTile.Controls.Add(this.lblAppTypeTitle);
            this.pnlTile.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.pnlTile.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTile.Location = new System.Drawing.Point(0, 0);
            this.pnlTile.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTile.Name = "pnlTile";
            this.pnlTile.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTile.RightBottom")));
            this.pnlTile.Size = new System.Drawing.Size(1070, 50);
            this.pnlTile.TabIndex = 0;
            // 
            // btnSet
            // 
            this.btnSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSet.AutoSize = false;
            this.btnSet.ButtonBorderWidth = 1;
            this.btnSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSet.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSet.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSet.DuiBackgroundRender.Radius = 4;
            this.btnSet.DuiBackgroundRender.RenderBorders = true;
            this.btnSet.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSet.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSet.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnSet.HoverImage = null;
            this.btnSet.Location = new System.Drawing.Point(1009, 18);
            this.btnSet.Margin = new System.Windows.Forms.Padding(0);
            this.btnSet.Name = "btnSet";
            this.btnSet.NormalImage = null;
            this.btnSet.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnSet.PressedImage = null;
            this.btnSet.Radius = 4;
            this.btnSet.ShowButtonBorder = true;
            this.btnSet.Size = new System.Drawing.Size(46, 24);
            this.btnSet.TabIndex = 3;
            this.btnSet.Text = "设置";
            this.btnSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSet.TextInnerPadding = new System.Windows.Forms.Padding(0, 6, 2, 5);
            this.btnSet.TextPadding = 0;
            this.btnSet.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnSet.Click += new System.EventHandler(this.BtnSet_Click);
            // 
            // lblAppTypeTitle
            // 
            this.lblAppTypeTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblAppTypeTitle.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblAppTypeTitle.Location = new System.Drawing.Point(20, 18);
            this.lblAppTypeTitle.Name = "lblAppTypeTitle";
            this.lblAppTypeTitle.Size = new System.Drawing.Size(39, 24);
            this.lblAppTypeTitle.TabIndex = 0;
            this.lblAppTypeTitle.Text = "标题";
            this.lblAppTypeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fpnlAppItemList
            // 
            this.fpnlAppItemList.BackColor = System.Drawing.Color.Transparent;
            this.fpnlAppItemList.BitmapCache = false;
            this.fpnlAppItemList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpnlAppItemList.Location = new System.Drawing.Point(0, 50);
            this.fpnlAppItemList.Margin = new System.Windows.Forms.Padding(0);
            this.fpnlAppItemList.Name = "fpnlAppItemList";
            this.fpnlAppItemList.RightBottom = ((System.Drawing.Image)(resources.GetObject("fpnlAppItemList.RightBottom")));
            this.fpnlAppItemList.Size = new System.Drawing.Size(1070, 200);
            this.fpnlAppItemList.TabIndex = 1;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.Controls.Add(this.btnExpand);
            this.pnlBottom.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 250);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBottom.RightBottom")));
            this.pnlBottom.Size = new System.Drawing.Size(1070, 50);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnExpand
            // 
            this.btnExpand.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnExpand.BaseColor = System.Drawing.Color.Transparent;
            this.btnExpand.ButtonBorderWidth = 1;
            this.btnExpand.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExpand.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExpand.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExpand.ForeColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.btnExpand.HoverColor = System.Drawing.Color.Empty;
            this.btnExpand.HoverImage = null;
            this.btnExpand.Image = global::TorveRex.Pro.Properties.Resources.up2;
            this.btnExpand.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExpand.ImageOffset = new System.Drawing.Point(-2, 0);
            this.btnExpand.Location = new System.Drawing.Point(500, 10);
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.NormalImage = null;
            this.btnExpand.PressColor = System.Drawing.Color.Empty;
            this.btnExpand.PressedImage = null;
            this.btnExpand.Radius = 0;
            this.btnExpand.ShowButtonBorder = false;
            this.btnExpand.Size = new System.Drawing.Size(58, 30);
            this.btnExpand.TabIndex = 3;
            this.btnExpand.Text = "收起";
            this.btnExpand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExpand.TextPadding = 0;
            this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // FunsSettingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.fpnlAppItemList);
            this.Controls.Add(this.pnlTile);
            this.Controls.Add(this.pnlBottom);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FunsSettingControl";
            this.Size = new System.Drawing.Size(1070, 300);
            this.Load += new System.EventHandler(this.FunsSettingControl_Load);
            this.SizeChanged += new System.EventHandler(this.FunsSettingControl_SizeChanged);
            this.pnlTile.ResumeLayout(false);
            this.pnlTile.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DSkin.Controls.DSkinPanel pnlTile;
        private DSkin.Controls.DSkinLabel lblAppTypeTitle;
        public DSkin.Controls.DSkinFlowLayoutPanel fpnlAppItemList;
        private DSkin.Controls.DSkinPanel pnlBottom;
        private DSkin.Controls.DSkinButton btnExpand;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        private TalreNex.Controls.WhiteBlueButton btnSet;
    }
}
