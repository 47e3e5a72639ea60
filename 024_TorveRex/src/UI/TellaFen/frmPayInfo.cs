// The pay window that 024's GenTouBiaoFile.CheckTBPay opens
// when the platform answers that the bid file's fee is unpaid. Written from that caller: it shows the
// pay page (url) and, when the user says the fee is paid, asks the platform again (getPayInfoResult
// with the tender's guid and the certificate number, as the caller does); only code 200 closes it with OK.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AlvorioWinLib.Common;

namespace TorveRex.UI.TellaFen
{
    public class frmPayInfo : Form
    {
        public string url;
        public string CertNO;
        public string ZBFILEGUID;
        public string WEBServiceip;
        protected WebBrowser webBrowser1;
        protected Button btnPaid;

        public frmPayInfo()
        {
            Text = "缴费";
            Width = 900;
            Height = 640;
            StartPosition = FormStartPosition.CenterScreen;
            webBrowser1 = new WebBrowser { Name = "webBrowser1", Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
            btnPaid = new Button { Name = "btnPaid", Text = "已缴费", Dock = DockStyle.Bottom };
            btnPaid.Click += btnPaid_Click;
            Controls.Add(webBrowser1);
            Controls.Add(btnPaid);
            Load += (s, e) => { if (!string.IsNullOrEmpty(url)) webBrowser1.Navigate(url); };
        }

        protected virtual void btnPaid_Click(object sender, EventArgs e)
        {
            object o = TorveRex.Bizlogic.ComFunction.InvokeWebService(WEBServiceip, "WebService", "getPayInfoResult", new string[] { ZBFILEGUID, CertNO });
            Dictionary<string, string> dicMsg = TorveRex.Bizlogic.Common.JSONHelper.DeserializeObject<Dictionary<string, string>>(o.ToString());
            if (dicMsg.ContainsKey("code") && dicMsg["code"] != "200")
            {
                MsgBox.ShowInformation(dicMsg.ContainsKey("msg") ? dicMsg["msg"] : dicMsg["code"]);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
