// TorveRex.UI.DQSytaVik.GetPMInfo: the project-manager picker that GenTouBiaoFile
// shows for the Zhangjiagang templates (ZJGSQ, ZJGSLSGFB/WFB). Written from that caller and its names: the
// judge server at ip (BasicDB.UploadJudgeIP or WebServiceIP2) is asked, through its web service method
// GetPMInfo, for the managers of the unit whose CA key is deviceNum (pwd the key's SHA-1 check value); the
// answer's PMName nodes are listed, and the one picked is PMName. People the server leaves out cannot be picked.
using System;
using System.Windows.Forms;
using System.Xml;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic;

namespace TorveRex.UI.DQSytaVik
{
    public class GetPMInfo : Form
    {
        private readonly ListBox lstPM = new ListBox { Dock = DockStyle.Fill };
        private readonly Button btnOK = new Button { Text = "确定", Dock = DockStyle.Bottom };
        private readonly string ip, deviceNum, pwd;

        public GetPMInfo(string ip, string deviceNum, string pwd)
        {
            this.ip = ip;
            this.deviceNum = deviceNum;
            this.pwd = pwd;
            Text = "挑选项目经理";
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(lstPM);
            Controls.Add(btnOK);
            btnOK.Click += btnOK_Click;
            lstPM.DoubleClick += btnOK_Click;
            Load += GetPMInfo_Load;
        }

        /// <summary>The project manager picked.</summary>
        public string PMName { get; private set; }

        private void GetPMInfo_Load(object sender, EventArgs e)
        {
            try
            {
                object result = ComFunction.InvokeWebService(ip, "WebService", "GetPMInfo", deviceNum, pwd);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(Convert.ToString(result));
                foreach (XmlNode node in doc.SelectNodes("//PMName"))
                {
                    lstPM.Items.Add(node.InnerText);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError("获取项目经理信息失败：" + ex.Message);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstPM.SelectedItem == null)
            {
                return;
            }
            PMName = lstPM.SelectedItem.ToString();
            DialogResult = DialogResult.OK;
        }
    }
}
