// Own code written for the build: the prompt the T7 home desk (080 HomeDeskCtlT7.LoadAddEconMakeTips) shows when
// the companion cost software is installed. Written from that caller and from JJB.GetIniValue,
// which reads the answer back from ZJTBConfig.ini ([ZJTBConfigInfo] IsNotShowTips, IsAddZJModule).
using DSkin.Controls;
using TorveRex.Bizlogic.Profile;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    /// <summary>
    /// Asks whether the installed software is added to the application list. OK adds it; with
    /// "不再提示" ticked the answer is kept and the prompt is not shown again.
    /// </summary>
    public class ZJMessageForm : BaseForm
    {
        private System.ComponentModel.IContainer components;

        private DSkinLabel lblMessage;

        private DSkinCheckBox chkNotShow;

        private DSkinButton btnOK;

        private DSkinButton btnCancel;

        public ZJMessageForm(string softName)
        {
            InitializeComponent();
            lblMessage.Text = "检测到您已安装" + softName + "，是否将其添加到应用列表？";
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            SaveAnswer("1");
            DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            SaveAnswer("0");
            DialogResult = DialogResult.Cancel;
        }

        private void SaveAnswer(string addModule)
        {
            if (!chkNotShow.Checked)
            {
                return;
            }
            Ini ini = new Ini(Application.StartupPath + "\\ZJTBConfig.ini");
            ini.SetValue("ZJTBConfigInfo", "IsNotShowTips", "1");
            ini.SetValue("ZJTBConfigInfo", "IsAddZJModule", addModule);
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
            this.lblMessage = new DSkinLabel();
            this.chkNotShow = new DSkinCheckBox();
            this.btnOK = new DSkinButton();
            this.btnCancel = new DSkinButton();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            this.panTop.Size = new Size(420, 48);
            this.mainPanel.Controls.Add(this.lblMessage);
            this.mainPanel.Controls.Add(this.chkNotShow);
            this.mainPanel.Controls.Add(this.btnOK);
            this.mainPanel.Controls.Add(this.btnCancel);
            this.mainPanel.Size = new Size(420, 170);
            this.lblMessage.AutoSize = false;
            this.lblMessage.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblMessage.Location = new Point(30, 25);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(360, 60);
            this.chkNotShow.Location = new Point(30, 120);
            this.chkNotShow.Name = "chkNotShow";
            this.chkNotShow.Size = new Size(100, 24);
            this.chkNotShow.Text = "不再提示";
            this.btnOK.Location = new Point(210, 115);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 32);
            this.btnOK.Text = "添加";
            this.btnOK.Click += new EventHandler(this.BtnOK_Click);
            this.btnCancel.Location = new Point(310, 115);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 32);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
            this.ClientSize = new Size(420, 218);
            this.Name = "ZJMessageForm";
            this.ShowMinButton = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "提示";
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
