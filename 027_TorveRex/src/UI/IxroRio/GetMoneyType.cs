/*
 * A small dialog that offers a fixed drop-down list of currency names with the first one
 * preselected. Clicking the button copies the chosen item's text into MoneyType and closes the
 * form, so the caller reads MoneyType after the dialog returns; closing it any other way leaves
 * MoneyType null.
 */
using TorveRex.UI.Common;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.UI.IxroRio
{
    public class GetMoneyType : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private Label labMoneyType;
        private ComboBox cobMoneyType;
        private Label lab1;
        private Alvorio.CtlSkin.EpButton btnOK;

        public string MoneyType { get; set; }

        public GetMoneyType()
        {
            InitializeComponent();

            // Preselecting index 0 keeps SelectedItem non-null when the button is clicked, and the
            // DropDownList style stops typed text, so MoneyType is always one of the listed items.
            this.cobMoneyType.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.MoneyType = this.cobMoneyType.SelectedItem.ToString();
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cobMoneyType = new ComboBox();
            this.labMoneyType = new Label();
            this.lab1 = new Label();
            this.btnOK = new Alvorio.CtlSkin.EpButton(this.components);
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.btnOK);
            this.mainPanel.Controls.Add(this.lab1);
            this.mainPanel.Controls.Add(this.labMoneyType);
            this.mainPanel.Controls.Add(this.cobMoneyType);
            // 
            // cobMoneyType
            // 
            this.cobMoneyType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cobMoneyType.Font = new Font("微软雅黑", 10F);
            this.cobMoneyType.FormattingEnabled = true;
            this.cobMoneyType.Items.AddRange(new object[] {
            "元",
            "英镑",
            "欧元",
            "美元",
            "比索",
            "新加坡元",
            "港币",
            "日元",
            "加拿大元",
            "法郎"});
            this.cobMoneyType.Location = new Point(112, 90);
            this.cobMoneyType.Name = "cobMoneyType";
            this.cobMoneyType.Size = new Size(121, 27);
            this.cobMoneyType.TabIndex = 0;
            // 
            // labMoneyType
            // 
            this.labMoneyType.AutoSize = true;
            this.labMoneyType.Font = new Font("微软雅黑", 11F);
            this.labMoneyType.ForeColor = Color.Black;
            this.labMoneyType.Location = new Point(37, 92);
            this.labMoneyType.Name = "labMoneyType";
            this.labMoneyType.Size = new Size(54, 20);
            this.labMoneyType.TabIndex = 1;
            this.labMoneyType.Text = "币种：";
            // 
            // lab1
            // 
            this.lab1.AutoSize = true;
            this.lab1.Font = new Font("微软雅黑", 12F);
            this.lab1.ForeColor = Color.Black;
            this.lab1.Location = new Point(56, 45);
            this.lab1.Name = "lab1";
            this.lab1.Size = new Size(154, 21);
            this.lab1.TabIndex = 2;
            this.lab1.Text = "请选择本次投标币种";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = Color.FromArgb(102, 149, 223);
            this.btnOK.BaseColor = Color.FromArgb(102, 149, 223);
            this.btnOK.BorderColor = Color.Transparent;
            this.btnOK.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnOK.DialogResult = DialogResult.Cancel;
            this.btnOK.DownBack = null;
            this.btnOK.DownBaseColor = Color.FromArgb(240, 153, 75);
            this.btnOK.FadeGlow = false;
            this.btnOK.FlatStyle = FlatStyle.Flat;
            this.btnOK.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = Color.White;
            this.btnOK.IsDrawBorder = false;
            this.btnOK.IsDrawGlass = false;
            this.btnOK.Location = new Point(89, 157);
            this.btnOK.MouseBack = null;
            this.btnOK.MouseBaseColor = Color.FromArgb(102, 149, 223);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormlBack = null;
            this.btnOK.Radius = 4;
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确认";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // GetMoneyType
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 273);
            this.Name = "GetMoneyType";
            this.Text = "GetMoneyType";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
