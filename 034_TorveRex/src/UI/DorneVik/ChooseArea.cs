/*
 * Modal dialog that asks the user to pick one region from a fixed list of eleven cities and hands
 * back that region's code. The caller reads DQInfo after the dialog closes with OK; on Cancel,
 * DQInfo stays an empty string.
 */
using Alvorio.Controls;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.UI.DorneVik
{
    public class ChooseArea : TorveRex.BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxArea;
        private Alvorio.Controls.EpButton btnOK;
        private Alvorio.Controls.EpButton btnCancel;

        /// <summary>
        /// 地区信息
        /// </summary>
        public string DQInfo = "";

        public ChooseArea()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 确定点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Each combo item is a DictionaryEntry holding a display name and a code, so Value
            // yields the code, for example "DQNanChang" for the first entry.
            DQInfo  = ((DictionaryEntry)cbxArea.SelectedItem).Value.ToString();
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ChooseArea_Load(object sender, EventArgs e)
        {
            // The order of these entries decides the default choice, because index 0 is selected
            // on load.
            cbxArea.Items.Add(new DictionaryEntry("南昌", "DQNanChang"));
            cbxArea.Items.Add(new DictionaryEntry("景德镇", "DQJingDeZhen"));
            cbxArea.Items.Add(new DictionaryEntry("萍乡", "DQPingXiang"));
            cbxArea.Items.Add(new DictionaryEntry("九江", "DQJiuJiang"));
            cbxArea.Items.Add(new DictionaryEntry("新余", "DQXinYu"));
            cbxArea.Items.Add(new DictionaryEntry("鹰潭", "DQYingTan"));
            cbxArea.Items.Add(new DictionaryEntry("赣州", "DQGanZhou"));
            cbxArea.Items.Add(new DictionaryEntry("吉安", "DQJiAn"));
            cbxArea.Items.Add(new DictionaryEntry("宜春", "DQYiChun"));
            cbxArea.Items.Add(new DictionaryEntry("抚州", "DQFuZhou"));
            cbxArea.Items.Add(new DictionaryEntry("上饶", "DQShangRao"));


            cbxArea.DisplayMember = "key";
            cbxArea.ValueMember = "value";
            // Selecting index 0 means SelectedItem is never null when OK is pressed. Together with
            // the DropDownList style, this keeps the cast in btnOK_Click valid.
            cbxArea.SelectedIndex = 0;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // DQInfo is not touched here, so a cancelled dialog leaves it at its initial empty
            // string.
            DialogResult = DialogResult.Cancel;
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
            this.label1 = new System.Windows.Forms.Label();
            this.cbxArea = new System.Windows.Forms.ComboBox();
            this.btnOK = new Alvorio.Controls.EpButton();
            this.btnCancel = new Alvorio.Controls.EpButton();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.label1);
            this.mainPanel.Controls.Add(this.btnCancel);
            this.mainPanel.Controls.Add(this.cbxArea);
            this.mainPanel.Controls.Add(this.btnOK);
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Size = new System.Drawing.Size(364, 245);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请选择地区：";
            // 
            // cbxArea
            // 
            this.cbxArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxArea.FormattingEnabled = true;
            this.cbxArea.Location = new System.Drawing.Point(18, 54);
            this.cbxArea.Name = "cbxArea";
            this.cbxArea.Size = new System.Drawing.Size(121, 20);
            this.cbxArea.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(18, 135);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(144, 135);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ChooseArea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(364, 245);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseArea";
            this.Text = "选择地区";
            this.Load += new System.EventHandler(this.ChooseArea_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
