/*
 * A Windows Forms dialog that shows which project leads are currently selected and stores them as
 * numbered extra project entries. On load it reads the selected rows from QyPMList and joins their
 * names and ID numbers into two read-only boxes. If no row is selected, it shows an error and
 * closes. OK rereads the same rows, replaces the stored entries and returns DialogResult.OK;
 * cancel just closes.
 */
using TorveRex.UI;
using AlvorioWinLib.Common;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.UI.FenreVik
{
    public class frmChooseQGCXMJL : BaseForm
    { 
        private IContainer components;

        private Label xmjl;

        private Button button2;

        private Button Btn_OK;

        private TextBox textxmjlid;

        private Label xmjlid;

        private TextBox textxmjl;

        private Label label3;

        private Label label1;

        public frmChooseQGCXMJL()
        {
            this.InitializeComponent();
        }

        private void Btn_OK_Click(object sender, EventArgs e)
        {
            DataView dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("select PMName,PMSFZH from QyPMList  where myType = 1 and IsNode=0 and IsChoose=true");
            // Clearing every key with either prefix before saving means no stale higher-numbered
            // entries remain: if three leads were saved before and two now, the old third pair is
            // removed.
            this.TBContext.ProjectFileInfo.ExecuteNonQuery("Delete From ProjectInforEx where KeyName like '全过程咨询项目负责人%' or KeyName like '全过程咨询项目负责人身份证号%' ");
            int num = 0;
            foreach (DataRowView rowView in dataView)
            {
                // Incrementing before use numbers the keys from 1, so two rows produce suffixes 1
                // and 2.
                num++;
                base.TBContext.ProjectFileInfo.SaveProjectExInfor("全过程咨询项目负责人" + num.ToString(), rowView["PMName"].ToString());
                base.TBContext.ProjectFileInfo.SaveProjectExInfor("全过程咨询项目负责人身份证号" + num.ToString(), rowView["PMSFZH"].ToString());
            }
            base.DialogResult = DialogResult.OK;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void frmChooseXMJL_Load(object sender, EventArgs e)
        {
            this.textxmjl.Text = "";
            this.textxmjlid.Text = "";
            DataView dataView = base.TBContext.ProjectFileInfo.ExecuteDataView("select PMName,PMSFZH from QyPMList  where IsNode=0 and myType=1 and IsChoose=true");
            // Close is called during Load; the loop below then finds no rows and adds nothing.
            if (dataView.Count == 0)
            {
                MsgBox.ShowError("全过程项目咨询负责人未挑选，请返回工程建设全过程咨询项目负责人简历表页面挑选！");
                this.Close();
            }
            foreach (DataRowView rowView in dataView)
            {
                // Each value gets a trailing separator, so rows A and B show as "A;B;".
                this.textxmjl.Text = this.textxmjl.Text + rowView["PMName"].ToString() + ";";
                this.textxmjlid.Text = this.textxmjlid.Text + rowView["PMSFZH"].ToString() + ";";
            }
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
        /// Wires the two button clicks and the Load handler; the texts are display-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.xmjl = new Label();
            this.textxmjl = new TextBox();
            this.textxmjlid = new TextBox();
            this.xmjlid = new Label();
            this.Btn_OK = new Button();
            this.button2 = new Button();
            this.label1 = new Label();
            this.label3 = new Label();
            this.mainPanel.SuspendLayout();
            base.SuspendLayout();
            this.mainPanel.Controls.Add(this.label3);
            this.mainPanel.Controls.Add(this.label1);
            this.mainPanel.Controls.Add(this.button2);
            this.mainPanel.Controls.Add(this.Btn_OK);
            this.mainPanel.Controls.Add(this.textxmjlid);
            this.mainPanel.Controls.Add(this.xmjlid);
            this.mainPanel.Controls.Add(this.textxmjl);
            this.mainPanel.Controls.Add(this.xmjl);
            this.mainPanel.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.mainPanel.Margin = new Padding(6);
            this.mainPanel.Size = new System.Drawing.Size(762, 340);
            this.xmjl.AutoSize = true;
            this.xmjl.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.xmjl.ForeColor = Color.Black;
            this.xmjl.Location = new Point(87, 123);
            this.xmjl.Margin = new Padding(4, 0, 4, 0);
            this.xmjl.Name = "xmjl";
            this.xmjl.Size = new System.Drawing.Size(174, 20);
            this.xmjl.TabIndex = 0;
            this.xmjl.Text = "全过程咨询项目负责人：";
            this.textxmjl.Location = new Point(269, 120);
            this.textxmjl.Margin = new Padding(4);
            this.textxmjl.Name = "textxmjl";
            this.textxmjl.ReadOnly = true;
            this.textxmjl.Size = new System.Drawing.Size(437, 27);
            this.textxmjl.TabIndex = 2;
            this.textxmjlid.Location = new Point(269, 174);
            this.textxmjlid.Margin = new Padding(4);
            this.textxmjlid.Name = "textxmjlid";
            this.textxmjlid.ReadOnly = true;
            this.textxmjlid.Size = new System.Drawing.Size(437, 27);
            this.textxmjlid.TabIndex = 5;
            this.xmjlid.AutoSize = true;
            this.xmjlid.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.xmjlid.ForeColor = Color.Black;
            this.xmjlid.Location = new Point(27, 181);
            this.xmjlid.Margin = new Padding(4, 0, 4, 0);
            this.xmjlid.Name = "xmjlid";
            this.xmjlid.Size = new System.Drawing.Size(234, 20);
            this.xmjlid.TabIndex = 4;
            this.xmjlid.Text = "全过程咨询项目负责人身份证号：";
            this.Btn_OK.BackColor = Color.CornflowerBlue;
            this.Btn_OK.FlatStyle = FlatStyle.Flat;
            this.Btn_OK.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.Btn_OK.Location = new Point(222, 234);
            this.Btn_OK.Margin = new Padding(4);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(130, 46);
            this.Btn_OK.TabIndex = 8;
            this.Btn_OK.Text = "确  定";
            this.Btn_OK.UseVisualStyleBackColor = false;
            this.Btn_OK.Click += new EventHandler(Btn_OK_Click);
            this.button2.BackColor = Color.CornflowerBlue;
            this.button2.FlatStyle = FlatStyle.Flat;
            this.button2.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.button2.Location = new Point(504, 234);
            this.button2.Margin = new Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(129, 46);
            this.button2.TabIndex = 9;
            this.button2.Text = "取 消";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new EventHandler(button2_Click);
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(46, 28);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(609, 20);
            this.label1.TabIndex = 10;
            this.label1.Text = "您本次投标拟投入的全过程咨询项目负责人如下，如有问题请返回工程建设全过程咨询项目";
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label3.ForeColor = Color.Red;
            this.label3.Location = new Point(46, 69);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(204, 20);
            this.label3.TabIndex = 11;
            this.label3.Text = "负责人简历表历表重新挑选。";
            base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(770, 373);
            base.Margin = new Padding(6);
            base.Name = "frmChooseQGCXMJL";
            this.Text = "项目经理及安全员确认";
            base.Load += new EventHandler(frmChooseXMJL_Load);
            base.Controls.SetChildIndex(this.mainPanel, 0);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
