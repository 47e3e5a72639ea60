// Own code no part holds (the web-service proxy to the CaiHong alliance platform), written from
// 011's calls: the data it exchanges and DynCaihongService, the older XML interface. The service
// address is the appSettings value "CaiHongLMServiceUrl"; without it the service is not enabled.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Text;
using System.Xml;

namespace AlvorioWebProxy.CaiHongLM
{
    /// <summary>Kind of change sent to the platform (sent as its number).</summary>
    public enum ChangeType
    {
        新增 = 1,
        修改 = 2,
        删除 = 3
    }

    /// <summary>A meeting-room (site) change.</summary>
    public class ChangdiChange
    {
        public ChangeType changetype;
        public string mtrguid;
        public string mtrname;
        public string areacode;
        public string areaname;
    }

    /// <summary>One use of a meeting room by a project.</summary>
    public class MTRUsage
    {
        public ChangeType changetype;
        public string mtrguid;
        public string mtrname;
        public string projectguid;
        public string projectno;
        public string projectname;
        public DateTime usefromtime;
        public DateTime usetotime;
    }

    /// <summary>
    /// The older interface: each call posts an XML document to the service address with the method
    /// name and reads the ROOT/STATUS answer ("1" is success).
    /// </summary>
    public class DynCaihongService
    {
        private readonly string url = ConfigurationManager.AppSettings["CaiHongLMServiceUrl"];

        public bool Enabled
        {
            get { return !string.IsNullOrEmpty(url); }
        }

        /// <summary>The access token the service issues (appSettings "CaiHongLMToken").</summary>
        public string Token
        {
            get { return ConfigurationManager.AppSettings["CaiHongLMToken"] ?? ""; }
        }

        public bool ChangeMtr(ChangdiChange cc)
        {
            XmlDocument doc = NewDocument();
            XmlElement info = Add(doc, doc.DocumentElement, "MTRINFO", null);
            Add(doc, info, "CHANGETYPE", ((int)cc.changetype).ToString());
            Add(doc, info, "MTRGUID", cc.mtrguid);
            Add(doc, info, "MTRNAME", cc.mtrname);
            Add(doc, info, "AREACODE", cc.areacode);
            Add(doc, info, "AREANAME", cc.areaname);
            return IsSuccess(Invoke("ChangeMtr", doc.InnerXml));
        }

        public bool ReceiveMtrUsage(List<MTRUsage> lc)
        {
            XmlDocument doc = NewDocument();
            foreach (MTRUsage usage in lc)
            {
                XmlElement item = Add(doc, doc.DocumentElement, "MTRUSAGE", null);
                Add(doc, item, "CHANGETYPE", ((int)usage.changetype).ToString());
                Add(doc, item, "MTRGUID", usage.mtrguid);
                Add(doc, item, "MTRNAME", usage.mtrname);
                Add(doc, item, "PROJECTGUID", usage.projectguid);
                Add(doc, item, "PROJECTNO", usage.projectno);
                Add(doc, item, "PROJECTNAME", usage.projectname);
                Add(doc, item, "USEFROMTIME", usage.usefromtime.ToString("yyyyMMddHHmmss"));
                Add(doc, item, "USETOTIME", usage.usetotime.ToString("yyyyMMddHHmmss"));
            }
            return IsSuccess(Invoke("ReceiveMtrUsage", doc.InnerXml));
        }

        public string SendExpertResult(string xml)
        {
            return Invoke("SendExpertResult", xml);
        }

        public string SendMtrProject(string xml)
        {
            return Invoke("SendMtrProject", xml);
        }

        private string Invoke(string method, string xml)
        {
            if (!Enabled) return "";
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                client.Headers["Token"] = Token;
                return client.UploadString(url.TrimEnd('/') + "/" + method, "POST", xml);
            }
        }

        private static bool IsSuccess(string answer)
        {
            if (string.IsNullOrEmpty(answer)) return false;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(answer);
            XmlNode status = doc.SelectSingleNode("/ROOT/STATUS");
            return status != null && status.InnerText == "1";
        }

        private static XmlDocument NewDocument()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("ROOT"));
            return doc;
        }

        private static XmlElement Add(XmlDocument doc, XmlElement parent, string name, string value)
        {
            XmlElement element = doc.CreateElement(name);
            if (value != null) element.InnerText = value;
            parent.AppendChild(element);
            return element;
        }
    }
}
