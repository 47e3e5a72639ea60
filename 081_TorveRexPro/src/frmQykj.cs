/*
 * Opens a maximised window that shows the local help page Help\qykj.html in an embedded browser
 * filling mainPanel. The designer layout gives an 800 x 450 client area, split into a 48-pixel top
 * bar and a 402-pixel main panel.
 */
using TorveRex.Bizlogic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using TorveRex.Bizlogic.Entity;

namespace TorveRex.Pro
{
    public class frmQykj : BaseForm
    {
        CtrBrowser browserSlt;
        public frmQykj()
        {
            // Layout runs first so the sizes for mainPanel are set before LoadUrl docks the
            // browser into it.
            InitializeComponent();
            LoadUrl();
        }

        /// <summary>
        /// Each call creates a new CtrBrowser and adds it to mainPanel, and browserSlt keeps only
        /// the latest.
        /// </summary>
        public void LoadUrl()
        {
            string url = System.Windows.Forms.Application.StartupPath + "\\Help\\qykj.html";
            browserSlt = new CtrBrowser(url);
            browserSlt.Dock = DockStyle.Fill;
            mainPanel.Controls.Add(browserSlt);
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new System.Drawing.Size(800, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Size = new System.Drawing.Size(800, 402);
            // 
            // frmQykj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "frmQykj";
            this.Text = "frmQykj";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
