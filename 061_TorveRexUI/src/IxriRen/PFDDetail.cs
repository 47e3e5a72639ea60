/*
 * Shows a read-only grid of scoring points taken from an XML file. InitData loads the file at the
 * given path and reads the JSON text held in the /root/IntelligentElements node. It deserializes
 * that text into PfdJson rows and binds them to the grid, whose designer-built columns each pick
 * one field by DataPropertyName. Any failure along the way is logged and leaves the grid as it
 * was.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using static TorveRex.UI.IxriRen.PFDDetail;

namespace TorveRex.UI.IxriRen
{
    public class PFDDetail : UserControl
    {
        /// <summary>
        /// One row of the JSON array; Newtonsoft maps each JSON key onto the property of the same
        /// name.
        /// </summary>
        public class PfdJson
        {
            public string PFDName { get; set; }
            public string Xh { get; set; }
            public string PSType { get; set; }
            public string psbz { get; set; }
            public string keyPrompts { get; set; }
            public string requirementDetails { get; set; }
            public string bidDocuments { get; set; }
            public string tenderRequirements { get; set; }
            public string relatedNodes { get; set; }
            public string bidResponse { get; set; }
            public string bidResponseMode { get; set; }
        }

        private System.ComponentModel.IContainer components = null;
        protected TalreNex.Controls.NormalDataGridView cbpslist;
        private System.Windows.Forms.DataGridViewTextBoxColumn 序号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 评分点;
        private System.Windows.Forms.DataGridViewTextBoxColumn 关联节点;
        private System.Windows.Forms.DataGridViewTextBoxColumn 评审标准;
        private System.Windows.Forms.DataGridViewTextBoxColumn 要求详解;
        /// <summary>
        /// Hidden image column with no DataPropertyName, so binding never fills it.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn Column1;

        public PFDDetail()
        {
            InitializeComponent();


        }

        public void InitData(string pfdXml)
        {
            try
            {
                XmlDocument xd = new XmlDocument();
                // Load treats the argument as a file path or URI, not as XML text.
                xd.Load(pfdXml);


                // If the node is missing, SelectSingleNode returns null and the InnerText access
                // throws, which ends up in the catch below.
                var s = JsonConvert.DeserializeObject<List<PfdJson>>(xd.SelectSingleNode("/root/IntelligentElements").InnerText);



                // This must be set before DataSource, otherwise the grid would add a column for
                // every PfdJson property, such as keyPrompts or bidDocuments.
                cbpslist.AutoGenerateColumns = false;
                cbpslist.DataSource = s;

            }
            catch (Exception ex)
            {
                Bizlogic.Golobal.Log.Error("PFDDetail-Error",ex);
            }
            
        }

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cbpslist = new TalreNex.Controls.NormalDataGridView();
            this.序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.评分点 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.关联节点 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.评审标准 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.要求详解 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.cbpslist)).BeginInit();
            this.SuspendLayout();
            // 
            // cbpslist
            // 
            this.cbpslist.AllowUserToAddRows = false;
            this.cbpslist.AllowUserToDeleteRows = false;
            this.cbpslist.AlternatingCellBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.cbpslist.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.cbpslist.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.cbpslist.BackgroundColor = System.Drawing.Color.White;
            this.cbpslist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cbpslist.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.cbpslist.ColumnFont = null;
            this.cbpslist.ColumnForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.cbpslist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(247, 246, 239);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.cbpslist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.cbpslist.ColumnHeadersHeight = 40;
            this.cbpslist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.cbpslist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.序号,
            this.评分点,
            this.关联节点,
            this.评审标准,
            this.要求详解,
            this.Column1});
            this.cbpslist.ColumnSelectBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            this.cbpslist.ColumnSelectForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.cbpslist.DefaultCellStyle = dataGridViewCellStyle3;
            this.cbpslist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbpslist.EnableHeadersVisualStyles = false;
            this.cbpslist.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbpslist.GridColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.cbpslist.HeadFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbpslist.HeadForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.cbpslist.HeadSelectBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.cbpslist.HeadSelectForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.cbpslist.LineNumber = false;
            this.cbpslist.LineNumberForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.cbpslist.Location = new System.Drawing.Point(0, 0);
            this.cbpslist.Margin = new System.Windows.Forms.Padding(0);
            this.cbpslist.MouseCellBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.cbpslist.Name = "cbpslist";
            this.cbpslist.ReadOnly = true;
            this.cbpslist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.cbpslist.RowHeadersVisible = false;
            this.cbpslist.RowHeadersWidth = 50;
            this.cbpslist.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.cbpslist.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.cbpslist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cbpslist.Size = new System.Drawing.Size(797, 678);
            this.cbpslist.SkinGridColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.cbpslist.TabIndex = 4;
            this.cbpslist.TitleBack = null;
            this.cbpslist.TitleBackColorBegin = System.Drawing.Color.FromArgb(250, 250, 250);
            this.cbpslist.TitleBackColorEnd = System.Drawing.Color.FromArgb(250, 250, 250);
            // 
            // 序号
            // 
            this.序号.DataPropertyName = "XH";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.序号.DefaultCellStyle = dataGridViewCellStyle5;
            this.序号.HeaderText = "序号";
            this.序号.MinimumWidth = 10;
            this.序号.Name = "序号";
            this.序号.ReadOnly = true;
            this.序号.Width = 60;
            // 
            // 评分点
            // 
            this.评分点.DataPropertyName = "PFDName";
            this.评分点.HeaderText = "评分点";
            this.评分点.MinimumWidth = 10;
            this.评分点.Name = "评分点";
            this.评分点.ReadOnly = true;
            this.评分点.Width = 200;
            // 
            // 关联节点
            // 
            this.关联节点.DataPropertyName = "relatedNodes";
            this.关联节点.HeaderText = "关联节点";
            this.关联节点.MinimumWidth = 10;
            this.关联节点.Name = "关联节点";
            this.关联节点.ReadOnly = true;
            this.关联节点.Width = 200;
            // 
            // 评审标准
            // 
            this.评审标准.DataPropertyName = "psbz";
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.评审标准.DefaultCellStyle = dataGridViewCellStyle6;
            this.评审标准.HeaderText = "评审标准";
            this.评审标准.MinimumWidth = 10;
            this.评审标准.Name = "评审标准";
            this.评审标准.ReadOnly = true;
            this.评审标准.Width = 200;
            // 
            // 要求详解
            // 
            this.要求详解.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.要求详解.DataPropertyName = "requirementDetails";
            this.要求详解.HeaderText = "要求详解";
            this.要求详解.MinimumWidth = 10;
            this.要求详解.Name = "要求详解";
            this.要求详解.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "查看";
            this.Column1.MinimumWidth = 10;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Visible = false;
            this.Column1.Width = 50;
            // 
            // PFDDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbpslist);
            this.Name = "PFDDetail";
            this.Size = new System.Drawing.Size(797, 678);
            ((System.ComponentModel.ISupportInitialize)(this.cbpslist)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
