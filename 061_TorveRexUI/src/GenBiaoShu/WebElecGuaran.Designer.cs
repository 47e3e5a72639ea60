using System.Windows.Forms;

namespace TorveRex.UI.GenBiaoShu
{
    partial class WebElecGuaran
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebElecGuaran));
            this.controlHost = new DSkin.Controls.ControlHost();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new System.Drawing.Size(628, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.controlHost);
            this.mainPanel.Size = new System.Drawing.Size(628, 343);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // controlHost
            // 
            this.controlHost.BackColor = System.Drawing.Color.White;
            this.controlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost.Location = new System.Drawing.Point(0, 0);
            this.controlHost.Name = "controlHost";
            this.controlHost.Size = new System.Drawing.Size(628, 343);
            this.controlHost.TabIndex = 1;
            this.controlHost.Text = "controlHost1";
            this.controlHost.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // WebElecGuaran
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(628, 391);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.MinimizeBox = false;
            this.Name = "WebElecGuaran";
            this.Text = "电子保函系统";
            this.Load += new System.EventHandler(this.PrintHZD_Load);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.ControlHost controlHost;
        private CefSharp.WinForms.ChromiumWebBrowser webbrowser;
    }
}
