namespace TorveRex.UI.DorneVik
{
    partial class frmJGQZTable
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DZName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JGDaiHao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JGZhiShu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QZDaiHao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MinValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MaxValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TBJYZhi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JGLaiYuan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.dgvList);
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Size = new System.Drawing.Size(832, 442);
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.dgvList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.DZName,
            this.JGDaiHao,
            this.JGZhiShu,
            this.QZDaiHao,
            this.MinValue,
            this.MaxValue,
            this.TBJYZhi,
            this.JGLaiYuan});
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.Location = new System.Drawing.Point(0, 0);
            this.dgvList.Name = "dgvList";
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.Size = new System.Drawing.Size(832, 442);
            this.dgvList.TabIndex = 0;
            this.dgvList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellValueChanged);
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ID.DefaultCellStyle = dataGridViewCellStyle2;
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.Visible = false;
            // 
            // DZName
            // 
            this.DZName.DataPropertyName = "DZName";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.DZName.DefaultCellStyle = dataGridViewCellStyle3;
            this.DZName.HeaderText = "名称";
            this.DZName.Name = "DZName";
            this.DZName.ReadOnly = true;
            this.DZName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // JGDaiHao
            // 
            this.JGDaiHao.DataPropertyName = "JGDaiHao";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.JGDaiHao.DefaultCellStyle = dataGridViewCellStyle4;
            this.JGDaiHao.HeaderText = "价格指数代号";
            this.JGDaiHao.Name = "JGDaiHao";
            this.JGDaiHao.ReadOnly = true;
            this.JGDaiHao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // JGZhiShu
            // 
            this.JGZhiShu.DataPropertyName = "JGZhiShu";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.JGZhiShu.DefaultCellStyle = dataGridViewCellStyle5;
            this.JGZhiShu.HeaderText = "价格指数值";
            this.JGZhiShu.Name = "JGZhiShu";
            this.JGZhiShu.ReadOnly = true;
            this.JGZhiShu.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // QZDaiHao
            // 
            this.QZDaiHao.DataPropertyName = "QZDaiHao";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.QZDaiHao.DefaultCellStyle = dataGridViewCellStyle6;
            this.QZDaiHao.HeaderText = "权重代号";
            this.QZDaiHao.Name = "QZDaiHao";
            this.QZDaiHao.ReadOnly = true;
            this.QZDaiHao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MinValue
            // 
            this.MinValue.DataPropertyName = "MinValue";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.MinValue.DefaultCellStyle = dataGridViewCellStyle7;
            this.MinValue.HeaderText = "最小值";
            this.MinValue.Name = "MinValue";
            this.MinValue.ReadOnly = true;
            this.MinValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MaxValue
            // 
            this.MaxValue.DataPropertyName = "MaxValue";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.MaxValue.DefaultCellStyle = dataGridViewCellStyle8;
            this.MaxValue.HeaderText = "最大值";
            this.MaxValue.Name = "MaxValue";
            this.MaxValue.ReadOnly = true;
            this.MaxValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TBJYZhi
            // 
            this.TBJYZhi.DataPropertyName = "TBJYZhi";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            this.TBJYZhi.DefaultCellStyle = dataGridViewCellStyle9;
            this.TBJYZhi.HeaderText = "投标人建议值";
            this.TBJYZhi.Name = "TBJYZhi";
            this.TBJYZhi.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // JGLaiYuan
            // 
            this.JGLaiYuan.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.JGLaiYuan.DataPropertyName = "JGLaiYuan";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            this.JGLaiYuan.DefaultCellStyle = dataGridViewCellStyle10;
            this.JGLaiYuan.HeaderText = "价格指数来源";
            this.JGLaiYuan.Name = "JGLaiYuan";
            this.JGLaiYuan.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // frmJGQZTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(832, 442);
            this.Name = "frmJGQZTable";
            this.Text = "价格指数权重表";
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn DZName;
        private System.Windows.Forms.DataGridViewTextBoxColumn JGDaiHao;
        private System.Windows.Forms.DataGridViewTextBoxColumn JGZhiShu;
        private System.Windows.Forms.DataGridViewTextBoxColumn QZDaiHao;
        private System.Windows.Forms.DataGridViewTextBoxColumn MinValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn MaxValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn TBJYZhi;
        private System.Windows.Forms.DataGridViewTextBoxColumn JGLaiYuan;

    }
}
