/*
 * Displays the markup assigned to HTML in a CefSharp browser hosted inside controlHost. Loading
 * the form calls InitChromViewer, which initializes CEF, builds a browser, loads the markup and
 * hands the browser to AddChromiumWebBrowser, which places it on the UI thread.
 */
using CefSharp;
using CefSharp.WinForms;
using TorveRex.Bizlogic;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TorveRex.UI.GenBiaoShu
{
    /// <summary>
    /// 电子保函
    /// </summary>
    public partial class WebElecGuaran : TorveRex.BaseForm
    {
        public WebElecGuaran()
        {
            InitializeComponent();
        }

       public string HTML { get; set; }

        #region 事件

        private void PrintHZD_Load(object sender, EventArgs e)
        {
            InitChromViewer();
        }

        #endregion

        #region 私有方法

        public void InitChromViewer()
        {
            ComFunction.InitializeCef();
            // HTML must be assigned before the form loads, because a null value makes GetBytes
            // throw.
            Stream stream2 = new MemoryStream(Encoding.Default.GetBytes(HTML));
            stream2.Position = 0;
            webbrowser = new ChromiumWebBrowser("");
            webbrowser.LoadHtml(HTML, false);
            this.controlHost.Controls.Clear();
            AddChromiumWebBrowser();
        }

        private void AddChromiumWebBrowser()
        {
            if (this.InvokeRequired)
            {
                // Re-enters itself on the UI thread, because child controls can only be added on
                // the thread that owns controlHost.
                this.Invoke(new MethodInvoker(() => AddChromiumWebBrowser()));
            }
            else
            {
                if (webbrowser != null && !webbrowser.IsDisposed)
                {
                    webbrowser.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.controlHost.Controls.Add(webbrowser);//添加内容
                }
            }
        }
        #endregion


        /// <summary>
        /// 关闭事件
        /// </summary>
        public override void ControlDispose()
        {
            this.controlHost.Dispose();
        }
    }
}
