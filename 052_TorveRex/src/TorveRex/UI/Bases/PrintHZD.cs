// TorveRex.UI.GenBiaoShu: PrintHZD, the upload receipt (回执单) that 022's upload
// log prints. Written from that caller: it shows the receipt's HTML and prints it.
using System;
using System.Windows.Forms;

namespace TorveRex.UI.GenBiaoShu
{
    public class PrintHZD : Form
    {
        /// <summary>The receipt as HTML.</summary>
        public string HTML { get; set; }
        protected WebBrowser webBrowser1;
        protected Button btnPrint;

        public PrintHZD()
        {
            Text = "打印回执";
            Width = 800;
            Height = 600;
            StartPosition = FormStartPosition.CenterParent;
            webBrowser1 = new WebBrowser { Name = "webBrowser1", Dock = DockStyle.Fill };
            btnPrint = new Button { Name = "btnPrint", Text = "打印", Dock = DockStyle.Bottom };
            btnPrint.Click += (s, e) => webBrowser1.ShowPrintDialog();
            Controls.Add(webBrowser1);
            Controls.Add(btnPrint);
            Load += (s, e) => webBrowser1.DocumentText = HTML ?? "";
        }
    }
}
