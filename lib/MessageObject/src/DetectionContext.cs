// MessageObject's settings of the detection tools (095 checker, 097 and 057 UIs), written from
// their callers. Values come from the program's .config appSettings under the member's name
// (dictionary members: keys "Controls:<name>", "CheckControls:<name>", "Versions:<file>"; lists:
// comma-separated); the cached mobile certificates come from the ini file's [CA] section that
// the certificate scan writes.
using System;
using System.Collections.Generic;
using System.Configuration;
using log4net.Core;

namespace MessageObject
{
    public class DetectionContext
    {
        private static DetectionContext m_Instance;

        public static DetectionContext Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new DetectionContext();
                    m_Instance.InitConfigParam();
                }
                return m_Instance;
            }
        }

        public string CAType;
        public string KeyType;
        public string CSPName;
        public string LicenseKey;
        public string HasControl;
        public string HasSign;
        public string SpecialControls;
        public string SpecialCerts;
        public string CheckErrorMsgTip;
        public string SignatureCheckType;
        public string SignatureName;
        public string OcxVersion;
        public string OcxVersionFileName;
        public string Core_Edit;
        public string Core_Multi;
        public string RootCA;
        public string MP_ServerURL;
        public string PRODUCT_NAME_EN;
        public string TOOL_NAME;
        /// <summary>Descriptions of the checks that are skipped (comma-separated).</summary>
        public string NoCheckDes_CN;
        public string AppVersion;
        public string FAQ_Url;
        public string LeftADUrl1;
        public string LeftADUrl2;
        public string LeftADUrl3;
        public string DriverVersions;
        public string Download_UrlIEx86;
        public string Download_UrlIEx64;
        /// <summary>Device number of the inserted key, set by the UI once the checker reports it.</summary>
        public string DeviceNum = "";
        public string MobileCertSign;
        public string MobileCertEnc;
        public Level LogLevel;
        public List<string> AddressList;
        public Dictionary<string, string> Controls;
        public Dictionary<string, string> CheckControls;
        public Dictionary<string, string> Versions;

        /// <summary>(Re)reads every setting.</summary>
        public void InitConfigParam()
        {
            CAType = Setting("CAType");
            KeyType = Setting("KeyType");
            CSPName = Setting("CSPName");
            LicenseKey = Setting("LicenseKey");
            HasControl = Setting("HasControl");
            HasSign = Setting("HasSign");
            SpecialControls = Setting("SpecialControls");
            SpecialCerts = Setting("SpecialCerts");
            CheckErrorMsgTip = Setting("CheckErrorMsgTip");
            SignatureCheckType = Setting("SignatureCheckType");
            SignatureName = Setting("SignatureName");
            OcxVersion = Setting("OcxVersion");
            OcxVersionFileName = Setting("OcxVersionFileName");
            Core_Edit = Setting("Core_Edit");
            Core_Multi = Setting("Core_Multi");
            RootCA = Setting("RootCA");
            MP_ServerURL = Setting("MP_ServerURL");
            PRODUCT_NAME_EN = Setting("PRODUCT_NAME_EN");
            TOOL_NAME = Setting("TOOL_NAME");
            NoCheckDes_CN = Setting("NoCheckDes_CN");
            AppVersion = Setting("AppVersion");
            FAQ_Url = Setting("FAQ_Url");
            LeftADUrl1 = Setting("LeftADUrl1");
            LeftADUrl2 = Setting("LeftADUrl2");
            LeftADUrl3 = Setting("LeftADUrl3");
            DriverVersions = Setting("DriverVersions");
            Download_UrlIEx86 = Setting("Download_UrlIEx86");
            Download_UrlIEx64 = Setting("Download_UrlIEx64");
            LogLevel = LevelOf(Setting("LogLevel")) ?? Level.Info;
            AddressList = new List<string>();
            foreach (string item in Setting("AddressList").Split(','))
            {
                if (item.Trim() != "")
                    AddressList.Add(item.Trim());
            }
            Controls = Settings("Controls:");
            CheckControls = Settings("CheckControls:");
            Versions = Settings("Versions:");
            Ini ini = new Ini();
            MobileCertSign = ini.GetValue("CA", "SignCert");
            MobileCertEnc = ini.GetValue("CA", "EncCert");
        }

        /// <summary>
        /// Whether the check named desCN runs: with isCheck set, a name listed in NoCheckDes_CN is
        /// skipped; otherwise every check runs.
        /// </summary>
        public static bool IsCheckDes_CN(bool isCheck, string desCN)
        {
            if (!isCheck)
                return true;
            foreach (string item in Instance.NoCheckDes_CN.Split(','))
            {
                if (item.Trim() != "" && item.Trim() == desCN)
                    return false;
            }
            return true;
        }

        private static string Setting(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? "";
        }

        private static Dictionary<string, string> Settings(string prefix)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            foreach (string key in ConfigurationManager.AppSettings.AllKeys)
            {
                if (key.StartsWith(prefix))
                    d[key.Substring(prefix.Length)] = ConfigurationManager.AppSettings[key];
            }
            return d;
        }

        /// <summary>The log4net level of that name (e.g. "INFO"), or null.</summary>
        private static Level LevelOf(string name)
        {
            foreach (Level l in new[] { Level.All, Level.Debug, Level.Info, Level.Warn, Level.Error, Level.Fatal, Level.Off })
            {
                if (string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase))
                    return l;
            }
            return null;
        }
    }
}
