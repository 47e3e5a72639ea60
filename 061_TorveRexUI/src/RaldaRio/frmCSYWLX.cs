/*
 * Dialog that lists business types fetched from a web service for a certificate and lets the user
 * pick one. ShowLoad checks the CA context and resolves the area name. It calls GetCsywlxInfo only
 * for the TaiCang and ChangShu areas, then binds the XML reply to a two-column grid. Clicking a
 * row stores its text in csywlx and copies it onto the current project. OK closes with
 * DialogResult.OK only when a row is selected.
 */
using System;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using System.Xml;
using System.Net.Http;
using System.Data;
using AlvorioWinLib.Common;

namespace TorveRex.UI.RaldaRio
{
    public class frmCSYWLX : TorveRex.BaseForm
    {
        /// <summary>
        /// Set by the caller before showing the form; after the dialog closes, csywlx holds the
        /// last clicked business type.
        /// </summary>
        public string CertSN = "";
        public string csywlx = "";
        public string areaname = "";

        public frmCSYWLX()
        {
            InitializeComponent();
            this.dgvList.SetDefaultStyle();
        }

        public override void ShowLoad()
        {
            

            // Returning here skips base.ShowLoad, so the grid is never filled.
            if (string.IsNullOrEmpty(this.TBContext.CAContext.GetCertConext()))
            {
                if (BasicDB.Instance.CAModeType == BasicDB.EpCAModeType.Web同系统)
                {
                    MsgBox.ShowWarning("未获取到证书信息，请点击菜单栏【CA认证】按钮重新进行认证！");
                }
                else
                {
                    MsgBox.ShowWarning("请确认插入CA数字证书，如再不行，请重新插拔一下！");
                }
                return;
            }

            // An empty areaname falls back to the current project's AreaName.
            if (this.areaname == "")
            {
                this.areaname = this.TBContext.ProjectFileInfo.CurrentProject.AreaName;
            }
            
     
            object ojbResult = null;
            string url = AddrCommon.GetUrl(areaname, "webserviceip");
            // DQTaiCang is a substring match, while each ChangShu name must match exactly; any
            // other area returns before the grid is built.
            if (areaname.Contains("DQTaiCang") || areaname == "DQChangShu" || areaname == "DQChangShu2" || areaname == "DQChangShuJL" || areaname == "DQChangShuJL2")
            {
                ojbResult = ComFunction.InvokeWebService(url, ComMessageBoxFun.getTypeName(url), "GetCsywlxInfo", this.CertSN);
            }
            else
            {
                return;
            }

            // A null service result leaves Message empty, and LoadXml is then skipped so the list
            // stays empty.
            string Message = "";
            if (ojbResult != null)
            {
                Message = ojbResult.ToString();
            }

            dgvList.AutoGenerateColumns = false;
            dgvList.Rows.Clear();
            DataTable dt = new DataTable();
            dt.Columns.Add("xh");
            dt.Columns.Add("csywlx");

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            if (!string.IsNullOrEmpty(Message))
            {
                doc.LoadXml(Message);
            }

            Golobal.Log.Info("业务返回信息："+ Message);
            XmlNodeList xNodelist = null;
            // The reply is expected to have a NewDataSet root with csywlx children; each child's
            // text becomes a row numbered from 1, so two nodes A and B give rows (1, A) and (2,
            // B).
            xNodelist = doc.SelectNodes("NewDataSet/csywlx");
            int i = 1;
            if (xNodelist != null)
            {
                foreach (XmlNode node in xNodelist)
                {
                    DataRow row = dt.NewRow();
                    row[0] = i;
                    row[1] = node.InnerText;
                    dt.Rows.Add(row);
                    i++;
                }
            }

            dgvList.DataSource = dt;

            // Clears the selection the grid applies after binding, so OK is refused until the user
            // clicks a row.
            for (int i1 = 0; i1 < this.dgvList.RowCount; i1++)
            {
                dgvList.Rows[i1].Selected = false;
            }

            dgvList.Update();
            base.ShowLoad();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.dgvList.SelectedRows.Count == 0)
            {
                MsgBox.ShowInformation("请选择从事业务类型!");
                return;
            }
            // The caller reads the choice from csywlx, which was set by the last row click.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void dgvList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            // Cell 1 is the column bound to the csywlx data column, which holds the business type
            // text.
            this.csywlx = this.dgvList.Rows[e.RowIndex].Cells[1].Value.ToString();
            // The field is updated regardless; the project copy is written only when both the
            // context and the project exist.
            if (this.TBContext != null && this.TBContext.ProjectFileInfo.CurrentProject != null)
            {
                this.TBContext.ProjectFileInfo.CurrentProject.csywlx = this.csywlx;
            }
        }
        #region Windows 窗体设计器生成的代码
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
        /// <summary>
        /// Column2 shows the xh number at width 60 and Column1 fills the rest with the type. OK is
        /// the AcceptButton, and Cancel closes the form with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new global::System.Windows.Forms.DataGridViewCellStyle();
            this.btnOK = new global::System.Windows.Forms.Button();
            this.btnCancel = new global::System.Windows.Forms.Button();
            this.dgvList = new global::Alvorio.CtlSkin.EpDataGridView();
            this.Column2 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mainPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.dgvList);
            this.mainPanel.Controls.Add(this.btnCancel);
            this.mainPanel.Controls.Add(this.btnOK);
            this.mainPanel.Size = new global::System.Drawing.Size(356, 225);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(134)))), ((int)(((byte)(219)))));
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Location = new global::System.Drawing.Point(83, 185);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new global::System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new global::System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(134)))), ((int)(((byte)(219)))));
            this.btnCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new global::System.Drawing.Point(201, 185);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new global::System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle4.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(246)))), ((int)(((byte)(253)))));
            this.dgvList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvList.BackgroundColor = global::System.Drawing.SystemColors.ButtonHighlight;
            this.dgvList.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvList.ColumnFont = null;
            this.dgvList.ColumnHeadersBorderStyle = global::System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle5.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(246)))), ((int)(((byte)(239)))));
            dataGridViewCellStyle5.Font = new global::System.Drawing.Font("宋体", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvList.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column1});
            this.dgvList.ColumnSelectForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = global::System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new global::System.Drawing.Font("宋体", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = global::System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionBackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(188)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle6.SelectionForeColor = global::System.Drawing.Color.White;
            dataGridViewCellStyle6.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.dgvList.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvList.EnableHeadersVisualStyles = false;
            this.dgvList.GridColor = global::System.Drawing.SystemColors.GradientActiveCaption;
            this.dgvList.HeadFont = new global::System.Drawing.Font("宋体", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvList.HeadSelectForeColor = global::System.Drawing.SystemColors.HighlightText;
            this.dgvList.Location = new global::System.Drawing.Point(3, 4);
            this.dgvList.MultiSelect = false;
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersBorderStyle = global::System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowHeadersWidthSizeMode = global::System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle7.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            this.dgvList.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new global::System.Drawing.Size(350, 165);
            this.dgvList.TabIndex = 2;
            this.dgvList.TitleBack = null;
            this.dgvList.TitleBackColorBegin = global::System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(138)))), ((int)(((byte)(153)))));
            this.dgvList.TitleBackColorEnd = global::System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(138)))), ((int)(((byte)(153)))));
            this.dgvList.CellClick += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellClick);
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "xh";
            this.Column2.HeaderText = "序号";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 60;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.DataPropertyName = "csywlx";
            this.Column1.HeaderText = "从事业务类型";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // frmCSYWLX
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new global::System.Drawing.Size(364, 258);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCSYWLX";
            this.ShowInTaskbar = false;
            this.Text = "从事事务类型";
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.mainPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private global::System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.Button btnCancel;
        private global::System.Windows.Forms.Button btnOK;
        private global::Alvorio.CtlSkin.EpDataGridView dgvList;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column1;
    }
}
