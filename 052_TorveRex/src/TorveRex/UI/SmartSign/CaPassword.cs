/*
 * Modal dialog that asks for a CA Key PIN and stores it in the public caPwd field. When shown
 * modally, it closes with OK only after PopplerPDFSignHelper.CheckUserPin accepts the PIN. Empty
 * input or a rejected PIN shows a message and keeps the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Forms;
using TorveRex.Bizlogic.Helper;

namespace TorveRex.UI.SmartSign
{
    public class CaPassword : BaseForm
    {
        public CaPassword()
        {
            InitializeComponent();
            this.ShowMaxButton = false;
        }
        /// <summary>
        /// Holds the last text entered, even a rejected PIN, so it is a checked PIN only when the
        /// dialog returned OK.
        /// </summary>
        public string caPwd;

        private System.ComponentModel.IContainer components;
        private TalreNex.Controls.BlueButton btnOk;
        private TalreNex.Controls.NormalTextBox txtPwd;

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.caPwd = txtPwd.Text.ToString();
            if (caPwd == null || String.IsNullOrEmpty(caPwd))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请输入CA Key PIN");
                return;
            }
            if (PopplerPDFSignHelper.CheckUserPin(caPwd))
            {
                // btnOk's own DialogResult is None, so only this assignment closes the dialog.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                AlvorioWinLib.Common.MsgBox.ShowError("PIN输入错误!");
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CaPassword));
            this.btnOk = new TalreNex.Controls.BlueButton();
            this.txtPwd = new TalreNex.Controls.NormalTextBox();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
            this.panTop.Size = new Size(471, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.btnOk);
            this.mainPanel.Controls.Add(this.txtPwd);
            this.mainPanel.Size = new Size(471, 143);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // btnOk
            // 
            this.btnOk.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnOk.ButtonBorderWidth = 1;
            this.btnOk.Cursor = Cursors.Hand;
            this.btnOk.DialogResult = DialogResult.None;
            this.btnOk.Font = new Font("Microsoft YaHei", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnOk.ForeColor = Color.White;
            this.btnOk.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnOk.HoverImage = null;
            this.btnOk.Location = new Point(204, 79);
            this.btnOk.Margin = new Padding(0);
            this.btnOk.Name = "btnOk";
            this.btnOk.NormalImage = null;
            this.btnOk.PressColor = Color.FromArgb(72, 128, 255);
            this.btnOk.PressedImage = null;
            this.btnOk.Radius = 4;
            this.btnOk.ShowButtonBorder = true;
            this.btnOk.Size = new Size(60, 32);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.TextAlign = ContentAlignment.MiddleCenter;
            this.btnOk.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnOk.TextPadding = 0;
            this.btnOk.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // txtPwd
            // 
            this.txtPwd.BackColor = Color.White;
            this.txtPwd.BitmapCache = false;
            this.txtPwd.Font = new Font("Microsoft YaHei", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtPwd.Location = new Point(118, 32);
            this.txtPwd.Margin = new Padding(0);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.RightBottom = ((Image)(resources.GetObject("txtPwd.RightBottom")));
            this.txtPwd.Size = new Size(235, 32);
            this.txtPwd.TabIndex = 2;
            this.txtPwd.ToolTip = "";
            this.txtPwd.WateText = "CA Key PIN";
            // 
            // CaPassword
            // 
            this.AllowDrop = false;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(471, 191);
            this.CloseBox.Size = new Size(45, 45);
            this.Name = "CaPassword";
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "CA Key PIN";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
