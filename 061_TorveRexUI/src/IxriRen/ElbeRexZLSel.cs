/*
 * Lets the user pick one person from the ProjectInforEx rows whose Desct contains CQElbeRex, and
 * lists that person's uploaded scan files below. The Load handler builds one grid row per distinct
 * KeyName and Desct pair. RowEnter fills the detail grid from the same cached view, and CellClick
 * keeps at most one row checked. saveResult runs from the button and again on FormClosing. It
 * builds selnameUrl from the chosen person's ExternVal entries and rewrites Desct so that only the
 * chosen KeyName carries the ',1' mark that Load reads back as checked.
 */
using Alvorio.CtlSkin;
using TorveRex.Bizlogic.@global;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen
{
	public class ElbeRexZLSel : TorveRex.BaseForm
	{
		/// <summary>
		/// Set only by the constructor that takes a context; the Load handler and saveResult both
		/// query through it, so the form must be built with that constructor.
		/// </summary>
		private TBContext TBContext;
        /// <summary>
        /// Read by the caller after closing: the person name, a '★', the ShowZhiLiaoIP prefix, then
        /// the file addresses joined by '&amp;'.
        /// </summary>
        public string selnameUrl;
		/// <summary>
		/// Filled in the Load handler; RowEnter filters a copy of its table for each selected
		/// person.
		/// </summary>
		private DataView dv;
		private IContainer components = null;
		private EpButton bnOK;
		private Panel panel1;
		protected GroupBox groupBox1;
		protected GroupBox groupBox2;
		private DataGridView dgBasic;
		protected DataGridView dgSMJ;
		private DataGridViewCheckBoxColumn Column4;
		private DataGridViewImageColumn 选择;
		private DataGridViewTextBoxColumn MC;
		private DataGridViewLinkColumn ViewAddr;
		private DataGridViewTextBoxColumn type;
		private DataGridViewTextBoxColumn FileID;
		private DataGridViewCheckBoxColumn iSChoose;
		private DataGridViewTextBoxColumn name;
		private DataGridViewTextBoxColumn RYID;
		private DataGridViewTextBoxColumn idName;

		public ElbeRexZLSel()
		{
			this.InitializeComponent();
		}

		public ElbeRexZLSel(TBContext tbcontext)
		{
			this.InitializeComponent();
			this.TBContext = tbcontext;
		}

		private void bnOK_Click(object sender, EventArgs e)
		{
			this.saveResult();
		}

		/// <summary>
		/// Uses the first checked row, collects that person's non-empty ExternVal values and marks
		/// the choice in the database; with an empty grid it only sets Cancel and leaves selnameUrl
		/// unchanged.
		/// </summary>
		public void saveResult()
		{
			if (this.dgBasic.Rows.Count == 0)
			{
				base.DialogResult = DialogResult.Cancel;
				return;
			}

			string strZJXS = "";
			string value = "";
			string idName = "";
			for (int i = 0; i < this.dgBasic.Rows.Count; i++)
			{
				// EditedFormattedValue includes a checkbox change that has not yet been committed
				// to the cell.
				if (Convert.ToBoolean(this.dgBasic.Rows[i].Cells["iSChoose"].EditedFormattedValue))
				{
					strZJXS = this.dgBasic.Rows[i].Cells["name"].Value.ToString();
					idName = this.dgBasic.Rows[i].Cells["idName"].Value.ToString();
					foreach (DataRowView row in this.TBContext.ProjectFileInfo.ExecuteDataView("select * from ProjectInforEx where KeyName like '" + idName.Replace("'", "''") + "' and ExternVal <>'ZBInfo'", null))
					{
						if (!string.IsNullOrEmpty(row["ExternVal"].ToString()))
						{
                            // Each value gets a leading '&', so 'a.pdf' and 'b.pdf' give
                            // '&a.pdf&b.pdf'.
                            value = value + "&" + row["ExternVal"].ToString();
						}
					}
					break;
				}
			}
			// Cutting through the first '&' turns '&a.pdf&b.pdf' into 'a.pdf&b.pdf'; when value is
			// empty, IndexOf gives -1, so Substring(0) returns the empty string.
			this.selnameUrl = strZJXS + "★" + TBContext.BasicDB.ShowZhiLiaoIP + value.Substring(value.IndexOf("&") + 1);
            // Resets every other person to the unchecked marker, leaving the 'test' and '技术标Hash'
            // keys alone; the next statement then gives the chosen KeyName the ',1' marker.
            this.TBContext.ProjectFileInfo.ExecuteNonQuery("Update ProjectInforEx Set Desct='CQElbeRex' Where KeyName<> '" + idName.Replace("'", "''") + "' and KeyName not in('test','技术标Hash') and ExternVal <>'ZBInfo'", null);
            this.TBContext.ProjectFileInfo.ExecuteNonQuery("Update ProjectInforEx Set Desct='CQElbeRex,1' Where KeyName= '" + idName.Replace("'", "''") + "' and ExternVal <>'ZBInfo'", null);
        }

        protected virtual void dgBasic_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Clears the detail grid for header or out-of-range row indices.
			if (e.RowIndex < 0 || e.RowIndex > this.dgBasic.Rows.Count)
			{
				this.dgSMJ.DataSource = null;
				return;
			}
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("iSChoose");
			dataTable.Columns.Add("MC");
			dataTable.Columns.Add("ViewAddr");
			dataTable.Columns.Add("addr");
			DataRowView dataRowView = this.dgBasic.Rows[e.RowIndex].DataBoundItem as DataRowView;
			// Filtering a copy keeps dv's own RowFilter untouched; single quotes are doubled so
			// that the filter expression stays valid.
			DataView defaultView = this.dv.Table.Copy().DefaultView;
			defaultView.RowFilter = "KeyName='" + dataRowView["idName"].ToString().Replace("'", "''") + "'";
			foreach (DataRowView dataRowView2 in defaultView)
			{
				DataRow dataRow = dataTable.NewRow();
				dataRow["iSChoose"] = true;
				dataRow["MC"] = dataRowView2["KeyValue"].ToString();
				if (string.IsNullOrEmpty(dataRowView2["ExternVal"].ToString()))
				{
					// Rows without an address show a not-uploaded label, and the raw address goes
					// into the addr column.
					dataRow["ViewAddr"] = "未上传扫描件";
				}
				else
				{
					dataRow["ViewAddr"] = "点击查看";
				}
				dataRow["addr"] = dataRowView2["ExternVal"].ToString();
				dataTable.Rows.Add(dataRow);
			}
			// With AutoGenerateColumns off, only the designer columns appear, matched by
			// DataPropertyName, so addr stays hidden.
			this.dgSMJ.AutoGenerateColumns = false;
			this.dgSMJ.DataSource = dataTable;
			// Each link cell's Tag gets its address for dgSMJ_CellContentClick; this relies on
			// grid rows following table order right after binding.
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				(this.dgSMJ.Rows[i].Cells["ViewAddr"] as DataGridViewLinkCell).Tag = dataTable.Rows[i]["addr"].ToString();
			}
		}

		/// <summary>
		/// Each KeyName is split at its first comma, so 'A,123' gives name 'A' and RYID '123'; the
		/// code requires a comma in every KeyName.
		/// </summary>
		protected void ElbeRexZLSel_Load(object sender, EventArgs e)
		{
			this.dv = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from ProjectInforEx where Desct like '%CQElbeRex%' and ExternVal <> 'ZBInfo'", null);
			DataTable dataTable = this.dv.ToTable(true, new string[]
			{
				"KeyName",
				"Desct"
			});
			DataTable dataTable2 = new DataTable();
			dataTable2.Columns.Add("iSChoose");
			dataTable2.Columns.Add("name");
			dataTable2.Columns.Add("RYID");
			dataTable2.Columns.Add("idName");
			foreach (DataRow dataRow in dataTable.Rows)
			{
				DataRow dataRow2 = dataTable2.NewRow();
				bool flag = false;
				// Only the exact Desct 'CQElbeRex,1' written by saveResult shows as checked.
				if (dataRow["Desct"].ToString() == "CQElbeRex,1")
				{
					flag = true;
				}
				dataRow2["iSChoose"] = flag;
				string value = dataRow["KeyName"].ToString().Substring(0, dataRow["KeyName"].ToString().IndexOf(","));
				string value2 = dataRow["KeyName"].ToString().Substring(dataRow["KeyName"].ToString().IndexOf(",") + 1);
				dataRow2["name"] = value;
				dataRow2["RYID"] = value2;
				dataRow2["idName"] = dataRow["KeyName"].ToString();
				dataTable2.Rows.Add(dataRow2);
			}
			this.dgBasic.DataSource = dataTable2;
		}

		/// <summary>
		/// Column index 3 is ViewAddr, the fourth column in dgSMJ; an empty Tag, meaning no
		/// uploaded file, does nothing, otherwise Internet Explorer opens ShowZhiLiaoIP followed by
		/// the address.
		/// </summary>
		protected virtual void dgSMJ_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == 3)
			{
				if (e.RowIndex == -1)
				{
					return;
				}
				object tag = this.dgSMJ.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag;
				if (tag == null || string.IsNullOrEmpty(tag.ToString()))
				{
					return;
				}
				Process process = new Process();
				process.StartInfo.FileName = "IEXPLORE.EXE";
				process.StartInfo.Arguments = TBContext.BasicDB.ShowZhiLiaoIP + ((tag != null) ? tag.ToString() : null);
				process.Start();
			}
		}

        /// <summary>
        /// Makes column 0 a single choice: clicking it unchecks every other row and flips the
        /// clicked one. EndEdit first commits the pending checkbox edit, so the value read here is
        /// the committed one.
        /// </summary>
        private void dgBasic_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                dgBasic.EndEdit();
                for (int i = 0; i < dgBasic.Rows.Count; i++)
                {
                    if (e.RowIndex != i)
                    {
                        dgBasic.Rows[i].Cells["iSChoose"].Value = false;
                        continue;
                    }
                    if (Convert.ToBoolean(dgBasic.Rows[i].Cells["iSChoose"].EditedFormattedValue))
                    {
                        dgBasic.Rows[i].Cells["iSChoose"].Value = false;
                    }
                    else
                    {
                        dgBasic.Rows[i].Cells["iSChoose"].Value = true;
                    }
                }
            }
        }

        /// <summary>
        /// Closing by any route saves the current choice, including the button, whose DialogResult
        /// closes the form.
        /// </summary>
        private void ElbeRexZLSel_FormClosing(object sender, FormClosingEventArgs e)
        {
            saveResult();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElbeRexZLSel));
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.bnOK = new Alvorio.CtlSkin.EpButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgSMJ = new System.Windows.Forms.DataGridView();
            this.Column4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.选择 = new System.Windows.Forms.DataGridViewImageColumn();
            this.MC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ViewAddr = new System.Windows.Forms.DataGridViewLinkColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgBasic = new System.Windows.Forms.DataGridView();
            this.iSChoose = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RYID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSMJ)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgBasic)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Size = new System.Drawing.Size(458, 360);
            // 
            // bnOK
            // 
            this.bnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnOK.Location = new System.Drawing.Point(172, 327);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(75, 23);
            this.bnOK.TabIndex = 3;
            this.bnOK.Text = "确定";
            this.bnOK.UseVisualStyleBackColor = true;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.bnOK);
            this.panel1.Location = new System.Drawing.Point(-1, -2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(457, 360);
            this.panel1.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgSMJ);
            this.groupBox2.Location = new System.Drawing.Point(3, 160);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(451, 161);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "人员明细";
            // 
            // dgSMJ
            // 
            this.dgSMJ.AllowUserToAddRows = false;
            this.dgSMJ.AllowUserToResizeRows = false;
            dataGridViewCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgSMJ.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
            this.dgSMJ.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgSMJ.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgSMJ.ColumnHeadersHeight = 25;
            this.dgSMJ.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgSMJ.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column4,
            this.选择,
            this.MC,
            this.ViewAddr,
            this.type,
            this.FileID});
            this.dgSMJ.Location = new System.Drawing.Point(10, 20);
            this.dgSMJ.MultiSelect = false;
            this.dgSMJ.Name = "dgSMJ";
            this.dgSMJ.RowHeadersVisible = false;
            this.dgSMJ.RowTemplate.Height = 23;
            this.dgSMJ.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgSMJ.Size = new System.Drawing.Size(434, 135);
            this.dgSMJ.TabIndex = 5;
            this.dgSMJ.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgSMJ_CellContentClick);
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "Ischoose";
            this.Column4.HeaderText = "选择";
            this.Column4.Name = "Column4";
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column4.Visible = false;
            // 
            // 选择
            // 
            this.选择.FillWeight = 60.9137F;
            this.选择.HeaderText = "选择";
            this.选择.Image = ((System.Drawing.Image)(resources.GetObject("选择.Image")));
            this.选择.Name = "选择";
            this.选择.ReadOnly = true;
            // 
            // MC
            // 
            this.MC.DataPropertyName = "MC";
            this.MC.FillWeight = 119.5432F;
            this.MC.HeaderText = "提交材料名称";
            this.MC.Name = "MC";
            this.MC.ReadOnly = true;
            // 
            // ViewAddr
            // 
            this.ViewAddr.DataPropertyName = "ViewAddr";
            this.ViewAddr.FillWeight = 119.5432F;
            this.ViewAddr.HeaderText = "点击查看链接地址";
            this.ViewAddr.Name = "ViewAddr";
            this.ViewAddr.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // type
            // 
            this.type.DataPropertyName = "Type";
            this.type.HeaderText = "Type";
            this.type.Name = "type";
            this.type.ReadOnly = true;
            this.type.Visible = false;
            // 
            // FileID
            // 
            this.FileID.DataPropertyName = "(无)FileID";
            this.FileID.HeaderText = "FileID";
            this.FileID.Name = "FileID";
            this.FileID.ReadOnly = true;
            this.FileID.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgBasic);
            this.groupBox1.Location = new System.Drawing.Point(3, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(451, 140);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "人员信息";
            // 
            // dgBasic
            // 
            this.dgBasic.AllowUserToAddRows = false;
            this.dgBasic.AllowUserToDeleteRows = false;
            this.dgBasic.AllowUserToResizeColumns = false;
            this.dgBasic.AllowUserToResizeRows = false;
            this.dgBasic.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgBasic.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgBasic.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgBasic.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.iSChoose,
            this.name,
            this.RYID,
            this.idName});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgBasic.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgBasic.Location = new System.Drawing.Point(6, 20);
            this.dgBasic.MultiSelect = false;
            this.dgBasic.Name = "dgBasic";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgBasic.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgBasic.RowHeadersVisible = false;
            this.dgBasic.RowTemplate.Height = 23;
            this.dgBasic.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgBasic.Size = new System.Drawing.Size(438, 114);
            this.dgBasic.TabIndex = 0;
            this.dgBasic.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgBasic_CellClick);
            this.dgBasic.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgBasic_RowEnter);
            // 
            // iSChoose
            // 
            this.iSChoose.DataPropertyName = "iSChoose";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.NullValue = false;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.iSChoose.DefaultCellStyle = dataGridViewCellStyle6;
            this.iSChoose.FillWeight = 60.9137F;
            this.iSChoose.HeaderText = "选择";
            this.iSChoose.Name = "iSChoose";
            this.iSChoose.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // name
            // 
            this.name.DataPropertyName = "name";
            this.name.FillWeight = 119.5432F;
            this.name.HeaderText = "人员名字";
            this.name.Name = "name";
            this.name.ReadOnly = true;
            // 
            // RYID
            // 
            this.RYID.DataPropertyName = "RYID";
            this.RYID.FillWeight = 119.5432F;
            this.RYID.HeaderText = "身份证号";
            this.RYID.Name = "RYID";
            this.RYID.ReadOnly = true;
            // 
            // idName
            // 
            this.idName.DataPropertyName = "idName";
            this.idName.HeaderText = "idName";
            this.idName.Name = "idName";
            this.idName.Visible = false;
            // 
            // ElbeRexZLSel
            // 
            this.AcceptButton = this.bnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(458, 360);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ElbeRexZLSel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "授权委托书人员挑选";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ElbeRexZLSel_FormClosing);
            this.Load += new System.EventHandler(this.ElbeRexZLSel_Load);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSMJ)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgBasic)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
