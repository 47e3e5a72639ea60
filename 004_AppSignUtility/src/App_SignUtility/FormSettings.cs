// Written from its callers (FormMain): the settings window over <exe>.xml, like App_EncryptUtility's
// FormSettings, with the three editions (common / Buyer / Expert): each has its service address and platform code,
// the editions Buyer and Expert a tool code. appType (the edition in use) is kept in the same file.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace App_SignUtility
{
    public class FormSettings : FormBase
    {
        private XmlDocument xmlDoc;
        private TextBox textServiceUrl;
        private TextBox textPlatformCode;
        private Button buttonConfirm;
        private Button buttonCancel;

        public string ConfigPath { get; set; }
        public XmlElement LogSetting { get; set; }
        public bool CanSet { get; set; }
        public bool CanExchange { get; set; }
        public string ServiceUrl { get; set; }
        public string PlatformCode { get; set; }
        public string BuyerServiceUrl { get; set; }
        public string BuyerPlatformCode { get; set; }
        public string BuyerToolCode { get; set; }
        public string ExpertServiceUrl { get; set; }
        public string ExpertPlatformCode { get; set; }
        public string ExpertToolCode { get; set; }

        public FormSettings()
        {
            InitializeComponent();
            SetFormType("设置", false, FormWindowState.Normal);

            ConfigPath = Path.ChangeExtension(GlobalParams.assemblyPath, ".xml");
            xmlDoc = new XmlDocument();
            xmlDoc.Load(ConfigPath);
            LogSetting = (XmlElement)xmlDoc.SelectSingleNode("/configuration/log4net");

            ServiceUrl = Read("serviceUrl", "");
            PlatformCode = Read("platformCode", "");
            BuyerServiceUrl = Read("buyerServiceUrl", "");
            BuyerPlatformCode = Read("buyerPlatformCode", "");
            BuyerToolCode = Read("buyerToolCode", "");
            ExpertServiceUrl = Read("expertServiceUrl", "");
            ExpertPlatformCode = Read("expertPlatformCode", "");
            ExpertToolCode = Read("expertToolCode", "");
            GlobalParams.updateUrl = Read("updateUrl", "");
            GlobalParams.version = Read("version", "1.0.0.0");
            GlobalParams.sendErrorUrl = Read("sendErrorUrl", "");
            CanSet = Read("canSet", "1") != "0";
            CanExchange = Read("canExchange", "1") != "0";
            int appType;
            GlobalParams.appType = int.TryParse(Read("appType", "0"), out appType) ? appType : 0;

            textServiceUrl.Text = CurrentServiceUrl;
            textPlatformCode.Text = CurrentPlatformCode;
        }

        private string CurrentServiceUrl => GlobalParams.appType == 1 ? BuyerServiceUrl : GlobalParams.appType == 2 ? ExpertServiceUrl : ServiceUrl;
        private string CurrentPlatformCode => GlobalParams.appType == 1 ? BuyerPlatformCode : GlobalParams.appType == 2 ? ExpertPlatformCode : PlatformCode;

        private string Read(string key, string defaultValue)
        {
            XmlNode node = xmlDoc.SelectSingleNode("/configuration/appSettings/" + key);
            return node == null ? defaultValue : node.InnerText;
        }

        private void Write(string key, string value)
        {
            XmlNode appSettings = xmlDoc.SelectSingleNode("/configuration/appSettings");
            XmlNode node = appSettings.SelectSingleNode(key);
            if (node == null)
            {
                node = xmlDoc.CreateElement(key);
                appSettings.AppendChild(node);
            }
            node.InnerText = value;
            xmlDoc.Save(ConfigPath);
        }

        /// <summary>切换版本(0 通用, 1 潜在供应商, 2 专家)并保存</summary>
        public void ExchangeConfig(int appType)
        {
            GlobalParams.appType = appType;
            Write("appType", appType.ToString());
        }

        private void buttonConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                string prefix = GlobalParams.appType == 1 ? "buyer" : GlobalParams.appType == 2 ? "expert" : "";
                string urlKey = prefix == "" ? "serviceUrl" : prefix + "ServiceUrl";
                string codeKey = prefix == "" ? "platformCode" : prefix + "PlatformCode";
                Write(urlKey, textServiceUrl.Text.Trim());
                Write(codeKey, textPlatformCode.Text.Trim());
                if (GlobalParams.appType == 1) { BuyerServiceUrl = textServiceUrl.Text.Trim(); BuyerPlatformCode = textPlatformCode.Text.Trim(); }
                else if (GlobalParams.appType == 2) { ExpertServiceUrl = textServiceUrl.Text.Trim(); ExpertPlatformCode = textPlatformCode.Text.Trim(); }
                else { ServiceUrl = textServiceUrl.Text.Trim(); PlatformCode = textPlatformCode.Text.Trim(); }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("设置异常：" + ex.ToString());
                MessageBox.Show("设置异常：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void InitializeComponent()
        {
            textServiceUrl = new TextBox();
            textPlatformCode = new TextBox();
            buttonConfirm = new Button();
            buttonCancel = new Button();
            Label labelUrl = new Label { Text = "服务地址", Location = new Point(20, 24), AutoSize = true };
            Label labelCode = new Label { Text = "平台编码", Location = new Point(20, 64), AutoSize = true };
            textServiceUrl.Location = new Point(110, 20);
            textServiceUrl.Size = new Size(360, 24);
            textPlatformCode.Location = new Point(110, 60);
            textPlatformCode.Size = new Size(360, 24);
            buttonConfirm.Text = "确定";
            buttonConfirm.Location = new Point(290, 110);
            buttonCancel.Text = "取消";
            buttonCancel.Location = new Point(390, 110);
            panelMain.BackColor = Color.GhostWhite;
            panelMain.Controls.AddRange(new Control[] { labelUrl, textServiceUrl, labelCode, textPlatformCode, buttonConfirm, buttonCancel });
            panelHeader.Size = new Size(500, 32);
            ClientSize = new Size(500, 190);
            buttonConfirm.Click += buttonConfirm_Click;
            buttonCancel.Click += Form_Close;
        }
    }
}
