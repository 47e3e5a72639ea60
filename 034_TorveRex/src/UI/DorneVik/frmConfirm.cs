/*
 * Read-only dialog that shows key facts from a bid XML file so the user can confirm them: the
 * project name, the total bid price and the duration. XmlInfo packs label/value pairs into one
 * string, using '◇' between label and value and ending each pair with '◆'. RrefreshGrid unpacks
 * that string into one grid row per pair when the form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.UI.DorneVik
{
    public class frmConfirm : TorveRex.BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvList;
        private Alvorio.Controls.EpButton epbtnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn Title;
        private System.Windows.Forms.DataGridViewTextBoxColumn Content;

        private string xmlPath = "";

        public frmConfirm(string xmlPath)
        {
            InitializeComponent();
            this.xmlPath = xmlPath;
        }

        private void frmConfirm_Load(object sender, EventArgs e)
        {
            RrefreshGrid();
        }

        private void RrefreshGrid()
        {
            dgvList.Rows.Clear();
            string temp = XmlInfo();
            // The string ends with '◆', so Split returns an empty last element, which the loop
            // skips. For example, "A◇1◆B◇2◆" splits into three elements, and two rows are added.
            string[] rowInfoList = temp.Split('◆');

            for (int i = 0; i < rowInfoList.Length - 1; i++)
            {
                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr.CreateCells(dgvList);
                dgvr.Cells[0].Value = rowInfoList[i].Split('◇')[0];
                dgvr.Cells[1].Value = rowInfoList[i].Split('◇')[1];

                dgvList.Rows.Add(dgvr);
            }
        }

        private string XmlInfo()
        {
            string text = "";
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(xmlPath);
            // A missing 基本信息 node makes the cast yield null, and the GetAttribute call below then
            // throws. GetAttribute returns an empty string when the attribute itself is absent.
            XmlNode xn = xmlDoc.SelectSingleNode("/清单计价文件/工程描述/基本信息");
            XmlElement xe = (XmlElement)xn;
            text += "项目名称◇";
            text += xe.GetAttribute("项目名称").ToString() + "◆";
            XmlNode xiangMuChildNode = xn.FirstChild;
            // 一级节点中的第一个节点
            XmlElement newxe = (XmlElement)xiangMuChildNode;
            xn = xmlDoc.SelectSingleNode("/清单计价文件/工程描述/工程投标信息");
            text += "投标总价(元)◇";
            // The total price is the whole text content of the 工程投标信息 element. The duration comes
            // from its 投标工期 attribute, which must exist or Value throws.
            text += xn.InnerText + "◆";
            text += "工期(天)◇";
            text += xn.Attributes["投标工期"].Value + "◆"; 
            return text;
        }

        private void epbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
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
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.Title = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Content = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.epbtnClose = new Alvorio.Controls.EpButton();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.epbtnClose);
            this.mainPanel.Controls.Add(this.dgvList);
            this.mainPanel.Size = new System.Drawing.Size(373, 278);
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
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
            this.Title,
            this.Content});
            this.dgvList.Location = new System.Drawing.Point(12, 12);
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.Size = new System.Drawing.Size(349, 228);
            this.dgvList.TabIndex = 0;
            // 
            // Title
            // 
            this.Title.HeaderText = "名称";
            this.Title.Name = "Title";
            this.Title.ReadOnly = true;
            // 
            // Content
            // 
            this.Content.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Content.HeaderText = "内容";
            this.Content.Name = "Content";
            this.Content.ReadOnly = true;
            // 
            // epbtnClose
            // 
            this.epbtnClose.CenterColor = System.Drawing.Color.FromArgb(189, 211, 239);
            this.epbtnClose.CenterColor2 = System.Drawing.Color.FromArgb(255, 211, 90);
            this.epbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.epbtnClose.EndColor = System.Drawing.Color.FromArgb(231, 249, 255);
            this.epbtnClose.EndColor2 = System.Drawing.Color.FromArgb(255, 235, 215);
            this.epbtnClose.Location = new System.Drawing.Point(286, 246);
            this.epbtnClose.Name = "epbtnClose";
            this.epbtnClose.Size = new System.Drawing.Size(75, 23);
            this.epbtnClose.TabIndex = 1;
            this.epbtnClose.Text = "关闭";
            this.epbtnClose.UseVisualStyleBackColor = true;
            this.epbtnClose.Click += new System.EventHandler(this.epbtnClose_Click);
            // 
            // frmConfirm
            // 
            this.AcceptButton = this.epbtnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.epbtnClose;
            this.ClientSize = new System.Drawing.Size(373, 278);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfirm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "确认投标工程量清单信息";
            this.Load += new System.EventHandler(this.frmConfirm_Load);
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
