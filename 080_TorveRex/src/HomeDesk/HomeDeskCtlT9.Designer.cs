namespace TorveRex.HomeDesk
{
    partial class HomeDeskCtlT9
    {
        private DSkin.Controls.DSkinPanel pnlBottom;
        private DSkin.Controls.DSkinPanel pnlLbt;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        private System.ComponentModel.IContainer components;
        private DSkin.Controls.DSkinPanel pnlRightBottom;
        private DSkin.Controls.DSkinNewPanel newPnlFunList;
        private TorveRex.Pro.Component.OneBFuctionItemT5 oneBFuctionItemT51;
        private DSkin.Controls.DSkinPictureBox picDesk;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeDeskCtlT9));
            this.pnlBottom = new DSkin.Controls.DSkinPanel();
            this.pnlRightBottom = new DSkin.Controls.DSkinPanel();
            this.oneBFuctionItemT51 = new TorveRex.Pro.Component.OneBFuctionItemT5();
            this.newPnlFunList = new DSkin.Controls.DSkinNewPanel();
            this.pnlLbt = new DSkin.Controls.DSkinPanel();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlBottom.Controls.Add(this.pnlRightBottom);
            this.pnlBottom.Controls.Add(this.newPnlFunList);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 389);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.MinimumSize = new System.Drawing.Size(0, 304);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBottom.RightBottom")));
            this.pnlBottom.Size = new System.Drawing.Size(1107, 338);
            this.pnlBottom.TabIndex = 3;
            // 
            // pnlRightBottom
            // 
            this.pnlRightBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlRightBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlRightBottom.Controls.Add(this.oneBFuctionItemT51);
            this.pnlRightBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRightBottom.Location = new System.Drawing.Point(700, 0);
            this.pnlRightBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRightBottom.Padding = new System.Windows.Forms.Padding(0, 5, 0, 20);
            this.pnlRightBottom.Name = "pnlRightBottom";
            this.pnlRightBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlRightBottom.RightBottom")));
            this.pnlRightBottom.Size = new System.Drawing.Size(407, 338);
            this.pnlRightBottom.TabIndex = 4;
            // 
            // newPnlFunList
            // 
            this.newPnlFunList.BackColor = System.Drawing.Color.Transparent;
            this.newPnlFunList.Borders.AllColor = System.Drawing.Color.Transparent;
            this.newPnlFunList.Borders.AllWidth = 0;
            this.newPnlFunList.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.newPnlFunList.Borders.BottomWidth = 0;
            this.newPnlFunList.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.newPnlFunList.Borders.LeftWidth = 0;
            this.newPnlFunList.Borders.RightColor = System.Drawing.Color.Transparent;
            this.newPnlFunList.Borders.RightWidth = 0;
            this.newPnlFunList.Borders.TopColor = System.Drawing.Color.Transparent;
            this.newPnlFunList.Borders.TopWidth = 0;
            this.newPnlFunList.Dock = System.Windows.Forms.DockStyle.Left;
            this.newPnlFunList.Location = new System.Drawing.Point(0, 0);
            this.newPnlFunList.Margin = new System.Windows.Forms.Padding(0);
            this.newPnlFunList.Name = "newPnlFunList";
            this.newPnlFunList.Size = new System.Drawing.Size(680, 338);
            this.newPnlFunList.TabIndex = 7;
            // 
            // oneBFuctionItemT51
            // 
            this.oneBFuctionItemT51.BackColor = System.Drawing.Color.Transparent;
            this.oneBFuctionItemT51.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("oneBFuctionItemT51.BackgroundImage")));
            this.oneBFuctionItemT51.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.oneBFuctionItemT51.BitmapCache = false;
            this.oneBFuctionItemT51.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oneBFuctionItemT51.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.oneBFuctionItemT51.Location = new System.Drawing.Point(0, 0);
            this.oneBFuctionItemT51.Margin = new System.Windows.Forms.Padding(0);
            this.oneBFuctionItemT51.Name = "oneBFuctionItemT51";
            this.oneBFuctionItemT51.RightBottom = null;
            this.oneBFuctionItemT51.Size = new System.Drawing.Size(766, 388);
            this.oneBFuctionItemT51.TabIndex = 0;
            this.oneBFuctionItemT51.TBContext = null;
            // 
            // pnlLbt
            // 
            this.pnlLbt.BackColor = System.Drawing.Color.Transparent;
            this.pnlLbt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLbt.Location = new System.Drawing.Point(0, 0);
            this.pnlLbt.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLbt.Name = "pnlLbt";
            this.pnlLbt.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLbt.RightBottom")));
            this.pnlLbt.Size = new System.Drawing.Size(1107, 389);
            this.pnlLbt.TabIndex = 2;
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 10000;
            this.dSkinToolTip1.BackColor = System.Drawing.Color.FromArgb(49, 46, 46);
            this.dSkinToolTip1.BackColor2 = System.Drawing.Color.FromArgb(49, 46, 46);
            this.dSkinToolTip1.Border = System.Drawing.Color.FromArgb(49, 46, 46);
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.Opacity = 0.9;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip1.TipFore = System.Drawing.Color.White;
            // 
            // HomeDeskCtlT9
            // 
            this.Controls.Add(this.pnlLbt);
            this.Controls.Add(this.pnlBottom);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HomeDeskCtlT9";
            this.Size = new System.Drawing.Size(1107, 727);
            this.Load += new System.EventHandler(this.HomeDeskCtlT9_Load);
            this.SizeChanged += new System.EventHandler(this.HomeDeskCtlT9_SizeChanged);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
