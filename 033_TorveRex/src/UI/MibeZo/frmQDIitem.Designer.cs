namespace TorveRex.UI.MibeZo
{
    partial class frmQDIitem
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
            System.Windows.Forms.DataGridViewCellStyle alternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvList = new Alvorio.CtlSkin.EpDataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BookMarkName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TBTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DanWei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.dgvList);
            this.mainPanel.Size = new System.Drawing.Size(718, 232);
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeColumns = false;
            this.dgvList.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = System.Drawing.Color.FromArgb(231, 246, 253);
            this.dgvList.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dgvList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvList.BorderColor = System.Drawing.Color.FromArgb(227, 238, 229);
            this.dgvList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvList.ColumnFont = null;
            this.dgvList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.BookMarkName,
            this.TBTotal,
            this.DanWei});
            this.dgvList.ColumnSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvList.DefaultCellBackColor = System.Drawing.SystemColors.Window;
            defaultStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            defaultStyle.ForeColor = System.Drawing.Color.White;
            defaultStyle.SelectionBackColor = System.Drawing.Color.FromArgb(59, 188, 240);
            defaultStyle.SelectionForeColor = System.Drawing.Color.White;
            defaultStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvList.DefaultCellStyle = defaultStyle;
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.EnableHeadersVisualStyles = false;
            this.dgvList.HeadFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvList.HeadSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvList.Location = new System.Drawing.Point(0, 0);
            this.dgvList.Name = "dgvList";
            this.dgvList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowsStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowsStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowsStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvList.RowsDefaultCellStyle = rowsStyle;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(718, 232);
            this.dgvList.SkinGridColor = System.Drawing.SystemColors.ControlDark;
            this.dgvList.TabIndex = 11;
            this.dgvList.TitleBack = null;
            this.dgvList.TitleBackColorBegin = System.Drawing.Color.White;
            this.dgvList.TitleBackColorEnd = System.Drawing.Color.FromArgb(102, 149, 223);
            this.dgvList.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvList_EditingControlShowing);
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "序号";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Width = 60;
            // 
            // BookMarkName
            // 
            this.BookMarkName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.BookMarkName.DataPropertyName = "BookMarkName";
            this.BookMarkName.HeaderText = "报价名称";
            this.BookMarkName.Name = "BookMarkName";
            this.BookMarkName.ReadOnly = true;
            this.BookMarkName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // TBTotal
            // 
            this.TBTotal.DataPropertyName = "TBTotal";
            this.TBTotal.HeaderText = "投标报价";
            this.TBTotal.Name = "TBTotal";
            this.TBTotal.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.TBTotal.Width = 156;
            // 
            // DanWei
            // 
            this.DanWei.DataPropertyName = "DanWei";
            this.DanWei.HeaderText = "单位";
            this.DanWei.Name = "DanWei";
            this.DanWei.ReadOnly = true;
            this.DanWei.Width = 157;
            // 
            // frmQDIitem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(726, 265);
            this.Name = "frmQDIitem";
            this.Text = "清单分项报价";
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);

        }

        protected Alvorio.CtlSkin.EpDataGridView dgvList;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn BookMarkName;
        private System.Windows.Forms.DataGridViewTextBoxColumn TBTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn DanWei;
    }
}
