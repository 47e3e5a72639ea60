namespace TorveRex.Pro.ProForm
{
    partial class PicsConvertForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PicsConvertForm));
            this.lblClose = new DSkin.Controls.DSkinLabel();
            this.gridFileList = new DSkin.Controls.DSkinGridList();
            this.btnClear = new DSkin.Controls.DSkinButton();
            this.btnConvert = new DSkin.Controls.DSkinButton();
            this.btnSelect = new DSkin.Controls.DSkinButton();
            this.lblTitle = new DSkin.Controls.DSkinLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gridFileList)).BeginInit();
            this.SuspendLayout();
            // 
            // lblClose
            // 
            this.lblClose.BackgroundImage = global::TorveRex.Pro.Properties.Resources.aboutClose;
            this.lblClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(695, 46);
            this.lblClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(30, 30);
            this.lblClose.TabIndex = 88;
            this.lblClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseClick);
            // 
            // gridFileList
            // 
            this.gridFileList.AllowDrop = true;
            this.gridFileList.BackgroundImage = global::TorveRex.Pro.Properties.Resources.dragPicArea;
            this.gridFileList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.gridFileList.BackPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.BackPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.BackPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.BackPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.BackPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.BackPageButton.Location = new System.Drawing.Point(529, 4);
            this.gridFileList.BackPageButton.Name = "BtnBackPage";
            this.gridFileList.BackPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridFileList.BackPageButton.Radius = 0;
            this.gridFileList.BackPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridFileList.BackPageButton.Text = "上一页";
            this.gridFileList.BackPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridFileList.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.ColumnHeadersVisible = false;
            this.gridFileList.ColumnHeight = 30;
            this.gridFileList.DoubleItemsBackColor = System.Drawing.Color.Empty;
            this.gridFileList.EnabledOrder = false;
            this.gridFileList.EnablePage = false;
            this.gridFileList.FirstPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.FirstPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.FirstPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.FirstPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.FirstPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.FirstPageButton.Location = new System.Drawing.Point(481, 4);
            this.gridFileList.FirstPageButton.Name = "BtnFistPage";
            this.gridFileList.FirstPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridFileList.FirstPageButton.Radius = 0;
            this.gridFileList.FirstPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridFileList.FirstPageButton.Text = "首页";
            this.gridFileList.FirstPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridFileList.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridFileList.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.gridFileList.GoPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.GoPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(30, 0, 0, 0);
            this.gridFileList.GoPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.GoPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.GoPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.GoPageButton.Location = new System.Drawing.Point(290, 4);
            this.gridFileList.GoPageButton.Name = "BtnGoPage";
            this.gridFileList.GoPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridFileList.GoPageButton.Radius = 0;
            this.gridFileList.GoPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridFileList.GoPageButton.Text = "跳转";
            this.gridFileList.GoPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridFileList.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.GridLineColor = System.Drawing.Color.Empty;
            this.gridFileList.GridLineShowMode = DSkin.Controls.GridLineShowModes.None;
            this.gridFileList.HeaderFont = new System.Drawing.Font("微软雅黑", 9F);
            this.gridFileList.HoverItemsBackColor = System.Drawing.Color.FromArgb(244, 248, 255);
            this.gridFileList.HScrollBar.AutoSize = false;
            this.gridFileList.HScrollBar.Enabled = false;
            this.gridFileList.HScrollBar.Fillet = true;
            this.gridFileList.HScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.HScrollBar.Location = new System.Drawing.Point(0, 56);
            this.gridFileList.HScrollBar.Name = "";
            this.gridFileList.HScrollBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.gridFileList.HScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridFileList.HScrollBar.Size = new System.Drawing.Size(685, 12);
            this.gridFileList.HScrollBar.Visible = false;
            this.gridFileList.LastPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.LastPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.LastPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.LastPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.LastPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.LastPageButton.Location = new System.Drawing.Point(637, 4);
            this.gridFileList.LastPageButton.Name = "BtnLastPage";
            this.gridFileList.LastPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridFileList.LastPageButton.Radius = 0;
            this.gridFileList.LastPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridFileList.LastPageButton.Text = "末页";
            this.gridFileList.LastPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridFileList.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.Location = new System.Drawing.Point(40, 107);
            this.gridFileList.Margin = new System.Windows.Forms.Padding(0);
            this.gridFileList.Name = "gridFileList";
            this.gridFileList.NextPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridFileList.NextPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.NextPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridFileList.NextPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.NextPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridFileList.NextPageButton.Location = new System.Drawing.Point(583, 4);
            this.gridFileList.NextPageButton.Name = "BtnNextPage";
            this.gridFileList.NextPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridFileList.NextPageButton.Radius = 0;
            this.gridFileList.NextPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridFileList.NextPageButton.Text = "下一页";
            this.gridFileList.NextPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridFileList.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridFileList.RowHeight = 50;
            this.gridFileList.SelectedItem = null;
            this.gridFileList.SelectedItemsBackColor = System.Drawing.Color.FromArgb(244, 248, 255);
            this.gridFileList.SingleItemsBackColor = System.Drawing.Color.FromArgb(244, 248, 255);
            this.gridFileList.Size = new System.Drawing.Size(685, 294);
            this.gridFileList.TabIndex = 3;
            this.gridFileList.VScrollBar.AutoSize = false;
            this.gridFileList.VScrollBar.BitmapCache = true;
            this.gridFileList.VScrollBar.Fillet = true;
            this.gridFileList.VScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridFileList.VScrollBar.LargeChange = 1000;
            this.gridFileList.VScrollBar.Location = new System.Drawing.Point(672, 1);
            this.gridFileList.VScrollBar.Margin = new System.Windows.Forms.Padding(1);
            this.gridFileList.VScrollBar.Maximum = 10000;
            this.gridFileList.VScrollBar.Name = "";
            this.gridFileList.VScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridFileList.VScrollBar.Size = new System.Drawing.Size(12, 290);
            this.gridFileList.VScrollBar.SmallChange = 500;
            this.gridFileList.VScrollBar.Visible = false;
            this.gridFileList.AcceptTask += new System.EventHandler<DSkin.DirectUI.AcceptTaskEventArgs>(this.gridFileList_AcceptTask);
            this.gridFileList.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridFileList_DragDrop);
            this.gridFileList.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridFileList_DragEnter);
            // 
            // btnClear
            // 
            this.btnClear.AdaptImage = true;
            this.btnClear.BaseColor = System.Drawing.Color.FromArgb(241, 246, 254);
            this.btnClear.ButtonBorderColor = System.Drawing.Color.FromArgb(169, 187, 219);
            this.btnClear.ButtonBorderWidth = 1;
            this.btnClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClear.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClear.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnClear.ForeColor = System.Drawing.Color.FromArgb(128, 141, 179);
            this.btnClear.HoverColor = System.Drawing.Color.Empty;
            this.btnClear.HoverImage = null;
            this.btnClear.Location = new System.Drawing.Point(168, 433);
            this.btnClear.Margin = new System.Windows.Forms.Padding(0);
            this.btnClear.Name = "btnClear";
            this.btnClear.NormalImage = null;
            this.btnClear.PressColor = System.Drawing.Color.Empty;
            this.btnClear.PressedImage = null;
            this.btnClear.Radius = 3;
            this.btnClear.ShowButtonBorder = true;
            this.btnClear.Size = new System.Drawing.Size(100, 35);
            this.btnClear.TabIndex = 102;
            this.btnClear.Text = "清空";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClear.TextPadding = 0;
            this.btnClear.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnClear_MouseClick);
            // 
            // btnConvert
            // 
            this.btnConvert.AdaptImage = true;
            this.btnConvert.BaseColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.btnConvert.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnConvert.ButtonBorderWidth = 1;
            this.btnConvert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConvert.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnConvert.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnConvert.ForeColor = System.Drawing.Color.White;
            this.btnConvert.HoverColor = System.Drawing.Color.Empty;
            this.btnConvert.HoverImage = null;
            this.btnConvert.Location = new System.Drawing.Point(613, 433);
            this.btnConvert.Margin = new System.Windows.Forms.Padding(0);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.NormalImage = null;
            this.btnConvert.PressColor = System.Drawing.Color.Empty;
            this.btnConvert.PressedImage = null;
            this.btnConvert.Radius = 3;
            this.btnConvert.ShowButtonBorder = false;
            this.btnConvert.Size = new System.Drawing.Size(100, 35);
            this.btnConvert.TabIndex = 103;
            this.btnConvert.Text = "转换";
            this.btnConvert.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnConvert.TextPadding = 0;
            this.btnConvert.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnConvert_MouseClick);
            // 
            // btnSelect
            // 
            this.btnSelect.AdaptImage = true;
            this.btnSelect.BaseColor = System.Drawing.Color.FromArgb(241, 246, 254);
            this.btnSelect.ButtonBorderColor = System.Drawing.Color.FromArgb(169, 187, 219);
            this.btnSelect.ButtonBorderWidth = 1;
            this.btnSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelect.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSelect.ForeColor = System.Drawing.Color.FromArgb(128, 141, 179);
            this.btnSelect.HoverColor = System.Drawing.Color.Empty;
            this.btnSelect.HoverImage = null;
            this.btnSelect.Location = new System.Drawing.Point(51, 433);
            this.btnSelect.Margin = new System.Windows.Forms.Padding(0);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.NormalImage = null;
            this.btnSelect.PressColor = System.Drawing.Color.Empty;
            this.btnSelect.PressedImage = null;
            this.btnSelect.Radius = 3;
            this.btnSelect.ShowButtonBorder = true;
            this.btnSelect.Size = new System.Drawing.Size(100, 35);
            this.btnSelect.TabIndex = 104;
            this.btnSelect.Text = "选择文件";
            this.btnSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelect.TextPadding = 0;
            this.btnSelect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnSelect_MouseClick);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(50, 47);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(48, 29);
            this.lblTitle.TabIndex = 105;
            this.lblTitle.Text = "标题";
            // 
            // PicsConvertForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::TorveRex.Pro.Properties.Resources.picConvertBg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.CaptionHeight = 4;
            this.CaptionShowMode = DSkin.TextShowModes.None;
            this.ClientSize = new System.Drawing.Size(764, 511);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnConvert);
            this.Controls.Add(this.gridFileList);
            this.Controls.Add(this.lblClose);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.EnableAnimation = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PicsConvertForm";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.ShadowWidth = 3;
            this.ShowInTaskbar = false;
            this.ShowSystemButtons = false;
            this.Load += new System.EventHandler(this.PicsConvertForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridFileList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DSkin.Controls.DSkinLabel lblClose;
        private DSkin.Controls.DSkinGridList gridFileList;
        private DSkin.Controls.DSkinButton btnClear;
        private DSkin.Controls.DSkinButton btnConvert;
        private DSkin.Controls.DSkinButton btnSelect;
        private DSkin.Controls.DSkinLabel lblTitle;
    }
}
