/*
 * Runs an external tool embedded inside this form. ShowLoad finds a URL for the current module,
 * and StartProcess launches Main_Tool.exe from the application's startup folder through
 * ExeToWinform, which hosts it in panContent. The URL is the module's ApplicationUrl, or else one
 * taken from the prefecture application list. OnPrepareClose stops the hosted process before the
 * base close logic runs.
 */
using TorveRex.Bizlogic.Support; 
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TorveRex.Bizlogic.Entities;

namespace TorveRex.Pro.ProForm
{
    /// <summary>
    /// 父窗体（总窗体）
    /// </summary>
    public class BaoHanForm : BaseForm
    { 
        /// <summary>
        /// 打开外部exe程序操作
        /// </summary>
        TorveRex.Bizlogic.Support.ExeToWinform exeToWinform;
        private System.ComponentModel.IContainer components = null;
        private DSkin.Controls.ControlHost controlHost;
        private DSkin.Controls.DSkinPanel panContent;

        public BaoHanForm()
        {
            InitializeComponent();
        }

        public override void ShowLoad()
        {
            // If no URL is found, an empty string is still passed on to StartProcess.
            string strUrl = "";
            if (!string.IsNullOrEmpty(this.moduleItem.ApplicationUrl))
            {
                strUrl = this.moduleItem.ApplicationUrl;
            }
            else
            {
                // Applications are matched by applicationno against RelateCode. If more than one
                // matches, the list is narrowed by type. For example, with two matches of types A
                // and B and a module type of B, B's URL is used. If narrowing leaves none, the URL
                // stays empty.
                List<PrefectureApplication> listApp = TBContext.PrefectureInfo.applicationlist.Where(a => a.applicationno == this.moduleItem.RelateCode).ToList();
                if (listApp.Count > 1)
                {
                    listApp = listApp.Where(a => a.applicationtype == this.moduleItem.ModuleType).ToList();
                }
                if (listApp.Count > 0)
                {
                    strUrl = listApp[0].applicationurl;
                }
            }
            StartProcess(strUrl);
        }

        private void StartProcess(string url)
        { 
            string path = Application.StartupPath + "\\Main_Tool.exe";
            // The launcher is bound to panContent and kept in a field so that OnPrepareClose can
            // stop it later.
            this.exeToWinform = new TorveRex.Bizlogic.Support.ExeToWinform(this.panContent);
            this.exeToWinform.Start(path, url);
        }
         
        public override void ControlDispose()
        {
            // controlHost contains panContent, so disposing it also disposes the panel that hosts
            // the process.
            this.controlHost.Dispose();
        }

        public override bool OnPrepareClose()
        { 
            // The field is null if ShowLoad never ran, and then there is no process to stop.
            if (this.exeToWinform != null)
            {
                this.exeToWinform.Stop();
            } 
            return base.OnPrepareClose(); 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaoHanForm));
            this.controlHost = new DSkin.Controls.ControlHost();
            this.panContent = new DSkin.Controls.DSkinPanel();
            this.mainPanel.SuspendLayout();
            this.controlHost.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(1341, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.controlHost);
            this.mainPanel.Size = new System.Drawing.Size(1341, 728);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // controlHost
            // 
            this.controlHost.BackColor = System.Drawing.Color.White;
            this.controlHost.Controls.Add(this.panContent);
            this.controlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost.Location = new System.Drawing.Point(0, 0);
            this.controlHost.Name = "controlHost";
            this.controlHost.Size = new System.Drawing.Size(1341, 728);
            this.controlHost.TabIndex = 0;
            this.controlHost.Text = "controlHost1";
            this.controlHost.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // panContent
            // 
            this.panContent.BackColor = System.Drawing.Color.Transparent;
            this.panContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panContent.Location = new System.Drawing.Point(0, 0);
            this.panContent.Name = "panContent";
            this.panContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("panContent.RightBottom")));
            this.panContent.Size = new System.Drawing.Size(1341, 728);
            this.panContent.TabIndex = 0;
            this.panContent.Text = "dSkinPanel1";
            // 
            // BaoHanForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1341, 776);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "BaoHanForm";
            this.ShowMaxButton = false;
            this.Text = "BaoHanForm";
            this.mainPanel.ResumeLayout(false);
            this.controlHost.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
