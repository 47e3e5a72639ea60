namespace TorveRex.UI.CYLETOR
{
    partial class TBFileUpOperLst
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TBFileUpOperLst));
            this.btnExp = new TalreNex.Controls.BlueButton();
            this.dataGridView = new TalreNex.Controls.NormalDataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrintHz = new Alvorio.CtlSkin.EpDataGridViewButtonColumn();
            this.panelBottom = new DSkin.Controls.DSkinPanel();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new System.Drawing.Size(778, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.panelBottom);
            this.mainPanel.Controls.Add(this.dataGridView);
            this.mainPanel.Size = new System.Drawing.Size(778, 455);
            // 
            // btnExp
            // 
            this.btnExp.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnExp.ButtonBorderWidth = 1;
            this.btnExp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExp.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExp.ForeColor = System.Drawing.Color.White;
            this.btnExp.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnExp.HoverImage = null;
            this.btnExp.Location = new System.Drawing.Point(329, 8);
            this.btnExp.Margin = new System.Windows.Forms.Padding(0);
            this.btnExp.Name = "btnExp";
            this.btnExp.NormalImage = null;
            this.btnExp.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnExp.PressedImage = null;
            this.btnExp.Radius = 4;
            this.btnExp.ShowButtonBorder = true;
            this.btnExp.Size = new System.Drawing.Size(118, 32);
            this.btnExp.TabIndex = 5;
            this.btnExp.Text = "撤销本次投标";
            this.btnExp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExp.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnExp.TextPadding = 0;
            this.btnExp.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnExp.Click += new System.EventHandler(this.btnExp_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AlternatingCellBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.dataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.ColumnFont = null;
            this.dataGridView.ColumnForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(247, 246, 239);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.ColumnHeadersHeight = 40;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.colPrintHz});
            this.dataGridView.ColumnSelectBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            this.dataGridView.ColumnSelectForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridView.EnableHeadersVisualStyles = false;
            this.dataGridView.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dataGridView.GridColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.dataGridView.HeadFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dataGridView.HeadForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dataGridView.HeadSelectBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dataGridView.HeadSelectForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dataGridView.LineNumber = false;
            this.dataGridView.LineNumberForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.MouseCellBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowHeadersWidth = 50;
            this.dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dataGridView.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(778, 395);
            this.dataGridView.SkinGridColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.dataGridView.TabIndex = 4;
            this.dataGridView.TitleBack = null;
            this.dataGridView.TitleBackColorBegin = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dataGridView.TitleBackColorEnd = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_ColumnHeaderMouseClick);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.DataPropertyName = "TBFileName";
            this.Column1.HeaderText = "操作说明";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "UPR_Name";
            this.Column2.HeaderText = "操作人";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 110;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "UPR_Date";
            this.Column3.HeaderText = "操作时间";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 120;
            // 
            // colPrintHz
            // 
            this.colPrintHz.DataPropertyName = "HZ";
            this.colPrintHz.HeaderText = "打印回执码";
            this.colPrintHz.Name = "colPrintHz";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelBottom.Controls.Add(this.btnExp);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 407);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelBottom.RightBottom")));
            this.panelBottom.Size = new System.Drawing.Size(778, 48);
            this.panelBottom.TabIndex = 21;
            // 
            // TBFileUpOperLst
            // 
            this.ClientSize = new System.Drawing.Size(778, 503);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TBFileUpOperLst";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "投标文件操作历史";
            this.Load += new System.EventHandler(this.TBFileUpOperLst_Load);
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        private TalreNex.Controls.BlueButton btnExp;
        private TalreNex.Controls.NormalDataGridView dataGridView;
        private DSkin.Controls.DSkinPanel panelBottom;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private Alvorio.CtlSkin.EpDataGridViewButtonColumn colPrintHz;
    }
}
