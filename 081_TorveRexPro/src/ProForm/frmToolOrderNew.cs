// Own code written for the build: the new tool-order window (080 frmHomeTab opens it for M_ToolOrderNew, "uses
// CEF as the default browser"; 061's lorvenia.frmToolOrderNew derives from it). Written from
// those callers and from frmToolOrder: the tool-fee order page (ToolOrderUrl) and the other
// orders page (OtherOrderUrl), each in a CEF browser; the page asks for the certificate data
// through JsEvents.DoCheckCaInfo, answered by sendInfo with caInfo.
using DSkin.Controls;
using CefSharp.WinForms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    public class frmToolOrderNew : BaseForm
    {
        private System.ComponentModel.IContainer components;

        private DSkinPanel pnlTabbar;

        private DSkinTabBar tabBarTool;

        private DSkinTabControl tcTool;

        public DSkinTabItem dSkinTabItem1;

        public DSkinTabItem dSkinTabItem2;

        public DSkinTabPage dSkinTabPage1;

        public DSkinTabPage dSkinTabPage2;

        /// <summary>
        /// Certificate data handed to the order page when it asks for it (sendInfo).
        /// </summary>
        protected string caInfo;

        /// <summary>
        /// Address of the other-orders page; read when the window loads.
        /// </summary>
        public string OtherOrderUrl { get; set; }

        /// <summary>
        /// Address of the tool-fee order page; read when the window loads.
        /// </summary>
        public string ToolOrderUrl { get; set; }

        public frmToolOrderNew()
        {
            InitializeComponent();
        }

        public override void ShowLoad()
        {
            InitOtherOrder();
            InitToolOrder();
        }

        /// <summary>
        /// The tool-fee order page; nothing is shown without ToolOrderUrl.
        /// </summary>
        protected void InitToolOrder()
        {
            if (string.IsNullOrEmpty(ToolOrderUrl))
            {
                return;
            }
            ChromiumWebBrowser browser = new ChromiumWebBrowser(ToolOrderUrl);
            browser.Dock = DockStyle.Fill;
            dSkinTabPage1.Controls.Add(browser);
        }

        /// <summary>
        /// The other-orders page; its tab is hidden without OtherOrderUrl.
        /// </summary>
        protected void InitOtherOrder()
        {
            if (string.IsNullOrEmpty(OtherOrderUrl))
            {
                tabBarTool.Items[1].Visible = false;
                return;
            }
            ChromiumWebBrowser browser = new ChromiumWebBrowser(OtherOrderUrl);
            browser.Dock = DockStyle.Fill;
            dSkinTabPage2.Controls.Add(browser);
        }

        /// <summary>
        /// Answers the order page's request for the certificate data.
        /// </summary>
        protected object sendInfo()
        {
            return caInfo;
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
            this.pnlTabbar = new DSkinPanel();
            this.tabBarTool = new DSkinTabBar();
            this.dSkinTabItem1 = new DSkinTabItem();
            this.dSkinTabItem2 = new DSkinTabItem();
            this.tcTool = new DSkinTabControl();
            this.dSkinTabPage1 = new DSkinTabPage();
            this.dSkinTabPage2 = new DSkinTabPage();
            this.mainPanel.SuspendLayout();
            this.pnlTabbar.SuspendLayout();
            this.tcTool.SuspendLayout();
            this.SuspendLayout();
            this.panTop.Size = new Size(1112, 48);
            this.mainPanel.Controls.Add(this.tcTool);
            this.mainPanel.Controls.Add(this.pnlTabbar);
            this.mainPanel.Size = new Size(1112, 542);
            this.pnlTabbar.BackColor = Color.White;
            this.pnlTabbar.Controls.Add(this.tabBarTool);
            this.pnlTabbar.Dock = DockStyle.Top;
            this.pnlTabbar.Name = "pnlTabbar";
            this.pnlTabbar.Size = new Size(1112, 44);
            this.tabBarTool.Dock = DockStyle.Left;
            this.tabBarTool.EnabledLayoutContent = true;
            this.tabBarTool.Items.AddRange(new DSkin.DirectUI.DuiBaseControl[] { this.dSkinTabItem1, this.dSkinTabItem2 });
            this.tabBarTool.Name = "tabBarTool";
            this.tabBarTool.Orientation = Orientation.Horizontal;
            this.tabBarTool.Size = new Size(680, 44);
            this.tabBarTool.TabControl = this.tcTool;
            this.dSkinTabItem1.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 134);
            this.dSkinTabItem1.Location = new Point(0, 0);
            this.dSkinTabItem1.Name = "dSkinTabItem1";
            this.dSkinTabItem1.Size = new Size(100, 50);
            this.dSkinTabItem1.Text = "工具费订单";
            this.dSkinTabItem1.TextAlign = ContentAlignment.MiddleCenter;
            this.dSkinTabItem2.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 134);
            this.dSkinTabItem2.Location = new Point(100, 0);
            this.dSkinTabItem2.Name = "dSkinTabItem2";
            this.dSkinTabItem2.Size = new Size(100, 50);
            this.dSkinTabItem2.Text = "其他订单";
            this.dSkinTabItem2.TextAlign = ContentAlignment.MiddleCenter;
            this.tcTool.Controls.Add(this.dSkinTabPage1);
            this.tcTool.Controls.Add(this.dSkinTabPage2);
            this.tcTool.Dock = DockStyle.Fill;
            this.tcTool.ItemSize = new Size(100, 2);
            this.tcTool.Name = "tcTool";
            this.tcTool.SizeMode = TabSizeMode.Fixed;
            this.dSkinTabPage1.BackColor = Color.White;
            this.dSkinTabPage1.Name = "dSkinTabPage1";
            this.dSkinTabPage2.BackColor = Color.White;
            this.dSkinTabPage2.Name = "dSkinTabPage2";
            this.ClientSize = new Size(1112, 590);
            this.Name = "frmToolOrderNew";
            this.Text = "订单";
            this.mainPanel.ResumeLayout(false);
            this.pnlTabbar.ResumeLayout(false);
            this.tcTool.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
