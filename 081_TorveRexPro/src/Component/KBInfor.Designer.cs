namespace TorveRex.Pro.Component
{
    partial class KBInfor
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.gridListKBInfo = new TalreNex.Controls.NormalGridList();
            ((System.ComponentModel.ISupportInitialize)(this.gridListKBInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // gridListKBInfo
            // 
            this.gridListKBInfo.BackPageButton.AdaptImage = true;
            this.gridListKBInfo.BackPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridListKBInfo.BackPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridListKBInfo.BackPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridListKBInfo.BackPageButton.Font = new System.Drawing.Font("DefaultFont", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.gridListKBInfo.BackPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridListKBInfo.BackPageButton.Location = new System.Drawing.Point(386, 4);
            this.gridListKBInfo.BackPageButton.Name = "btnPageBack";
            this.gridListKBInfo.BackPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridListKBInfo.BackPageButton.Radius = 0;
            this.gridListKBInfo.BackPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridListKBInfo.BackPageButton.Text = "Previous";
            this.gridListKBInfo.BackPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridListKBInfo.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridListKBInfo.Borders.AllColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridListKBInfo.Borders.BottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridListKBInfo.Borders.LeftColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridListKBInfo.Borders.RightColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridListKBInfo.Borders.TopColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridListKBInfo.ColumnHeight = 42;
            this.gridListKBInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridListKBInfo.DoubleItemsBackColor = System.Drawing.Color.Transparent;
            this.gridListKBInfo.EnabledOrder = true;
            this.gridListKBInfo.EnablePage = false;
            this.gridListKBInfo.FirstPageButton.AdaptImage = true;
            this.gridListKBInfo.FirstPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridListKBInfo.FirstPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridListKBInfo.FirstPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridListKBInfo.FirstPageButton.Font = new System.Drawing.Font("DefaultFont", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.gridListKBInfo.FirstPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridListKBInfo.FirstPageButton.Location = new System.Drawing.Point(338, 4);
            this.gridListKBInfo.FirstPageButton.Name = "btnPageFirst";
            this.gridListKBInfo.FirstPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridListKBInfo.FirstPageButton.Radius = 0;
            this.gridListKBInfo.FirstPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridListKBInfo.FirstPageButton.Text = "First";
            this.gridListKBInfo.FirstPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridListKBInfo.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridListKBInfo.Font = new System.Drawing.Font("DefaultFont", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridListKBInfo.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.gridListKBInfo.GoPageButton.AdaptImage = true;
            this.gridListKBInfo.GoPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridListKBInfo.GoPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(30, 0, 0, 0);
            this.gridListKBInfo.GoPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridListKBInfo.GoPageButton.Font = new System.Drawing.Font("DefaultFont", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.gridListKBInfo.GoPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridListKBInfo.GoPageButton.Location = new System.Drawing.Point(290, 4);
            this.gridListKBInfo.GoPageButton.Name = "btnPageGo";
            this.gridListKBInfo.GoPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridListKBInfo.GoPageButton.Radius = 0;
            this.gridListKBInfo.GoPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridListKBInfo.GoPageButton.Text = "Go";
            this.gridListKBInfo.GoPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridListKBInfo.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridListKBInfo.GridLineColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridListKBInfo.HeaderFont = new System.Drawing.Font("DefaultFont", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridListKBInfo.HeaderForeColor = System.Drawing.Color.Gray;
            this.gridListKBInfo.HoverItemsBackColor = System.Drawing.Color.Empty;
            this.gridListKBInfo.HScrollBar.AutoSize = false;
            this.gridListKBInfo.HScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridListKBInfo.HScrollBar.Fillet = true;
            this.gridListKBInfo.HScrollBar.Font = new System.Drawing.Font("ScrollBarFont", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.gridListKBInfo.HScrollBar.Location = new System.Drawing.Point(0, 56);
            this.gridListKBInfo.HScrollBar.Name = "";
            this.gridListKBInfo.HScrollBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.gridListKBInfo.HScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridListKBInfo.HScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridListKBInfo.HScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridListKBInfo.HScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridListKBInfo.HScrollBar.Size = new System.Drawing.Size(435, 8);
            this.gridListKBInfo.HScrollBar.Visible = false;
            this.gridListKBInfo.LastPageButton.AdaptImage = true;
            this.gridListKBInfo.LastPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridListKBInfo.LastPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridListKBInfo.LastPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridListKBInfo.LastPageButton.Font = new System.Drawing.Font("DefaultFont", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.gridListKBInfo.LastPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridListKBInfo.LastPageButton.Location = new System.Drawing.Point(494, 4);
            this.gridListKBInfo.LastPageButton.Name = "btnPageLast";
            this.gridListKBInfo.LastPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridListKBInfo.LastPageButton.Radius = 0;
            this.gridListKBInfo.LastPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridListKBInfo.LastPageButton.Text = "Last";
            this.gridListKBInfo.LastPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridListKBInfo.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridListKBInfo.Location = new System.Drawing.Point(0, 0);
            this.gridListKBInfo.Margin = new System.Windows.Forms.Padding(0);
            this.gridListKBInfo.Name = "gridListKBInfo";
            this.gridListKBInfo.NextPageButton.AdaptImage = true;
            this.gridListKBInfo.NextPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridListKBInfo.NextPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridListKBInfo.NextPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridListKBInfo.NextPageButton.Font = new System.Drawing.Font("DefaultFont", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.gridListKBInfo.NextPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridListKBInfo.NextPageButton.Location = new System.Drawing.Point(440, 4);
            this.gridListKBInfo.NextPageButton.Name = "btnPageNext";
            this.gridListKBInfo.NextPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridListKBInfo.NextPageButton.Radius = 0;
            this.gridListKBInfo.NextPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridListKBInfo.NextPageButton.Text = "Next";
            this.gridListKBInfo.NextPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridListKBInfo.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridListKBInfo.RowHeight = 42;
            this.gridListKBInfo.SelectedItem = null;
            this.gridListKBInfo.SelectedItemsBackColor = System.Drawing.Color.Empty;
            this.gridListKBInfo.Size = new System.Drawing.Size(435, 235);
            this.gridListKBInfo.TabIndex = 4;
            this.gridListKBInfo.Text = "gridListKBInfo";
            this.gridListKBInfo.VScrollBar.AutoSize = false;
            this.gridListKBInfo.VScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridListKBInfo.VScrollBar.BitmapCache = true;
            this.gridListKBInfo.VScrollBar.Fillet = true;
            this.gridListKBInfo.VScrollBar.Font = new System.Drawing.Font("ScrollBarFont", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.gridListKBInfo.VScrollBar.LargeChange = 1000;
            this.gridListKBInfo.VScrollBar.Location = new System.Drawing.Point(426, 1);
            this.gridListKBInfo.VScrollBar.Margin = new System.Windows.Forms.Padding(1);
            this.gridListKBInfo.VScrollBar.Maximum = 10000;
            this.gridListKBInfo.VScrollBar.Name = "";
            this.gridListKBInfo.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridListKBInfo.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridListKBInfo.VScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridListKBInfo.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridListKBInfo.VScrollBar.ShowArrow = false;
            this.gridListKBInfo.VScrollBar.Size = new System.Drawing.Size(8, 190);
            this.gridListKBInfo.VScrollBar.SmallChange = 500;
            this.gridListKBInfo.VScrollBar.Visible = false;
            this.gridListKBInfo.SizeChanged += new System.EventHandler(this.gridListKBInfo_SizeChanged);
            // 
            // KBInfor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gridListKBInfo);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "KBInfor";
            this.Size = new System.Drawing.Size(435, 235);
            this.Load += new System.EventHandler(this.KBInfor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridListKBInfo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected TalreNex.Controls.NormalGridList gridListKBInfo;
    }
}
