namespace TorveRex.UI.QDManage
{
    partial class frmHWCompare
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHWCompare));
            this.gridDetail = new TalreNex.Controls.NormalGridList();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new System.Drawing.Size(1051, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.gridDetail);
            this.mainPanel.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.mainPanel.Size = new System.Drawing.Size(1051, 595);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // gridDetail
            // 
            this.gridDetail.BackPageButton.AdaptImage = true;
            this.gridDetail.BackPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridDetail.BackPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridDetail.BackPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridDetail.BackPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridDetail.BackPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridDetail.BackPageButton.Location = new System.Drawing.Point(875, 4);
            this.gridDetail.BackPageButton.Name = "btnPageBack";
            this.gridDetail.BackPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridDetail.BackPageButton.Radius = 0;
            this.gridDetail.BackPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridDetail.BackPageButton.Text = "上一页";
            this.gridDetail.BackPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridDetail.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridDetail.Borders.AllColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridDetail.Borders.BottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridDetail.Borders.LeftColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridDetail.Borders.RightColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridDetail.Borders.TopColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridDetail.ColumnHeight = 42;
            this.gridDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetail.DoubleItemsBackColor = System.Drawing.Color.Transparent;
            this.gridDetail.EnabledOrder = true;
            this.gridDetail.EnablePage = false;
            this.gridDetail.FirstPageButton.AdaptImage = true;
            this.gridDetail.FirstPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridDetail.FirstPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridDetail.FirstPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridDetail.FirstPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridDetail.FirstPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridDetail.FirstPageButton.Location = new System.Drawing.Point(827, 4);
            this.gridDetail.FirstPageButton.Name = "btnPageFirst";
            this.gridDetail.FirstPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridDetail.FirstPageButton.Radius = 0;
            this.gridDetail.FirstPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridDetail.FirstPageButton.Text = "首页";
            this.gridDetail.FirstPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridDetail.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridDetail.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridDetail.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.gridDetail.GoPageButton.AdaptImage = true;
            this.gridDetail.GoPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridDetail.GoPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(30, 0, 0, 0);
            this.gridDetail.GoPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridDetail.GoPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridDetail.GoPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridDetail.GoPageButton.Location = new System.Drawing.Point(290, 4);
            this.gridDetail.GoPageButton.Name = "btnGoPage";
            this.gridDetail.GoPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridDetail.GoPageButton.Radius = 0;
            this.gridDetail.GoPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridDetail.GoPageButton.Text = "跳转";
            this.gridDetail.GoPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridDetail.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridDetail.GridLineColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridDetail.HeaderFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridDetail.HeaderForeColor = System.Drawing.Color.Gray;
            this.gridDetail.HoverItemsBackColor = System.Drawing.Color.Empty;
            this.gridDetail.HScrollBar.AutoSize = false;
            this.gridDetail.HScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridDetail.HScrollBar.Fillet = true;
            this.gridDetail.HScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridDetail.HScrollBar.Location = new System.Drawing.Point(0, 56);
            this.gridDetail.HScrollBar.Name = "";
            this.gridDetail.HScrollBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.gridDetail.HScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridDetail.HScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridDetail.HScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridDetail.HScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridDetail.HScrollBar.Size = new System.Drawing.Size(1031, 8);
            this.gridDetail.HScrollBar.Visible = false;
            this.gridDetail.LastPageButton.AdaptImage = true;
            this.gridDetail.LastPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridDetail.LastPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridDetail.LastPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridDetail.LastPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridDetail.LastPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridDetail.LastPageButton.Location = new System.Drawing.Point(983, 4);
            this.gridDetail.LastPageButton.Name = "btnPageLast";
            this.gridDetail.LastPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridDetail.LastPageButton.Radius = 0;
            this.gridDetail.LastPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridDetail.LastPageButton.Text = "末页";
            this.gridDetail.LastPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridDetail.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridDetail.Location = new System.Drawing.Point(10, 5);
            this.gridDetail.Margin = new System.Windows.Forms.Padding(0);
            this.gridDetail.Name = "gridDetail";
            this.gridDetail.NextPageButton.AdaptImage = true;
            this.gridDetail.NextPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridDetail.NextPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridDetail.NextPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridDetail.NextPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridDetail.NextPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridDetail.NextPageButton.Location = new System.Drawing.Point(929, 4);
            this.gridDetail.NextPageButton.Name = "btnPageNext";
            this.gridDetail.NextPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridDetail.NextPageButton.Radius = 0;
            this.gridDetail.NextPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridDetail.NextPageButton.Text = "下一页";
            this.gridDetail.NextPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridDetail.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridDetail.RowHeight = 40;
            this.gridDetail.SelectedItem = null;
            this.gridDetail.SelectedItemsBackColor = System.Drawing.Color.Empty;
            this.gridDetail.Size = new System.Drawing.Size(1031, 585);
            this.gridDetail.TabIndex = 0;
            this.gridDetail.Text = "normalGridList1";
            this.gridDetail.VScrollBar.AutoSize = false;
            this.gridDetail.VScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridDetail.VScrollBar.BitmapCache = true;
            this.gridDetail.VScrollBar.Fillet = true;
            this.gridDetail.VScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridDetail.VScrollBar.LargeChange = 1000;
            this.gridDetail.VScrollBar.Location = new System.Drawing.Point(1022, 1);
            this.gridDetail.VScrollBar.Margin = new System.Windows.Forms.Padding(1);
            this.gridDetail.VScrollBar.Maximum = 10000;
            this.gridDetail.VScrollBar.Name = "";
            this.gridDetail.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridDetail.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridDetail.VScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridDetail.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridDetail.VScrollBar.ShowArrow = false;
            this.gridDetail.VScrollBar.Size = new System.Drawing.Size(8, 540);
            this.gridDetail.VScrollBar.SmallChange = 500;
            this.gridDetail.VScrollBar.Visible = false;
            this.gridDetail.SizeChanged += new System.EventHandler(this.GridDetail_SizeChanged);
            // 
            // frmHWCompare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1051, 643);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "frmHWCompare";
            this.Text = "产品参数对比";
            this.Load += new System.EventHandler(this.FrmHWDetail_Load);
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
