/*
 * Shows a notice page in an embedded Chromium browser. The caller sets NoticeUrl, and on Load a
 * browser for that address is created and docked to fill the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CefSharp.WinForms;

namespace TorveRex.Pro.ProForm
{
    public class frmBQNotice : BaseForm
    {
        /// <summary>
        /// Read only once, in the Load handler, so it must be set before the form loads; changing
        /// it later does not navigate the existing browser.
        /// </summary>
        public string NoticeUrl;
        private ChromiumWebBrowser _browser;
        private System.ComponentModel.IContainer components;

        public frmBQNotice()
        {
            InitializeComponent();
        }

        private void FrmBQNotice_Load(object sender, EventArgs e)
        {
            _browser = new ChromiumWebBrowser(NoticeUrl)
            {
                Dock = DockStyle.Fill
            };
            Controls.Add(_browser);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBQNotice));
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
            this.panTop.Size = new Size(833, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Size = new Size(833, 457);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = (Image)resources.GetObject("maxBox.BackgroundImage");
            // 
            // frmBQNotice
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(833, 505);
            this.CloseBox.Size = new Size(45, 45);
            this.Name = "frmBQNotice";
            this.ShowMinButton = false;
            this.Text = "通知公告";
            this.Load += new EventHandler(this.FrmBQNotice_Load);
            this.ResumeLayout(false);
        }
    }
}
