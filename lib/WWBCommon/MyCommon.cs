// WWBCommon.MyCommon and CStrPair: written from their callers in 076, 082 and 102.
// The XML replies follow the JR_XML envelope the callers build themselves (102's CertCrypt):
// <JR_XML><Head><OperName/></Head><Data/>...<Response><Code/><Errmsg/>...</Response></JR_XML>
using System;
using System.Collections.Generic;
using System.Xml;

namespace WWBCommon
{
    public struct CStrPair
    {
        public string name;
        public string value;

        public CStrPair(string name, string value)
        {
            this.name = name;
            this.value = value;
        }
    }

    public class MyCommon
    {
        public const string DocHead = "JR_XML";

        public static string DateTimeToStr(DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// 只有返回码和错误信息的应答
        public static string MyXmlReturn(long code, string errmsg)
        {
            return MyXmlReturn(code, errmsg, null, null);
        }

        /// 在请求XML后附加应答节点
        public static string MyXmlReturn(long code, string errmsg, string sXml, List<CStrPair> infos)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                if (string.IsNullOrEmpty(sXml))
                    doc.LoadXml("<" + DocHead + "/>");
                else
                    doc.LoadXml(sXml);
            }
            catch (XmlException)
            {
                doc.LoadXml("<" + DocHead + "/>");
            }
            return MyXmlReturn(ref doc, code, errmsg, infos, null);
        }

        public static string MyXmlReturn(ref XmlDocument dXml, long code, string errmsg, List<CStrPair> infos, List<XmlNode> nodes)
        {
            XmlElement root = dXml.DocumentElement;
            if (root == null)
            {
                root = dXml.CreateElement(DocHead);
                dXml.AppendChild(root);
            }
            XmlElement response = dXml.CreateElement("Response");
            XmlElement eCode = dXml.CreateElement("Code");
            eCode.InnerText = code.ToString();
            XmlElement eMsg = dXml.CreateElement("Errmsg");
            eMsg.InnerText = errmsg ?? "";
            response.AppendChild(eCode);
            response.AppendChild(eMsg);
            if (infos != null)
            {
                foreach (CStrPair p in infos)
                {
                    XmlElement e = dXml.CreateElement(p.name);
                    e.InnerText = p.value ?? "";
                    response.AppendChild(e);
                }
            }
            if (nodes != null)
            {
                foreach (XmlNode n in nodes)
                {
                    if (n != null)
                        response.AppendChild(n.OwnerDocument == dXml ? n : dXml.ImportNode(n, true));
                }
            }
            root.AppendChild(response);
            return dXml.OuterXml;
        }

        /// 检查请求XML: 根节点 JR_XML, Head/OperName 为 sOperName, 取出 Data 节点。
        /// 成功返回 null, 否则返回错误应答。
        public static string CheckXmlParam(string sXml, string sOperName, out XmlDocument dXml, out XmlNode nData)
        {
            dXml = null;
            nData = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(sXml);
                XmlNode root = doc.SelectSingleNode(DocHead);
                XmlNode head = root == null ? null : root.SelectSingleNode("Head");
                XmlNode oper = head == null ? null : head.SelectSingleNode("OperName");
                if (oper == null || oper.InnerText != sOperName)
                    return MyXmlReturn(2147549183L, "函数调用出现异常");
                XmlNode data = root.SelectSingleNode("Data");
                if (data == null)
                    return MyXmlReturn(2147549183L, "函数调用出现异常");
                dXml = doc;
                nData = data;
                return null;
            }
            catch (Exception e)
            {
                return MyXmlReturn(2147549183L, e.Message);
            }
        }
    }
}
